/*
 * Builds Avalonia style collections for the property-grid editors. One pair of methods gives the
 * DoubleEditor its control template and two cursor styles. Another fills a resource dictionary
 * with converters and keyed editor templates. A third gives the TypeEditor its template. Each
 * Populate method fills a Styles object the caller supplies, and each matching Build method
 * creates an empty Styles, passes it to Populate and returns it. Inside each Populate method, a
 * context object tracks the object being filled through paired PushParent and PopParent calls, and
 * template bodies are built later, on demand, from that same context.
 */
namespace CompiledAvaloniaXaml
{
    partial class ar
    {
        /// <summary>
        /// Passes a fresh Styles and the service provider to lz and returns that same instance, so
        /// the caller receives whatever lz put into it.
        /// </summary>
        public static global::Avalonia.Styling.Styles BuildStyles(global::System.IServiceProvider serviceProvider)
        {
            var resources = new global::Avalonia.Styling.Styles();
            lz(serviceProvider, resources);
            return resources;
        }

        public static void PopulateDoubleEditorStyles(global::System.IServiceProvider serviceProvider, global::Avalonia.Styling.Styles styles)
        {
            // The context holds the service provider, bk.Singleton in its object array and the
            // resource URI of the source markup. RootObject and IntermediateRoot both point at the
            // caller's styles, and pushing styles makes it the bottom of the parent stack until
            // the PopParent near the end.
            var context = new XamlIlContext.Context<global::Avalonia.Styling.Styles>(serviceProvider, new object[] { bk.Singleton }, "avares://FENVAVEL.Echo.View/Styles/PropertyGrid/Editor/DoubleEditor.xaml");
            context.RootObject = styles;
            context.IntermediateRoot = styles;
            context.PushParent(styles);

            // The first style matches every DoubleEditor by type and sets its Template property.
            // The style, the setter and the template are each pushed before they are filled and
            // popped right after, so while the template factory is created the stack mirrors the
            // nesting style > setter > template.
            var editorStyle = new global::Avalonia.Styling.Style();
            context.PushParent(editorStyle);
            editorStyle.Selector = global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.DoubleEditor));
            var templateSetter = new global::Avalonia.Styling.Setter();
            context.PushParent(templateSetter);
            templateSetter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.TemplateProperty;
            var template = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            context.PushParent(template);
            // Content is a factory, not a built control tree. The factory keeps the context and
            // calls XamlClosure_29.Build each time the template is applied, so each DoubleEditor
            // gets its own controls instead of sharing one instance.
            template.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.IControl>(XamlClosure_29.Build, context);
            context.PopParent();
            // The setter's value is assigned only after the template's push/pop pair closes, and
            // the setter joins the style only after its own pop, so each level leaves the stack as
            // it found it.
            templateSetter.Value = template;
            context.PopParent();
            editorStyle.Setters.Add(templateSetter);
            context.PopParent();
            styles.Add(editorStyle);

