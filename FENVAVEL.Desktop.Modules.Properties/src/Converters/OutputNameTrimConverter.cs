/*
 * One-way converter that keeps only the text before the first '@', so "Out1@node" shows as "Out1".
 * A string without '@' and any non-string pass through unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace FENVAVEL.Desktop.Modules.Properties.Converters
{
    public class OutputNameTrimConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var returnValue = value;

            if (value is string stringValue)
                returnValue = stringValue.Split('@').First();

            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
