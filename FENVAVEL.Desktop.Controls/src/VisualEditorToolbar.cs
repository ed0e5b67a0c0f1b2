/*
 * Provides a WPF toolbar control. Its editor commands, the selection's position and size, a
 * reference-object list, and the movement and size limits are all dependency properties. The
 * control shows or collapses each tool group of its template according to which of those values
 * are set. When a template is applied, OnApplyTemplate looks up the named group and separator
 * parts and then runs a full visibility pass. After that, every property with a change callback
 * goes through ReevaluatedToolbarVisibilityIfIsToolbar into the same full pass, so all groups are
 * recomputed on any such change. The cached part fields are the state these steps share, and the
 * reference-object check runs last because it edits separators the other checks have just set.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FENVAVEL.Desktop.Controls
{
    /// <summary>
    /// Derives from Control, so everything visible comes from its ControlTemplate, and the code
    /// reaches into that template only through the part names declared below.
    /// </summary>
    public class VisualEditorToolbar : System.Windows.Controls.Control
    {
        /// <summary>
        /// Names of the template parts that AttachToChildControls looks up. Every group except the
        /// reference-object group has a matching separator name. The values are assigned in the
        /// static constructor and must equal the element names in the template exactly, or the
        /// lookup yields null and that group is never touched.
        /// </summary>
        private static readonly string ToolbarGroup_ReferenceObject;
        private static readonly string Separator_Alignment;
        private static readonly string ToolbarGroup_Alignment;
        private static readonly string Separator_Layering;
        private static readonly string ToolbarGroup_Layering;
        /// <summary>
        /// The string value keeps this exact spelling, so the separator in the template must be
        /// named the same way for the arrangement group to be managed.
        /// </summary>
        private static readonly string Separator_Arrangment;
        private static readonly string ToolbarGroup_Arrangement;
        private static readonly string Separator_Grouping;
        private static readonly string ToolbarGroup_Grouping;
        private static readonly string Separator_Resizing;
        private static readonly string ToolbarGroup_Resizing;
        private static readonly string Separator_Position;
        private static readonly string ToolbarGroup_Position;
        private static readonly string Separator_Size;
        private static readonly string ToolbarGroup_Size;

        /// <summary>
        /// Each command property defaults to null and has a change callback that runs a full
        /// visibility pass. Assigning or clearing a command therefore shows or hides the group that
        /// depends on it. Only null versus non-null matters here; CanExecute is never consulted by
        /// this class.
        /// </summary>
        public static readonly System.Windows.DependencyProperty AlignLayersCommandProperty = DependencyProperty.Register("AlignLayersCommand", typeof(ICommand), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnAlignLayersCommandPropertyChanged));

        public static readonly System.Windows.DependencyProperty ZOrderCommandProperty = DependencyProperty.Register("ZOrderCommand", typeof(ICommand), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnZOrderCommandPropertyChanged));

        public static readonly System.Windows.DependencyProperty SwapSourcesCommandProperty = DependencyProperty.Register("SwapSourcesCommand", typeof(ICommand), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnSwapSourcesCommandPropertyChanged));

        public static readonly System.Windows.DependencyProperty GridArrangeCommandProperty = DependencyProperty.Register("GridArrangeCommand", typeof(ICommand), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnGridArrangeCommandPropertyChanged));

        public static readonly System.Windows.DependencyProperty RemoveSpacingCommandProperty = DependencyProperty.Register("RemoveSpacingCommand", typeof(ICommand), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnRemoveSpacingCommandPropertyChanged));

        public static readonly System.Windows.DependencyProperty StackCommandProperty = DependencyProperty.Register("StackCommand", typeof(ICommand), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnStackCommandPropertyChanged));

        public static readonly System.Windows.DependencyProperty GroupingCommandProperty = DependencyProperty.Register("GroupingCommand", typeof(ICommand), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnGroupingCommandPropertyChanged));
        
        public static readonly System.Windows.DependencyProperty SizeToReferenceObjectCommandProperty = DependencyProperty.Register("SizeToReferenceObjectCommand", typeof(ICommand), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnSizeToReferenceObjectCommandPropertyChange));
      
        public static readonly System.Windows.DependencyProperty DistributeCenterCommandProperty = DependencyProperty.Register("DistributeCenterCommand", typeof(ICommand), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnDistributeCenterCommandPropertyChanged));

        /// <summary>
        /// Selection coordinates are nullable, and null means "no value". The position group (X, Y)
        /// collapses only when both of its pair are null and ArePositionToolsAlwaysVisible is
        /// false.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SelectionXProperty = DependencyProperty.Register("SelectionX", typeof(double?), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnSelectionXPropertyChanged));
        
        /// <summary>
        /// Registered without a change callback, so changing it never triggers a visibility pass;
        /// the default step is 1.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SelectionXStepSizeProperty = DependencyProperty.Register("SelectionXStepSize", typeof(double), typeof(VisualEditorToolbar), new PropertyMetadata(1d));
        
        public static readonly System.Windows.DependencyProperty SelectionYProperty = DependencyProperty.Register("SelectionY", typeof(double?), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnSelectionYPropertyChanged));
        
        /// <summary>
        /// Width and height form the pair that drives the size group, with the same both-null rule
        /// as X and Y.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SelectionWidthProperty = DependencyProperty.Register("SelectionWidth", typeof(double?), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnSelectionWidthPropertyChanged));
        
        public static readonly System.Windows.DependencyProperty SelectionHeightProperty = DependencyProperty.Register("SelectionHeight", typeof(double?), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnSelectionHeightPropertyChanged));

        /// <summary>
        /// A enumerator of strings that will be used to populate the reference object picker.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ReferenceObjectItemsProperty = DependencyProperty.Register("ReferenceObjectItems", typeof(IEnumerable), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnReferenceObjectItemsPropertyChanged));

        /// <summary>
        /// The currently selected reference object
        /// </summary>
        public static readonly System.Windows.DependencyProperty SelectedReferenceObjectProperty = DependencyProperty.Register("SelectedReferenceObject", typeof(object), typeof(VisualEditorToolbar), new PropertyMetadata(null, OnSelectedReferenceObjectPropertyChanged));

        /// <summary>
        /// Defaults to false. When true, the position group stays visible even if SelectionX and
        /// SelectionY are both null; its callback reruns the pass so a toggle takes effect at once.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ArePositionToolsAlwaysVisibleProperty = DependencyProperty.Register("ArePositionToolsAlwaysVisible", typeof(bool), typeof(VisualEditorToolbar), new PropertyMetadata(false, ArePositionToolsAlwaysVisiblePropertyChanged));
        
        /// <summary>
        /// Same rule as ArePositionToolsAlwaysVisible, but it governs the size group against
        /// SelectionHeight and SelectionWidth.
        /// </summary>
        public static readonly System.Windows.DependencyProperty AreSizeToolsAlwaysVisibleProperty = DependencyProperty.Register("AreSizeToolsAlwaysVisible", typeof(bool), typeof(VisualEditorToolbar), new PropertyMetadata(false, AreSizeToolsAlwaysVisiblePropertyChanged));
        
        /// <summary>
        /// A nullable bool defaulting to true, with no change callback; this class never reads it,
        /// so it plays no part in the visibility logic here.
        /// </summary>
        public static readonly System.Windows.DependencyProperty IsAspectRatioLockedProperty = DependencyProperty.Register("IsAspectRatioLocked", typeof(bool?), typeof(VisualEditorToolbar), new PropertyMetadata(true));

        #region Rectangle Min/Max properties

        /// <summary>
        /// None of the Rectangle limit and step properties has a change callback or is read
        /// anywhere in this class, so nothing here clamps the selection values against them. Their
        /// defaults are 1 for sizes and steps and 0 for positions.
        /// </summary>
        public static readonly System.Windows.DependencyProperty RectangleMaxHeightProperty = DependencyProperty.Register("RectangleMaxHeight", typeof(double), typeof(VisualEditorToolbar), new PropertyMetadata(1d));
        
        public static readonly System.Windows.DependencyProperty RectangleMaxWidthProperty = DependencyProperty.Register("RectangleMaxWidth", typeof(double), typeof(VisualEditorToolbar), new PropertyMetadata(1d));
        
        /// <summary>
        /// This is the maximum horizontal position that a selected rectangle can move to.
        /// </summary>
        public static readonly System.Windows.DependencyProperty RectangleMaxPositionXProperty = DependencyProperty.Register("RectangleMaxPositionX", typeof(double?), typeof(VisualEditorToolbar), new PropertyMetadata(0d));
        
        /// <summary>
        /// This is the maximum vertical position that a selected rectangle can move to.
        /// </summary>
        public static readonly System.Windows.DependencyProperty RectangleMaxPositionYProperty = DependencyProperty.Register("RectangleMaxPositionY", typeof(double?), typeof(VisualEditorToolbar), new PropertyMetadata(0d));
        
        /// <summary>
        /// Like the maximums, the minimum sizes default to 1 and trigger no visibility pass when
        /// changed.
        /// </summary>
        public static readonly System.Windows.DependencyProperty RectangleMinHeightProperty = DependencyProperty.Register("RectangleMinHeight", typeof(double), typeof(VisualEditorToolbar), new PropertyMetadata(1d));
        
        public static readonly System.Windows.DependencyProperty RectangleMinWidthProperty = DependencyProperty.Register("RectangleMinWidth", typeof(double), typeof(VisualEditorToolbar), new PropertyMetadata(1d));
        
        /// <summary>
        /// This is the minimum horizontal position that a selected rectangle can move to.
        /// </summary>
        public static readonly System.Windows.DependencyProperty RectangleMinPositionXProperty = DependencyProperty.Register("RectangleMinPositionX", typeof(double?), typeof(VisualEditorToolbar), new PropertyMetadata(0d));

        /// <summary>
        /// This is the minimum vertical position that a selected rectangle can move to.
        /// </summary>
        public static readonly System.Windows.DependencyProperty RectangleMinPositionYProperty = DependencyProperty.Register("RectangleMinPositionY", typeof(double?), typeof(VisualEditorToolbar), new PropertyMetadata(0d));
        
        /// <summary>
        /// The width and height step sizes default to 1 and, like the other Rectangle properties,
        /// are only stored here.
        /// </summary>
        public static readonly System.Windows.DependencyProperty RectangleWidthStepSizeProperty = DependencyProperty.Register("RectangleWidthStepSize", typeof(double), typeof(VisualEditorToolbar), new PropertyMetadata(1d));
        
        public static readonly System.Windows.DependencyProperty RectangleHeightStepSizeProperty = DependencyProperty.Register("RectangleHeightStepSize", typeof(double), typeof(VisualEditorToolbar), new PropertyMetadata(1d)); 

        #endregion

        /// <summary>
        /// Template parts cached by AttachToChildControls. Any of them can be null when the
        /// template lacks the part or the part has another type, and each visibility method checks
        /// for that before touching it.
        /// </summary>
        private ToolbarGroup _referenceObjectToolbarGroup;
        /// <summary>
        /// Separators are typed as UIElement because only their Visibility is read and written, so
        /// any element can serve as one.
        /// </summary>
        private UIElement _alignmentSeparator;
        private ToolbarGroup _aligmentToolbarGroup;
        private UIElement _layeringSeparator;
        private ToolbarGroup _layeringToolbarGroup;
        private UIElement _arrangementSeparator;
        private ToolbarGroup _arrangementToolbarGroup;
        private ToolbarGroup _groupingToolbarGroup;
        private UIElement _groupingSeparator;
        private ToolbarGroup _resizingToolbarGroup;
        private UIElement _resizingSeparator;
        private ToolbarGroup _positionToolbarGroup;
        private UIElement _positionSeparator;
        private ToolbarGroup _sizeToolbarGroup;
        private UIElement _sizeSeparator;

        #region Public API

        /// <summary>
        /// The CLR wrappers only call GetValue and SetValue. Bindings, styles and animations set
        /// the dependency property directly and bypass them, so any reaction to a change belongs in
        /// the registered callbacks, not in these setters.
        /// </summary>
        public ICommand AlignLayersCommand
        {
            get { return (ICommand)GetValue(AlignLayersCommandProperty); }
            set { SetValue(AlignLayersCommandProperty, value); }
        }
        
        public ICommand ZOrderCommand
        {
            get { return (ICommand)GetValue(ZOrderCommandProperty); }
            set { SetValue(ZOrderCommandProperty, value); }
        }
        
        public ICommand SwapSourcesCommand
        {
            get { return (ICommand)GetValue(SwapSourcesCommandProperty); }
            set { SetValue(SwapSourcesCommandProperty, value); }
        }
        
        public ICommand GridArrangeCommand
        {
            get { return (ICommand)GetValue(GridArrangeCommandProperty); }
            set { SetValue(GridArrangeCommandProperty, value); }
        }
        
        public ICommand RemoveSpacingCommand
        {
            get { return (ICommand)GetValue(RemoveSpacingCommandProperty); }
            set { SetValue(RemoveSpacingCommandProperty, value); }
        }

        public ICommand StackCommand
        {
            get { return (ICommand)GetValue(StackCommandProperty); }
            set { SetValue(StackCommandProperty, value); }
        }
        
        public ICommand GroupingCommand
        {
            get { return (ICommand)GetValue(GroupingCommandProperty); }
            set { SetValue(GroupingCommandProperty, value); }
        }
        
        public ICommand SizeToReferenceObjectCommand
        {
            get { return (ICommand)GetValue(SizeToReferenceObjectCommandProperty); }
            set { SetValue(SizeToReferenceObjectCommandProperty, value); }
        }

        public ICommand DistributeCenterCommand
        {
            get { return (ICommand)GetValue(DistributeCenterCommandProperty); }
            set { SetValue(DistributeCenterCommandProperty, value); }
        }

        /// <summary>
        /// A nullable double, so reading it before any value is set returns null rather than 0.
        /// </summary>
        public double? SelectionX
        {
            get { return (double?)GetValue(SelectionXProperty); }
            set { SetValue(SelectionXProperty, value); }
        }

        public double SelectionXStepSize
        {
            get { return (double)GetValue(SelectionXStepSizeProperty); }
            set { SetValue(SelectionXStepSizeProperty, value); }
        }

        public double? SelectionY
        {
            get { return (double?)GetValue(SelectionYProperty); }
            set { SetValue(SelectionYProperty, value); }
        }

        public double? SelectionWidth
        {
            get { return (double?)GetValue(SelectionWidthProperty); }
            set { SetValue(SelectionWidthProperty, value); }
        }

        public double? SelectionHeight
        {
            get { return (double?)GetValue(SelectionHeightProperty); }
            set { SetValue(SelectionHeightProperty, value); }
        }

        /// <summary>
        /// A enumerator of strings that will be used to populate the reference object picker.
        /// </summary>
        public IEnumerable ReferenceObjectItems
        {
            // Only nullness matters for visibility: an empty but non-null sequence still counts as
            // present and keeps the reference-object group shown.
            get { return (IEnumerable)GetValue(ReferenceObjectItemsProperty); }
            set { SetValue(ReferenceObjectItemsProperty, value); }
        }

        /// <summary>
        /// The currently selected reference object
        /// </summary>
        public object SelectedReferenceObject
        {
            // Typed as object, so it can hold any item from ReferenceObjectItems. A non-null value
            // alone keeps the reference-object group visible even while ReferenceObjectItems is
            // null.
            get { return GetValue(SelectedReferenceObjectProperty); }
            set { SetValue(SelectedReferenceObjectProperty, value); }
        }

        /// <summary>
        /// If true, the position tools will always display. If false, they only display when 
        /// SelectionX or SelectionY is non-null
        /// </summary>
        public bool ArePositionToolsAlwaysVisible
        {
            // Read only by ReevaluatePositionGroupVisibility, where it overrides the both-null
            // test on SelectionX and SelectionY.
            get { return (bool)GetValue(ArePositionToolsAlwaysVisibleProperty); }
            set { SetValue(ArePositionToolsAlwaysVisibleProperty, value); }
        }

        /// <summary>
        /// If true, the size tools will always display. If false, they only display when 
        /// SelectionHeight or SelectionWidth is non-null
        /// </summary>
        public bool AreSizeToolsAlwaysVisible
        {
            // Read only by ReevaluateSizeGroupVisibility, where it overrides the both-null test on
            // SelectionHeight and SelectionWidth.
            get { return (bool)GetValue(AreSizeToolsAlwaysVisibleProperty); }
            set { SetValue(AreSizeToolsAlwaysVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the width/height relationship are updated based on each other.
        /// If true, changing one will force a change in the other.
        /// </summary>
        public bool? IsAspectRatioLocked
        {
            get { return (bool?)GetValue(IsAspectRatioLockedProperty); }
            set { SetValue(IsAspectRatioLockedProperty, value); }
        }

        public double RectangleMaxHeight
        {
            get { return (double)GetValue(RectangleMaxHeightProperty); }
            set { SetValue(RectangleMaxHeightProperty, value); }
        }

        public double RectangleMaxWidth
        {
            get { return (double)GetValue(RectangleMaxWidthProperty); }
            set { SetValue(RectangleMaxWidthProperty, value); }
        }

        /// <summary>
        /// This is the maximum horizontal position that a selected rectangle can move to.
        /// </summary>
        public double RectangleMaxPositionX
        {
            get { return (double)GetValue(RectangleMaxPositionXProperty); }
            set { SetValue(RectangleMaxPositionXProperty, value); }
        }

        /// <summary>
        /// This is the maximum vertical position that a selected rectangle can move to.
        /// </summary>
        public double RectangleMaxPositionY
        {
            get { return (double)GetValue(RectangleMaxPositionYProperty); }
            set { SetValue(RectangleMaxPositionYProperty, value); }
        }

        public double RectangleMinHeight
        {
            get { return (double)GetValue(RectangleMinHeightProperty); }
            set { SetValue(RectangleMinHeightProperty, value); }
        }

        public double RectangleMinWidth
        {
            get { return (double)GetValue(RectangleMinWidthProperty); }
            set { SetValue(RectangleMinWidthProperty, value); }
        }

        /// <summary>
        /// This is the minimum horizontal position that a selected rectangle can move to.
        /// </summary>
        public double RectangleMinPositionX
        {
            get { return (double)GetValue(RectangleMinPositionXProperty); }
            set { SetValue(RectangleMinPositionXProperty, value); }
        }

        /// <summary>
        /// This is the minimum vertical position that a selected rectangle can move to.
        /// </summary>
        public double RectangleMinPositionY
        {
            get { return (double)GetValue(RectangleMinPositionYProperty); }
            set { SetValue(RectangleMinPositionYProperty, value); }
        }

        /// <summary>
        /// The incremental amount used when adjusts the rectangle width.
        /// </summary>
        public double RectangleWidthStepSize
        {
            get { return (double)GetValue(RectangleWidthStepSizeProperty); }
            set { SetValue(RectangleWidthStepSizeProperty, value); }
        }

        /// <summary>
        /// The incremental amount used when adjusts the rectangle height.
        /// </summary>
        public double RectangleHeightStepSize
        {
            get { return (double)GetValue(RectangleHeightStepSizeProperty); }
            set { SetValue(RectangleHeightStepSizeProperty, value); }
        }

        #endregion

        #region dependency property handlers of those that affect visibility

        /// <summary>
        /// Every callback in this region does the same thing: it reruns the whole pass rather than
        /// the single affected group, because the reference-object check can change separators that
        /// belong to other groups.
        /// </summary>
        private static void OnReferenceObjectItemsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        /// <summary>
        /// Together with ReferenceObjectItems this decides the reference-object group; clearing
        /// both hides it and also hides the first separator still visible after the other checks.
        /// </summary>
        private static void OnSelectedReferenceObjectPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        /// <summary>
        /// WPF invokes the callback only when the effective value changes, for example 10 to 12 or
        /// 10 to null. Going from null to a value is what can make the position group appear.
        /// </summary>
        private static void OnSelectionXPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        private static void OnSelectionYPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        /// <summary>
        /// A change from null to any width, even 0, counts as a value and can show the size group.
        /// </summary>
        private static void OnSelectionWidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        private static void OnSelectionHeightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        /// <summary>
        /// The alignment group depends on this command together with RemoveSpacingCommand and
        /// DistributeCenterCommand; any one of them being non-null keeps it shown.
        /// </summary>
        private static void OnAlignLayersCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }
        
        /// <summary>
        /// The layering group depends on this command alone.
        /// </summary>
        private static void OnZOrderCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        /// <summary>
        /// The arrangement group depends on this command together with StackCommand and
        /// GridArrangeCommand.
        /// </summary>
        private static void OnSwapSourcesCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        private static void OnGridArrangeCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        private static void OnRemoveSpacingCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        private static void OnStackCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        /// <summary>
        /// The grouping group depends on this command alone.
        /// </summary>
        private static void OnGroupingCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        /// <summary>
        /// The resizing group depends on this command alone.
        /// </summary>
        private static void OnSizeToReferenceObjectCommandPropertyChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        private static void OnMatchHeightCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        private static void OnMatchWidthCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        private static void OnDistributeCenterCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }
        #endregion

        #region dependency property handlers of those that represent visibity directly

        /// <summary>
        /// Flag changes rerun the pass too. Turning this off while SelectionHeight and
        /// SelectionWidth are both null collapses the size group immediately.
        /// </summary>
        private static void AreSizeToolsAlwaysVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }

        /// <summary>
        /// Turning this off while SelectionX and SelectionY are both null collapses the position
        /// group immediately.
        /// </summary>
        private static void ArePositionToolsAlwaysVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) 
        {
            ReevaluatedToolbarVisibilityIfIsToolbar(d);
        }
        #endregion

        /// <summary>
        /// Static callbacks receive the instance as a DependencyObject. The as-cast turns any other
        /// object into a no-op instead of an InvalidCastException.
        /// </summary>
        private static void ReevaluatedToolbarVisibilityIfIsToolbar(DependencyObject d) 
        {
            var toolbar = d as VisualEditorToolbar;
            if(toolbar != null) 
            {
                // Before a template is applied every part field is still null, so this call
                // changes nothing until OnApplyTemplate has cached the parts.
                toolbar.ReevaluateAllToolbarGroupsVisibility();
            }
        }

        /// <summary>
        /// Runs once for the type before first use. It fills in the part names and redirects the
        /// default style lookup.
        /// </summary>
        static VisualEditorToolbar()
        {
            ToolbarGroup_ReferenceObject = "ToolbarGroup_ReferenceObject";
            Separator_Alignment = "Separator_Alignment";
            ToolbarGroup_Alignment = "ToolbarGroup_Alignment";
            Separator_Layering = "Separator_Layering";
            ToolbarGroup_Layering = "ToolbarGroup_Layering";
            Separator_Arrangment = "Separator_Arrangment";
            ToolbarGroup_Arrangement = "ToolbarGroup_Arrangement";
            Separator_Grouping = "Separator_Grouping";
            ToolbarGroup_Grouping = "ToolbarGroup_Grouping";
            Separator_Resizing = "Separator_Resizing";
            ToolbarGroup_Resizing = "ToolbarGroup_Resizing";
            Separator_Position = "Separator_Position";
            ToolbarGroup_Position = "ToolbarGroup_Position";
            Separator_Size = "Separator_Size";
            ToolbarGroup_Size = "ToolbarGroup_Size";

            // Without this override the control keeps Control's default style key and would not
            // pick up a style keyed to VisualEditorToolbar. It would then have no template unless
            // one is set explicitly.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(VisualEditorToolbar), new FrameworkPropertyMetadata(typeof(VisualEditorToolbar)));
        }

        /// <summary>
        /// WPF calls this each time a template is applied, including after Template is replaced, so
        /// the parts are looked up again each time.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The lookup must come before the pass; otherwise the pass would act on null fields or
            // on parts left over from a previous template.
            AttachToChildControls();
            // Needed because property values set before the template existed found every part
            // field null and were ignored; this pass applies them now.
            ReevaluateAllToolbarGroupsVisibility();
        }

        /// <summary>
        /// Refreshes every cached part field from the current template's namescope.
        /// </summary>
        private void AttachToChildControls()
        {
            // When Template is null the fields keep whatever they held before, so earlier parts
            // stay referenced.
            if (this.Template != null)
            {
                // FindName searches the namescope created for this instance's template. The
                // as-cast yields null for a missing part or one of the wrong type instead of
                // throwing.
                _referenceObjectToolbarGroup = this.Template.FindName(ToolbarGroup_ReferenceObject, this) as ToolbarGroup;
                _alignmentSeparator = this.Template.FindName(Separator_Alignment, this) as UIElement;
                _aligmentToolbarGroup = this.Template.FindName(ToolbarGroup_Alignment, this) as ToolbarGroup;
                _layeringSeparator = this.Template.FindName(Separator_Layering, this) as UIElement;
                _layeringToolbarGroup = this.Template.FindName(ToolbarGroup_Layering, this) as ToolbarGroup;
                _arrangementSeparator = this.Template.FindName(Separator_Arrangment, this) as UIElement;
                _arrangementToolbarGroup = this.Template.FindName(ToolbarGroup_Arrangement, this) as ToolbarGroup;
                _groupingSeparator = this.Template.FindName(Separator_Grouping, this) as UIElement;
                _groupingToolbarGroup = this.Template.FindName(ToolbarGroup_Grouping, this) as ToolbarGroup;
                _resizingSeparator = this.Template.FindName(Separator_Resizing, this) as UIElement;
                _resizingToolbarGroup = this.Template.FindName(ToolbarGroup_Resizing, this) as ToolbarGroup;
                _positionSeparator = this.Template.FindName(Separator_Position, this) as UIElement;
                _positionToolbarGroup = this.Template.FindName(ToolbarGroup_Position, this) as ToolbarGroup;
                _sizeSeparator = this.Template.FindName(Separator_Size, this) as UIElement;
                _sizeToolbarGroup = this.Template.FindName(ToolbarGroup_Size, this) as ToolbarGroup;
            }
        }

        /// <summary>
        /// Order matters here. The seven group checks each set their own separator to Visible or
        /// Collapsed first, and the reference-object check then collapses the first separator still
        /// visible. Running it earlier would let a later check set that separator visible again.
        /// </summary>
        private void ReevaluateAllToolbarGroupsVisibility()
        {
            ReevaluateSizeGroupVisibility();
            ReevaluatePositionGroupVisibility();
            ReevaluateResizingGroupVisibility();
            ReevaluateGroupingGroupVisibility();
            ReevaluateArrangementGroupVisibility();
            ReevaluateLayeringGroupVisibility();
            ReevaluateAlignmentToolbarGroupVisibility();
            ReevaluateReferenceObjectToolbarGroupVisibility();
        }

        /// <summary>
        /// Unlike the other checks, this one needs only its group part; separators are reached with
        /// null-conditional access.
        /// </summary>
        private void ReevaluateReferenceObjectToolbarGroupVisibility()
        {
            if (_referenceObjectToolbarGroup != null)
            {
                // Either value being non-null keeps the group. For example, items null with
                // SelectedReferenceObject set still shows it.
                if (ReferenceObjectItems == null && SelectedReferenceObject == null)
                {
                    _referenceObjectToolbarGroup.Visibility = Visibility.Collapsed;

                    
                    // Once the reference group is hidden, only the first visible separator is
                    // collapsed, checked in the order alignment, layering, arrangement, grouping,
                    // resizing, position, size. For example, with no alignment commands the
                    // alignment separator is already collapsed; with ZOrderCommand set the
                    // layering separator is visible, so it is collapsed, and later separators keep
                    // their state. A missing separator reads as null here and is passed over.
                    if (_alignmentSeparator?.Visibility == Visibility.Visible) _alignmentSeparator.Visibility = Visibility.Collapsed;
                    else if (_layeringSeparator?.Visibility == Visibility.Visible) _layeringSeparator.Visibility = Visibility.Collapsed;
                    else if (_arrangementSeparator?.Visibility == Visibility.Visible) _arrangementSeparator.Visibility = Visibility.Collapsed;
                    else if (_groupingSeparator?.Visibility == Visibility.Visible) _groupingSeparator.Visibility = Visibility.Collapsed;
                    else if (_resizingSeparator?.Visibility == Visibility.Visible) _resizingSeparator.Visibility = Visibility.Collapsed;
                    else if (_positionSeparator?.Visibility == Visibility.Visible) _positionSeparator.Visibility = Visibility.Collapsed;
                    else if (_sizeSeparator?.Visibility == Visibility.Visible) _sizeSeparator.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // Separators are not restored in this branch; each group check already set its
                    // own separator earlier in the same pass.
                    _referenceObjectToolbarGroup.Visibility = Visibility.Visible;
                }
            }
        }

        private void ReevaluateAlignmentToolbarGroupVisibility()
        {
            // Both the group and its separator must exist; if either is missing, neither is
            // changed.
            if (_aligmentToolbarGroup != null && _alignmentSeparator != null)
            {
                // Any one of the three commands keeps the group visible; for example, only
                // DistributeCenterCommand being set still shows it.
                if (AlignLayersCommand == null && RemoveSpacingCommand == null && DistributeCenterCommand == null)
                {
                    _aligmentToolbarGroup.Visibility = Visibility.Collapsed;
                    // The group and its separator always get the same state, and the
                    // reference-object check relies on that when it reads separator visibility.
                    _alignmentSeparator.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _aligmentToolbarGroup.Visibility = Visibility.Visible;
                    _alignmentSeparator.Visibility = Visibility.Visible;
                }
            }
        }
        private void ReevaluateLayeringGroupVisibility()
        {
            if (_layeringToolbarGroup != null &&_layeringSeparator != null)
            {
                // A null ZOrderCommand is the only condition that hides the layering group and its
                // separator.
                if (ZOrderCommand == null)
                {
                    _layeringToolbarGroup.Visibility = Visibility.Collapsed;
                    _layeringSeparator.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _layeringToolbarGroup.Visibility = Visibility.Visible;
                    _layeringSeparator.Visibility = Visibility.Visible;
                }
            }
        }

        private void ReevaluateArrangementGroupVisibility()
        {
            if (_arrangementToolbarGroup != null && _arrangementSeparator != null)
            {
                // All three commands must be null to hide the arrangement group; setting only
                // SwapSourcesCommand shows it.
                if (StackCommand == null && GridArrangeCommand == null && SwapSourcesCommand == null )
                {
                    _arrangementToolbarGroup.Visibility = Visibility.Collapsed;
                    _arrangementSeparator.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _arrangementToolbarGroup.Visibility = Visibility.Visible;
                    _arrangementSeparator.Visibility = Visibility.Visible;
                }
            }
        }

        private void ReevaluateGroupingGroupVisibility()
        {
            if (_groupingToolbarGroup != null &&_groupingSeparator != null)
            {
                // A null GroupingCommand is the only condition that hides the grouping group and
                // its separator.
                if (GroupingCommand == null)
                {
                    _groupingToolbarGroup.Visibility = Visibility.Collapsed;
                    _groupingSeparator.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _groupingToolbarGroup.Visibility = Visibility.Visible;
                    _groupingSeparator.Visibility = Visibility.Visible;
                }
            }
        }

        private void ReevaluateResizingGroupVisibility()
        {
            if (_resizingToolbarGroup != null &&_resizingSeparator != null)
            {
                // A null SizeToReferenceObjectCommand is the only condition that hides the
                // resizing group and its separator.
                if (SizeToReferenceObjectCommand == null)
                {
                    _resizingToolbarGroup.Visibility = Visibility.Collapsed;
                    _resizingSeparator.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _resizingToolbarGroup.Visibility = Visibility.Visible;
                    _resizingSeparator.Visibility = Visibility.Visible;
                }
            }
        }

        private void ReevaluatePositionGroupVisibility()
        {
            if (_positionToolbarGroup != null &&_positionSeparator != null)
            {
                // Example: SelectionX 10 with SelectionY null keeps the group visible. Both null
                // with the flag false collapses it, and the flag set to true shows it regardless
                // of the coordinates.
                if ((!SelectionX.HasValue && !SelectionY.HasValue) && !ArePositionToolsAlwaysVisible)
                {
                    _positionToolbarGroup.Visibility = Visibility.Collapsed;
                    _positionSeparator.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _positionToolbarGroup.Visibility = Visibility.Visible;
                    _positionSeparator.Visibility = Visibility.Visible;
                }
            }
        }

        private void ReevaluateSizeGroupVisibility()
        {
            if (_sizeToolbarGroup != null &&_sizeSeparator != null)
            {
                // Example: SelectionWidth 0 with SelectionHeight null shows the group, since 0 is
                // a value. Both null with AreSizeToolsAlwaysVisible false collapses it.
                if ((!SelectionHeight.HasValue && !SelectionWidth.HasValue) && !AreSizeToolsAlwaysVisible)
                {
                    _sizeToolbarGroup.Visibility = Visibility.Collapsed;
                    _sizeSeparator.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // This group and separator are set first in the pass, so their state is final
                    // before the reference-object check reads the size separator.
                    _sizeToolbarGroup.Visibility = Visibility.Visible;
                    _sizeSeparator.Visibility = Visibility.Visible;
                }
            }
        }
    }
}
