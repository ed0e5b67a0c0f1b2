/*
 * Maps a contiguous payload address space onto buffers made of 64-byte data beats, each holding 60
 * payload bytes followed by a 4-byte header. Callers read and write by payload offset relative to
 * the slice. ToBufferOffset turns that offset into a raw offset, and ReadBytes and WriteBytes
 * split each request at beat boundaries so headers are skipped, passing every piece to the
 * subclass's RawRead or RawWrite. The typed Read and Write members serialize little-endian values
 * through these two methods, so a value may straddle a header. TrySlice hands out subclass
 * instances over part of the same memory, and Initialize stamps a header into every beat of a new
 * buffer.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;

namespace FENVAVEL.Echo.Hardware
{
    /// <summary>
    /// Mechanism to read/write bytes (not containing the last 4 bytes) of a buffer defined by a <see cref="MemoryMappedViewAccessor"/>.
    /// Common functionality is provided by this class which defines an abstract interface.
    /// </summary>
    public abstract class DmaBufferCore : IDmaBuffer, IPrimitiveAccessor
    {
        /// <summary>
        /// Raw byte offset of this slice from the buffer start, where raw offsets count header
        /// bytes.
        /// </summary>
        private readonly long _sliceOffset;
        private readonly int _sizeBytes;
        /// <summary>
        /// Payload bytes in the slice, reported by both DataSize and Size; it is smaller than
        /// _sizeBytes by the header bytes it spans.
        /// </summary>
        private readonly int _sizePayloadBytes;
        /// <summary>
        /// Payload offset of the slice start, added to each caller offset in ToBufferOffset.
        /// </summary>
        private readonly long _slicePayloadOffset;
        /// <inheritdoc />
        public abstract bool CopyFrom(IDmaBuffer other, int byteCount);
        /// <summary>
        /// Creates a slice of this <see cref="DmaBufferCore"/> subclass of type <see cref="DmaBufferCore"/>.
        /// </summary>
        /// <param name="viewStart"></param>
        /// <param name="bufferSize"></param>
        /// <returns></returns>
        protected abstract IPrimitiveAccessor CreateSlice(long viewStart, int bufferSize);
        /// <summary>
        /// Reads raw bytes.
        /// </summary>
        /// <param name="byteOffset"></param>
        /// <param name="destination"></param>
        protected abstract void RawRead(long byteOffset, Span<byte> destination);
        /// <summary>
        /// Writes raw bytes
        /// </summary>
        /// <param name="byteOffset"></param>
        /// <param name="source"></param>
        protected abstract void RawWrite(long byteOffset, ReadOnlySpan<byte> source);

        /// <inheritdoc cref="DmaBufferCore"/>
        public DmaBufferCore(long sliceOffset, int sizeBytes)
        {
            _sliceOffset = sliceOffset;
            _sizeBytes = sizeBytes;
            _slicePayloadOffset = ToDataOffset(_sliceOffset);
            // For slice 0 with 128 raw bytes, ToDataOffset(128) is 2 * 60 = 120, so the slice
            // holds 120 payload bytes.
            _sizePayloadBytes = (int)(ToDataOffset(_sliceOffset + _sizeBytes) - _slicePayloadOffset);
        }
        /// <inheritdoc />
        public int DataSize => _sizePayloadBytes;
        /// <inheritdoc />
        public int BufferSize => _sizeBytes;

        /// <inheritdoc />
        public void ReadBytes(int byteOffset, byte[] array, int arrayOffset, int count)
        {
            // Offsets here are payload offsets, as in the span overload this forwards to.
            if ((array.Length - arrayOffset) < count)
            {
                throw new ArgumentException($"array of length {array.Length} is not large enough to contain count {count} starting at {nameof(arrayOffset)} {arrayOffset}");
            }
            ReadBytes(byteOffset, array.AsSpan(arrayOffset, count));
        }
        /// <inheritdoc />
        public void WriteBytes(int byteOffset, byte[] array, int arrayOffset, int count)
        {
            if ((array.Length - arrayOffset) < count)
            {
                throw new ArgumentException($"array of length {array.Length} is not large enough to contain count {count} starting at {nameof(arrayOffset)} {arrayOffset}");
            }
            WriteBytes(byteOffset, array.AsSpan(arrayOffset, count));
        }

        /// <summary>
        /// Converts a raw offset to a payload offset: raw 130 gives q 2 and r 2, so the result is
        /// 122. A raw offset inside a header (r from 60 to 63) gives q * 60 + r, the same value as
        /// a position in the next beat's payload.
        /// </summary>
        private static long ToDataOffset(long bufferOffset)
        {
            var q = bufferOffset / CompositorHardwareConstants.DATA_BEAT_SIZE_BYTES;
            var r = bufferOffset % CompositorHardwareConstants.DATA_BEAT_SIZE_BYTES;
            return q * CompositorHardwareConstants.DATA_BEAT_PAYLOAD_SIZE_BYTES + r; // r could be zero or could be after the 60 byte payload
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private (long bufferOffset, int dataBeatOffset, byte remainder) ToBufferOffset(int payloadOffset)
        {
            // Example: with slice payload offset 0, payloadOffset 130 gives q 2 and r 10, so the
            // raw offset is 2 * 64 + 10 = 138. For non-negative positions r stays below 60, so the
            // result never points into a header.
            var pos = _slicePayloadOffset + payloadOffset;
            var q = (int)(pos / CompositorHardwareConstants.DATA_BEAT_PAYLOAD_SIZE_BYTES);
            var r = (byte)(pos % CompositorHardwareConstants.DATA_BEAT_PAYLOAD_SIZE_BYTES);
            return (q * CompositorHardwareConstants.DATA_BEAT_SIZE_BYTES + r, q, r); // r can only be less than 60 (would be 60 if it included the 4 byte header)
        }

        /// <inheritdoc />
        public void ReadBytes(int payloadOffset, Span<byte> bytes)
        {
            if(bytes.IsEmpty)
            {
                return;
            }
            var n = bytes.Length;
            // Rejects any read that would run past the payload of this slice.
            if (_sizePayloadBytes - payloadOffset < n)
            {
                throw new ArgumentException($"DmaBuffer is not large enough to contain count {n} starting at byteOffset {payloadOffset}");
            }

            var (bufferOffset, q, r) = ToBufferOffset(payloadOffset);
            // The first piece stops at the end of the current beat's payload.
            var copy = Math.Min(n, CompositorHardwareConstants.DATA_BEAT_PAYLOAD_SIZE_BYTES - r);
            RawRead(bufferOffset, bytes.Slice(0, copy));
            if(copy == n)
            {
                return;
            }
            var copyFinal = n;
            var copyTotal = copy;
            // Each later piece starts at the beginning of the next beat, at raw q * 64, which
            // skips the 4-byte header. For example, 20 bytes from payloadOffset 50 in slice 0 read
            // raw 50..59 and then raw 64..73.
            ++q;
            while(copyTotal < copyFinal)
            {
                var remainder = copyFinal - copyTotal;
                var copySize = Math.Min(CompositorHardwareConstants.DATA_BEAT_PAYLOAD_SIZE_BYTES, remainder);
                RawRead(q * CompositorHardwareConstants.DATA_BEAT_SIZE_BYTES, bytes.Slice(copyTotal, copySize));
                copyTotal += copySize;
                ++q;
            }
        }
        /// <inheritdoc />
        public void WriteBytes(int payloadOffset, Span<byte> bytes)
        {
            if(bytes.IsEmpty)
            {
                return;
            }
            var n = bytes.Length;
            if (_sizePayloadBytes - payloadOffset < n)
            {
                // Splits beats the same way as ReadBytes, but an overrun throws
                // ArgumentOutOfRangeException instead of ArgumentException.
                throw new ArgumentOutOfRangeException($"DmaBuffer is not large enough to contain count {n} starting at payloadOffset {payloadOffset}");
            }

            var (bufferOffset, q, r) = ToBufferOffset(payloadOffset);
            var copy = Math.Min(n, CompositorHardwareConstants.DATA_BEAT_PAYLOAD_SIZE_BYTES - r);
            RawWrite(bufferOffset, bytes.Slice(0, copy));
            if (copy == n)
            {
                return;
            }
            var copyFinal = n;
            var copyTotal = copy;
            ++q;
            while (copyTotal < copyFinal)
            {
                var remainder = copyFinal - copyTotal;
                var copySize = Math.Min(CompositorHardwareConstants.DATA_BEAT_PAYLOAD_SIZE_BYTES, remainder);
                RawWrite(q * CompositorHardwareConstants.DATA_BEAT_SIZE_BYTES, bytes.Slice(copyTotal, copySize));
                copyTotal += copySize;
                ++q;
            }
        }
        /// <inheritdoc />
        public int Size => _sizePayloadBytes;
        /// <inheritdoc />
        public bool TrySlice(int offset, out IPrimitiveAccessor result)
        {
            // The slice runs from the raw position of offset to the end of this slice, so its size
            // is counted in raw bytes, headers included.
            var (start, _, _) = ToBufferOffset(offset);
            if (start - _sliceOffset < _sizeBytes)
            {
                result = CreateSlice(start, (int)(_sliceOffset + _sizeBytes - start));
                return true;
            }
            result = null;
            return false;
        }
        /// <inheritdoc />
        public bool TrySlice(int offset, int size, out IPrimitiveAccessor result)
        {
            var (start, _, _) = ToBufferOffset(offset);
            // The end is converted separately, so any headers crossed by the range count toward
            // its size: offset 0 with size 60 ends at raw 64 and gives a 64-byte slice that
            // includes the header, while size 30 gives a 30-byte slice.
            var (end, _, _) = ToBufferOffset(offset + size);
            var sliceSize = end - start;
            // Fails when the raw end lies past the last byte of this slice.
            if (start + sliceSize - _sliceOffset <= _sizeBytes)
            {
                result = CreateSlice(start, (int)sliceSize);
                return true;
            }
            result = null;
            return false;
        }
        /// <inheritdoc />
        public short ReadInt16(int offset)
        {
            Span<byte> value = stackalloc byte[2];
            ReadBytes(offset, value);
            // The typed members all use little-endian byte order.
            return BinaryPrimitives.ReadInt16LittleEndian(value);
        }
        /// <inheritdoc />
        public int ReadInt32(int offset)
        {
            Span<byte> value = stackalloc byte[4];
            // Going through ReadBytes lets a value split across a header be reassembled: four
            // bytes at payload offset 58 come from raw 58, 59, 64 and 65.
            ReadBytes(offset, value);
            return BinaryPrimitives.ReadInt32LittleEndian(value);
        }
        /// <inheritdoc />
        public long ReadInt64(int offset)
        {
            Span<byte> value = stackalloc byte[8];
            ReadBytes(offset, value);
            return BinaryPrimitives.ReadInt64LittleEndian(value);
        }
        /// <inheritdoc />
        public sbyte ReadInt8(int offset)
        {
            Span<byte> value = stackalloc byte[1];
            ReadBytes(offset, value);
            return unchecked((sbyte)value[0]);
        }
        /// <inheritdoc />
        public ushort ReadUInt16(int offset)
        {
            Span<byte> value = stackalloc byte[2];
            ReadBytes(offset, value);
            return BinaryPrimitives.ReadUInt16LittleEndian(value);
        }
        /// <inheritdoc />
        public uint ReadUInt32(int offset)
        {
            Span<byte> value = stackalloc byte[4];
            ReadBytes(offset, value);
            return BinaryPrimitives.ReadUInt32LittleEndian(value);
        }
        /// <inheritdoc />
        public ulong ReadUInt64(int offset)
        {
            Span<byte> value = stackalloc byte[8];
            ReadBytes(offset, value);
            return BinaryPrimitives.ReadUInt64LittleEndian(value);
        }
        /// <inheritdoc />
        public byte ReadUInt8(int offset)
        {
            Span<byte> value = stackalloc byte[1];
            ReadBytes(offset, value);
            return value[0];
        }
        /// <inheritdoc />
        public void Write(int offset, byte value)
        {
            Span<byte> val = stackalloc byte[1] { value };
            WriteBytes(offset, val);
        }
        /// <inheritdoc />
        public void Write(int offset, sbyte value)
        {
            Span<byte> val = stackalloc byte[1] { unchecked((byte)value) };
            WriteBytes(offset, val);
        }
        /// <inheritdoc />
        public void Write(int offset, ushort value)
        {
            Span<byte> val = stackalloc byte[2];
            BinaryPrimitives.WriteUInt16LittleEndian(val, value);
            WriteBytes(offset, val);
        }
        /// <inheritdoc />
        public void Write(int offset, uint value)
        {
            Span<byte> val = stackalloc byte[4];
            BinaryPrimitives.WriteUInt32LittleEndian(val, value);
            WriteBytes(offset, val);
        }
        /// <inheritdoc />
        public void Write(int offset, ulong value)
        {
            Span<byte> val = stackalloc byte[8];
            BinaryPrimitives.WriteUInt64LittleEndian(val, value);
            WriteBytes(offset, val);
        }
        /// <inheritdoc />
        public void Write(int offset, short value)
        {
            Span<byte> val = stackalloc byte[2];
            BinaryPrimitives.WriteInt16LittleEndian(val, value);
            WriteBytes(offset, val);
        }
        /// <inheritdoc />
        public void Write(int offset, int value)
        {
            Span<byte> val = stackalloc byte[4];
            BinaryPrimitives.WriteInt32LittleEndian(val, value);
            WriteBytes(offset, val);
        }
        /// <inheritdoc />
        public void Write(int offset, long value)
        {
            Span<byte> val = stackalloc byte[8];
            BinaryPrimitives.WriteInt64LittleEndian(val, value);
            WriteBytes(offset, val);
        }

        /// <summary>
        /// Called on buffer creation and sets created buffer such that <see cref="DataBeatHelpers.IsDataBeatStart(uint, bool)"/> and <see cref="DataBeatHelpers.IsDataBeatEnd(uint)"/> return correct values.
        /// </summary>
        /// <param name="contentId"></param>
        protected void Initialize(ushort contentId)
        {
            // The whole zeroed 64-byte beat is written for every beat, so Initialize also clears
            // all payload bytes.
            var buff = new byte[CompositorHardwareConstants.DATA_BEAT_SIZE_BYTES];
            var span = buff.AsSpan(CompositorHardwareConstants.DATA_BEAT_PAYLOAD_SIZE_BYTES); // 4 byte header
            // The content id is masked to 12 bits and shifted left by 3, and 0x2 is set for the
            // first beat; content id 0x40 gives 0x202.
            var header = ((uint)(contentId & 0xFFF) << 3) | 0x2u;
            BinaryPrimitives.WriteUInt32LittleEndian(span, header);
            for (var i = 0; i < _sizeBytes; i += CompositorHardwareConstants.DATA_BEAT_SIZE_BYTES)
            {
                // The last beat also gets 0x5, so with 0x40 the headers read 0x202, then 0x200 for
                // each middle beat, then 0x205; a one-beat buffer gets 0x207.
                if (i + CompositorHardwareConstants.DATA_BEAT_SIZE_BYTES >= _sizeBytes) // last data beat?
                {
                    header = BinaryPrimitives.ReadUInt32LittleEndian(span);
                    header |= 0x5u;
                    BinaryPrimitives.WriteUInt32LittleEndian(span, header);
                }
                // _sliceOffset is added because RawWrite expects raw offsets measured from the
                // buffer start.
                RawWrite(_sliceOffset + i, buff.AsSpan());
                header = BinaryPrimitives.ReadUInt32LittleEndian(span);
                // Clearing 0x2 after the first write leaves that bit on the first beat only.
                header &= ~0x2u;
                BinaryPrimitives.WriteUInt32LittleEndian(span, header);
            }
        }
    }
}
