/*
 * One-way converter that negates a bound bool. The unboxing cast needs the value to be a boxed
 * bool.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace WpfControls.ValueConverters
{
    public class BoolInvertConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool b = (bool)value;
            return !b;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
