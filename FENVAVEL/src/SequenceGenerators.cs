namespace FENVAVEL
{
    /// <summary>Low-discrepancy sequences for spreading events evenly.</summary>
    public static class SequenceGenerators
    {
        /// <summary>
        /// The n-th value of the R1 (golden ratio) sequence, in [0, 1): consecutive values never
        /// bunch, so periodic jobs offset by them stay spread out.
        /// </summary>
        public static double R1PseudoRandomNormalized(int n) => (0.5 + n * 0.6180339887498949) % 1.0;
    }
}
