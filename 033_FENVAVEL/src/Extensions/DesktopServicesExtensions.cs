using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Extensions
{
    /// <summary>
    /// Sequence helpers of the desktop services.
    /// </summary>
    public static class DesktopServicesExtensions
    {
        /// <summary>The sequence itself, or an empty one where it is null.</summary>
        public static IEnumerable<T> ReferenceOrEmpty<T>(this IEnumerable<T> items) => items ?? Enumerable.Empty<T>();

        /// <summary>Adds each item in order (observable collections raise one notification per item).</summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }
    }
}
