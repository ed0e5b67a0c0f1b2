/*
 * Builds Avalonia style collections in code for the property grid's SearchTextBox and
 * SliderEditorBase controls. Each Populate method creates a XAML runtime context rooted at the
 * caller's Styles and pushes the collection as the outer parent. It then builds each style in
 * turn: where a style resolves dynamic resources, it pushes that style as the current parent
 * before adding its setters and pops it afterwards, and each finished style is appended in order.
 * The matching Build method wraps Populate around a fresh Styles, and the private helpers compose
 * selectors, dynamic resource lookups and deferred templates.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Styling;
using FENVAVEL.Echo.View.Controls.PropertyGrid.Controls;

namespace CompiledAvaloniaXaml
{
    internal partial class AvaloniaResources
    {
        /// <summary>
        /// Creates an empty collection, passes it with the provider to kv to fill, and returns it.
        /// </summary>
        public static Styles BuildPrecedingStyles(IServiceProvider serviceProvider)
        {
            var styles = new Styles();
            kv(serviceProvider, styles);
            return styles;
        }

        public static void PopulateSearchTextBoxStyles(IServiceProvider serviceProvider, Styles styles)
        {
            // The avares URI is the base location for this context, so resources referenced while
            // building these styles resolve against that path.
            var context = new XamlIlContext.Context<Styles>(serviceProvider, new object[] { av.Singleton }, "avares://FENVAVEL.Echo.View/Styles/PropertyGrid/Controls/SearchTextBox.xaml");
            // Root and intermediate root both point at the collection being filled, which is where
            // the context anchors this document's resource lookups.
            context.RootObject = styles;
            context.IntermediateRoot = styles;
            // Pushing the collection first puts it at the bottom of the parent stack, so the
            // lookups made by every nested style can reach it.
            context.PushParent(styles);

            var textBoxStyle = new Style { Selector = Selectors.OfType(null, typeof(SearchTextBox)) };
            context.PushParent(textBoxStyle);
            // DynamicResource yields a binding rather than a fixed brush, so the value follows the
            // key if the theme resources change at runtime.
            textBoxStyle.Setters.Add(new Setter(TemplatedControl.ForegroundProperty, DynamicResource(context, "MahApps.Brushes.Black")));
            textBoxStyle.Setters.Add(new Setter(TemplatedControl.BackgroundProperty, DynamicResource(context, "MahApps.Brushes.White")));
            textBoxStyle.Setters.Add(new Setter(TemplatedControl.BorderThicknessProperty, DynamicResource(context, "ThemeBorderThickness")));
            textBoxStyle.Setters.Add(new Setter(TextBox.SelectionBrushProperty, DynamicResource(context, "MahApps.Brushes.Highlight")));
            textBoxStyle.Setters.Add(new Setter(TextBox.SelectionForegroundBrushProperty, DynamicResource(context, "HighlightForegroundBrush")));
            textBoxStyle.Setters.Add(new Setter(TemplatedControl.PaddingProperty, new Thickness(4, 4, 4, 4)));
            textBoxStyle.Setters.Add(new Setter(TextBox.WatermarkProperty, "Search"));
            // The template content is not built here; the deferred factory calls the builder with
            // the captured context each time a SearchTextBox applies the template.
            textBoxStyle.Setters.Add(new Setter(TemplatedControl.TemplateProperty, new ControlTemplate { Content = DeferredContent(context, XamlClosure_6.Build) }));
            context.PopParent();
            styles.Add(textBoxStyle);

            // For ":pointerover" the helper produces SearchTextBox:pointerover /template/
            // Border#border, so only the border inside the control's template changes colour.
            var pointerOverStyle = new Style { Selector = SearchTextBoxBorder(":pointerover") };
            context.PushParent(pointerOverStyle);
            pointerOverStyle.Setters.Add(new Setter(Border.BorderBrushProperty, DynamicResource(context, "MahApps.Brushes.TextBox.MouseOverBorder")));
            context.PopParent();
            styles.Add(pointerOverStyle);

            var focusStyle = new Style { Selector = SearchTextBoxBorder(":focus") };
            context.PushParent(focusStyle);
            focusStyle.Setters.Add(new Setter(Border.BorderBrushProperty, DynamicResource(context, "MahApps.Brushes.TextBox.FocusBorder")));
            context.PopParent();
            styles.Add(focusStyle);

            var errorStyle = new Style { Selector = SearchTextBoxBorder(":error") };
            context.PushParent(errorStyle);
            errorStyle.Setters.Add(new Setter(Border.BorderBrushProperty, DynamicResource(context, "ErrorBrush")));
            context.PopParent();
            styles.Add(errorStyle);

            // This style needs no resource lookup, so it is added without a parent push; the
            // cursor is parsed directly from its name.
            var dockPanelStyle = new Style { Selector = Selectors.OfType(Selectors.Template(Selectors.OfType(null, typeof(SearchTextBox))), typeof(DockPanel)) };
            dockPanelStyle.Setters.Add(new Setter(InputElement.CursorProperty, Cursor.Parse("IBeam")));
            styles.Add(dockPanelStyle);

            var disabledStyle = new Style { Selector = SearchTextBoxBorder(":disabled") };
            context.PushParent(disabledStyle);
            disabledStyle.Setters.Add(new Setter(Visual.OpacityProperty, DynamicResource(context, "ThemeDisabledOpacity")));
            context.PopParent();
            styles.Add(disabledStyle);

            // Pops the collection pushed at the start, so every push in this method is now matched
            // by a pop.
            context.PopParent();
            // The name scope is completed only after all styles are built, so no further names can
            // be registered in it.
            context.AvaloniaNameScope.Complete();
        }

        public static Styles BuildSearchTextBoxStyles(IServiceProvider serviceProvider)
        {
            var styles = new Styles();
            PopulateSearchTextBoxStyles(serviceProvider, styles);
            return styles;
        }

        public static void PopulateSliderEditorBaseStyles(IServiceProvider serviceProvider, Styles styles)
        {
            var context = new XamlIlContext.Context<Styles>(serviceProvider, new object[] { aw.Singleton }, "avares://FENVAVEL.Echo.View/Styles/PropertyGrid/Controls/SliderEditorBase.xaml");
            context.RootObject = styles;
            context.IntermediateRoot = styles;
            context.PushParent(styles);

            // The horizontal style sets a minimum of 40 wide by 20 high, and the vertical style
            // below swaps these to 20 by 40, giving each orientation a different template.
            var horizontalStyle = new Style { Selector = Selectors.Class(Selectors.OfType(null, typeof(SliderEditorBase)), ":horizontal") };
            context.PushParent(horizontalStyle);
            horizontalStyle.Setters.Add(new Setter(Layoutable.MinWidthProperty, 40d));
            horizontalStyle.Setters.Add(new Setter(Layoutable.MinHeightProperty, 20d));
            horizontalStyle.Setters.Add(new Setter(TemplatedControl.TemplateProperty, new ControlTemplate { Content = DeferredContent(context, XamlClosure_7.Build) }));
            context.PopParent();
            styles.Add(horizontalStyle);

            var verticalStyle = new Style { Selector = Selectors.Class(Selectors.OfType(null, typeof(SliderEditorBase)), ":vertical") };
            context.PushParent(verticalStyle);
            verticalStyle.Setters.Add(new Setter(Layoutable.MinWidthProperty, 20d));
            verticalStyle.Setters.Add(new Setter(Layoutable.MinHeightProperty, 40d));
            verticalStyle.Setters.Add(new Setter(TemplatedControl.TemplateProperty, new ControlTemplate { Content = DeferredContent(context, XamlClosure_9.Build) }));
            context.PopParent();
            styles.Add(verticalStyle);

            // Matches only the Track named PART_Track inside a SliderEditorBase template and binds
            // its range and value to the templated control.
            var trackStyle = new Style { Selector = Selectors.Name(Selectors.OfType(Selectors.Template(Selectors.OfType(null, typeof(SliderEditorBase))), typeof(Track)), "PART_Track") };
            trackStyle.Setters.Add(new Setter(Track.MinimumProperty, new TemplateBinding(Track.MinimumProperty).ProvideValue()));
            trackStyle.Setters.Add(new Setter(Track.MaximumProperty, new TemplateBinding(Track.MaximumProperty).ProvideValue()));
            // Value is bound TwoWay so that moving the track writes back to the control's Value,
            // while Minimum and Maximum flow one way from the control.
            trackStyle.Setters.Add(new Setter(Track.ValueProperty, new TemplateBinding(Track.ValueProperty) { Mode = BindingMode.TwoWay }.ProvideValue()));
            styles.Add(trackStyle);

            var trackBackgroundStyle = new Style { Selector = Selectors.Name(Selectors.OfType(Selectors.Template(Selectors.OfType(null, typeof(SliderEditorBase))), typeof(Border)), "TrackBackground") };
            context.PushParent(trackBackgroundStyle);
            trackBackgroundStyle.Setters.Add(new Setter(Border.BorderThicknessProperty, new Thickness(2, 2, 2, 2)));
            trackBackgroundStyle.Setters.Add(new Setter(Border.BorderBrushProperty, DynamicResource(context, "ThemeBorderLowBrush")));
            context.PopParent();
            styles.Add(trackBackgroundStyle);

            // Targets the RepeatButtons with class "repeattrack" in the template; a transparent
            // background lets the track show through while the button still receives clicks.
            var repeatTrackStyle = new Style { Selector = Selectors.Class(Selectors.OfType(Selectors.Template(Selectors.OfType(null, typeof(SliderEditorBase))), typeof(RepeatButton)), "repeattrack") };
            context.PushParent(repeatTrackStyle);
            repeatTrackStyle.Setters.Add(new Setter(TemplatedControl.BackgroundProperty, Brush.Parse("Transparent")));
            repeatTrackStyle.Setters.Add(new Setter(TemplatedControl.ForegroundProperty, DynamicResource(context, "ThemeBorderLowBrush")));
            repeatTrackStyle.Setters.Add(new Setter(TemplatedControl.TemplateProperty, new ControlTemplate { Content = DeferredContent(context, XamlClosure_11.Build) }));
            context.PopParent();
            styles.Add(repeatTrackStyle);

            // The :disabled pseudo-class sits on the SliderEditorBase itself, so dimming reaches
            // the Grid named "grid" in its template only while the control is disabled.
            var disabledStyle = new Style { Selector = Selectors.Name(Selectors.OfType(Selectors.Template(Selectors.Class(Selectors.OfType(null, typeof(SliderEditorBase)), ":disabled")), typeof(Grid)), "grid") };
            context.PushParent(disabledStyle);
            disabledStyle.Setters.Add(new Setter(Visual.OpacityProperty, DynamicResource(context, "ThemeDisabledOpacity")));
            context.PopParent();
            styles.Add(disabledStyle);

            context.PopParent();
            context.AvaloniaNameScope.Complete();
        }

        public static Styles BuildSliderEditorBaseStyles(IServiceProvider serviceProvider)
        {
            var styles = new Styles();
            PopulateSliderEditorBaseStyles(serviceProvider, styles);
            return styles;
        }

        /// <summary>
        /// Composes SearchTextBox with the given pseudo-class, then /template/, then Border#border;
        /// the four border-state styles above differ only in the pseudo-class passed here.
        /// </summary>
        private static Selector SearchTextBoxBorder(string pseudoClass)
        {
            return Selectors.Name(Selectors.OfType(Selectors.Template(Selectors.Class(Selectors.OfType(null, typeof(SearchTextBox)), pseudoClass)), typeof(Border)), "border");
        }

        /// <summary>
        /// Resolves the extension against the context, which must still have the current style
        /// pushed as parent for the lookup to find its anchor.
        /// </summary>
        private static object DynamicResource(IServiceProvider context, string key)
        {
            return new DynamicResourceExtension(key).ProvideValue(context);
        }

        /// <summary>
        /// Wraps the builder in a factory that creates the control tree on demand, reusing the
        /// context so that resources inside the template resolve the same way as in the style.
        /// </summary>
        private static object DeferredContent(IServiceProvider context, Func<IServiceProvider, object> builder)
        {
            return XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<IControl>(builder, context);
        }
    }
}
