using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using FENVAVEL.Reflection;

namespace FENVAVEL.Extensions
{
    /// <summary>
    /// Provides extension methods for dealing with Types.
    /// </summary>
    public static class TypeExtensions
    {
        #region Fields and Properties

        private static Dictionary<Type, string> _primitiveTypeNames;

        /// <summary>
        /// Gets the default value for a Type.
        /// </summary>
        /// <param name="type">The Type.</param>
        /// <returns>null for reference types and default(Type) for value types.</returns>
        public static object Default(this Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            // Nullable<T> is a value type but its default is null. It is excluded so the method
            // returns null rather than a boxed empty struct.
            if (type.IsValueType && Nullable.GetUnderlyingType(type) == null)
            {
                // Activator works for any value type because value types always have an implicit
                // parameterless constructor.
                return Activator.CreateInstance(type);
            }

            return null;
        }
        
        /// <summary>
        /// Determines if a Type has a default/parameterless constructor that allows it to be created via Activator.CreateInstance.
        /// </summary>
        /// <param name="type">The Type.</param>
        /// <returns>True if type.IsPrimitive or type.IsArray or it has a default constructor; otherwise, false.</returns>
        public static bool HasDefaultConstructor(this Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            // Interfaces are rejected up front because they cannot be instantiated.
            if (type.IsInterface)
            {
                return false;
            }

            // Primitives and arrays are accepted even though arrays expose no parameterless public
            // constructor.
            if (type.IsPrimitive || type.IsArray)
            {
                return true;
            }

            // Only public instance constructors count. Private or internal parameterless
            // constructors are ignored, and an abstract class with a public one still passes.
            return type
                .GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .Any(c => 
                    c.GetParameters().Length == 0
                );
        }

        /// <summary>
        /// Determines if the Type is a constructable with typeDefinition (i.e. Dictionary of string and Another is a constructable of the generic Dictionary definition).
        /// </summary>
        /// <param name="type">The Type.</param>
        /// <param name="typeDefinition">the generic parameterized typeDefinition to test for.</param>
        /// <returns>True if type is constructed type of typeDefinition; otherwise, false.</returns>
        public static bool IsConstructionOf(this Type type, Type typeDefinition)
        {
            // Matches the type itself or any implemented interface. Base classes are not searched,
            // so a subclass of a generic class only matches through its interfaces.
            return (
                type.IsGenericType && 
                type.GetGenericTypeDefinition() == typeDefinition
            ) || type
                .GetInterfaces()
                .Any(
                    t => 
                        t.IsGenericType && 
                        t.GetGenericTypeDefinition() == typeDefinition
                );
        }

        /// <summary>
        /// Gets the types of arguments specified for typeDefinition from within type if type is a constructable of typeDefinition.
        /// For example, if type is IDictionary of string and object and typeDefinition is the generic IDictionary definition then this
        /// method would return [String, Object]
        /// </summary>
        /// <param name="type">The Type.</param>
        /// <param name="typeDefinition">the generic parameterized typeDefinition to test for.</param>
        /// <returns>The generic types listed in the interface args of typeDefinition; otherwise, null.</returns>
        public static Type[] GetGenericArguments(this Type type, Type typeDefinition)
        {
            Type interfaceType = null;

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeDefinition)
            {
                interfaceType = type;
            }
            else
            {
                // When several closings of the same interface are implemented, e.g.
                // IEnumerable<int> and IEnumerable<string>, only the first one returned by
                // GetInterfaces is used.
                interfaceType = type
                    .GetInterfaces()
                    .FirstOrDefault(
                        t =>
                            t.IsGenericType &&
                            t.GetGenericTypeDefinition() == typeDefinition
                    );
            }

            if (interfaceType != null)
            {
                return interfaceType.GetGenericArguments();
            }

            return null;
        }

