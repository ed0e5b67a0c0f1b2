using System.Collections.Generic;

namespace FENVAVEL
{
    /// <summary>
    /// Two identifiable objects count as equal when their Id values are equal, so set operations
    /// such as Except and Intersect match items of different types by Id only.
    /// </summary>
    public class IdentifiableComparer<T> : IEqualityComparer<IIdentifiable<T>>
    {
        public bool Equals(IIdentifiable<T> x, IIdentifiable<T> y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            return EqualityComparer<T>.Default.Equals(x.Id, y.Id);
        }

        public int GetHashCode(IIdentifiable<T> obj)
        {
            return obj.Id?.GetHashCode() ?? 0;
        }
    }
}
