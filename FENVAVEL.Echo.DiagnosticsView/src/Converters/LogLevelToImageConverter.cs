using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media.Imaging;
using Avalonia.Platform;

namespace FENVAVEL.Echo.DiagnosticsView.Converters;

/// <summary>
/// A syslog level to the image Assets/&lt;Level&gt;.png of this program; null where the program
/// ships no such image.
/// </summary>
public class LogLevelToImageConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var uri = new Uri($"avares://FENVAVEL.Echo.DiagnosticsView/Assets/{value}.png");
        return value != null && AssetLoader.Exists(uri) ? new Bitmap(AssetLoader.Open(uri)) : null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => throw new NotImplementedException();
}
