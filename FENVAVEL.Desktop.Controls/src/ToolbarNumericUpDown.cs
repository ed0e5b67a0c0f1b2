/*
 * Extends the Telerik numeric up-down so that changing the value, either by typing or with the
 * increase and decrease repeat buttons, pushes keyboard focus out of its inner text box.
 * OnApplyTemplate finds the "textbox", "increase" and "decrease" template parts, and the
 * value-change override and the buttons' lost-capture handler both route to MakeTextBoxLoseFocus.
 */
using FENVAVEL.Desktop.Controls.Annotations;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Controls
{
    public class ToolbarNumericUpDown : RadNumericUpDown
    {
        #region Initialization

        static ToolbarNumericUpDown()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ToolbarNumericUpDown),
                new FrameworkPropertyMetadata(typeof(ToolbarNumericUpDown)));
        }

        #endregion Initialization

        #region Overrides

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            //// Retrieving inner TextBox from style
            _textBox = (TextBox)GetTemplateChild("textbox");

            //// Make sure the TextBox is always HitTestVisible otherwise the user wont be able to edit
            if (_textBox != null)
            {
                _textBox.IsHitTestVisible = true;
            }

            // The handler is detached from the previous template's button before the field is
            // replaced, so applying the template again leaves no handler on the old buttons.
            if (_increase != null)
            {
                _increase.LostMouseCapture -= OnIncreaseDecreaseLostMouseCapture;
            }

            _increase = (RepeatButton)GetTemplateChild("increase");

            if (_increase != null)
            {
                _increase.LostMouseCapture += OnIncreaseDecreaseLostMouseCapture;
            }

            if (_decrease != null)
            {
                _decrease.LostMouseCapture -= OnIncreaseDecreaseLostMouseCapture;
            }

            _decrease = (RepeatButton)GetTemplateChild("decrease");

            if (_decrease != null)
            {
                _decrease.LostMouseCapture += OnIncreaseDecreaseLostMouseCapture;
            }
        }

        /// <summary>
        /// A repeat button loses mouse capture when it is released after a click or hold, so focus
        /// leaves the text box once stepping ends.
        /// </summary>
        private void OnIncreaseDecreaseLostMouseCapture(
            [CanBeNull] object sender,
            [CanBeNull] MouseEventArgs e)
        {
            MakeTextBoxLoseFocus();
        }

        /// <summary>
        /// Left empty without a base call, so the base class's own left-button handling never runs
        /// for this control.
        /// </summary>
        protected override void OnMouseLeftButtonDown(
            [CanBeNull] MouseButtonEventArgs e)
        {
        }

        protected override void OnValueChanged(
            [CanBeNull] RadRangeBaseValueChangedEventArgs e)
        {
            base.OnValueChanged(e);

            MakeTextBoxLoseFocus();
        }

        private void MakeTextBoxLoseFocus()
        {
            // Only acts while the text box has focus, so a value change made elsewhere never
            // steals focus from another control.
            if (_textBox != null
                && _textBox.IsFocused)
            {
                // Asks WPF to move focus from the text box in the Down direction, taking it out of
                // the editing field.
                TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Down);
                _textBox.MoveFocus(request);
            }
        }

        #endregion Overrides

        private TextBox _textBox;
        private RepeatButton _increase;
        private RepeatButton _decrease;
    }
}
