/*
 * Converts an enum member or an object into the text of one of its attributes. The
 * ConverterParameter names the attribute without its "Attribute" suffix, and getText pulls the
 * description, category or string form out of the match. Anything that doesn't match comes back as
 * an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Reflection;

namespace WpfControls.ValueConverters
{
    public class AttributeValueToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null || value == null) return string.Empty;

            // For example, a parameter of "Description" matches DescriptionAttribute. The name
            // comparison ignores case.
            string attribName = parameter.ToString() + "Attribute";
            Type type = value.GetType();
            if (type.IsEnum)
            {
                // The field is looked up by the member name from ToString. A combined flags value
                // such as "A, B" finds no field and gives an empty string.
                FieldInfo fi = type.GetField(value.ToString(), BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField);

                if (fi != null)
                {
                    foreach (Attribute attrib in fi.GetCustomAttributes(false))
                    {
                        string name = attrib.GetType().Name;
                        if (string.Compare(name, attribName, true) == 0)
                            return getText(attrib);
                    }
                }
            }
            else
            {
                // For objects that are not enums, the class-level attributes come from
                // TypeDescriptor. The first one whose short type name matches wins.
                System.ComponentModel.AttributeCollection attribs = System.ComponentModel.TypeDescriptor.GetAttributes(value);
                if(attribs != null)
                {
                    foreach(Attribute attrib in attribs)
                    {
                        string name = attrib.GetType().Name;
                        if (string.Compare(name, attribName, true) == 0) return getText(attrib);
                    }
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Description and Category return their text. Any other attribute falls back to its
        /// ToString.
        /// </summary>
        private string getText(Attribute attrib)
        {
            if (attrib is System.ComponentModel.DescriptionAttribute)
                return ((System.ComponentModel.DescriptionAttribute)attrib).Description;
            else if (attrib is System.ComponentModel.CategoryAttribute)
                return ((System.ComponentModel.CategoryAttribute)attrib).Category;
            else
                return attrib.ToString();
        }
    }
}
