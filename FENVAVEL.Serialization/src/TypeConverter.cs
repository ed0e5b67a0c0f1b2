/*
 * Converts values of a fixed set of types to and from invariant-culture strings, sorts types into
 * InstanceTypes categories, and reads typed entries from string-keyed dictionaries. The public
 * FromString overloads resolve a TypeContext and pass it to the private FromString, which tests
 * the type against a chain of exact type matches. Integer types go through GetIntegerNumber, and
 * Color goes through GetColor, which calls GetIntegerNumber for its non-comma forms. A type
 * matched by no branch falls back to the context's static Parse method. ToString writes the
 * formats those branches read, and the only static state is the read-only BaseTypes table used by
 * InstanceType.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using FENVAVEL.Extensions;
using FENVAVEL.Reflection;

namespace FENVAVEL.Serialization
{
    /// <summary>
    /// Converts values to and from invariant-culture strings; FromString accepts the forms ToString
    /// produces.
    /// </summary>
    public static class TypeConverter
    {
        public static T FromString<T>(string value)
        {
            // The object result is cast to T, so T must be the type the matching branch produces.
            return (T)FromString(typeof(T), value);
        }

        public static object FromString(Type type, string value)
        {
            // The context supplies the Type being matched and the Parse method used by the
            // fallback branch.
            var context = TypeContext.GetContext(type);

            return FromString(context, value);
        }

        /// <summary>
        /// String entries are parsed into T; other values are cast directly, so a boxed int read as
        /// long throws InvalidCastException.
        /// </summary>
        public static T GetValue<T>(this IDictionary<string, object> self, string key, T defaultValue = default)
        {
            // A missing key and a key holding null both give defaultValue, so the two cases cannot
            // be told apart from the result.
            if (self.ContainsKey(key))
            {
                var value = self[key];

                if (value == null)
                {
                    return defaultValue;
                }

                if (value is string svalue)
                {
                    // For example, {"n": "42"} read with T int returns 42, and a stored "#FF"
                    // returns 255 through the hex rule in GetIntegerNumber.
                    return FromString<T>(svalue);
                }

                return (T)value;
            }

            return defaultValue;
        }

        /// <summary>
        /// Each known type is checked in turn; anything else falls back to a static Parse method
        /// from the TypeContext.
        /// </summary>
        private static object FromString(TypeContext typeContext, string value)
        {
            // Every branch compares exact types, so int? or a subclass of Uri matches none of them
            // and goes to the Parse fallback.
            var type = typeContext.Type;

            if (type.IsEnum)
            {
                // Enum names are matched case-insensitively.
                return Enum.Parse(type, value, true);
            }
            else if (type.Equals(typeof(bool)))
            {
                // bool.Parse ignores case and surrounding whitespace, so the "True" and "False"
                // written by ToString read back.
                return bool.Parse(value);
            }
            else if (type.Equals(typeof(int)) || type.Equals(typeof(uint)) || type.Equals(typeof(long)) || type.Equals(typeof(ulong)) || type.Equals(typeof(short)) || type.Equals(typeof(ushort)) || type.Equals(typeof(byte)) || type.Equals(typeof(sbyte)))
            {
                // Only this branch accepts hex prefixes, and only this branch turns blank input
                // into a default value instead of throwing.
                return GetIntegerNumber(type, value);
            }
            else if (type.Equals(typeof(double)))
            {
                // The invariant culture makes '.' the decimal point and ',' a group separator, so
                // "1.5" gives 1.5 and "1,5" gives 15.
                return double.Parse(value, CultureInfo.InvariantCulture);
            }
            else if (type.Equals(typeof(decimal)))
            {
                return decimal.Parse(value, CultureInfo.InvariantCulture);
            }
            else if (type.Equals(typeof(float)))
            {
                return float.Parse(value, CultureInfo.InvariantCulture);
            }
            else if (type.Equals(typeof(Guid)))
            {
                // The Guid constructor accepts the dashed form that ToString writes, along with
                // its other standard forms.
                return new Guid(value);
            }
            else if (type.Equals(typeof(string)))
            {
                return value;
            }
            else if (type.Equals(typeof(Color)))
            {
                // Accepts "a,r,g,b", "r,g,b" or hex forms; see GetColor.
                var color = GetColor(value);

                // FromArgb gives an unnamed colour, so a parsed "#FFFF0000" has the ARGB values of
                // Color.Red but is not equal to it under Equals.
                return Color.FromArgb(color.a, color.r, color.g, color.b);
            }
            else if (type.Equals(typeof(Rectangle)))
            {
                // Expects "x,y,w,h"; fewer parts throw IndexOutOfRangeException and extra parts
                // are ignored.
                var values = value.Split(',');
                // Parsing uses NumberStyles.Integer, which allows spaces around each part, so "1,
                // 2, 3, 4" is read the same as "1,2,3,4".
                var x = int.Parse(values[0], NumberFormatInfo.InvariantInfo);
                var y = int.Parse(values[1], NumberFormatInfo.InvariantInfo);
                var w = int.Parse(values[2], NumberFormatInfo.InvariantInfo);
                var h = int.Parse(values[3], NumberFormatInfo.InvariantInfo);

                return new Rectangle(x, y, w, h);
            }
            else if (type.Equals(typeof(Point)))
            {
                // The same split rule as Rectangle applies: "3,4" gives Point(3, 4) and a lone "3"
                // throws IndexOutOfRangeException.
                var values = value.Split(',');
                var x = int.Parse(values[0], NumberFormatInfo.InvariantInfo);
                var y = int.Parse(values[1], NumberFormatInfo.InvariantInfo);

                return new Point(x, y);
            }
            else if (type.Equals(typeof(Size)))
            {
                var values = value.Split(',');
                var w = int.Parse(values[0], NumberFormatInfo.InvariantInfo);
                var h = int.Parse(values[1], NumberFormatInfo.InvariantInfo);

                return new Size(w, h);
            }
            else if (type.Equals(typeof(RectangleF)))
            {
                var values = value.Split(',');
                // Commas separate the parts, so each float must use '.' as its decimal point, as
                // in "1.5,2,0,4.25".
                var x = float.Parse(values[0], NumberFormatInfo.InvariantInfo);
                var y = float.Parse(values[1], NumberFormatInfo.InvariantInfo);
                var w = float.Parse(values[2], NumberFormatInfo.InvariantInfo);
                var h = float.Parse(values[3], NumberFormatInfo.InvariantInfo);

                return new RectangleF(x, y, w, h);
            }
            else if (type.Equals(typeof(PointF)))
            {
                var values = value.Split(',');
                var x = float.Parse(values[0], NumberFormatInfo.InvariantInfo);
                var y = float.Parse(values[1], NumberFormatInfo.InvariantInfo);

                return new PointF(x, y);
            }
            else if (type.Equals(typeof(SizeF)))
            {
                var values = value.Split(',');
                var w = float.Parse(values[0], NumberFormatInfo.InvariantInfo);
                var h = float.Parse(values[1], NumberFormatInfo.InvariantInfo);

                return new SizeF(w, h);
            }
            else if (type.Equals(typeof(DateTime)))
            {
                // DateTime is stored as raw ticks, so Kind is lost and comes back Unspecified.
                return new DateTime(long.Parse(value, CultureInfo.InvariantCulture));
            }
            else if (type.Equals(typeof(TimeSpan)))
            {
                // The value is a tick count as ToString writes it, so "10000000" is one second and
                // "-10000000" is minus one second.
                return new TimeSpan(long.Parse(value, CultureInfo.InvariantCulture));
            }
            else if (type.Equals(typeof(Uri)))
            {
                // The Uri constructor needs an absolute URI; a relative string such as "docs/a"
                // throws UriFormatException.
                return new Uri(value);
            }
            else if (type.Equals(typeof(IPAddress)))
            {
                return IPAddress.Parse(value);
            }
            else if (type.Equals(typeof(byte[])))
            {
                // This reverses the Base64 form written by ToString, and an empty string gives an
                // empty array.
                return Convert.FromBase64String(value);
            }

            try
            {
                // This is reached only when no branch above returned, so the type's own Parse
                // method decides the accepted format.
                var parseMethod = typeContext.ParseMethod;

                if (parseMethod != null)
                {
                    // A two-parameter Parse gets the invariant culture as its second argument.
                    object[] parms = parseMethod.GetParameters().Length == 2 ? new object[] { value, CultureInfo.InvariantCulture } : new object[] { value };
                    // Passing null as the target calls a static method, and any exception thrown
                    // by Parse arrives wrapped in TargetInvocationException.
                    return parseMethod.Invoke(null, parms);
                }
                else
                {
                    // This exception has no inner exception, so the catch rethrows it unchanged
                    // with the bare throw.
                    throw new Exception($"Cannot find Parse method on {type}.");
                }
            }
            catch (Exception ex)
            {
                // Rethrows the exception from inside the reflected Parse instead of the
                // TargetInvocationException wrapper, which resets its stack trace.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }

                throw;
            }
        }

        public static string ToString(object value)
        {
            // Null becomes an empty string; FromString of an empty string fails for most types.
            if (value == null)
            {
                // Null is checked first because every later branch reads value.GetType().
                return string.Empty;
            }

            var type = value.GetType();

            if (type == typeof(Guid) || type == typeof(bool) || type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong) || type == typeof(short) || type == typeof(ushort) || type == typeof(byte) || type == typeof(sbyte) || type == typeof(double) || type == typeof(decimal) || type == typeof(float))
            {
                // Formatting is invariant, so 1.5 becomes "1.5", true becomes "True" and 3m
                // becomes "3", all of which the FromString branches read back.
                return string.Format(CultureInfo.InvariantCulture, "{0}", value);
            }
            else if (type == typeof(string))
            {
                // Strings are returned unchanged, which matches the string branch of FromString.
                return value as string;
            }
            else if (type == typeof(Color))
            {
                var colorValue = (Color)value;

                // Colour is written as #AARRGGBB, for example opaque red becomes #FFFF0000.
                return string.Format(NumberFormatInfo.InvariantInfo, "#{0:X2}{1:X2}{2:X2}{3:X2}", colorValue.A, colorValue.R, colorValue.G, colorValue.B);
            }
            else if (type == typeof(Rectangle))
            {
                var rectValue = (Rectangle)value;

                // For example, Rectangle(1, 2, 3, 4) becomes "1,2,3,4", the part order the
                // Rectangle branch of FromString expects.
                return string.Format(NumberFormatInfo.InvariantInfo, "{0},{1},{2},{3}", rectValue.X, rectValue.Y, rectValue.Width, rectValue.Height);
            }
            else if (type == typeof(Point))
            {
                var pointValue = (Point)value;

                return string.Format(NumberFormatInfo.InvariantInfo, "{0},{1}", pointValue.X, pointValue.Y);
            }
            else if (type == typeof(Size))
            {
                var sizeValue = (Size)value;

                return string.Format(NumberFormatInfo.InvariantInfo, "{0},{1}", sizeValue.Width, sizeValue.Height);
            }
            else if (type == typeof(RectangleF))
            {
                var rectValue = (RectangleF)value;

                // Floats are written with '.' as the decimal point, so the commas between parts
                // stay unambiguous when read back.
                return string.Format(NumberFormatInfo.InvariantInfo, "{0},{1},{2},{3}", rectValue.X, rectValue.Y, rectValue.Width, rectValue.Height);
            }
            else if (type == typeof(PointF))
            {
                var pointValue = (PointF)value;

                return string.Format(NumberFormatInfo.InvariantInfo, "{0},{1}", pointValue.X, pointValue.Y);
            }
            else if (type == typeof(SizeF))
            {
                var sizeValue = (SizeF)value;

                return string.Format(NumberFormatInfo.InvariantInfo, "{0},{1}", sizeValue.Width, sizeValue.Height);
            }
            else if (type == typeof(DateTime))
            {
                // Ticks match the DateTime branch of FromString; for example 1 second becomes
                // "10000000".
                return ((DateTime)value).Ticks.ToString(CultureInfo.InvariantCulture);
            }
            else if (type == typeof(TimeSpan))
            {
                // TimeSpan uses ticks like DateTime, so TimeSpan.FromSeconds(1) becomes
                // "10000000".
                return ((TimeSpan)value).Ticks.ToString(CultureInfo.InvariantCulture);
            }
            else if (type == typeof(byte[]))
            {
                // For example, the bytes {1, 2, 3} become "AQID".
                return Convert.ToBase64String((byte[])value);
            }

            // Other types use ToString, which may not be readable by the type's Parse method.
            return string.Format(CultureInfo.InvariantCulture, "{0}", value);
        }

        public static InstanceTypes InstanceType(Type type)
        {
            // This gets the context for the type and classifies it with the TypeContext overload.
            return InstanceType(TypeContext.GetContext(type));
        }

        /// <summary>
        /// The order of checks matters: byte[] counts as a base value, and structs are classed
        /// before dictionary or list checks.
        /// </summary>
        public static InstanceTypes InstanceType(TypeContext type)
        {
            // For example, int[] is classed as Array, while byte[] goes on to the base-type check.
            if (type.IsArray && type.Type != typeof(byte[]))
            {
                return InstanceTypes.Array;
            }

            // string, DateTime and the drawing structs are listed in BaseTypes, so they count as
            // single values even though they are not primitive.
            if (type.IsPrimitive || type.IsEnum || BaseTypes.Contains(type.Type) || type.IsParsable)
            {
                return InstanceTypes.BaseType;
            }

            if (type.IsValueType)
            {
                // Any value type not caught above becomes Struct, even if it also implements a
                // collection interface, because this check comes before the collection checks.
                return InstanceTypes.Struct;
            }

            // ExpandoObject is tested before IsDictionary, so it gets its own category whatever
            // IsDictionary reports for it.
            if (type.Type == typeof(System.Dynamic.ExpandoObject))
            {
                return InstanceTypes.ExpandoObject;
            }

            if (type.IsDictionary)
            {
                // Dictionaries are tested before lists, so a type that is both a dictionary and
                // enumerable is classed as Dictionary.
                return InstanceTypes.Dictionary;
            }

            if (type.IsList || type.IsCollection)
            {
                return InstanceTypes.List;
            }

            if (type.IsEnumerable)
            {
                // A type that is only enumerable is also classed as List.
                return InstanceTypes.List;
            }

            // Anything left, such as an ordinary class, is classed as ReferenceType.
            return InstanceTypes.ReferenceType;
        }

        private static object GetIntegerNumber(Type type, string value)
        {
            // Blank input gives the type's default value, such as 0, rather than throwing.
            if (string.IsNullOrWhiteSpace(value))
            {
                return type.Default();
            }

            // NumberStyles.Integer allows surrounding spaces and a sign but no group separator, so
            // "1,000" throws FormatException.
            NumberStyles style = NumberStyles.Integer;

            // A leading "#" or "0x" switches to hex, so "#FF" and "0xff" both parse as 255.
            if (value.StartsWith("#"))
            {
                value = value.Substring(1);

                // Hex style allows no sign but fills the whole width of the type, so "#FFFFFFFF"
                // read as int gives -1 and "#-1" throws.
                style = NumberStyles.HexNumber;
            }
            else if (value.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase))
            {
                // The prefix match ignores case, so "0XFF" is read as hex as well.
                value = value.Substring(2);

                style = NumberStyles.HexNumber;
            }

            if (type.Equals(typeof(int)))
            {
                // Each Parse checks the range of its own type, so "#100" read as byte throws
                // OverflowException.
                return int.Parse(value, style, CultureInfo.InvariantCulture);
            }
            else if (type.Equals(typeof(uint)))
            {
                return uint.Parse(value, style, CultureInfo.InvariantCulture);
            }
            else if (type.Equals(typeof(long)))
            {
                return long.Parse(value, style, CultureInfo.InvariantCulture);
            }
            else if (type.Equals(typeof(ulong)))
            {
                return ulong.Parse(value, style, CultureInfo.InvariantCulture);
            }
            else if (type.Equals(typeof(short)))
            {
                return short.Parse(value, style, CultureInfo.InvariantCulture);
            }
            else if (type.Equals(typeof(ushort)))
            {
                return ushort.Parse(value, style, CultureInfo.InvariantCulture);
            }
            else if (type.Equals(typeof(byte)))
            {
                return byte.Parse(value, style, CultureInfo.InvariantCulture);
            }
            else if (type.Equals(typeof(sbyte)))
            {
                return sbyte.Parse(value, style, CultureInfo.InvariantCulture);
            }

            // Reached only for types outside the integer set checked by the caller.
            return null;
        }

        private static (byte a, byte r, byte g, byte b) GetColor(string value)
        {
            byte a, r, g, b;

            if (value.Contains(",") == true)
            {
                // Only 3 or 4 parts take this path; 2 or 5 parts fall through to the uint parse,
                // where the commas cause a FormatException.
                var values = value.Split(',');

                if (values.Length == 3 || values.Length == 4)
                {
                    // With four parts the first is alpha; with three, alpha defaults to 255.
                    var index = values.Length == 4 ? 1 : 0;
                    // For example, "255, 0, 0" trims each part and gives r 255, g 0, b 0 with
                    // alpha 255; any part above 255 throws OverflowException.
                    a = values.Length == 4 ? byte.Parse(values[0].Trim(), NumberFormatInfo.InvariantInfo) : (byte)255;
                    r = byte.Parse(values[index++].Trim(), NumberFormatInfo.InvariantInfo);
                    g = byte.Parse(values[index++].Trim(), NumberFormatInfo.InvariantInfo);
                    b = byte.Parse(values[index++].Trim(), NumberFormatInfo.InvariantInfo);

                    return (a, r, g, b);
                }
            }

            // Any other form is parsed as one uint; without a prefix it is decimal, not hex.
            var uintColor = (uint)GetIntegerNumber(typeof(uint), value);

            // Short hex strings mean no alpha digits: "#FF0000" (7 chars) gives alpha 255, while
            // "#80FF0000" takes alpha 0x80 from the top byte.
            if ((value.StartsWith("#") == true && value.Length < 8) || (value.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase) == true && value.Length < 9))
            {
                // A short prefixed hex string has no alpha digits, so alpha is set to fully
                // opaque.
                a = 255;
            }
            else
            {
                // Unprefixed decimal input also takes this branch, so "16711680" (0x00FF0000)
                // gives red with alpha 0, which is fully transparent.
                a = (byte)((uintColor >> 24) & 0xFF);
            }

            // For example, 0x80FF0000 gives r 0xFF, g 0 and b 0, with alpha 0x80 taken above.
            r = (byte)((uintColor >> 16) & 0xFF);
            g = (byte)((uintColor >> 8) & 0xFF);
            b = (byte)(uintColor & 0xFF);

            return (a, r, g, b);
        }

        /// <summary>
        /// Types that InstanceType treats as single values even though they are not primitive.
        /// </summary>
        private static readonly Type[] BaseTypes = new Type[]
        {
            typeof(string), typeof(DateTime), typeof(decimal), typeof(Guid),
            typeof(Uri), typeof(TimeSpan), typeof(IPAddress),
            typeof(System.Drawing.Rectangle), typeof(System.Drawing.RectangleF), typeof(System.Drawing.Point), typeof(System.Drawing.PointF), typeof(System.Drawing.Size), typeof(System.Drawing.SizeF),
            typeof(System.Drawing.Color), typeof(byte[])
        };
    }
}
