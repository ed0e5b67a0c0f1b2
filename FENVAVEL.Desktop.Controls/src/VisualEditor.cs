/*
 * Hosts a zoomable, scrollable editing surface as a ListBox whose items are IVisualizedRectangle
 * layers from an IVisualEditorDataSource, and lets the user marquee-select, move, resize and pan
 * them with grid, layer and output-bounds snapping. Setting VisualSource hooks the source and each
 * layer, builds ghost copies, sets ItemsSource and fits the content; from then on Zoom and the two
 * scroll bars drive the source's Scale and LocationOffset, with the scroll bars holding the
 * negated on-screen offset. A move runs from an item's MoveItemStarted through DragDelta to
 * MoveItemEnded, and a resize runs from the marquee's ResizeStarted through ResizeDragDelta to
 * ResizeEnded; the start call records _manipulationStartSelectionBounds, which the ghosts and the
 * end step measure from. SelectionBounds is kept in canvas units and mirrored in screen pixels as
 * InterpretedSelectionBounds for the marquee, and the real layers receive new bounds only at the
 * end of a valid move or resize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using FENVAVEL.Desktop.Controls.Syrovio.Resources;
using FENVAVEL.Desktop.Controls.Objects;
using FENVAVEL.Desktop.Extensions;
using FENVAVEL.Desktop.Helpers;
using Brushes = System.Windows.Media.Brushes;
using Cursor = System.Windows.Input.Cursor;
using Image = System.Windows.Controls.Image;
using Point = System.Windows.Point;
using RadContextMenu = Telerik.Windows.Controls.RadContextMenu;
using Rectangle = System.Windows.Shapes.Rectangle;
using Size = System.Windows.Size;

namespace FENVAVEL.Desktop.Controls
{
    /// <summary>
    /// The named parts are fetched in OnApplyTemplate with GetChildControl, which gives null for a
    /// part that is absent from the template or of another type; the context menu part is fetched
    /// the same way by its own name constant.
    /// </summary>
    [TemplatePart(Name = PART_ManipulationMarquee, Type = typeof (ManipulationMarquee))]
    [TemplatePart(Name = PART_SelectionMarquee, Type = typeof (Rectangle))]
    [TemplatePart(Name = PART_GridPaperBelow, Type = typeof (GridPaper))]
    [TemplatePart(Name = PART_GridPaperAbove, Type = typeof (GridPaper))]
    [TemplatePart(Name = PART_OutputGridBelow, Type = typeof (OutputGrid))]
    [TemplatePart(Name = PART_OutputGridAbove, Type = typeof (OutputGrid))]
    [TemplatePart(Name = PART_BackgroundImage, Type = typeof (Image))]
    [TemplatePart(Name = PART_VerticalScroll, Type = typeof (ScrollBar))]
    [TemplatePart(Name = PART_HorizontalScroll, Type = typeof (ScrollBar))]
    [TemplatePart(Name = PART_RootLayout, Type = typeof (Grid))]
    [TemplatePart(Name = PART_PixelSpaceItemsControl, Type = typeof (Grid))]
    [ExcludeFromCodeCoverage]
    public class VisualEditor : ListBox
    {
        /// <summary>
        /// These strings must match the x:Name values inside the control template, because
        /// Template.FindName looks the parts up by exact name.
        /// </summary>
        private const string PART_GridPaperBelow = "PART_GridPaperBelow";
        private const string PART_GridPaperAbove = "PART_GridPaperAbove";
        private const string PART_ManipulationMarquee = "PART_ManipulationMarquee";
        private const string PART_SelectionMarquee = "PART_SelectionMarquee";
        private const string PART_OutputGridBelow = "PART_OutputGridBelow";
        private const string PART_OutputGridAbove = "PART_OutputGridAbove";
        private const string PART_BackgroundImage = "PART_BackgroundImage";
        private const string PART_VerticalScroll = "PART_VerticalScroll";
        private const string PART_HorizontalScroll = "PART_HorizontalScroll";
        private const string PART_RootLayout = "PART_RootLayout";
        private const string PART_PixelSpaceItemsControl = "PART_PixelSpaceItemsControl";
        private const string PART_ContextMenu = "PART_ContextMenu";

        /// <summary>
        /// The zoom range applied by CoerceZoom.
        /// </summary>
        private const double MinZoom = 0.01f;
        private const double MaxZoom = 5;
        /// <summary>
        /// Zoom step per unit of wheel delta: the low step applies while Zoom is 0.8 or less and
        /// the high step above it, so the zoom changes more slowly when the view is zoomed far out.
        /// </summary>
        private const double MouseWheelLowZoomIncrement = 0.00009;
        private const double MouseWheelHighZoomIncrement = 0.0005;
        /// <summary>
        /// Added to the area's width and height, in canvas units, before ZoomAreaToWindow divides
        /// the viewport size by them, which leaves room around the fitted area.
        /// </summary>
        private const double FitCenterSpacing = 200;
        /// <summary>
        /// Largest layer width or height a right or bottom resize may produce.
        /// </summary>
        private const double LayerWidthMax = UInt16.MaxValue;
        private const double LayerHeightMax = UInt16.MaxValue;
        /// <summary>
        /// Used two ways: CalculateScrollBarSizesForContent inflates the content by 1.10 of its
        /// size split over both sides, so 1000 pixels become 2100; CoerceZoom scales the canvas by
        /// 1.10 + 1 = 2.1 before testing whether it fits the viewport.
        /// </summary>
        private const double ViewPortPaddingPercentage = 1.10;
        /// <summary>
        /// Width in pixels of the band along each viewport edge in which OnMouseMove scrolls the
        /// view while a move is in progress.
        /// </summary>
        private const double AutoScrollPadding = 15;
        /// <summary>
        /// Scroll-bar value change per mouse-move event inside an edge band; divided by Zoom it is
        /// also the canvas-unit step applied to the selection, so the selection keeps pace with the
        /// scrolled view.
        /// </summary>
        private const double AutoScrollSpeed = 0.2;
        /// <summary>
        /// Arrow-key steps in canvas units: 1 for a plain arrow key, 10 when Shift is held.
        /// </summary>
        private const double WindowBumpSmallIncrement = 1;
        private const double WindowBumpLargeIncrement = 10;
        /// <summary>
        /// Neighbours this far away or more get no distance guide.
        /// </summary>
        private const double DistanceMarkerMinDistance = 500;
        /// <summary>
        /// Default for LayerMinWidth and LayerMinHeight, which RestrictToMinBounds enforces on each
        /// selected layer while a resize is in progress.
        /// </summary>
        private const double MinLayerSize = 64.0;

        /// <summary>
        /// Built once from embedded cursor bytes and shared by all instances; the open hand shows
        /// while panning is on, and the closed hand while the left button is dragging the view.
        /// </summary>
        private static readonly Cursor CursorHand = new Cursor(new MemoryStream(FileResources.CursorHand));
        private static readonly Cursor CursorHandDrag = new Cursor(new MemoryStream(FileResources.CursorHandDrag));

        //Alignment Grid
        public static readonly DependencyProperty AlignmentGridCellSizeProperty;
        public static readonly DependencyProperty AreOutputBoundsVisibleProperty;
        public static readonly DependencyProperty IsAlignmentGridVisibleProperty;
        /// <summary>
        /// The three snapping switches each add one source of snap candidates in the move and
        /// resize handlers, and all three default to off.
        /// </summary>
        public static readonly DependencyProperty IsAlignmentGridSnappingEnabledProperty;
        public static readonly DependencyProperty IsLayerSnappingEnabledProperty;
        public static readonly DependencyProperty IsOutputBoundsSnappingEnabledProperty;
        public static readonly DependencyProperty IsPanningProperty;
        public static readonly DependencyProperty LastRightClickLocationProperty;
        public static readonly DependencyProperty LayerMinHeightProperty;
        public static readonly DependencyProperty LayerMinWidthProperty;
        public static readonly DependencyProperty MarqueeBoundsProperty;
        public static readonly DependencyProperty OutputBoundsProperty;
        public static readonly DependencyProperty OutputBoundsDisplayProperty;
        /// <summary>
        /// Changing this runs OnVisualSourceChanged, which moves the event handlers to the new
        /// source, rebuilds the ghosts, replaces ItemsSource and fits the content to the window.
        /// </summary>
        public static readonly DependencyProperty VisualSourceProperty;
        public static readonly DependencyProperty SelectedRectanglesProperty;
        public static readonly DependencyProperty SelectionBoundsProperty;
        public static readonly DependencyProperty SnappingDistanceProperty;
        public static readonly DependencyProperty ZoomProperty;
        public static readonly DependencyProperty IsSelectionEnabledProperty;
        public static readonly DependencyProperty SnappingHorizontalOffsetProperty;

        /// <summary>
        /// True between a left-button press inside the root layout and its release; OnMouseMove
        /// then stretches MarqueeBounds from _marqueePoint, which is in root-layout coordinates.
        /// </summary>
        private bool _marqueeMode;
        private Point _marqueePoint;

        /// <summary>
        /// Set while Layer_PropertyChanged clears IsReferenceObject on the other layers, so the
        /// property changes that loop causes do not start the same loop again.
        /// </summary>
        private bool _isReferenceObjectBeingSet;

        //Movement
        private double _horizontalMovementRemainder;
        /// <summary>
        /// Fractional canvas units carried from one drag event to the next so that only whole units
        /// move the selection; both are reset to 0 when the move ends.
        /// </summary>
        private double _verticalMovementRemainder;
        /// <summary>
        /// True from StartMovement until EndMovement or an invalid move end. While set,
        /// Layer_PropertyChanged does not rebuild the selection, the scroll handlers shift the
        /// start bounds instead of rebuilding, OnMouseMove auto-scrolls at the viewport edges, and
        /// Space does not turn panning on.
        /// </summary>
        private bool _isMoving;

        //Snapping
        protected Rect _manipulationStartSelectionBounds;
        /// <summary>
        /// Means different things per gesture: during a move it is the raw drag distance still to
        /// be absorbed before the selection leaves a snap; during a resize it is the raw delta
        /// minus the snapped delta, added back once it exceeds SnappingDistance. Both offsets are
        /// zeroed when a gesture ends.
        /// </summary>
        private double _snapXOffset;
        private double _snapYOffset;

        //Resize
        private double _horizontalResizeRemainder;
        private double _verticalResizeRemainder;
        /// <summary>
        /// Width divided by height of the selection when the resize started; ConstrainToAspectRatio
        /// derives one axis from the other with it, and ResizeEnded resets it to 0.
        /// </summary>
        private double _resizeAspectRatio;
        /// <summary>
        /// Chooses the driven axis for corner handles in ConstrainToAspectRatio: false derives the
        /// height from the width, true derives the width from the height. It keeps its value
        /// between events and between resizes until a pointer crossing changes it.
        /// </summary>
        private bool _constrainWidth;
        /// <summary>
        /// True from StartResize until the resize ends; while set, Layer_PropertyChanged leaves
        /// SelectionBounds to the drag instead of rebuilding it from the layers.
        /// </summary>
        private bool _isResizing;

        //Scroll zoom
        private bool _isScroolZoom;

        //Panning
        private Point _lastMousePosition;

        private Rectangle _selectionMarquee;
        private Image _backgroundImage;
        private GridPaper _gridPaperBelow;
        private GridPaper _gridPaperAbove;
        private OutputGrid _outputGridBelow;
        private OutputGrid _outputGridAbove;
        private ScrollBar _verticalScroll;
        private ScrollBar _horizontalScroll;
        private Grid _rootLayout;
        private ItemsControl _pixelSpaceItemsControl;
        private RadContextMenu _contextMenu;
        /// <summary>
        /// One container per layer id, each holding a copy of its layer marked as a ghost;
        /// CreateGhostItem adds them, RemoveGhostItem drops them, and CreateGhostSelection places
        /// the ones for the selected layers on the ghost canvas.
        /// </summary>
        protected List<VisualEditorItem> _ghostItems;
        /// <summary>
        /// Created on first use by CreateGhostSelection and reused after that, with its children
        /// cleared at the start of each gesture.
        /// </summary>
        protected Canvas _visualCanvas;
        /// <summary>
        /// The frame with resize handles around the selection; its Bounds is set from
        /// InterpretedSelectionBounds, its Content holds the ghost canvas during a gesture, and it
        /// carries the alignment and distance guides.
        /// </summary>
        protected ManipulationMarquee _manipulationMarquee;

        /// <summary>
        /// White or black, picked by DetermineContrastColor from the background image's average
        /// brightness and pushed to the grids and marquees so the guides stand out from the
        /// background.
        /// </summary>
        private SolidColorBrush contrastBrush;
        /// <summary>
        /// The selection in root-layout pixels, from InterpretSelectionBounds;
        /// ConstrainToAspectRatio and SetAlignmentMarkers compare it with pointer and layer
        /// positions on screen.
        /// </summary>
        private Rect interpretedSelectionBounds;
        /// <summary>
        /// Set only while FitAreaToWindow runs, so that OnRenderSizeChanged does not shift the
        /// offset in the middle of a fit.
        /// </summary>
        private bool isAutoFitting;

        /// <summary>
        /// True for an empty selection as well, because All returns true when there are no items.
        /// </summary>
        private bool IsEditable
        {
            // OfType skips selected items that are not IVisualizedRectangle, so such items do not
            // affect the result.
            get { return SelectedItems.OfType<IVisualizedRectangle>().All(v => v.IsEditable); }
        }

        /// <summary>
        /// The setter compares by reference, so assigning the same brush again does not re-apply
        /// it; Brushes.White and Brushes.Black return shared instances, so picking the same colour
        /// twice leaves the parts untouched.
        /// </summary>
        public SolidColorBrush ContrastBrush
        {
            get { return contrastBrush; }
            private set
            {
                if (contrastBrush != value)
                {
                    contrastBrush = value;
                    ApplyContrastColor();
                }
            }
        }

        /// <summary>
        /// Written only by OnSelectionBoundsChanged, so it follows SelectionBounds with the Zoom
        /// and LocationOffset current at that moment; a zoom or scroll refreshes it by reassigning
        /// SelectionBounds.
        /// </summary>
        public Rect InterpretedSelectionBounds
        {
            get { return interpretedSelectionBounds; }
            private set
            {
                if (interpretedSelectionBounds != value)
                    interpretedSelectionBounds = value;
            }
        }

        public bool IsAutoFitting
        {
            get { return isAutoFitting; }
            private set { isAutoFitting = value; }
        }

        /// <summary>
        /// Used as the modulus in SnapToAlignmentGrid; a zero width or height gives NaN remainders,
        /// which fail the comparisons there, so no grid snap happens on that axis.
        /// </summary>
        public Size AlignmentGridCellSize
        {
            get { return (Size)GetValue(AlignmentGridCellSizeProperty); }
            set { SetValue(AlignmentGridCellSizeProperty, value); }
        }

        public bool AreOutputBoundsVisible
        {
            get { return (bool)GetValue(AreOutputBoundsVisibleProperty); }
            set { SetValue(AreOutputBoundsVisibleProperty, value); }
        }

        public bool IsAlignmentGridVisible
        {
            get { return (bool)GetValue(IsAlignmentGridVisibleProperty); }
            set { SetValue(IsAlignmentGridVisibleProperty, value); }
        }

        public bool IsAlignmentGridSnappingEnabled
        {
            get { return (bool)GetValue(IsAlignmentGridSnappingEnabledProperty); }
            set { SetValue(IsAlignmentGridSnappingEnabledProperty, value); }
        }

        public bool IsLayerSnappingEnabled
        {
            get { return (bool)GetValue(IsLayerSnappingEnabledProperty); }
            set { SetValue(IsLayerSnappingEnabledProperty, value); }
        }

        public bool IsOutputBoundsSnappingEnabled
        {
            get { return (bool)GetValue(IsOutputBoundsSnappingEnabledProperty); }
            set { SetValue(IsOutputBoundsSnappingEnabledProperty, value); }
        }

        /// <summary>
        /// Turned on by holding Space or by gaining focus with Space down, and off by releasing
        /// Space or losing focus; while on, a left drag pans the view instead of starting a
        /// marquee.
        /// </summary>
        public bool IsPanning
        {
            get { return (bool)GetValue(IsPanningProperty); }
            set { SetValue(IsPanningProperty, value); }
        }

        /// <summary>
        /// Canvas-unit position of the last context-menu opening, computed by
        /// CalculateContextMenuRightClickLocation and tested against SelectionBounds in
        /// ContextMenu_Opened.
        /// </summary>
        public Point LastRightClickLocation
        {
            get { return (Point)GetValue(LastRightClickLocationProperty); }
            private set { SetValue(LastRightClickLocationProperty, value); }
        }

        public double LayerMinHeight
        {
            get { return (double)GetValue(LayerMinHeightProperty); }
            set { SetValue(LayerMinHeightProperty, value); }
        }

        public double LayerMinWidth
        {
            get { return (double)GetValue(LayerMinWidthProperty); }
            set { SetValue(LayerMinWidthProperty, value); }
        }

        /// <summary>
        /// In root-layout pixels; it is tested against each layer's SimulatedBoundsWithOffset when
        /// the button is released, and is then reset to a zero rectangle at the origin.
        /// </summary>
        public Rect MarqueeBounds
        {
            get { return (Rect)GetValue(MarqueeBoundsProperty); }
            protected set { SetValue(MarqueeBoundsProperty, value); }
        }

        /// <summary>
        /// Shares its identifier with OutputGrid through AddOwner; the rectangles are drawn by both
        /// output grids and serve as snap targets when IsOutputBoundsSnappingEnabled is set.
        /// </summary>
        public IEnumerable<Rect> OutputBounds
        {
            get { return (IEnumerable<Rect>)GetValue(OutputBoundsProperty); }
            set { SetValue(OutputBoundsProperty, value); }
        }

        /// <summary>
        /// Decides which of the below and above copies is shown, for both the output grid and the
        /// alignment grid.
        /// </summary>
        public OverlayGridDisplay OutputBoundsDisplay
        {
            get { return (OverlayGridDisplay)GetValue(OutputBoundsDisplayProperty); }
            set { SetValue(OutputBoundsDisplayProperty, value); }
        }

        public IVisualEditorDataSource VisualSource
        {
            get { return (IVisualEditorDataSource)GetValue(VisualSourceProperty); }
            set { SetValue(VisualSourceProperty, value); }
        }

        /// <summary>
        /// Replaced on each selection change with a Cast over the live SelectedItems, so a binding
        /// sees a new value every time the selection changes.
        /// </summary>
        public IEnumerable<IVisualizedRectangle> SelectedRectangles
        {
            get { return (IEnumerable<IVisualizedRectangle>)GetValue(SelectedRectanglesProperty); }
            set { SetValue(SelectedRectanglesProperty, value); }
        }

        /// <summary>
        /// In canvas units: the union of the selected layers' cropped bounds when rebuilt by
        /// CalculateLayerBounds(true), or the dragged rectangle during a move or resize; Rect.Empty
        /// when nothing is selected.
        /// </summary>
        public Rect SelectionBounds
        {
            get { return (Rect)GetValue(SelectionBoundsProperty); }
            set
            {
                // Assigning an identical Rect would not raise a property change, so the value is
                // first reset to Rect.Empty; this forces OnSelectionBoundsChanged to run again and
                // the marquee to refresh even when the bounds did not move.
                if (value.Equals((Rect)GetValue(SelectionBoundsProperty)))
                    SetValue(SelectionBoundsProperty, Rect.Empty);
                SetValue(SelectionBoundsProperty, value);
            }
        }

        /// <summary>
        /// Defaults to 25 and is coerced to at least 1; it is compared with canvas-unit distances,
        /// so the on-screen snap range shrinks as Zoom drops and grows as Zoom rises.
        /// </summary>
        public double SnappingDistance
        {
            get { return (double)GetValue(SnappingDistanceProperty); }
            set { SetValue(SnappingDistanceProperty, value); }
        }

        /// <summary>
        /// Screen pixels per canvas unit, coerced by CoerceZoom; a change runs OnZoomChanged, which
        /// rescales the source, re-anchors the offset and rebuilds the selection bounds.
        /// </summary>
        public double Zoom
        {
            get { return (double)GetValue(ZoomProperty); }
            set { SetValue(ZoomProperty, value); }
        }

        /// <summary>
        /// Turning it off clears the selection; while it is off, left clicks start no marquee and a
        /// release selects nothing.
        /// </summary>
        public bool IsSelectionEnabled
        {
            get { return (bool)GetValue(IsSelectionEnabledProperty); }
            set { SetValue(IsSelectionEnabledProperty, value); }
        }
        //END: Control Properties

        public int SnappingHorizontalOffset
        {
            // Step size for SnapPointStep and SnapPointStepRight when layer and output edges are
            // collected as horizontal snap targets; 0 leaves the edges unchanged.
            get { return (int)GetValue(SnappingHorizontalOffsetProperty); }
            set { SetValue(SnappingHorizontalOffsetProperty, value); }
        }
        
        public event DependencyPropertyChangedEventHandler AlignmentGridCellSizeChanged;
        public event DependencyPropertyChangedEventHandler AreOutputBoundsVisibleChanged;
        /// <summary>
        /// Move events: started from StartMovement with the selected layers, moving from
        /// OnMouseMove with offset copies, and ended from EndMovement with the moved real layers.
        /// </summary>
        public event EventHandler<LayersChangedEventArgs> LayersMoveStarted;
        public event EventHandler<LayersChangedEventArgs> LayersMoving;
        public event EventHandler<LayersChangedEventArgs> LayersMoveEnded;
        public event EventHandler<LayersChangedEventArgs> LayersRemoved;
        /// <summary>
        /// Resize events: started from StartResize with the selected layers, resizing from
        /// ResizeDragDelta with resized copies, and ended from EndResize with the real layers.
        /// </summary>
        public event EventHandler<LayersChangedEventArgs> LayersResizeStarted;
        public event EventHandler<LayersChangedEventArgs> LayersResizing;
        public event EventHandler<LayersChangedEventArgs> LayersResizeEnded;
        /// <summary>
        /// Raised after each selection change and when a layer becomes the reference object.
        /// </summary>
        public event EventHandler ReferenceLayerUpdated;
        public event DependencyPropertyChangedEventHandler IsAlignmentGridVisibleChanged;
        public event DependencyPropertyChangedEventHandler IsAlignmentGridSnappingEnabledChanged;
        public event DependencyPropertyChangedEventHandler IsLayerSnappingEnabledChanged;
        public event DependencyPropertyChangedEventHandler IsOutputBoundsSnappingEnabledChanged;
        public event DependencyPropertyChangedEventHandler IsPanningChanged;
        public event DependencyPropertyChangedEventHandler LayerMinHeightChanged;
        public event DependencyPropertyChangedEventHandler LayerMinWidthChanged;
        public event DependencyPropertyChangedEventHandler MarqueeBoundsChanged;
        public event DependencyPropertyChangedEventHandler OverlayGridDisplayChanged;
        /// <summary>
        /// Raised from the VisualSource change callback once OnVisualSourceChanged has finished
        /// rewiring the new source.
        /// </summary>
        public event DependencyPropertyChangedEventHandler SimulationDataSourceChanged;
        public event DependencyPropertyChangedEventHandler SelectionBoundsChanged;
        public event DependencyPropertyChangedEventHandler SnappingDistanceChanged;
        public event DependencyPropertyChangedEventHandler ZoomChanged;

        /// <summary>
        /// Registers the dependency properties with their defaults, change callbacks and coercion,
        /// and points the default style key at this type so the theme style for VisualEditor
        /// supplies the template.
        /// </summary>
        static VisualEditor()
        {
            AlignmentGridCellSizeProperty
                = DependencyProperty.Register("AlignmentGridCellSize", typeof(Size), typeof(VisualEditor),
                    new PropertyMetadata(new Size(100, 100)));

            AreOutputBoundsVisibleProperty
                = DependencyProperty.Register("AreOutputBoundsVisible", typeof(bool), typeof(VisualEditor),
                    new PropertyMetadata(true, OnAreOutputBoundsVisiblePropertyChanged));

            IsAlignmentGridVisibleProperty
                = DependencyProperty.Register("IsAlignmentGridVisible", typeof (bool), typeof (VisualEditor),
                    new PropertyMetadata(false, OnIsAlignmentGridVisiblePropertyChanged));

            IsAlignmentGridSnappingEnabledProperty
                = DependencyProperty.Register("IsAlignmentGridSnappingEnabled", typeof(bool), typeof(VisualEditor),
                    new PropertyMetadata(false, OnIsAlignmentGridSnappingEnabledPropertyChanged));

            IsLayerSnappingEnabledProperty
                = DependencyProperty.Register("IsLayerSnappingEnabled", typeof (bool),
                    typeof (VisualEditor), new PropertyMetadata(false, OnIsLayerSnappingEnabledPropertyChanged));

            IsOutputBoundsSnappingEnabledProperty
                = DependencyProperty.Register("IsOutputBoundsSnappingEnabled", typeof(bool), typeof(VisualEditor),
                    new PropertyMetadata(false, OnIsOutputBoundsSnappingEnabledPropertyChanged));

            IsPanningProperty
                = DependencyProperty.Register("IsPanning", typeof (bool), typeof (VisualEditor),
                    new PropertyMetadata(false, OnIsPanningPropertyChanged));

            LastRightClickLocationProperty
                = DependencyProperty.Register("LastRightClickLocation", typeof(Point), typeof(VisualEditor),
                    new UIPropertyMetadata(new Point(0, 0)));

            // Default 64, and CoerceLayerMin turns zero or a negative value into 1.
            LayerMinHeightProperty
                = DependencyProperty.Register("LayerMinHeight", typeof(double), typeof(VisualEditor),
                    new PropertyMetadata(MinLayerSize, OnLayerMinHeightPropertyChanged, CoerceLayerMin));

            LayerMinWidthProperty
                = DependencyProperty.Register("LayerMinWidth", typeof(double), typeof(VisualEditor),
                    new PropertyMetadata(MinLayerSize, OnLayerMinWidthPropertyChanged, CoerceLayerMin));

            MarqueeBoundsProperty
                = DependencyProperty.Register("MarqueeBounds", typeof(Rect), typeof(VisualEditor),
                    new PropertyMetadata(new Rect(0, 0, 0, 0), OnMarqueeBoundsPropertyChanged));

            // AddOwner reuses OutputGrid's property identifier, here with a null default and this
            // control's own change callback.
            OutputBoundsProperty = OutputGrid.OutputBoundsProperty.AddOwner(typeof (VisualEditor),
                new PropertyMetadata(null, OnOutputBoundsPropertyChanged));

            OutputBoundsDisplayProperty
                = DependencyProperty.Register("OutputBoundsDisplay", typeof(OverlayGridDisplay), typeof(VisualEditor),
                    new PropertyMetadata(OverlayGridDisplay.BehindLayers, OnOverlayGridDisplayPropertyChanged));


            VisualSourceProperty = DependencyProperty.Register("VisualSource", typeof (IVisualEditorDataSource),
                typeof (VisualEditor),
                new PropertyMetadata(null, OnVisualSourcePropertyChanged));

            SelectedRectanglesProperty
                = DependencyProperty.Register("SelectedRectangles", typeof (IEnumerable<IVisualizedRectangle>),
                    typeof (VisualEditor), new PropertyMetadata(null));

            SelectionBoundsProperty
                = DependencyProperty.Register("SelectionBounds", typeof(Rect), typeof(VisualEditor),
                    new PropertyMetadata(Rect.Empty, OnSelectionBoundsPropertyChanged));

            // The default must be a double literal, because a dependency property default has to
            // match the property type exactly; 25 as an int would be rejected at registration.
            SnappingDistanceProperty = DependencyProperty.Register("SnappingDistance", typeof(double), typeof(VisualEditor),
                    new PropertyMetadata(25.0, OnSnappingDistancePropertyChanged, CoerceSnapDistance));

            // Zoom starts at 1, one screen pixel per canvas unit, until a fit or the user changes
            // it.
            ZoomProperty
                = DependencyProperty.Register("Zoom", typeof (double), typeof (VisualEditor),
                    new PropertyMetadata(1.0, OnZoomPropertyChanged, CoerceZoom));

            IsSelectionEnabledProperty
                = DependencyProperty.Register("IsSelectionEnabled", typeof (bool), typeof (VisualEditor),
                    new PropertyMetadata(true, OnIsSelectionEnabledChanged));

            // An int property, so its default is the int 0, which turns the snap steps off.
            SnappingHorizontalOffsetProperty
                = DependencyProperty.Register("SnappingHorizontalOffset", typeof(int), typeof (VisualEditor),
                    new PropertyMetadata(0));

            DefaultStyleKeyProperty.OverrideMetadata(typeof (VisualEditor),
                new FrameworkPropertyMetadata(typeof (VisualEditor)));
        }

        /// <summary>
        /// Multiple selection is required by marquee and Ctrl+click selection; Ctrl+A and Delete
        /// are bound here.
        /// </summary>
        public VisualEditor()
        {
            //Remove focus state visual
            FocusVisualStyle = null;

            _marqueeMode = false;
            _isScroolZoom = false;
            _ghostItems = new List<VisualEditorItem>();

            // The template parts do not exist yet, so ApplyContrastColor finds nothing to update
            // here; OnApplyTemplate computes the colour again once the parts are found.
            ContrastBrush = new SolidColorBrush(Colors.Black);

            SelectionMode = SelectionMode.Multiple;
            AllowDrop = true;

            // Ctrl+A is routed to ApplicationCommands.SelectAll and Delete to
            // ApplicationCommands.Delete; the Delete key itself is also read in OnPreviewKeyDown,
            // which raises LayersRemoved.
            InputBindings.Add(new KeyBinding(ApplicationCommands.SelectAll, new KeyGesture(Key.A, ModifierKeys.Control)));
            InputBindings.Add(new KeyBinding(ApplicationCommands.Delete, new KeyGesture(Key.Delete)));

            // Fitting waits for Loaded so that the root layout can have a real size; before that,
            // ViewPortSize falls back to 800x600.
            Loaded += VisualEditor_Loaded;
        }

        /// <summary>
        /// Moves the selection so its top-left lands on newPosition, as one complete move with
        /// start and end events and no ghosts. For example, bounds at (100, 50) and newPosition
        /// (130, 40) give a delta of (30, -10), which EndMovement applies to each selected layer.
        /// </summary>
        public void MoveSelection(Point newPosition)
        {
            if (SelectedItems.Count > 0)
            {
                Vector delta = newPosition - SelectionBounds.Location;
                StartMovement(false);
                EndMovement(GetMovedSelection(new Point(delta.X, delta.Y)));
            }
        }

        /// <summary>
        /// Sets a new size as one complete resize. The new rectangle keeps the current top-left for
        /// any point; the point only decides which edge ResizeLayers measures each layer's position
        /// from.
        /// </summary>
        public void ResizeSelection(ManipulationPoint point, Size newSize)
        {
            if (SelectedItems.Count > 0)
            {
                StartResize(false);
                EndResize(new Rect(SelectionBounds.Location, newSize), point);
            }
        }

        public virtual void FitAllContentsToWindow()
        {
            FitAreaToWindow(Rect.Empty);
        }

        /// <summary>
        /// An empty areaBounds means fit the whole canvas together with all layers. IsAutoFitting
        /// stops OnRenderSizeChanged from adjusting the offset while the zoom and scroll bars
        /// change here.
        /// </summary>
        public void FitAreaToWindow(Rect areaBounds)
        {
            IsAutoFitting = true;

            // Size.IsEmpty is true only for Size.Empty, so a zero-size simulated canvas still
            // passes this test and reaches the zoom math.
            if (VisualSource != null && !VisualSource.SimulatedCanvasBounds.Size.IsEmpty)
            {
                if (areaBounds.IsEmpty)
                {
                    // For the full fit, the area is the canvas bounds united with all layers'
                    // cropped bounds, so layers lying outside the canvas stay in view after the
                    // fit.
                    Rect layerBounds = CalculateLayerBounds(false);
                    areaBounds = VisualSource.CanvasBounds;
                    areaBounds.Union(layerBounds);
                }

                // The zoom is chosen first because the area is then scaled by it to get the
                // on-screen size that has to be centred.
                ZoomAreaToWindow(areaBounds);

                // From canvas units to screen pixels; for example, a 1000x500 area at zoom 0.5
                // becomes 500x250, and Rect.Scale scales its location as well.
                areaBounds.Scale(Zoom, Zoom);
                // The returned location is the on-screen offset of the canvas origin that centres
                // the area in the viewport.
                Rect offset = CenterContentInViewPort(new Rect(new Point(0, 0), ViewPortSize), areaBounds);

                //Calculating the Min and Max here when Content and ScrollViewPort are sized before setting LocationOffset
                CalculateScrollBarSizesForContent(VisualSource.SimulatedCanvasBounds);
                // The scroll bars clamp Value into their Minimum to Maximum range, so at the range
                // ends the centred offset can be held back.
                SetSimulationLocationOffset(offset.Location);
                // LocationOffset is set directly as well, since ValueChanged does not fire when
                // the scroll value is already equal.
                if (_horizontalScroll != null && _verticalScroll != null)
                    VisualSource.LocationOffset = new Vector(-_horizontalScroll.Value/Zoom, -_verticalScroll.Value/Zoom);
            }

            IsAutoFitting = false;
        }

        /// <summary>
        /// The smaller viewport side decides first; if the other axis then overflows, that axis
        /// decides instead. The 200 added to the area leaves a margin. For example, viewport
        /// 800x600 and area 1000x500: 600/700 = 0.857, then 500 * 0.857 = 428 fits. Zoom is set
        /// again by coercion, so VisualSource.Scale receives the coerced value.
        /// </summary>
        private void ZoomAreaToWindow(Rect areaBounds)
        {
            double newZoom;
            // The shorter viewport side is tried first, and a square viewport takes the height
            // branch; each ratio is floored at MinZoom before CoerceZoom clamps again on
            // assignment.
            if (ViewPortSize.Width < ViewPortSize.Height)
            {
                newZoom = ViewPortSize.Width/(areaBounds.Width + FitCenterSpacing) > MinZoom
                    ? ViewPortSize.Width/(areaBounds.Width + FitCenterSpacing)
                    : MinZoom;
                // If width is large enough but height is not, then use height to zoom.
                if (areaBounds.Height*newZoom > ViewPortSize.Height)
                {
                    newZoom = ViewPortSize.Height/(areaBounds.Height + FitCenterSpacing) > MinZoom
                        ? ViewPortSize.Height/(areaBounds.Height + FitCenterSpacing)
                        : MinZoom;
                }
            }
            else
            {
                newZoom = ViewPortSize.Height/(areaBounds.Height + FitCenterSpacing) > MinZoom
                    ? ViewPortSize.Height/(areaBounds.Height + FitCenterSpacing)
                    : MinZoom;
                // If height is large enough but width is not, then use width to zoom.
                if (areaBounds.Width*newZoom > ViewPortSize.Width)
                {
                    newZoom = ViewPortSize.Width/(areaBounds.Width + FitCenterSpacing) > MinZoom
                        ? ViewPortSize.Width/(areaBounds.Width + FitCenterSpacing)
                        : MinZoom;
                }
            }
            // Assigning Zoom runs CoerceZoom and then OnZoomChanged, which calls ApplyZoom and
            // rebuilds the selection before the next line runs.
            Zoom = newZoom;
            VisualSource.Scale = Zoom;
        }

        /// <summary>
        /// The context-menu position is turned into canvas units by dividing by Scale and flooring,
        /// then shifted by the location offset.
        /// </summary>
        public Point CalculateContextMenuRightClickLocation()
        {
            double zoom = 0;
            double x = 0;
            double y = 0;
            Point rightClickLocation;

            // Scale is read rather than Zoom; ApplyZoom and ZoomAreaToWindow set Scale to the zoom
            // value, so the two normally agree.
            zoom = VisualSource.Scale;
            // Root-layout pixels; for example, x 305 at scale 2 floors to 152, and an offset X of
            // -40 then gives 192 canvas units.
            x = Mouse.GetPosition(_rootLayout).X;
            y = Mouse.GetPosition(_rootLayout).Y;
            rightClickLocation = new Point(Math.Floor(x/zoom), Math.Floor(y/zoom));


            // This a fix because for some odd reason, the WPF context menu moves the mouse down one pixel before it opens when it's clicked on in the child elements of the root layout grid.
            if (Math.Floor(x/zoom) == rightClickLocation.X && Math.Floor(y/zoom) == rightClickLocation.Y)
            {
                rightClickLocation -= VisualSource.LocationOffset;
            }

            return rightClickLocation;
        }

        /// <summary>
        /// Clears IsSelected on all of the source's Rectangles, not only the visible ones, and then
        /// lets the ListBox drop its own selection.
        /// </summary>
        public void ClearSelection()
        {
            if (VisualSource == null) return;

            foreach (IVisualizedRectangle rect in VisualSource.Rectangles)
            {
                rect.IsSelected = false;
            }
            UnselectAll();
        }

        /// <summary>
        /// Pushes ContrastBrush to each part that exists; parts absent from the template are
        /// skipped.
        /// </summary>
        private void ApplyContrastColor()
        {
            if (_gridPaperBelow != null)
                _gridPaperBelow.GridLineBrush = ContrastBrush;
            if (_gridPaperAbove != null)
                _gridPaperAbove.GridLineBrush = ContrastBrush;
            if (_manipulationMarquee != null)
                _manipulationMarquee.BorderBrush = ContrastBrush;
            if (_selectionMarquee != null)
                _selectionMarquee.Stroke = ContrastBrush;
            if (_outputGridBelow != null)
                _outputGridBelow.GridBrush = ContrastBrush;
            if (_outputGridAbove != null)
                _outputGridAbove.GridBrush = ContrastBrush;
        }

        /// <summary>
        /// The alignment grid follows OutputBoundsDisplay as well: behind layers shows the lower
        /// copy, above layers shows the upper copy, and hiding the grid collapses both copies.
        /// </summary>
        private void ApplyIsAlignmentGridVisible()
        {
            if (_gridPaperBelow != null)
            {
                if (IsAlignmentGridVisible)
                {
                    switch (OutputBoundsDisplay)
                    {
                        case OverlayGridDisplay.BehindLayers:
                            _gridPaperBelow.Visibility = Visibility.Visible;
                            break;

                        case OverlayGridDisplay.AboveLayers:
                            _gridPaperBelow.Visibility = Visibility.Collapsed;
                            break;
                    }
                }
                else
                    _gridPaperBelow.Visibility = Visibility.Collapsed;
            }

            if (_gridPaperAbove != null)
            {
                if (IsAlignmentGridVisible)
                {
                    switch (OutputBoundsDisplay)
                    {
                        case OverlayGridDisplay.BehindLayers:
                            _gridPaperAbove.Visibility = Visibility.Collapsed;
                            break;

                        case OverlayGridDisplay.AboveLayers:
                            _gridPaperAbove.Visibility = Visibility.Visible;
                            break;
                    }
                }
                else
                    _gridPaperAbove.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Both output grids get the same rectangles and brush; visibility decides which one is
        /// seen.
        /// </summary>
        private void ApplyOutputBounds()
        {
            if (_outputGridBelow != null)
            {
                _outputGridBelow.OutputBounds = OutputBounds;
                _outputGridBelow.GridBrush = ContrastBrush;
            }
            if (_outputGridAbove != null)
            {
                _outputGridAbove.OutputBounds = OutputBounds;
                _outputGridAbove.GridBrush = ContrastBrush;
            }
        }

        /// <summary>
        /// Nothing changes unless both output grids exist in the template.
        /// </summary>
        private void ApplyOutputBoundsVisibility()
        {
            if (_outputGridBelow != null && _outputGridAbove != null)
            {
                if (AreOutputBoundsVisible)
                {
                    switch (OutputBoundsDisplay)
                    {
                        case OverlayGridDisplay.BehindLayers:
                            _outputGridBelow.Visibility = Visibility.Visible;
                            _outputGridAbove.Visibility = Visibility.Collapsed;
                            break;

                        case OverlayGridDisplay.AboveLayers:
                            _outputGridBelow.Visibility = Visibility.Collapsed;
                            _outputGridAbove.Visibility = Visibility.Visible;
                            break;
                    }
                }
                else
                {
                    _outputGridBelow.Visibility = Visibility.Collapsed;
                    _outputGridAbove.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// A source change, or a change to its rectangles or canvas, refits the view, replacing any
        /// zoom and offset the user had set.
        /// </summary>
        private void ApplyDataSource()
        {
            FitAllContentsToWindow();
        }

        /// <summary>
        /// The zoom anchor is the viewport centre, or the mouse position during a wheel zoom. The
        /// offset is recomputed in screen pixels and the scroll range is rebuilt before the new
        /// offset is applied.
        /// </summary>
        private void ApplyZoom(double oldZoom, double newZoom)
        {
            // The overlays take the new zoom whether or not a source is set.
            if (_gridPaperBelow != null)
                _gridPaperBelow.Zoom = newZoom;
            if (_gridPaperAbove != null)
                _gridPaperAbove.Zoom = newZoom;
            if (_outputGridBelow != null)
                _outputGridBelow.Zoom = newZoom;
            if (_outputGridAbove != null)
                _outputGridAbove.Zoom = newZoom;

            // Re-anchoring the offset needs a source with a simulated canvas; without one only the
            // overlays change.
            if (VisualSource != null && !VisualSource.SimulatedCanvasBounds.Size.IsEmpty)
            {
                //Actually displayed interpretation bounds
                Point zoomPoint = new Point(ViewPortSize.Width/2, ViewPortSize.Height/2);
                // _isScroolZoom is true only inside SimulationDataSourceZoom, so wheel zoom
                // anchors on the pointer while other zoom changes anchor on the viewport centre.
                if (_isScroolZoom && _rootLayout != null)
                    zoomPoint = Mouse.GetPosition(_rootLayout);

                Point currentLocationOffset = VectorExtensions.ToPoint(VisualSource.LocationOffset);
                Size actualCanvasSize = VisualSource.SimulatedCanvasBounds.Size;
                // LocationOffset is stored in canvas units, so it is multiplied by the old zoom to
                // get screen pixels before it is compared with the anchor point.
                currentLocationOffset = currentLocationOffset.Scale(oldZoom, oldZoom);

                // SimulatedCanvasBounds is read before and after this call, and the two sizes are
                // compared.
                VisualSource.Scale = newZoom;

                Vector distanceFromCenter;
                // The sign flip pairs with Math.Abs below. Example, zooming in from 1 to 2 with
                // offset 100, pointer 400 and a canvas going from 1000 to 2000 pixels: distance
                // -300, fraction -0.3, extra 1000, so the new offset is 100 - 300 = -200, and
                // canvas point 300 stays under the pointer at -200 + 300 * 2 = 400. Zooming back
                // out gives distance 600, fraction 0.3, and offset 100 again.
                if (newZoom > oldZoom)
                    distanceFromCenter = currentLocationOffset - zoomPoint;
                else
                    distanceFromCenter = zoomPoint - currentLocationOffset;

                // Dividing by the canvas size at the old zoom turns the distance into a fraction
                // of the canvas; a zero-size canvas gives NaN or infinity here, and
                // SetSimulationLocationOffset skips NaN.
                double widthPercentage = distanceFromCenter.X/actualCanvasSize.Width;
                double heightPercentage = distanceFromCenter.Y/actualCanvasSize.Height;

                //Expected displayed interpretation bounds
                Size expectedCanvasSize = VisualSource.SimulatedCanvasBounds.Size;
                Vector extraPixelSize = new Vector(Math.Abs(actualCanvasSize.Width - expectedCanvasSize.Width),
                    Math.Abs(actualCanvasSize.Height - expectedCanvasSize.Height));

                // Moves the offset by the part of the size change that lies between the canvas
                // origin and the anchor, which keeps the anchor's canvas point at the same spot on
                // screen.
                Point newLocationOffset = new Point(currentLocationOffset.X + extraPixelSize.X*widthPercentage,
                    currentLocationOffset.Y + extraPixelSize.Y*heightPercentage);

                // The range is rebuilt for the new canvas size before the offset is set, because
                // the scroll bars clamp Value into their range.
                CalculateScrollBarSizesForContent(VisualSource.SimulatedCanvasBounds);
                SetSimulationLocationOffset(newLocationOffset);
            }
        }

        /// <summary>
        /// The scroll bars hold the negated offset; their ValueChanged handlers write
        /// LocationOffset back in canvas units. NaN values are skipped so that a division by zero
        /// cannot reach the scroll bars.
        /// </summary>
        private void SetSimulationLocationOffset(Point newLocation)
        {
            // A value equal to the current one raises no ValueChanged, which is why
            // FitAreaToWindow also writes LocationOffset itself after calling this.
            if (_horizontalScroll != null && !double.IsNaN(newLocation.X))
                _horizontalScroll.Value = -newLocation.X;

            if (_verticalScroll != null && !double.IsNaN(newLocation.Y))
                _verticalScroll.Value = -newLocation.Y;
        }

        /// <summary>
        /// The content is inflated by 110% of its size split over both sides, so the user can
        /// scroll past the edges. When the viewport is bigger than the content, minimum equals
        /// maximum and scrolling is locked at the centred position.
        /// </summary>
        protected void CalculateScrollBarSizesForContent(Rect contentBounds)
        {
            // Rect.Empty has negative infinite size, so it is replaced by a zero rectangle at the
            // origin to keep the arithmetic finite.
            if (contentBounds.IsEmpty)
                contentBounds = new Rect();

            Vector marginPadding = new Vector(contentBounds.Width*ViewPortPaddingPercentage,
                contentBounds.Height*ViewPortPaddingPercentage);

            // Inflate adds the amount on each side, so the rectangle grows by the full 110% and
            // its origin moves out by half of it.
            contentBounds.Inflate(marginPadding.X/2, marginPadding.Y/2);

            Size viewPortSize = ViewPortSize;

            if (_horizontalScroll != null)
            {
                // Example: viewport 800 and content X 0, width 1000, inflated to X -550, width
                // 2100, right 1550; centre is -375 + 275 = -100 and range 650, so the offset may
                // run from -750 to 550, and the scroll bar range becomes -550 to 750.
                double center = (viewPortSize.Width - contentBounds.Right)/2 - contentBounds.X/2;
                double scrollRange = Math.Abs(viewPortSize.Width - contentBounds.Width)/2;
                double minimum = center - scrollRange;
                double maximum = center + scrollRange;

                // Example: viewport 800 and content X 0, width 200, inflated to X -110, width 420,
                // right 310; minimum is 245 + 55 = 300, so the 200-pixel content sits at 300 to
                // 500, centred in 800, and cannot be scrolled.
                if (viewPortSize.Width > contentBounds.Width)
                {
                    minimum = (viewPortSize.Width - contentBounds.Right)/2 - contentBounds.X/2;
                    maximum = minimum;
                }

                SetHorizontalScrollBarMinMax(minimum, maximum);
            }

            if (_verticalScroll != null)
            {
                // The vertical range follows the same rules as the horizontal one, using height, Y
                // and Bottom.
                double center = (viewPortSize.Height - contentBounds.Bottom)/2 - contentBounds.Y/2;
                double scrollRange = Math.Abs(viewPortSize.Height - contentBounds.Height)/2;
                double minimum = center - scrollRange;
                double maximum = center + scrollRange;

                if (viewPortSize.Height > contentBounds.Height)
                {
                    minimum = (viewPortSize.Height - contentBounds.Bottom)/2 - contentBounds.Y/2;
                    maximum = minimum;
                }

                SetVerticalScrollBarMinMax(minimum, maximum);
            }
        }

        /// <summary>
        /// The range is negated because scroll values are the negated location offset, so the lower
        /// and upper bounds swap.
        /// </summary>
        private void SetVerticalScrollBarMinMax(double minimum, double maximum)
        {
            // A NaN bound becomes 0, so the scroll bar keeps a finite range.
            _verticalScroll.Minimum = !double.IsNaN(maximum) ? maximum*-1 : 0;
            _verticalScroll.Maximum = !double.IsNaN(minimum) ? minimum*-1 : 0;
        }

        private void SetHorizontalScrollBarMinMax(double minimum, double maximum)
        {
            // Minimum and maximum swap and change sign: an offset range of -750 to 550 becomes a
            // scroll range of -550 to 750.
            _horizontalScroll.Minimum = !double.IsNaN(maximum) ? maximum*-1 : 0;
            _horizontalScroll.Maximum = !double.IsNaN(minimum) ? minimum*-1 : 0;
        }

        /// <summary>
        /// Unites the cropped bounds of the selected layers, or of all items, in canvas units; with
        /// no items it returns Rect.Empty. Each item is cast to IVisualizedRectangle, so the items
        /// must all be layers.
        /// </summary>
        private Rect CalculateLayerBounds(bool selectedOnly)
        {
            Rect contentArea = Rect.Empty;
            IEnumerable items = null;

            if (selectedOnly)
                items = SelectedItems;
            else
                items = Items;

            // With selectedOnly, items come from the ListBox SelectedItems, so the result follows
            // the ListBox selection rather than reading the layers' IsSelected flags.
            foreach (IVisualizedRectangle layer in items)
            {
                Thickness crop = layer.CropValues;
                if (contentArea.IsEmpty)
                    contentArea = layer.Bounds.ApplyCropping(crop);
                else
                    contentArea.Union(layer.Bounds.ApplyCropping(crop));
            }

            return contentArea;
        }

        /// <summary>
        /// Returns the top-left that centres the content; the content's own location is taken away
        /// so that content not at the origin still lands centred.
        /// </summary>
        private Rect CenterContentInViewPort(Rect viewportRect, Rect centerContentBounds)
        {
            // Center contentBounds on ViewPort
            Point topLeft = new Point((viewportRect.Width - centerContentBounds.Width)/2 - viewportRect.X,
                (viewportRect.Height - centerContentBounds.Height)/2 - viewportRect.Y);

            //Calculate offset to account for contentRoot location.
            topLeft -= centerContentBounds.Location.ToVector();

            // Example: viewport 800x600 and content at (50, 20) sized 400x200 give (200, 200)
            // minus (50, 20) = (150, 180), so the content lands at (200, 200), centred.
            return new Rect(topLeft, centerContentBounds.Size);
        }

        #region Manipulation

        /// <summary>
        /// Every selected layer is moved by the same amount the selection moved from its start. The
        /// move-ended event gets the list of the moved layers themselves.
        /// </summary>
        private void EndMovement(Rect newSelectionBounds)
        {
            List<IVisualizedRectangle> movedLayers = new List<IVisualizedRectangle>();
            foreach (IVisualizedRectangle simLayer in SelectedItems)
            {
                // Works on the cropped, visible bounds, and ApplyNewBoundsToLayer adds the crop
                // back. For example, start X 100, new X 130 and a layer at cropped X 120 give 150.
                Rect layerBounds = simLayer.Bounds.ApplyCropping(simLayer.CropValues);
                Rect newBounds = new Rect(layerBounds.X + (newSelectionBounds.X - _manipulationStartSelectionBounds.X), layerBounds.Y + (newSelectionBounds.Y - _manipulationStartSelectionBounds.Y), layerBounds.Width, layerBounds.Height);
                // The layer bounds are written while _isMoving is still true, so
                // Layer_PropertyChanged does not rebuild the selection in the middle of this loop.
                ApplyNewBoundsToLayer(simLayer, newBounds);
                // The real layers are collected and passed to LayersMoveEnded after all of them
                // have their new bounds.
                movedLayers.Add(simLayer);
            }
            SelectionBounds = newSelectionBounds;

            if (LayersMoveEnded != null)
                LayersMoveEnded(this, new LayersChangedEventArgs(movedLayers));

            // Cleared last, after the layers and the selection are updated and the listeners have
            // run.
            _isMoving = false;
        }

        /// <summary>
        /// The scale is a ratio of the start bounds; a zero start width or height gives an infinite
        /// or NaN scale.
        /// </summary>
        private void EndResize(Rect newSelectionBounds, ManipulationPoint point)
        {
            // Example: a start of 200x100 ending at 300x100 gives scale (1.5, 1) and size change
            // (100, 0).
            Vector newScaleValues = new Vector
            {
                X = newSelectionBounds.Width/_manipulationStartSelectionBounds.Width,
                Y = newSelectionBounds.Height/_manipulationStartSelectionBounds.Height
            };

            Vector newSizeValues = new Vector
            {
                X = newSelectionBounds.Width - _manipulationStartSelectionBounds.Width,
                Y = newSelectionBounds.Height - _manipulationStartSelectionBounds.Height
            };

            IEnumerable<IVisualizedRectangle> resizedLayers = SelectedItems.Cast<IVisualizedRectangle>();
            // These are the real layers, unlike the copies passed to LayersResizing during the
            // drag.
            ResizeLayers(resizedLayers, point, newSizeValues, newScaleValues);

            SelectionBounds = newSelectionBounds;

            if (LayersResizeEnded != null)
                LayersResizeEnded(this, new LayersChangedEventArgs(resizedLayers));

            _isResizing = false;
        }

        /// <summary>
        /// Each layer keeps its relative position inside the selection. Its offset from the fixed
        /// (opposite) edge, divided by the start width or height, tells how much of the size change
        /// moves it. Values are rounded up to whole units.
        /// </summary>
        private void ResizeLayers(IEnumerable<IVisualizedRectangle> layersToResize, ManipulationPoint point,
            Vector sizeChange, Vector scaleChange)
        {
            // Each layer is placed from its own cropped bounds, and the result goes through
            // ApplyNewBoundsToLayer, which adds the crop back.
            foreach (IVisualizedRectangle simLayer in layersToResize)
            {
                Vector placeWithinBounds = new Vector();
                Rect layerBounds = simLayer.Bounds.ApplyCropping(simLayer.CropValues);

                switch (point)
                {
                    case ManipulationPoint.Left:
                        // For Left, the reference point is the start right edge, which stays
                        // fixed. The offset is negative, and since sizeChange grows as the left
                        // edge moves out, the layer moves left in proportion.
                        placeWithinBounds = new Vector(layerBounds.Left - _manipulationStartSelectionBounds.Right, 0);
                        break;

                    case ManipulationPoint.Top:
                        placeWithinBounds = new Vector(0, layerBounds.Top - _manipulationStartSelectionBounds.Bottom);
                        break;

                    case ManipulationPoint.Right:
                        // Example for Right: start selection 100 to 300, a layer at 200 and 50
                        // wide, right edge dragged by +100. Offset 100 of 200 gives 200 + 0.5 *
                        // 100 = 250 and width 50 * 1.5 = 75, so the layer keeps covering 50% to
                        // 75% of the new selection 100 to 400.
                        placeWithinBounds = new Vector(layerBounds.Left - _manipulationStartSelectionBounds.Left, 0);
                        break;

                    case ManipulationPoint.Bottom:
                        placeWithinBounds = new Vector(0, layerBounds.Top - _manipulationStartSelectionBounds.Top);
                        break;

                    case ManipulationPoint.TopLeft:
                        // Corner handles combine both axes: the offset is taken from the opposite
                        // corner, which stays fixed during the resize.
                        placeWithinBounds = (layerBounds.TopLeft - _manipulationStartSelectionBounds.BottomRight);
                        break;

                    case ManipulationPoint.TopRight:
                        placeWithinBounds = (layerBounds.TopLeft - _manipulationStartSelectionBounds.BottomLeft);
                        break;

                    case ManipulationPoint.BottomRight:
                        placeWithinBounds = (layerBounds.TopLeft - _manipulationStartSelectionBounds.TopLeft);
                        break;

                    case ManipulationPoint.BottomLeft:
                        placeWithinBounds = (layerBounds.TopLeft - _manipulationStartSelectionBounds.TopRight);
                        break;
                }

                // X and Y move by the layer's fraction of the start size times the size change,
                // while width and height scale by the selection's ratio.
                Rect newBounds = new Rect(
                    layerBounds.X + placeWithinBounds.X/_manipulationStartSelectionBounds.Width*sizeChange.X,
                    layerBounds.Y + placeWithinBounds.Y/_manipulationStartSelectionBounds.Height*sizeChange.Y,
                    layerBounds.Width*scaleChange.X,
                    layerBounds.Height*scaleChange.Y);
                // Math.Ceiling rounds toward positive infinity, so 12.2 becomes 13 and -12.8
                // becomes -12; each size grows by up to one unit.
                newBounds.X = Math.Ceiling(newBounds.X);
                newBounds.Y = Math.Ceiling(newBounds.Y);
                newBounds.Width = Math.Ceiling(newBounds.Width);
                newBounds.Height = Math.Ceiling(newBounds.Height);

                ApplyNewBoundsToLayer(simLayer, newBounds);
            }
        }

        /// <summary>
        /// With corner handles, whichever edge the pointer has crossed decides which axis drives
        /// the other; _constrainWidth keeps its last value while the pointer is inside the bounds,
        /// so the choice holds until a crossing changes it. Edge handles are never constrained.
        /// </summary>
        private Point ConstrainToAspectRatio(Point deltaValues, ManipulationPoint point)
        {
            // Edge handles return the delta unchanged, because both switches below skip them.
            Point constrainedValues = new Point(deltaValues.X, deltaValues.Y);

            //We dont want to decide on which side to constrain at every point, logic on middle points belongs to old values, and for corner points (hot button points), we decide according to hot button value and
            Point mousePosition = Mouse.GetPosition(_rootLayout);
            // The pointer is read in root-layout pixels, the same space as
            // InterpretedSelectionBounds, so the crossing tests below compare like with like.
            switch (point)
            {
                case ManipulationPoint.Left:
                case ManipulationPoint.Top:
                case ManipulationPoint.Right:
                case ManipulationPoint.Bottom:
                    break;

                case ManipulationPoint.TopLeft:
                    // Crossing the top edge makes height the driver; crossing the left edge is
                    // checked second, so when the pointer is past both, width drives.
                    if (mousePosition.Y <= InterpretedSelectionBounds.Top)
                        _constrainWidth = true;
                    if (mousePosition.X <= InterpretedSelectionBounds.Left)
                        _constrainWidth = false;
                    break;

                case ManipulationPoint.TopRight:
                    if (mousePosition.Y <= InterpretedSelectionBounds.Top)
                        _constrainWidth = true;
                    if (mousePosition.X >= InterpretedSelectionBounds.Right)
                        _constrainWidth = false;
                    break;

                case ManipulationPoint.BottomRight:
                    if (mousePosition.Y >= InterpretedSelectionBounds.Bottom)
                        _constrainWidth = true;
                    if (mousePosition.X >= InterpretedSelectionBounds.Right)
                        _constrainWidth = false;
                    break;

                case ManipulationPoint.BottomLeft:
                    if (mousePosition.Y >= InterpretedSelectionBounds.Bottom)
                        _constrainWidth = true;
                    if (mousePosition.X <= InterpretedSelectionBounds.Left)
                        _constrainWidth = false;
                    break;
            }

            if (!_constrainWidth)
            {
                switch (point)
                {
                    case ManipulationPoint.Left:
                    case ManipulationPoint.Top:
                    case ManipulationPoint.Right:
                    case ManipulationPoint.Bottom:
                        break;

                    case ManipulationPoint.TopLeft:
                        // Height is taken from the new width and the start ratio. For example,
                        // start 200x100 (ratio 2) dragged 40 left on TopLeft: new width 240 gives
                        // height 120, so Y = -(160/2 - 100)... with delta.X = -40, (200 - -40)/2 -
                        // 100 = 20, so Y becomes -20 and the top moves up by 20.
                        constrainedValues.Y = -((_manipulationStartSelectionBounds.Width - deltaValues.X)/_resizeAspectRatio - _manipulationStartSelectionBounds.Height);
                        break;

                    case ManipulationPoint.TopRight:
                        constrainedValues.Y = -((_manipulationStartSelectionBounds.Width + deltaValues.X)/_resizeAspectRatio - _manipulationStartSelectionBounds.Height);
                        break;

                    case ManipulationPoint.BottomRight:
                        // Example for BottomRight: start 200x100 (ratio 2) with delta X 40 gives
                        // 240 / 2 - 100 = 20, so the bottom moves down by 20 and the result is
                        // 240x120.
                        constrainedValues.Y = (_manipulationStartSelectionBounds.Width + deltaValues.X)/_resizeAspectRatio - _manipulationStartSelectionBounds.Height;
                        break;

                    case ManipulationPoint.BottomLeft:
                        constrainedValues.Y = (_manipulationStartSelectionBounds.Width - deltaValues.X)/_resizeAspectRatio - _manipulationStartSelectionBounds.Height;
                        break;
                }
            }
            else
            {
                switch (point)
                {
                    case ManipulationPoint.Left:
                    case ManipulationPoint.Top:
                    case ManipulationPoint.Right:
                    case ManipulationPoint.Bottom:
                        break;

                    case ManipulationPoint.TopLeft:
                        constrainedValues.X = -((_manipulationStartSelectionBounds.Height - deltaValues.Y)*_resizeAspectRatio - _manipulationStartSelectionBounds.Width);
                        break;

                    case ManipulationPoint.TopRight:
                        constrainedValues.X = (_manipulationStartSelectionBounds.Height - deltaValues.Y)*_resizeAspectRatio - _manipulationStartSelectionBounds.Width;
                        break;

                    case ManipulationPoint.BottomRight:
                        // Example for BottomRight: start 200x100 (ratio 2) with delta Y 50 gives
                        // 150 * 2 - 200 = 100, so the right edge moves by 100 and the result is
                        // 300x150.
                        constrainedValues.X = (_manipulationStartSelectionBounds.Height + deltaValues.Y)*_resizeAspectRatio - _manipulationStartSelectionBounds.Width;
                        break;

                    case ManipulationPoint.BottomLeft:
                        constrainedValues.X = -((_manipulationStartSelectionBounds.Height + deltaValues.Y)*_resizeAspectRatio - _manipulationStartSelectionBounds.Width);
                        break;
                }
            }

            return constrainedValues;
        }

        /// <summary>
        /// Method to convert Image source to Image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <returns></returns>
        private System.Drawing.Image ConvertImageSourceToImage(ImageSource image)
        {
            MemoryStream memoryStream = new MemoryStream();
            BmpBitmapEncoder encoder = new BmpBitmapEncoder();
            // Only a BitmapSource can be framed; any other ImageSource becomes null here, and
            // BitmapFrame.Create rejects a null source.
            encoder.Frames.Add(BitmapFrame.Create(image as BitmapSource));
            encoder.Save(memoryStream);
            memoryStream.Flush();
            return System.Drawing.Image.FromStream(memoryStream);
        }

        private void RemoveGhostItem(IVisualizedRectangle layer)
        {
            // Matched by layer id, not by reference, because ghosts hold copies; if no ghost
            // matches, nothing happens.
            VisualEditorItem ghostLayer = _ghostItems.FirstOrDefault(x => ((IVisualizedRectangle)x.DataContext).HasSameIdAs(layer));
            if (ghostLayer != null)
            {
                _ghostItems.Remove(ghostLayer);
            }
        }

        /// <summary>
        /// This relies on CreateGhostItem having made a ghost for every selected layer; if one is
        /// missing, FirstOrDefault returns null and the next line throws.
        /// </summary>
        private void UpdateGhostItems()
        {
            foreach (IVisualizedRectangle layer in SelectedItems)
            {
                VisualEditorItem ghostItem = _ghostItems.FirstOrDefault(x => ((IVisualizedRectangle)x.DataContext).HasSameIdAs(layer));
                IVisualizedRectangle ghostLayer = ghostItem.DataContext as IVisualizedRectangle;

                Rect bounds = layer.PixelSpaceClipBounds;
                bounds.Location = (bounds.Location - (SelectionBounds.Location + ghostLayer.Bounds.Location.ToVector())).ToPoint();

                ghostLayer.PixelSpaceClipBounds = bounds;

                // Scale is relative to the start of the gesture: 1 on both axes while moving, and
                // for example 1.5 wide when a 200-wide selection has grown to 300.
                Vector scale = new Vector
                {
                    X = SelectionBounds.Width/_manipulationStartSelectionBounds.Width,
                    Y = SelectionBounds.Height/_manipulationStartSelectionBounds.Height
                };

                // The same arrangement CreateGhostSelection used at the start, now with the
                // current bounds and scale.
                ArrangeGhostItem(SelectionBounds, layer, ghostLayer, scale, false);
            }
        }

        /// <summary>
        /// Averages the brightness of every pixel with GetPixel, one pixel at a time, so large
        /// images are slow. Under 0.5 the guides are white, otherwise black. With no image the
        /// brightness is 0, so the guides are white.
        /// </summary>
        private void DetermineContrastColor()
        {
            float brightness = 0.0f;
            if (_backgroundImage != null && _backgroundImage.Source != null)
            {
                float pixelCounter = 0;
                // The image is encoded to BMP in memory and loaded through System.Drawing so that
                // GetPixel can be used.
                Bitmap backgroundImage = new Bitmap(ConvertImageSourceToImage(_backgroundImage.Source));

                // Each pixel is read once, so the cost grows with width times height; a 1000x1000
                // image means a million GetPixel calls.
                for (int ix = 0; ix < backgroundImage.Width; ix++)
                {
                    for (int iy = 0; iy < backgroundImage.Height; iy++)
                    {
                        // GetBrightness is the HSL lightness of the pixel, from 0 for black to 1
                        // for white.
                        brightness += backgroundImage.GetPixel(ix, iy).GetBrightness();
                        pixelCounter++;
                    }
                }
                // A zero-size image leaves the counter at 0, so this gives NaN; NaN < 0.5 is
                // false, and the guides turn black.
                brightness /= pixelCounter;
            }

            // Exactly 0.5 counts as bright and gives black guides.
            if (brightness < 0.5f)
                ContrastBrush = Brushes.White;
            else
                ContrastBrush = Brushes.Black;
        }

        private T GetChildControl<T>(string partName) where T : DependencyObject
        {
            // The as cast gives null for a part of another type, just as for a part that is
            // absent.
            T part = Template.FindName(partName, this) as T;
            return part;
        }

        private Rect GetMovedSelection(Point deltaValues)
        {
            // Offsets the current SelectionBounds, not the start bounds, so each drag delta adds
            // to the earlier ones; an empty selection stays empty.
            if (SelectionBounds.IsEmpty) return Rect.Empty;

            return new Rect(SelectionBounds.X + deltaValues.X, SelectionBounds.Y + deltaValues.Y, SelectionBounds.Width,
                SelectionBounds.Height);
        }

        private Rect GetResizedSelection(ManipulationPoint point, Point deltaValues)
        {
            double newX = 0;
            double newY = 0;
            double newWidth = 0;
            double newHeight = 0;

            // Each case starts from _manipulationStartSelectionBounds, so deltaValues is read as
            // the change since the resize began. Left and top handles shift the location by the
            // delta and shrink the size by the same amount; for example, Left with start X 100,
            // width 200 and delta -30 gives X 70, width 230.
            switch (point)
            {
                case ManipulationPoint.Left:
                    newX = _manipulationStartSelectionBounds.Left + deltaValues.X;
                    newY = _manipulationStartSelectionBounds.Top;
                    newWidth = _manipulationStartSelectionBounds.Width - deltaValues.X;
                    newHeight = _manipulationStartSelectionBounds.Height;
                    break;

                case ManipulationPoint.TopLeft:
                    newX = _manipulationStartSelectionBounds.Left + deltaValues.X;
                    newY = _manipulationStartSelectionBounds.Top + deltaValues.Y;
                    newWidth = _manipulationStartSelectionBounds.Width - deltaValues.X;
                    newHeight = _manipulationStartSelectionBounds.Height - deltaValues.Y;
                    break;

                case ManipulationPoint.Top:
                    newX = _manipulationStartSelectionBounds.Left;
                    newY = _manipulationStartSelectionBounds.Top + deltaValues.Y;
                    newWidth = _manipulationStartSelectionBounds.Width;
                    newHeight = _manipulationStartSelectionBounds.Height - deltaValues.Y;
                    break;

                case ManipulationPoint.TopRight:
                    newX = _manipulationStartSelectionBounds.Left;
                    newY = _manipulationStartSelectionBounds.Top + deltaValues.Y;
                    newWidth = _manipulationStartSelectionBounds.Width + deltaValues.X;
                    newHeight = _manipulationStartSelectionBounds.Height - deltaValues.Y;
                    break;

                case ManipulationPoint.Right:
                    newX = _manipulationStartSelectionBounds.Left;
                    newY = _manipulationStartSelectionBounds.Top;
                    newWidth = _manipulationStartSelectionBounds.Width + deltaValues.X;
                    newHeight = _manipulationStartSelectionBounds.Height;
                    break;

                case ManipulationPoint.BottomRight:
                    newX = _manipulationStartSelectionBounds.Left;
                    newY = _manipulationStartSelectionBounds.Top;
                    newWidth = _manipulationStartSelectionBounds.Width + deltaValues.X;
                    newHeight = _manipulationStartSelectionBounds.Height + deltaValues.Y;
                    break;

                case ManipulationPoint.Bottom:
                    newX = _manipulationStartSelectionBounds.Left;
                    newY = _manipulationStartSelectionBounds.Top;
                    newWidth = _manipulationStartSelectionBounds.Width;
                    newHeight = _manipulationStartSelectionBounds.Height + deltaValues.Y;
                    break;

                case ManipulationPoint.BottomLeft:
                    newX = _manipulationStartSelectionBounds.Left + deltaValues.X;
                    newY = _manipulationStartSelectionBounds.Top;
                    newWidth = _manipulationStartSelectionBounds.Width - deltaValues.X;
                    newHeight = _manipulationStartSelectionBounds.Height + deltaValues.Y;
                    break;
            }

            // new Rect throws for a negative width or height, which is why the resize handler runs
            // RestrictToMinBounds before this is reached.
            return new Rect(newX, newY, newWidth, newHeight);
        }

        private Rect InterpretSelectionBounds(Rect selectionBounds)
        {
            IVisualEditorDataSource dataSource;

            // The source is read once into a local for both the null test and the arithmetic.
            if (!selectionBounds.IsEmpty && (dataSource = VisualSource) != null)
            {
                // Canvas units to root-layout pixels: add the offset, then multiply by Zoom. For
                // example, X 100 with offset -40 at zoom 2 gives 120.
                return new Rect((selectionBounds.X + dataSource.LocationOffset.X)*Zoom,
                    (selectionBounds.Y + dataSource.LocationOffset.Y)*Zoom,
                    selectionBounds.Width*Zoom,
                    selectionBounds.Height*Zoom);
            }

            // An empty selection or a missing source gives a zero rectangle at the origin rather
            // than Rect.Empty; OnSelectionBoundsChanged hides the marquee in the empty case.
            return new Rect();
        }

        protected virtual void MarqueeSelectItems(Rect marqueeSelection)
        {
            List<IVisualizedRectangle> selectedLayers = new List<IVisualizedRectangle>();
            // Each item is tested, including those already selected, and the resulting list
            // replaces the selection.
            foreach (IVisualizedRectangle layer in Items)
            {
                // MarqueeBounds is in root-layout pixels, so it is tested against each layer's
                // SimulatedBoundsWithOffset; layers that are not editable are left out.
                if (layer.IsEditable && marqueeSelection.IntersectsWith(layer.SimulatedBoundsWithOffset))
                    selectedLayers.Add(layer);
            }
            // SetSelectedItems replaces the whole selection with this list, so a marquee that
            // touches nothing clears the selection.
            SetSelectedItems(selectedLayers);
        }

        /// <summary>
        /// Each selected layer is scaled by the same factor as the selection, so the smallest layer
        /// sets the lower limit on width and height, and the largest layer is held at the UInt16
        /// maximum on the right or bottom side.
        /// </summary>
        private Point RestrictToMinBounds(Point deltaValues, ManipulationPoint point)
        {
            Point newDeltaValues = new Point(deltaValues.X, deltaValues.Y);

            // Each selected layer can only tighten the limits, so after the loop the delta suits
            // the most restrictive layer.
            foreach (IVisualizedRectangle simLayer in SelectedItems)
            {
                double newScaleValue;

                switch (point)
                {
                    case ManipulationPoint.Left:
                    case ManipulationPoint.TopLeft:
                    case ManipulationPoint.BottomLeft:
                        newScaleValue = (_manipulationStartSelectionBounds.Width - deltaValues.X)/
                                        _manipulationStartSelectionBounds.Width;
                        if (simLayer.Bounds.Width*newScaleValue < LayerMinWidth)
                        {
                            // The largest delta at which this layer still reaches LayerMinWidth.
                            // For example, a start width of 400 with a 100-wide layer and a
                            // minimum of 64 gives 400 - 64/100*400 = 144.
                            double maxAmount = _manipulationStartSelectionBounds.Width - LayerMinWidth/simLayer.Bounds.Width*_manipulationStartSelectionBounds.Width;
                            // For left and top handles a positive delta shrinks the selection, so
                            // the delta is capped from above.
                            if (maxAmount < newDeltaValues.X)
                                newDeltaValues.X = maxAmount;
                        }
                        break;

                    case ManipulationPoint.Right:
                    case ManipulationPoint.TopRight:
                    case ManipulationPoint.BottomRight:
                        newScaleValue = (_manipulationStartSelectionBounds.Width + deltaValues.X)/
                                        _manipulationStartSelectionBounds.Width;
                        if (simLayer.Bounds.Width*newScaleValue < LayerMinWidth)
                        {
                            // Right and bottom deltas shrink the selection when negative, so the
                            // limit is a floor. With a start width of 400, a 100-wide layer and a
                            // minimum of 64, it is 64 / 100 * 400 - 400 = -144.
                            double maxAmount = LayerMinWidth/simLayer.Bounds.Width*_manipulationStartSelectionBounds.Width - _manipulationStartSelectionBounds.Width;
                            if (maxAmount > newDeltaValues.X)
                                newDeltaValues.X = maxAmount;
                        }
                        else if (simLayer.Bounds.Width * newScaleValue > LayerWidthMax)
                        {
                            // Upper cap at LayerWidthMax: the same 100-wide layer in a 400-wide
                            // selection allows a delta of 65535 / 100 * 400 - 400 = 261740.
                            double maxAmount = LayerWidthMax / simLayer.Bounds.Width * _manipulationStartSelectionBounds.Width - _manipulationStartSelectionBounds.Width;
                            if (maxAmount < newDeltaValues.X)
                                newDeltaValues.X = maxAmount;
                        }
                        break;
                }

                // The vertical limits are checked separately, so a corner handle can be limited on
                // one axis only.
                switch (point)
                {
                    case ManipulationPoint.Top:
                    case ManipulationPoint.TopLeft:
                    case ManipulationPoint.TopRight:
                        newScaleValue = (_manipulationStartSelectionBounds.Height - deltaValues.Y)/
                                        _manipulationStartSelectionBounds.Height;
                        if (simLayer.Bounds.Height*newScaleValue < LayerMinHeight)
                        {
                            double maxAmount = _manipulationStartSelectionBounds.Height - LayerMinHeight/simLayer.Bounds.Height*_manipulationStartSelectionBounds.Height;
                            if (maxAmount < newDeltaValues.Y)
                                newDeltaValues.Y = maxAmount;
                        }
                        break;

                    case ManipulationPoint.Bottom:
                    case ManipulationPoint.BottomRight:
                    case ManipulationPoint.BottomLeft:
                        newScaleValue = (_manipulationStartSelectionBounds.Height + deltaValues.Y)/
                                        _manipulationStartSelectionBounds.Height;
                        if (simLayer.Bounds.Height*newScaleValue < LayerMinHeight)
                        {
                            double maxAmount = LayerMinHeight / simLayer.Bounds.Height * _manipulationStartSelectionBounds.Height - _manipulationStartSelectionBounds.Height;
                            if (maxAmount > newDeltaValues.Y)
                                newDeltaValues.Y = maxAmount;
                        }
                        else if (simLayer.Bounds.Height * newScaleValue > LayerHeightMax)
                        {
                            double maxAmount = LayerHeightMax / simLayer.Bounds.Height * _manipulationStartSelectionBounds.Height - _manipulationStartSelectionBounds.Height;
                            if (maxAmount < newDeltaValues.Y)
                                newDeltaValues.Y = maxAmount;
                        }
                        break;
                }
            }

            return newDeltaValues;
        }

        /// <summary>
        /// Alignment guides are drawn when a selection edge lies exactly on an edge of an
        /// unselected layer; only exact equality counts, so the snapped whole-number bounds matter.
        /// The longest guide in each direction is kept.
        /// </summary>
        private void SetAlignmentMarkers()
        {
            // Guides from the previous event are removed first; only the ones set below with a
            // positive length are shown.
            _manipulationMarquee.ClearAlignmentMarkers();

            double rightMarkerLength = 0;
            double topRightMarkerLength = 0;

            double leftMarkerLength = 0;
            double topLeftMarkerLength = 0;

            double topMarkerLength = 0;
            double leftTopMarkerLength = 0;

            double bottomMarkerLength = 0;
            double leftBottomMarkerLength = 0;

            // Only unselected layers are guide candidates, since the selected ones move with the
            // selection.
            foreach (IVisualizedRectangle layer in Items)
            {
                // A container is needed for every item; if an item has no generated container,
                // this cast gives null and the next line throws.
                VisualEditorItem item = (VisualEditorItem)ItemContainerGenerator.ContainerFromItem(layer);
                if (!item.IsSelected)
                {
                    // Edges are compared in canvas units, while guide lengths come from
                    // InterpretedSelectionBounds and SimulatedBounds in screen pixels. A matching
                    // layer above gives a length from the selection's bottom to the layer's top,
                    // so the guide spans both rectangles.
                    if (SelectionBounds.Left == layer.Bounds.Right || SelectionBounds.Left == layer.Bounds.Left)
                    {
                        if (layer.Bounds.Y < SelectionBounds.Y)
                        {
                            // Moving up
                            double lengthToTop = InterpretedSelectionBounds.Bottom - layer.SimulatedBounds.Top;
                            if (lengthToTop > topMarkerLength)
                                topMarkerLength = lengthToTop;
                        }
                        else
                        {
                            // Moving down
                            double lengthToBottom = layer.SimulatedBounds.Bottom - InterpretedSelectionBounds.Top;
                            if (lengthToBottom > bottomMarkerLength)
                                bottomMarkerLength = lengthToBottom;
                        }
                    }

                    if (SelectionBounds.Right == layer.Bounds.Left || SelectionBounds.Right == layer.Bounds.Right)
                    {
                        if (layer.Bounds.Y < SelectionBounds.Y)
                        {
                            double lengthToTop = InterpretedSelectionBounds.Bottom - layer.SimulatedBounds.Top;
                            if (lengthToTop > rightMarkerLength)
                                rightMarkerLength = lengthToTop;
                        }
                        else
                        {
                            double lengthToBottom = layer.SimulatedBounds.Bottom - InterpretedSelectionBounds.Top;
                            if (lengthToBottom > topRightMarkerLength)
                                topRightMarkerLength = lengthToBottom;
                        }
                    }

                    if (SelectionBounds.Top == layer.Bounds.Bottom || SelectionBounds.Top == layer.Bounds.Top)
                    {
                        if (layer.Bounds.X < SelectionBounds.X)
                        {
                            double lengthToLeft = InterpretedSelectionBounds.Right - layer.SimulatedBounds.Left;
                            if (lengthToLeft > leftMarkerLength)
                                leftMarkerLength = lengthToLeft;
                        }
                        else
                        {
                            double lengthToRight = layer.SimulatedBounds.Right - InterpretedSelectionBounds.Left;
                            if (lengthToRight > leftTopMarkerLength)
                                leftTopMarkerLength = lengthToRight;
                        }
                    }

                    if (SelectionBounds.Bottom == layer.Bounds.Top || SelectionBounds.Bottom == layer.Bounds.Bottom)
                    {
                        if (layer.Bounds.X < SelectionBounds.X)
                        {
                            double lengthToLeft = InterpretedSelectionBounds.Right - layer.SimulatedBounds.Left;
                            if (lengthToLeft > leftBottomMarkerLength)
                                leftBottomMarkerLength = lengthToLeft;
                        }
                        else
                        {
                            double lengthToRight = layer.SimulatedBounds.Right - InterpretedSelectionBounds.Left;
                            if (lengthToRight > topLeftMarkerLength)
                                topLeftMarkerLength = lengthToRight;
                        }
                    }
                }
            }

            // Each guide gets its own new red brush.
            if (topMarkerLength > 0)
            {
                _manipulationMarquee.BottomLeftHorizontalMarker = new LineMarker
                {
                    Brush = new SolidColorBrush(Colors.Red),
                    Length = topMarkerLength
                };
            }

            if (bottomMarkerLength > 0)
            {
                _manipulationMarquee.TopLeftHorizontalMarker = new LineMarker
                {
                    Brush = new SolidColorBrush(Colors.Red),
                    Length = bottomMarkerLength
                };
            }

            if (rightMarkerLength > 0)
            {
                _manipulationMarquee.BottomRightHorizontalMarker = new LineMarker
                {
                    Brush = new SolidColorBrush(Colors.Red),
                    Length = rightMarkerLength
                };
            }

            if (topRightMarkerLength > 0)
            {
                _manipulationMarquee.TopRightHorizontalMarker = new LineMarker
                {
                    Brush = new SolidColorBrush(Colors.Red),
                    Length = topRightMarkerLength
                };
            }

            if (leftMarkerLength > 0)
            {
                _manipulationMarquee.TopRightVerticalMarker = new LineMarker
                {
                    Brush = new SolidColorBrush(Colors.Red),
                    Length = leftMarkerLength
                };
            }

            if (leftTopMarkerLength > 0)
            {
                _manipulationMarquee.TopLeftVerticalMarker = new LineMarker
                {
                    Brush = new SolidColorBrush(Colors.Red),
                    Length = leftTopMarkerLength
                };
            }

            if (leftBottomMarkerLength > 0)
            {
                _manipulationMarquee.BottomRightVerticalMarker = new LineMarker
                {
                    Brush = new SolidColorBrush(Colors.Red),
                    Length = leftBottomMarkerLength
                };
            }

            if (topLeftMarkerLength > 0)
            {
                _manipulationMarquee.BottomLeftVerticalMarker = new LineMarker
                {
                    Brush = new SolidColorBrush(Colors.Red),
                    Length = topLeftMarkerLength
                };
            }

            _manipulationMarquee.InvalidateVisual();
        }

        /// <summary>
        /// Distance guides run from the selection to the nearest unselected layer on each side that
        /// overlaps on the other axis and is less than 500 units away. The offset moves the guide
        /// onto the neighbour when the selection centre is outside its span.
        /// </summary>
        private void SetDistanceMarkers()
        {
            _manipulationMarquee.ClearDistanceMarkers();

            List<IVisualizedRectangle> leftLayers = new List<IVisualizedRectangle>();
            List<IVisualizedRectangle> topLayers = new List<IVisualizedRectangle>();
            List<IVisualizedRectangle> rightLayers = new List<IVisualizedRectangle>();
            List<IVisualizedRectangle> bottomLayers = new List<IVisualizedRectangle>();

            // Unselected layers are sorted into up to four lists by side; a layer can appear in
            // one horizontal and one vertical list.
            foreach (IVisualizedRectangle layer in Items)
            {
                VisualEditorItem item = (VisualEditorItem)ItemContainerGenerator.ContainerFromItem(layer);
                if (!item.IsSelected)
                {
                    // Gaps in canvas units; a positive gap means the layer lies wholly on that
                    // side, so touching or overlapping layers get no guide.
                    double leftDiff = SelectionBounds.Left - layer.Bounds.Right;
                    double topDiff = SelectionBounds.Top - layer.Bounds.Bottom;
                    double rightDiff = layer.Bounds.Left - SelectionBounds.Right;
                    double bottomDiff = layer.Bounds.Top - SelectionBounds.Bottom;

                    // The three tests cover the selection's top inside the layer, its bottom
                    // inside the layer, and the selection spanning the layer, which together mean
                    // the two overlap vertically.
                    if ((SelectionBounds.Top >= layer.Bounds.Top && SelectionBounds.Top <= layer.Bounds.Bottom) ||
                        (SelectionBounds.Bottom >= layer.Bounds.Top && SelectionBounds.Bottom <= layer.Bounds.Bottom) ||
                        (SelectionBounds.Top <= layer.Bounds.Top && SelectionBounds.Bottom >= layer.Bounds.Bottom))
                    {
                        // DistanceMarkerMinDistance is an exclusive upper limit: a gap of 499
                        // qualifies and 500 does not.
                        if (leftDiff < DistanceMarkerMinDistance && leftDiff > 0)
                            leftLayers.Add(layer);
                        if (rightDiff < DistanceMarkerMinDistance && rightDiff > 0)
                            rightLayers.Add(layer);
                    }

                    if ((SelectionBounds.Left >= layer.Bounds.Left && SelectionBounds.Left <= layer.Bounds.Right) ||
                        (SelectionBounds.Right >= layer.Bounds.Left && SelectionBounds.Right <= layer.Bounds.Right) ||
                        (SelectionBounds.Left <= layer.Bounds.Left && SelectionBounds.Right >= layer.Bounds.Right))
                    {
                        if (topDiff < DistanceMarkerMinDistance && topDiff > 0)
                            topLayers.Add(layer);
                        if (bottomDiff < DistanceMarkerMinDistance && bottomDiff > 0)
                            bottomLayers.Add(layer);
                    }
                }
            }

            if (leftLayers.Count > 0)
            {
                // Ordered by ascending gap, so the nearest left neighbour is chosen. Length and
                // Offset of these guides are in canvas units.
                IVisualizedRectangle layer =
                    leftLayers.OrderBy(x => (SelectionBounds.Left - x.Bounds.Right)).First();
                LineMarker marker = new LineMarker
                {
                    Brush = ContrastBrush,
                    Length = SelectionBounds.Left - layer.Bounds.Right
                };

                // Example: selection top 100 and height 40 give a centre of 120; a layer spanning
                // 150 to 200 lies below it, so the offset is 30 and the guide moves down onto the
                // layer.
                if (SelectionBounds.Top + SelectionBounds.Height/2 < layer.Bounds.Top)
                    marker.Offset = layer.Bounds.Top - (SelectionBounds.Top + SelectionBounds.Height/2);
                else if (SelectionBounds.Top + SelectionBounds.Height/2 > layer.Bounds.Bottom)
                    marker.Offset = layer.Bounds.Bottom - (SelectionBounds.Top + SelectionBounds.Height/2);

                _manipulationMarquee.LeftDistanceMarker = marker;
            }

            if (topLayers.Count > 0)
            {
                // For the top side, too, the smallest gap wins.
                IVisualizedRectangle layer = topLayers.OrderBy(x => (SelectionBounds.Top - x.Bounds.Bottom)).First();
                LineMarker marker = new LineMarker
                {
                    Brush = ContrastBrush,
                    Length = SelectionBounds.Top - layer.Bounds.Bottom
                };

                // The horizontal offset is found the same way as the left guide's vertical one,
                // using the selection's horizontal centre.
                if (SelectionBounds.Left + SelectionBounds.Width/2 < layer.Bounds.Left)
                    marker.Offset = layer.Bounds.Left - (SelectionBounds.Left + SelectionBounds.Width/2);
                else if (SelectionBounds.Left + SelectionBounds.Width/2 > layer.Bounds.Right)
                    marker.Offset = layer.Bounds.Right - (SelectionBounds.Left + SelectionBounds.Width/2);

                _manipulationMarquee.TopDistanceMarker = marker;
            }

            if (rightLayers.Count > 0)
            {
                IVisualizedRectangle layer =
                    rightLayers.OrderBy(x => (SelectionBounds.Right - x.Bounds.Left)).First();
                LineMarker marker = new LineMarker
                {
                    Brush = ContrastBrush,
                    Length = layer.Bounds.Left - SelectionBounds.Right
                };

                if (SelectionBounds.Top + SelectionBounds.Height/2 < layer.Bounds.Top)
                    marker.Offset = (SelectionBounds.Top + SelectionBounds.Height/2) - layer.Bounds.Top;
                else if (SelectionBounds.Top + SelectionBounds.Height/2 > layer.Bounds.Bottom)
                    marker.Offset = (SelectionBounds.Top + SelectionBounds.Height/2) - layer.Bounds.Bottom;

                _manipulationMarquee.RightDistanceMarker = marker;
            }

            if (bottomLayers.Count > 0)
            {
                IVisualizedRectangle layer =
                    bottomLayers.OrderBy(x => (SelectionBounds.Bottom - x.Bounds.Top)).First();
                LineMarker marker = new LineMarker
                {
                    Brush = ContrastBrush,
                    Length = layer.Bounds.Top - SelectionBounds.Bottom
                };

                if (SelectionBounds.Left + SelectionBounds.Width/2 < layer.Bounds.Left)
                    marker.Offset = (SelectionBounds.Left + SelectionBounds.Width/2) - layer.Bounds.Left;
                else if (SelectionBounds.Left + SelectionBounds.Width/2 > layer.Bounds.Right)
                    marker.Offset = (SelectionBounds.Left + SelectionBounds.Width/2) - layer.Bounds.Right;

                _manipulationMarquee.BottomDistanceMarker = marker;
            }
        }

        private void SetItemsCursor(Cursor cursor)
        {
            foreach (IVisualizedRectangle layer in Items)
            {
                // Item containers get the cursor directly, since a cursor set on a child wins over
                // its parent's; the cast expects a generated container for each item.
                VisualEditorItem item = (VisualEditorItem)ItemContainerGenerator.ContainerFromItem(layer);
                item.Cursor = cursor;
            }
        }

        /// <summary>
        /// Bounds stored on the layer include the cropped-away margins; newBounds is the visible
        /// area, so the crop amounts are taken off the location. The width and height here are
        /// increased by the crop.
        /// </summary>
        private void ApplyNewBoundsToLayer(IVisualizedRectangle layer, Rect newBounds)
        {
            // The stored size includes both crop margins on each axis.
            double newWidth = newBounds.Width + (layer.CropValues.Left + layer.CropValues.Right);
            double newHeight = newBounds.Height + (layer.CropValues.Top + layer.CropValues.Bottom);

            // Example: crop left 10, top 5, right 20, bottom 0 and visible bounds (100, 50, 200,
            // 80) give stored bounds (90, 45, 230, 85).
            Rect boundsMinusCropping = new Rect(newBounds.X - layer.CropValues.Left,
                newBounds.Y - layer.CropValues.Top, newWidth, newHeight);

            layer.Bounds = boundsMinusCropping;
        }

        /// <summary>
        /// With a handle, only the edges that handle moves are snapped, to the nearest grid line
        /// within SnappingDistance. When moving, both the leading and the trailing edge are tried,
        /// and the one closer to a grid line wins.
        /// </summary>
        private SnapValues SnapToAlignmentGrid(Point deltaValues, ManipulationPoint? point)
        {
            SnapValues newValues = new SnapValues(deltaValues.X, deltaValues.Y);

            // A handle is passed for a resize and null for a move.
            if (point != null)
            {
                // The remainders come from the edges of the rectangle the delta would produce, so
                // the correction is added to the delta.
                Rect resizedSelectionBounds = GetResizedSelection((ManipulationPoint) point, deltaValues);

                double newXRemainder = 0;
                double newYRemainder = 0;

                switch ((ManipulationPoint) point)
                {
                    case ManipulationPoint.Top:
                        // The % operator on doubles keeps the sign of the dividend, so a negative
                        // coordinate gives a negative remainder; that always passes the <=
                        // SnappingDistance test.
                        newYRemainder = resizedSelectionBounds.Top%AlignmentGridCellSize.Height;
                        break;

                    case ManipulationPoint.Right:
                        newXRemainder = resizedSelectionBounds.Right%AlignmentGridCellSize.Width;
                        break;

                    case ManipulationPoint.Bottom:
                        newYRemainder = resizedSelectionBounds.Bottom%AlignmentGridCellSize.Height;
                        break;

                    case ManipulationPoint.Left:
                        newXRemainder = resizedSelectionBounds.Left%AlignmentGridCellSize.Width;
                        break;

                    case ManipulationPoint.TopLeft:
                        newXRemainder = resizedSelectionBounds.Left%AlignmentGridCellSize.Width;
                        newYRemainder = resizedSelectionBounds.Top%AlignmentGridCellSize.Height;
                        break;

                    case ManipulationPoint.TopRight:
                        newXRemainder = resizedSelectionBounds.Right%AlignmentGridCellSize.Width;
                        newYRemainder = resizedSelectionBounds.Top%AlignmentGridCellSize.Height;
                        break;

                    case ManipulationPoint.BottomRight:
                        newXRemainder = resizedSelectionBounds.Right%AlignmentGridCellSize.Width;
                        newYRemainder = resizedSelectionBounds.Bottom%AlignmentGridCellSize.Height;
                        break;

                    case ManipulationPoint.BottomLeft:
                        newXRemainder = resizedSelectionBounds.Left%AlignmentGridCellSize.Width;
                        newYRemainder = resizedSelectionBounds.Bottom%AlignmentGridCellSize.Height;
                        break;
                }

                // Snaps back when within SnappingDistance past a line and forward when within it
                // short of the next. With cell 100 and distance 25, remainder 20 moves by -20,
                // remainder 80 moves by +20, and remainder 30 leaves the delta alone.
                if (newXRemainder <= SnappingDistance)
                {
                    newValues.X += -newXRemainder;
                }
                else if (newXRemainder >= AlignmentGridCellSize.Width - SnappingDistance)
                {
                    newValues.X += (AlignmentGridCellSize.Width - newXRemainder);
                }

                if (newYRemainder <= SnappingDistance)
                {
                    newValues.Y += -newYRemainder;
                }
                else if (newYRemainder >= AlignmentGridCellSize.Height - SnappingDistance)
                {
                    newValues.Y += (AlignmentGridCellSize.Height - newYRemainder);
                }
            }
            else
            {
                // For a move both the left and right edges may snap, so four distances are
                // measured: each edge to the grid line below it and to the one above it.
                Rect movedSelectionBounds = GetMovedSelection(deltaValues);

                // For example, cell 100, left 430: 30 to the line below and 70 to the line above,
                // so the left edge snaps back by 30 when SnappingDistance is at least 30.
                double newXRemainderRight = movedSelectionBounds.Left%AlignmentGridCellSize.Width;
                double newXRemainderLeft = AlignmentGridCellSize.Width - movedSelectionBounds.Left%AlignmentGridCellSize.Width;
                double newXFlippedRemainderRight = AlignmentGridCellSize.Width - movedSelectionBounds.Right%AlignmentGridCellSize.Width;
                double newXFlippedRemainderLeft = movedSelectionBounds.Right%AlignmentGridCellSize.Width;

                double newXRemainder = 0;
                double newXFlippedRemainder = 0;

                newXRemainder = newXRemainderRight <= newXRemainderLeft
                    ? newXRemainderRight
                    : newXRemainderLeft;
                newXFlippedRemainder = newXFlippedRemainderLeft <= newXFlippedRemainderRight
                    ? newXFlippedRemainderLeft
                    : newXFlippedRemainderRight;

                // Example, cell 100 and distance 25: left 410 and right 595. The left edge is 10
                // from a line and the right edge 5, so the right edge wins and the delta grows by
                // 5 to put it on 600.
                if (newXRemainder <= newXFlippedRemainder)
                {
                    if (newXRemainder <= SnappingDistance)
                    {
                        if (newXRemainderRight <= newXRemainderLeft)
                            newValues.X += -newXRemainder;
                        else
                            newValues.X += newXRemainder;
                    }
                }
                else
                {
                    if (newXFlippedRemainder <= SnappingDistance)
                    {
                        if (newXFlippedRemainderRight <= newXFlippedRemainderLeft)
                            newValues.X += newXFlippedRemainder;
                        else
                            newValues.X += -newXFlippedRemainder;
                    }
                }

                // The vertical pass repeats the horizontal one with the top and bottom edges.
                double newYRemainderDown = (movedSelectionBounds.Top%AlignmentGridCellSize.Height);
                double newYRemainderUp = AlignmentGridCellSize.Height - movedSelectionBounds.Top%AlignmentGridCellSize.Height;
                double newYFlippedRemainderDown = AlignmentGridCellSize.Height - movedSelectionBounds.Bottom%AlignmentGridCellSize.Height;
                double newYFlippedRemainderUp = movedSelectionBounds.Bottom%AlignmentGridCellSize.Height;

                double newYRemainder = 0;
                double newYFlippedRemainder = 0;

                newYRemainder = newYRemainderDown <= newYRemainderUp
                    ? newYRemainderDown
                    : newYRemainderUp;
                newYFlippedRemainder = newYFlippedRemainderUp <= newYFlippedRemainderDown
                    ? newYFlippedRemainderUp
                    : newYFlippedRemainderDown;

                if (newYRemainder <= newYFlippedRemainder)
                {
                    if (newYRemainder <= SnappingDistance)
                    {
                        if (newYRemainderDown <= newYRemainderUp)
                            newValues.Y += -newYRemainder;
                        else
                            newValues.Y += newYRemainder;
                    }
                }
                else
                {
                    if (newYFlippedRemainder <= SnappingDistance)
                    {
                        if (newYFlippedRemainderDown <= newYFlippedRemainderUp)
                            newValues.Y += newYFlippedRemainder;
                        else
                            newValues.Y += -newYFlippedRemainder;
                    }
                }
            }

            return newValues;
        }

        /// <summary>
        /// Collects the edges of other rectangles that lie within SnappingDistance of a selection
        /// edge, then snaps to the candidate closest to the selection centre. It returns an
        /// absolute delta from the start bounds (resize) or from the current bounds (move), not an
        /// added amount.
        /// </summary>
        private SnapValues SnapToBounds(Point deltaValues, ManipulationPoint? point, IEnumerable<Rect> snapBounds)
        {
            // Starts from the raw delta; each axis is replaced only if a candidate edge was found
            // for it.
            SnapValues newValues = new SnapValues(deltaValues.X, deltaValues.Y);

            List<double> possibleXValues = new List<double>();
            List<double> possibleYValues = new List<double>();

            // Candidates are collected across all rectangles before choosing, so the choice does
            // not depend on their order except that ties go to the first found.
            foreach (Rect otherBounds in snapBounds)
            {
                if (point != null)
                {
                    Rect resizedSelectionBounds = GetResizedSelection((ManipulationPoint) point, deltaValues);

                    var rightLeftDiff = Math.Abs(resizedSelectionBounds.Right - otherBounds.Left);
                    var leftLeftDiff = Math.Abs(resizedSelectionBounds.Left - otherBounds.Left);
                    var leftRightDiff = Math.Abs(resizedSelectionBounds.Left - otherBounds.Right);
                    var rightRightDiff = Math.Abs(resizedSelectionBounds.Right - otherBounds.Right);

                    // Left edges of other rectangles pass through SnapPointStep and right edges
                    // through SnapPointStepRight, while vertical edges are used as they are; with
                    // SnappingHorizontalOffset 0 the steps change nothing. Distances use strict <,
                    // so an edge exactly SnappingDistance away is not a candidate.
                    if (rightLeftDiff < SnappingDistance || leftLeftDiff < SnappingDistance)
                        possibleXValues.Add(SnapPointStep(otherBounds.Left, SnappingHorizontalOffset));
                    if (leftRightDiff < SnappingDistance || rightRightDiff < SnappingDistance)
                        possibleXValues.Add(SnapPointStepRight(otherBounds.Right, SnappingHorizontalOffset));
                }
                else
                {
                    Rect movedSelectionBounds = GetMovedSelection(deltaValues);

                    var rightLeftDiff = Math.Abs(movedSelectionBounds.Right - otherBounds.Left);
                    var leftLeftDiff = Math.Abs(movedSelectionBounds.Left - otherBounds.Left);
                    var leftRightDiff = Math.Abs(movedSelectionBounds.Left - otherBounds.Right);
                    var rightRightDiff = Math.Abs(movedSelectionBounds.Right - otherBounds.Right);

                    if (rightLeftDiff < SnappingDistance || leftLeftDiff < SnappingDistance)
                        possibleXValues.Add(SnapPointStep(otherBounds.Left, SnappingHorizontalOffset));
                    if (leftRightDiff < SnappingDistance || rightRightDiff < SnappingDistance)
                        possibleXValues.Add(SnapPointStepRight(otherBounds.Right, SnappingHorizontalOffset));
                }

                if (point != null)
                {
                    Rect resizedSelectionBounds = GetResizedSelection((ManipulationPoint) point, deltaValues);

                    var bottomTopDiff = Math.Abs(resizedSelectionBounds.Bottom - otherBounds.Top);
                    var bottomBottomDiff = Math.Abs(resizedSelectionBounds.Bottom - otherBounds.Bottom);
                    var topBottomDiff = Math.Abs(resizedSelectionBounds.Top - otherBounds.Bottom);
                    var topTopDiff = Math.Abs(resizedSelectionBounds.Top - otherBounds.Top);

                    if (bottomTopDiff < SnappingDistance || topTopDiff < SnappingDistance)
                        possibleYValues.Add(otherBounds.Top);
                    if (topBottomDiff < SnappingDistance || bottomBottomDiff < SnappingDistance)
                        possibleYValues.Add(otherBounds.Bottom);
                }
                else
                {
                    Rect movedSelectionBounds = GetMovedSelection(deltaValues);

                    var bottomTopDiff = Math.Abs(movedSelectionBounds.Bottom - otherBounds.Top);
                    var bottomBottomDiff = Math.Abs(movedSelectionBounds.Bottom - otherBounds.Bottom);
                    var topBottomDiff = Math.Abs(movedSelectionBounds.Top - otherBounds.Bottom);
                    var topTopDiff = Math.Abs(movedSelectionBounds.Top - otherBounds.Top);

                    if (bottomTopDiff < SnappingDistance || topTopDiff < SnappingDistance)
                        possibleYValues.Add(otherBounds.Top);
                    if (topBottomDiff < SnappingDistance || bottomBottomDiff < SnappingDistance)
                        possibleYValues.Add(otherBounds.Bottom);
                }
            }

            // The centre comes from the current SelectionBounds, also during a resize.
            var selectionCenter = new Point(SelectionBounds.X + SelectionBounds.Width/2,
                SelectionBounds.Y + SelectionBounds.Height/2);

            if (possibleXValues.Count > 0)
            {
                // Candidates are ranked by distance to the selection centre, not to the nearest
                // selection edge.
                double xlayerEdge = possibleXValues.OrderBy(x => Math.Abs(x - selectionCenter.X)).First();
                // Example for a Right resize: start 100 to 300, centre 200, candidate 320. As 320
                // is not left of the centre, X = 320 - 300 = 20, which puts the right edge on 320.
                if (point != null)
                {
                    // When the edge lies left of the centre, the left side of the selection is
                    // aligned to it; otherwise the right side is.
                    if (selectionCenter.X > xlayerEdge)
                        newValues.X = xlayerEdge - _manipulationStartSelectionBounds.Left;
                    else
                        newValues.X = xlayerEdge - _manipulationStartSelectionBounds.Right;
                }
                else
                {
                    // Example for a move: selection 100 to 300 and candidate 90, left of the
                    // centre, give X = 90 - 100 = -10, moving the left edge onto 90.
                    if (selectionCenter.X > xlayerEdge)
                        newValues.X = xlayerEdge - SelectionBounds.Left;
                    else
                        newValues.X = xlayerEdge - SelectionBounds.Right;
                }
            }

            if (possibleYValues.Count > 0)
            {
                double ylayerEdge = possibleYValues.OrderBy(y => Math.Abs(y - selectionCenter.Y)).First();
                if (point != null)
                {
                    if (selectionCenter.Y > ylayerEdge)
                        newValues.Y = ylayerEdge - _manipulationStartSelectionBounds.Top;
                    else
                        newValues.Y = ylayerEdge - _manipulationStartSelectionBounds.Bottom;
                }
                else
                {
                    if (selectionCenter.Y > ylayerEdge)
                        newValues.Y = ylayerEdge - SelectionBounds.Top;
                    else
                        newValues.Y = ylayerEdge - SelectionBounds.Bottom;
                }
            }

            return newValues;
        }

        /// <summary>
        /// When stepSize is non-zero the edge is pushed one step outward and then rounded up to a
        /// multiple of the step. For example, right 130 with step 50 gives 180, then 200.
        /// </summary>
        internal static double SnapPointStepRight(double right, int stepSize)
        {
            double snapped = right;
            if (stepSize != 0)
            {
                snapped += stepSize;
                double remainder = snapped % stepSize;
                // % keeps the sign of the dividend, so negative values are not rounded: -130 with
                // step 50 gives -80 and stays there.
                if (remainder > 0)
                    snapped += stepSize - remainder;
            }
            return snapped;
        }

        /// <summary>
        /// Pushes one step inward and rounds down to a multiple of the step. For example, left 130
        /// with step 50 gives 80, then 50. The remainder check only rounds positive values, so
        /// negative coordinates are not rounded.
        /// </summary>
        internal static double SnapPointStep(double left, int stepSize)
        {
            double snapped = left;
            if (stepSize != 0)
            {
                snapped -= stepSize;
                double remainder = snapped % stepSize;
                if (remainder > 0)
                    snapped -= remainder;
            }
            return snapped;
        }

        private void StartMovement(bool showGhost)
        {
            _isMoving = true;
            // Recorded before the ghosts are built, because CreateGhostSelection scales by
            // SelectionBounds over these start bounds.
            _manipulationStartSelectionBounds = SelectionBounds;
            // Programmatic moves and arrow keys pass false and skip the ghost canvas.
            if (showGhost)
                CreateGhostSelection();

            if (LayersMoveStarted != null)
                LayersMoveStarted(this, new LayersChangedEventArgs(SelectedItems.Cast<IVisualizedRectangle>()));
        }

        private void StartResize(bool showGhost)
        {
            _isResizing = true;
            _manipulationStartSelectionBounds = SelectionBounds;
            // Width/Height of the selection at the start of the resize. If the height is 0, the
            // ratio is infinite or NaN.
            _resizeAspectRatio = SelectionBounds.Width/SelectionBounds.Height;
            if (showGhost)
                CreateGhostSelection();

            // Listeners get the selected layers before any change is made.
            if (LayersResizeStarted != null)
                LayersResizeStarted(this, new LayersChangedEventArgs(SelectedItems.Cast<IVisualizedRectangle>()));
        }

        /// <summary>
        /// The ghost is placed relative to the selection origin, since the ghost canvas is the
        /// marquee content, and then translated and scaled by the selection change since the start.
        /// </summary>
        protected void ArrangeGhostItem(Rect selectionBounds, IVisualizedRectangle actualLayer,
            IVisualizedRectangle ghostLayer,
            Vector resizeScale, bool multipleLayers = false)
        {
            Matrix layerMatrix = new Matrix();
            layerMatrix.Translate(
                selectionBounds.X - _manipulationStartSelectionBounds.X,
                selectionBounds.Y - _manipulationStartSelectionBounds.Y);
            // Matrix.Scale applies after the earlier translate, so the translation is scaled as
            // well.
            layerMatrix.Scale(resizeScale.X, resizeScale.Y);

            // The layer's uncropped Bounds, made relative to the current selection origin.
            Rect layerBounds = new Rect(
                actualLayer.Bounds.X - selectionBounds.X,
                actualLayer.Bounds.Y - selectionBounds.Y,
                actualLayer.Bounds.Width,
                actualLayer.Bounds.Height);

            // Keeps the same gap between clip bounds and bounds on the ghost as the real layer
            // has.
            Vector pixelLocationToBoundsDelta = actualLayer.PixelSpaceClipBounds.Location - actualLayer.Bounds.Location;
            ghostLayer.PixelSpaceClipBounds = new Rect(layerBounds.X + pixelLocationToBoundsDelta.X,
                layerBounds.Y + pixelLocationToBoundsDelta.Y,
                actualLayer.PixelSpaceClipBounds.Width,
                actualLayer.PixelSpaceClipBounds.Height);

            // Example: start (100, 100) sized 200x100, now at (120, 100) sized 300x100, scale 1.5.
            // A layer at X 150 is 30 from the current origin; translating by 20 and scaling by 1.5
            // gives 75, which is its 50 from the start origin times 1.5.
            layerBounds.Transform(layerMatrix);
            ghostLayer.Bounds = layerBounds;
        }

        /// <summary>
        /// A ghost container is made only once per layer id; later calls swap in a new copy of the
        /// layer on the existing container.
        /// </summary>
        protected virtual void CreateGhostItem(IVisualizedRectangle layer)
        {
            VisualEditorItem item = null;
            IVisualizedRectangle ghostLayer = null;

            // HasSameIdAs keys the ghosts, so one container serves a layer for as long as it stays
            // in the source.
            if (!_ghostItems.Exists(x => ((IVisualizedRectangle) x.DataContext).HasSameIdAs(layer)))
            {
                item = new VisualEditorItem();
                ghostLayer = layer.Copy();
                ghostLayer.IsGhostLayer = true;
                _ghostItems.Add(item);
            }
            else
            {
                item = _ghostItems.First(x => ((IVisualizedRectangle)x.DataContext).HasSameIdAs(layer));
                // An existing container gets a fresh copy, so the ghost reflects the layer as it
                // is now.
                ghostLayer = layer.Copy();
                ghostLayer.IsGhostLayer = true;
            }

            // The ghost uses the control's item style and template so it looks like a real item;
            // ApplyTemplate builds its visuals before it is placed on the ghost canvas.
            item.Style = this.ItemContainerStyle;
            item.ContentTemplate = this.ItemTemplate;
            item.DataContext = ghostLayer;
            item.Content = ghostLayer;
            item.ApplyTemplate();
        }

        /// <summary>
        /// Ghosts are drawn on a 65% opaque canvas placed as the marquee content; the handlers for
        /// the end of a move or resize set the content back to null.
        /// </summary>
        protected virtual void CreateGhostSelection()
        {
            if (_visualCanvas == null)
                _visualCanvas = new Canvas();
            else
                _visualCanvas.Children.Clear();

            // A Transparent brush, unlike a null background, makes the whole canvas hit-testable.
            _visualCanvas.Background = new SolidColorBrush(Colors.Transparent);
            _visualCanvas.Opacity = 0.65;
            foreach (IVisualizedRectangle layer in SelectedItems)
            {
                // Looks the ghost up by layer id; CreateGhostItem has made one for each layer
                // added through the source or present when the template was applied.
                VisualEditorItem item =
                    _ghostItems.FirstOrDefault(x => ((IVisualizedRectangle) x.DataContext).HasSameIdAs(layer));
                IVisualizedRectangle ghostLayer = item.DataContext as IVisualizedRectangle;
                // CopyFrom refreshes the ghost's state from the live layer before it is arranged.
                ghostLayer.CopyFrom(layer);
                ghostLayer.LocationOffset = new Vector();

                Vector scale = new Vector
                {
                    X = SelectionBounds.Width/_manipulationStartSelectionBounds.Width,
                    Y = SelectionBounds.Height/_manipulationStartSelectionBounds.Height
                };

                ArrangeGhostItem(SelectionBounds, layer, ghostLayer, scale, false);
                // A container placed on this canvas in an earlier gesture was removed by
                // Children.Clear above, so it can be added again.
                _visualCanvas.Children.Add(item);
            }
            _manipulationMarquee.Content = _visualCanvas;
        }

        #endregion

        #region OnPropertyChanged

        protected virtual void OnAlignmentGridCellSizeChanged(Size oldCellSize, Size newCellSize)
        {
        }

        protected virtual void OnAreOutputBoundsVisibleChanged(bool oldValue, bool newValue)
        {
            ApplyOutputBoundsVisibility();
        }

        protected virtual void OnIsAlignmentGridVisibleChanged(bool oldValue, bool newValue)
        {
            ApplyIsAlignmentGridVisible();
        }

        /// <summary>
        /// Hooks like this one are empty for subclasses to override; the static property-changed
        /// callbacks call them before raising the matching public event.
        /// </summary>
        protected virtual void OnIsAlignmentGridSnappingEnabledChanged(bool oldValue, bool newValue)
        {
        }

        protected virtual void OnIsLayerSnappingEnabledChanged(bool oldValue, bool newValue)
        {
        }

        protected virtual void OnIsOutputBoundsSnappingEnabledChanged(bool oldValue, bool newValue)
        {
        }

        /// <summary>
        /// The control and each item container get the cursor; OnMouseLeftButtonDown and
        /// OnMouseLeftButtonUp switch to the closed hand and back while panning stays on.
        /// </summary>
        protected virtual void OnIsPanningChanged(bool oldValue, bool newValue)
        {
            if (newValue)
            {
                Cursor = CursorHand;
                SetItemsCursor(CursorHand);
            }
            else
            {
                Cursor = Cursors.Arrow;
                SetItemsCursor(Cursors.Arrow);
            }
        }

        protected virtual void OnIsSnappingEnabledChanged(bool oldValue, bool newValue)
        {
        }

        protected virtual void OnLayerMinHeightChanged(double oldHeight, double newHeight)
        {
        }

        protected virtual void OnLayerMinWidthChanged(double oldWidth, double newWidth)
        {
        }

        /// <summary>
        /// The selection marquee is placed with Canvas attached properties, which take effect only
        /// when the part sits in a Canvas.
        /// </summary>
        protected virtual void OnMarqueeBoundsChanged(Rect oldMarqueeBounds, Rect newMarqueeBounds)
        {
            if (_selectionMarquee != null)
            {
                Canvas.SetLeft(_selectionMarquee, newMarqueeBounds.Left);
                Canvas.SetTop(_selectionMarquee, newMarqueeBounds.Top);
                _selectionMarquee.Width = newMarqueeBounds.Width;
                _selectionMarquee.Height = newMarqueeBounds.Height;
            }
        }

        protected virtual void OnOutputBoundsChanged(IEnumerable<Rect> oldBounds, IEnumerable<Rect> newBounds)
        {
            ApplyOutputBounds();
        }

        protected virtual void OnOverlayGridDisplayChanged(OverlayGridDisplay oldValue, OverlayGridDisplay newValue)
        {
            // The display position affects both grid types, so both are applied again.
            ApplyOutputBoundsVisibility();
            ApplyIsAlignmentGridVisible();
        }

        /// <summary>
        /// Handlers are moved from the old source to the new one so that layers from a replaced
        /// source no longer reach this control.
        /// </summary>
        protected virtual void OnVisualSourceChanged(IVisualEditorDataSource oldDataSource,
            IVisualEditorDataSource newDataSource)
        {
            // Starts empty; ItemsSource is reassigned only when a new source is set.
            ObservableCollection<IVisualizedRectangle> layers = new ObservableCollection<IVisualizedRectangle>();
            if (oldDataSource != null)
            {
                oldDataSource.PropertyChanged -= DataSource_PropertyChanged;
                oldDataSource.VisibleRectangles.CollectionChanged -= Layers_CollectionChanged;
                
                // Each old layer loses the property handler and its ghost.
                foreach (IVisualizedRectangle layer in oldDataSource.VisibleRectangles)
                {
                    layer.PropertyChanged -= Layer_PropertyChanged;
                    RemoveGhostItem(layer);
                }
            }

            if (newDataSource != null)
            {
                newDataSource.PropertyChanged += DataSource_PropertyChanged;
                newDataSource.VisibleRectangles.CollectionChanged += Layers_CollectionChanged;

                layers = newDataSource.VisibleRectangles;
                foreach (IVisualizedRectangle layer in newDataSource.VisibleRectangles)
                {
                    layer.PropertyChanged += Layer_PropertyChanged;
                    // Ghosts are made before ItemsSource is set, so CreateGhostSelection can find
                    // one for each layer.
                    CreateGhostItem(layer);
                }

                // Only ObservableCollection<IVisualizedRectangle> sources get here;
                // OnItemsSourceChanged throws for any other kind.
                ItemsSource = layers;

                // Fitting here uses the 800x600 fallback if the root layout has not been laid out
                // yet; Loaded fits again once it has.
                ApplyDataSource();
                DetermineContrastColor();
                ApplyContrastColor();
            }
        }

        /// <summary>
        /// The marquee is hidden for an empty selection, or when any selected layer is not
        /// editable.
        /// </summary>
        protected virtual void OnSelectionBoundsChanged(Rect oldSelectionBounds, Rect newSelectionBounds)
        {
             // Depends on the current Zoom and LocationOffset, so OnZoomChanged and the scroll
             // handlers reassign SelectionBounds to refresh it.
             InterpretedSelectionBounds = InterpretSelectionBounds(newSelectionBounds);
             
            if (_manipulationMarquee != null)
                _manipulationMarquee.Bounds = InterpretedSelectionBounds;

            if (_manipulationMarquee != null)
            {
                // IsEditable is true for an empty selection, so emptiness is tested separately.
                if (newSelectionBounds.IsEmpty || !IsEditable)
                    _manipulationMarquee.Visibility = Visibility.Collapsed;
                else
                    _manipulationMarquee.Visibility = Visibility.Visible;
            }
        }

        protected virtual void OnSnappingDistanceChanged(double oldValue, double newValue)
        {
        }

        protected virtual void OnZoomChanged(double oldZoom, double newZoom)
        {
            ApplyZoom(oldZoom, newZoom);
            // The selection bounds are rebuilt after the zoom so the screen-space marquee matches
            // the new scale.
            SelectionBounds = CalculateLayerBounds(true);

            if (_manipulationMarquee != null)
            {
                _manipulationMarquee.Bounds = InterpretedSelectionBounds;
                _manipulationMarquee.Zoom = Zoom;
            }
        }

        protected virtual void OnReferenceLayerUpdated()
        {
            ReferenceLayerUpdated?.Invoke(this, EventArgs.Empty);
        } 

        #endregion

        #region IGhostedPixelSpaceControl Members

        /// <summary>
        /// Minimum layer size must be positive; zero or negative becomes 1.
        /// </summary>
        private static object CoerceLayerMin(DependencyObject dObj, object value)
        {
            if ((double) value <= 0)
            {
                return 1.0;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Snapping distance must be positive; zero or negative becomes 1.
        /// </summary>
        private static object CoerceSnapDistance(DependencyObject dObj, object value)
        {
            if ((double)value <= 0)
            {
                return 1.0;
            }
            else
            {
                return value;
            }
        }

        private static object CoerceSnapValue(DependencyObject dObj, object value)
        {
            if ((double)value <= 0)
            {
                return 1;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// The value is first clamped to [MinZoom, MaxZoom]. While zooming out, once the padded
        /// simulated canvas fits in the viewport, zoom is held at the level where the padded canvas
        /// just fills it, so zooming never goes further out than that.
        /// </summary>
        private static object CoerceZoom(DependencyObject dObj, object value)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            double zoomValue = (double) value;

            // Out-of-range values return at once, before the fit check below.
            if (zoomValue < MinZoom)
            {
                return MinZoom;
            }
            else if (zoomValue > MaxZoom)
            {
                return MaxZoom;
            }

            if (simPSC != null)
            {
                // VisualSource is not checked for null here, so coercion expects a source to be
                // set.
                Rect expectedContentArea = simPSC.VisualSource.SimulatedCanvasBounds;
                Size viewPortSize = simPSC.ViewPortSize;
                // Don't zoom out farther than the point where the expected content area is less than zoom padding percentage of the viewPort.
                expectedContentArea.Scale(ViewPortPaddingPercentage + 1, ViewPortPaddingPercentage + 1);

                // Applies only when zooming out from the current Zoom and the simulated canvas,
                // scaled by 2.1, fits the viewport on both axes.
                if (zoomValue < simPSC.Zoom && viewPortSize.Width >= expectedContentArea.Width &&
                    viewPortSize.Height >= expectedContentArea.Height)
                {
                    Rect actualContentArea = simPSC.VisualSource.CanvasBounds;
                    actualContentArea.Scale(ViewPortPaddingPercentage + 1, ViewPortPaddingPercentage + 1);

                    // Example: viewport 800x600 and canvas bounds 300x200, scaled by 2.1 to
                    // 630x420, give 800 / 630 - 0.001 = 1.2688 and 600 / 420 - 0.001 = 1.4276.
                    double reZoomW = viewPortSize.Width/actualContentArea.Width - 0.001; 
                    // This subtracts a small margin so the result stays just below an exact fit.
                    double reZoomH = viewPortSize.Height/actualContentArea.Height - 0.001; //0.001 is to make sure we can see the scrollbar after zooming.
                    // Taking the smaller ratio keeps both axes inside the viewport; in the example
                    // 1.2688 is returned.
                    return reZoomW < reZoomH ? reZoomW : reZoomH;
                }
            }

            return value;
        }

        /// <summary>
        /// Falls back to 800x600 before layout gives the root a size, so the fit and zoom math
        /// never divides by zero.
        /// </summary>
        public Size ViewPortSize
        {
            get
            {
                if (_rootLayout != null)
                {
                    double width = _rootLayout.ActualWidth;
                    double height = _rootLayout.ActualHeight;
                    if (width <= 0)
                        width = 800;
                    if (height <= 0)
                        height = 600;
                    return new Size(width, height);
                }
                else
                    return new Size(800, 600);
            }
        }

        /// <summary>
        /// Each static callback casts to the control, calls the matching virtual hook with typed
        /// old and new values, and then raises the public event with the raw arguments.
        /// </summary>
        private static void OnAlignmentGridCellSizePropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnAlignmentGridCellSizeChanged((Size) e.OldValue, (Size) e.NewValue);
                if (simPSC.AlignmentGridCellSizeChanged != null)
                    simPSC.AlignmentGridCellSizeChanged(simPSC, e);
            }
        }

        private static void OnAreOutputBoundsVisiblePropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnAreOutputBoundsVisibleChanged((bool) e.OldValue, (bool) e.NewValue);
                if (simPSC.AreOutputBoundsVisibleChanged != null)
                    simPSC.AreOutputBoundsVisibleChanged(simPSC, e);
            }
        }

        private static void OnIsAlignmentGridVisiblePropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnIsAlignmentGridVisibleChanged((bool) e.OldValue, (bool) e.NewValue);
                if (simPSC.IsAlignmentGridVisibleChanged != null)
                    simPSC.IsAlignmentGridVisibleChanged(simPSC, e);
            }
        }

        private static void OnIsAlignmentGridSnappingEnabledPropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnIsAlignmentGridSnappingEnabledChanged((bool) e.OldValue, (bool) e.NewValue);
                if (simPSC.IsAlignmentGridSnappingEnabledChanged != null)
                    simPSC.IsAlignmentGridSnappingEnabledChanged(simPSC, e);
            }
        }

        private static void OnIsLayerSnappingEnabledPropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnIsLayerSnappingEnabledChanged((bool) e.OldValue, (bool) e.NewValue);
                if (simPSC.IsLayerSnappingEnabledChanged != null)
                    simPSC.IsLayerSnappingEnabledChanged(simPSC, e);
            }
        }

        private static void OnIsOutputBoundsSnappingEnabledPropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnIsOutputBoundsSnappingEnabledChanged((bool) e.OldValue, (bool) e.NewValue);
                if (simPSC.IsOutputBoundsSnappingEnabledChanged != null)
                    simPSC.IsOutputBoundsSnappingEnabledChanged(simPSC, e);
            }
        }

        private static void OnIsPanningPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnIsPanningChanged((bool) e.OldValue, (bool) e.NewValue);
                if (simPSC.IsPanningChanged != null)
                    simPSC.IsPanningChanged(simPSC, e);
            }
        }

        private static void OnLayerMinHeightPropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnLayerMinHeightChanged((double) e.OldValue, (double) e.NewValue);
                if (simPSC.LayerMinHeightChanged != null)
                    simPSC.LayerMinHeightChanged(simPSC, e);
            }
        }

        private static void OnLayerMinWidthPropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnLayerMinWidthChanged((double) e.OldValue, (double) e.NewValue);
                if (simPSC.LayerMinWidthChanged != null)
                    simPSC.LayerMinWidthChanged(simPSC, e);
            }
        }

        private static void OnMarqueeBoundsPropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnMarqueeBoundsChanged((Rect) e.OldValue, (Rect) e.NewValue);
                if (simPSC.MarqueeBoundsChanged != null)
                    simPSC.MarqueeBoundsChanged(simPSC, e);
            }
        }

        /// <summary>
        /// Unlike the others, this raises no public event; the change only reaches the output
        /// grids.
        /// </summary>
        private static void OnOutputBoundsPropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnOutputBoundsChanged((IEnumerable<Rect>) e.OldValue, (IEnumerable<Rect>) e.NewValue);
            }
        }

        private static void OnOverlayGridDisplayPropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnOverlayGridDisplayChanged((OverlayGridDisplay) e.OldValue, (OverlayGridDisplay) e.NewValue);
                if (simPSC.OverlayGridDisplayChanged != null)
                    simPSC.OverlayGridDisplayChanged(simPSC, e);
            }
        }

        private static void OnVisualSourcePropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnVisualSourceChanged((IVisualEditorDataSource) e.OldValue, (IVisualEditorDataSource) e.NewValue);
                if (simPSC.SimulationDataSourceChanged != null)
                    simPSC.SimulationDataSourceChanged(simPSC, e);
            }
        }

        private static void OnSelectionBoundsPropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnSelectionBoundsChanged((Rect) e.OldValue, (Rect) e.NewValue);
                if (simPSC.SelectionBoundsChanged != null)
                    simPSC.SelectionBoundsChanged(simPSC, e);
            }
        }

        private static void OnSnappingDistancePropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnSnappingDistanceChanged((double) e.OldValue, (double) e.NewValue);
                if (simPSC.SnappingDistanceChanged != null)
                    simPSC.SnappingDistanceChanged(simPSC, e);
            }
        }

        private static void OnZoomPropertyChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                simPSC.OnZoomChanged((double) e.OldValue, (double) e.NewValue);
                if (simPSC.ZoomChanged != null)
                    simPSC.ZoomChanged(simPSC, e);
            }
        }

        private static void OnIsSelectionEnabledChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            VisualEditor simPSC = dObj as VisualEditor;
            if (simPSC != null)
            {
                // Only turning selection off acts; clearing SelectedItems runs OnSelectionChanged,
                // which resets SelectionBounds.
                if (!(bool)e.NewValue)
                {
                    simPSC.SelectedItems.Clear();
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Fits again once loaded, when the root layout may have its real size.
        /// </summary>
        private void VisualEditor_Loaded(object sender, RoutedEventArgs e)
        {
            FitAllContentsToWindow();
        }

        /// <summary>
        /// A mouse-driven move shows ghosts on the marquee.
        /// </summary>
        private void SimItem_MoveItemStarted(object sender, ItemMoveEventArgs e)
        {
            StartMovement(true);
        }

        private void SimItem_DragDelta(object sender, ItemDraggedEventArgs e)
        {
            // Drag deltas come in screen pixels; dividing by Zoom gives canvas units. The
            // fractional part is carried over to the next event, so only whole units are applied.
            // For example, at Zoom 0.5 a 3-pixel drag is 6 units, and a 1-pixel drag at Zoom 2 is
            // 0.5, which waits until a second event makes it 1.
            double horizontalChange = e.HorizontalChange/Zoom + _horizontalMovementRemainder;
            double verticalChange = e.VerticalChange/Zoom + _verticalMovementRemainder;
            // % keeps the sign, so a change of -2.7 leaves -0.7 as the remainder and moves by -2.
            _horizontalMovementRemainder = horizontalChange%1;
            _verticalMovementRemainder = verticalChange%1;
            horizontalChange -= _horizontalMovementRemainder;
            verticalChange -= _verticalMovementRemainder;
            Point deltaValues = new Point(horizontalChange, verticalChange);

            SnapValues gridValues = new SnapValues();
            SnapValues landmarkValues = new SnapValues();
            SnapValues visualBoundsValues = new SnapValues();

            // Each enabled source computes its snap from the same whole-unit delta; the sources do
            // not feed each other.
            if (IsAlignmentGridSnappingEnabled)
                gridValues = SnapToAlignmentGrid(deltaValues, null);

            // Targets are the bounds of layers whose containers are not selected; the cast expects
            // a container for each item.
            if (IsLayerSnappingEnabled)
                landmarkValues = SnapToBounds(deltaValues, null,
                    Items.OfType<IVisualizedRectangle>()
                        .Where(x => ((VisualEditorItem) (ItemContainerGenerator.ContainerFromItem(x))).IsSelected == false)
                        .Select(x => x.Bounds));

            if (IsOutputBoundsSnappingEnabled)
                visualBoundsValues = SnapToBounds(deltaValues, null, OutputBounds);

            if (gridValues.ValuesChanged || landmarkValues.ValuesChanged || visualBoundsValues.ValuesChanged)
            {
                List<double> xValues = new List<double>();
                // A snap candidate is only taken when it points the same way as the pointer
                // motion, so a snap never pulls the selection against the drag direction.
                if (gridValues.XChanged && Math.Sign(gridValues.X) == Math.Sign(e.HorizontalChange))
                    xValues.Add(gridValues.X);
                if (landmarkValues.XChanged && Math.Sign(landmarkValues.X) == Math.Sign(e.HorizontalChange))
                    xValues.Add(landmarkValues.X);
                if (visualBoundsValues.XChanged && Math.Sign(visualBoundsValues.X) == Math.Sign(e.HorizontalChange))
                    xValues.Add(visualBoundsValues.X);

                double newX = deltaValues.X;
                // The smallest candidate is taken, which is the most negative value when several
                // snap sources compete.
                if (xValues.Count > 0)
                    newX = xValues.OrderBy(x => x).First();

                // While _snapXOffset is non-zero, horizontal movement is held at 0 and the offset
                // is used up by the raw drag distance. The selection stays on the snap edge until
                // the pointer has moved past the snapped amount, then moves freely again.
                if (_snapXOffset == 0)
                    _snapXOffset = Math.Abs(newX) - Math.Abs(deltaValues.X);
                else
                {
                    // Example: a snap to 5 while the raw delta is 2 sets the offset to 3; on the
                    // next events that still report a snap, X stays 0 and the offset drops by each
                    // raw delta until it reaches 0.
                    newX = 0;
                    _snapXOffset -= Math.Abs(deltaValues.X);
                }

                List<double> yValues = new List<double>();
                if (gridValues.YChanged && Math.Sign(gridValues.Y) == Math.Sign(e.VerticalChange))
                    yValues.Add(gridValues.Y);
                if (landmarkValues.YChanged && Math.Sign(landmarkValues.Y) == Math.Sign(e.VerticalChange))
                    yValues.Add(landmarkValues.Y);
                if (visualBoundsValues.YChanged && Math.Sign(visualBoundsValues.Y) == Math.Sign(e.VerticalChange))
                    yValues.Add(visualBoundsValues.Y);

                double newY = deltaValues.Y;
                if (yValues.Count > 0)
                    newY = yValues.OrderBy(y => y).First();

                if (_snapYOffset == 0)
                    _snapYOffset += Math.Abs(newY) - Math.Abs(deltaValues.Y);
                else
                {
                    newY = 0;
                    _snapYOffset -= Math.Abs(deltaValues.Y);
                }

                // The chosen X and Y replace the raw delta.
                deltaValues = new Point(newX, newY);
            }
            else
            {
                // With no snap reported, the raw delta passes through and still uses up any
                // remaining offset.
                _snapXOffset -= Math.Abs(deltaValues.X);
                _snapYOffset -= Math.Abs(deltaValues.Y);
            }

            // The offsets are clamped at zero so that leftover negative values cannot hold the
            // next snap open longer.
            if (_snapXOffset < 0)
                _snapXOffset = 0;
            if (_snapYOffset < 0)
                _snapYOffset = 0;

            // GetMovedSelection adds to the current bounds, so the selection follows the sum of
            // the applied deltas.
            SelectionBounds = GetMovedSelection(deltaValues);
            if (_manipulationMarquee != null)
            {
                // Guides are rebuilt from scratch on each drag event.
                SetAlignmentMarkers();
                SetDistanceMarkers();
            }

            // Ghosts are re-arranged for the new bounds.
            UpdateGhostItems();
        }

        private void SimItem_MoveItemEnded(object sender, ItemMoveEventArgs e)
        {
            if (_manipulationMarquee != null)
            {
                _manipulationMarquee.ClearAlignmentMarkers();
                _manipulationMarquee.ClearDistanceMarkers();
                _manipulationMarquee.Content = null;
                _manipulationMarquee.InvalidateVisual();
            }

            // Snap state is cleared so the next move starts with no held snap.
            _snapXOffset = 0;
            _snapYOffset = 0;

            // An invalid move leaves the layers untouched; the rebuild below then puts the
            // selection back on them.
            if (e.IsValidMove)
                EndMovement(SelectionBounds);
            else
                _isMoving = false;
            _horizontalMovementRemainder = 0;
            _verticalMovementRemainder = 0;
            // Rebuilt from the layers in both cases, so a rejected move leaves the marquee on the
            // layers again.
            SelectionBounds = CalculateLayerBounds(true);
        }

        private void ManipulationMarquee_ResizeStarted(object sender, ResizeEventArgs e)
        {
            // A handle resize shows ghosts on the marquee.
            StartResize(true);
        }

        private void ManipulationMarquee_ResizeDragDelta(object sender, ResizeDeltaEventArgs e)
        {
            double horizontalChange = e.HorizontalChange/Zoom + _horizontalResizeRemainder;
            double verticalChange = e.VerticalChange/Zoom + _verticalResizeRemainder;
            _horizontalResizeRemainder = horizontalChange%1;
            _verticalResizeRemainder = verticalChange%1;
            horizontalChange -= _horizontalResizeRemainder;
            verticalChange -= _verticalResizeRemainder;
            Point deltaValues = new Point(horizontalChange, verticalChange);

            // The min/max limit is applied before snapping so that snapping works on a reachable
            // size, and again afterwards because the snap may have pushed the size back past a
            // limit.
            deltaValues = RestrictToMinBounds(deltaValues, e.Point);

            SnapValues gridValues = new SnapValues();
            SnapValues landmarkValues = new SnapValues();
            SnapValues visualBoundsValues = new SnapValues();

            if (IsAlignmentGridSnappingEnabled)
                gridValues = SnapToAlignmentGrid(deltaValues, e.Point);

            if (IsLayerSnappingEnabled)
                landmarkValues = SnapToBounds(deltaValues, e.Point,
                    Items.OfType<IVisualizedRectangle>()
                        .Where(x => ((VisualEditorItem) (ItemContainerGenerator.ContainerFromItem(x))).IsSelected == false)
                        .Select(x => x.Bounds));

            if (IsOutputBoundsSnappingEnabled)
                visualBoundsValues = SnapToBounds(deltaValues, e.Point, OutputBounds);

            if (gridValues.ValuesChanged || landmarkValues.ValuesChanged || visualBoundsValues.ValuesChanged)
            {
                List<double> xValues = new List<double>();
                // Unlike moving, resize candidates are not filtered by drag direction.
                if (gridValues.XChanged)
                    xValues.Add(gridValues.X);
                if (landmarkValues.XChanged)
                    xValues.Add(landmarkValues.X);
                if (visualBoundsValues.XChanged)
                    xValues.Add(visualBoundsValues.X);

                double newX = deltaValues.X;

                // The smallest candidate is taken here as well.
                if (xValues.Count > 0)
                    newX = xValues.OrderBy(x => x).First();

                // During resize, the offset keeps the difference between the raw delta and the
                // snapped delta. Once that difference grows past SnappingDistance, it is added
                // back so the edge breaks free of the snap.
                _snapXOffset = deltaValues.X - newX;

                List<double> yValues = new List<double>();
                if (gridValues.YChanged)
                    yValues.Add(gridValues.Y);
                if (landmarkValues.YChanged)
                    yValues.Add(landmarkValues.Y);
                if (visualBoundsValues.YChanged)
                    yValues.Add(visualBoundsValues.Y);

                double newY = deltaValues.Y;

                if (yValues.Count > 0)
                    newY = yValues.OrderBy(y => y).First();

                _snapYOffset = deltaValues.Y - newY;

                deltaValues = new Point(newX, newY);
            }

            if (Math.Abs(_snapXOffset) > SnappingDistance)
            {
                // Adding the offset back restores the raw delta; for example, a raw 30 snapped to
                // 0 leaves an offset of 30, and with a distance of 25 the edge jumps back to 30.
                deltaValues.X += _snapXOffset;
                _snapXOffset = 0;
            }

            if (Math.Abs(_snapYOffset) > SnappingDistance)
            {
                deltaValues.Y += _snapYOffset;
                _snapYOffset = 0;
            }

            deltaValues = RestrictToMinBounds(deltaValues, e.Point);

            // The aspect ratio is applied last so the final rectangle keeps the start ratio; this
            // can override the snapped value on the dependent axis.
            deltaValues = ConstrainToAspectRatio(deltaValues, e.Point);
            // The final delta is measured from the start bounds.
            SelectionBounds = GetResizedSelection(e.Point, deltaValues);
            if (_manipulationMarquee != null)
            {
                SetAlignmentMarkers();
                SetDistanceMarkers();
            }

            UpdateGhostItems();
            if (LayersResizing != null)
            {
                // Copies are resized and passed to listeners, so the real layers stay unchanged
                // until ResizeEnded.
                List<IVisualizedRectangle> resizedLayers = SelectedItems.Cast<IVisualizedRectangle>().Select(x => x.Copy()).ToList();
                // The same ratios EndResize uses, computed from the current SelectionBounds.
                Vector scaleValues = new Vector
                {
                    X = SelectionBounds.Width/_manipulationStartSelectionBounds.Width,
                    Y = SelectionBounds.Height/_manipulationStartSelectionBounds.Height
                };

                Vector newSizeValues = new Vector
                {
                    X = SelectionBounds.Width - _manipulationStartSelectionBounds.Width,
                    Y = SelectionBounds.Height - _manipulationStartSelectionBounds.Height
                };

                // The copies go through the same ResizeLayers math that EndResize later applies to
                // the real layers.
                ResizeLayers(resizedLayers, e.Point, newSizeValues, scaleValues);

                LayersResizing(this, new LayersChangedEventArgs(resizedLayers));
            }
        }

        private void ManipulationMarquee_ResizeEnded(object sender, ResizeEventArgs e)
        {
            if (_manipulationMarquee != null)
            {
                _manipulationMarquee.ClearAlignmentMarkers();
                _manipulationMarquee.ClearDistanceMarkers();
                _manipulationMarquee.Content = null;
                _manipulationMarquee.InvalidateVisual();
            }
            _snapXOffset = 0;
            _snapYOffset = 0;
            // The ratio is reset here; StartResize sets it again from the current SelectionBounds
            // before the next resize.
            _resizeAspectRatio = 0;

            // An invalid resize skips EndResize, so the layers keep their bounds and the rebuild
            // below restores the marquee.
            if (e.IsValidResize)
                EndResize(SelectionBounds, e.Point);
            // Remainders are cleared so fractional movement does not carry into the next resize.
            _horizontalResizeRemainder = 0;
            _verticalResizeRemainder = 0;
            SelectionBounds = CalculateLayerBounds(true);
            // Cleared here too, because EndResize does not run for an invalid resize.
            _isResizing = false;
        }

        private void DataSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched as strings; other names are ignored.
            if (e.PropertyName == "Rectangle" || e.PropertyName == "CanvasBounds")
                ApplyDataSource();
            if (e.PropertyName == "BackgroundColor" || e.PropertyName == "Background")
            {
                // A new background recomputes the guide colour and pushes it to the parts.
                DetermineContrastColor();
                ApplyContrastColor();
            }
        }

        private void Layers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled; other actions change nothing here.
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems.Count > 0)
            {
                bool isSelectionChanged = false;
                foreach (IVisualizedRectangle layer in e.OldItems)
                {
                    // If a removed layer was selected, the selection bounds are rebuilt from what
                    // is still selected.
                    if (layer.IsSelected)
                        isSelectionChanged = true;
                    layer.PropertyChanged -= Layer_PropertyChanged;
                    RemoveGhostItem(layer);
                }
                if (isSelectionChanged)
                    SelectionBounds = CalculateLayerBounds(true);
            }

            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems.Count > 0)
            {
                foreach (IVisualizedRectangle layer in e.NewItems)
                {
                    // New layers are hooked and get a ghost, the same as layers present when the
                    // source was set.
                    layer.PropertyChanged += Layer_PropertyChanged;
                    CreateGhostItem(layer);
                }
            }
        }

        private void Layer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IVisualizedRectangle layer = (IVisualizedRectangle) sender;

            // Changes made during our own move or resize are skipped, because SelectionBounds is
            // driven by the drag there.
            if ((e.PropertyName == "Bounds" || e.PropertyName == "CropValues") && !_isMoving && !_isResizing)
            {
                // A bounds change on an unselected layer leaves the selection alone.
                if (layer.IsSelected)
                    SelectionBounds = CalculateLayerBounds(true);
            }

            // Only one layer can be the reference object. The flag stops the clearing loop from
            // firing this handler again for each layer it changes.
            if (e.PropertyName == "IsReferenceObject" && layer.IsReferenceObject && !_isReferenceObjectBeingSet)
            {
                _isReferenceObjectBeingSet = true;
                foreach (IVisualizedRectangle rect in Items)
                {
                    // Compared by reference, so only the layer that raised the event keeps the
                    // flag.
                    if (rect != layer)
                        rect.IsReferenceObject = false;
                }
                _isReferenceObjectBeingSet = false;

                // Listeners hear of the reference change after the other layers are cleared.
                OnReferenceLayerUpdated();
            }
        }

        private void HorizontalScroll_ValueChanged(object sender,
            RoutedPropertyChangedEventArgs<double> e)
        {
            if (_horizontalScroll != null && VisualSource != null)
            {
                // Scroll values are negated screen pixels; for example, a value of 300 at zoom 2
                // gives an offset X of -150, and scrolling from 300 to 320 at zoom 2 shifts the
                // start bounds by -10 during a move.
                VisualSource.LocationOffset = new Vector(-e.NewValue/Zoom, VisualSource.LocationOffset.Y);

                // While moving, the selection is not rebuilt from the layers; the start bounds are
                // shifted instead, so the drag delta stays true while the view scrolls.
                if (!_isMoving)
                    SelectionBounds = CalculateLayerBounds(true);
                else if (!_manipulationStartSelectionBounds.IsEmpty)
                    _manipulationStartSelectionBounds.Offset(new Vector((e.OldValue - e.NewValue)/Zoom, 0));
            }
        }

        private void VerticalScroll_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_verticalScroll != null && VisualSource != null)
            {
                VisualSource.LocationOffset = new Vector(VisualSource.LocationOffset.X, -e.NewValue/Zoom);

                if (!_isMoving)
                    SelectionBounds = CalculateLayerBounds(true);
                else if (!_manipulationStartSelectionBounds.IsEmpty)
                    _manipulationStartSelectionBounds.Offset(new Vector(0, (e.OldValue - e.NewValue)/Zoom));
            }
        }

        private void RootLayout_LayoutUpdated(object sender, EventArgs e)
        {
        }

        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            // Both the location and SelectionBounds are in canvas units, and the 1x1 rectangle is
            // the clicked unit.
            LastRightClickLocation = CalculateContextMenuRightClickLocation();
            // A right-click outside the selection clears the selection, so the menu acts on
            // nothing selected.
            if (!SelectionBounds.IntersectsWith(new Rect(LastRightClickLocation, new Size(1, 1))))
                SelectedItems.Clear();
        }

        #endregion

        #region Base Class Overrides

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            VisualEditorItem itemContainer = element as VisualEditorItem;
            if (itemContainer != null)
            {
                // Removes the handlers added in PrepareContainerForItemOverride, so a released
                // container stops driving moves.
                itemContainer.DragDelta -= SimItem_DragDelta;
                itemContainer.MoveItemStarted -= SimItem_MoveItemStarted;
                itemContainer.MoveItemEnded -= SimItem_MoveItemEnded;
            }
            base.ClearContainerForItemOverride(element, item);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            // Each item gets a VisualEditorItem, whose move events drive the selection; the casts
            // elsewhere rely on this type.
            return new VisualEditorItem();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            VisualEditorItem itemContainer = element as VisualEditorItem;
            if (itemContainer != null)
            {
                // Each container's move events feed the editor; ClearContainerForItemOverride
                // removes the same three.
                itemContainer.DragDelta += SimItem_DragDelta;
                itemContainer.MoveItemStarted += SimItem_MoveItemStarted;
                itemContainer.MoveItemEnded += SimItem_MoveItemEnded;
            }
            base.PrepareContainerForItemOverride(element, item);
        }

        /// <summary>
        /// Template parts are optional; each one is null-checked where it is used. Ghosts are
        /// created for items already present.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _manipulationMarquee = GetChildControl<ManipulationMarquee>(PART_ManipulationMarquee);
            _selectionMarquee = GetChildControl<Rectangle>(PART_SelectionMarquee);
            _gridPaperBelow = GetChildControl<GridPaper>(PART_GridPaperBelow);
            _gridPaperAbove = GetChildControl<GridPaper>(PART_GridPaperAbove);
            _outputGridBelow = GetChildControl<OutputGrid>(PART_OutputGridBelow);
            _outputGridAbove = GetChildControl<OutputGrid>(PART_OutputGridAbove);
            _backgroundImage = GetChildControl<Image>(PART_BackgroundImage);
            _verticalScroll = GetChildControl<ScrollBar>(PART_VerticalScroll);
            _horizontalScroll = GetChildControl<ScrollBar>(PART_HorizontalScroll);
            _rootLayout = GetChildControl<Grid>(PART_RootLayout);
            _pixelSpaceItemsControl = GetChildControl<ItemsControl>(PART_PixelSpaceItemsControl);
            _contextMenu = GetChildControl<RadContextMenu>(PART_ContextMenu);

            if (_rootLayout != null)
            {
                _rootLayout.LayoutUpdated += RootLayout_LayoutUpdated;
            }

            if (_manipulationMarquee != null)
            {
                // The marquee's resize events drive the whole resize gesture.
                _manipulationMarquee.ResizeStarted += ManipulationMarquee_ResizeStarted;
                _manipulationMarquee.ResizeDragDelta += ManipulationMarquee_ResizeDragDelta;
                _manipulationMarquee.ResizeEnded += ManipulationMarquee_ResizeEnded;
            }

            if (_verticalScroll != null)
            {
                _verticalScroll.ValueChanged += VerticalScroll_ValueChanged;
            }

            if (_horizontalScroll != null)
            {
                _horizontalScroll.ValueChanged += HorizontalScroll_ValueChanged;
            }

            if (_contextMenu != null)
            {
                _contextMenu.Opened += ContextMenu_Opened;
            }

            // The contrast is computed before the output grids get their bounds and brush, so they
            // receive the new colour.
            DetermineContrastColor();
            ApplyContrastColor();
            ApplyOutputBounds();
            ApplyOutputBoundsVisibility();
            ApplyIsAlignmentGridVisible();

            // Ghosts are made for items already present when the template arrives.
            foreach (IVisualizedRectangle item in Items)
            {
                CreateGhostItem(item);
            }

            // Focus lets Space, the arrow keys and Delete reach the key handlers.
            Focus();
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            // Only the type is checked; a null ItemsSource also fails this test and throws.
            if (!(newValue is IEnumerable<IVisualizedRectangle>))
                throw new Exception("ItemsSource must be of type IEnumerable<IVisualizedRectangle>.");
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // A plain click starts a fresh marquee selection; Ctrl+click adds to the selection.
            // Clicks at or left of/above the root layout origin start no marquee.
            if ((KeyboardHelper.CheckModifierKeyCombo(ModifierKeys.None) ||
                KeyboardHelper.CheckModifierKeyCombo(ModifierKeys.Control)) && !IsPanning && IsSelectionEnabled)
            {
                // Without modifiers the old selection is dropped first; with Ctrl it is kept until
                // the marquee result replaces it.
                if (KeyboardHelper.CheckModifierKeyCombo(ModifierKeys.None))
                    UnselectAll();
                // Root-layout coordinates; a strictly positive position is needed before a marquee
                // starts.
                if (e.GetPosition(_rootLayout).X > 0 && e.GetPosition(_rootLayout).Y > 0)
                {
                    _marqueeMode = true;
                    _marqueePoint = e.GetPosition(_rootLayout);
                    // Capturing the mouse keeps move and up events arriving while the pointer is
                    // outside the control.
                    if (_selectionMarquee != null && _selectionMarquee.IsEnabled)
                        _selectionMarquee.CaptureMouse();
                }
            }
            // Pressing while panning switches to the closed hand.
            if (IsPanning)
            {
                Cursor = CursorHandDrag;
                SetItemsCursor(CursorHandDrag);
            }
            // The base ListBox handling still runs after the marquee and cursor logic.
            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (_marqueeMode && IsSelectionEnabled)
            {
                // A click without a drag leaves a zero-size marquee, which selects nothing and
                // keeps the earlier UnselectAll.
                if (MarqueeBounds.Width > 0 || MarqueeBounds.Height > 0)
                    MarqueeSelectItems(MarqueeBounds);
                _marqueeMode = false;
                MarqueeBounds = new Rect(0, 0, 0, 0);
                _marqueePoint = new Point();
                if (_selectionMarquee != null && _selectionMarquee.IsEnabled)
                    _selectionMarquee.ReleaseMouseCapture();
            }
            // Releasing the button while panning goes back to the open hand.
            if (IsPanning)
            {
                Cursor = CursorHand;
                SetItemsCursor(CursorHand);
            }
            base.OnMouseLeftButtonUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // While panning, the mouse difference since the last move is added to the on-screen
            // offset; _lastMousePosition is updated at the end of every move so each step uses
            // only that step's difference.
            if (IsPanning && e.LeftButton == MouseButtonState.Pressed)
            {
                if (VisualSource != null)
                {
                    // Positions here are relative to the control. Example: offset X -50 at zoom 2
                    // is -100 pixels; a 30-pixel drag makes it -70, so the scroll value becomes 70
                    // and the handler stores -35 canvas units.
                    Point currentMousePosition = e.GetPosition(this);
                    Vector mouseDiff = currentMousePosition - _lastMousePosition;
                    Vector offset = VisualSource.LocationOffset;
                    //This is the location(actual size) shown in UI
                    offset = offset.Scale(Zoom, Zoom);
                    //Add offset from dragging & update the actual displayed size
                    Vector newLocationOffset = (offset + mouseDiff);
                    // Sent through the scroll bars, which clamp it and write LocationOffset back.
                    SetSimulationLocationOffset(newLocationOffset.ToPoint());
                }
            }
            else if (_isMoving)
            {
                Point position = e.GetPosition(this);

                // Bands along each edge, AutoScrollPadding pixels wide; a pointer in one scrolls
                // the view that way.
                Dictionary<ManipulationPoint, Rect> directionRects = new Dictionary<ManipulationPoint, Rect>
                {
                    {
                        ManipulationPoint.Left,
                        new Rect(0, 0, AutoScrollPadding, ViewPortSize.Height)
                        },
                    {ManipulationPoint.Top, new Rect(0, 0, ViewPortSize.Width, AutoScrollPadding)},
                    {
                        ManipulationPoint.Right,
                        new Rect(ViewPortSize.Width - AutoScrollPadding, 0, AutoScrollPadding, ViewPortSize.Height)
                        },
                    {
                        ManipulationPoint.Bottom,
                        new Rect(0, ViewPortSize.Height - AutoScrollPadding, ViewPortSize.Width, AutoScrollPadding)
                        }
                };
                // While moving near the viewport edge, the view scrolls by 0.2 pixels per mouse
                // event and the selection moves by the same amount in canvas units, so it stays
                // under the pointer.
                foreach (KeyValuePair<ManipulationPoint, Rect> entry in directionRects)
                {
                    if (entry.Value.Contains(position))
                    {
                        if (entry.Key == ManipulationPoint.Left)
                        {
                            // These scroll bars are not null-checked here.
                            _horizontalScroll.Value -= AutoScrollSpeed;
                            // Scrolling the view 0.2 pixels left is matched by moving the
                            // selection 0.2 / Zoom canvas units left; break limits this to one
                            // direction per event.
                            SelectionBounds = GetMovedSelection(new Point(-AutoScrollSpeed/Zoom, 0));
                            break;
                        }
                        if (entry.Key == ManipulationPoint.Top)
                        {
                            _verticalScroll.Value -= AutoScrollSpeed;
                            SelectionBounds = GetMovedSelection(new Point(0, -AutoScrollSpeed/Zoom));
                            break;
                        }
                        if (entry.Key == ManipulationPoint.Right)
                        {
                            _horizontalScroll.Value += AutoScrollSpeed;
                            SelectionBounds = GetMovedSelection(new Point(AutoScrollSpeed/Zoom, 0));
                            break;
                        }
                        if (entry.Key == ManipulationPoint.Bottom)
                        {
                            _verticalScroll.Value += AutoScrollSpeed;
                            SelectionBounds = GetMovedSelection(new Point(0, AutoScrollSpeed/Zoom));
                            break;
                        }
                    }
                }
                if (LayersMoving != null)
                {
                    // Example: start location (100, 50) and current (130, 40) give (30, -10), and
                    // each copy is offset by that from its layer's bounds.
                    Vector newPosition = SelectionBounds.Location - _manipulationStartSelectionBounds.Location;
                    List<IVisualizedRectangle> movingLayers = new List<IVisualizedRectangle>();
                    foreach (IVisualizedRectangle simLayer in SelectedItems.Cast<IVisualizedRectangle>())
                    {
                        // Copies are offset and sent, so listeners see the move while the real
                        // layers wait for EndMovement.
                        IVisualizedRectangle copy = simLayer.Copy();
                        copy.Bounds = Rect.Offset(simLayer.Bounds, newPosition);
                        movingLayers.Add(copy);
                    }

                    LayersMoving(this, new LayersChangedEventArgs(movingLayers));
                }
            }
            else if (_marqueeMode)
            {
                // Rect(Point, Point) normalises, so dragging up or left still gives a positive
                // width and height.
                MarqueeBounds = new Rect(_marqueePoint, e.GetPosition(_rootLayout));
            }
            // Stored on every move, also when not panning, so panning starts from the pointer's
            // last position.
            _lastMousePosition = e.GetPosition(this);
            base.OnMouseMove(e);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            // Ctrl scrolls vertically, Shift scrolls horizontally, and no modifier zooms.
            if (KeyboardHelper.CheckModifierKeyCombo(ModifierKeys.Control))
            {
                SimulationDataSourceScrollY(e);
            }
            else if (KeyboardHelper.CheckModifierKeyCombo(ModifierKeys.Shift))
            {
                SimulationDataSourceScrollX(e);
            }
            else
            {
                SimulationDataSourceZoom(e);
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Holding Space turns panning on unless a move is in progress; releasing it, or losing
            // focus, turns panning off.
            if (e.Key == Key.Space && !_isMoving)
            {
                // Held-key repeats set the same value, which raises no change after the first.
                IsPanning = true;
            }

            if (SelectedItems.Count > 0 &&
                (e.Key == Key.Left || e.Key == Key.Up || e.Key == Key.Right || e.Key == Key.Down))
            {
                double offsetValue = 0;
                if (KeyboardHelper.CheckModifierKeyCombo(ModifierKeys.Shift))
                    offsetValue = WindowBumpLargeIncrement;
                else
                    offsetValue = WindowBumpSmallIncrement;

                // Arrow keys move the selection by 1 unit, or by 10 with Shift, as one whole move
                // with start and end events, and without ghosts.
                StartMovement(false);

                switch (e.Key)
                {
                    // Example: Shift+Left moves a selection at X 100 to 90.
                    case Key.Left:
                        EndMovement(Rect.Offset(SelectionBounds, -offsetValue, 0));
                        break;

                    case Key.Up:
                        EndMovement(Rect.Offset(SelectionBounds, 0, -offsetValue));
                        break;

                    case Key.Right:
                        EndMovement(Rect.Offset(SelectionBounds, offsetValue, 0));
                        break;

                    case Key.Down:
                        EndMovement(Rect.Offset(SelectionBounds, 0, offsetValue));
                        break;
                }
                // Marking arrow keys handled stops the ListBox from using them to move item focus.
                e.Handled = true;
            }

            // Delete only raises LayersRemoved with a snapshot of the selection; the layers are
            // removed by whoever handles the event.
            if (SelectedItems.Count > 0 && e.Key == Key.Delete)
            {
                List<IVisualizedRectangle> copyOfSelectedItems = new List<IVisualizedRectangle>();
                foreach (IVisualizedRectangle item in SelectedItems)
                {
                    copyOfSelectedItems.Add(item);
                }
                if (LayersRemoved != null)
                    LayersRemoved(this, new LayersChangedEventArgs(copyOfSelectedItems));
            }

            base.OnPreviewKeyDown(e);
        }

        protected override void OnPreviewKeyUp(KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                IsPanning = false;
            base.OnPreviewKeyUp(e);
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // Takes focus on any click so the keyboard handlers receive keys.
            if (!this.IsKeyboardFocusWithin || !this.IsFocused)
                this.Focus();
            base.OnMouseDown(e);
        }
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            // ViewportSize sets the scroll bars' thumb length relative to their range.
            if (_verticalScroll != null)
                _verticalScroll.ViewportSize = sizeInfo.NewSize.Height;
            if (_horizontalScroll != null)
                _horizontalScroll.ViewportSize = sizeInfo.NewSize.Width;
            // Skipped during an auto-fit, which sets its own offset.
            if (VisualSource != null && !IsAutoFitting)
            {
                AdjustEditorAfterRenderSizeChanged(sizeInfo);
            }
        }

        /// <summary>
        /// When the control changes size, half the change is applied to the offset so the content
        /// stays centred, and then the zoom is applied again to rebuild the scroll range.
        /// </summary>
        protected virtual void AdjustEditorAfterRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // LocationOffset is in canvas units; scaling by Zoom gives screen pixels to match the
            // size change.
            Vector offset = VisualSource.LocationOffset;
            offset = offset.Scale(Zoom, Zoom);
            // Example: width shrinking from 1000 to 800 gives a change of 100, so an on-screen
            // offset of 150 becomes 50 and the content stays centred.
            Vector change = new Vector((sizeInfo.PreviousSize.Width - sizeInfo.NewSize.Width)/2,
                (sizeInfo.PreviousSize.Height - sizeInfo.NewSize.Height)/2);
            
            // Correct LocationOffset for change in contentArea size
            Vector newLocationOffset = offset - change;
            
            SetSimulationLocationOffset(newLocationOffset.ToPoint());

            // With equal zooms, ApplyZoom moves the offset only by however much the simulated
            // canvas size changes, and otherwise rebuilds the range and re-applies the offset.
            ApplyZoom(Zoom, Zoom);
        }

        /// <summary>
        /// Layers that leave the selection lose reference status, and listeners are told every time
        /// the selection changes.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            SelectionBounds = CalculateLayerBounds(true);
            // Cast over the non-generic SelectedItems gives a lazy sequence over the live list, so
            // enumerating it later reflects the selection at that time.
            SelectedRectangles = SelectedItems.Cast<IVisualizedRectangle>();

            foreach (IVisualizedRectangle layer in Items)
            {
                // Reference status is cleared on layers that left the selection in this change.
                if (e.RemovedItems.Contains(layer))
                    layer.IsReferenceObject = false;
            }

            // The base call raises SelectionChanged, so its listeners see the updated bounds.
            base.OnSelectionChanged(e);
            OnReferenceLayerUpdated();
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            // Catches Space already held when focus arrives, since its key-down went elsewhere.
            if (Keyboard.IsKeyDown(Key.Space))
                IsPanning = true;
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);

            // Losing focus ends panning, since the Space key-up may not arrive here.
            IsPanning = false;
        }
        #endregion

        #region SimulationDataSource Zooming

        private void SimulationDataSourceScrollY(MouseWheelEventArgs args)
        {
            // Converted to screen pixels first, because the scroll bars work in pixels.
            Vector offset = VisualSource.LocationOffset;
            offset = offset.Scale(Zoom, Zoom);
            // The wheel delta is added in screen pixels; one standard notch of 120 moves the
            // content down 120 pixels.
            SetSimulationLocationOffset(new Point(offset.X, offset.Y + args.Delta));
        }

        private void SimulationDataSourceScrollX(MouseWheelEventArgs args)
        {
            Vector offset = VisualSource.LocationOffset;
            offset = offset.Scale(Zoom, Zoom);
            // A positive delta of 120 moves the content 120 pixels left.
            SetSimulationLocationOffset(new Point(offset.X - args.Delta, offset.Y));
        }

        /// <summary>
        /// The wheel step is finer at or below 0.8 zoom. For example, a delta of 120 gives 0.0108
        /// low and 0.06 high. The result is rounded to 3 decimals and passed through the float
        /// type.
        /// </summary>
        private void SimulationDataSourceZoom(MouseWheelEventArgs args)
        {
            double incrementalZoomValue;
            // 0.8f is a float, so the limit is the float nearest 0.8, slightly above it.
            if (Zoom <= 0.8f)
                incrementalZoomValue = args.Delta*MouseWheelLowZoomIncrement;
            else
                incrementalZoomValue = args.Delta*MouseWheelHighZoomIncrement;

            // The flag is set only during this assignment so ApplyZoom anchors on the mouse
            // instead of the viewport centre.
            _isScroolZoom = true;
            // Example: zoom 1 and delta 120 give 1.06; zoom 0.05 and delta -120 give 0.0392,
            // rounded to 0.039. A step that rounds back to the current value changes nothing, such
            // as delta 1 at zoom 0.5.
            if (Zoom + incrementalZoomValue > MinZoom)
                Zoom = (float)Math.Round((Zoom + incrementalZoomValue), 3);
            else
                Zoom = MinZoom;
            // Property callbacks run synchronously inside the Zoom assignment, so clearing the
            // flag here ends the pointer-anchored zoom.
            _isScroolZoom = false; 
        }

        #endregion
    }
}
