/*
 * Converts in both directions with the same PrimitivesTypeConverter call, passing the value, the
 * requested target type and the culture; the parameter is ignored.
 */
using Avalonia.Data.Converters;
using FENVAVEL.Reflection;
using System;
using System.Globalization;

namespace FENVAVEL.Echo.View.Converters;

public class NumberConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return PrimitivesTypeConverter.Convert(value, targetType, culture);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return PrimitivesTypeConverter.Convert(value, targetType, culture);
    }
}
