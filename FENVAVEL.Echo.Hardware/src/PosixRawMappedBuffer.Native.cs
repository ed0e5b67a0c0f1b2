/*
 * Moves bytes between managed spans and raw mapped memory starting at _viewStart, with the access
 * width chosen from the copy length.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;
    using System.Runtime.CompilerServices;

    public partial class PosixRawMappedBuffer
    {
        /// <summary>
        /// The offset is added to _viewStart with no range check, so the caller must keep it inside
        /// the mapped view.
        /// </summary>
        public void Write(int offset, byte value)
        {
            // A one-byte stack buffer makes CopyToNative take its single-byte store path.
            Span<byte> buffer = stackalloc byte[1] { value };
            CopyToNative(buffer, _viewStart + offset);
        }

        public void Write(int offset, sbyte value)
        {
            // The unchecked cast keeps the bits, so -1 is written as 0xFF and -128 as 0x80.
            Span<byte> buffer = stackalloc byte[1] { unchecked((byte)value) };
            CopyToNative(buffer, _viewStart + offset);
        }

        /// <summary>
        /// Copies from mapped memory; 1, 2, 4 and 8 bytes are moved in one access of that width,
        /// other lengths byte by byte, so device registers see exactly the accesses asked for.
        /// </summary>
        internal static unsafe void CopyToManaged(IntPtr source, Span<byte> destination)
        {
            var src = (byte*)source;
            // Pinning keeps the managed span's address fixed while raw pointers use it. The native
            // side is already fixed memory.
            fixed (byte* dst = destination)
            {
                switch (destination.Length)
                {
                    case 1: *dst = *src; break;
                    // Unaligned reads and writes allow either address to have any alignment. For
                    // example, a 2-byte copy from an odd address is still one 16-bit access.
                    case 2: Unsafe.WriteUnaligned(dst, Unsafe.ReadUnaligned<ushort>(src)); break;
                    case 4: Unsafe.WriteUnaligned(dst, Unsafe.ReadUnaligned<uint>(src)); break;
                    case 8: Unsafe.WriteUnaligned(dst, Unsafe.ReadUnaligned<ulong>(src)); break;
                    // Any other length, such as 3 or 16, is copied byte by byte, and a length of 0
                    // copies nothing.
                    default:
                        for (var i = 0; i < destination.Length; ++i)
                        {
                            dst[i] = src[i];
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Copies into mapped memory with the same access widths as <see cref="CopyToManaged"/>.
        /// </summary>
        internal static unsafe void CopyToNative(ReadOnlySpan<byte> source, IntPtr destination)
        {
            var dst = (byte*)destination;
            fixed (byte* src = source)
            {
                switch (source.Length)
                {
                    case 1: *dst = *src; break;
                    case 2: Unsafe.WriteUnaligned(dst, Unsafe.ReadUnaligned<ushort>(src)); break;
                    case 4: Unsafe.WriteUnaligned(dst, Unsafe.ReadUnaligned<uint>(src)); break;
                    case 8: Unsafe.WriteUnaligned(dst, Unsafe.ReadUnaligned<ulong>(src)); break;
                    default:
                        for (var i = 0; i < source.Length; ++i)
                        {
                            dst[i] = src[i];
                        }
                        break;
                }
            }
        }
    }
}
