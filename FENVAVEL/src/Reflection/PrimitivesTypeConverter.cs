/*
 * Converts values between simple types for ITypeConverter callers, who check CanConvert first;
 * text uses the invariant culture unless a culture is passed to the static Convert.
 */
using System;
using System.Globalization;
using System.Net;

namespace FENVAVEL.Reflection
{
    /// <summary>
    /// Converts between primitive types, decimals, strings and enums of different types.
    /// </summary>
    public class PrimitivesTypeConverter : ITypeConverter
    {
        /// <summary>
        /// A type to itself is refused, so string to string gives false.
        /// </summary>
        public bool CanConvert(Type fromType, Type toType)
        {
            return fromType != toType && IsPrimitive(fromType) && IsPrimitive(toType);
        }

        public object Convert(object value, Type toType) => Convert(value, toType, CultureInfo.InvariantCulture);

        public static object Convert(object value, Type toType, CultureInfo culture)
        {
            if (value == null)
                return null;
            // Text is parsed case-insensitively, by member name or by number. A number becomes the
            // enum with no check that a member has that value.
            if (toType.IsEnum)
                return value is string text ? Enum.Parse(toType, text, true) : Enum.ToObject(toType, value);
            // An enum bound for a number goes through its underlying integer type first; for
            // example, a byte-based member 3 becomes byte 3 and then the target type.
            if (value is Enum && toType != typeof(string))
                value = System.Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), culture);
            return System.Convert.ChangeType(value, toType, culture);
        }

        static bool IsPrimitive(Type type) => type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal);
    }

    /// <summary>
    /// Converts an <see cref="IPAddress"/> to and from its text.
    /// </summary>
    public class IPAddressConverter : ITypeConverter
    {
        public bool CanConvert(Type fromType, Type toType)
        {
            return (fromType == typeof(string) && toType == typeof(IPAddress)) ||
                (typeof(IPAddress).IsAssignableFrom(fromType) && (toType == typeof(string) || toType == typeof(IPAddress)));
        }

        public object Convert(object value, Type toType)
        {
            if (value == null)
                return null;
            if (toType == typeof(string))
                return value.ToString();
            // Copying the address bytes gives a separate instance; text that is not an address
            // makes IPAddress.Parse throw FormatException.
            return value is string text ? IPAddress.Parse(text) : new IPAddress(((IPAddress)value).GetAddressBytes());
        }
    }
}
