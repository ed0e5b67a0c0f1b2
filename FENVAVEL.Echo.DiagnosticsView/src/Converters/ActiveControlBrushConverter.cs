using System;
using System.Globalization;
using Avalonia.Data.Converters;
using FENVAVEL.Echo.View;

namespace FENVAVEL.Echo.DiagnosticsView.Converters;

/// <summary>
/// A control that is on (true) gets the active brush, any other value the plain button background.
/// </summary>
public class ActiveControlBrushConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => value is true ? Resources.ActiveBrush : Resources.ButtonBackgroundBrush;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => throw new NotImplementedException();
}
