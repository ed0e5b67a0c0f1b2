/*
 * Backs an editor pane where the user lays out the views of a selected multiviewer output:
 * dragging sections from lists onto a canvas, moving, resizing, aligning, stacking and removing
 * them, and managing presets. The constructor builds every command and subscribes to three
 * IMultiviewerService streams on the foreground scheduler. The handlers update Multiviewers,
 * Presets, DataSources and the available-view lists in place. Setting SelectedMultiviewer loads
 * output capability flags, and those flags drive the list filters, the preset menu state and the
 * add-enabled properties. Edits are sent to the service as view lists or view ids, and the pane's
 * lists change again when the streams publish new data.
 */
using Point = System.Windows.Point;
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
using FENVAVEL.Desktop.Infrastructure;
using FENVAVEL.Desktop.Modules.Configuration.Resources;
using FENVAVEL.Desktop.Mvvm;
using FENVAVEL.Desktop.Services;
using FENVAVEL.Desktop.ViewModels;
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.Extensions;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Telerik.Windows.DragDrop;
using Calrevel.Common;
using Calrevel.Controls;
using WpfControls.Dialogs;
using WpfControls.Extensions;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
	public class OpMonConfigurationPaneViewModel : BindableBase
	{
		/// <summary>
		/// Scale applied to a dragged view's size before it is fitted to the canvas, so a 1920x1080
		/// view starts its drag preview at 480x270.
		/// </summary>
		private const double DropScale = 0.25;
		/// <summary>
		/// Pixel step passed to AdjustHorizontalSpacing, as a positive value to widen spacing and a
		/// negative one to narrow it.
		/// </summary>
		private const int HorizontalIncrement = 10;
		private const int VerticalIncrement = 10;
		private readonly IEventAggregator _eventAggregator;
		private readonly IMultiviewerService _multiviewerService;
		private readonly IBasicPopupService _basicPopupService;
		/// <summary>
		/// Maps each preset id to the Guid of its menu item. CreatePresetMenuItem adds entries and
		/// the preset handler removes them. The update and remove paths use the indexer, so every
		/// preset in Presets must have an entry or a KeyNotFoundException is thrown.
		/// </summary>
		private readonly IDictionary<int, Guid> _presetMenuItemIdMapping = new Dictionary<int, Guid>();
		/// <summary>
		/// Returned by SelectedDataSource when no data source is selected, so bindings and callers
		/// always get an object: id -1, no views, zero size.
		/// </summary>
		private readonly MultiviewerDataSource EmptyDataSource = new MultiviewerDataSource(-1, Enumerable.Empty<IMultiviewerViewDataModel>(), 0, 0);
		/// <summary>
		/// Used by UpdateListInPlaceArgs to pair old and new items when lists are updated in place.
		/// </summary>
		private readonly IdentifiableComparer<int> _identityComparer = new IdentifiableComparer<int>();
		private MenuItem _loadSourceMonMenuItem;
		private MenuItem _loadOpMonMenuItem;
		/// <summary>
		/// Starts as the info for an unknown hardware model and is replaced when a multiviewer is
		/// selected. Drops use it to get the canvas area.
		/// </summary>
		private ModelInfoBase _modelInfo = ModelInfoFactory.GetModelInfo(HardwareModel.Unknown);
		private Rect _selectionBounds;
		private IMultiviewerModel _selectedMultiviewer;
		private MultiviewerDataSource _selectedDataSource;
		/// <summary>
		/// Capability flags of the selected output. Every Supports*, IsFixedLayout and
		/// HasInternalRouting property reads this field, so it must be set before those properties
		/// are raised.
		/// </summary>
		private OutputCapability _outputCapabilities = OutputCapability.None;
		public ObservableCollection<MultiviewerDataSource> DataSources { get; } = new ObservableCollection<MultiviewerDataSource>();
		public ObservableCollection<IMultiviewerModel> Multiviewers { get; } = new ObservableCollection<IMultiviewerModel>();
		public ObservableCollection<IMultiviewerModel> Presets { get; } = new ObservableCollection<IMultiviewerModel>();
		public ObservableCollection<IMenuItem> PresetMenuItems { get; } = new ObservableCollection<IMenuItem>();
		/// <summary>
		/// Frame sections are kept only so PixelSpaceIsTouchingFrameID can find the frame
		/// rectangle; they are not exposed through a collection view.
		/// </summary>
		private ObservableCollection<IMultiviewerViewDataModel> _frameSections = new ObservableCollection<IMultiviewerViewDataModel>();
		private ObservableCollection<IMultiviewerViewDataModel> _programViSections = new ObservableCollection<IMultiviewerViewDataModel>();
		private ObservableCollection<IMultiviewerViewDataModel> _previewViSections = new ObservableCollection<IMultiviewerViewDataModel>();
		private ObservableCollection<IMultiviewerViewDataModel> _inputViews = new ObservableCollection<IMultiviewerViewDataModel>();
		private ObservableCollection<IMultiviewerViewDataModel> _outputViews = new ObservableCollection<IMultiviewerViewDataModel>();

		/// <summary>
		/// The three subscriptions at the end of the constructor use
		/// ObserveOn(schedulers.Foreground), so the handlers change the observable collections on
		/// the UI thread. The commands and collection views must exist before those handlers run,
		/// because the handlers refresh them.
		/// </summary>
		public OpMonConfigurationPaneViewModel(
			IMultiviewerService multiviewerService, 
			ISchedulers schedulers, 
			IBasicPopupService basicPopupService, 
			IEventAggregator eventAggregator)
		{
			_multiviewerService = multiviewerService;
			_basicPopupService = basicPopupService;
			_eventAggregator = eventAggregator;

			// The drop command is only enabled when the drag payload carries the "MultiviewerView"
			// format set in CreateMultiviewerViewDragAndDropData.
			DropTargetCommand = new DelegateCommand<DragCommandParameter>(async param => await ExecuteDropTargetCommand(param), CanExecuteDropTargetCommand);
			DragEnterCommand = new DelegateCommand<DragCommandParameter>(ExecuteDragEnterCommand);
            // A move and a resize end the same way: every view's current bounds are written back
            // through one handler.
            MoveEndedCommand = new DelegateCommand<LayersChangedEventArgs>(async param => await ExecuteResizeOrMoveEndedCommand(param));
            ResizeEndedCommand = new DelegateCommand<LayersChangedEventArgs>(async param => await ExecuteResizeOrMoveEndedCommand(param));
			// All four source lists create their drag payload the same way, because the payload
			// only wraps the dragged item's model.
			OutputViewDragInitializedCommand = new DelegateCommand<DragInitializedCommandParameter>(CreateMultiviewerViewDragAndDropData);
            ProgramViewDragInitializedCommand = new DelegateCommand<DragInitializedCommandParameter>(CreateMultiviewerViewDragAndDropData);
            PreviewViewDragInitializedCommand = new DelegateCommand<DragInitializedCommandParameter>(CreateMultiviewerViewDragAndDropData);
			InputViewDragInitializedCommand = new DelegateCommand<DragInitializedCommandParameter>(CreateMultiviewerViewDragAndDropData);

			SelectAllCommand = new DelegateCommand(() => { SelectedDataSource?.SelectAll(); });
			RemoveSelectedCommand = new DelegateCommand(async () => await ExecuteRemoveSelectedCommand(), CanExecuteRemoveSelectedCommand);
			RemoveAllCommand = new DelegateCommand(async () => await ExecuteRemoveAllCommand(), CanExecuteRemoveAllCommand);
			SetBackgroundColorCommand = new DelegateCommand(async () => await ExecuteSetBackgroundColorCommand(), CanExecuteSetBackgroundColorCommand);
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

			SaveAsPresetCommand = new DelegateCommand(ExecuteSaveAsPresetCommand);
			LoadPresetCommand = new DelegateCommand<IMultiviewerModel>(async param => await ExecuteLoadPresetCommand(param));
			EditPresetNameCommand = new DelegateCommand<IMultiviewerModel>(ExecuteEditPresetNameCommand);
			DeletePresetCommand = new DelegateCommand<IMultiviewerModel>(ExecuteDeletePresetCommand);
			UpdatePresetCommand = new DelegateCommand<IMultiviewerModel>(async param => await ExecuteUpdatePresetCommand(param));
			LoadSourceMonCommand = new DelegateCommand(ExecuteLoadSourceMonCommand);
			LoadOpMonCommand = new DelegateCommand(ExecuteLoadOpMonCommand);

			// Connects the editor's routed commands to the matching view-model commands, so
			// keyboard shortcuts or menu gestures reach the same handlers.
			CommandBindings = new List<ViewModelRoutedCommandBinding>
			{
				new ViewModelRoutedCommandBinding(VisualEditorCommands.SelectAllCommand, SelectAllCommand),
				new ViewModelRoutedCommandBinding(VisualEditorCommands.RemoveSelectedCommand, RemoveSelectedCommand),
				new ViewModelRoutedCommandBinding(VisualEditorCommands.RemoveAllCommand, RemoveAllCommand),
				new ViewModelRoutedCommandBinding(VisualEditorCommands.SetBackgroundColorCommand, SetBackgroundColorCommand)
			};

			// Input and output lists are sorted by Id in ascending order.
			var sortOldestFirst = new SortDescription(nameof(IMultiviewerViewDataModel.Id), ListSortDirection.Ascending);

			OutputViews = CollectionViewSource.GetDefaultView(_outputViews);
			OutputViews.SortDescriptions.Add(sortOldestFirst);
			// Without internal routing, these lists show only views on the selected multiviewer's
			// frame.
			OutputViews.Filter = HasInternalRoutingOrMatchingFrameId;

			InputViews = CollectionViewSource.GetDefaultView(_inputViews);
			InputViews.SortDescriptions.Add(sortOldestFirst);
			InputViews.Filter = HasInternalRoutingOrMatchingFrameId;

			// Program and preview section lists are sorted by Id in descending order.
			var oldestFirst = new SortDescription(nameof(IMultiviewerViewDataModel.Id), ListSortDirection.Descending);

			ProgramViSections = CollectionViewSource.GetDefaultView(_programViSections);
			ProgramViSections.SortDescriptions.Add(oldestFirst);
			// Section lists show only Vi sections that touch the selected multiviewer's frame.
			ProgramViSections.Filter = PixelSpaceIsTouchingFrameID;

			PreviewViSections = CollectionViewSource.GetDefaultView(_previewViSections);
			PreviewViSections.SortDescriptions.Add(oldestFirst);
			PreviewViSections.Filter = PixelSpaceIsTouchingFrameID;

			// The menu always starts with Save As, Load Source Mon, Load Op Mon and a separator.
			// Preset entries are appended after these fixed items as presets arrive.
			PresetMenuItems.Add(new MenuItem()
			{
				Name = ConfigurationStringResources.SaveAsPreset,
				Command = SaveAsPresetCommand
			});
			// Kept in a field so RefreshPresetMenuItems can hide this item on fixed-layout
			// outputs.
			_loadSourceMonMenuItem = new MenuItem()
			{
				Name = ConfigurationStringResources.PresetMenuLoadSourceMon,
				Command = LoadSourceMonCommand
			};
			PresetMenuItems.Add(_loadSourceMonMenuItem);
			_loadOpMonMenuItem = new MenuItem()
			{
				Name = ConfigurationStringResources.PresetMenuLoadOpMon,
				Command = LoadOpMonCommand
			};
			PresetMenuItems.Add(_loadOpMonMenuItem);
			PresetMenuItems.Add(new MenuItem()
			{
				IsSeparator = true
			});

			// Each stream handler replaces or patches collections that are bound to the view,
			// which is why they are observed on the foreground scheduler.
			_multiviewerService.AvailableMultiviewerViewsUpdated
				.ObserveOn(schedulers.Foreground)
				.Subscribe(HandleAvailableMultiviewerViewsUpdated);

			_multiviewerService.MultiviewersUpdated
				.ObserveOn(schedulers.Foreground)
				.Subscribe(HandleMultiviewersUpdated);

			_multiviewerService.MultiviewerPresetsUpdated
				.ObserveOn(schedulers.Foreground)
				.Subscribe(HandleMultiviewerPresetsUpdated);
		}

		/// <summary>
		/// Collection-view filter. When the output has internal routing, every item passes;
		/// otherwise an item passes only when it is a view whose FrameId equals the selected
		/// multiviewer's FrameId.
		/// </summary>
		public bool HasInternalRoutingOrMatchingFrameId(object obj)
		{
			return HasInternalRouting || ((obj is IMultiviewerViewDataModel view) && (view.FrameId == SelectedMultiviewer?.FrameId));
		}

		/// <summary>
		/// Collection-view filter that only accepts ViMultiviewerViewDataModel items, and only
		/// while a multiviewer is selected and its frame section is known. Sections of type Frame
		/// must lie fully inside the frame rectangle; other sections only need to overlap it. For
		/// example, with a frame at 0,0 sized 1920x1080, a section at 1800,0 sized 400x300 overlaps
		/// and passes, but as a Frame section it would be rejected.
		/// </summary>
		public bool PixelSpaceIsTouchingFrameID(object obj)
		{
			if (obj is ViMultiviewerViewDataModel view && SelectedMultiviewer != null)
			{
				var frameID = SelectedMultiviewer.FrameId;

				var frame = _frameSections?.FirstOrDefault(f => f.FrameId == frameID);
				if (frame != null)
				{
					var frameRectangle = frame.GetBounds().ToFENVAVELRectangle();
					var viewRectangle = view.GetBounds().ToFENVAVELRectangle();

                    if (view.ViSectionType == ViSectionType.Frame)
                    {
                        return frameRectangle.Contains(viewRectangle);
                    }

                    return frameRectangle.IntersectsWith(viewRectangle);
				}

			}
			// No selection, a non-Vi item or an unknown frame hides the item.
			return false;
		}
		#region Data Properties

		public Rect SelectionBounds
		{
			get
			{
				return _selectionBounds;
			}
			set
			{
				SetProperty(ref _selectionBounds, value);
			}
		}

		/// <summary>
		/// Selecting a multiviewer recomputes everything that depends on its capabilities. The
		/// order matters: capabilities first, then property notifications, the data source,
		/// filters, the preset menu and the add flags, because each later step reads the
		/// capabilities.
		/// </summary>
		public IMultiviewerModel SelectedMultiviewer
		{
			get => _selectedMultiviewer;
			set
			{
				// A null value falls back to the first multiviewer, so the selection is only null
				// when the list is empty. SetProperty returns false for the same instance, which
				// skips the refresh work.
				if (SetProperty(ref _selectedMultiviewer, value ?? Multiviewers.FirstOrDefault()))
				{
					if (_selectedMultiviewer != null)
					{
						_modelInfo = _multiviewerService.GetModelInfo(_selectedMultiviewer.FrameId);
						_outputCapabilities = _modelInfo.GetOutputCapabilities(_selectedMultiviewer.OutputPortId);
						// On fixed-layout outputs every view is locked against moving and
						// resizing.
						_selectedMultiviewer.MultiviewerViews.ForEach(v => v.CanChangeSizeAndPosition = !IsFixedLayout);
					}
					else
					{
						// With no multiviewer, every capability flag becomes false. _modelInfo
						// keeps its previous value.
						_outputCapabilities = OutputCapability.None;
					}

					RaisePropertyChanged(nameof(IsFixedLayout));
					RaisePropertyChanged(nameof(SupportsProgram));
					RaisePropertyChanged(nameof(SupportsPreview));
					RaisePropertyChanged(nameof(SupportsInputs));
					RaisePropertyChanged(nameof(SupportsOutputs));
					// Finds the data source with the same Id. If there is none, the getter falls
					// back to EmptyDataSource.
					SelectedDataSource = DataSources.FirstOrDefault(x => x.Id == _selectedMultiviewer?.Id);
					RefreshCollectionViews();
					RefreshPresetMenuItems();
					RefreshListDragAndDropAvailability();
				}
			}
		}

		public MultiviewerDataSource SelectedDataSource
		{
			// Never returns null, so callers can read Scale, CanvasBounds and VisibleRectangles
			// without checks.
			get => _selectedDataSource ?? EmptyDataSource;

			set => SetProperty(ref _selectedDataSource, value);
		}

		public ICollectionView ProgramViSections { get; }
		public ICollectionView PreviewViSections { get; }

		public ICollectionView InputViews { get; }
		public ICollectionView OutputViews { get; }

		public bool IsFixedLayout => _outputCapabilities.HasFlag(OutputCapability.Multiviewer_FixedLayout);

		public bool HasInternalRouting => _outputCapabilities.HasFlag(OutputCapability.Multiviewer_InternalRouting);

		public bool SupportsProgram => _outputCapabilities.HasFlag(OutputCapability.Multiviewer_PgmPixelSpace);

		public bool SupportsPreview => _outputCapabilities.HasFlag(OutputCapability.Multiviewer_PvwPixelSpace);

		public bool SupportsInputs => _outputCapabilities.HasFlag(OutputCapability.Multiviewer_Inputs);

		public bool SupportsOutputs => _outputCapabilities.HasFlag(OutputCapability.Multiviewer_Outputs);

        public bool ShowPreviewList => false;

		public bool ShowCoachNote => ShowNeedMultiviewerOutputCoachNote;

		/// <summary>
		/// True while no multiviewer output exists. ReevaluateCoachNote raises ShowCoachNote after
		/// each multiviewer update.
		/// </summary>
		public bool ShowNeedMultiviewerOutputCoachNote => Multiviewers.Count <= 0;

		public string CoachNoteText => ConfigurationStringResources.NeedOneOpMonCoachNote;
		#endregion // Data Properties

		#region Commands
		public IEnumerable<ViewModelRoutedCommandBinding> CommandBindings { get; }

		/// <summary>
		/// Backing field for SelectedViews. The setter is what keeps the reference flag consistent,
		/// so assign through the property.
		/// </summary>
		public IEnumerable<IVisualizedRectangle> _selectedViews;
		/// <summary>
		/// The view sets this when the canvas selection changes. The setter keeps exactly one
		/// reference view available for the align commands and re-evaluates every toolbar command's
		/// CanExecute.
		/// </summary>
		public IEnumerable<IVisualizedRectangle> SelectedViews
		{
			get => _selectedViews;
			set
			{
				_selectedViews = value;

				var firstSelectedVisual = _selectedViews?.FirstOrDefault();
				// AlignToViewCommand reads the reference view's bounds, so when canvas views are
				// selected and none is marked, the first one is marked.
				if (firstSelectedVisual is SimulationMultiviewerView simView)
				{
					// Reference object should always be set.
					if (!_selectedViews.Any(x => x.IsReferenceObject)) _selectedViews.FirstOrDefault().IsReferenceObject = true;
				}

				// A null selection clears the reference flag on every visible rectangle, so a
				// stale reference does not carry over to the next selection.
				if (_selectedViews == null)
				{
					foreach (var visual in SelectedDataSource.VisibleRectangles.Where(x => x.IsReferenceObject).ToList()) visual.IsReferenceObject = false;
				}

				RefreshToolbarCommands();
			}
		}

		/// <summary>
		/// On fixed layouts adding is always allowed. Otherwise program sections can be added only
		/// while the selected multiviewer has no Program or Output view. With no multiviewer
		/// selected, the ?? true makes the result false.
		/// </summary>
		public bool IsAddingProgramViSectionsEnabled =>
			!IsFixedLayout
				? !(SelectedMultiviewer?.MultiviewerViews?.Any(x => x.ViewType == ViewType.Program || x.ViewType == ViewType.Output) ?? true)
				: true;

		public bool IsAddingPreviewViSectionsEnabled =>
			!IsFixedLayout
				? !(SelectedMultiviewer?.MultiviewerViews?.Any(x => x.ViewType == ViewType.Preview || x.ViewType == ViewType.Input) ?? true)
				: true;

		/// <summary>
		/// Outputs follow the same rule as program sections, because both ViewType.Program and
		/// ViewType.Output block each other.
		/// </summary>
		public bool IsAddingOutputViewsEnabled => IsAddingProgramViSectionsEnabled;

		/// <summary>
		/// Inputs are blocked only by an existing Preview view, not by other inputs.
		/// </summary>
		public bool IsAddingInputViewsEnabled =>
			!IsFixedLayout
				? !(SelectedMultiviewer?.MultiviewerViews?.Any(x => x.ViewType == ViewType.Preview) ?? true)
				: true;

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
		/// Exposed as a bindable bool; RefreshToolbarCommands raises it after the selection
		/// changes.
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
		#endregion // Commands

		#region Resize or Move

		/// <summary>
		/// Builds a copy of every view on the selected multiviewer and applies the canvas bounds of
		/// the views that appear in args.Layers. It sends the whole list in one UpdateViews call,
		/// so unchanged views are resent as they were. Every layer must be a
		/// SimulationMultiviewerView or the cast throws.
		/// </summary>
		private async Task ExecuteResizeOrMoveEndedCommand(LayersChangedEventArgs args)
		{
			var updatedViews = new List<IMultiviewerViewDataModel>();
			foreach (var model in SelectedMultiviewer.MultiviewerViews)
			{
				var updatedModel = model.Copy();
				if (args.Layers.FirstOrDefault(x => ((SimulationMultiviewerView)x).Id == updatedModel.Id) is SimulationMultiviewerView simulationView)
				{
					// Convert.ToInt32 rounds to the nearest integer, with .5 going to the even
					// value, so a left edge of 10.5 becomes 10 and 11.5 becomes 12.
					updatedModel.Left = Convert.ToInt32(simulationView.Bounds.X);
					updatedModel.Top = Convert.ToInt32(simulationView.Bounds.Y);
					MaintainAspectRatioAndFixWidth(updatedModel, updatedModel.Width, updatedModel.Height, Convert.ToInt32(simulationView.Bounds.Width), Convert.ToInt32(simulationView.Bounds.Height));
				}
				updatedViews.Add(updatedModel);
			}

			await _multiviewerService.UpdateViews(SelectedMultiviewer.Id, updatedViews);
		}

		/// <summary>
		/// For Program and Output views, a new width that is not a multiple of 4 is moved to one,
		/// in the direction the width changed. The height is then rescaled by the old aspect ratio,
		/// but only if the height changed too. Example: from 640x360 to 650x370, the remainder is 2
		/// and the width grew, so the width becomes 652 and the height becomes 360/640*652 =
		/// 366.75, rounded to 367. From 640x360 to 630x350, the width becomes 628 and the height
		/// 353. Other view types, or a width equal to the old one, keep the new values as given.
		/// </summary>
		internal static void MaintainAspectRatioAndFixWidth(IMultiviewerViewDataModel model, int oldWidth, int oldHeight, int newWidth, int newHeight)
		{
			var height = newHeight;
			var width = newWidth;
			var remainder = newWidth % 4;
			var viewType = model.ViewType;

			if (remainder > 0 && (viewType == ViewType.Program || viewType == ViewType.Output))
			{
				if (newWidth < oldWidth)
				{
					width = newWidth - remainder;
					if (oldHeight != newHeight) height = Convert.ToInt32(oldHeight * 1d / oldWidth * width);
				}
				else if (newWidth > oldWidth)
				{
					width = newWidth + 4 - remainder;
					if (oldHeight != newHeight) height = Convert.ToInt32(oldHeight * 1d / oldWidth * width);
				}
			}

			model.Width = width;
			model.Height = height;
		}
		#endregion // Resize or Move

		#region Drag and Drop


		/// <summary>
		/// The format key must match the DataFormat set in CreateMultiviewerViewDragAndDropData.
		/// </summary>
		private bool CanExecuteDropTargetCommand(DragCommandParameter args) => IsDragPayloadContainMultiviewerView(args);

		private static bool IsDragPayloadContainMultiviewerView(DragCommandParameter args)
		{
			return DragDropPayloadManager.GetDataPresent(args.Data, "MultiviewerView");
		}

		/// <summary>
		/// Handles a drop on the canvas. The drop point is converted to unscaled multiviewer
		/// coordinates and an existing view of the same type under that point is looked up. Program
		/// and preview sections rebuild a program/preview pair centered in the canvas area. Other
		/// types only overwrite the same-type view under the point, and a drop that misses every
		/// such view does nothing.
		/// </summary>
		private async Task ExecuteDropTargetCommand(DragCommandParameter args)
		{
			// Nothing happens without a selected multiviewer or a payload in the expected format.
			if (SelectedMultiviewer == null || !IsDragPayloadContainMultiviewerView(args)) return;

			var multiviewerView = GetMultiviewerViewFromDragDropPayload(args);
			if (multiviewerView == null) return;

			var unscaledLocation = GetUnscaledLocationWithoutOffset(args.Location);
			var targetView = SelectedMultiviewer.MultiviewerViews.FirstOrDefault(v => v.ViewType == multiviewerView.ViewType && v.GetBounds().Contains((int)unscaledLocation.X, (int)unscaledLocation.Y));

			if (multiviewerView.ViewType == ViewType.Program || multiviewerView.ViewType == ViewType.Preview)
			{
				var canvasArea = _modelInfo.GetMultiviewerCanvasArea(SelectedMultiviewer.Width, SelectedMultiviewer.Height);

				// Program and preview drops outside the model's canvas area are ignored.
				if (!canvasArea.Contains(new PointI((int)unscaledLocation.X, (int)unscaledLocation.Y))) return;

				// The list is new, but its items are the multiviewer's own model instances, so
				// CopyFrom on them changes the live models before the service call.
				var updateList = SelectedMultiviewer.MultiviewerViews.ToList();

				// If nothing of that type is under the point, any existing view of the same type
				// is replaced, so a section can be dropped anywhere in the canvas.
				if (targetView == null) targetView = updateList.FirstOrDefault(v => v.ViewType == multiviewerView.ViewType);

				if (targetView != null) targetView.CopyFrom(multiviewerView, true);
				else targetView = multiviewerView.Copy();

				// At most one of these is set, depending on whether the dropped section is a
				// program or a preview.
				var pgmPs = targetView.ViewType == ViewType.Program ? targetView as ViMultiviewerViewDataModel : null;
				var pvwPs = targetView.ViewType == ViewType.Preview ? targetView as ViMultiviewerViewDataModel : null;

				// A preview section was dropped, so its paired program pixel space is found
				// through a reverse lookup in PreviewPixelSpaceIDs, which maps program ids to
				// preview ids. The drop is abandoned when there is no pairing or no matching
				// program section is available.
				if (pgmPs == null)
				{
					var pgmPsId = _multiviewerService.DrawingData.PreviewPixelSpaceIDs.GetKeyOf(pvwPs.PixelSpaceId, -1);
					if (pgmPsId < 0) return;

					pgmPs = _programViSections.OfType<ViMultiviewerViewDataModel>().FirstOrDefault(v => v.PixelSpaceId == pgmPsId)?.Copy() as ViMultiviewerViewDataModel;
					if (pgmPs == null) return;

					// An existing program view is updated in place so it keeps its Id. Otherwise
					// the copy gets a unique Id, a bottom label and its pixel-space name shown,
					// and is added.
					var currentPgmPs = updateList.FirstOrDefault(v => v.ViewType == ViewType.Program) as ViMultiviewerViewDataModel;

					if (currentPgmPs != null)
					{
						currentPgmPs.CopyFrom(pgmPs, true);
						pgmPs = currentPgmPs;
					}
					else
					{
						pgmPs.Id = _multiviewerService.GetUniqueId(updateList);
						pgmPs.Label = new MultiviewerLabelModel { Position = MultiviewerLabelPosition.BottomIn, BackgroundColor = new Color(0xFF646464) };
						pgmPs.ShowPixelSpaceName = true;

						updateList.Add(pgmPs);
					}
				}

				// A program section was dropped on an output that supports preview: its paired
				// preview section (id above -1) is brought in the same way, reusing an existing
				// Preview view when there is one.
				if (SupportsPreview && pvwPs == null && _multiviewerService.DrawingData.PreviewPixelSpaceIDs.TryGetValue(pgmPs.PixelSpaceId, out var pvwPsId) && pvwPsId > -1)
				{
					pvwPs = _previewViSections.OfType<ViMultiviewerViewDataModel>().FirstOrDefault(v => v.PixelSpaceId == pvwPsId)?.Copy() as ViMultiviewerViewDataModel;

					if (pvwPs != null)
					{
						var currentPvwPs = updateList.FirstOrDefault(v => v.ViewType == ViewType.Preview) as ViMultiviewerViewDataModel;

						if (currentPvwPs != null)
						{
							currentPvwPs.CopyFrom(pvwPs, true);
							pvwPs = currentPvwPs;
						}
						else
						{
							pvwPs.Id = _multiviewerService.GetUniqueId(updateList);
							pvwPs.Label = new MultiviewerLabelModel { Position = MultiviewerLabelPosition.BottomIn, BackgroundColor = new Color(0xFF646464) };
							pvwPs.ShowPixelSpaceName = true;

							updateList.Add(pvwPs);
						}
					}
				}

				// With a preview in the pair, the program gets the top half of the canvas area, so
				// a height of 1080 becomes 540.
				if (pvwPs != null) canvasArea.Height -= canvasArea.Height / 2;

				// The dropped section's size is scaled to fit the area and centered in it. The
				// preview below uses the same source size.
				var newSize = DrawingHelper.ScaleToNewSize(multiviewerView.Width, multiviewerView.Height, canvasArea.Width, canvasArea.Height);
				var center = canvasArea.Center;

				pgmPs.Left = center.X - newSize.Width / 2;
				pgmPs.Top = center.Y - newSize.Height / 2;
				pgmPs.Width = newSize.Width;
				pgmPs.Height = newSize.Height;

				if (pvwPs != null)
				{
					// Sets the area's top to the halved height. For an area starting at 0 that was
					// 1080 high, the preview fills 540 to 1080.
					canvasArea.Y = canvasArea.Height;
					newSize = DrawingHelper.ScaleToNewSize(multiviewerView.Width, multiviewerView.Height, canvasArea.Width, canvasArea.Height);
					center = canvasArea.Center;

					pvwPs.Left = center.X - newSize.Width / 2;
					pvwPs.Top = center.Y - newSize.Height / 2;
					pvwPs.Width = newSize.Width;
					pvwPs.Height = newSize.Height;
				}
				else
				{
					// Without a paired preview, any existing Preview view is removed so only the
					// program remains.
					var pvw = updateList.FirstOrDefault(v => v.ViewType == ViewType.Preview) as ViMultiviewerViewDataModel;
					if (pvw != null) updateList.Remove(pvw);
				}

				await _multiviewerService.UpdateViews(SelectedMultiviewer.Id, updateList);
			}
			else if (targetView != null)
			{
				// Non-program/preview drops replace the view under the point in place and update
				// only that view.
				targetView.CopyFrom(multiviewerView, true);
				await _multiviewerService.UpdateView(SelectedMultiviewer.Id, targetView);
			}
		}

		/// <summary>
		/// Converts a canvas point to multiviewer coordinates by dividing by the data source scale
		/// and then subtracting its offset. With scale 0.5, offset (10,20) and point (100,60), the
		/// result is (200,120) minus the offset, which is (190,100).
		/// </summary>
		private Point GetUnscaledLocationWithoutOffset(Point location)
		{
			var scale = SelectedDataSource.Scale;
			var offset = SelectedDataSource.LocationOffset;

			var unscaledLocation = new Point(location.X / scale, location.Y / scale);
			unscaledLocation -= offset;
			return unscaledLocation;
		}

		/// <summary>
		/// Looks up the dropped item by type and Id in the matching source list and returns a copy,
		/// so later edits do not change the list's model. It returns null when the payload is not a
		/// SimulationMultiviewerView or no list item matches.
		/// </summary>
		private IMultiviewerViewDataModel GetMultiviewerViewFromDragDropPayload(DragCommandParameter args)
		{
			IMultiviewerViewDataModel multiviewerView = null;
			if (DragDropPayloadManager.GetDataFromObject(args.Data, "MultiviewerView") is SimulationMultiviewerView droppedView)
			{
				if (droppedView.ViewType == ViewType.Output && _outputViews.FirstOrDefault(x => x.Id == droppedView.Id) is IMultiviewerViewDataModel output)
					multiviewerView = output.Copy();
				else if (droppedView.ViewType == ViewType.Program && _programViSections.FirstOrDefault(x => x.Id == droppedView.Id) is IMultiviewerViewDataModel program)
					multiviewerView = program.Copy();
				else if (droppedView.ViewType == ViewType.Preview && _previewViSections.FirstOrDefault(x => x.Id == droppedView.Id) is IMultiviewerViewDataModel preview)
					multiviewerView = preview.Copy();
				else if (droppedView.ViewType == ViewType.Input && _inputViews.FirstOrDefault(x => x.Id == droppedView.Id) is IMultiviewerViewDataModel input)
					multiviewerView = input.Copy();
			}
			return multiviewerView;
		}

		/// <summary>
		/// Shows the no-drop cursor for any drag that lacks the multiviewer view format.
		/// </summary>
		private void ExecuteDragEnterCommand(DragCommandParameter dragParams)
		{
			if (!IsDragPayloadContainMultiviewerView(dragParams))
				dragParams.Effects = DragDropEffects.None;
		}

		/// <summary>
		/// Wraps the dragged list item's model in a SimulationMultiviewerView whose bounds are
		/// reduced by DropScale and clamped to the canvas. It carries the current scale and the
		/// "MultiviewerView" key that the drop command checks for.
		/// </summary>
		private void CreateMultiviewerViewDragAndDropData(DragInitializedCommandParameter dragParams)
		{
			var dragData = new SimulationMultiviewerView(dragParams.SourceDataContext as IMultiviewerViewDataModel);
			dragData.Bounds = GetDropScaledBounds(dragData.Bounds);
			dragData.Scale = SelectedDataSource.Scale;
			dragParams.AllowedEffects = DragDropEffects.All;
			dragParams.Data = dragData;
			dragParams.DataFormat = "MultiviewerView";
		}

		private System.Windows.Rect GetDropScaledBounds(System.Windows.Rect bounds) => FitToCanvasBounds(ScaleDropBounds(bounds));

        /// <summary>
        /// Only the size is kept, so the result is positioned at 0,0. For example, 1920x1080
        /// becomes 480x270.
        /// </summary>
        internal static Rect ScaleDropBounds(Rect dropBounds) => new Rect(new System.Windows.Size(dropBounds.Width * DropScale, dropBounds.Height * DropScale));

		/// <summary>
		/// Clamps the rectangle to the canvas size while keeping its aspect ratio, checking the
		/// width first and then the height. Example: on a 400x300 canvas, 480x270 first becomes
		/// 400x225, which already fits the height. A zero height makes the ratio infinite.
		/// </summary>
		private System.Windows.Rect FitToCanvasBounds(System.Windows.Rect originalBounds)
		{
			var scaledRectangle = originalBounds;

			var maxWidth = SelectedDataSource.CanvasBounds.Width;
			var maxHeight = SelectedDataSource.CanvasBounds.Height;

			var aspectRatio = scaledRectangle.Width / scaledRectangle.Height;

			if (scaledRectangle.Width > maxWidth)
			{
				scaledRectangle.Width = maxWidth;
				scaledRectangle.Height = maxWidth / aspectRatio;
			}

			if (scaledRectangle.Height > maxHeight)
			{
				scaledRectangle.Height = maxHeight;
				scaledRectangle.Width = maxHeight * aspectRatio;
			}

			return scaledRectangle;
		}
		#endregion

		#region Remove Commands

		/// <summary>
		/// Views on fixed-layout outputs cannot be removed one by one.
		/// </summary>
		private bool CanExecuteRemoveSelectedCommand() => !IsFixedLayout && GetSelectedMultiviewerViews().Count > 0;

		/// <summary>
		/// Selected canvas rectangles in the current data source. Each must be a
		/// SimulationMultiviewerView or Cast throws.
		/// </summary>
		private List<SimulationMultiviewerView> GetSelectedMultiviewerViews()
		{
			return SelectedDataSource?.VisibleRectangles.Where(x=>x.IsSelected).Cast<SimulationMultiviewerView>().ToList() ?? new List<SimulationMultiviewerView>();
		}

		private async Task ExecuteRemoveSelectedCommand()
		{
			var viewsToRemove = GetSelectedMultiviewerViews().Select(x => x.Id).ToList();
			await _multiviewerService.RemoveViews(SelectedMultiviewer, viewsToRemove);
		}

		/// <summary>
		/// Enabled only when the selected multiviewer has at least one view.
		/// </summary>
		private bool CanExecuteRemoveAllCommand() => SelectedMultiviewer?.MultiviewerViews?.Select(x => x.Id)?.Any() == true;

		private async Task ExecuteRemoveAllCommand()
		{
			var viewsToRemove = SelectedMultiviewer?.MultiviewerViews?.Select(x => x.Id);
			if (viewsToRemove?.Any() == true) await _multiviewerService.RemoveViews(SelectedMultiviewer, viewsToRemove);
		}

		/// <summary>
		/// Used before loading a preset or monitor layout so the old selection does not apply to
		/// views that will be replaced.
		/// </summary>
		private void ClearSelection()
		{
			GetSelectedMultiviewerViews()?.ForEach(v => v.IsSelected = false);
		}
		#endregion // Remove Commands

		#region Set Background Color

		private bool CanExecuteSetBackgroundColorCommand() => SelectedMultiviewer != null;

		/// <summary>
		/// Opens a color dialog starting from the default color. Cancelling leaves everything
		/// unchanged; otherwise a copy of the multiviewer with the new color is sent to the
		/// service.
		/// </summary>
		private async Task ExecuteSetBackgroundColorCommand()
		{
			if (CanExecuteSetBackgroundColorCommand())
			{
				var newColor = ColorDialog.BrowseColor(default(FENVAVEL.Drawing.Color));

				if (newColor.HasValue)
				{
					var updatedMultiviewer = SelectedMultiviewer.Copy();
					updatedMultiviewer.BackgroundColor = newColor.Value;

					await _multiviewerService.SetBackgroundColorOnMultiviewer(updatedMultiviewer);
				}
			}
		}
		#endregion // Set Background Color

		#region Alignment Commands

		private bool CanExecuteForTwoCommand() => GetSelectedMultiviewerViews().Count == 2;

		private bool CanExecuteForTwoOrMoreCommand() => GetSelectedMultiviewerViews().Count >= 2;

		private bool CanExecuteForOneOrMoreCommand() => GetSelectedMultiviewerViews().Count >= 1;

		/// <summary>
		/// Swaps the first two selected views, in the order they appear in VisibleRectangles.
		/// </summary>
		private async Task ExecuteSwapWindowsCommand()
		{
			if (CanExecuteForTwoCommand())
			{
				var selectedViews = GetSelectedMultiviewerViews();
				await _multiviewerService.SwapWindows(SelectedMultiviewer.Id, selectedViews[0].Id, selectedViews[1].Id);
			}
		}

		private async Task ExecuteAlignLeftCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AlignLeft(bounds, multiviewerId, views));

		private async Task ExecuteAlignTopCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AlignTop(bounds, multiviewerId, views));

		private async Task ExecuteAlignRightCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AlignRight(bounds, multiviewerId, views));

		private async Task ExecuteAlignBottomCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AlignBottom(bounds, multiviewerId, views));

		private async Task ExecuteAlignVerticalCenterCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AlignVerticalCenter(bounds, multiviewerId, views));

		private async Task ExecuteAlignHorizontalCenterCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AlignHorizontalCenter(bounds, multiviewerId, views));

		private async Task ExecuteAlignCenterCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AlignCenter(bounds, multiviewerId, views));

		/// <summary>
		/// Uses the reference view's bounds as the anchor and passes the ids of the other selected
		/// views. A reference view must exist among the selected views, because its Bounds are read
		/// directly. The SelectedViews setter normally guarantees this.
		/// </summary>
		private async Task AlignToViewCommand(Func<bool> canExecute, Func<Rect, int, IEnumerable<int>, Task> alignWork)
		{
			if (canExecute())
			{
				var selectedViews = GetSelectedMultiviewerViews();
				var referenceLayer = selectedViews.FirstOrDefault(x => x.IsReferenceObject);
				selectedViews.Remove(referenceLayer);

				await alignWork(referenceLayer.Bounds, SelectedMultiviewer.Id, selectedViews.Select(x => x.Id).ToList());
			}
		}

		private async Task ExecuteSnapRightCommand() => await AlignToMultiviewerCommand(CanExecuteForOneOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AlignRight(bounds, multiviewerId, views));

		private async Task ExecuteSnapLeftCommand() => await AlignToMultiviewerCommand(CanExecuteForOneOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AlignLeft(bounds, multiviewerId, views));

		private async Task ExecuteSnapTopCommand() => await AlignToMultiviewerCommand(CanExecuteForOneOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AlignTop(bounds, multiviewerId, views));

		private async Task ExecuteSnapBottomCommand() => await AlignToMultiviewerCommand(CanExecuteForOneOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AlignBottom(bounds, multiviewerId, views));

		/// <summary>
		/// Uses the canvas bounds as the anchor and includes every selected view, so snapping
		/// aligns views to the canvas edges.
		/// </summary>
		private async Task AlignToMultiviewerCommand(Func<bool> canExecute, Func<System.Windows.Rect, int, IEnumerable<int>, Task> snapWork)
		{
			if (canExecute())
			{
				var selectedViews = GetSelectedMultiviewerViews();
				var canvasBounds = SelectedDataSource.CanvasBounds;

				await snapWork(canvasBounds, SelectedMultiviewer.Id, selectedViews.Select(x => x.Id).ToList());
			}
		}

		/// <summary>
		/// Size to display reuses the canvas-anchored path: the service receives the canvas bounds
		/// and every selected id.
		/// </summary>
		private async Task ExecuteSizeToDisplayWidthCommand() => await AlignToMultiviewerCommand(CanExecuteForOneOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.SizeToDisplayWidth(bounds, multiviewerId, views));

		private async Task ExecuteSizeToDisplayHeightCommand() => await AlignToMultiviewerCommand(CanExecuteForOneOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.SizeToDisplayHeight(bounds, multiviewerId, views));
		#endregion // Alignment Commands

		#region Adjust Size or Position Commands

		/// <summary>
		/// Width and height matching take the reference view's size, rounded to an int.
		/// </summary>
		private async Task ExecuteMakeSameWidthCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.MakeSameWidth(Convert.ToInt32(bounds.Width), multiviewerId, views));

		private async Task ExecuteMakeSameHeightCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.MakeSameHeight(Convert.ToInt32(bounds.Height), multiviewerId, views));

		/// <summary>
		/// Spacing changes are anchored at the reference view's left or top edge and move by plus
		/// or minus the increment.
		/// </summary>
		private async Task ExecuteHorizontalIncrementCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AdjustHorizontalSpacing(Convert.ToInt32(bounds.Left), HorizontalIncrement, multiviewerId, views));

		private async Task ExecuteHorizontalDecrementCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AdjustHorizontalSpacing(Convert.ToInt32(bounds.Left), -HorizontalIncrement, multiviewerId, views));

		private async Task ExecuteVerticalIncrementCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AdjustVerticalSpacing(Convert.ToInt32(bounds.Top), VerticalIncrement, multiviewerId, views));

		private async Task ExecuteVerticalDecrementCommand() => await AlignToViewCommand(CanExecuteForTwoOrMoreCommand, (bounds, multiviewerId, views) => _multiviewerService.AdjustVerticalSpacing(Convert.ToInt32(bounds.Top), -VerticalIncrement, multiviewerId, views));
		#endregion // Adjust Size or Position Commands

		#region Stacking Commands

		/// <summary>
		/// Grid stacking reads the rows, columns and resizing modes from the user's global grid
		/// settings (rows from ArraySize.Height, columns from ArraySize.Width), with vertical
		/// alignment, no spacing and the canvas as the clip area.
		/// </summary>
		private async Task ExecuteStackGridCommand()
		{
			var layoutOptions = new FENVAVEL.Drawing.LayoutOptions
			{
				Rows = GlobalSettings.User.GridAlignOptions.ArraySize.Height,
				Columns = GlobalSettings.User.GridAlignOptions.ArraySize.Width,
				Alignment = FENVAVEL.Drawing.Orientation.Vertical,
				WidthResizingMode = GlobalSettings.User.GridAlignOptions.HResizeSetting.MapToLayoutResizingMode(),
				HeightResizingMode = GlobalSettings.User.GridAlignOptions.VResizeSetting.MapToLayoutResizingMode(),
				Spacing = 0,
				ClipArea = SelectedDataSource.CanvasBounds.ToFENVAVELRectangle()
			};

			await StackCommand((multiviewerId, views) => _multiviewerService.StackGrid(multiviewerId, views, layoutOptions));
		}

		private async Task ExecuteStackVerticalCommand() => await StackCommand((multiviewerId, views) => _multiviewerService.StackVertical(multiviewerId, views));

		private async Task ExecuteStackHorizontalCommand() => await StackCommand((multiviewerId, views) => _multiviewerService.StackHorizontal(multiviewerId, views));

		/// <summary>
		/// Without a custom check, at least two selected views are required. OrderByDescending puts
		/// the reference view first, because true sorts above false, and the stable sort keeps the
		/// other views in their selection order.
		/// </summary>
		private async Task StackCommand(Func<int, IEnumerable<int>, Task> stackWork, Func<bool> canExecute = null)
		{
			if (canExecute?.Invoke() ?? CanExecuteForTwoOrMoreCommand())
			{
				var selectedViews = GetSelectedMultiviewerViews()
					.OrderByDescending(x => x.IsReferenceObject)
					.Select(x => x.Id)
					.ToList();

				await stackWork(SelectedMultiviewer.Id, selectedViews);
			}
		}
		#endregion // Stacking Commands

		#region Preset Commands

		/// <summary>
		/// Prompts for a name and, once it is valid, adds a preset from the selected multiviewer.
		/// </summary>
		private void ExecuteSaveAsPresetCommand()
		{
			PromptForPresetName(ConfigurationStringResources.PresetMenuNamePromptContent,
				async newName =>
				{
					await _multiviewerService.AddPreset(SelectedMultiviewer.Id, newName);
				}
			);
		}

		private async Task ExecuteLoadPresetCommand(IMultiviewerModel preset)
		{
			ClearSelection();
			await _multiviewerService.LoadPreset(SelectedMultiviewer.Id, preset.Id);
		}

		/// <summary>
		/// Holds the preset being renamed while the popup is open, because the popup callback does
		/// not get it; it is reset to -1 after a valid name is applied.
		/// </summary>
		private int _editPresetId = -1;
		private void ExecuteEditPresetNameCommand(IMultiviewerModel preset)
		{
			_editPresetId = preset.Id;

			PromptForPresetName(ConfigurationStringResources.PresetMenuNamePromptContent, async newName =>
				{
					await _multiviewerService.UpdatePreset(_editPresetId, newName);
				}
			);
		}


		/// <summary>
		/// Every prompt result goes through validation, and an invalid name opens the prompt again
		/// with a specific message. The user keeps being asked until they enter a valid name or
		/// cancel.
		/// </summary>
		private void PromptForPresetName(string content, Action<string> CompleteWork)
		{
			_basicPopupService.RequestPromptForStringPopup(
				ConfigurationStringResources.PresetMenuNamePromptHeader,
				content,
				(result, name) => CompleteExecuteEditPresetNameCommand(result, name, CompleteWork));
		}


		/// <summary>
		/// Does nothing unless the prompt returns true.
		/// </summary>
		private void CompleteExecuteEditPresetNameCommand(bool? promptResult, string newName, Action<string> completeWork)
		{
			if (promptResult.HasValue && promptResult.Value)
			{
				if (IsPresetNameValid(newName))
				{
					completeWork(newName);
					_editPresetId = -1;
				}
				else if (!IsPresetNameNonEmpty(newName))
				{
					// An empty name or one made only of whitespace re-prompts with the no-empty
					// message.
					PromptForPresetName(ConfigurationStringResources.PresetMenuNamePromptNoEmptyContent, completeWork);
				}
				else if (!IsPresetNameNotDuplicate(newName))
				{
					PromptForPresetName(ConfigurationStringResources.PresetMenuNamePromptNoDuplicateContent, completeWork);
				}
			}
		}

		private bool IsPresetNameValid(string newName)
		{
			return IsPresetNameNonEmpty(newName) && IsPresetNameNotDuplicate(newName);
		}

		/// <summary>
		/// Names are compared with exact string equality, so renaming a preset to its current name
		/// is rejected as a duplicate.
		/// </summary>
		private bool IsPresetNameNotDuplicate(string newName) => !Presets.Any(x => x.Name == newName);

		private bool IsPresetNameNonEmpty(string newName) => !String.IsNullOrWhiteSpace(newName);

		/// <summary>
		/// Holds the preset id across the asynchronous confirm popup; it is reset after the popup
		/// closes, whatever the answer.
		/// </summary>
		private int _presetToDeleteId = -1;
		private void ExecuteDeletePresetCommand(IMultiviewerModel preset)
		{
			_presetToDeleteId = preset.Id;
			var content = ConfigurationStringResources.PresetMenuDeletePromptContent + " " + preset.Name;
			_basicPopupService.RequestConfirmPopup(
				ConfigurationStringResources.PresetMenuDeletePromptHeader,
				content,
				CompleteExecuteDeletePresetCommand
			);
		}

		private async void CompleteExecuteDeletePresetCommand(bool dialogResult)
		{
			if (dialogResult) await _multiviewerService.DeletePreset(_presetToDeleteId);

			_presetToDeleteId = -1;
		}

		/// <summary>
		/// Sends the selected multiviewer id and the preset id, unlike the rename path, which sends
		/// an id and a name.
		/// </summary>
		private async Task ExecuteUpdatePresetCommand(IMultiviewerModel preset)
		{
			await _multiviewerService.UpdatePreset(SelectedMultiviewer.Id, preset.Id);
		}
		#endregion // Preset Commands

		#region OpMon Commands

		/// <summary>
		/// Only OperationCanceledException is caught: it is logged as a warning and an alert is
		/// shown. Other exceptions leave this async void method.
		/// </summary>
		private async void ExecuteLoadOpMonCommand()
		{
			try
			{
				ClearSelection();
				await _multiviewerService.LoadOpMon(SelectedMultiviewer.Id);
			}
			catch (OperationCanceledException exception)
			{
				_logger.Warn($"Error loading OpMon: {exception}");
				_basicPopupService.RequestAlertPopup(ConfigurationStringResources.MultiviewerErrorLoadingOpMonHeader, ConfigurationStringResources.MultiviewerErrorLoadingOpMon);
			}
		}

		private async void ExecuteLoadSourceMonCommand()
		{
			ClearSelection();
			await _multiviewerService.LoadSourceMon(SelectedMultiviewer.Id);
		}
		#endregion // OpMon Commands

		#region Data Service Methods

		/// <summary>
		/// Sorts the incoming views by type into the backing lists: frames, program and preview Vi
		/// sections of type All, and inputs. The input is turned into a list once so it is not
		/// enumerated repeatedly. Filters are re-run afterwards because frame sections affect them.
		/// </summary>
		private void HandleAvailableMultiviewerViewsUpdated(IEnumerable<IMultiviewerViewDataModel> updatedAvailableViews)
		{
			var views = updatedAvailableViews as IList<IMultiviewerViewDataModel> ?? updatedAvailableViews.ToList();

			UpdateViewList(views.Where(x => x.ViewType == ViewType.Frame), _frameSections);
			UpdateViewList(views.OfType<ViMultiviewerViewDataModel>().Where(x => x.ViewType == ViewType.Program && x.ViSectionType == ViSectionType.All), _programViSections);
			UpdateViewList(views.OfType<ViMultiviewerViewDataModel>().Where(x => x.ViewType == ViewType.Preview && x.ViSectionType == ViSectionType.All), _previewViSections);
			UpdateViewList(views.Where(x => x.ViewType == ViewType.Input), _inputViews);

			RefreshCollectionViews();
		}

		/// <summary>
		/// Updates the list in place instead of replacing it, so the collection views, their sort
		/// descriptions and bound items stay connected. Items that are gone are removed, matching
		/// ones are refreshed with CopyFrom, and new ones are added.
		/// </summary>
		private void UpdateViewList(IEnumerable<IMultiviewerViewDataModel> updatedAvailableViews, IList<IMultiviewerViewDataModel> oldItems)
		{
			var listUpdateArguments = UpdateListInPlaceArgs.Create(oldItems, updatedAvailableViews, _identityComparer);

			listUpdateArguments.RemoveItemsNotInNewList((itemToRemove, items) =>
			{
				if (items is IList<IMultiviewerViewDataModel> itemList && itemToRemove is IMultiviewerViewDataModel modelToRemove)
				{
					itemList.Remove(modelToRemove);
				}
			});

			listUpdateArguments.UpdateOldItemsIfInBothLists((updatedItem, items) =>
			{
				if (items.FirstOrDefault(x => x.Id == updatedItem.Id) is IMultiviewerViewDataModel oldModel
					&& updatedItem is IMultiviewerViewDataModel updatedModel)
				{
					oldModel.CopyFrom(updatedModel);
				}
			});

			listUpdateArguments.AddItemsNotInOldList((itemToAdd, items) =>
			{
				if (items is IList<IMultiviewerViewDataModel> itemList && itemToAdd is IMultiviewerViewDataModel modelToAdd)
				{
					itemList.Add(modelToAdd);
				}
			});
		}

		/// <summary>
		/// Keeps Multiviewers and DataSources in step by Id: a removed multiviewer also removes its
		/// data source, an updated one copies its views and size into the data source, and a new
		/// one gets a data source and becomes selected.
		/// </summary>
		private void HandleMultiviewersUpdated(IEnumerable<IMultiviewerModel> updatedMultiviewers)
		{
			var isEmpty = Multiviewers.Count == 0;
			var listUpdateArguments = UpdateListInPlaceArgs.Create(Multiviewers, updatedMultiviewers, _identityComparer);

			listUpdateArguments.RemoveItemsNotInNewList((itemToRemove, items) =>
			{
				if (itemToRemove is IMultiviewerModel modelToRemove && items is IList<IMultiviewerModel> itemList)
				{
					var dataSource = DataSources.FirstOrDefault(x => x.Id == modelToRemove.Id);
					if (dataSource != null) DataSources.Remove(dataSource);

					itemList.Remove(modelToRemove);
				}
			});

			listUpdateArguments.UpdateOldItemsIfInBothLists((updatedItem, items) =>
			{
				if (items.FirstOrDefault(x => x.Id == updatedItem.Id) is IMultiviewerModel oldModel
					&& updatedItem is IMultiviewerModel updatedModel)
				{
					var dataSource = DataSources.FirstOrDefault(x => x.Id == updatedModel.Id);
					if (dataSource != null) dataSource.CopyFrom(updatedModel.MultiviewerViews, updatedModel.Width, updatedModel.Height);

					oldModel.CopyFrom(updatedModel);
				}
			});

			listUpdateArguments.AddItemsNotInOldList((itemToAdd, items) =>
			{
				if (itemToAdd is IMultiviewerModel modelToAdd && items is IList<IMultiviewerModel> itemList)
				{
					itemList.Add(modelToAdd);

					DataSources.Add(new MultiviewerDataSource(itemToAdd.Id, modelToAdd.MultiviewerViews, modelToAdd.Width, modelToAdd.Height));
					
					SelectedMultiviewer = modelToAdd; // Setting SelectedMultiviewer while enumerating the model list is only okay because we are adding to the model list.
				}
			});

			// When the list was empty before this update, selection ends on the first multiviewer
			// rather than the last one added.
			if (isEmpty) SelectedMultiviewer = Multiviewers.FirstOrDefault();

			ReevaluateCoachNote();

			RefreshListDragAndDropAvailability();
		}

		/// <summary>
		/// Keeps Presets and their menu items in step: removals delete the mapped menu item,
		/// updates rename it, and additions create a new item with sub-items.
		/// </summary>
		private void HandleMultiviewerPresetsUpdated(IEnumerable<IMultiviewerModel> updatedPresets)
		{
			var listUpdateArguments = UpdateListInPlaceArgs.Create(Presets, updatedPresets, _identityComparer);

			listUpdateArguments.RemoveItemsNotInNewList((itemToRemove, items) =>
			{
				if (itemToRemove is IMultiviewerModel modelToRemove && items is IList<IMultiviewerModel> itemList)
				{
					// The indexer throws if a preset has no mapped menu item, so this relies on
					// CreatePresetMenuItem having run for every preset.
					var menuItemId = _presetMenuItemIdMapping[modelToRemove.Id];
					_presetMenuItemIdMapping.Remove(modelToRemove.Id);

					var menuItem = PresetMenuItems.FirstOrDefault(x => x.Id == menuItemId);
					if (menuItem != null) PresetMenuItems.Remove(menuItem);

					itemList.Remove(modelToRemove);
				}
			});

			listUpdateArguments.UpdateOldItemsIfInBothLists((updatedItem, items) =>
			{
				if (items.FirstOrDefault(x => x.Id == updatedItem.Id) is IMultiviewerModel oldModel
					&& updatedItem is IMultiviewerModel updatedModel)
				{
					oldModel.CopyFrom(updatedModel);

					var menuItemId = _presetMenuItemIdMapping[updatedItem.Id];
					if (PresetMenuItems.FirstOrDefault(x => x.Id == menuItemId) is MenuItem menuItem)
						menuItem.Name = updatedModel.Name;
				}
			});

			listUpdateArguments.AddItemsNotInOldList((itemToAdd, items) =>
			{
				if (itemToAdd is IMultiviewerModel modelToAdd && items is IList<IMultiviewerModel> itemList)
				{
					itemList.Add(modelToAdd);
					PresetMenuItems.Add(CreatePresetMenuItem(modelToAdd));
				}
			});

			// Disabled states depend on each preset's frame, so they are recomputed after any
			// change.
			RefreshPresetMenuItems();
		}

		/// <summary>
		/// Each menu item gets a new Guid that is recorded against the preset id. Dictionary.Add
		/// throws if that preset id is already mapped.
		/// </summary>
		private IMenuItem CreatePresetMenuItem(IMultiviewerModel modelToAdd)
		{
			var id = Guid.NewGuid();
			_presetMenuItemIdMapping.Add(modelToAdd.Id, id);

			return new MenuItem
			{
				Id = id,
				Name = modelToAdd.Name,
				SubItems = GetPresetSubItems(modelToAdd)
			};
		}
		#endregion // Data Service Methods

		#region Supporting Methods
		private static ILogger _logger = ILoggerFactory.CreateLogger("OpMonConfigurationPaneViewModel");
		private void ReevaluateCoachNote()
		{
			RaisePropertyChanged(nameof(ShowCoachNote));
			RaisePropertyChanged(nameof(CoachNoteText));
		}

		/// <summary>
		/// Refresh re-runs the filters and sorts, which depend on the current selection and
		/// capabilities.
		/// </summary>
		private void RefreshCollectionViews()
		{
			ProgramViSections.Refresh();
			PreviewViSections.Refresh();
			InputViews.Refresh();
			OutputViews.Refresh();
		}

		/// <summary>
		/// Re-evaluates CanExecute for the commands that depend on the selection count and raises
		/// the bindable stack-grid flag.
		/// </summary>
		private void RefreshToolbarCommands()
		{
			RaisePropertyChanged(nameof(IsFixedLayout));

			(AlignLeftCommand as DelegateCommand).RaiseCanExecuteChanged();
			(AlignVerticalCenterCommand as DelegateCommand).RaiseCanExecuteChanged();
			(AlignRightCommand as DelegateCommand).RaiseCanExecuteChanged();
			(AlignTopCommand as DelegateCommand).RaiseCanExecuteChanged();
			(AlignHorizontalCenterCommand as DelegateCommand).RaiseCanExecuteChanged();
			(AlignBottomCommand as DelegateCommand).RaiseCanExecuteChanged();
			(SnapRightCommand as DelegateCommand).RaiseCanExecuteChanged();
			(SnapLeftCommand as DelegateCommand).RaiseCanExecuteChanged();
			(SnapTopCommand as DelegateCommand).RaiseCanExecuteChanged();
			(SnapBottomCommand as DelegateCommand).RaiseCanExecuteChanged();
			(SizeToDisplayWidthCommand as DelegateCommand).RaiseCanExecuteChanged();
			(SizeToDisplayHeightCommand as DelegateCommand).RaiseCanExecuteChanged();
			(MakeSameWidthCommand as DelegateCommand).RaiseCanExecuteChanged();
			(MakeSameHeightCommand as DelegateCommand).RaiseCanExecuteChanged();
			(HorizontalIncrementCommand as DelegateCommand).RaiseCanExecuteChanged();
			(HorizontalDecrementCommand as DelegateCommand).RaiseCanExecuteChanged();
			(VerticalIncrementCommand as DelegateCommand).RaiseCanExecuteChanged();
			(VerticalDecrementCommand as DelegateCommand).RaiseCanExecuteChanged();
			(StackGridCommand as DelegateCommand).RaiseCanExecuteChanged();
			(StackHorizontalCommand as DelegateCommand).RaiseCanExecuteChanged();
			(StackVerticalCommand as DelegateCommand).RaiseCanExecuteChanged();
			(SwapWindowsCommand as DelegateCommand).RaiseCanExecuteChanged();

			RaisePropertyChanged(nameof(IsStackGridCommandEnabled));
		}

		/// <summary>
		/// Load Source Mon and Load Op Mon are hidden on fixed-layout outputs. A preset is disabled
		/// when the output has no internal routing and the preset's frame differs from the selected
		/// multiviewer's frame.
		/// </summary>
		private void RefreshPresetMenuItems()
		{
			_loadSourceMonMenuItem.IsVisible = !IsFixedLayout;
			_loadOpMonMenuItem.IsVisible = !IsFixedLayout;

			var hasInternalRouting = HasInternalRouting;

			foreach (var presetMenuKvp in _presetMenuItemIdMapping)
			{
				if (Presets.FirstOrDefault(x => x.Id == presetMenuKvp.Key) is IMultiviewerModel preset
					&& PresetMenuItems.FirstOrDefault(x => x.Id == presetMenuKvp.Value) is IMenuItem menuItem)
				{
					menuItem.IsDisabled = !hasInternalRouting && preset.FrameId != SelectedMultiviewer?.FrameId;
				}
			}
		}

		private void RefreshListDragAndDropAvailability()
		{
			RaisePropertyChanged(nameof(IsAddingInputViewsEnabled));
			RaisePropertyChanged(nameof(IsAddingOutputViewsEnabled));
			RaisePropertyChanged(nameof(IsAddingPreviewViSectionsEnabled));
			RaisePropertyChanged(nameof(IsAddingProgramViSectionsEnabled));
		}

		/// <summary>
		/// Each preset gets four sub-items whose command parameter is the preset model, so the
		/// load, rename, update and delete handlers know which preset was chosen.
		/// </summary>
		private ObservableCollection<IMenuItem> GetPresetSubItems(IMultiviewerModel multiviewer)
		{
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
		#endregion // Supporting Methods
	}
}
