/*
 * Builds a style for CategoryItemsLayout that sets two templates: an item template and a control
 * template. Both are deferred factories built from XamlClosure delegates with the given service
 * provider. Build makes a new Styles collection and fills it through Populate.
 */
using global::System;
using global::Avalonia.Controls;
using global::Avalonia.Controls.Primitives;
using global::Avalonia.Markup.Xaml.Templates;
using global::Avalonia.Markup.Xaml.XamlIl.Runtime;
using global::Avalonia.Styling;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Design
{
    public static class CategoryItemsLayoutStyles
    {
        public static void Populate(IServiceProvider serviceProvider, global::Avalonia.Styling.Styles styles)
        {
            var style = new Style(selector => selector.OfType(typeof(CategoryItemsLayout)));
            // Because this is a DataTemplate on ItemTemplate, XamlClosure_16 builds the visual for
            // each item the control lists.
            style.Setters.Add(new Setter(ItemsControl.ItemTemplateProperty, new DataTemplate
            {
                Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<IControl>(
                    global::CompiledAvaloniaXaml.ar.XamlClosure_16.Build, serviceProvider)
            }));
            // This ControlTemplate, built from XamlClosure_17, gives the control its own visual
            // tree, separate from the per-item visuals.
            style.Setters.Add(new Setter(TemplatedControl.TemplateProperty, new ControlTemplate
            {
                Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<IControl>(
                    global::CompiledAvaloniaXaml.ar.XamlClosure_17.Build, serviceProvider)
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
