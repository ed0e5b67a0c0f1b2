/*
 * Implements DmaBufferCore's raw byte access over a MemoryMappedViewAccessor, the form DevMem uses
 * when the device is reached through a memory-mapped file. The core class turns payload offsets
 * into raw offsets that skip each beat's 4-byte header, then calls RawRead and RawWrite. Those two
 * methods add _bufferStart and go through the view. Slices share the same view and differ only in
 * slice offset. CopyFrom moves raw bytes, headers included, between two such buffers through a
 * pooled array.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Buffers;
using System.Buffers.Binary;

namespace FENVAVEL.Echo.Hardware
{
    /// <summary>
    /// Mechanism to read/write bytes (not containing the last 4 bytes) of a buffer defined by a <see cref="MemoryMappedViewAccessor"/>.
    /// </summary>
    public class DmaBuffer : DmaBufferCore
    {
        private readonly MemoryMappedViewAccessor _view;
        /// <summary>
        /// Added to every raw offset passed to the view, and slices keep the parent's value.
        /// </summary>
        private readonly int _bufferStart;
        /// <summary>
        /// Raw offset of this slice within the buffer; CopyFrom reads it from the source as well as
        /// from this instance.
        /// </summary>
        private readonly int _sliceOffset;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="view"></param>
        /// <param name="bufferStart"></param>
        /// <param name="sliceOffset"></param>
        /// <param name="contentId"></param>
        /// <param name="sizeBytes">Any value to set buffer header, if initializeBuffer false then have no effect</param>
        /// <param name="initializeBuffer"></param>
        public DmaBuffer(MemoryMappedViewAccessor view, int bufferStart, int sliceOffset, ushort contentId, int sizeBytes, bool initializeBuffer = true)
            : base(sliceOffset, sizeBytes)
        {
            _view = view ?? throw new ArgumentNullException(nameof(view));
            _bufferStart = bufferStart;
            _sliceOffset = sliceOffset;
            if(_view.PointerOffset % 4 != 0)
            {
                throw new ArgumentException($"{nameof(view)} is not 32 bit aligned");
            }
            // Only a buffer being initialized must be a whole number of 64-byte beats, because
            // Initialize writes one header per beat; slices built with initializeBuffer false may
            // have any size.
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
            if (other is DmaBuffer src)
            {
                var buff = Array.Empty<byte>();
                try
                {
                    // Rent can return an array longer than 1024, and the loop uses its actual
                    // length as the chunk size.
                    buff = ArrayPool<byte>.Shared.Rent(1024);
                    // The copy must fit both buffers, so the request is checked against the
                    // smaller of the two.
                    var copyBufferSrcSize = Math.Min(src.BufferSize, BufferSize);
                    var chunkCount = byteCount / CompositorHardwareConstants.DATA_BEAT_PAYLOAD_SIZE_BYTES;
                    var chunkRemainder = byteCount % CompositorHardwareConstants.DATA_BEAT_PAYLOAD_SIZE_BYTES;
                    // The payload count is converted to raw bytes: 130 payload bytes are 2 full
                    // beats plus 10, so 2 * 64 + 10 = 138 raw bytes, which include the headers of
                    // the full beats.
                    var bytesRequested = chunkCount * CompositorHardwareConstants.DATA_BEAT_SIZE_BYTES + chunkRemainder;
                    if (copyBufferSrcSize < bytesRequested)
                    {
                        return false;
                    }
                    var srcPos = src._bufferStart + src._sliceOffset;
                    var copiedTotal = 0;
                    // Bytes are copied raw, so the headers inside the range travel with the
                    // payload.
                    while(copiedTotal < bytesRequested)
                    {
                        var copySize = Math.Min(buff.Length, bytesRequested - copiedTotal);
                        src._view.ReadArray(srcPos + copiedTotal, buff, 0, copySize);
                        _view.WriteArray(_bufferStart + _sliceOffset + copiedTotal, buff, 0, copySize);
                        copiedTotal += copySize;
                    }
                }
                finally
                {
                    // The guard keeps the empty placeholder from being returned to the pool when
                    // Rent never ran or threw.
                    if (buff.Length > 0)
                    {
                        ArrayPool<byte>.Shared.Return(buff);
                    }
                }
                return true;
            }
            return false;
        }

        /// <inheritdoc />
        protected override IPrimitiveAccessor CreateSlice(long sliceStart, int bufferSize)
        {
            // The slice shares the view and _bufferStart, and initializeBuffer false leaves
            // existing headers untouched, so the content id 0 is never written.
            return new DmaBuffer(_view, _bufferStart, (int)sliceStart, 0, bufferSize, false);
        }

        /// <inheritdoc />
        protected override void RawRead(long byteOffset, Span<byte> destination)
        {
            var buff = Array.Empty<byte>();
            try
            {
                // ReadArray takes an array rather than a span, so the bytes pass through a pooled
                // array, and only the first destination.Length bytes of the possibly larger rented
                // array are used.
                buff = ArrayPool<byte>.Shared.Rent(destination.Length);
                _view.ReadArray(_bufferStart + byteOffset, buff, 0, destination.Length);
                buff.AsSpan(0, destination.Length).CopyTo(destination);
            }
            finally
            {
                if(buff.Length > 0)
                {
                    ArrayPool<byte>.Shared.Return(buff);
                }
            }
        }

        /// <inheritdoc />
        protected override void RawWrite(long byteOffset, ReadOnlySpan<byte> source)
        {
            var buff = Array.Empty<byte>();
            try
            {
                // Only source.Length bytes of the rented array, which may be longer, are written
                // to the view.
                buff = ArrayPool<byte>.Shared.Rent(source.Length);
                source.CopyTo(buff);
                _view.WriteArray(_bufferStart + byteOffset, buff, 0, source.Length);
            }
            finally
            {
                if (buff.Length > 0)
                {
                    ArrayPool<byte>.Shared.Return(buff);
                }
            }
        }
    }
}
