/*
 * A multi-binding converter that reports whether all bound values are equal. It compares each
 * value with the next using Equals. The result can be negated through the parameter and is
 * returned as a bool or a Visibility depending on the target type.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace WpfControls.ValueConverters
{
    public class AreEqualMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool isEqual = false;

            // Fewer than two values gives false before any negation.
            if (values != null && values.Length >= 2)
            {
                isEqual = true;
                for (int i = 0; i < values.Length - 1; i++)
                {
                    object v0 = values[i];
                    object v1 = values[i + 1];
                    if (v0 != null && v1 != null)
                    {
                        // Object.Equals on boxed values checks the type too, so an int 1 and a
                        // long 1 are not equal. For {1, 1, 2}, the last pair fails and the result
                        // is false.
                        if (!v0.Equals(v1)) isEqual = false;
                    }
                    else if (v0 != v1)
                    {
                        isEqual = false;
                    }
                }
            }

            if (parameter != null)
            {
                bool negate;
                // A bool true parameter also negates, because its ToString is "True".
                if (Boolean.TryParse(parameter.ToString(), out negate) && negate) isEqual = !isEqual;
            }

            if (targetType == typeof(bool))
            {
                return isEqual;
            }
            else if (targetType == typeof(Visibility))
            {
                return isEqual ? Visibility.Visible : Visibility.Collapsed;
            }

            return isEqual; //in case the target is just an object, return bool
        }

        //IMultiValueConvert also provides a ConvertBack method, like its simple counterpart 
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
