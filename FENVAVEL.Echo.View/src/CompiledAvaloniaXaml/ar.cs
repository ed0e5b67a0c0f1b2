/*
 * Fills the given Styles root with the default theme: type-based styles for common input controls,
 * styles that install control templates, and a final style that only carries shared resource
 * values. The local helpers share one XamlIlContext whose parent stack must stay balanced. Each
 * helper pushes its setter or template before producing a value and pops it afterwards, so
 * converters and markup extensions see the right parent chain. Styles are added to root only after
 * their own parent entry is popped. At the end the root is popped and the context's name scope is
 * attached to root when possible, then completed.
 */
using System;
using System.Globalization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Styling;

namespace CompiledAvaloniaXaml
{
    internal partial class ar
    {
        public static void kv(IServiceProvider serviceProvider, Styles root)
        {
            // The context, its parent stack and its ProvideTargetProperty are shared state for
            // every helper below, so a helper that pushes without popping would corrupt the
            // parents seen by all later setters.
            XamlIlContext.Context<Styles> context = new XamlIlContext.Context<Styles>(serviceProvider, new object[] { ar.au.Singleton }, "avares://FENVAVEL.Echo.View/Styles/DefaultTheme.xaml");
            context.RootObject = root;
            context.IntermediateRoot = root;
            // Root is pushed first and popped only at the very end, so every style, setter and
            // template built below sits above root on the stack.
            context.PushParent(root);

            // Must be paired with EndStyle: the style stays on the parent stack while its setters
            // are built, so brush and resource setters resolve with the style as their parent.
            Style BeginStyle(Selector selector)
            {
                Style style = new Style();
                context.PushParent(style);
                style.Selector = selector;
                return style;
            }

            // Pops before adding to root so that root is back on top of the stack when the
            // finished style joins the collection.
            void EndStyle(Style style)
            {
                context.PopParent();
                root.Add(style);
            }

            // Plain values such as doubles, booleans, enums and thicknesses need no context, so
            // this helper leaves the parent stack alone.
            void AddValue(Style style, AvaloniaProperty property, object value)
            {
                style.Setters.Add(new Setter { Property = property, Value = value });
            }

            // The string is parsed with the invariant culture so a brush name like "White"
            // converts the same way under any user locale. The setter is on the stack during
            // conversion so the converter sees the full parent chain.
            void AddBrush(Style style, AvaloniaProperty property, string brush)
            {
                Setter setter = new Setter();
                context.PushParent(setter);
                setter.Property = property;
                setter.Value = (IBrush)new BrushConverter().ConvertFrom(context, CultureInfo.InvariantCulture, brush);
                context.PopParent();
                style.Setters.Add(setter);
            }

            // ProvideTargetProperty is set only for the duration of ProvideValue and cleared right
            // after, so later extensions never see a stale target. The setter's value is resolved
            // by key when the style applies. For example, "ControlContentThemeFontSize" is among
            // the keys the resource style at the end supplies, with the value 12.
            void AddDynamicResource(Style style, AvaloniaProperty property, string key)
            {
                Setter setter = new Setter();
                context.PushParent(setter);
                setter.Property = property;
                DynamicResourceExtension extension = new DynamicResourceExtension(key);
                context.ProvideTargetProperty = XamlIlHelpers.kd();
                setter.Value = extension.ProvideValue(context);
                context.ProvideTargetProperty = null;
                context.PopParent();
                style.Setters.Add(setter);
            }

            // The stack holds setter then template while the deferred factory is created. The
            // build delegate receives the captured context and runs each time a control
            // instantiates the template, not here, so every control gets its own visual tree.
            void AddTemplate(Style style, Func<IServiceProvider, object> build)
            {
                Setter setter = new Setter();
                context.PushParent(setter);
                setter.Property = TemplatedControl.TemplateProperty;
                ControlTemplate template = new ControlTemplate();
                context.PushParent(template);
                template.Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<IControl>(build, context);
                context.PopParent();
                setter.Value = template;
                context.PopParent();
                style.Setters.Add(setter);
            }

            // Every TextBlock gets 12-point white text. The later type styles repeat this size and
            // colour so inputs match plain text.
            Style textBlockStyle = BeginStyle(Selectors.OfType(null, typeof(TextBlock)));
            AddValue(textBlockStyle, TextBlock.FontSizeProperty, 12d);
            AddBrush(textBlockStyle, TextBlock.ForegroundProperty, "White");
            EndStyle(textBlockStyle);

            Style textBoxStyle = BeginStyle(Selectors.OfType(null, typeof(TextBox)));
            AddValue(textBoxStyle, TemplatedControl.FontSizeProperty, 12d);
            AddBrush(textBoxStyle, TemplatedControl.ForegroundProperty, "White");
            // With both off, Tab moves focus instead of inserting a tab, and Enter does not add a
            // line, keeping text boxes single-line.
            AddValue(textBoxStyle, TextBox.AcceptsTabProperty, false);
            AddValue(textBoxStyle, TextBox.AcceptsReturnProperty, false);
            EndStyle(textBoxStyle);

            Style numericUpDownStyle = BeginStyle(Selectors.OfType(null, typeof(NumericUpDown)));
            AddValue(numericUpDownStyle, Layoutable.MinHeightProperty, 24d);
            AddValue(numericUpDownStyle, TemplatedControl.FontSizeProperty, 12d);
            AddBrush(numericUpDownStyle, TemplatedControl.ForegroundProperty, "White");
            EndStyle(numericUpDownStyle);

            Style comboBoxStyle = BeginStyle(Selectors.OfType(null, typeof(ComboBox)));
            AddValue(comboBoxStyle, Layoutable.MinHeightProperty, 24d);
            AddValue(comboBoxStyle, TemplatedControl.FontSizeProperty, 12d);
            AddBrush(comboBoxStyle, TemplatedControl.ForegroundProperty, "White");
            EndStyle(comboBoxStyle);

            // Matches a ComboBox whose name is PART_Popup. It is built without BeginStyle, so it
            // is never pushed and needs no EndStyle. Thickness order is left, top, right, bottom:
            // 8, 10, 10, 8.
            Style comboBoxPopupStyle = new Style { Selector = Selectors.Name(Selectors.OfType(null, typeof(ComboBox)), "PART_Popup") };
            AddValue(comboBoxPopupStyle, TemplatedControl.PaddingProperty, new Thickness(8d, 10d, 10d, 8d));
            root.Add(comboBoxPopupStyle);

            Style checkBoxStyle = BeginStyle(Selectors.OfType(null, typeof(CheckBox)));
            AddValue(checkBoxStyle, Layoutable.MinHeightProperty, 24d);
            // The checkbox template comes from the XamlClosure_1 builder and is applied only
            // through this style's setter.
            AddTemplate(checkBoxStyle, ar.XamlClosure_1.Build);
            EndStyle(checkBoxStyle);

            Style buttonSpinnerStyle = BeginStyle(Selectors.OfType(null, typeof(ButtonSpinner)));
            AddBrush(buttonSpinnerStyle, TemplatedControl.BackgroundProperty, "Transparent");
            AddDynamicResource(buttonSpinnerStyle, TemplatedControl.ForegroundProperty, "TextControlForeground");
            // Adds 10 units of horizontal padding and no vertical padding around the spinner
            // content.
            AddValue(buttonSpinnerStyle, TemplatedControl.PaddingProperty, new Thickness(10d, 0d, 10d, 0d));
            AddDynamicResource(buttonSpinnerStyle, TemplatedControl.BackgroundProperty, "TextControlBackground");
            AddDynamicResource(buttonSpinnerStyle, TemplatedControl.BorderBrushProperty, "TextControlBorderBrush");
            AddDynamicResource(buttonSpinnerStyle, TemplatedControl.BorderThicknessProperty, "TextControlBorderThemeThickness");
            AddDynamicResource(buttonSpinnerStyle, TemplatedControl.CornerRadiusProperty, "ControlCornerRadius");
            AddDynamicResource(buttonSpinnerStyle, Layoutable.MinHeightProperty, "TextControlThemeMinHeight");
            AddDynamicResource(buttonSpinnerStyle, Layoutable.MinWidthProperty, "TextControlThemeMinWidth");
            AddDynamicResource(buttonSpinnerStyle, TemplatedControl.FontSizeProperty, "ControlContentThemeFontSize");
            AddValue(buttonSpinnerStyle, ContentControl.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch);
            AddValue(buttonSpinnerStyle, ContentControl.VerticalContentAlignmentProperty, VerticalAlignment.Center);
            // The spinner is made focusable so it can receive keyboard input.
            AddValue(buttonSpinnerStyle, InputElement.FocusableProperty, true);
            AddTemplate(buttonSpinnerStyle, ar.XamlClosure_2.Build);
            EndStyle(buttonSpinnerStyle);

            // Applies only to HeaderedContentControl instances that carry the class "GroupBox".
            // Other headered controls keep their default look.
            Style groupBoxStyle = BeginStyle(Selectors.Class(Selectors.OfType(null, typeof(HeaderedContentControl)), "GroupBox"));
            AddValue(groupBoxStyle, TemplatedControl.PaddingProperty, new Thickness(8d, 8d, 8d, 8d));
            AddTemplate(groupBoxStyle, ar.XamlClosure_3.Build);
            EndStyle(groupBoxStyle);

            // Targets the ToggleButton named ExpanderHeader inside any Expander's template, so
            // only the header part is restyled: 14-point font, stretched content and a replacement
            // template.
            Style expanderHeaderStyle = BeginStyle(Selectors.Name(Selectors.OfType(Selectors.Template(Selectors.OfType(null, typeof(Expander))), typeof(ToggleButton)), "ExpanderHeader"));
            AddValue(expanderHeaderStyle, TemplatedControl.FontSizeProperty, 14d);
            AddValue(expanderHeaderStyle, ContentControl.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch);
            AddTemplate(expanderHeaderStyle, ar.XamlClosure_4.Build);
            EndStyle(expanderHeaderStyle);

            // Fixed values here (white foreground, MinHeight 24, size 12) sit beside dynamic keys.
            // The height therefore stays 24 regardless of theme, while width, padding, border and
            // corner radius still follow the theme resources.
            Style numericUpDownExStyle = BeginStyle(Selectors.OfType(null, typeof(global::FENVAVEL.Echo.View.Controls.NumericUpDownEx)));
            AddBrush(numericUpDownExStyle, TemplatedControl.ForegroundProperty, "White");
            AddDynamicResource(numericUpDownExStyle, TemplatedControl.BackgroundProperty, "TextControlBackground");
            AddDynamicResource(numericUpDownExStyle, TemplatedControl.BorderThicknessProperty, "TextControlBorderThemeThickness");
            AddDynamicResource(numericUpDownExStyle, TemplatedControl.BorderBrushProperty, "TextControlBorderBrush");
            AddValue(numericUpDownExStyle, Layoutable.MinHeightProperty, 24d);
            AddDynamicResource(numericUpDownExStyle, Layoutable.MinWidthProperty, "TextControlThemeMinWidth");
            AddValue(numericUpDownExStyle, TemplatedControl.FontSizeProperty, 12d);
            AddDynamicResource(numericUpDownExStyle, TemplatedControl.PaddingProperty, "TextControlThemePadding");
            AddDynamicResource(numericUpDownExStyle, TemplatedControl.CornerRadiusProperty, "ControlCornerRadius");
            AddTemplate(numericUpDownExStyle, ar.XamlClosure_5.Build);
            EndStyle(numericUpDownExStyle);

            // This style has no selector and no setters. It only contributes resources, which are
            // looked up by the key-based setters above. For example, "TextControlThemePadding" is
            // 8 left, 3 top, 6 right and 1 bottom.
            Style resourceStyle = new Style();
            resourceStyle.Resources.Add("SystemControlForegroundBaseHighBrush", SolidColorBrush.Parse("#FFFFFFFF"));
            resourceStyle.Resources.Add("SystemControlErrorTextForegroundBrush", SolidColorBrush.Parse("#FFFF0000"));
            resourceStyle.Resources.Add("ControlContentThemeFontSize", 12d);
            resourceStyle.Resources.Add("ContentControlFontSize", 12d);
            resourceStyle.Resources.Add("TextControlThemeMinHeight", 24d);
            resourceStyle.Resources.Add("TextControlThemePadding", new Thickness(8d, 3d, 6d, 1d));
            resourceStyle.Resources.Add("ListViewItemMinHeight", 32d);
            resourceStyle.Resources.Add("ComboBoxEditableTextPadding", new Thickness(8d, 0d, 30d, 0d));
            resourceStyle.Resources.Add("ComboBoxMinHeight", 24d);
            resourceStyle.Resources.Add("ComboBoxPadding", new Thickness(8d, 2d, 0d, 2d));
            resourceStyle.Resources.Add("TreeViewItemMinHeight", 24d);
            resourceStyle.Resources.Add("TimePickerHostPadding", new Thickness(0d, 1d, 0d, 2d));
            resourceStyle.Resources.Add("DatePickerHostPadding", new Thickness(0d, 1d, 0d, 2d));
            resourceStyle.Resources.Add("DatePickerHostMonthPadding", new Thickness(9d, 0d, 0d, 1d));
            resourceStyle.Resources.Add("NavigationViewItemOnLeftMinHeight", 32d);
            resourceStyle.Resources.Add("ExpanderHeaderPadding", new Thickness(8d, 8d, 8d, 8d));
            resourceStyle.Resources.Add("ExpanderContentPadding", new Thickness(8d, 8d, 8d, 8d));
            root.Add(resourceStyle);

            // Balances the push of root, leaving the parent stack as it was when the context was
            // created.
            context.PopParent();
            // The name scope is attached only when root is a StyledElement. Either way the scope
            // is completed next, so no further names can be registered in it.
            if ((object)root is StyledElement element)
            {
                NameScope.SetNameScope(element, context.AvaloniaNameScope);
            }
            context.AvaloniaNameScope.Complete();
        }
    }
}
