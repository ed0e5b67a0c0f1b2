using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace FENVAVEL.Echo.DiagnosticsView.Converters;

/// <summary>
/// An enum value to all values of its enum type, to fill a ComboBox.
/// </summary>
public class EnumValuesConverter : IValueConverter
{
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, Array> Values = new();

    // One array per enum type: a new array on each value change would reset the ComboBox, which
    // then wrote its old selection back over the new value.
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => value is Enum ? Values.GetOrAdd(value.GetType(), Enum.GetValues) : null;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => throw new NotImplementedException();
}
