/*
 * Converts numbers to and from a fixed target type by wrapping a base TypeConverter. Primitive
 * conversions go through PrimitivesTypeConverter, and all other cases are handed to the base
 * converter. ConvertTo mirrors ConvertFrom, with the requested destination type in place of the
 * target type.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using FENVAVEL.Reflection;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Converters
{
	/// <summary>
	/// Type converter to convert between different primitive types
	/// </summary>
	public class NumberConverter : TypeConverter
	{
		private Type _targetType;
		private TypeConverter _baseConverter;

		public NumberConverter(Type targetType, TypeConverter baseConverter)
        {
            // Both arguments are required, since every fallback path calls _baseConverter.
            if (targetType == null) throw new ArgumentNullException(nameof(targetType));
            if (baseConverter == null) throw new ArgumentNullException(nameof(baseConverter));

            _targetType = targetType;
            _baseConverter = baseConverter;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType.IsPrimitive || sourceType == typeof(string);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Primitive and string destinations are always accepted here; other destination types
            // are left to the base converter.
            if ((destinationType != null && destinationType.IsPrimitive) 
                || destinationType == typeof(string))
                return true;
            return _baseConverter.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A null value has no type, so it skips both shortcuts and goes to the base converter.
            var type = value?.GetType();
            if (type != null)
            {
                // A value already of the target type is returned as is. For example, an int passed
                // to an int converter is not converted.
                if (type == _targetType)
                    return value;
                // Another primitive, such as a double 3.0 passed to an int converter, is converted
                // to _targetType. Strings and other non-primitive values go to the base converter.
                if (type.IsPrimitive)
                    return PrimitivesTypeConverter.Convert(value, _targetType, culture);
            }
            return _baseConverter.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null) throw new ArgumentNullException(nameof(destinationType));
            // The value is returned unchanged, without checking its own type.
            if (destinationType == _targetType)
                return value;
            if (destinationType.IsPrimitive)
                return PrimitivesTypeConverter.Convert(value, destinationType, culture);
            return _baseConverter.ConvertTo(context, culture, value, destinationType);
        }

        public override string ToString()
        {
            // Produces text like "NumberConverter(Int32)".
            return "NumberConverter(" + _targetType.Name + ")";
        }
	}
}
