using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using FENVAVEL.Drawing;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using WpfControls.Extensions;

namespace WpfControls.ValueConverters
{
	public class ColorConverter : TypeConverter, IValueConverter
    {
        /// <summary>
        /// Convert from Color to Brush, Int or Uint and back
        /// </summary>
        public virtual object Convert(object value, Type targetType, object parameter, 
            CultureInfo culture)
        {
            // UnsetValue tells the binding there is no value, so null input leaves the target
            // unchanged.
            if (value != null)
            return ColorConverter.Convert(value, targetType);

            else return DependencyProperty.UnsetValue;
        }
        public virtual object ConvertBack(object value, Type targetType, object parameter, 
            CultureInfo culture)
        {
            // Uses the same path as Convert, since conversion in either direction depends only on
            // the value and the requested type. The parameter and culture are ignored.
            if (value != null)
            return ColorConverter.Convert(value, targetType);

            else return DependencyProperty.UnsetValue;
        }
       
        // add in conversions from drawing and media colors 
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Brush is refused as a source because GetColor only recognises the exact
            // SolidColorBrush type. Any other brush would fall through to the final cast and
            // throw.
            return sourceType != typeof(Brush) && IsSupportedType(sourceType);
        }

        // add in conversions from drawing and media colors 
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return IsSupportedType(destinationType);
        }

        // add in conversions from drawing and media colors 
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture,
            object value)
        {
            // The context is ignored, so the result is always a FENVAVEL color.
            if (value != null)
                return Convert(value, typeof(FENVAVEL.Drawing.Color));
            else
                return DependencyProperty.UnsetValue;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
            object value, Type destinationType)
        {
            if (value != null)
            return Convert(value, destinationType);

            else return DependencyProperty.UnsetValue;
        }     

        /// <summary>
        /// Convert from a Color type to a given type
        /// </summary>
        public static T ConvertTo<T>(object value)
        {
            // T must be a handled target type or the FENVAVEL color itself. Any other T gets the FENVAVEL
            // color back, and the cast fails.
            return (T)Convert(value, typeof(T)); 
        }

        /// <summary>
        /// Convert any value to another type
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", 
            Justification = "Method needs to handle various conversion scenarios")]
        [SuppressMessage("FENVAVEL.Maintainability", "FENVAVEL002:AvoidHighComplexity", 
            Justification = "Method needs to handle various conversion scenarios")]
        public static object Convert(object value, Type toType)
        {
            // Every conversion goes through a FENVAVEL color: the value is first normalized by
            // GetColor, then the overload taking a FENVAVEL color produces the target type.
            return Convert(GetColor(value), toType); 
        }

        /// <summary>
        /// Determine if a type is supported by the ColorConverter
        /// </summary>
        private static bool IsSupportedType(Type type)
        {
            return IsColorValueType(type) || IsColorType(type); 
        }

        /// <summary>
        /// Determine color type
        /// </summary>
        public static bool IsColorType(Type type)
        {
            // Brush is listed so that CanConvertTo accepts it as a destination.
            return type == typeof(FENVAVEL.Drawing.Color) || type == typeof(System.Drawing.Color) ||
                type == typeof(System.Windows.Media.Color) || type == typeof(Brush) ||
                type == typeof(SolidColorBrush);
        }

        /// <summary>
        /// Determine if a type is a color value type
        /// </summary>
        public static bool IsColorValueType(Type type)
        {
            return type == typeof(String) || type == typeof(uint) || type == typeof(int);
        }

        /// <summary>
        /// Normalize a color to a FENVAVEL color
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method needs to handle conversion for many color types")]
        [SuppressMessage("FENVAVEL.Maintainability", "FENVAVEL002:AvoidHighComplexity",
            Justification = "Method needs to handle various conversion scenarios")]
        protected static FENVAVEL.Drawing.Color GetColor(object value)
        {
            // Null gives Transparent only on the static paths. The instance methods check for null
            // first and return UnsetValue instead.
            if (value == null)
            return FENVAVEL.Drawing.Color.Transparent;

            FENVAVEL.Drawing.Color color = default(FENVAVEL.Drawing.Color);
            Type fromType = value.GetType();
            // Types are matched exactly, so a subclass of a listed type is not recognised here and
            // reaches the cast at the end.
            if (fromType == typeof(System.Drawing.Color))
                color = ((System.Drawing.Color)value).ToFENVAVELColor();

            else if (fromType == typeof(System.Windows.Media.Color))
                color = ((System.Windows.Media.Color)value).ToFENVAVELColor();

            else if (fromType == typeof(SolidColorBrush))
                color = (((SolidColorBrush)value).Color).ToFENVAVELColor();

            else if (fromType == typeof(string))
                color = FENVAVEL.Drawing.Color.Parse((string)value);

            else if (fromType == typeof(uint))
                color = new FENVAVEL.Drawing.Color((uint)value);

            else if (fromType == typeof(int))
                color = new FENVAVEL.Drawing.Color((int)value);

            else
                color = (FENVAVEL.Drawing.Color)value;
            return color;
        }

        /// <summary>
        /// Convert from FENVAVEL drawing color to a given type
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Method needs to handle conversion for many target types")]
        [SuppressMessage("FENVAVEL.Maintainability", "FENVAVEL002:AvoidHighComplexity",
            Justification = "Method needs to handle conversion for many target types")]
        protected static object Convert(FENVAVEL.Drawing.Color color, Type targetType)
        {
            // Unlisted target types, including object, receive the FENVAVEL color itself.
            if (targetType == typeof(System.Drawing.Color))
                return color.ToDrawingColor();

            else
            if (targetType == typeof(System.Windows.Media.Color))
                return color.ToMediaColor();

            else
                if (targetType == typeof(Brush) || targetType == typeof(SolidColorBrush))
            {
                // Both Brush and SolidColorBrush targets get a new SolidColorBrush on every call,
                // so no two results share an instance.
                return new SolidColorBrush(color.ToMediaColor());
            }

            else
            if (targetType == typeof(String))
                return color.ToString();

            else
            if (targetType == typeof(uint))
                return color.Value;

            else
            if (targetType == typeof(int))
                return (int)color.Value;

            else
                return color;
        }
	}
}
