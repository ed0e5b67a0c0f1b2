// Stand-in for Telerik UI for WPF (not served): RadNumericUpDown over WPF's RangeBase.
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Has no text box or spin buttons here, unlike Telerik's RadNumericUpDown.
    /// </summary>
    public class RadNumericUpDown : RangeBase
    {
        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            OnValueChanged(new RadRangeBaseValueChangedEventArgs(oldValue, newValue));
        }

        protected virtual void OnValueChanged(RadRangeBaseValueChangedEventArgs e) { }
    }

    public class RadRangeBaseValueChangedEventArgs : RoutedEventArgs
    {
        public RadRangeBaseValueChangedEventArgs(double? oldValue, double? newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public double? OldValue { get; }

        public double? NewValue { get; }
    }
}
