using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Extensions
{
    /// <summary>
    /// Id allocation for collections of <see cref="IIdentifiable{T}"/> items (desktop configuration).
    /// </summary>
    public static class IdentifiableExtensions
    {
        /// <summary>
        /// An id no item uses: with fillGaps the lowest free id from 0 up, else one past the highest
        /// (0 for an empty collection).
        /// </summary>
        public static int GetNewId<T>(this IEnumerable<T> items, bool fillGaps) where T : IIdentifiable<int>
        {
            var ids = items.Where(i => i != null).Select(i => i.Id).ToList();
            if (!fillGaps) return ids.Count == 0 ? 0 : ids.Max() + 1;
            return ids.GetFirstAvailableValue();
        }
    }
}
