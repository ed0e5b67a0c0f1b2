/*
 * Separates the text being typed from a committed value, ValidatedText. Enter (when AcceptsReturn
 * is off) or losing focus checks Text against ValidationRegex. A match commits it; a mismatch
 * restores the committed value. Escape always discards the edit. While the control is enabled, the
 * ":error" pseudo-class shows whether the current Text fails the pattern. A null pattern accepts
 * everything.
 */
using System;
using System.Text.RegularExpressions;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Styling;

namespace FENVAVEL.Echo.View.Controls
{
    public class TextBoxEx : TextBox, IStyleable
    {
        /// <summary>
        /// Reuses the plain TextBox styles and template instead of needing its own.
        /// </summary>
        protected override Type StyleKeyOverride => typeof(TextBox);
        
        /// <summary>
        /// Binds two-way by default, so committed text flows back to the bound source.
        /// </summary>
        public static readonly DirectProperty<TextBoxEx, string?> ValidatedTextProperty;
        public static readonly DirectProperty<TextBoxEx, string?> ValidationRegexProperty;
        public static readonly DirectProperty<TextBoxEx, bool> IsValidProperty;
        
        public string? ValidatedText
        {
            get => _validatedText;
            set
            {
                SetAndRaise(ValidatedTextProperty, ref _validatedText, value);
                // Writing Text here makes the display match the committed value; ValidateAndSet
                // relies on this.
                Text = _validatedText;
            }
        }
        
        public string? ValidationRegex
        {
            get => _validationRegex;
            set
            {
                if (SetAndRaise(ValidationRegexProperty, ref _validationRegex, value))
                {
                    // The pattern is compiled only when it actually changes; null turns validation
                    // off.
                    _regex = _validationRegex != null ? new Regex(_validationRegex) : null;
                }
            }
        }
        
        public bool IsValid
        {
            get => _isValid;
            private set => SetAndRaise(IsValidProperty, ref _isValid, value);
        }
        
        private Regex? _regex;
        /// <summary>
        /// Starts true because no text has been rejected yet.
        /// </summary>
        private bool _isValid = true;
        private string? _validatedText;
        private string? _validationRegex;
        
        static TextBoxEx()
        {
            ValidatedTextProperty = AvaloniaProperty.RegisterDirect<TextBoxEx, string?>(nameof(ValidatedText), 
                o => o.ValidatedText, 
                (o, v) => o.ValidatedText = v,
                defaultBindingMode: BindingMode.TwoWay,
                enableDataValidation:true);
            
            ValidationRegexProperty = AvaloniaProperty.RegisterDirect<TextBoxEx, string?>(nameof(ValidationRegex), 
                o => o.ValidationRegex,
                (o, v) => o.ValidationRegex = v,
                defaultBindingMode: BindingMode.OneWay);
            
            IsValidProperty = AvaloniaProperty.RegisterDirect<TextBoxEx, bool>(nameof(IsValid), 
                o => o.IsValid, 
                (o, v) => o.IsValid = v);
        }
        
        public TextBoxEx()
        {
            // Recomputes the error state on every Text change and every enable toggle.
            this.GetObservable(TextProperty).Subscribe(t => UpdateErrorState());
            this.GetObservable(IsEnabledProperty).Subscribe(t => UpdateErrorState());
        }
        
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // With AcceptsReturn on, Enter goes to the base class so it can insert a newline.
            if (e.Key == Key.Enter && !AcceptsReturn)
            {
                if (!ValidateAndSet())
                {
                    Text = ValidatedText;
                }
                // Marking the key handled keeps Enter from reaching parent controls.
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                Text = ValidatedText;
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
        
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // Leaving the box works like Enter: valid text is committed, and invalid text reverts.
            if (!ValidateAndSet())
            {
                Text = ValidatedText;
            }
            base.OnLostFocus(e);
        }

        private bool ValidateAndSet()
        {
            // A null Text is tested as an empty string; with "^\d+$", an empty box is therefore
            // invalid.
            IsValid = _regex?.IsMatch(Text ?? string.Empty) ?? true;
            if (IsValid)
            {
                ValidatedText = Text;
            }
            return IsValid;
        }
        
        private void UpdateErrorState()
        {
            // Disabled boxes never show ":error", even when their text fails the pattern.
            PseudoClasses.Set(":error", IsEnabled && !(_regex?.IsMatch(Text ?? string.Empty) ?? true));
        }
    }
}
