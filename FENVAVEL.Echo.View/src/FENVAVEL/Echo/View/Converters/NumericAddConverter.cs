/*
 * Adds the converter parameter, parsed as the binding's target type, to the value for double,
 * decimal, float, int, short and byte targets; other targets throw, and so does converting back.
 */
using Avalonia.Data.Converters;
using System;
using System.Globalization;

namespace FENVAVEL.Echo.View.Converters;

public class NumericAddConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value == null || parameter == null)
            return value;

        var result = value;

        // The value must already be boxed as the target type, or the unboxing cast throws. Short
        // and byte sums wrap, so byte 250 plus 10 gives 4.
        if (targetType == typeof(double))
            result = (double)value + double.Parse(parameter.ToString());
        else if (targetType == typeof(decimal))
            result = (decimal)value + decimal.Parse(parameter.ToString());
        else if (targetType == typeof(float))
            result = (float)value + float.Parse(parameter.ToString());
        else if (targetType == typeof(int))
            result = (int)value + int.Parse(parameter.ToString());
        else if (targetType == typeof(short))
            result = (short)((short)value + short.Parse(parameter.ToString()));
        else if (targetType == typeof(byte))
            result = (byte)((byte)value + byte.Parse(parameter.ToString()));
        else
            throw new NotImplementedException(targetType.ToString());

        return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
