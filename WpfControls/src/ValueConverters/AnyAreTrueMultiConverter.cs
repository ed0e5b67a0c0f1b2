/*
 * A multi-binding converter that returns true when at least one bound value is a boxed true. It
 * can optionally negate the result, and it can map the result to Visible or Collapsed when the
 * binding target is a Visibility.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace WpfControls.ValueConverters
{
    public class AnyAreTrueMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool negate = false;
            // The parameter may be a bool or text such as "True". Text that doesn't parse leaves
            // negate false.
            if (parameter is bool) negate = (bool)parameter;
            else if (parameter != null) Boolean.TryParse(parameter.ToString(), out negate);

            bool isTrue = false;
            if (values != null)
            {
                foreach (object value in values)
                {
                    // Only real bools count. For example, the values {false, "true"} give false,
                    // because the string is ignored.
                    if (value is bool && (bool)value)
                    {
                        isTrue = true;
                        break;
                    }
                }
            }
            if (negate) isTrue = !isTrue;
            if (targetType == typeof(Visibility)) return isTrue ? Visibility.Visible : Visibility.Collapsed;
            else return isTrue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
