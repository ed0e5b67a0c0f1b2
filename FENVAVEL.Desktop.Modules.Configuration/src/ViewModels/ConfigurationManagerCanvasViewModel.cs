/*
 * Keeps a canvas-layout editor and the configuration's frames in step. Frame collection changes
 * refill the editor data source and show the tab only when more than one frame exists. Moves and
 * resizes made in the editor are written back to the frames. The current selection decides which
 * toolbar commands are enabled and which canvas is flagged as the reference. Align, grid, stack,
 * remove-spacing and distribute each map the selected canvases to frames by Id and pass them to
 * the configuration service with the reference frame first or separate. Values typed into the
 * selection X, Y, width and height properties shift or scale every selected frame.
 */
using FENVAVEL.Desktop.Controls;
using FENVAVEL.Desktop.Controls.Objects;
using FENVAVEL.Desktop.Controls.Syrovio.Controls.VisualEditor.Objects;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;
using FENVAVEL.Desktop.Modules.Configuration.Resources;
using FENVAVEL.Drawing;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Global = FENVAVEL.Util.Global;
using Orientation = System.Windows.Controls.Orientation;
using Point = System.Windows.Point;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    /// <summary>
    /// Configuration and ConfigurationService come from ConfigurationManagerPageBase through the
    /// constructor's arguments.
    /// </summary>
    public class ConfigurationManagerCanvasViewModel : ConfigurationManagerPageBase
    {
        #region Fields

        /// <summary>
        /// Entry for the reference-layer choice; it is the only item put into ReferenceObjectItems
        /// at construction.
        /// </summary>
        private readonly ReferenceObjectItem _layerReferenceObjectItem;
        private bool _isVisible;
        private CanvasEditorDataSource _canvasEditorDataSource;
        private ObservableCollection<ReferenceObjectItem> _referenceObjectItems;
        /// <summary>
        /// Starts at AllPixelSpacesID and is replaced whenever SelectedCanvases is assigned.
        /// </summary>
        private Guid _selectedReferenceObject = ReferenceObjectItem.AllPixelSpacesID;
        /// <summary>
        /// Holds a private List copy of the assigned selection, so later changes to the caller's
        /// sequence do not alter what the commands enumerate.
        /// </summary>
        private IEnumerable<IVisualizedRectangle> _selectedCanvases;
        /// <summary>
        /// Rect.Empty has infinite coordinates and sizes, so the Selection* getters report null
        /// until real bounds are set.
        /// </summary>
        private Rect _selectionBounds = Rect.Empty;
        /// <summary>
        /// These two limits are exposed only while exactly one canvas is selected; see
        /// RectangleMaxHeight and RectangleMaxWidth.
        /// </summary>
        private double _rectangleMaxHeight;
        private double _rectangelMaxWidth;
        private double _rectangleMinPositionX;
        /// <summary>
        /// The max positions start at positive infinity, meaning no upper limit until assigned.
        /// </summary>
        private double _rectangleMaxPositionX = double.PositiveInfinity;
        private double _rectangleMinPositionY;
        private double _rectangleMaxPositionY = double.PositiveInfinity;
        /// <summary>
        /// Used both to snap SelectionWidth and as the minimum one-step shift applied there.
        /// </summary>
        private double _rectangleWidthStepSize;

        #endregion // Fields

        #region Constructors

        public ConfigurationManagerCanvasViewModel(
            IConfigurationPageHelper pageHelper,
            Contracts.Data.Configuration.IConfigurationModel configuration,
            Contracts.Services.IConfigurationService configurationService,
            int tabIndex)
            : base(pageHelper, configuration, configurationService, tabIndex)
        {
            // Ending a resize and ending a move are handled the same way, by MoveAndResizeFrames.
            CanvasResizeEndedCommand = new DelegateCommand<LayersChangedEventArgs>(ExecuteCanvasResizeEndedCommand);
            CanvasMoveEndedCommand = new DelegateCommand<LayersChangedEventArgs>(ExecuteCanvasMoveEndedCommand);

            // The CanExecute overload is chosen by the command's parameter type, so a null
            // parameter disables the command.
            AlignCanvasesCommand = new DelegateCommand<AlignAction?>(ExecuteAlignCanvasesCommand, CanExecuteForTwoOrMoreSelectionCommands);
            // Grid arrange takes no parameter, so it uses the parameterless two-or-more check.
            GridArrangeCommand = new DelegateCommand(ExecuteGridArrangeCommand, CanExecuteForTwoOrMoreSelectionCommands);

            StackCommand = new DelegateCommand<Orientation?>(ExecuteStackCommand, CanExecuteForTwoOrMoreSelectionCommands);
            RemoveSpacingCommand = new DelegateCommand<Orientation?>(ExecuteRemoveSpacingCommand, CanExecuteForTwoOrMoreSelectionCommands);
            // Distribute is enabled only with three or more selected canvases.
            DistributeCommand = new DelegateCommand<Orientation?>(ExecuteDistributeCommand, CanExecuteForThreeOrMoreSelectionCommands);

            _layerReferenceObjectItem = new ReferenceObjectItem()
            {
                Id = ReferenceObjectItem.LayerID,
                Name = "Master Object",
                IsEnabled = true
            };
            ReferenceObjectItems = new ObservableCollection<ReferenceObjectItem>()
            {
                _layerReferenceObjectItem
            };

            // Limits and the width step are taken from Global once, at construction.
            RectangleMaxWidth = Global.UserCanvasMaxWidth;
            RectangleMaxHeight = Global.UserCanvasMaxHeight;
            RectangleWidthStepSize = Global.UserPixelSpaceLeftDivisibleBy;

            // Built from the frames present now; later changes reach it through
            // Frames_CollectionChanged.
            CanvasEditorDataSource = new CanvasEditorDataSource(Configuration.Frames);

            // Unsubscribed in Dispose so the frame collection stops calling into this instance.
            Configuration.Frames.CollectionChanged += Frames_CollectionChanged;
        }

        #endregion // Constructors

        #region Methods

        public override void Dispose()
        {
            base.Dispose();

            Configuration.Frames.CollectionChanged -= Frames_CollectionChanged;
        }

        #endregion // Methods

        #region Properties

        public string Header => ConfigurationStringResources.ConfigurationManagerCanvasSetupTabTitle;

        /// <summary>
        /// Only Frames_CollectionChanged sets this. Until the first collection change it stays
        /// false, even when frames already exist.
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            protected set
            {
                SetProperty(ref _isVisible, value);
            }
        }

        public CanvasEditorDataSource CanvasEditorDataSource
        {
            get
            {
                return _canvasEditorDataSource;
            }
            set
            {
                SetProperty(ref _canvasEditorDataSource, value);
            }
        }

        public ObservableCollection<ReferenceObjectItem> ReferenceObjectItems
        {
            get
            {
                return _referenceObjectItems;
            }
            set
            {
                SetProperty(ref _referenceObjectItems, value);
            }
        }

        public Guid SelectedReferenceObject
        {
            get
            {
                return _selectedReferenceObject;
            }
            set
            {
                // The remaining steps run even when the value is unchanged, so reassigning LayerID
                // can still flag a reference.
                SetProperty(ref _selectedReferenceObject, value);

                // With LayerID chosen and no selected canvas flagged, the first selected canvas
                // becomes the reference, so the reference-based commands have one to find.
                if (SelectedCanvases is not null &&
                    _selectedReferenceObject.Equals(ReferenceObjectItem.LayerID) &&
                    !SelectedCanvases.Any(x => x.IsReferenceObject))
                {
                    SetFirstLayerAsReference();
                }

                // Any other choice clears the flag on every selected canvas. The commands then
                // find no reference and do nothing.
                if (!value.Equals(ReferenceObjectItem.LayerID))
                {
                    ClearReferenceLayer();
                }

                ReevaluateToolbarCommands();
            }
        }

        public IEnumerable<IVisualizedRectangle> SelectedCanvases
        {
            get
            {
                return _selectedCanvases;
            }
            set
            {
                if (value is not null)
                {
                    // The max-size getters depend on the selection count, so they are re-notified
                    // when the selection changes.
                    if (SetProperty(ref _selectedCanvases, new List<IVisualizedRectangle>(value)))
                    {
                        RaisePropertyChanged(nameof(RectangleMaxHeight));
                        RaisePropertyChanged(nameof(RectangleMaxWidth));
                    }
                }
                else
                {
                    SetProperty(ref _selectedCanvases, null);
                }

                // Two or more selected selects LayerID, which flags a reference if none is
                // flagged. Fewer selects Guid.Empty, which clears all flags. This goes through the
                // SelectedReferenceObject setter.
                SelectedReferenceObject = CanExecuteForTwoOrMoreSelectionCommands() ? ReferenceObjectItem.LayerID : Guid.Empty;
                ReevaluateToolbarCommands();
            }
        }

        public Rect SelectionBounds
        {
            get
            {
                return _selectionBounds;
            }
            set
            {
                // SelectionX, Y, Width and Height are derived from these bounds, so each is
                // re-notified.
                if (SetProperty(ref _selectionBounds, value))
                {
                    RaisePropertyChanged(nameof(SelectionX));
                    RaisePropertyChanged(nameof(SelectionY));
                    RaisePropertyChanged(nameof(SelectionWidth));
                    RaisePropertyChanged(nameof(SelectionHeight));
                }
            }
        }

        public double? SelectionX
        {
            get => !double.IsInfinity(SelectionBounds.X) ? SelectionBounds.X : null;
            // Each selected frame is shifted by the same truncated delta. Example: bounds X 100,
            // typed 137.6 gives a delta of 37, and every frame's X grows by 37.
            set => MoveCanvases(frame =>
            {
                var delta = (int)(value - SelectionBounds.X).Value;
                if (delta != 0)
                {
                    frame.X += delta;
                }
            });
        }

        public double? SelectionY
        {
            get => !double.IsInfinity(SelectionBounds.Y) ? SelectionBounds.Y : null;
            // Same as SelectionX on the vertical axis; a delta that truncates to 0 leaves frames
            // untouched.
            set => MoveCanvases(frame =>
            {
                var delta = (int)(value - SelectionBounds.Y).Value;
                if (delta != 0)
                {
                    frame.Y += delta;
                }
            });
        }

        public double? SelectionWidth
        {
            get => !double.IsInfinity(SelectionBounds.Width) ? SelectionBounds.Width : null;
            // value is captured and snapped inside the per-frame action. The first frame snaps its
            // integer part to a multiple of the step times the selection count. Later frames then
            // find a zero remainder.
            set => MoveCanvases(frame =>
            {
                var isIncreasing = value > SelectionBounds.Width;
                var totalStepSize = RectangleWidthStepSize * SelectedCanvases.Count();

                if (isIncreasing)
                {
                    // Growing rounds up, shrinking rounds down. Example: step 4, two canvases
                    // gives 8. A value of 110 becomes 112, and 93 becomes 88.
                    var remainder = (int)value!.Value % totalStepSize == 0 ? 0 : totalStepSize - (int)value.Value % totalStepSize;
                    value += remainder;
                }
                else
                {
                    var remainder = (int)value!.Value % totalStepSize == 0 ? 0 : (int)value.Value % totalStepSize;
                    value -= remainder;
                }

                var oldWidth = Math.Max(SelectionBounds.Width, 1);
                var oldHeight = Math.Max(SelectionBounds.Height, 1);
                var ar = oldWidth / oldHeight;

                var newHeight = ((int)value!.Value + oldWidth) / ar - oldHeight;

                var sPos = new Point(frame.X, frame.Y) - SelectionBounds.TopLeft;
                var sSize = new Vector
                {
                    X = (int)value.Value - oldWidth,
                    Y = newHeight - oldHeight
                };
                var resizeScale = new Vector
                {
                    X = (int)value.Value / oldWidth,
                    Y = newHeight / oldHeight
                };

                // Each frame's X shifts in proportion to its offset from the selection's left
                // edge. Example: bounds 100 wide at Left 100, new width 112, frame at X 150 and 40
                // wide. dX = round(50/100*12) = 6, giving X 156, and width = round(40*1.12) = 45.
                // Convert.ToInt32 rounds ties to even.
                var dX = Convert.ToInt32((sPos.X / oldWidth) * sSize.X);
                // A frame not on the selection's left edge whose shift rounds to 0 is still moved
                // by one width step in the resize direction. A frame on the left edge stays put.
                dX = dX != 0 || frame.X == SelectionBounds.Left ? dX : Math.Sign(sSize.X) * (int)RectangleWidthStepSize;
                frame.X += dX;
                frame.Width = Convert.ToInt32(Math.Max(frame.Width, 1) * resizeScale.X);
            });
        }

        public double? SelectionHeight
        {
            get => !double.IsInfinity(SelectionBounds.Height) ? SelectionBounds.Height : null;
            // Mirrors SelectionWidth on the vertical axis, snapping to RectangleHeightStepSize
            // times the selection count.
            set => MoveCanvases(frame =>
            {
                var isIncreasing = value > SelectionBounds.Height;
                var totalStepSize = RectangleHeightStepSize * SelectedCanvases.Count();

                if (isIncreasing)
                {
                    var remainder = (int)value!.Value % totalStepSize == 0 ? 0 : totalStepSize - (int)value.Value % totalStepSize;
                    value += remainder;
                }
                else
                {
                    var remainder = (int)value!.Value % totalStepSize == 0 ? 0 : (int)value.Value % totalStepSize;
                    value -= remainder;
                }

                var oldWidth = Math.Max(SelectionBounds.Width, 1);
                var oldHeight = Math.Max(SelectionBounds.Height, 1);
                var ar = oldWidth / oldHeight;

                // Example: bounds 100x50, height step 2, two canvases gives a step of 4. A typed
                // 61 snaps up to 64. newWidth = (64+50)*2-100 = 128.
                var newWidth = ((int)value!.Value + oldHeight) * ar - oldWidth;

                var sPos = new Point(frame.X, frame.Y) - SelectionBounds.TopLeft;
                var sSize = new Vector
                {
                    X = newWidth - oldWidth,
                    Y = (int)value.Value - oldHeight
                };
                var resizeScale = new Vector
                {
                    X = newWidth / oldWidth,
                    Y = (int)value.Value / oldHeight
                };

                // Continuing the example: a frame at Y 75 with Top 50 gives dY = round(25/50*14) =
                // 7. A height of 30 becomes round(30*1.28) = 38.
                var dY = Convert.ToInt32((sPos.Y / oldHeight) * sSize.Y);
                // A frame off the top edge whose shift rounds to 0 still moves one height step in
                // the resize direction; a frame on the top edge stays put.
                dY = dY != 0 || frame.Y == SelectionBounds.Top ? dY : Math.Sign(sSize.Y) * (int)RectangleHeightStepSize;
                frame.Y += dY;
                frame.Height = Convert.ToInt32(Math.Max(frame.Height, 1) * resizeScale.Y);
            });
        }

        public double RectangleMaxHeight
        {
            get
            {
                // With no selection or several canvases selected, the limit is positive infinity,
                // i.e. unbounded.
                return SelectedCanvases?.Count() == 1 ? _rectangleMaxHeight : double.PositiveInfinity;
            }
            set
            {
                SetProperty(ref _rectangleMaxHeight, value);
            }
        }

        public double RectangleMaxWidth
        {
            get
            {
                // Same single-selection rule as RectangleMaxHeight.
                return SelectedCanvases?.Count() == 1 ? _rectangelMaxWidth : double.PositiveInfinity;
            }
            set
            {
                SetProperty(ref _rectangelMaxWidth, value);
            }
        }

        public double RectangleMinPositionX
        {
            get
            {
                return _rectangleMinPositionX;
            }
            set
            {
                SetProperty(ref _rectangleMinPositionX, value);
            }
        }

        public double RectangleMaxPositionX
        {
            get
            {
                return _rectangleMaxPositionX;
            }
            set
            {
                SetProperty(ref _rectangleMaxPositionX, value);
            }
        }

        public double RectangleMinPositionY
        {
            get
            {
                return _rectangleMinPositionY;
            }
            set
            {
                SetProperty(ref _rectangleMinPositionY, value);
            }
        }

        public double RectangleMaxPositionY
        {
            get
            {
                return _rectangleMaxPositionY;
            }
            set
            {
                SetProperty(ref _rectangleMaxPositionY, value);
            }
        }

        /// <summary>
        /// Snaps SelectionWidth and gives the minimum nudge for frames whose proportional shift
        /// rounds to 0.
        /// </summary>
        public double RectangleWidthStepSize
        {
            get
            {
                return _rectangleWidthStepSize;
            }
            set
            {
                SetProperty(ref _rectangleWidthStepSize, value);
            }
        }

        /// <summary>
        /// Read from Global on every access, with no backing field or change notification of its
        /// own.
        /// </summary>
        public double RectangleHeightStepSize => Global.UserCanvasHeightDivisibleBy;

        public ICommand CanvasMoveEndedCommand { get; set; }

        public ICommand CanvasResizeEndedCommand { get; set; }

        public ICommand AlignCanvasesCommand { get; set; }

        public ICommand GridArrangeCommand { get; set; }

        /// <summary>
        /// Derived from the command's CanExecute; ReevaluateToolbarCommands raises its change
        /// notification.
        /// </summary>
        public bool IsGridArrangeCommandEnabled => GridArrangeCommand.CanExecute(null);

        public ICommand StackCommand { get; set; }

        public ICommand RemoveSpacingCommand { get; set; }

        public ICommand DistributeCommand { get; set; }

        public ICommand ReferenceLayerUpdatedCommand { get; set; }

        #endregion // Properties

        #region Command Methods

        /// <summary>
        /// Typed overloads let the parameterised DelegateCommands reuse the count check, rejecting
        /// a null parameter first.
        /// </summary>
        private bool CanExecuteForTwoOrMoreSelectionCommands(Orientation? arg)
        {
            return arg is not null && CanExecuteForTwoOrMoreSelectionCommands();
        }

        private bool CanExecuteForTwoOrMoreSelectionCommands(AlignAction? arg)
        {
            return arg is not null && CanExecuteForTwoOrMoreSelectionCommands();
        }

        private bool CanExecuteForTwoOrMoreSelectionCommands()
        {
            // A null selection makes the lifted comparison false, so nothing is enabled.
            return SelectedCanvases?.Count() >= 2;
        }

        private bool CanExecuteForThreeOrMoreSelectionCommands()
        {
            return SelectedCanvases?.Count() >= 3;
        }

        private bool CanExecuteForThreeOrMoreSelectionCommands(Orientation? arg) => arg is not null && CanExecuteForThreeOrMoreSelectionCommands();

        /// <summary>
        /// Both end commands hand the editor's final layer bounds to MoveAndResizeFrames.
        /// </summary>
        private void ExecuteCanvasResizeEndedCommand(LayersChangedEventArgs args)
        {
            MoveAndResizeFrames(args);
        }

        private void ExecuteCanvasMoveEndedCommand(LayersChangedEventArgs args)
        {
            MoveAndResizeFrames(args);
        }

        private void ExecuteDistributeCommand(Orientation? arg)
        {
            // Re-checks the parameter and a count of two or more. It acts only if a flagged
            // EditorCanvas exists and a frame with its Id is found.
            if (CanExecuteForTwoOrMoreSelectionCommands(arg) &&
                SelectedCanvases?.FirstOrDefault(x =>
                    x.IsReferenceObject) is EditorCanvas referenceObject &&
                Configuration.Frames.FirstOrDefault(x => x.Id.Equals(referenceObject.Id)) is { } referenceFrame)
            {
                // The other selected canvases are mapped to frames by Id, keeping selection order.
                var frames = SelectedCanvases.Where(x => !x.IsReferenceObject)
                                             .Select(x => Configuration.Frames.FirstOrDefault(y => y.Id.Equals(((EditorCanvas)x).Id)));

                List<Contracts.Data.Configuration.IFrameModel> listOfFrames = frames.ToList();

                // The reference frame is placed at index 0 so the service receives it first.
                listOfFrames.Insert(0, referenceFrame);

                ConfigurationService.DistributeCanvasesOnAxis(listOfFrames, arg!.Value);
            }
        }

        private void ExecuteRemoveSpacingCommand(Orientation? arg)
        {
            // Same reference lookup and frame list as distribute, then spacing is removed along
            // the chosen axis.
            if (CanExecuteForTwoOrMoreSelectionCommands(arg) &&
                SelectedCanvases?.FirstOrDefault(x =>
                    x.IsReferenceObject) is EditorCanvas referenceObject &&
                Configuration.Frames.FirstOrDefault(x => x.Id.Equals(referenceObject.Id)) is { } referenceFrame)
            {
                var frames = SelectedCanvases.Where(x => !x.IsReferenceObject)
                                             .Select(x => Configuration.Frames.FirstOrDefault(y => y.Id.Equals(((EditorCanvas)x).Id)));

                List<Contracts.Data.Configuration.IFrameModel> listOfFrames = frames.ToList();

                listOfFrames.Insert(0, referenceFrame);

                ConfigurationService.RemoveCanvasSpacing(listOfFrames, arg!.Value);
            }
        }

        private void ExecuteStackCommand(Orientation? arg)
        {
            // Stacking is done as a grid arrangement of the reference-first frame list.
            if (CanExecuteForTwoOrMoreSelectionCommands(arg) &&
                SelectedCanvases?.FirstOrDefault(x =>
                    x.IsReferenceObject) is EditorCanvas referenceObject &&
                Configuration.Frames.FirstOrDefault(x => x.Id.Equals(referenceObject.Id)) is { } referenceFrame)
            {
                var frames = SelectedCanvases.Where(x => !x.IsReferenceObject)
                                             .Select(x => Configuration.Frames.FirstOrDefault(y => y.Id.Equals(((EditorCanvas)x).Id)));

                List<Contracts.Data.Configuration.IFrameModel> listOfFrames = frames.ToList();

                listOfFrames.Insert(0, referenceFrame);

                // Horizontal and vertical pass mirrored arguments. Both resizing modes are
                // None, so only positions are changed.
                if (arg is Orientation.Horizontal)
                {
                    var args = Services.LayoutOptionsHelper.GetArrangeInGridOptions(1, 0);
                    args.WidthResizingMode = LayoutResizingMode.None;
                    args.HeightResizingMode = LayoutResizingMode.None;

                    ConfigurationService.ArrangeCanvasesInGrid(listOfFrames, args);
                }
                else
                {
                    var args = Services.LayoutOptionsHelper.GetArrangeInGridOptions(0, 1);
                    args.WidthResizingMode = LayoutResizingMode.None;
                    args.HeightResizingMode = LayoutResizingMode.None;

                    ConfigurationService.ArrangeCanvasesInGrid(listOfFrames, args);
                }
            }
        }

        private void ExecuteGridArrangeCommand()
        {
            // Uses the parameterless check, since this command carries no argument.
            if (CanExecuteForTwoOrMoreSelectionCommands() &&
                SelectedCanvases?.FirstOrDefault(x =>
                    x.IsReferenceObject) is EditorCanvas referenceObject &&
                Configuration.Frames.FirstOrDefault(x => x.Id.Equals(referenceObject.Id)) is { } referenceFrame)
            {
                var frames = SelectedCanvases.Where(x => !x.IsReferenceObject)
                                             .Select(x => Configuration.Frames.FirstOrDefault(y => y.Id.Equals(((EditorCanvas)x).Id)));

                List<Contracts.Data.Configuration.IFrameModel> listOfFrames = frames.ToList();

                listOfFrames.Insert(0, referenceFrame);

                // Rows come from the user grid size's Height and columns from its Width. Spacing
                // is zero and frames keep their sizes.
                var args = new LayoutOptions
                {
                    Rows = Calrevel.Controls.GlobalSettings.User.GridAlignOptions.ArraySize.Height,
                    Columns = Calrevel.Controls.GlobalSettings.User.GridAlignOptions.ArraySize.Width,
                    Alignment = Drawing.Orientation.Both,
                    WidthResizingMode = LayoutResizingMode.None,
                    HeightResizingMode = LayoutResizingMode.None,
                    Spacing = 0
                };

                ConfigurationService.ArrangeCanvasesInGrid(listOfFrames, args);
            }
        }

        private void ExecuteAlignCanvasesCommand(AlignAction? arg)
        {
            // Unlike the other commands, the reference frame is passed separately, not inside the
            // list.
            if (CanExecuteForTwoOrMoreSelectionCommands(arg))
            {
                if (SelectedCanvases?.FirstOrDefault(x => x.IsReferenceObject) is EditorCanvas referenceObject &&
                    Configuration.Frames.FirstOrDefault(x => x.Id == referenceObject.Id) is { } referenceFrame)
                {
                    // Cast requires every selected item to be an EditorCanvas; the reference
                    // canvas is filtered out afterwards.
                    var frames = SelectedCanvases.Cast<EditorCanvas>().Where(x => !x.IsReferenceObject).Select(x => Configuration.Frames.FirstOrDefault(y => y.Id == x.Id));

                    ConfigurationService.AlignCanvas(referenceFrame, frames, arg!.Value);
                }

            }
        }


        private void Frames_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs on every kind of collection change; the data source is refilled from the full
            // frame collection each time.
            IsVisible = Configuration.Frames.Count > 1;

            CanvasEditorDataSource.CopyFrom(Configuration.Frames);
        }

        private void MoveAndResizeFrames(LayersChangedEventArgs args)
        {
            // The union of every layer's bounds. If its left or top is negative, all layers shift
            // by the same amount so the smallest coordinate becomes 0 and relative positions are
            // kept. Example: layers at X -20 and 30 become frames at 0 and 50.
            var totalBounds = args.Layers.Aggregate(Rect.Empty, (total, c) => Rect.Union(total, c.Bounds));
            var dX = totalBounds.X < 0 ? totalBounds.X * -1 : 0;
            var dY = totalBounds.Y < 0 ? totalBounds.Y * -1 : 0;

            // Each layer is cast to EditorCanvas. Layers with no frame of the same Id are skipped,
            // and values are truncated toward zero by the int casts.
            foreach (EditorCanvas canvas in args.Layers)
            {
                if (Configuration.Frames.FirstOrDefault(x => x.Id == canvas.Id) is { } frame)
                {
                    frame.X = (int)(canvas.Bounds.X + dX);
                    frame.Y = (int)(canvas.Bounds.Y + dY);
                    frame.Width = (int)canvas.Bounds.Width;
                    frame.Height = (int)canvas.Bounds.Height;
                }
            }
        }

        /// <summary>
        /// Applies the given action to the frame matching each selected canvas by Id; canvases with
        /// no matching frame are skipped.
        /// </summary>
        private void MoveCanvases(Action<Contracts.Data.Configuration.IFrameModel> moveWork)
        {
            foreach (EditorCanvas canvas in SelectedCanvases)
            {
                if (Configuration.Frames.FirstOrDefault(x => x.Id == canvas.Id) is { } frame)
                {
                    moveWork(frame);
                }
            }
        }

        /// <summary>
        /// Only the first selected canvas is flagged; the others keep their current flags.
        /// </summary>
        private void SetFirstLayerAsReference()
        {
            var firstLayer = SelectedCanvases?.FirstOrDefault();
            if (firstLayer is not null)
            {
                firstLayer.IsReferenceObject = true;
            }
        }

        private void ClearReferenceLayer()
        {
            // A null selection is treated as empty, so clearing never throws on it.
            foreach (var layer in SelectedCanvases ?? Enumerable.Empty<IVisualizedRectangle>())
            {
                layer.IsReferenceObject = false;
            }
        }

        /// <summary>
        /// Every toolbar command is created as a Prism DelegateCommand in the constructor, which is
        /// what makes these casts valid. IsGridArrangeCommandEnabled is notified last because it
        /// reads CanExecute.
        /// </summary>
        private void ReevaluateToolbarCommands()
        {
            ((DelegateCommandBase)AlignCanvasesCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)StackCommand).RaiseCanExecuteChanged();

            ((DelegateCommandBase)GridArrangeCommand).RaiseCanExecuteChanged();

            ((DelegateCommandBase)RemoveSpacingCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)DistributeCommand).RaiseCanExecuteChanged();
            RaisePropertyChanged(nameof(IsGridArrangeCommandEnabled));
        }

        #endregion // Command Methods
    }
}
