using System;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace FENVAVEL.Echo.DiagnosticsView.Converters;

/// <summary>
/// A uint ARGB colour to and from eight hex digits, e.g. 0xFF00FF00 and "FF00FF00".
/// </summary>
public class ColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => value is uint color ? color.ToString("X8") : null;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => uint.TryParse(value as string, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var color) ? color : BindingOperations.DoNothing;
}
