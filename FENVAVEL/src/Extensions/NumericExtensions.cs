namespace FENVAVEL.Extensions
{
    /// <summary>
    /// Numeric helpers used by the Echo server.
    /// </summary>
    public static class NumericExtensions
    {
        /// <summary>The flag of a bit number, e.g. 2 gives 0b100.</summary>
        public static int ConvertToFlag(int bit) => 1 << bit;

        /// <summary>True when value is the next increment of previous, e.g. 6 of 5.</summary>
        public static bool IsIncrementOf(this ulong value, ulong previous) => value == unchecked(previous + 1);
    }
}
