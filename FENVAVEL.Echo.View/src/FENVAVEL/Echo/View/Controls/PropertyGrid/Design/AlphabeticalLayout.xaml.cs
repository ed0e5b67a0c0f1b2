/*
 * Builds an Avalonia style that targets AlphabeticalLayout, binds its Background to the Background
 * property of its data context, and sets a control template whose content comes from the
 * XamlClosure_12 Build delegate with the given service provider. Build makes a new Styles
 * collection and fills it through Populate. A caller that already has a collection can call
 * Populate on it directly.
 */
using global::System;
using global::Avalonia.Controls;
using global::Avalonia.Controls.Primitives;
using global::Avalonia.Data;
using global::Avalonia.Markup.Xaml.Templates;
using global::Avalonia.Markup.Xaml.XamlIl.Runtime;
using global::Avalonia.Styling;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Design
{
    public static class AlphabeticalLayoutStyles
    {
        public static void Populate(IServiceProvider serviceProvider, global::Avalonia.Styling.Styles styles)
        {
            var style = new Style(selector => selector.OfType(typeof(AlphabeticalLayout)));
            style.Setters.Add(new Setter(TemplatedControl.BackgroundProperty, new Binding("Background")));
            // The deferred factory keeps the template content from being built here; it is built
            // when the template is applied.
            style.Setters.Add(new Setter(TemplatedControl.TemplateProperty, new ControlTemplate
            {
                Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<IControl>(
                    global::CompiledAvaloniaXaml.ar.XamlClosure_12.Build, serviceProvider)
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
