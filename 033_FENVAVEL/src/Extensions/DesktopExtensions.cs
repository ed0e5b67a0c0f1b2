using System;

namespace FENVAVEL.Extensions
{
    public static class DesktopHashExtensions
    {
        /// <summary>
        /// Hash code of an object from the values it is compared by, given in order.
        /// </summary>
        public static int GenerateHashCode(this object instance, params object[] values)
        {
            var hashCode = new HashCode();
            foreach (var value in values)
                hashCode.Add(value);
            return hashCode.ToHashCode();
        }
    }
}
