namespace MemFiddler;

internal static class BitExtensions
{
    /// <summary>
    /// Sets bits start..end (inclusive) of target to the low bits of value; the other bits are kept.
    /// </summary>
    public static void SetBits(ref this uint target, uint start, uint end, uint value)
    {
        uint mask = (uint)(((1UL << (int)(end - start + 1)) - 1) << (int)start);
        target = (target & ~mask) | ((value << (int)start) & mask);
    }
}
