/*
 * One-way binding converter that shows the localized auto text for the program id -1 and passes
 * every other value through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using FENVAVEL.Desktop.Modules.Properties.Resources;

namespace FENVAVEL.Desktop.Modules.Properties.Converters
{
    public class AllProgramIdConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var convertedValue = value;
            // Only a boxed int equal to -1 matches; a long or a string "-1" passes through as it
            // is.
            if (value is int intValue && intValue == -1)
                convertedValue = StringResources.PixelSpacesAllProgramIdAuto;
            return convertedValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
