/*
 * Fills an Avalonia Styles collection with the appearance of a closeable tab button and of the
 * TabbedLayoutItem tab control, all in one call to ar.lz. The method builds one XAML context over
 * the given service provider and then appends Style objects in a fixed order, each made of a
 * selector tree plus its setters. Most brushes, fonts and sizes are dynamic resource bindings
 * looked up by key at runtime, while thicknesses, margins, alignments and one brush are literal
 * values. The context keeps a parent stack that is pushed and popped around each object a resource
 * or template must see as its owner. The method finishes by attaching and completing the context's
 * name scope.
 */
namespace CompiledAvaloniaXaml {
    using System;
    using System.ComponentModel;
    
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal partial class ar {
        
        /// <summary>
        /// The caller passes in the Styles instance to fill, and every style below is appended to
        /// it with Add; nothing is removed or cleared. Calling this twice on the same collection
        /// therefore adds a second copy of each style. The collection also serves as the root that
        /// every resource binding and deferred template created here resolves against.
        /// </summary>
        public static void lz(global::System.IServiceProvider serviceProvider, global::Avalonia.Styling.Styles styles) {
            // The context carries the service provider, a one-element array holding bj.Singleton,
            // and the resource URI of the style file. Every later
            // DynamicResourceExtension.ProvideValue call, the BrushConverter call and both
            // deferred template factories receive this same context object, so its parent stack
            // and ProvideTargetProperty must be in the expected state at each of those calls.
            global::XamlIlContext.Context<Avalonia.Styling.Styles> context = new global::XamlIlContext.Context<Avalonia.Styling.Styles>(serviceProvider, new object[] {
                bj.Singleton}, "avares://FENVAVEL.Echo.View/Styles/PropertyGrid/Design/TabbedLayoutItem.xaml");
            // Both roots point at the incoming collection, so anything that asks the context for
            // its root object or intermediate root gets the styles being filled, not an individual
            // style or setter.
            context.RootObject = styles;
            context.IntermediateRoot = styles;
            // The collection is the bottom entry of the parent stack. This push and the PopParent
            // just before the name-scope step bracket every style in the method, and each style
            // block in between leaves the stack exactly as it found it.
            context.PushParent(styles);
            {
                // The first style applies to Button elements that carry the
                // CloseableTabItemButtonStyle class. A Button matches only when that class name is
                // in its Classes list; a plain Button gets none of these setters.
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                // The style is pushed while its setters are built, so during each ProvideValue
                // call the chain of owners reads setter, then style, then collection. It is popped
                // only after the last setter and before the style is added to the collection.
                context.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::Avalonia.Controls.Button)), ("CloseableTabItemButtonStyle"));
                {
                    // Each resource-backed setter follows the same sequence: push the setter,
                    // assign the property, create the extension and set its key, set
                    // ProvideTargetProperty, call ProvideValue, clear ProvideTargetProperty, store
                    // the binding, pop, then add. Reordering these steps changes what the
                    // extension sees as its parent and target.
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    resource.ResourceKey = ("MahApps.Brushes.Gray10");
                    // ProvideTargetProperty holds the value from XamlIlHelpers.kd only for the
                    // length of the ProvideValue call on the next line.
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    // ProvideValue returns an IBinding rather than a brush, so the setter stores a
                    // live lookup of the key instead of a fixed value. Replacing the resource
                    // under that key later updates every matching button without rebuilding this
                    // style.
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    // Cleared at once so the next ProvideValue call in this method, including ones
                    // for other properties, never sees the target property left over from this
                    // setter.
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    // Popping before the Add keeps the stack balanced: after this line only the
                    // style and the collection are still pushed, ready for the next setter block.
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.BorderBrushProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    // Same pattern as the background setter, only the property and key differ; the
                    // border colour follows whatever brush the active theme stores under this key.
                    resource.ResourceKey = ("MahApps.Brushes.TextBox.Border");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.FontFamilyProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    // The font family is a resource too, so a theme that defines a different font
                    // under this key changes the button text without touching this style.
                    resource.ResourceKey = ("MahApps.Fonts.Default");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.FontSizeProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    // Font size is also bound by key rather than given as a number, so the
                    // button's text size depends entirely on what the resource dictionary holds
                    // for this key.
                    resource.ResourceKey = ("MahApps.Sizes.Font.UpperCaseContent");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.ForegroundProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    resource.ResourceKey = ("MahApps.Brushes.Black");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                {
                    // Plain enum values need no context, so this setter and the next one are
                    // neither pushed onto the parent stack nor routed through ProvideValue.
                    // Together they centre the button content both horizontally and vertically.
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Controls.ContentControl.HorizontalContentAlignmentProperty;
                    setter.Value = global::Avalonia.Layout.HorizontalAlignment.Center;
                    style.Setters.Add((setter));
                }
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Controls.ContentControl.VerticalContentAlignmentProperty;
                    setter.Value = global::Avalonia.Layout.VerticalAlignment.Center;
                    style.Setters.Add((setter));
                }
                {
                    // The button's template is assigned with TargetType Button. Its visual tree is
                    // not built here; XamlClosure_27.Build produces it later through the deferred
                    // factory, using the context captured on this line.
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.TemplateProperty;
                    setter.Value = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate {
                        // Unlike the TabbedLayoutItem template further down, neither this setter
                        // nor this ControlTemplate is pushed, so when the factory captures the
                        // context its top parent is the style itself.
                        TargetType = typeof(global::Avalonia.Controls.Button),
                        Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<Avalonia.Controls.IControl>(new global::System.Func<global::System.IServiceProvider, object>(XamlClosure_27.Build), context)};
                    style.Setters.Add((setter));
                }
                // Pops the style pushed before its selector was set; the stack is back to holding
                // only the collection when the style is added.
                context.PopParent();
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                context.PushParent(style);
                // The selector reads Button.CloseableTabItemButtonStyle:pointerover /template/
                // Border#Chrome. The /template/ step crosses into the button's own template, so
                // this background applies only if the tree built by XamlClosure_27 contains a
                // Border named Chrome.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::Avalonia.Controls.Button)), ("CloseableTabItemButtonStyle")), (":pointerover"))), typeof(global::Avalonia.Controls.Border)), ("Chrome"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Border.BackgroundProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    // Hover uses the Accent2 key on the Chrome border, while the pressed style
                    // below uses Accent. A pressed button is normally also under the pointer, so
                    // both selectors can match at once and their order in the collection decides
                    // between them.
                    resource.ResourceKey = ("MahApps.Brushes.Accent2");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                context.PopParent();
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                context.PushParent(style);
                // Same template hop as the hover style, but keyed on the :pressed pseudo-class;
                // the button must still carry CloseableTabItemButtonStyle for either of these to
                // match.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::Avalonia.Controls.Button)), ("CloseableTabItemButtonStyle")), (":pressed"))), typeof(global::Avalonia.Controls.Border)), ("Chrome"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Border.BackgroundProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    resource.ResourceKey = ("MahApps.Brushes.Accent");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                context.PopParent();
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                context.PushParent(style);
                // A disabled closeable button only changes its foreground; background, border and
                // template keep the values set by the first style, because this style sets nothing
                // else.
                style.Selector = global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::Avalonia.Controls.Button)), ("CloseableTabItemButtonStyle")), (":disabled"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.ForegroundProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    resource.ResourceKey = ("MahApps.Brushes.IdealForegroundDisabled");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                context.PopParent();
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                context.PushParent(style);
                // Base style for every TabbedLayoutItem, with no class or pseudo-class condition.
                // It sets foreground, border thickness, padding, alignment and the template, and
                // the state styles that follow add backgrounds and other values on top of these.
                style.Selector = global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.ForegroundProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    // Tab text takes its brush from this key; the :disabled style near the end
                    // replaces it with a different key while the tab is disabled.
                    resource.ResourceKey = ("MahApps.Brushes.Text");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.BorderThicknessProperty;
                    // The control's own border is zero on every side. The visible tab edges
                    // instead come from the Border named Bd inside the template, whose thickness
                    // the placement styles below set.
                    setter.Value = new global::Avalonia.Thickness(0D, 0D, 0D, 0D);
                    style.Setters.Add((setter));
                }
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.PaddingProperty;
                    // Thickness order is left, top, right, bottom, so the header content gets 6 px
                    // on each side and 1 px above and below, which adds 12 px of width and 2 px of
                    // height in total.
                    setter.Value = new global::Avalonia.Thickness(6D, 1D, 6D, 1D);
                    style.Setters.Add((setter));
                }
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Controls.ContentControl.HorizontalContentAlignmentProperty;
                    // Content is stretched in both directions, unlike the closeable button, which
                    // centres its content; the template therefore decides where the header parts
                    // sit.
                    setter.Value = global::Avalonia.Layout.HorizontalAlignment.Stretch;
                    style.Setters.Add((setter));
                }
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Controls.ContentControl.VerticalContentAlignmentProperty;
                    setter.Value = global::Avalonia.Layout.VerticalAlignment.Stretch;
                    style.Setters.Add((setter));
                }
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    // Here both the setter and its ControlTemplate are pushed, so the deferred
                    // XamlClosure_28 builder captures a context whose parents run template,
                    // setter, style, collection. The two pops below must stay in the reverse order
                    // of these pushes.
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.TemplateProperty;
                    global::Avalonia.Markup.Xaml.Templates.ControlTemplate template = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
                    context.PushParent(template);
                    // No TargetType is set on this template, unlike the button template above;
                    // only the deferred content factory is assigned.
                    template.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<Avalonia.Controls.IControl>(new global::System.Func<global::System.IServiceProvider, object>(XamlClosure_28.Build), context);
                    context.PopParent();
                    setter.Value = template;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                context.PopParent();
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                context.PushParent(style);
                // A selected tab gets the Accent4 background. This is the only selected-state
                // style without a second pseudo-class, so it applies whenever the tab is selected
                // and neither focused nor under the pointer.
                style.Selector = global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), (":selected"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    resource.ResourceKey = ("MahApps.Brushes.Accent4");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                context.PopParent();
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                context.PushParent(style);
                // Both :selected and :focus must be active for this Accent3 background; a focused
                // tab that is not selected does not match.
                style.Selector = global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), (":selected")), (":focus"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    resource.ResourceKey = ("MahApps.Brushes.Accent3");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                context.PopParent();
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                context.PushParent(style);
                // A selected tab under the pointer also uses Accent3, the same key as the focused
                // case, so hover and focus look alike on the selected tab.
                style.Selector = global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), (":selected")), (":pointerover"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    resource.ResourceKey = ("MahApps.Brushes.Accent3");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                context.PopParent();
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                context.PushParent(style);
                // This hover style has no :selected condition, so a selected tab under the pointer
                // matches both this style and the :selected:pointerover one above. Moving either
                // style changes which background shows in that case.
                style.Selector = global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), (":pointerover"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    resource.ResourceKey = ("MahApps.Brushes.Accent2");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                context.PopParent();
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                context.PushParent(style);
                // The selector makes two template hops: TabbedLayoutItem /template/
                // Button#PART_Close:pointerover /template/ Path#Path. It reaches the close button
                // inside the tab's template and then the Path named Path inside that button's own
                // template, filling it with Accent3 while the close button is hovered.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem))), typeof(global::Avalonia.Controls.Button)), ("PART_Close")), (":pointerover"))), typeof(global::Avalonia.Controls.Shapes.Path)), ("Path"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Shapes.Shape.FillProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    resource.ResourceKey = ("MahApps.Brushes.Accent3");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                context.PopParent();
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                context.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem))), typeof(global::Avalonia.Controls.Button)), ("PART_Close")), (":pressed"))), typeof(global::Avalonia.Controls.Shapes.Path)), ("Path"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    // The setter is pushed even though no resource is resolved, because the
                    // converter call below receives the context.
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Shapes.Shape.FillProperty;
                    // The pressed close icon uses a fixed brush that BrushConverter parses from a
                    // hex string with the invariant culture, so unlike every other brush here it
                    // does not follow changes to the resource dictionary. The context is passed in
                    // as the converter's type-descriptor context.
                    setter.Value = (global::Avalonia.Media.IBrush)new global::Avalonia.Media.BrushConverter().ConvertFrom(context, global::System.Globalization.CultureInfo.InvariantCulture, "#FF9D3838");
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                context.PopParent();
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                // From here on the styles set only literal thicknesses and margins, so neither
                // style nor setter is pushed. The selector reads
                // TabbedLayoutItem[TabStripPlacement=Bottom] /template/ Border#Bd. The thickness
                // 1,0,1,1 removes the top edge, the side that faces the content when the strip
                // sits below it.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), global::Avalonia.Controls.TabItem.TabStripPlacementProperty, global::Avalonia.Controls.Dock.Bottom)), typeof(global::Avalonia.Controls.Border)), ("Bd"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Controls.Border.BorderThicknessProperty;
                    setter.Value = new global::Avalonia.Thickness(1D, 0D, 1D, 1D);
                    style.Setters.Add((setter));
                }
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                // Strip on the left: thickness 1,1,0,1 removes the right edge, the side that faces
                // the content.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), global::Avalonia.Controls.TabItem.TabStripPlacementProperty, global::Avalonia.Controls.Dock.Left)), typeof(global::Avalonia.Controls.Border)), ("Bd"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Controls.Border.BorderThicknessProperty;
                    setter.Value = new global::Avalonia.Thickness(1D, 1D, 0D, 1D);
                    style.Setters.Add((setter));
                }
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                // Strip on the right: thickness 0,1,1,1 removes the left edge. No placement style
                // in this list targets Bd for a strip on top.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), global::Avalonia.Controls.TabItem.TabStripPlacementProperty, global::Avalonia.Controls.Dock.Right)), typeof(global::Avalonia.Controls.Border)), ("Bd"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Controls.Border.BorderThicknessProperty;
                    setter.Value = new global::Avalonia.Thickness(0D, 1D, 1D, 1D);
                    style.Setters.Add((setter));
                }
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                // Matches only when IsSelected is true and the strip is on top. A margin of
                // -2,-2,-2,-1 lets the selected tab reach 2 px past its slot on the left, top and
                // right and 1 px toward the content. For example, an 80 px wide slot yields an 84
                // px tab.
                style.Selector = global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), global::Avalonia.Controls.TabItem.IsSelectedProperty, (true)), global::Avalonia.Controls.TabItem.TabStripPlacementProperty, global::Avalonia.Controls.Dock.Top);
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Layout.Layoutable.MarginProperty;
                    setter.Value = new global::Avalonia.Thickness(-2D, -2D, -2D, -1D);
                    style.Setters.Add((setter));
                }
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                // Pairs with the margin above: the selected tab reaches 1 px further toward the
                // content while its ContentPanel inside the template is inset by 1 px on that same
                // bottom side, through the 0,0,0,1 margin.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), global::Avalonia.Controls.TabItem.IsSelectedProperty, (true)), global::Avalonia.Controls.TabItem.TabStripPlacementProperty, global::Avalonia.Controls.Dock.Top)), typeof(global::Avalonia.Controls.DockPanel)), ("ContentPanel"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Layout.Layoutable.MarginProperty;
                    setter.Value = new global::Avalonia.Thickness(0D, 0D, 0D, 1D);
                    style.Setters.Add((setter));
                }
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                // Bottom placement mirrors the top case: -2,-1,-2,-2 grows the tab by 2 px on the
                // left, right and bottom and by 1 px upward toward the content.
                style.Selector = global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), global::Avalonia.Controls.TabItem.IsSelectedProperty, (true)), global::Avalonia.Controls.TabItem.TabStripPlacementProperty, global::Avalonia.Controls.Dock.Bottom);
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Layout.Layoutable.MarginProperty;
                    setter.Value = new global::Avalonia.Thickness(-2D, -1D, -2D, -2D);
                    style.Setters.Add((setter));
                }
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                // The matching ContentPanel margin 0,1,0,0 insets the content by 1 px on the top,
                // the side the selected tab grows by only 1 px.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), global::Avalonia.Controls.TabItem.IsSelectedProperty, (true)), global::Avalonia.Controls.TabItem.TabStripPlacementProperty, global::Avalonia.Controls.Dock.Bottom)), typeof(global::Avalonia.Controls.DockPanel)), ("ContentPanel"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Layout.Layoutable.MarginProperty;
                    setter.Value = new global::Avalonia.Thickness(0D, 1D, 0D, 0D);
                    style.Setters.Add((setter));
                }
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                // Left placement: -2,-2,-1,-2 grows the tab by 2 px on the top, bottom and left
                // and by 1 px on the right, toward the content.
                style.Selector = global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), global::Avalonia.Controls.TabItem.IsSelectedProperty, (true)), global::Avalonia.Controls.TabItem.TabStripPlacementProperty, global::Avalonia.Controls.Dock.Left);
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Layout.Layoutable.MarginProperty;
                    setter.Value = new global::Avalonia.Thickness(-2D, -2D, -1D, -2D);
                    style.Setters.Add((setter));
                }
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                // ContentPanel gets 1 px on the right, again on the side facing the content.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), global::Avalonia.Controls.TabItem.IsSelectedProperty, (true)), global::Avalonia.Controls.TabItem.TabStripPlacementProperty, global::Avalonia.Controls.Dock.Left)), typeof(global::Avalonia.Controls.DockPanel)), ("ContentPanel"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Layout.Layoutable.MarginProperty;
                    setter.Value = new global::Avalonia.Thickness(0D, 0D, 1D, 0D);
                    style.Setters.Add((setter));
                }
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                // Right placement: -1,-2,-2,-2 grows the tab by 1 px on the left, toward the
                // content, and by 2 px on the other three sides.
                style.Selector = global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), global::Avalonia.Controls.TabItem.IsSelectedProperty, (true)), global::Avalonia.Controls.TabItem.TabStripPlacementProperty, global::Avalonia.Controls.Dock.Right);
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Layout.Layoutable.MarginProperty;
                    setter.Value = new global::Avalonia.Thickness(-1D, -2D, -2D, -2D);
                    style.Setters.Add((setter));
                }
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                // ContentPanel gets 1 px on the left, completing the pattern in which the side
                // facing the content always receives -1 on the tab and +1 on its ContentPanel.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), global::Avalonia.Controls.TabItem.IsSelectedProperty, (true)), global::Avalonia.Controls.TabItem.TabStripPlacementProperty, global::Avalonia.Controls.Dock.Right)), typeof(global::Avalonia.Controls.DockPanel)), ("ContentPanel"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    setter.Property = global::Avalonia.Layout.Layoutable.MarginProperty;
                    setter.Value = new global::Avalonia.Thickness(1D, 0D, 0D, 0D);
                    style.Setters.Add((setter));
                }
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                context.PushParent(style);
                // A disabled tab restyles the Border named Bd in its template. Both the background
                // and the border brush come from dynamic keys, so the style is pushed again for
                // these resource-backed setters.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), (":disabled"))), typeof(global::Avalonia.Controls.Border)), ("Bd"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Border.BackgroundProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    // This key and the border-brush key below use a different naming pattern from
                    // the accent keys above; both must exist in the resource dictionary for the
                    // disabled look to appear.
                    resource.ResourceKey = ("TabItemDisabledBackground");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Border.BorderBrushProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    resource.ResourceKey = ("TabItemDisabledBorderBrush");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                context.PopParent();
                styles.Add((style));
            }
            {
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                context.PushParent(style);
                // The disabled foreground uses ThemeForegroundLowBrush. This style is added after
                // the base style, which sets Foreground from MahApps.Brushes.Text, so both match a
                // disabled tab.
                style.Selector = global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Design.TabbedLayoutItem)), (":disabled"));
                {
                    global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                    context.PushParent(setter);
                    setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.ForegroundProperty;
                    global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension();
                    resource.ResourceKey = ("ThemeForegroundLowBrush");
                    context.ProvideTargetProperty = global::XamlIlHelpers.kd();
                    global::Avalonia.Data.IBinding binding = resource.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    setter.Value = binding;
                    context.PopParent();
                    style.Setters.Add((setter));
                }
                context.PopParent();
                styles.Add((style));
            }
            // Pops the collection pushed at the start, leaving the parent stack empty before the
            // name scope is handled.
            context.PopParent();
            global::Avalonia.StyledElement xRoot;
            // The name scope is attached only when the root collection is also a StyledElement;
            // when the cast yields null, this step is skipped and the scope stays reachable only
            // through the context.
            if (((xRoot = ((object)styles) as global::Avalonia.StyledElement) != null)) {
                global::Avalonia.Controls.NameScope.SetNameScope(xRoot, context.AvaloniaNameScope);
            }
            // Complete runs whether or not the scope was attached above, marking the context's
            // name scope as finished once all styles have been added.
            context.AvaloniaNameScope.Complete();
        }
    }
}
