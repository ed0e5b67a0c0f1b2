/*
 * Formats a bound value as fixed-point text with a digit count taken from the converter parameter,
 * and turns edited text back into a double when it parses.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace FENVAVEL.Desktop.Modules.Configuration.Converters
{
    public class DecimalPrecisionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return string.Empty;
            double number;
            if (!double.TryParse(value.ToString(), out number)) return value.ToString();

            int digits = 0;
            int parsed;
            if (parameter != null && int.TryParse(parameter.ToString(), out parsed))
            {
                // Negative parameters clamp to zero; for example, parameter "2" with value 3.14159
                // gives "3.14", while "-1" gives "3".
                digits = Math.Max(0, parsed);
            }
            string format = digits == 0 ? "F0" : string.Format("F{0}", digits);
            return number.ToString(format, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;
            double number;
            if (double.TryParse(value.ToString(), out number)) return number;
            // Text that does not parse is passed back unchanged.
            return value;
        }
    }
}