        /// <summary>
        /// Determines if a type is an interger type (byte, sbyte, short, ushort, int, uint, long, ulong).
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>True if this is an integral type; otherwise, false.</returns>
        public static bool IsIntegralType(this Type type)
        {
            // Enums are not primitive, so they are rejected here even though their type code would
            // be an integer one.
            if (!type.IsPrimitive)
            {
                return false;
            }

            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Generates a 64-bit hash code of the byte array.
        /// </summary>
        /// <param name="bytes">The byte array.</param>
        /// <returns>The byte array hash.</returns>
        public static long GenerateInt64HashCode(this IEnumerable<byte> bytes)
        {
            if (bytes == null)
            {
                return 0;
            }

            var buffer = bytes as byte[];
            if (buffer == null)
            {
                buffer = bytes.ToArray();
            }

            // Seeding with Length + 1 keeps an empty buffer from hashing to zero and separates
            // buffers that differ only in trailing zero bytes, e.g. an empty buffer hashes to 1
            // and a single zero byte to (2 * 257) ^ 0 = 514.
            long hash = buffer.Length + 1;

            // Whole 8-byte blocks are folded first and the remaining 0 to 7 bytes one at a time. A
            // 13-byte buffer gives one block at offset 0 and then bytes 8 to 12.
            var blockCount = buffer.Length / 8;
            var tailStart = blockCount * 8;

            for (int j = 0; j < blockCount; j++)
            {
                // Multiplication wraps silently in the default unchecked context, so long inputs
                // never overflow with an exception. BitConverter reads in machine byte order, so
                // the same bytes can hash differently on big-endian hosts.
                hash = (hash * 257) ^ BitConverter.ToInt64(buffer, j * 8);
            }

            for (int j = tailStart;
                 j < buffer.Length;
                 j++)
            {
                hash = (hash * 257) ^ buffer[j];
            }

            return hash;
        }

        /// <summary>
        /// Generates a 32-bit hash code of the byte array.
        /// </summary>
        /// <param name="bytes">The byte array.</param>
        /// <returns>The byte array hash.</returns>
        public static int GenerateHashCode(this IEnumerable<byte> bytes)
        {
            if (bytes == null)
            {
                return 0;
            }

            var buffer = bytes as byte[];
            if (buffer == null)
            {
                buffer = bytes.ToArray();
            }

            // Same scheme as the 64-bit version with 4-byte blocks. A 10-byte buffer seeds with
            // 11, folds blocks at offsets 0 and 4, then bytes 8 and 9.
            int hash = buffer.Length + 1;

            var blockCount = buffer.Length / 4;
            var tailStart = blockCount * 4;

            for (int j = 0; j < blockCount; j++)
            {
                hash = (hash * 257) ^ BitConverter.ToInt32(buffer, j * 4);
            }

            for (int j = tailStart;
                 j < buffer.Length;
                 j++)
            {
                hash = (hash * 257) ^ buffer[j];
            }

            return hash;
        }

        /// <summary>
        /// Generates a 32-bit hash code for an object by recursively traversing its members (i.e. exploring a tree from root).
        /// </summary>
        /// <param name="instance">The instance for which the hash code is to be generated.</param>
        /// <returns>A hash code based on the deep hash of all children.</returns>
        /// <remarks>
        /// Supports IEnumerable by traversing each item in the sequence.
        /// </remarks>
        public static int GenerateHashCode(this Object instance)
        {
            if (instance == null)
            {
                return 0;
            }

            // Byte arrays go to the block hash instead of being walked element by element. The
            // walk would treat each byte as a boxed value and cost far more.
            var array = instance as byte[];
            if (array != null)
            {
                return array.GenerateHashCode();
            }

            var instanceType = instance.GetType();
            var instanceTypeContext = TypeContext.GetContext(instanceType);

            // Values with no members to read fall back to their own GetHashCode, which also ends
            // the recursion at leaf values. Cyclic object graphs are not detected and recurse
            // until the stack runs out.
            if (instanceTypeContext.IsSystemValueType ||
                instanceTypeContext.GetMembers(false).Count() == 0 /* no members at all */)
            {
                return instance.GetHashCode();
            }

            // Starting from the type's hash means two different types with equal member values
            // still tend to hash apart.
            int hashCode = instanceTypeContext.Type.GetHashCode();

            IEnumerable enumerableInstance = instance as IEnumerable;
            if (enumerableInstance != null)
            {
                int i = 0;
                foreach (object obj in enumerableInstance)
                {
                    i++;
                    // XOR makes the sequence hash independent of item order, so [1,2] and [2,1]
                    // collide. Mixing in the count afterwards separates sequences whose item
                    // hashes cancel out. A null item hashes to 0 through the null check above.
                    hashCode = hashCode ^ obj.GenerateHashCode();
                }
                hashCode = hashCode ^ i;
            }
            else
            {
                var members = instanceTypeContext.GetMembers(false);

                if (members.Any())
                {
                    foreach (MemberInfo memberInfo in members)
                    {
                        // The member name goes in alongside its value so that swapping values
                        // between two members usually changes the hash.
                        hashCode = hashCode ^ memberInfo.Name.GetHashCode();
                        // GetValue swallows read failures and yields the member type's default, so
                        // a throwing getter hashes as that default instead of aborting.
                        hashCode = hashCode ^ GetValue(memberInfo, instance).GenerateHashCode();
                    }
                }
                else
                {
                    hashCode = hashCode ^ instance.GetHashCode();
                }
            }

            return hashCode;
        }

        /// <summary>
        /// Converts an Object to a string by listing out the value of each member.
        /// </summary>
        /// <param name="instance">The Object to convert to a string.</param>
        /// <param name="declaredOnly">True if declared members only.</param>
        /// <returns>A string representation of all members in instance</returns>
        /// <remarks>
        /// Supports IEnumerable by traversing each item in the sequence.
        /// </remarks>
        public static string MemberwiseToString(this object instance, bool declaredOnly = false)
        {
            if (instance == null)
            {
                return String.Empty;
            }

            var instanceType = instance.GetType();
            var instanceTypeContext = TypeContext.GetContext(instanceType);

            // Values with a natural string form print as themselves, which ends the recursion for
            // leaf members.
            if (instanceTypeContext.IsSystemValueType ||
                instanceTypeContext.IsParsable)
            {
                return instance.ToString();
            }

            string[] lineSeparators = new string[] {Environment.NewLine};
            StringBuilder instanceText = new StringBuilder();

            if (instanceTypeContext.IsDictionary)
            {
                // dynamic is used because the entry type varies, whether KeyValuePair<,> or
                // DictionaryEntry. Both expose Key and Value, which are bound at run time through
                // Microsoft.CSharp.
                foreach (dynamic o in (instance as IEnumerable))
                {
                    if (instanceText.Length > 0)
                    {
                        instanceText.AppendLine();
                    }

                    var row = MemberwiseToString(o.Key, declaredOnly) + ": ";
                    instanceText.Append(row);
                    var rowValue = MemberwiseToString(o.Value, declaredOnly);
                    if (rowValue.Contains(Environment.NewLine))
                    {
                        // Continuation lines of a multi-line value are indented one column past
                        // the "key: " prefix so nested output stays aligned under its row.
                        instanceText.Append(string.Join(Environment.NewLine + (new string(' ', row.Length + 1)), rowValue.Split(lineSeparators, StringSplitOptions.None)));
                    }
                    else
                    {
                        instanceText.Append(rowValue);
                    }
                }
            }
            else if (instanceTypeContext.IsEnumerable)
            {
                var arrayInstance = instance as byte[];

                if (arrayInstance != null)
                {
                    // Byte arrays print as their length plus the 32-bit hash in 8 hex digits
                    // instead of every byte, e.g. "byte[3] 0x0000ABCD".
                    instanceText.Append(string.Format("byte[{0}] 0x{1:X8}", arrayInstance.Length, arrayInstance.GenerateHashCode()));
                }
                else
                {
                    var i = 1;
                    // The sequence is materialised before formatting so numbering runs from 1 over
                    // a stable snapshot of the items.
                    foreach (var item in (instance as IEnumerable).Cast<object>().ToList())
                    {
                        if (instanceText.Length > 0)
                        {
                            instanceText.AppendLine();
                        }

                        var row = String.Format("{0}: ", i++);

                        instanceText.Append(row);

                        var rowValue = item.MemberwiseToString(declaredOnly);

                        if (rowValue.Contains(Environment.NewLine))
                        {
                            instanceText.Append(string.Join(Environment.NewLine + (new string(' ', row.Length + 1)), rowValue.Split(lineSeparators, StringSplitOptions.None)));
                        }
                        else
                        {
                            instanceText.Append(rowValue);
                        }
                    }
                }
            }
            else
            {
                foreach (var member in instanceTypeContext.GetMembers(declaredOnly))
                {
                    if (instanceText.Length > 0)
                    {
                        instanceText.Append(" ");
                        instanceText.AppendLine();
                    }

                    var memberName = member.Name + ":\t";
                    instanceText.Append(memberName);
                    // A member whose read or formatting throws keeps its "name:" label with no
                    // value, and output continues with the next member.
                    try
                    {
                        var memberValue = member.GetValue(instance).MemberwiseToString(declaredOnly);
                        if (memberValue.Contains(Environment.NewLine))
                        {
                            // Nested multi-line member values start on their own line, and every
                            // line gets one extra tab of indentation per nesting level.
                            instanceText.Append(Environment.NewLine + "\t" + string.Join(Environment.NewLine + "\t", memberValue.Split(lineSeparators, StringSplitOptions.None)));
                        }
                        else
                        {
                            instanceText.Append(memberValue);
                        }
                    }
                    catch
                    {
                        // try the next member on failure
                    }
                }
            }

            return instanceText.ToString();
        }

        /// <summary>
        /// Determines if a member can be set.
        /// </summary>
        /// <param name="memberInfo">The member to determine.</param>
        /// <returns>True if a PropertyInfo is writeable and its SetMethod is Public or Assembly; FieldInfo is !IsInitOnly and !IsLiteral; otherwise, false.</returns>
        public static bool CanSet(this MemberInfo memberInfo)
        {
            var propertyInfo = memberInfo as PropertyInfo;
            if (propertyInfo != null)
            {
                // A property with only a private or protected setter still has CanWrite true, so
                // the setter's visibility is checked as well. Internal setters count as settable.
                return propertyInfo.CanWrite && (propertyInfo.SetMethod.IsPublic || propertyInfo.SetMethod.IsAssembly);
            }

            var fieldInfo = memberInfo as FieldInfo;

            // Readonly and const fields are excluded, as are any members that are neither field
            // nor property, such as methods or events.
            return fieldInfo != null && (!fieldInfo.IsInitOnly && !fieldInfo.IsLiteral);
        }

        /// <summary>
        /// Gets the Type of the value for the specified MemberInfo instance.
        /// </summary>
        /// <param name="member">The MemberInfo instance.</param>
        /// <returns>The Type of the value for the specified MemberInfo instance.</returns>
        public static Type GetValueType(this MemberInfo member)
        {
            var propertyInfo = member as PropertyInfo;
            if (propertyInfo != null)
            {
                return propertyInfo.PropertyType;
            }

            var fieldInfo = member as FieldInfo;
            if (fieldInfo != null)
            {
                return fieldInfo.FieldType;
            }

            var methodInfo = member as MethodInfo;
            if (methodInfo != null)
            {
                return methodInfo.ReturnType;
            }

            // Only properties, fields and methods have a value type here. Any other member kind is
            // rejected.
            throw new NotSupportedException(member.MemberType.ToString());
        }

        /// <summary>
        /// Gets the value of the member from the specified instance.
        /// </summary>
        /// <param name="member">The member to get.</param>
        /// <param name="instance">The instance.</param>
        /// <remarks>Supports Property and Field, otherwise throws a NotSupportedException.</remarks>
        /// <returns>The value of the member.</returns>
        public static object GetValue(this MemberInfo member, object instance)
        {
            if (member.MemberType == MemberTypes.Property ||
                member.MemberType == MemberTypes.Field)
            {
                try
                {
                    if (member.MemberType == MemberTypes.Property)
                    {
                        return (member as PropertyInfo).GetValue(instance);
                    }

                    return (member as FieldInfo).GetValue(instance);
                }
                catch
                {
                    // fall back to the default value on failure
                }
                
                // Any failure while reading becomes the default of the declared type: null for
                // reference and Nullable types, zero-initialised for other value types. Callers
                // cannot tell a failed read from a real default.
                return GetValueType(member).Default();
            }

            throw new NotSupportedException(member.MemberType.ToString());
        }

        /// <summary>
        /// Sets the value of the member on the specified instance.
        /// </summary>
        /// <param name="member">The member to set.</param>
        /// <param name="instance">The instance.</param>
        /// <param name="value">The value to set the member to.</param>
        /// <remarks>Supports Property and Field, otherwise throws a NotSupportedException.</remarks>
        public static void SetValue(this MemberInfo member, object instance, object value)
        {
            if (member.MemberType == MemberTypes.Property)
            {
                (member as PropertyInfo).SetValue(instance, value, null);
            }
            else if (member.MemberType == MemberTypes.Field)
            {
                (member as FieldInfo).SetValue(instance, value);
            }
            else
            {
                throw new NotSupportedException(member.MemberType.ToString());
            }
        }

        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The name of the type.</returns>
        public static string GetTypeName(this Type type)
        {
            string name;

            // Keyword aliases take precedence, so typeof(int) reads "int" rather than "Int32".
            if (PrimitiveTypeNames.TryGetValue(type, out name))
            {
                return name;
            }

            if (type.IsGenericType)
            {
                // Generic names carry a backtick arity suffix, e.g. "Dictionary`2", which is cut
                // before the arguments are appended, giving Dictionary<string,int>. Nested generic
                // types are not handled specially.
                var tickIndex = type.Name.IndexOf('`');
                var genericName = tickIndex < 0 ? type.Name : type.Name.Substring(0, tickIndex);

                genericName += '<';

                Type[] args = type.GetGenericArguments();
                for (int i = 0; i < args.Length; i++)
                {
                    if (i > 0)
                    {
                        genericName += ",";
                    }

                    genericName = genericName + GetTypeName(args[i]);
                }

                genericName += '>';

                return genericName;
            }

            return type.Name;
        }

        /// <summary>
        /// Gets the dictionary of primitive type names to type.
        /// </summary>
        public static Dictionary<Type, string> PrimitiveTypeNames
        {
            get
            {
                // The lazy initialisation is unsynchronised. Concurrent first calls may each build
                // a dictionary, and the last one assigned is the one kept.
                if (_primitiveTypeNames == null)
                {
                    _primitiveTypeNames = new Dictionary<Type, string>()
                        {
                            { typeof(byte), "byte" },
                            { typeof(sbyte), "sbyte" },
                            { typeof(short), "short" },
                            { typeof(ushort), "ushort" },
                            { typeof(int), "int" },
                            { typeof(uint), "uint" },
                            { typeof(long), "long" },
                            { typeof(ulong), "ulong" },
                            { typeof(char), "char" },
                            { typeof(float), "float" },
                            { typeof(double), "double" },
                            { typeof(decimal), "decimal" },
                            { typeof(bool), "bool" },
                            { typeof(string), "string" },
                            { typeof(object), "object" }
                        };
                }
                return _primitiveTypeNames;
            }
        }

        #endregion
    }
}
