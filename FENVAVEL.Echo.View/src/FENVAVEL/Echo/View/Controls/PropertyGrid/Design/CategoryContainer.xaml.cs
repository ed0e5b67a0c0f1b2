/*
 * Builds a style for CategoryContainer that shows or hides the container through a multi-binding
 * over three data-context properties, and gives it a control template built lazily from
 * XamlClosure_14. Populate adds the converter to the target collection's resources under a fixed
 * key, so it expects a Styles collection that does not already hold that key.
 */
using global::System;
using global::Avalonia;
using global::Avalonia.Controls;
using global::Avalonia.Controls.Primitives;
using global::Avalonia.Data;
using global::Avalonia.Markup.Xaml.Templates;
using global::Avalonia.Markup.Xaml.XamlIl.Runtime;
using global::Avalonia.Styling;
using global::FENVAVEL.Echo.View.Controls.PropertyGrid.Converters;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Design
{
    public static class CategoryContainerStyles
    {
        public static void Populate(IServiceProvider serviceProvider, global::Avalonia.Styling.Styles styles)
        {
            // One converter instance serves both as the named resource and as the converter of the
            // IsVisible multi-binding below.
            var converter = new MultiBooleanToIsVisibleConverter();
            styles.Resources.Add("multiBooleanToVisibilityConverter", converter);

            var style = new Style(selector => selector.OfType(typeof(CategoryContainer)));

            var isVisible = new MultiBinding
            {
                Converter = converter,
                Mode = BindingMode.OneWay
            };
            // The converter receives the values in the order IsBrowsable, HasVisibleProperties,
            // MatchesFilter. Each binding supplies "True" when its path cannot be resolved, so the
            // converter gets that value in place of an unset one.
            isVisible.Bindings.Add(new Binding("IsBrowsable") { FallbackValue = "True" });
            isVisible.Bindings.Add(new Binding("HasVisibleProperties") { FallbackValue = "True" });
            isVisible.Bindings.Add(new Binding("MatchesFilter") { FallbackValue = "True" });
            // The binding is OneWay, so visibility follows the data and is never written back to
            // it.
            style.Setters.Add(new Setter(Visual.IsVisibleProperty, isVisible));

            style.Setters.Add(new Setter(TemplatedControl.TemplateProperty, new ControlTemplate
            {
                Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<IControl>(
                    global::CompiledAvaloniaXaml.ar.XamlClosure_14.Build, serviceProvider)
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
