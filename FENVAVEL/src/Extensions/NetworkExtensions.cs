namespace FENVAVEL.Extensions
{
    /// <summary>
    /// String helpers used by the network library.
    /// </summary>
    public static class NetworkExtensions
    {
        /// <summary>True when both are equal, counting null and empty as the same value.</summary>
        public static bool EqualsIgnoreNullAndEmpty(this string value, string other) =>
            string.Equals(value ?? string.Empty, other ?? string.Empty);
    }
}