            // The second style's selector reads from the inside out: DoubleEditor, in the
            // :pointerover state, then into its template, then a Rectangle named PART_dragger. For
            // example, while the pointer is over a DoubleEditor whose template holds such a
            // rectangle, only that rectangle gets the SizeAll cursor. A Rectangle with another
            // name, or one outside the template, does not match.
            var draggerHoverStyle = new global::Avalonia.Styling.Style();
            draggerHoverStyle.Selector = global::Avalonia.Styling.Selectors.Name(
                global::Avalonia.Styling.Selectors.OfType(
                    global::Avalonia.Styling.Selectors.Template(
                        global::Avalonia.Styling.Selectors.Class(
                            global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.DoubleEditor)),
                            ":pointerover")),
                    typeof(global::Avalonia.Controls.Shapes.Rectangle)),
                "PART_dragger");
            var hoverCursorSetter = new global::Avalonia.Styling.Setter();
            hoverCursorSetter.Property = global::Avalonia.Input.InputElement.CursorProperty;
            // Each of the two cursor styles creates its own SizeAll Cursor instance instead of
            // sharing one.
            hoverCursorSetter.Value = new global::Avalonia.Input.Cursor(global::Avalonia.Input.StandardCursorType.SizeAll);
            draggerHoverStyle.Setters.Add(hoverCursorSetter);
            styles.Add(draggerHoverStyle);

            // The third style matches a DoubleEditor whose IsDraggingProperty equals true. It sets
            // SizeAll on the editor itself, so while IsDragging is true the cursor covers the
            // whole editor and not just the dragger rectangle.
            var draggingStyle = new global::Avalonia.Styling.Style();
            draggingStyle.Selector = global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.DoubleEditor)), global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.DoubleEditor.IsDraggingProperty, true);
            var draggingCursorSetter = new global::Avalonia.Styling.Setter();
            draggingCursorSetter.Property = global::Avalonia.Input.InputElement.CursorProperty;
            draggingCursorSetter.Value = new global::Avalonia.Input.Cursor(global::Avalonia.Input.StandardCursorType.SizeAll);
            draggingStyle.Setters.Add(draggingCursorSetter);
            styles.Add(draggingStyle);

            // Pops the styles pushed at the start, which empties the parent stack, then completes
            // the name scope. Every Populate method ends with this same pair.
            context.PopParent();
            context.AvaloniaNameScope.Complete();
        }

        /// <summary>
        /// The Build form creates a new Styles, fills it with PopulateDoubleEditorStyles and
        /// returns it. A caller that already holds a Styles calls Populate directly.
        /// </summary>
        public static global::Avalonia.Styling.Styles BuildDoubleEditorStyles(global::System.IServiceProvider serviceProvider)
        {
            var resources = new global::Avalonia.Styling.Styles();
            PopulateDoubleEditorStyles(serviceProvider, resources);
            return resources;
        }

        public static void PopulateEditorResources(global::System.IServiceProvider serviceProvider, global::Avalonia.Styling.Styles styles)
        {
            // Same context setup as for the DoubleEditor styles, but with bl.Singleton and the
            // resource URI of the editor-resources markup. Nothing here is added as a style; every
            // entry goes into styles.Resources under a key.
            var context = new XamlIlContext.Context<global::Avalonia.Styling.Styles>(serviceProvider, new object[] { bl.Singleton }, "avares://FENVAVEL.Echo.View/Styles/PropertyGrid/Editor/EditorResources.xaml");
            context.RootObject = styles;
            context.IntermediateRoot = styles;
            context.PushParent(styles);

            // Six shared objects are stored under string keys. Each is created once here and
            // shared by every lookup of its key. Keys compare exactly, so a lookup for
            // EnumValueConverter would miss enumValueConverter. Adding a key that is already
            // present makes Add throw.
            styles.Resources.Add("NamedColorList", new global::FENVAVEL.Echo.View.Controls.PropertyGrid.PropertyEditing.NamedColorList());
            styles.Resources.Add("NullValueConverter", new global::FENVAVEL.Echo.View.Controls.PropertyGrid.Converters.NullValueConverter());
            styles.Resources.Add("enumValueConverter", new global::FENVAVEL.Echo.View.Controls.PropertyGrid.Converters.EnumValueConverter());
            styles.Resources.Add("expanderHeaderWidthConverter", new global::FENVAVEL.Echo.View.Controls.PropertyGrid.Converters.ExpanderHeaderWidthConverter());
            styles.Resources.Add("NumberRangeConverter", new global::FENVAVEL.Echo.View.Controls.PropertyGrid.Converters.NumberRangeConverter());
            styles.Resources.Add("NumberConverter", new global::FENVAVEL.Echo.View.Converters.NumberConverter());

            // Ten editor templates follow, each built the same way: push, create the deferred
            // factory, pop, then add under an EditorKeys member. The stack is back at styles
            // before the next template starts, and no template body is built until the template is
            // applied.
            var complexPropertyTemplate = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            context.PushParent(complexPropertyTemplate);
            complexPropertyTemplate.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.IControl>(XamlClosure_30.Build, context);
            context.PopParent();
            // The key comes from EditorKeys rather than a string literal, so this template is
            // found only by a lookup with that same key. If two EditorKeys members held equal
            // keys, the second Add would throw.
            styles.Resources.Add(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.EditorKeys.ComplexPropertyEditorKey, complexPropertyTemplate);

            var defaultCategoryTemplate = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            context.PushParent(defaultCategoryTemplate);
            defaultCategoryTemplate.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.IControl>(XamlClosure_31.Build, context);
            context.PopParent();
            styles.Resources.Add(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.EditorKeys.DefaultCategoryEditorKey, defaultCategoryTemplate);

            var defaultTemplate = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            context.PushParent(defaultTemplate);
            defaultTemplate.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.IControl>(XamlClosure_32.Build, context);
            context.PopParent();
            styles.Resources.Add(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.EditorKeys.DefaultEditorKey, defaultTemplate);

            var enumTemplate = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            context.PushParent(enumTemplate);
            enumTemplate.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.IControl>(XamlClosure_33.Build, context);
            context.PopParent();
            styles.Resources.Add(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.EditorKeys.EnumEditorKey, enumTemplate);

            var booleanTemplate = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            context.PushParent(booleanTemplate);
            booleanTemplate.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.IControl>(XamlClosure_34.Build, context);
            context.PopParent();
            styles.Resources.Add(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.EditorKeys.BooleanEditorKey, booleanTemplate);

            var fontFamilyTemplate = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            context.PushParent(fontFamilyTemplate);
            fontFamilyTemplate.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.IControl>(XamlClosure_35.Build, context);
            context.PopParent();
            styles.Resources.Add(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.EditorKeys.FontFamilyEditorKey, fontFamilyTemplate);

            var namedColorTemplate = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            context.PushParent(namedColorTemplate);
            namedColorTemplate.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.IControl>(XamlClosure_37.Build, context);
            context.PopParent();
            styles.Resources.Add(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.EditorKeys.NamedColorEditorKey, namedColorTemplate);

            var brushTemplate = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            context.PushParent(brushTemplate);
            brushTemplate.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.IControl>(XamlClosure_38.Build, context);
            context.PopParent();
            styles.Resources.Add(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.EditorKeys.BrushEditorKey, brushTemplate);

            var passwordTemplate = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            context.PushParent(passwordTemplate);
            passwordTemplate.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.IControl>(XamlClosure_39.Build, context);
            context.PopParent();
            styles.Resources.Add(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.EditorKeys.PasswordEditorKey, passwordTemplate);

            var numberTemplate = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            context.PushParent(numberTemplate);
            numberTemplate.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.IControl>(XamlClosure_40.Build, context);
            context.PopParent();
            styles.Resources.Add(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.EditorKeys.NumberEditorKey, numberTemplate);

            // Same closing pop and name-scope completion as in the other Populate methods.
            context.PopParent();
            context.AvaloniaNameScope.Complete();
        }

        /// <summary>
        /// The Build form for the editor resources. The returned Styles holds no styles, only the
        /// entries in its Resources.
        /// </summary>
        public static global::Avalonia.Styling.Styles BuildEditorResources(global::System.IServiceProvider serviceProvider)
        {
            var resources = new global::Avalonia.Styling.Styles();
            PopulateEditorResources(serviceProvider, resources);
            return resources;
        }

        public static void PopulateTypeEditorStyles(global::System.IServiceProvider serviceProvider, global::Avalonia.Styling.Styles styles)
        {
            // Same pattern as the DoubleEditor's first style, with bm.Singleton and the TypeEditor
            // markup URI. This method adds only one style.
            var context = new XamlIlContext.Context<global::Avalonia.Styling.Styles>(serviceProvider, new object[] { bm.Singleton }, "avares://FENVAVEL.Echo.View/Styles/PropertyGrid/Editor/TypeEditor.xaml");
            context.RootObject = styles;
            context.IntermediateRoot = styles;
            context.PushParent(styles);

            var editorStyle = new global::Avalonia.Styling.Style();
            context.PushParent(editorStyle);
            // Matches every TypeEditor by type and replaces its Template with one whose controls
            // XamlClosure_41.Build creates each time the template is applied.
            editorStyle.Selector = global::Avalonia.Styling.Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.PropertyGrid.Editors.TypeEditor));
            var templateSetter = new global::Avalonia.Styling.Setter();
            context.PushParent(templateSetter);
            templateSetter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.TemplateProperty;
            var template = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
            context.PushParent(template);
            template.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.IControl>(XamlClosure_41.Build, context);
            context.PopParent();
            templateSetter.Value = template;
            context.PopParent();
            editorStyle.Setters.Add(templateSetter);
            context.PopParent();
            styles.Add(editorStyle);

            context.PopParent();
            context.AvaloniaNameScope.Complete();
        }

        /// <summary>
        /// The Build form for the TypeEditor styles: a new Styles filled by
        /// PopulateTypeEditorStyles.
        /// </summary>
        public static global::Avalonia.Styling.Styles BuildTypeEditorStyles(global::System.IServiceProvider serviceProvider)
        {
            var resources = new global::Avalonia.Styling.Styles();
            PopulateTypeEditorStyles(serviceProvider, resources);
            return resources;
        }
    }
}
