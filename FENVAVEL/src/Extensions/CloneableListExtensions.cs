using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Extensions
{
    /// <summary>
    /// Deep copies of lists whose items implement <see cref="ICloneable{T}"/>.
    /// </summary>
    public static class CloneableListExtensions
    {
        /// <summary>A new list holding a clone of each item; null items stay null, a null list gives null.</summary>
        public static IList<T> Clone<T>(this IList<T> values) where T : class, ICloneable<T>
            => values?.Select(v => v?.Clone()).ToList();

        /// <summary>Copies source item by item onto the items already in values (same positions, up to the shorter count).</summary>
        public static void CopyFrom<T>(this IList<T> values, IList<T> source) where T : class, ICloneable<T>
        {
            if (values == null || source == null) { return; }

            for (int i = 0; i < values.Count && i < source.Count; i++)
            {
                values[i]?.CopyFrom(source[i]);
            }
        }
    }
}
