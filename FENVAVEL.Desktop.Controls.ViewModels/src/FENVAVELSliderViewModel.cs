/*
 * Exposes a slider's value and range settings to bindings, while the value itself lives elsewhere
 * and is read and written through the delegates given to the constructor. Value calls the getter
 * on every read. When integers only are used, it rounds before calling the setter, then raises a
 * change notice. The range, step, tick and repeat settings are notifying properties with defaults
 * set in the constructor.
 */
using System;
using System.ComponentModel;
using Prism.Mvvm;



namespace FENVAVEL.Desktop.Controls.ViewModels
{
    public partial class FENVAVELSliderViewModel : BindableBase
    {
        public FENVAVELSliderViewModel(
                Func<float?> getValue,                        // function to get the actual value
                Action<float?> setValue,                      // function to set the actual value
                bool usesIntegersOnly = true)                 // default integer value only
        {
            _minimum = 0;
            _maximum = 100;
            _smallChange = 1;
            _isSnapToTickEnabled = false;
            _repeatInterval = 15;
            _customUnit = "";
            GetValue = getValue;
            SetValue = setValue;
            // Dividing by 1 leaves the maximum as it is, so the default tick frequency is
            // floor(100) = 100, one tick span across the whole range.
            _tickFrequency = Math.Floor(_maximum / 1);

            _usesIntegersOnly = usesIntegersOnly;
        }
        public float? Value
        {
            // Yields null when no getter was supplied.
            get { return GetValue?.Invoke(); }
            set 
            {
                float? v = value;
                if (value.HasValue && _usesIntegersOnly)
                    v = (float)Math.Round((double)value.Value);
                SetValue(v); 
                RaisePropertyChanged(nameof(Value));
            }
        }
        /// <summary>
        /// Call after the underlying value or maximum changes elsewhere so bindings re-read Value
        /// and Maximum.
        /// </summary>
        public void RefreshProperties()
        {
            OnPropertyChanged(new PropertyChangedEventArgs("Value"));
            OnPropertyChanged(new PropertyChangedEventArgs("Maximum"));
        }
        public double Minimum
        {
            get { return _minimum; }
            set { SetProperty(ref _minimum, value, nameof(Minimum)); }
        }
        public double Maximum
        {
            get { return _maximum; }
            // The tick frequency is recomputed only when the maximum really changes, so 250.7
            // gives 250. It is written straight to the field, so no TickFrequency notice is
            // raised.
            set { if (SetProperty(ref _maximum, value, nameof(Maximum))) 
                    _tickFrequency = Math.Floor(_maximum / 1);  
            }
        }
        public double SmallChange
        {
            get { return _smallChange; }
            set { SetProperty(ref _smallChange, value, nameof(SmallChange)); }
        }
        public double TickFrequency
        {
            get { return _tickFrequency; }
            set { SetProperty(ref _tickFrequency, value, nameof(TickFrequency)); }
        }
        public bool IsSnapToTickEnabled
        {
            get { return _isSnapToTickEnabled; }
            set { SetProperty(ref _isSnapToTickEnabled, value, nameof(IsSnapToTickEnabled)); }
        }
        public int RepeatInterval
        {
            get { return _repeatInterval; }
            set { SetProperty(ref _repeatInterval, value, nameof(RepeatInterval)); }
        }
        public int NumberDecimalDigits
        {
            // Integer-only sliders show no decimals; the others show two.
            get => _usesIntegersOnly ? 0 : 2;
        }
        public string CustomUnit
        {
            get { return _customUnit; }
            set { SetProperty(ref _customUnit, value, nameof(CustomUnit)); }
        }
    }
}
