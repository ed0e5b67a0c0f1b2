/*
 * Formats a number with its units for a WPF multi-binding. The first value is parsed as a double,
 * the second gives the units, and an optional third gives the decimal places. The binding
 * parameter can supply a composite template. Missing or unparsable values give an empty string,
 * and converting back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace FENVAVEL.Desktop.Modules.Configuration.Converters
{
    /// <summary>
    /// Converts [AvailableValue, Units, DecimalPlaces] => "Available (123.45 Mb)"
    /// </summary>
    public class FormattedValueWithUnitsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 2)
                return string.Empty;

            // Parse value (accept double/number-like)
            if (!double.TryParse(values[0]?.ToString(), out var numeric))
                return string.Empty;

            var units = values[1]?.ToString() ?? string.Empty;

            // Decimal places optional
            int decimals = 0;
            if (values.Length > 2 && values[2] != null && int.TryParse(values[2].ToString(), out var d))
            {
                // Negative counts clamp to zero, so -2 gives "F0", while 3 gives "F3" and formats
                // 123.4567 as "123.457".
                decimals = Math.Max(0, d);
            }

            var format = decimals == 0 ? "F0" : $"F{decimals}";
            var valueStr = numeric.ToString(format, culture);

            // Template in parameter, e.g. "Available ({0} {1})"
            var template = parameter?.ToString() ?? "Available ({0} {1})";

            // If Units empty, remove the extra space before {1}
            if (string.IsNullOrWhiteSpace(units))
                return string.Format(template.Replace(" {1}", ""), valueStr);

            return string.Format(template, valueStr, units);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
