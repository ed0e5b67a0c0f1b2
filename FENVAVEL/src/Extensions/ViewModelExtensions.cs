using System;
using System.Collections.Generic;

namespace FENVAVEL.Extensions
{
    public static class ViewModelExtensions
    {
        /// <summary>
        /// The value with the flag's bits set (set true) or cleared (set false).
        /// </summary>
        public static T SetFlag<T>(this T value, T flag, bool set) where T : struct, Enum
        {
            var bits = Convert.ToUInt64(value);
            var flagBits = Convert.ToUInt64(flag);
            return (T)Enum.ToObject(typeof(T), set ? bits | flagBits : bits & ~flagBits);
        }

        /// <summary>
        /// The item at index, or default when the list is null or shorter.
        /// </summary>
        public static T GetAtIndexOrDefault<T>(this IList<T> list, int index)
            => list != null && index >= 0 && index < list.Count ? list[index] : default;
    }
}
