/*
 * Routes copies between native mapped memory and managed spans to PosixRawMappedBuffer, so both
 * classes use the same access widths.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;

    public partial class DmaBufferPosixRaw
    {
        private static void CopyToManaged(IntPtr source, Span<byte> destination) => PosixRawMappedBuffer.CopyToManaged(source, destination);

        private static void CopyToNative(ReadOnlySpan<byte> source, IntPtr destination) => PosixRawMappedBuffer.CopyToNative(source, destination);
    }
}
