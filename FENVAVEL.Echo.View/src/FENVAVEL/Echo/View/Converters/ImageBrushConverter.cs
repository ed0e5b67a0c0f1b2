/*
 * Turns a non-empty file path string into a brush that stretches the loaded bitmap to fill its
 * area; any other value gives null, and converting back throws.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;
using Avalonia.Media.Imaging;

namespace FENVAVEL.Echo.View.Converters;

public class ImageBrushConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is string path && !string.IsNullOrEmpty(path))
            return new ImageBrush(new Bitmap(path)) { Stretch = Stretch.Fill };

        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
