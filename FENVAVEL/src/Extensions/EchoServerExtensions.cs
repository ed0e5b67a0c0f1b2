using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Extensions
{
    /// <summary>
    /// Collection helpers used by the Echo server.
    /// </summary>
    public static class EchoServerExtensions
    {
        public static bool WithinCount<T>(this IList<T> values, int index) => values != null && index >= 0 && index < values.Count;

        /// <summary>
        /// True when both hold the same elements in any order (both null counts as equal).
        /// </summary>
        public static bool ContentEqual<T>(this IEnumerable<T> values, IEnumerable<T> other)
        {
            if (values == null || other == null)
            {
                return values == null && other == null;
            }

            var list = values.ToList();
            var otherList = other.ToList();
            return list.Count == otherList.Count && list.All(otherList.Contains) && otherList.All(list.Contains);
        }
    }
}
