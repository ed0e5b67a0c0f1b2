/*
 * Compares two bound LogLevel values and returns true when they are equal; it works one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using FENVAVEL.Logging;

namespace WpfControls.Diagnostics
{
    public class AlertViewerLevelConverter : IMultiValueConverter 
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // For example, Warning and Warning give true. Any other pair of values, or a count
            // other than two, gives null.
            if (values.Length == 2 && values[0] is FENVAVEL.Logging.LogLevel && values[1] is FENVAVEL.Logging.LogLevel) {
                var level = (FENVAVEL.Logging.LogLevel)values[0];
                var warning = (FENVAVEL.Logging.LogLevel)values[1];
                return level == warning;
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
