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
    }
}
