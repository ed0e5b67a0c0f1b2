/*
 * Maps true to the shared active brush, and false, null or any non-bool value to the inactive
 * brush; converting back throws.
 */
using Avalonia.Data.Converters;
using Avalonia.Media;
using System;
using System.Globalization;

namespace FENVAVEL.Echo.View.Converters;

public class ActiveBrushConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is bool b && b)
            return Resources.ActiveBrush;

        return Resources.InactiveBrush;
	}

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
