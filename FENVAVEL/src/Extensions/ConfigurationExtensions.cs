using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Extensions
{
    /// <summary>
    /// Collection helpers used by the desktop configuration module.
    /// </summary>
    public static class ConfigurationExtensions
    {
        /// <summary>Removes the first item matching the predicate; false when none matches.</summary>
        public static bool RemoveFirst<T>(this ICollection<T> items, Func<T, bool> predicate)
        {
            foreach (var item in items.Where(predicate))
                return items.Remove(item);
            return false;
        }
    }
}
