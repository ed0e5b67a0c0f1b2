/*
 * Wraps a Memory<byte> as an IPrimitiveAccessor and reads and writes integers at byte offsets in
 * little-endian order, using BinaryPrimitives on a slice that starts at the offset. Slices made by
 * TrySlice share the same underlying memory, so a write through either one is seen by both. The
 * explicit ISetBuffer.SetBuffer swaps the backing memory of this instance only.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;
    using System.Buffers.Binary;

    public class MemoryBuffer : IPrimitiveAccessor, ISetBuffer
    {
        private Memory<byte> m_buffer;

        public Span<byte> AsSpan => m_buffer.Span;

        public MemoryBuffer(Memory<byte> buffer)
        {
            m_buffer = buffer;
        }

        public int Size => m_buffer.Length;

        public short ReadInt16(int offset)
        {
            // Slicing at the offset lets the reader take its bytes from the start of the slice; in
            // a 16-byte buffer, offset 15 leaves one byte, and a two-byte read there throws
            // ArgumentOutOfRangeException.
            return BinaryPrimitives.ReadInt16LittleEndian(m_buffer.Span.Slice(offset));
        }

        public int ReadInt32(int offset)
        {
            return BinaryPrimitives.ReadInt32LittleEndian(m_buffer.Span.Slice(offset));
        }

        public long ReadInt64(int offset)
        {
            return BinaryPrimitives.ReadInt64LittleEndian(m_buffer.Span.Slice(offset));
        }

        public sbyte ReadInt8(int offset)
        {
            // Single bytes index the span directly; an offset at or past Size throws
            // IndexOutOfRangeException.
            return (sbyte)m_buffer.Span[offset];
        }

        public ushort ReadUInt16(int offset)
        {
            return BinaryPrimitives.ReadUInt16LittleEndian(m_buffer.Span.Slice(offset));
        }

        public uint ReadUInt32(int offset)
        {
            return BinaryPrimitives.ReadUInt32LittleEndian(m_buffer.Span.Slice(offset));
        }

        public ulong ReadUInt64(int offset)
        {
            return BinaryPrimitives.ReadUInt64LittleEndian(m_buffer.Span.Slice(offset));
        }

        public byte ReadUInt8(int offset)
        {
            return m_buffer.Span[offset];
        }

        /// <summary>
        /// Slices already handed out hold their own Memory and go on pointing at the old buffer.
        /// </summary>
        void ISetBuffer.SetBuffer(Memory<byte> buffer)
        {
            m_buffer = buffer;
        }

        public bool TrySlice(int offset, out IPrimitiveAccessor result)
        {
            result = null;

            // An offset equal to Size returns false, so no empty tail slice is made; the slice
            // runs to the end of this buffer.
            if (offset < m_buffer.Length)
            {
                result = new MemoryBuffer(m_buffer.Slice(offset));
                return true;
            }
            return false;
        }

        public bool TrySlice(int offset, int size, out IPrimitiveAccessor result)
        {
            // With Size 16, offset 12 and size 4 fit and give a 4-byte view; size 5 makes 17 and
            // returns false.
            if (offset + size <= m_buffer.Length)
            {
                result = new MemoryBuffer(m_buffer.Slice(offset, size));
                return true;
            }

            result = null;
            return false;
        }

        public void Write(int offset, byte value)
        {
            m_buffer.Span[offset] = value;
        }

        public void Write(int offset, ushort value)
        {
            BinaryPrimitives.WriteUInt16LittleEndian(m_buffer.Span.Slice(offset), value);
        }

        public void Write(int offset, uint value)
        {
            BinaryPrimitives.WriteUInt32LittleEndian(m_buffer.Span.Slice(offset), value);
        }

        public void Write(int offset, ulong value)
        {
            BinaryPrimitives.WriteUInt64LittleEndian(m_buffer.Span.Slice(offset), value);
        }

        public void Write(int offset, sbyte value)
        {
            m_buffer.Span[offset] = (byte)value;
        }

        public void Write(int offset, short value)
        {
            BinaryPrimitives.WriteInt16LittleEndian(m_buffer.Span.Slice(offset), value);
        }

        public void Write(int offset, int value)
        {
            BinaryPrimitives.WriteInt32LittleEndian(m_buffer.Span.Slice(offset), value);
        }

        public void Write(int offset, long value)
        {
            BinaryPrimitives.WriteInt64LittleEndian(m_buffer.Span.Slice(offset), value);
        }
    }
}
