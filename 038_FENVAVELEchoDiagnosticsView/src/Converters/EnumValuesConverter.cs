using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace FENVAVEL.Echo.DiagnosticsView.Converters;

/// <summary>
/// An enum value to all values of its enum type, to fill a ComboBox.
/// </summary>
public class EnumValuesConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => value is Enum ? Enum.GetValues(value.GetType()) : null;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => throw new NotImplementedException();
}
