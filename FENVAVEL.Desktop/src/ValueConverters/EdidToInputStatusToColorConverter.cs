/*
 * WPF one-way converter that turns an EdidToInputStatus into a fill brush. FailedValidation gives
 * red, Success gives green, and EdidChanged and every other value give yellow.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using FENVAVEL.Desktop.Data.EdidManager;

namespace FENVAVEL.Desktop.ValueConverters;

public class EdidToInputStatusToColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null value, or a value that is not an EdidToInputStatus, becomes the enum's zero value
        // instead of throwing. That zero value then goes through the same switch as any real
        // status.
        EdidToInputStatus status = (value as EdidToInputStatus?).GetValueOrDefault();

        switch (status)
        {
            case EdidToInputStatus.FailedValidation:
                return new SolidColorBrush(Color.FromRgb(255, 0, 0));
            case EdidToInputStatus.EdidChanged:
                // EdidChanged shares the yellow of the default case, so only FailedValidation and Success stand
                // out.
                return new SolidColorBrush(Color.FromRgb(255, 255, 0));
            case EdidToInputStatus.Success:
                // Success is green and FailedValidation is red.
                return new SolidColorBrush(Color.FromRgb(0, 255, 25));
            default:
                return new SolidColorBrush(Color.FromRgb(255, 255, 0));
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Converting back is not supported, so this converter only works on one-way bindings.
        throw new NotSupportedException();
    }
}
