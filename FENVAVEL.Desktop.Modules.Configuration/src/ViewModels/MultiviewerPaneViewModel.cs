/*
 * Backs the multiviewer layout editor. It holds the multiviewers, their presets and the views that
 * can be placed, all reported by the multiviewer service, and turns drag-and-drop, move, resize,
 * toolbar and preset-menu actions into service calls. Service streams are moved onto the
 * foreground scheduler, and their handlers merge each update into the bound collections in place.
 * The selected multiviewer is shared state: it sets the output capability flags, the list filters,
 * which preset entries are enabled and which view types may be added. Layout commands do not move
 * views themselves; they send the selected multiviewer's id, the selected view ids and a target
 * rectangle taken from the reference view or the canvas to the service.
 */
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using FENVAVEL.Data;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Controls;
using FENVAVEL.Desktop.Controls.Behaviors;
using FENVAVEL.Desktop.Controls.Objects;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Data;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Desktop.Events.PropertyPane;
using FENVAVEL.Desktop.Infrastructure;
using FENVAVEL.Desktop.Modules.Configuration.Resources;
using FENVAVEL.Desktop.Mvvm;
using FENVAVEL.Desktop.Services;
using FENVAVEL.Desktop.ViewModels;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Configuration;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using FENVAVEL.Desktop.Controls.Syrovio;
using FENVAVEL.Drawing.Extensions;
using Telerik.Windows.Controls;
using Telerik.Windows.DragDrop;
using Calrevel.Common;
using WpfControls;
using WpfControls.Dialogs;
using WpfControls.Extensions;
using GlobalSettings = Calrevel.Controls.GlobalSettings;
using ILogger = FENVAVEL.Logging.ILogger;
using MenuItem = FENVAVEL.Desktop.Core.MenuItem;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    /// <summary>
    /// Keeps Multiviewers and DataSources in step by id, with one MultiviewerDataSource per
    /// multiviewer. Presets and their menu entries are kept in step through a preset-id to menu-id
    /// map.
    /// </summary>
    public class MultiviewerPaneViewModel : BindableBase
    {
        #region Constants

        /// <summary>
        /// Used by CreateDropScaledBounds for both the drag preview and the dropped view, so a
        /// placed view starts at a quarter of its listed size.
        /// </summary>
        private const double DropScale = .25;
        /// <summary>
        /// Spacing step for the horizontal spacing commands; the decrement command passes it
        /// negated.
        /// </summary>
        private const int HorizontalIncrement = 10;
        /// <summary>
        /// Spacing step for the vertical spacing commands; the decrement command passes it negated.
        /// </summary>
        private const int VerticalIncrement = 10;

        #endregion

        #region Services

        private readonly IEventAggregator _eventAggregator;
        private readonly IMultiviewerService _multiviewerService;
        private readonly IBasicPopupService _basicPopupService;

        #endregion

        #region Constructors

        /// <summary>
        /// Commands are created first because the routed bindings and the preset menu items below
        /// hold the command instances. The schedulers are only used to move the service
        /// subscriptions onto the foreground; they are not stored.
        /// </summary>
        public MultiviewerPaneViewModel(IMultiviewerService multiviewerService, ISchedulers schedulers, IBasicPopupService basicPopupService, IEventAggregator eventAggregator)
        {
            _multiviewerService = multiviewerService;
            _basicPopupService = basicPopupService;
            _eventAggregator = eventAggregator;

            // With async lambdas, Execute returns at the first await, so the binding does not wait
            // for the service call. The drop's CanExecute only checks for the "MultiviewerView"
            // payload format.
            DropTargetCommand = new DelegateCommand<DragCommandParameter>(async param => await ExecuteDropTargetCommand(param), CanExecuteDropTargetCommand);
            DragEnterCommand = new DelegateCommand<DragCommandParameter>(ExecuteDragEnterCommand);
            // Move and resize end in the same handler, because both send the whole layout with the
            // changed layers' new bounds.
            MoveEndedCommand = new DelegateCommand<LayersChangedEventArgs>(async param => await ExecuteResizeOrMoveEndedCommand(param));
            ResizeEndedCommand = new DelegateCommand<LayersChangedEventArgs>(async param => await ExecuteResizeOrMoveEndedCommand(param));
            // All four lists share one drag handler. The dragged item's own ViewType tells the
            // drop which list it came from.
            OutputViewDragInitializedCommand = new DelegateCommand<DragInitializedCommandParameter>(CreateMultiviewerViewDragAndDropData);
            ProgramViewDragInitializedCommand = new DelegateCommand<DragInitializedCommandParameter>(CreateMultiviewerViewDragAndDropData);
            PreviewViewDragInitializedCommand = new DelegateCommand<DragInitializedCommandParameter>(CreateMultiviewerViewDragAndDropData);
            InputViewDragInitializedCommand = new DelegateCommand<DragInitializedCommandParameter>(CreateMultiviewerViewDragAndDropData);

            // SelectedDataSource falls back to EmptyDataSource and is never null, so with no
            // multiviewer selected this acts on the empty source.
            SelectAllCommand = new DelegateCommand(() => { SelectedDataSource?.SelectAll(); });
            // These four commands are also reachable through the routed editor commands bound in
            // CommandBindings below.
            RemoveSelectedCommand = new DelegateCommand(async () => await ExecuteRemoveSelectedCommand(), CanExecuteRemoveSelectedCommand);
            RemoveAllCommand = new DelegateCommand(async () => await ExecuteRemoveAllCommand(), CanExecuteRemoveAllCommand);
            SetBackgroundColorCommand = new DelegateCommand(async () => await ExecuteSetBackgroundColorCommand(), CanExecuteSetBackgroundColorCommand);
            // Swap needs exactly two selected views. The align, make-same, spacing and stack
            // commands need at least two because they work relative to a reference view. Snap and
            // size-to-display need only one because their target is the canvas.
            SwapWindowsCommand = new DelegateCommand(async () => await ExecuteSwapWindowsCommand(), CanExecuteForTwoCommand);
            AlignLeftCommand = new DelegateCommand(async () => await ExecuteAlignLeftCommand(), CanExecuteForTwoOrMoreCommand);
            AlignVerticalCenterCommand = new DelegateCommand(async () => await ExecuteAlignVerticalCenterCommand(), CanExecuteForTwoOrMoreCommand);
            AlignRightCommand = new DelegateCommand(async () => await ExecuteAlignRightCommand(), CanExecuteForTwoOrMoreCommand);
            AlignTopCommand = new DelegateCommand(async () => await ExecuteAlignTopCommand(), CanExecuteForTwoOrMoreCommand);
            AlignHorizontalCenterCommand = new DelegateCommand(async () => await ExecuteAlignHorizontalCenterCommand(), CanExecuteForTwoOrMoreCommand);
            AlignBottomCommand = new DelegateCommand(async () => await ExecuteAlignBottomCommand(), CanExecuteForTwoOrMoreCommand);
            SnapRightCommand = new DelegateCommand(async () => await ExecuteSnapRightCommand(), CanExecuteForOneOrMoreCommand);
            SnapLeftCommand = new DelegateCommand(async () => await ExecuteSnapLeftCommand(), CanExecuteForOneOrMoreCommand);
            SnapTopCommand = new DelegateCommand(async () => await ExecuteSnapTopCommand(), CanExecuteForOneOrMoreCommand);
            SnapBottomCommand = new DelegateCommand(async () => await ExecuteSnapBottomCommand(), CanExecuteForOneOrMoreCommand);
            SizeToDisplayWidthCommand = new DelegateCommand(async () => await ExecuteSizeToDisplayWidthCommand(), CanExecuteForOneOrMoreCommand);
            SizeToDisplayHeightCommand = new DelegateCommand(async () => await ExecuteSizeToDisplayHeightCommand(), CanExecuteForOneOrMoreCommand);
            MakeSameWidthCommand = new DelegateCommand(async () => await ExecuteMakeSameWidthCommand(), CanExecuteForTwoOrMoreCommand);
            MakeSameHeightCommand = new DelegateCommand(async () => await ExecuteMakeSameHeightCommand(), CanExecuteForTwoOrMoreCommand);
            HorizontalIncrementCommand = new DelegateCommand(async () => await ExecuteHorizontalIncrementCommand(), CanExecuteForTwoOrMoreCommand);
            HorizontalDecrementCommand = new DelegateCommand(async () => await ExecuteHorizontalDecrementCommand(), CanExecuteForTwoOrMoreCommand);
            VerticalIncrementCommand = new DelegateCommand(async () => await ExecuteVerticalIncrementCommand(), CanExecuteForTwoOrMoreCommand);
            VerticalDecrementCommand = new DelegateCommand(async () => await ExecuteVerticalDecrementCommand(), CanExecuteForTwoOrMoreCommand);
            StackGridCommand = new DelegateCommand(async () => await ExecuteStackGridCommand(), CanExecuteForTwoOrMoreCommand);
            StackHorizontalCommand = new DelegateCommand(async () => await ExecuteStackHorizontalCommand(), CanExecuteForTwoOrMoreCommand);
            StackVerticalCommand = new DelegateCommand(async () => await ExecuteStackVerticalCommand(), CanExecuteForTwoOrMoreCommand);
            // The load, edit-name, delete and update preset commands get the preset model as their
            // parameter from the submenu items built in CreateSubItems.
            SaveAsPresetCommand = new DelegateCommand(ExecuteSaveAsPresetCommand);
            LoadPresetCommand = new DelegateCommand<IMultiviewerModel>(async param => await ExecuteLoadPresetCommand(param));
            EditPresetNameCommand = new DelegateCommand<IMultiviewerModel>(ExecuteEditPresetNameCommand);
            DeletePresetCommand = new DelegateCommand<IMultiviewerModel>(ExecuteDeletePresetCommand);
            UpdatePresetCommand = new DelegateCommand<IMultiviewerModel>(async param => await ExecuteUpdatePresetCommand(param));
            LoadSourceMonCommand = new DelegateCommand(ExecuteLoadSourceMonCommand);
            LoadOpMonCommand = new DelegateCommand(ExecuteLoadOpMonCommand);

            // Connects the editor's routed commands to the view-model commands, so the same
            // actions work wherever the routed commands are raised.
            CommandBindings = new List<ViewModelRoutedCommandBinding>
            {
                new ViewModelRoutedCommandBinding(VisualEditorCommands.SelectAllCommand, SelectAllCommand),
                new ViewModelRoutedCommandBinding(VisualEditorCommands.RemoveSelectedCommand, RemoveSelectedCommand),
                new ViewModelRoutedCommandBinding(VisualEditorCommands.RemoveAllCommand, RemoveAllCommand),
                new ViewModelRoutedCommandBinding(VisualEditorCommands.SetBackgroundColorCommand, SetBackgroundColorCommand)
            };

            // Input and output lists sort by ascending id; program and preview sections sort by
            // descending id.
            var views = new SortDescription(nameof(IMultiviewerViewDataModel.Id), ListSortDirection.Ascending);
            // Each collection view wraps the default view of a private ObservableCollection, so
            // in-place changes made by UpdateViewList appear in the lists. The filters read
            // SelectedMultiviewer, the capabilities and _frameSections, none of which the
            // collection views observe, so RefreshCollectionViews must be called after any of them
            // changes.
            OutputViews = CollectionViewSource.GetDefaultView(_outputViews);
            OutputViews.SortDescriptions.Add(views);
            OutputViews.Filter = HasInternalRoutingOrMatchingFrameId;
            InputViews = CollectionViewSource.GetDefaultView(_inputViews);
            InputViews.SortDescriptions.Add(views);
            InputViews.Filter = HasInternalRoutingOrMatchingFrameId;

            var viewsDesc = new SortDescription(nameof(IMultiviewerViewDataModel.Id), ListSortDirection.Descending);
            ProgramViSections = CollectionViewSource.GetDefaultView(_programViSections);
            ProgramViSections.SortDescriptions.Add(viewsDesc);
            ProgramViSections.Filter = PixelSpaceIsTouchingFrameID;
            PreviewViSections = CollectionViewSource.GetDefaultView(_previewViSections);
            PreviewViSections.SortDescriptions.Add(viewsDesc);
            PreviewViSections.Filter = PixelSpaceIsTouchingFrameID;

            // The menu starts with a fixed head of save-as, load SourceMon, load OpMon and a
            // separator. Preset entries are appended after it by HandleMultiviewerPresetsUpdated.
            PresetMenuItems.Add(new MenuItem {Name = ConfigurationStringResources.SaveAsPreset, Command = SaveAsPresetCommand});
            // Kept in a field so RefreshPresetMenuItems can hide this entry on fixed layouts.
            _loadSourceMonMenuItem = new MenuItem {Name = ConfigurationStringResources.PresetMenuLoadSourceMon, Command = LoadSourceMonCommand};
            PresetMenuItems.Add(_loadSourceMonMenuItem);
            // Kept in a field for the same visibility toggle as the SourceMon entry.
            _loadOpMonMenuItem = new MenuItem {Name = ConfigurationStringResources.PresetMenuLoadOpMon, Command = LoadOpMonCommand};
            PresetMenuItems.Add(_loadOpMonMenuItem);

            PresetMenuItems.Add(new MenuItem {IsSeparator = true});

            // Service updates are moved onto the foreground scheduler because they change bound
            // collections.
            _multiviewerService.AvailableMultiviewerViewsUpdated.ObserveOn(schedulers.Foreground)
                .Subscribe(HandleAvailableMultiviewerViewsUpdated);
            // Multiviewer updates also rebuild DataSources and can change the selection, so they
            // must run on the foreground scheduler too.
            _multiviewerService.MultiviewersUpdated.ObserveOn(schedulers.Foreground)
                .Subscribe(HandleMultiviewersUpdated);
            // Preset updates change PresetMenuItems, which is bound, hence the foreground
            // scheduler.
            _multiviewerService.MultiviewerPresetsUpdated.ObserveOn(schedulers.Foreground)
                .Subscribe(HandleMultiviewerPresetsUpdated);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// With internal routing, views from any frame can be placed; otherwise only views of the
        /// selected multiviewer's frame pass.
        /// </summary>
        public bool HasInternalRoutingOrMatchingFrameId(object obj)
        {
            // Internal routing is tested first, so with it every object passes, even one that is
            // not a view model. When no multiviewer is selected the capabilities are None, so
            // internal routing is off then.
            return HasInternalRouting || (obj is IMultiviewerViewDataModel model && model.FrameId == SelectedMultiviewer?.FrameId);
        }

        /// <summary>
        /// Frame sections must lie fully inside the selected frame; other sections only need to
        /// overlap it. With no frame matching the selected multiviewer, nothing passes.
        /// </summary>
        public bool PixelSpaceIsTouchingFrameID(object obj)
        {
            // Only ViMultiviewerViewDataModel items can pass. The program and preview lists are
            // the ones filtered with this predicate.
            if (obj is ViMultiviewerViewDataModel model && SelectedMultiviewer != null)
            {
                var frameID = SelectedMultiviewer.FrameId;
                // _frameSections holds the Frame-type entries split off by
                // HandleAvailableMultiviewerViewsUpdated; its bounds decide which sections belong
                // to the selected frame.
                var frame = _frameSections?.FirstOrDefault(f => f.FrameId == frameID);

                if (frame != null)
                {
                    // Both rectangles are converted so that Contains and IntersectsWith come from
                    // the same rectangle type. Example: with a frame at 0,0 of size 1920x1080, a
                    // section at x=1900 that is 100 wide overlaps and passes, but a Frame-type
                    // section at the same place fails containment.
                    var frameBounds = frame.GetBounds().ToFENVAVELRectangle();
                    var modelBounds = model.GetBounds().ToFENVAVELRectangle();
                    if (model.ViSectionType == ViSectionType.Frame)
                        return frameBounds.Contains(modelBounds);
                    return frameBounds.IntersectsWith(modelBounds);
                }
            }

            return false;
        }

        public Rect SelectionBounds
        {
            get => _selectionBounds;
            set => SetProperty(ref _selectionBounds, value);
        }

        /// <summary>
        /// A null value falls back to the first multiviewer. Capabilities and dependent lists are
        /// refreshed only when the value actually changes. Views become fixed when the output has a
        /// fixed layout.
        /// </summary>
        public IMultiviewerModel SelectedMultiviewer
        {
            get => _selectedMultiviewer;
            set
            {
                // SetProperty returns false when the value is unchanged, and then none of the
                // refresh work runs. Example: setting null while Multiviewers holds A and B stores
                // A; setting null again with A already selected does nothing.
                if (SetProperty(ref _selectedMultiviewer, value ?? Multiviewers.FirstOrDefault()))
                {
                    if (_selectedMultiviewer != null)
                    {
                        // The model info comes from the multiviewer's frame, and the capabilities
                        // come from its output port on that model. The capabilities must be set
                        // before the next line, because IsFixedLayout reads them.
                        _modelInfo = _multiviewerService.GetModelInfo(_selectedMultiviewer.FrameId);
                        _outputCapabilities = _modelInfo.GetOutputCapabilities(_selectedMultiviewer.OutputPortId);

                        // On a fixed-layout output every view of this multiviewer is locked
                        // against moving and resizing; on other outputs each view is unlocked
                        // again.
                        _selectedMultiviewer.MultiviewerViews.ForEach(v => v.CanChangeSizeAndPosition = !IsFixedLayout);
                    }
                    else
                        _outputCapabilities = OutputCapability.None;

                    // Raised after _outputCapabilities is assigned, so bindings read the new
                    // multiviewer's flags.
                    RaisePropertyChanged(nameof(IsFixedLayout));
                    RaisePropertyChanged(nameof(SupportsProgram));
                    RaisePropertyChanged(nameof(SupportsPreview));
                    RaisePropertyChanged(nameof(SupportsInputs));
                    RaisePropertyChanged(nameof(SupportsOutputs));

                    // Matches the data source by id; if none matches, the getter returns the empty
                    // source instead of null.
                    SelectedDataSource = DataSources.FirstOrDefault(x => x.Id == _selectedMultiviewer?.Id);

                    // These run after SelectedDataSource is set. The list filters and the preset
                    // enable rule both read the selected multiviewer's frame id and capabilities.
                    RefreshCollectionViews();
                    RefreshPresetMenuItems();
                    RefreshListDragAndDropAvailability();
                }
            }
        }

        public MultiviewerDataSource SelectedDataSource
        {
            // EmptyDataSource has id -1, no views and a 0x0 canvas, so members that read the
            // source keep working with nothing selected.
            get => _selectedDataSource ?? EmptyDataSource;
            set => SetProperty(ref _selectedDataSource, value);
        }

        /// <summary>
        /// One entry per multiviewer, matched by Id. HandleMultiviewersUpdated adds, updates and
        /// removes entries together with the multiviewer models.
        /// </summary>
        public ObservableCollection<MultiviewerDataSource> DataSources { get; } = new ObservableCollection<MultiviewerDataSource>();

        public ObservableCollection<IMultiviewerModel> Multiviewers { get; } = new ObservableCollection<IMultiviewerModel>();

        /// <summary>
        /// Presets use the same model type as multiviewers. Their FrameId decides whether their
        /// menu entry is enabled.
        /// </summary>
        public ObservableCollection<IMultiviewerModel> Presets { get; } = new ObservableCollection<IMultiviewerModel>();

        /// <summary>
        /// Holds the four fixed head entries followed by one entry per preset. Each preset entry's
        /// Id is the Guid stored in _presetMenuItemIdMapping.
        /// </summary>
        public ObservableCollection<IMenuItem> PresetMenuItems { get; } = new ObservableCollection<IMenuItem>();

        /// <summary>
        /// Sorted, filtered views over the private lists. The views are created once in the
        /// constructor and refreshed, never replaced.
        /// </summary>
        public ICollectionView ProgramViSections { get; }
        public ICollectionView PreviewViSections { get; }
        public ICollectionView InputViews { get; }
        public ICollectionView OutputViews { get; }

        /// <summary>
        /// All six flags read _outputCapabilities, which is None with no multiviewer selected, so
        /// every flag is false then. They raise no notifications themselves; the
        /// SelectedMultiviewer setter raises them.
        /// </summary>
        public bool IsFixedLayout => _outputCapabilities.HasFlag(OutputCapability.Multiviewer_FixedLayout);
        public bool HasInternalRouting => _outputCapabilities.HasFlag(OutputCapability.Multiviewer_InternalRouting);
        public bool SupportsProgram => _outputCapabilities.HasFlag(OutputCapability.Multiviewer_PgmPixelSpace);
        public bool SupportsPreview => _outputCapabilities.HasFlag(OutputCapability.Multiviewer_PvwPixelSpace);
        public bool SupportsInputs => _outputCapabilities.HasFlag(OutputCapability.Multiviewer_Inputs);
        public bool SupportsOutputs => _outputCapabilities.HasFlag(OutputCapability.Multiviewer_Outputs);

        /// <summary>
        /// Shown only while no multiviewer exists. ReevaluateCoachNote raises both coach-note
        /// properties after each multiviewer update.
        /// </summary>
        public bool ShowCoachNote => ShowNeedMultiviewerOutputCoachNote;

        /// <summary>
        /// The count is never negative, so this is true exactly when the list is empty.
        /// </summary>
        public bool ShowNeedMultiviewerOutputCoachNote => Multiviewers.Count <= 0;

        public string CoachNoteText => ConfigurationStringResources.NeedOneMultiviewerCoachNote;

        public IEnumerable<ViewModelRoutedCommandBinding> CommandBindings { get; }

        /// <summary>
        /// When the first selected item is a multiviewer view, it is published to the property pane
        /// and made the reference if no view is marked yet. A null selection clears every reference
        /// mark. An empty selection clears the pane.
        /// </summary>
        public IEnumerable<IVisualizedRectangle> SelectedViews
        {
            get => _selectedViews;
            set
            {
                _selectedViews = value;
                // Only the first item's type is tested. Its id is published together with
                // SelectedDataSource.Id, which is the selected multiviewer's id, or -1 for the
                // empty source.
                if (_selectedViews?.FirstOrDefault() is SimulationMultiviewerView multiviewerView)
                {
                    var viewSelectedPayload = new MultiviewerViewSelectedEventPayload(SelectedDataSource.Id, multiviewerView.Id);
                    _eventAggregator.GetEvent<MultiviewerViewSelectedEvent>().Publish(viewSelectedPayload);

                    // An existing reference mark is kept, so the anchor used by align, make-same,
                    // spacing and stack stays the same as more views join the selection.
                    if (!_selectedViews.Any(x => x.IsReferenceObject))
                        _selectedViews.FirstOrDefault().IsReferenceObject = true;
                }

                // A null selection and an empty selection are handled differently: null clears
                // reference marks on all visible rectangles, while an empty one clears the
                // property pane. ToList collects the marked views before their flags are changed
                // in the loop.
                if (_selectedViews == null)
                {
                    foreach (var v in SelectedDataSource.VisibleRectangles.Where(x => x.IsReferenceObject).ToList())
                    {
                        v.IsReferenceObject = false;
                    }
                }
                else if (!_selectedViews.Any())
                    _eventAggregator.GetEvent<ClearPropertyPaneEvent>().Publish();

                // Runs for every assignment, null and empty included, because command availability
                // depends on the selected count.
                RefreshToolbarCommands();
            }
        }

        /// <summary>
        /// Program sections and outputs exclude each other on one multiviewer, so adding either is
        /// blocked once one is present, unless the layout is fixed. A null multiviewer gives false.
        /// </summary>
        public bool IsAddingProgramViSectionsEnabled
        {
            get
            {
                // With a multiviewer selected, Any over an empty view list is false, so an empty
                // layout allows adding either kind. Example: views [Program] gives Any true, so
                // adding is disabled unless the layout is fixed.
                return IsFixedLayout || SelectedMultiviewer?.MultiviewerViews.Any(x => x.ViewType == ViewType.Program
                        || x.ViewType == ViewType.Output) == false;
            }
        }

        public bool IsAddingPreviewViSectionsEnabled
        {
            get
            {
                // Mirrors the program rule for the preview side. An existing preview or input
                // blocks further previews.
                return IsFixedLayout || SelectedMultiviewer?.MultiviewerViews.Any(x => x.ViewType == ViewType.Preview
                        || x.ViewType == ViewType.Input) == false;
            }
        }

        /// <summary>
        /// Outputs follow exactly the program-section rule.
        /// </summary>
        public bool IsAddingOutputViewsEnabled => IsAddingProgramViSectionsEnabled;

        /// <summary>
        /// Inputs are blocked only by an existing preview section, while previews are blocked by
        /// inputs too.
        /// </summary>
        public bool IsAddingInputViewsEnabled
        {
            get
            {
                return IsFixedLayout || SelectedMultiviewer?.MultiviewerViews.Any(x => x.ViewType == ViewType.Preview) == false;
            }
        }

        public ICommand DropTargetCommand { get; }

        public ICommand DragEnterCommand { get; }

        public ICommand MoveEndedCommand { get; }

        public ICommand ResizeEndedCommand { get; }

        public ICommand OutputViewDragInitializedCommand { get; }

        public ICommand ProgramViewDragInitializedCommand { get; }

        public ICommand PreviewViewDragInitializedCommand { get; }

        public ICommand InputViewDragInitializedCommand { get; }

        public ICommand SelectAllCommand { get; }

        public ICommand RemoveSelectedCommand { get; }

        public ICommand RemoveAllCommand { get; }

        public ICommand SetBackgroundColorCommand { get; }

        public ICommand SwapWindowsCommand { get; }

        public ICommand AlignLeftCommand { get; }

        public ICommand AlignVerticalCenterCommand { get; }

        public ICommand AlignRightCommand { get; }

        public ICommand AlignTopCommand { get; }

        public ICommand AlignHorizontalCenterCommand { get; }

        public ICommand AlignBottomCommand { get; }

        public ICommand SnapRightCommand { get; }

        public ICommand SnapLeftCommand { get; }

        public ICommand SnapTopCommand { get; }

        public ICommand SnapBottomCommand { get; }

        public ICommand SizeToDisplayWidthCommand { get; }

        public ICommand SizeToDisplayHeightCommand { get; }

        public ICommand MakeSameWidthCommand { get; }

        public ICommand MakeSameHeightCommand { get; }

        public ICommand HorizontalIncrementCommand { get; }

        public ICommand HorizontalDecrementCommand { get; }

        public ICommand VerticalIncrementCommand { get; }

        public ICommand VerticalDecrementCommand { get; }

        public ICommand StackGridCommand { get; }

        /// <summary>
        /// Gives bindings a plain bool for the grid stack command. It is re-raised at the end of
        /// RefreshToolbarCommands.
        /// </summary>
        public bool IsStackGridCommandEnabled => StackGridCommand.CanExecute(null);

        public ICommand StackHorizontalCommand { get; }

        public ICommand StackVerticalCommand { get; }

        public ICommand SaveAsPresetCommand { get; }

        public ICommand LoadPresetCommand { get; }

        public ICommand EditPresetNameCommand { get; }

        public ICommand DeletePresetCommand { get; }

        public ICommand UpdatePresetCommand { get; }
        public ICommand LoadSourceMonCommand { get; }
        public ICommand LoadOpMonCommand { get; }
        #endregion

        #region Handler Methods

        /// <summary>
        /// Sends every view of the selected multiviewer, not only the moved ones, so the service
        /// receives the whole layout; moved layers take their canvas bounds, the rest go through as
        /// unchanged copies.
        /// </summary>
        private async Task ExecuteResizeOrMoveEndedCommand(LayersChangedEventArgs args)
        {
            // Runs once a drag or resize of layers on the canvas ends. It needs a selected
            // multiviewer.
            var updatedViews = new List<IMultiviewerViewDataModel>();

            foreach (var model in SelectedMultiviewer.MultiviewerViews)
            {
                // Each view is copied, so the live model is not changed here; only the copies go
                // to the service.
                var updatedModel = model.Copy();

                // The cast assumes every layer is a SimulationMultiviewerView; any other layer
                // type throws here.
                if (args.Layers.FirstOrDefault(x => ((SimulationMultiviewerView) x).Id == updatedModel.Id) is SimulationMultiviewerView simulationView)
                {
                    // Convert.ToInt32 rounds to the nearest integer, with ties going to the even
                    // value, so bounds of 10.5 give 10 and 11.5 gives 12.
                    updatedModel.Left = Convert.ToInt32(simulationView.Bounds.X);
                    updatedModel.Top = Convert.ToInt32(simulationView.Bounds.Y);
                    // The model's current size is passed as the old size. The new size comes from
                    // the layer, which may then be snapped to a width that is a multiple of 4.
                    KeepWindowsDivisibleBy4(updatedModel, updatedModel.Width, updatedModel.Height, Convert.ToInt32(simulationView.Bounds.Width), Convert.ToInt32(simulationView.Bounds.Height));
                }

                updatedViews.Add(updatedModel);
            }

            // The full list is sent, including views whose copies were not changed.
            await _multiviewerService.UpdateViews(SelectedMultiviewer.Id, updatedViews);
        }
        
        /// <summary>
        /// Resizes a view to the new size, snapping Program and Output widths to a multiple of 4;
        /// other view types take the new size unchanged. Example: old 400x300 shrunk to 398 wide
        /// gives width 396 and height round(300/400*396)=297; grown to 402 gives width 404 and
        /// height 303.
        /// </summary>
        internal static void KeepWindowsDivisibleBy4(IMultiviewerViewDataModel multiviewerViewDataModel, int oldWidth, int oldHeight, int newWidth, int newHeight)
        {
            // When no branch below applies, the new size is stored as given. This covers
            // non-Program/Output views, widths already divisible by 4, and widths equal to the old
            // width.
            var convertedHeight = newHeight;
            var convertedWidth = newWidth;
            // A width equal to the old width with a remainder falls through both branches and
            // keeps the unrounded width.
            var newModWidth = newWidth % 4;

            // if current remainder is greater than zero, we scaled the window and we have a width that isn't divisible by 4 ...
            if (newModWidth > 0 && (multiviewerViewDataModel.ViewType == ViewType.Program || multiviewerViewDataModel.ViewType == ViewType.Output))
            {
                // ... round down when shrinking and up when growing, keeping the old aspect ratio
                if (newWidth < oldWidth)
                {
                    // Subtracting the remainder rounds down. Example: 398 has remainder 2, which
                    // gives 396.
                    convertedWidth = newWidth - newModWidth;

                    if (oldHeight != newHeight)
                    {
                        // Height follows the old aspect ratio only when the user changed the
                        // height too; a width-only drag keeps the new height as given.
                        var oldRatio = (((oldHeight * 1.0) / oldWidth) * convertedWidth);
                        // Convert.ToInt32 rounds the scaled height to the nearest integer.
                        convertedHeight = Convert.ToInt32(oldRatio);
                    }
                }
                else if (newWidth > oldWidth)
                {
                    // Adding 4 before removing the remainder rounds up to the next multiple of 4,
                    // so 401 becomes 404, never 400.
                    convertedWidth = (newWidth + 4) - newModWidth;
                    if (oldHeight != newHeight)
                    {
                        var oldRatio = (((oldHeight * 1.0) / oldWidth) * convertedWidth);
                        // Example: old 400x300 grown to 402 wide and a new height gives
                        // 300/400*404 = 303.
                        convertedHeight = Convert.ToInt32(oldRatio);
                    }
                }
            }

            // Height stays as passed in whenever the width was not snapped, or the height was not
            // changed by the user.
            multiviewerViewDataModel.Width = convertedWidth;
            multiviewerViewDataModel.Height = convertedHeight;
            return;
        }

        /// <summary>
        /// Drops and drag previews use a quarter of the source size, e.g. 1920x1080 becomes
        /// 480x270, positioned at the origin.
        /// </summary>
        internal static Rect CreateDropScaledBounds(Rect dropBounds)
        {
            // The Size-only Rect constructor puts the result at the origin, so callers set the
            // position separately.
            return new Rect(new Size(dropBounds.Width * DropScale, dropBounds.Height * DropScale));
        }

        /// <summary>
        /// Shrinks bounds to fit the canvas while keeping the aspect ratio: width is clamped first,
        /// then height, so the result fits both. Example: 800x400 on a 600x600 canvas gives
        /// 600x300. A zero height makes the ratio infinite or undefined.
        /// </summary>
        private Rect ScaleToCanvasBounds(Rect originalBounds)
        {
            // Rect is a struct, so scaledBounds is a copy and the caller's rectangle is not
            // changed.
            var scaledBounds = originalBounds;
            var canvasWidth = SelectedDataSource.CanvasBounds.Width;
            var canvasHeight = SelectedDataSource.CanvasBounds.Height;
            var aspectRatio = scaledBounds.Width / scaledBounds.Height;

            // Width is clamped before height, and the second check can shrink the width again.
            // Example: 800x400 on a 600x200 canvas becomes 600x300 and then 400x200.
            if (scaledBounds.Width > canvasWidth)
            {
                scaledBounds.Width = canvasWidth;
                scaledBounds.Height = canvasWidth / aspectRatio;
            }

            if (scaledBounds.Height > canvasHeight)
            {
                scaledBounds.Height = canvasHeight;
                scaledBounds.Width = canvasHeight * aspectRatio;
            }

            return scaledBounds;
        }
        /// <summary>
        /// Dropping is allowed only when the payload has the "MultiviewerView" format set in
        /// CreateMultiviewerViewDragAndDropData.
        /// </summary>
        private bool CanExecuteDropTargetCommand(DragCommandParameter args) => IsDragPayloadContainMultiviewerView(args);

        private static bool IsDragPayloadContainMultiviewerView(DragCommandParameter args)
        {
            // The format string must match the one the drag start writes, or every drop and
            // drag-enter is rejected.
            return DragDropPayloadManager.GetDataPresent(args.Data, "MultiviewerView");
        }

        /// <summary>
        /// The dropped view is a copy from the available lists, so resizing it here leaves the list
        /// entry untouched.
        /// </summary>
        private async Task ExecuteDropTargetCommand(DragCommandParameter args)
        {
            // Checked again because Execute can be invoked without CanExecute. With no multiviewer
            // selected the drop is ignored.
            if (IsDragPayloadContainMultiviewerView(args) && SelectedMultiviewer != null)
            {
                var multiviewerView = GetMultiviewerViewFromDragDropPayload(args);
                if (multiviewerView != null)
                {
                    // The size comes from the listed item, not from the scaled preview, and is
                    // scaled here the same way as the preview was. Example: 1920x1080 becomes
                    // 480x270, and on a canvas 400 wide it becomes 400x225.
                    var width = multiviewerView.Width;
                    var height = multiviewerView.Height;
                    var dropScaledBounds = GetDropScaledBounds(new Rect(new Size(width, height)));
                    multiviewerView.Width = Convert.ToInt32(dropScaledBounds.Width);
                    multiviewerView.Height = Convert.ToInt32(dropScaledBounds.Height);

                    // The drop point becomes the view's top-left corner in output pixels.
                    var unscaledLocation = GetUnscaledLocationWithoutOffset(args.Location);
                    multiviewerView.Left = Convert.ToInt32(unscaledLocation.X);
                    multiviewerView.Top = Convert.ToInt32(unscaledLocation.Y);

                    // The adjusted copy is sent to the service; the available list keeps its
                    // original entry.
                    await _multiviewerService.AddViewToMultiviewer(SelectedMultiviewer, multiviewerView);
                }
            }
        }

        /// <summary>
        /// Canvas points are in scaled units; dividing by the scale and then subtracting the offset
        /// gives output pixel coordinates. Example: point (100,50) at scale 0.5 with offset (20,10)
        /// gives (180,90).
        /// </summary>
        private Point GetUnscaledLocationWithoutOffset(Point location)
        {
            // Scale and LocationOffset both belong to the selected data source, so the result is
            // relative to the selected multiviewer's canvas.
            var scale = SelectedDataSource.Scale;
            var offset = SelectedDataSource.LocationOffset;

            var unscaledLocation = new Point(location.X/scale, location.Y/scale);
            unscaledLocation -= offset;

            return unscaledLocation;
        }

        /// <summary>
        /// Matches the dropped preview back to the available item of the same type and id; returns
        /// null when the item left the list during the drag.
        /// </summary>
        private IMultiviewerViewDataModel GetMultiviewerViewFromDragDropPayload(DragCommandParameter args)
        {
            // Each type is looked up only in its own list, so equal ids in different lists do not
            // collide.
            IMultiviewerViewDataModel matchedModel = null;
            var data = DragDropPayloadManager.GetDataFromObject(args.Data, "MultiviewerView");
            // A payload that is not a SimulationMultiviewerView leaves matchedModel null, and the
            // drop does nothing.
            if (data is SimulationMultiviewerView droppedView)
            {
                if (droppedView.ViewType == ViewType.Output &&
                    _outputViews.FirstOrDefault(x => x.Id == droppedView.Id) is IMultiviewerViewDataModel outputView)
                {
                    matchedModel = outputView.Copy();
                }
                else if (droppedView.ViewType == ViewType.Program &&
                         _programViSections.FirstOrDefault(x => x.Id == droppedView.Id) is IMultiviewerViewDataModel programView)
                {
                    matchedModel = programView.Copy();
                }
                else if (droppedView.ViewType == ViewType.Preview &&
                         _previewViSections.FirstOrDefault(x => x.Id == droppedView.Id) is IMultiviewerViewDataModel previewView)
                {
                    matchedModel = previewView.Copy();
                }
                else if (droppedView.ViewType == ViewType.Input &&
                         _inputViews.FirstOrDefault(x => x.Id == droppedView.Id) is IMultiviewerViewDataModel inputView)
                {
                    matchedModel = inputView.Copy();
                }
            }

            return matchedModel;
        }

        private void ExecuteDragEnterCommand(DragCommandParameter dragParams)
        {
            // Clearing the effects marks the target as refusing drags that do not carry a
            // multiviewer view.
            if (!IsDragPayloadContainMultiviewerView(dragParams))
                dragParams.Effects = DragDropEffects.None;
        }

        /// <summary>
        /// The drag payload is a scaled simulation, and the format string must match the one the
        /// drop and drag-enter checks look for.
        /// </summary>
        private void CreateMultiviewerViewDragAndDropData(DragInitializedCommandParameter dragParams)
        {
            // The simulation wraps the list item that started the drag. Its ViewType and Id are
            // what GetMultiviewerViewFromDragDropPayload later uses to find the item again.
            var simulationView = new SimulationMultiviewerView(dragParams.SourceDataContext as IMultiviewerViewDataModel);
            // The preview goes through the same quarter-scale and canvas fit as the drop, so it
            // matches the size that will be placed.
            simulationView.Bounds = GetDropScaledBounds(simulationView.Bounds);
            // The selected canvas scale is recorded on the preview along with its bounds.
            simulationView.Scale = SelectedDataSource.Scale;

            dragParams.AllowedEffects = DragDropEffects.All;
            dragParams.Data = simulationView;
            dragParams.DataFormat = "MultiviewerView";
        }

        private Rect GetDropScaledBounds(Rect bounds)
        {
            // The quarter scale comes first and the canvas fit second, so the fit only shrinks
            // views whose quarter size is still larger than the canvas.
            return ScaleToCanvasBounds(CreateDropScaledBounds(bounds));
        }

        /// <summary>
        /// Fixed layouts never allow removing views, whatever is selected.
        /// </summary>
        private bool CanExecuteRemoveSelectedCommand() => !IsFixedLayout && GetSelectedMultiviewerViews().Count > 0;

        private List<SimulationMultiviewerView> GetSelectedMultiviewerViews()

        {
            // Every selected visible rectangle is cast to SimulationMultiviewerView. A new list is
            // built on each call, so callers may change it, as AlignToViewCommand does.
            return SelectedDataSource?.VisibleRectangles
                .Where(x => x.IsSelected)
                .Cast<SimulationMultiviewerView>()
                .ToList() ?? new List<SimulationMultiviewerView>();
        }

        private async Task ExecuteRemoveSelectedCommand()
        {
            // Only ids go to the service, which removes them from the selected multiviewer.
            var viewsToRemove = GetSelectedMultiviewerViews().Select(x => x.Id).ToList();
            await _multiviewerService.RemoveViews(SelectedMultiviewer, viewsToRemove);
        }

        /// <summary>
        /// True when the selected multiviewer has at least one view. It is false with no
        /// multiviewer, because null compared to true is false.
        /// </summary>
        private bool CanExecuteRemoveAllCommand() => SelectedMultiviewer?.MultiviewerViews.Select(x => x.Id).Any() == true;

        private async Task ExecuteRemoveAllCommand()
        {
            // Checked again because Execute can run without CanExecute. With no multiviewer, or no
            // views, nothing is sent.
            var viewsToRemove = SelectedMultiviewer?.MultiviewerViews.Select(x => x.Id);
            if (viewsToRemove?.Any() == true)
                await _multiviewerService.RemoveViews(SelectedMultiviewer, viewsToRemove);
        }

        private void ClearSelection()
        {
            // Called before every preset load and every SourceMon or OpMon load.
            GetSelectedMultiviewerViews()?.ForEach(v => v.IsSelected = false);
        }

        private bool CanExecuteSetBackgroundColorCommand() => SelectedMultiviewer != null;

        private async Task ExecuteSetBackgroundColorCommand()
        {
            if (CanExecuteSetBackgroundColorCommand())
            {
                // A null result means no colour was chosen, and the command ends.
                var newColor = ColorDialog.BrowseColor(default(FENVAVEL.Drawing.Color));
                if (newColor != null)
                {
                    // The colour is set on a copy, and the selected model itself is left unchanged
                    // here.
                    var updatedMultiviewer = SelectedMultiviewer.Copy();
                    updatedMultiviewer.BackgroundColor = newColor.Value;
                    await _multiviewerService.SetBackgroundColorOnMultiviewer(updatedMultiviewer);
                }
            }
        }

        /// <summary>
        /// All three predicates rebuild the selected list on each call, so they always reflect the
        /// current IsSelected flags.
        /// </summary>
        private bool CanExecuteForTwoCommand() => GetSelectedMultiviewerViews().Count == 2;

        private bool CanExecuteForTwoOrMoreCommand() => GetSelectedMultiviewerViews().Count >= 2;

        private bool CanExecuteForOneOrMoreCommand() => GetSelectedMultiviewerViews().Count >= 1;

        private async Task ExecuteSwapWindowsCommand()
        {
            if (CanExecuteForTwoCommand())
            {
                var selectedViews = GetSelectedMultiviewerViews();
                // The two ids are sent in the order of the visible rectangles.
                await _multiviewerService.SwapWindows(SelectedMultiviewer.Id, selectedViews[0].Id, selectedViews[1].Id);
            }
        }

        private async Task ExecuteAlignLeftCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AlignLeft(bounds, multiviewerId, views)
            );
        }

        private async Task ExecuteAlignTopCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AlignTop(bounds, multiviewerId, views)
            );
        }

        private async Task ExecuteAlignRightCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AlignRight(bounds, multiviewerId, views)
            );
        }

        private async Task ExecuteAlignBottomCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AlignBottom(bounds, multiviewerId, views)
            );
        }

        private async Task ExecuteAlignVerticalCenterCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AlignVerticalCenter(bounds, multiviewerId, views)
            );
        }

        private async Task ExecuteAlignHorizontalCenterCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AlignHorizontalCenter(bounds, multiviewerId, views)
            );
        }

        private async Task ExecuteAlignCenterCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AlignCenter(bounds, multiviewerId, views)
            );
        }

        /// <summary>
        /// The reference view is the anchor: it is taken out of the list and its bounds are passed
        /// to the service, so only the other views move. With no view marked as reference,
        /// referenceLayer is null and reading its bounds throws.
        /// </summary>
        private async Task AlignToViewCommand(Func<bool> canExecute, Func<Rect, int, IEnumerable<int>, Task> alignWork)
        {
            if (canExecute.Invoke())
            {
                var selectedViews = GetSelectedMultiviewerViews();
                var referenceLayer = selectedViews.FirstOrDefault(x => x.IsReferenceObject);
                // Removing the reference leaves only the views that should move. Example:
                // selecting A (reference), B and C sends A's bounds with ids [B, C].
                selectedViews.Remove(referenceLayer);

                // The reference bounds are the canvas rectangle of the reference view, and each
                // operation uses the parts it needs.
                await alignWork(referenceLayer.Bounds, SelectedMultiviewer.Id, selectedViews.Select(x => x.Id).ToList());
            }
        }

        private async Task ExecuteSnapRightCommand()
        {
            await AlignToMultiviewerCommand(
                CanExecuteForOneOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AlignRight(bounds, multiviewerId, views)
            );
        }

        private async Task ExecuteSnapLeftCommand()
        {
            await AlignToMultiviewerCommand(
                CanExecuteForOneOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AlignLeft(bounds, multiviewerId, views)
            );
        }

        private async Task ExecuteSnapTopCommand()
        {
            await AlignToMultiviewerCommand(
                CanExecuteForOneOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AlignTop(bounds, multiviewerId, views)
            );
        }

        private async Task ExecuteSnapBottomCommand()
        {
            await AlignToMultiviewerCommand(
                CanExecuteForOneOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AlignBottom(bounds, multiviewerId, views)
            );
        }

        /// <summary>
        /// Snap and size-to-display use the canvas bounds as the target, so a single selected view
        /// is enough.
        /// </summary>
        private async Task AlignToMultiviewerCommand(Func<bool> canExecute, Func<Rect, int, IEnumerable<int>, Task> snapWork)
        {
            if (canExecute.Invoke())
            {
                var selectedViews = GetSelectedMultiviewerViews();
                // Here the reference view is not taken out: every selected view is sent and moved
                // against the canvas bounds.
                var canvasBounds = SelectedDataSource.CanvasBounds;

                await snapWork(canvasBounds, SelectedMultiviewer.Id, selectedViews.Select(x => x.Id).ToList());
            }
        }

        private async Task ExecuteSizeToDisplayWidthCommand()
        {
            await AlignToMultiviewerCommand(
                CanExecuteForOneOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.SizeToDisplayWidth(bounds, multiviewerId, views)
            );
        }

        private async Task ExecuteSizeToDisplayHeightCommand()
        {
            await AlignToMultiviewerCommand(
                CanExecuteForOneOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.SizeToDisplayHeight(bounds, multiviewerId, views)
            );
        }

        private async Task ExecuteMakeSameWidthCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.MakeSameWidth(Convert.ToInt32(bounds.Width), multiviewerId, views)
            );
        }

        private async Task ExecuteMakeSameHeightCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.MakeSameHeight(Convert.ToInt32(bounds.Height), multiviewerId, views)
            );
        }

        private async Task ExecuteHorizontalIncrementCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AdjustHorizontalSpacing(Convert.ToInt32(bounds.Left), HorizontalIncrement, multiviewerId, views)
            );
        }

        private async Task ExecuteHorizontalDecrementCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AdjustHorizontalSpacing(Convert.ToInt32(bounds.Left), -HorizontalIncrement, multiviewerId, views)
            );
        }

        private async Task ExecuteVerticalIncrementCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AdjustVerticalSpacing(Convert.ToInt32(bounds.Top), VerticalIncrement, multiviewerId, views)
            );
        }

        private async Task ExecuteVerticalDecrementCommand()
        {
            await AlignToViewCommand(
                CanExecuteForTwoOrMoreCommand,
                async (bounds, multiviewerId, views) => await _multiviewerService.AdjustVerticalSpacing(Convert.ToInt32(bounds.Top), -VerticalIncrement, multiviewerId, views)
            );
        }

        /// <summary>
        /// Grid size and resize modes come from the user's global grid-align settings; the grid is
        /// clipped to the canvas and has no spacing.
        /// </summary>
        private async Task ExecuteStackGridCommand()
        {
            // Rows come from the height of the array size and columns from its width. Each axis
            // gets its own resizing mode.
            var layoutOptions = new LayoutOptions
            {
                Rows = GlobalSettings.User.GridAlignOptions.ArraySize.Height,
                Columns = GlobalSettings.User.GridAlignOptions.ArraySize.Width,
                Alignment = FENVAVEL.Drawing.Orientation.Both,
                WidthResizingMode = GlobalSettings.User.GridAlignOptions.HResizeSetting.MapToLayoutResizingMode(),
                HeightResizingMode = GlobalSettings.User.GridAlignOptions.VResizeSetting.MapToLayoutResizingMode(),
                Spacing = 0,
                ClipArea = SelectedDataSource.CanvasBounds.ToFENVAVELRectangle()
            };

            // No predicate is passed, so the two-or-more rule applies.
            await StackCommand((multiviewerId, views) => _multiviewerService.StackGrid(multiviewerId, views, layoutOptions));
        }

        private async Task ExecuteStackVerticalCommand()
        {
            await StackCommand((multiviewerId, views) => _multiviewerService.StackVertical(multiviewerId, views));
        }

        private async Task ExecuteStackHorizontalCommand()
        {
            await StackCommand((multiviewerId, views) => _multiviewerService.StackHorizontal(multiviewerId, views));
        }

        /// <summary>
        /// With no predicate, the two-or-more rule applies. The reference view is put first so the
        /// service can use it as the starting point of the stack.
        /// </summary>
        private async Task StackCommand(Func<int, IEnumerable<int>, Task> stackWork, Func<bool> canExecute = null)
        {
            // A null predicate falls back to CanExecuteForTwoOrMoreCommand.
            if (canExecute?.Invoke() ?? CanExecuteForTwoOrMoreCommand())
            {
                // Sorting descending on a bool puts true first, and the sort is stable, so the
                // other views keep their order. Example: [B, A(reference), C] becomes [A, B, C].
                var selectedViews = GetSelectedMultiviewerViews()
                    .OrderByDescending(x => x.IsReferenceObject)
                    .Select(x => x.Id).ToList();
                await stackWork(SelectedMultiviewer.Id, selectedViews);
            }
        }

        private void ExecuteSaveAsPresetCommand()
        {
            // The callback runs only after a valid name is entered, and it saves the selected
            // multiviewer's current layout under that name.
            PromptForPresetName(ConfigurationStringResources.PresetMenuNamePromptContent,
                async newName => await _multiviewerService.AddPreset(SelectedMultiviewer.Id, newName));
        }

        private async Task ExecuteLoadPresetCommand(IMultiviewerModel preset)
        {
            // The selection is cleared before the load request is sent.
            ClearSelection();
            await _multiviewerService.LoadPreset(SelectedMultiviewer.Id, preset.Id);
        }

        /// <summary>
        /// The id is stored in a field because the callback runs after the prompt closes; it is
        /// reset to -1 once the work is done.
        /// </summary>
        private void ExecuteEditPresetNameCommand(IMultiviewerModel preset)
        {
            // The field holds the preset id until the prompt completes. A cancelled prompt leaves
            // it set.
            _editPresetId = preset.Id;
            PromptForPresetName(ConfigurationStringResources.PresetMenuNamePromptContent,
                async newName => await _multiviewerService.UpdatePreset(_editPresetId, newName));
        }

        /// <summary>
        /// The prompt re-opens with a specific message until the name is non-empty and unique, or
        /// until the user cancels.
        /// </summary>
        private void PromptForPresetName(string content, Action<string> CompleteWork)
        {
            // The popup gives back the dialog result and the entered text, which go to the
            // validation step together with the work to run.
            _basicPopupService.RequestPromptForStringPopup(
                ConfigurationStringResources.PresetMenuNamePromptHeader, content,
                (result, name) => CompleteExecuteEditPresetNameCommand(result, name, CompleteWork)
            );
        }

        private void CompleteExecuteEditPresetNameCommand(bool? promptResult, string newName, Action<string> completeWork)
        {
            // A false or null result ends the flow with no work and no new prompt.
            if (promptResult == true)
            {
                // A valid name runs the work and resets the rename id to -1.
                if (IsPresetNameValid(newName))
                {
                    completeWork.Invoke(newName);
                    _editPresetId = -1;
                }
                else if (!IsPresetNameNonEmpty(newName))
                    PromptForPresetName(ConfigurationStringResources.PresetMenuNamePromptNoEmptyContent, completeWork);
                else if (!IsPresetNameNotDuplicate(newName))
                    PromptForPresetName(ConfigurationStringResources.PresetMenuNamePromptNoDuplicateContent, completeWork);
            }
        }

        private bool IsPresetNameValid(string newName)
        {
            // The duplicate check runs only for non-empty names.
            return IsPresetNameNonEmpty(newName) && IsPresetNameNotDuplicate(newName);
        }

        /// <summary>
        /// Comparison is exact and case-sensitive, against every preset.
        /// </summary>
        private bool IsPresetNameNotDuplicate(string newName) => !Presets.Any(x => x.Name == newName);

        /// <summary>
        /// Whitespace-only names count as empty. The duplicate check compares the raw text, so " A"
        /// and "A" count as different names.
        /// </summary>
        private bool IsPresetNameNonEmpty(string newName) => !string.IsNullOrWhiteSpace(newName);

        /// <summary>
        /// The id is kept in a field until the confirmation returns, then reset to -1 whether or
        /// not the user confirmed.
        /// </summary>
        private void ExecuteDeletePresetCommand(IMultiviewerModel preset)
        {
            _presetToDeleteId = preset.Id;
            // The prompt text is the fixed message, a space and the preset's name.
            var content = ConfigurationStringResources.PresetMenuDeletePromptContent + " " + preset.Name;
            _basicPopupService.RequestConfirmPopup(ConfigurationStringResources.PresetMenuDeletePromptHeader,
                content, CompleteExecuteDeletePresetCommand);
        }

        /// <summary>
        /// async void because the popup callback is an Action; exceptions from the delete are not
        /// observed by a caller.
        /// </summary>
        private async void CompleteExecuteDeletePresetCommand(bool dialogResult)
        {
            // Only a confirmed dialog deletes, and it deletes the id captured when the command
            // ran.
            if (dialogResult)
                await _multiviewerService.DeletePreset(_presetToDeleteId);

            _presetToDeleteId = -1;
        }

        private async Task ExecuteUpdatePresetCommand(IMultiviewerModel preset)
        {
            // Unlike the rename path, both arguments are ids: the selected multiviewer's id and
            // the preset id.
            await _multiviewerService.UpdatePreset(SelectedMultiviewer.Id, preset.Id);
        }

        /// <summary>
        /// Only cancellation is caught and shown as an alert; other failures escape the async void
        /// method.
        /// </summary>
        private async void ExecuteLoadOpMonCommand()
        {
            try
            {
                // The selection is cleared inside the try, before the load is requested.
                ClearSelection();
                await _multiviewerService.LoadOpMon(SelectedMultiviewer.Id);
            }
            catch (OperationCanceledException e)
            {
                // The exception text is logged at warning level before the alert is shown.
                _logger.Warn($"Error loading OpMon: {e}");
                _basicPopupService.RequestAlertPopup(ConfigurationStringResources.MultiviewerErrorLoadingOpMonHeader, ConfigurationStringResources.MultiviewerErrorLoadingOpMon);
            }
        }
        private async void ExecuteLoadSourceMonCommand()
        {
            // Same sequence as the OpMon load, without a catch.
            ClearSelection();
            await _multiviewerService.LoadSourceMon(SelectedMultiviewer.Id);
        }

        private void HandleAvailableMultiviewerViewsUpdated(IEnumerable<IMultiviewerViewDataModel> updatedAvailableViews)
        {
            // Materialises the sequence once, so the five filters below do not enumerate the
            // source again.
            var viewList = (updatedAvailableViews as IList<IMultiviewerViewDataModel>) ?? updatedAvailableViews.ToList();

            // Each view type goes to its own list. Frame entries are never listed themselves; they
            // give the bounds used by PixelSpaceIsTouchingFrameID. View types outside these five
            // are dropped.
            UpdateViewList(viewList.Where(x => x.ViewType == ViewType.Frame), _frameSections);
            UpdateViewList(viewList.Where(x => x.ViewType == ViewType.Program), _programViSections);
            UpdateViewList(viewList.Where(x => x.ViewType == ViewType.Preview), _previewViSections);
            UpdateViewList(viewList.Where(x => x.ViewType == ViewType.Input), _inputViews);
            UpdateViewList(viewList.Where(x => x.ViewType == ViewType.Output), _outputViews);

            // Refreshing here reapplies the filters with the new frame bounds and list contents.
            RefreshCollectionViews();
        }

        /// <summary>
        /// Keeps the existing instances and updates them in place, so bound views and collection
        /// views keep their items.
        /// </summary>
        private void UpdateViewList(IEnumerable<IMultiviewerViewDataModel> updatedAvailableViews, IList<IMultiviewerViewDataModel> oldItems)
        {
            // Items are matched through _identityComparer. The three passes run in the order
            // remove, update, add, so a returning item updates the existing instance and is not
            // added twice.
            var arguments = UpdateListInPlaceArgs.Create(oldItems, updatedAvailableViews, _identityComparer);

            UpdateListInPlaceHelper.RemoveItemsNotInNewList(arguments, (itemToRemove, items) =>
            {
                if (items is IList<IMultiviewerViewDataModel> list && itemToRemove is IMultiviewerViewDataModel modelToRemove)
                {
                    list.Remove(modelToRemove);
                }
            });

            UpdateListInPlaceHelper.UpdateOldItemsIfInBothLists(arguments, (updatedItem, items) =>
            {
                // The old instance is found by Id and takes the new values through CopyFrom.
                var oldItem = items.FirstOrDefault(x => x.Id == updatedItem.Id);
                if (updatedItem is IMultiviewerViewDataModel updatedModel && oldItem is IMultiviewerViewDataModel modelToUpdate)
                {
                    modelToUpdate.CopyFrom(updatedModel);
                }
            });

            UpdateListInPlaceHelper.AddItemsNotInOldList(arguments, (itemToAdd, items) =>
            {
                if (items is IList<IMultiviewerViewDataModel> list && itemToAdd is IMultiviewerViewDataModel modelToAdd)
                {
                    list.Add(modelToAdd);
                }
            });
        }

        /// <summary>
        /// The first time the list fills, the first multiviewer is selected. Each newly added
        /// multiviewer also becomes selected, so after a batch the last one added wins, unless it
        /// is the first update.
        /// </summary>
        private void HandleMultiviewersUpdated(IEnumerable<IMultiviewerModel> updatedMultiviewers)
        {
            // True when the list was empty before this update, that is, when this update is the
            // first to fill it.
            bool firstUpdateHappened = Multiviewers.Count == 0;
            var arguments = UpdateListInPlaceArgs.Create(Multiviewers, updatedMultiviewers, _identityComparer);
            
            UpdateListInPlaceHelper.RemoveItemsNotInNewList(arguments, (itemToRemove, items) => 
            {
                var modelToRemove = itemToRemove as IMultiviewerModel;
                if (modelToRemove != null && items is IList<IMultiviewerModel> list)
                {
                    // The data source is removed along with the model, keeping DataSources and
                    // Multiviewers in step by id.
                    var sourceToRemove = DataSources.FirstOrDefault(x => x.Id == modelToRemove.Id);
                    if(sourceToRemove != null)
                        DataSources.Remove(sourceToRemove);
                    // The model is removed after its data source.
                    list.Remove(modelToRemove);
                }
            });

            UpdateListInPlaceHelper.UpdateOldItemsIfInBothLists(arguments, (updatedItem, items) => 
            {
                var oldModel = items.FirstOrDefault(x => x.Id == updatedItem.Id);
                if (updatedItem is IMultiviewerModel updatedModel && oldModel is IMultiviewerModel modelToUpdate)
                {
                    var sourceToUpdate = DataSources.FirstOrDefault(x => x.Id == updatedModel.Id);
                    // The data source is updated before the model, so both reflect the same
                    // service values.
                    sourceToUpdate?.CopyFrom(updatedModel.MultiviewerViews, updatedModel.Width, updatedModel.Height);
                    modelToUpdate.CopyFrom(updatedModel);
                }
            });

            UpdateListInPlaceHelper.AddItemsNotInOldList(arguments, (itemToAdd, items) => 
            {
                if (itemToAdd is IMultiviewerModel modelToAdd && items is IList<IMultiviewerModel> list)
                {
                    list.Add(modelToAdd);
                    // The new data source starts from the model's views and canvas width and
                    // height.
                    DataSources.Add(new MultiviewerDataSource(itemToAdd.Id, modelToAdd.MultiviewerViews, modelToAdd.Width, modelToAdd.Height));
                    // Each add goes through the setter, so the capabilities, filters, menu and
                    // drag flags refresh once per added multiviewer.
                    SelectedMultiviewer = modelToAdd;
                }
            });

            if(firstUpdateHappened)
                SelectedMultiviewer = Multiviewers.FirstOrDefault();
            // The coach note and the add-enable flags depend on the multiviewer list and its
            // views, so they are re-raised after each update.
            ReevaluateCoachNote();
            RefreshListDragAndDropAvailability();
        }

        /// <summary>
        /// Presets and their menu items are tied through _presetMenuItemIdMapping; every add,
        /// update and remove must keep that map in step, or the indexer lookups throw.
        /// </summary>
        private void HandleMultiviewerPresetsUpdated(IEnumerable<IMultiviewerModel> updatedPresets)
        {
            var arguments = UpdateListInPlaceArgs.Create(Presets, updatedPresets, _identityComparer);

            UpdateListInPlaceHelper.RemoveItemsNotInNewList(arguments, (itemToRemove, items) =>
            {
                if (itemToRemove is IMultiviewerModel modelToRemove && items is IList<IMultiviewerModel> list)
                {
                    // The mapping entry is read and then removed before the menu item is looked
                    // up.
                    var menuItemId = _presetMenuItemIdMapping[modelToRemove.Id];
                    _presetMenuItemIdMapping.Remove(modelToRemove.Id);
                    var menuItemToRemove = PresetMenuItems.FirstOrDefault(x => x.Id == menuItemId);
                    if (menuItemToRemove != null)
                        PresetMenuItems.Remove(menuItemToRemove);
                    // The preset is removed after its menu entry.
                    list.Remove(modelToRemove);
                }
            });

            UpdateListInPlaceHelper.UpdateOldItemsIfInBothLists(arguments, (updatedItem, items) =>
            {
                if (items.FirstOrDefault(x => x.Id == updatedItem.Id) is IMultiviewerModel oldModel &&
                    updatedItem is IMultiviewerModel updatedModel)
                {
                    // Only the name of the menu entry is refreshed. The submenu items keep
                    // pointing at the same model instance, which CopyFrom updates.
                    oldModel.CopyFrom(updatedModel);
                    var menuItemId = _presetMenuItemIdMapping[updatedItem.Id];
                    if (PresetMenuItems.FirstOrDefault(x => x.Id == menuItemId) is MenuItem menuItemToUpdate)
                        menuItemToUpdate.Name = updatedModel.Name;
                }
            });

            UpdateListInPlaceHelper.AddItemsNotInOldList(arguments, (itemToAdd, items) =>
            {
                if (itemToAdd is IMultiviewerModel modelToAdd && items is IList<IMultiviewerModel> list)
                {
                    list.Add(modelToAdd);
                    // New preset entries are appended after the fixed head, and
                    // CreatePresetMenuItem records their mapping.
                    PresetMenuItems.Add(CreatePresetMenuItem(modelToAdd));
                }
            });

            // Re-evaluates the enabled state so new presets of other frames are disabled at once.
            RefreshPresetMenuItems();
        }

        /// <summary>
        /// A fresh Guid ties the menu item to the preset id, so renames can find and update the
        /// entry.
        /// </summary>
        private IMenuItem CreatePresetMenuItem(IMultiviewerModel modelToAdd)
        {
            var menuItemId = Guid.NewGuid();
            // Add throws on a duplicate key, so each preset id can be registered only once while
            // it is mapped.
            _presetMenuItemIdMapping.Add(modelToAdd.Id, menuItemId);

            return new MenuItem
            {
                Id = menuItemId,
                Name = modelToAdd.Name,
                SubItems = CreateSubItems(modelToAdd)
            };
        }

        private ObservableCollection<IMenuItem> CreateSubItems(IMultiviewerModel multiviewer)
        {
            // Each preset gets the same four submenu actions, and each carries the preset model as
            // its command parameter.
            return new ObservableCollection<IMenuItem>
            {
                new MenuItem
                {
                    Name = ConfigurationStringResources.PresetMenuLoadHeading,
                    Command = LoadPresetCommand,
                    CommandParameter = multiviewer
                },
                new MenuItem
                {
                    Name = ConfigurationStringResources.PresetMenuEditNameHeading,
                    Command = EditPresetNameCommand,
                    CommandParameter = multiviewer
                },
                new MenuItem
                {
                    Name = ConfigurationStringResources.PresetMenuUpdateHeading,
                    Command = UpdatePresetCommand,
                    CommandParameter = multiviewer
                },
                new MenuItem
                {
                    Name = ConfigurationStringResources.PresetMenuDeleteHeading,
                    Command = DeletePresetCommand,
                    CommandParameter = multiviewer
                }
            };
        }

        private void ReevaluateCoachNote()
        {
            // Raised together because the view binds both the visibility and the text.
            RaisePropertyChanged(nameof(ShowCoachNote));
            RaisePropertyChanged(nameof(CoachNoteText));
        }

        private void RefreshCollectionViews()
        {
            // Filters do not re-run on their own when the selection or frame sections change, so
            // each view is refreshed explicitly.
            ProgramViSections.Refresh();
            PreviewViSections.Refresh();
            InputViews.Refresh();
            OutputViews.Refresh();
        }

        /// <summary>
        /// Toolbar commands depend on the selection count, so they must be re-queried whenever the
        /// selection changes.
        /// </summary>
        private void RefreshToolbarCommands()
        {
            // Every command cast here was created as a non-generic DelegateCommand in the
            // constructor, so the casts match.
            RaisePropertyChanged(nameof(IsFixedLayout));
            ((DelegateCommand)AlignLeftCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)AlignVerticalCenterCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)AlignRightCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)AlignTopCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)AlignHorizontalCenterCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)AlignBottomCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)SnapRightCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)SnapLeftCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)SnapTopCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)SnapBottomCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)SizeToDisplayWidthCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)SizeToDisplayHeightCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)MakeSameWidthCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)MakeSameHeightCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)HorizontalIncrementCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)HorizontalDecrementCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)VerticalIncrementCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)VerticalDecrementCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)StackGridCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)StackHorizontalCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)StackVerticalCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)SwapWindowsCommand).RaiseCanExecuteChanged();

            RaisePropertyChanged(nameof(IsStackGridCommandEnabled));
        }

        /// <summary>
        /// Source and Op monitor loads are hidden on fixed layouts. Without internal routing,
        /// presets of another frame are disabled.
        /// </summary>
        private void RefreshPresetMenuItems()
        {
            // The two load entries were created in the constructor, before any call here, so the
            // fields are set.
            _loadSourceMonMenuItem.IsVisible = !IsFixedLayout;
            _loadOpMonMenuItem.IsVisible = !IsFixedLayout;

            var internalRouting = HasInternalRouting;

            // The mapping drives the loop. Entries without a matching preset or menu item are
            // skipped.
            foreach (var presetMenuKvp in _presetMenuItemIdMapping)
            {
                if (Presets.FirstOrDefault(x => x.Id == presetMenuKvp.Key) is IMultiviewerModel presetModel &&
                    PresetMenuItems.FirstOrDefault(x => x.Id == presetMenuKvp.Value) is IMenuItem presetMenuItem)
                {
                    // Example: without internal routing, with frame 1 selected, a preset from
                    // frame 2 is disabled and one from frame 1 is enabled. With internal routing
                    // every preset is enabled.
                    presetMenuItem.IsDisabled = !internalRouting && presetModel.FrameId != SelectedMultiviewer?.FrameId;
                }
            }
        }

        private void RefreshListDragAndDropAvailability()
        {
            // These flags depend on the selected multiviewer's views and layout, so they are
            // raised whenever either can change.
            RaisePropertyChanged(nameof(IsAddingInputViewsEnabled));
            RaisePropertyChanged(nameof(IsAddingOutputViewsEnabled));
            RaisePropertyChanged(nameof(IsAddingPreviewViSectionsEnabled));
            RaisePropertyChanged(nameof(IsAddingProgramViSectionsEnabled));
        }
        #endregion

        #region Private Members

        /// <summary>
        /// A static logger shared by all instances of this view model.
        /// </summary>
        private static ILogger _logger = ILoggerFactory.CreateLogger("MultiviewerPaneViewModel");
        /// <summary>
        /// Maps each preset id to the Guid of its menu item. Presets handling and
        /// RefreshPresetMenuItems go through it.
        /// </summary>
        private readonly IDictionary<int, Guid> _presetMenuItemIdMapping = new Dictionary<int, Guid>();
        /// <summary>
        /// The fallback returned by SelectedDataSource when no data source matches.
        /// </summary>
        private readonly MultiviewerDataSource EmptyDataSource = new MultiviewerDataSource(-1, Enumerable.Empty<IMultiviewerViewDataModel>(), 0, 0);
        /// <summary>
        /// Shared by all three list merges to match old and new items.
        /// </summary>
        private readonly IdentifiableComparer<int> _identityComparer = new IdentifiableComparer<int>();

        /// <summary>
        /// Starts as the unknown-hardware model info until a multiviewer is selected.
        /// </summary>
        private ModelInfoBase _modelInfo = ModelInfoFactory.GetModelInfo(HardwareModel.Unknown);
        /// <summary>
        /// Starts as None, so all capability flags are false before the first selection.
        /// </summary>
        private OutputCapability _outputCapabilities = OutputCapability.None;
        private Rect _selectionBounds;
        /// <summary>
        /// Not exposed for binding; its only reader is PixelSpaceIsTouchingFrameID.
        /// </summary>
        private ObservableCollection<IMultiviewerViewDataModel> _frameSections = new ObservableCollection<IMultiviewerViewDataModel>();
        private ObservableCollection<IMultiviewerViewDataModel> _programViSections = new ObservableCollection<IMultiviewerViewDataModel>();
        private ObservableCollection<IMultiviewerViewDataModel> _previewViSections = new ObservableCollection<IMultiviewerViewDataModel>();
        private ObservableCollection<IMultiviewerViewDataModel> _inputViews = new ObservableCollection<IMultiviewerViewDataModel>();
        private ObservableCollection<IMultiviewerViewDataModel> _outputViews = new ObservableCollection<IMultiviewerViewDataModel>();
        private MenuItem _loadSourceMonMenuItem;
        private MenuItem _loadOpMonMenuItem;
        /// <summary>
        /// -1 means no rename is pending. CompleteExecuteEditPresetNameCommand resets it after a
        /// valid name.
        /// </summary>
        private int _editPresetId = -1;
        /// <summary>
        /// -1 means no delete is pending. CompleteExecuteDeletePresetCommand resets it after every
        /// confirmation.
        /// </summary>
        private int _presetToDeleteId = -1;

        private IMultiviewerModel _selectedMultiviewer;
        private MultiviewerDataSource _selectedDataSource;
        /// <summary>
        /// Backing store for SelectedViews, whose setter does the selection work.
        /// </summary>
        public IEnumerable<IVisualizedRectangle> _selectedViews;
        #endregion
    }
}
