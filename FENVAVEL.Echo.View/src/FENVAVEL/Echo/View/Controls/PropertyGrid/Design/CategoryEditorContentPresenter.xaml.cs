/*
 * Builds a style for CategoryEditorContentPresenter that sets only its control template, without
 * the Background binding the layout styles use. The template content comes lazily from the
 * XamlClosure_15 Build delegate. Build wraps Populate in a new Styles collection.
 */
using global::System;
using global::Avalonia.Controls;
using global::Avalonia.Controls.Primitives;
using global::Avalonia.Markup.Xaml.Templates;
using global::Avalonia.Markup.Xaml.XamlIl.Runtime;
using global::Avalonia.Styling;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Design
{
    public static class CategoryEditorContentPresenterStyles
    {
        public static void Populate(IServiceProvider serviceProvider, global::Avalonia.Styling.Styles styles)
        {
            var style = new Style(selector => selector.OfType(typeof(CategoryEditorContentPresenter)));
            // The deferred factory keeps the template content from being built here; it is built
            // when the template is applied.
            style.Setters.Add(new Setter(TemplatedControl.TemplateProperty, new ControlTemplate
            {
                Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<IControl>(
                    global::CompiledAvaloniaXaml.ar.XamlClosure_15.Build, serviceProvider)
            }));
            styles.Add(style);
        }

        public static global::Avalonia.Styling.Styles Build(IServiceProvider serviceProvider)
        {
            var styles = new global::Avalonia.Styling.Styles();
            Populate(serviceProvider, styles);
            return styles;
        }
    }
}
