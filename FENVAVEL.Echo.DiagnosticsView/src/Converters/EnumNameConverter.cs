using System;
using System.Globalization;
using Avalonia.Data.Converters;
using FENVAVEL.Extensions;

namespace FENVAVEL.Echo.DiagnosticsView.Converters;

/// <summary>
/// An enum value to its description, or its name where it has none.
/// </summary>
public class EnumNameConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => value is Enum e ? e.GetDescription() : value?.ToString();

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => throw new NotImplementedException();
}
