/*
 * Gives a compact input that stays collapsed to its button and slides out a text box while the
 * mouse is over it or while the text box or button holds focus. The template parts found in
 * OnApplyTemplate feed focus and key events into the handlers, which share the _hasFocus flag to
 * decide when to return to the "Collapsed" visual state. Pressing Return in the text box runs
 * ButtonCommand with ButtonCommandParameter and then collapses the control. The theme template has
 * to define the "Expanded" and "Collapsed" states for these switches to show.
 */
using FENVAVEL.Desktop.Controls.Annotations;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace FENVAVEL.Desktop.Controls
{
    public class TextBoxSlideOut : Control
    {
        public static readonly DependencyProperty ButtonIconProperty = DependencyProperty.Register(
            "ButtonIcon",
            typeof(ImageSource),
            typeof(TextBoxSlideOut));

        /// <summary>
        /// Defaults to an empty string and binds two-way by default, so a binding written without a
        /// Mode still pushes typed text back to its source.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(TextBoxSlideOut),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Falls back to 50 when unset; nothing in this class limits the value.
        /// </summary>
        public static readonly DependencyProperty TextBoxWidthProperty = DependencyProperty.Register(
            "TextBoxWidth",
            typeof(double),
            typeof(TextBoxSlideOut),
            new PropertyMetadata(50d));

        public static readonly DependencyProperty ToolTipTextProperty = DependencyProperty.Register(
            "ToolTipText",
            typeof(string),
            typeof(TextBoxSlideOut));

        public static readonly DependencyProperty ButtonCommandProperty = DependencyProperty.Register(
            "ButtonCommand",
            typeof(ICommand),
            typeof(TextBoxSlideOut));

        public static readonly DependencyProperty ButtonCommandParameterProperty = DependencyProperty.Register(
            "ButtonCommandParameter",
            typeof(object),
            typeof(TextBoxSlideOut));

        /// <summary>
        /// The explicit casts in OnApplyTemplate throw if a part with this name has another type,
        /// while a missing part just leaves the field null.
        /// </summary>
        private const string PART_TextBox = "PART_TextBox";
        private const string PART_Button = "PART_Button";

        static TextBoxSlideOut()
        {
            // Points the default style key at this type so the theme style for TextBoxSlideOut
            // supplies the template, its parts and its visual states.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof (TextBoxSlideOut),
                new FrameworkPropertyMetadata(typeof (TextBoxSlideOut)));
        }

        protected override void OnMouseEnter(
            [NotNull] MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            VisualStateManager.GoToState(this, "Expanded", true);
        }

        protected override void OnMouseLeave(
            [NotNull] MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            // A focused text box keeps the control open while the user types; collapsing is then
            // left to TextBox_LostFocus.
            if (_textBox == null
                || !_textBox.IsFocused)
            {
                VisualStateManager.GoToState(this, "Collapsed", true);

                _hasFocus = false;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Either part may be absent; the null checks below skip wiring for whichever one is
            // missing.
            _textBox = (TextBox)GetTemplateChild(PART_TextBox);
            _button = (IconButton)GetTemplateChild(PART_Button);

            if (_textBox != null)
            {
                _textBox.GotFocus += TextBox_GotFocus;
                _textBox.LostFocus += TextBox_LostFocus;
                _textBox.KeyDown += TextBox_KeyDown;
            }

            if (_button != null)
            {
                _button.GotFocus += Button_GotFocus;
            }

            //// Needed to make it hide when other controls get focus
            VisualStateManager.GoToState(this, "Collapsed", false);
        }

        private void TextBox_KeyDown(
            [NotNull] object sender,
            [NotNull] KeyEventArgs e)
        {
            // The command runs only if it reports that it can execute with the current parameter;
            // other keys and unexecutable commands change nothing.
            if (e.Key == Key.Return
                && ButtonCommand != null
                && ButtonCommand.CanExecute(ButtonCommandParameter))
            {
                ButtonCommand.Execute(ButtonCommandParameter);
                // The flag is cleared so it agrees with the collapsed state set next, which
                // switches at once without a transition.
                _hasFocus = false;

                VisualStateManager.GoToState(this, "Collapsed", false);
            }
        }

        private void Button_GotFocus(
            [CanBeNull] object sender,
            [NotNull] RoutedEventArgs e)
        {
            // When focus moves from the text box to the button inside the 500 ms window, this sets
            // the flag again so the pending LostFocus check keeps the control expanded.
            _hasFocus = true;
        }

        private async void TextBox_LostFocus(
            [CanBeNull] object sender,
            [NotNull] RoutedEventArgs e)
        {
            // Example: the text box loses focus at 0 ms and the button gains it at 10 ms, so the
            // flag is true at 500 ms and nothing collapses; if neither part regains focus, the
            // control collapses at 500 ms.
            _hasFocus = false;

            // wait on a thread to see if focus has shifted to minimize flickering between possible sibling controls
            await Task.Delay(500);

            if (!_hasFocus)
                VisualStateManager.GoToState(this, "Collapsed", false);
        }

        private void TextBox_GotFocus(
            [CanBeNull] object sender,
            [NotNull] RoutedEventArgs e)
        {
            _hasFocus = true;
        }

        private TextBox _textBox;
        private IconButton _button;
        /// <summary>
        /// Shared by the focus, key and mouse handlers; true after the text box or button last
        /// received focus.
        /// </summary>
        private bool _hasFocus;

        public ImageSource ButtonIcon
        {
            get { return (ImageSource)GetValue(ButtonIconProperty); }
            set { SetValue(ButtonIconProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public double TextBoxWidth
        {
            get { return (double)GetValue(TextBoxWidthProperty); }
            set { SetValue(TextBoxWidthProperty, value); }
        }

        public string ToolTipText
        {
            get { return (string)GetValue(ToolTipTextProperty); }
            set { SetValue(ToolTipTextProperty, value); }
        }

        public ICommand ButtonCommand
        {
            get { return (ICommand)GetValue(ButtonCommandProperty); }
            set { SetValue(ButtonCommandProperty, value); }
        }

        public object ButtonCommandParameter
        {
            get { return GetValue(ButtonCommandParameterProperty); }
            set { SetValue(ButtonCommandParameterProperty, value); }
        }
    }
}
