using System.Collections.Generic;

namespace FENVAVEL.Desktop.Core
{
    /// <summary>
    /// Two unique identifiable objects count as equal when their Id values are equal.
    /// </summary>
    public class UniqueIdentifiableComparer : IEqualityComparer<IUniqueIdentifiable>
    {
        public bool Equals(IUniqueIdentifiable x, IUniqueIdentifiable y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            return x.Id.Equals(y.Id);
        }

        public int GetHashCode(IUniqueIdentifiable obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
