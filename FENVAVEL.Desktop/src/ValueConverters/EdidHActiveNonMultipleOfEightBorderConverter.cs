/*
 * WPF one-way converter that turns a bool into a border brush: transparent when the value is true,
 * orange (255, 159, 26) when it is false.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace FENVAVEL.Desktop.ValueConverters;

public class EdidHActiveNonMultipleOfEightBorderConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // This unboxing cast throws if the bound value is null or not a bool.
        bool isMultipleOfEight = (bool)value;

        if (isMultipleOfEight)
        {
            return new SolidColorBrush(Colors.Transparent);
        }

        return new SolidColorBrush(Color.FromRgb(255, 159, 26));
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The binding must be one-way, because converting back always throws.
        throw new NotSupportedException();
    }
}
