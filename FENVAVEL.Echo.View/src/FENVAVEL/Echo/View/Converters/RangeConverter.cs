/*
 * Builds an array of consecutive numbers starting at 0 from a '|'-separated parameter: "N" or
 * "X|N" gives the ints 0 to N-1, and "Byte|N" gives bytes instead.
 */
using Avalonia.Data.Converters;
using System;
using System.Globalization;
using System.Linq;

namespace FENVAVEL.Echo.View.Converters;

public class RangeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var par = parameter?.ToString().Split('|', StringSplitOptions.RemoveEmptyEntries);
        if (par is { Length: > 0 })
        {
            // If the second part is not an integer, the first part is tried as the count, so "5|x"
            // gives 0 to 4; input with no integer gives null.
            if (par.Length > 1 && int.TryParse(par[1], out var count))
            {
                if (par[0] == nameof(Byte))
                    return Enumerable.Range(byte.MinValue, count).Select(i => Byte.Parse(i.ToString())).ToArray();

                return Enumerable.Range(0, count).ToArray();
            }

            if (int.TryParse(par[0], out var c))
                return Enumerable.Range(0, c).ToArray();
        }

        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
