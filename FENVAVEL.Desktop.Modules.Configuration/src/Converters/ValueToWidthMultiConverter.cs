/*
 * Scales an available width by a device value's share of the group maximum, so all bars share one
 * scale. Inputs that are the wrong count or not boxed doubles give 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace FENVAVEL.Desktop.Modules.Configuration.Converters
{
    /// <summary>
    /// Computes width ∝ (DeviceSpace / GroupMax) * AvailableSize
    /// Values: [DeviceSpace, GroupMax, AvailableSize]
    /// </summary>
    public class ValueToWidthMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length != 3) return 0d;
            if (!(values[0] is double device) || !(values[1] is double groupMax) || !(values[2] is double available))
                return 0d;

            // A zero or negative maximum gives ratio 0, while 50 over 200 with 400 available
            // yields 100.
            double ratio = groupMax > 0 ? device / groupMax : 0;
            // Clamping keeps negative products from becoming negative widths.
            return Math.Max(0, ratio * available);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
