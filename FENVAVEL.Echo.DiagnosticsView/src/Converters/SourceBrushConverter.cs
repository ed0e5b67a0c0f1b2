using System;
using System.Globalization;
using Avalonia.Data.Converters;
using FENVAVEL.Echo.View;

namespace FENVAVEL.Echo.OsdView.Converters;

/// <summary>
/// A source that is in use (true) gets the source accent brush, any other value the leading brush.
/// </summary>
public class SourceBrushConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => value is true ? Resources.SourceAccentBrush : Resources.LeadingBrush;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => throw new NotImplementedException();
}
