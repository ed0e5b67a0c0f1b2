namespace FENVAVEL.Extensions
{
    public static class DesktopHashExtensions
    {
        /// <summary>
        /// Hash code of an object from the values it is compared by, given in order.
        /// </summary>
        public static int GenerateHashCode(this object instance, params object[] values)
        {
            unchecked
            {
                int hashCode = 17;
                foreach (var value in values)
                    hashCode = hashCode * 31 + (value?.GetHashCode() ?? 0);
                return hashCode;
            }
        }
    }
}
