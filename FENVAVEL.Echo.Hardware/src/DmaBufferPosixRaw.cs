/*
 * Implements DmaBufferCore over a native address returned by mmap, the form DevMem uses on Linux
 * Arm64. Raw reads and writes add _bufferStart and the raw offset to the mapped address. They then
 * copy with CopyToManaged and CopyToNative, with no intermediate array. Slices share the address
 * and differ only in slice offset. CopyFrom copies raw bytes, headers included, straight between
 * two such mappings and then calls msync.
 */
using Mono.Unix.Native;
using System;
using System.Runtime.CompilerServices;

namespace FENVAVEL.Echo.Hardware
{
    /// <summary>
    /// Mechanism to read/write bytes (not containing the last 4 bytes) of a buffer defined by a native mmap address like <see cref="DmaBuffer"/> but with a simple and fast implementation
    /// </summary>
    public partial class DmaBufferPosixRaw : DmaBufferCore
    {
        private readonly IntPtr _mmapAddress;
        /// <summary>
        /// Added to the mapped address on every raw access, and slices keep the parent's value.
        /// </summary>
        private readonly int _bufferStart;
        private readonly int _sliceOffset;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="mmapAddress"></param>
        /// <param name="bufferStart"></param>
        /// <param name="sliceOffset"></param>
        /// <param name="contentId"></param>
        /// <param name="sizeBytes">Any value to set buffer header, if initializeBuffer false then have no effect</param>
        /// <param name="initializeBuffer"></param>
        public DmaBufferPosixRaw(IntPtr mmapAddress, int bufferStart, int sliceOffset, ushort contentId, int sizeBytes, bool initializeBuffer = true)
            : base(sliceOffset, sizeBytes)
        {
            _bufferStart = bufferStart;
            _sliceOffset = sliceOffset;
            _mmapAddress = mmapAddress;
            // Only a buffer being initialized must be whole 64-byte beats, because Initialize
            // writes one header per beat.
            if (initializeBuffer && sizeBytes % CompositorHardwareConstants.DATA_BEAT_SIZE_BYTES > 0)
            {
                throw new ArgumentException($"Size in bytes is not a multiple of bus data beat size of {CompositorHardwareConstants.DATA_BEAT_SIZE_BYTES} bytes", nameof(sizeBytes));
            }
            if (initializeBuffer)
            {
                Initialize(contentId);
            }
        }

        /// <inheritdoc />
        public override bool CopyFrom(IDmaBuffer other, int byteCount)
        {
            // Any other IDmaBuffer type returns false without copying.
            if(other is DmaBufferPosixRaw src)
            {
                var copyBufferSrcSize = Math.Min(src.BufferSize, BufferSize);
                var chunkCount = byteCount / CompositorHardwareConstants.DATA_BEAT_PAYLOAD_SIZE_BYTES;
                var chunkRemainder = byteCount % CompositorHardwareConstants.DATA_BEAT_PAYLOAD_SIZE_BYTES;
                // As in DmaBuffer, 130 payload bytes become 2 * 64 + 10 = 138 raw bytes, checked
                // against the smaller of the two buffers.
                var bytesRequested = chunkCount * CompositorHardwareConstants.DATA_BEAT_SIZE_BYTES + chunkRemainder;
                if (copyBufferSrcSize < bytesRequested)
                {
                    return false;
                }
                // Copying starts at each buffer's data region: mapping base plus buffer start plus slice offset.
                CopyNativeToNative(new IntPtr(src._mmapAddress.ToInt64() + src._bufferStart + src._sliceOffset),
                    new IntPtr(_mmapAddress.ToInt64() + _bufferStart + _sliceOffset), bytesRequested);
                // msync with MS_SYNC waits for the write-back and covers BufferSize bytes starting
                // at this buffer's mapping base address.
                Sync();
                return true;
            }
            return false;
        }

        private static unsafe void CopyNativeToNative(IntPtr source, IntPtr destination, int length)
        {
            // Single-byte copies first bring the source to an 8-byte boundary, then whole longs
            // are copied, then the tail bytes. For example, a source at 3 mod 8 with 30 bytes
            // copies 5 single bytes, 24 bytes as 3 longs, and 1 final byte.
            int bytesToAlignment = 0;
            int mod = (int)(source.ToInt64() % 8);
            if (mod > 0)
            {
                bytesToAlignment = 8 - mod;
            }
            for (int i = 0; i < bytesToAlignment; ++i)
            {
                ((byte*)destination)[i] = ((byte*)source)[i];
            }
            source += bytesToAlignment;
            destination += bytesToAlignment;
            length -= bytesToAlignment;

            int remainder = length % 8;
            int longLength = length - remainder;

            for (int i = 0; i < longLength; i += 8)
            {
                ((long*)destination)[i / 8] = ((long*)source)[i / 8];
            }

            source += longLength;
            destination += longLength;

            for (int i = 0; i < remainder; i++)
            {
                ((byte*)destination)[i] = ((byte*)source)[i];
            }
        }

        private void Sync()
        {
            Syscall.msync(_mmapAddress, (ulong)BufferSize, MsyncFlags.MS_SYNC);
        }

        /// <inheritdoc />
        protected override IPrimitiveAccessor CreateSlice(long sliceStart, int bufferSize)
        {
            // The slice shares the mapping and _bufferStart, and initializeBuffer false keeps the
            // existing headers.
            return new DmaBufferPosixRaw(_mmapAddress, _bufferStart, (int)sliceStart, 0, bufferSize, false);
        }

        /// <inheritdoc />
        protected override void RawRead(long byteOffset, Span<byte> destination)
        {
            // byteOffset is already a raw offset that includes the slice position, so only
            // _bufferStart is added to the address.
            CopyToManaged(new IntPtr(_mmapAddress.ToInt64() + _bufferStart + byteOffset), destination);
        }

        /// <inheritdoc />
        protected override void RawWrite(long byteOffset, ReadOnlySpan<byte> source)
        {
            CopyToNative(source, new IntPtr(_mmapAddress.ToInt64() + _bufferStart + byteOffset));
        }
    }
}
