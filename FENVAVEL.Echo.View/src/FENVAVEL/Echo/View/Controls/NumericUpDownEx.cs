/*
 * Wraps the numeric up-down so that typing goes through a TextBoxEx and only committed text
 * reaches the control. Each time the template is applied, the previous inner text box is unhooked,
 * and the new one gets a decimal-number pattern and the current Text. Its committed text is then
 * fed back into Text. A pointer press in the text box hands pointer capture to the spinner part.
 */
using System;
using System.Globalization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Styling;
using Avalonia.Threading;

namespace FENVAVEL.Echo.View.Controls
{
    public class NumericUpDownEx : NumericUpDown, IStyleable
    {
        Type IStyleable.StyleKey => typeof(NumericUpDownEx);
        
        private TextBoxEx? _textBoxEx;
        private Spinner? _spinner;
        private IDisposable? _textBoxTextChangedSubscription;
        
        protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
        {
            base.OnApplyTemplate(e);
            
            // Re-templating swaps in a new PART_TextBoxEx, so the old handler and subscription are
            // released first to stop the old box writing to Text.
            if (_textBoxEx != null)
            {
                _textBoxEx.PointerPressed -= TextBoxOnPointerPressed;
                _textBoxTextChangedSubscription?.Dispose();
            }
            
            _textBoxEx = e.NameScope.Find<TextBoxEx>("PART_TextBoxEx");

            if (_textBoxEx != null)
            {
                // The separator is backslash-escaped so it counts literally. With "." this accepts
                // "-12.5" and "12.", but not ".5", which lacks a leading digit.
                _textBoxEx.ValidationRegex = $@"^-?\d+\{CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator}?\d*$";
                // This setter also writes the box's Text, so the box starts out showing the
                // control's value.
                _textBoxEx.ValidatedText = Text;

                _textBoxEx.PointerPressed += TextBoxOnPointerPressed;
                // Only committed values arrive here, so Text changes on Enter or focus loss, not
                // on each keystroke.
                _textBoxTextChangedSubscription = _textBoxEx
                    .GetObservable(TextBoxEx.ValidatedTextProperty)
                    .Subscribe(txt => Text = txt);
            }
            
            _spinner = e.NameScope.Find<Spinner>("PART_Spinner");
        }
        
        private void TextBoxOnPointerPressed(object? sender, PointerPressedEventArgs e)
        {
            // If the Spinner hasn't captured the pointer, let it capture the pointer once input has been processed
            if (_spinner != null && e.Pointer.Captured != _spinner)
            {
                Dispatcher.UIThread.InvokeAsync(() => e.Pointer.Capture(_spinner), DispatcherPriority.Input);
            }
        }
    }
}
