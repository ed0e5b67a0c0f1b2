/*
 * Reads and writes integers at byte offsets inside a raw native mapping, described by its base
 * address, the offset of this view from that base and the view's length. Each read gives
 * CopyToManaged the address _viewStart + offset and a stack buffer the width of the value, then
 * decodes that buffer as little-endian. Each write encodes little-endian into a stack buffer and
 * hands it to CopyToNative. Slices keep the same base address, so nested slices stay relative to
 * the start of the whole mapping.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;
    using System.Buffers.Binary;

    public partial class PosixRawMappedBuffer : IPrimitiveAccessor
    {
        /// <summary>
        /// Start of the whole mapping, passed on unchanged to every slice made from this view.
        /// </summary>
        private readonly IntPtr _bufferStart;
        private readonly IntPtr _viewStart;
        private readonly long _sizeBytes;

        public PosixRawMappedBuffer(IntPtr bufferStart, long viewOffset, long sizeBytes)
        {
            _bufferStart = bufferStart;
            // A view offset of 256 puts the first byte of this view 256 bytes past the base.
            _viewStart = (IntPtr)((long)_bufferStart + viewOffset);
            _sizeBytes = sizeBytes;
        }

        public int Size => (int)_sizeBytes;

        public bool TrySlice(int offset, out IPrimitiveAccessor result)
        {
            result = null;

            // An offset equal to the length returns false, so no empty slice is made; a length of
            // 64 with offset 16 gives a 48-byte slice.
            if (offset < _sizeBytes)
            {
                // The new view offset is this view's distance from the base plus offset, so a
                // slice at 16 of a view at 256 starts 272 bytes from the base.
                result = new PosixRawMappedBuffer(
                    _bufferStart,
                    ((long)_viewStart - (long)_bufferStart) + offset,
                    _sizeBytes - offset
                );
                return true;
            }

            return false;
        }

        public bool TrySlice(int offset, int size, out IPrimitiveAccessor result)
        {
            // Offset plus size may reach the length exactly: with length 64, offset 60 and size 4
            // fit, while size 5 returns false.
            if (offset + size <= _sizeBytes)
            {
                result = new PosixRawMappedBuffer(
                    _bufferStart,
                    ((long)_viewStart - (long)_bufferStart) + offset,
                    size
                );
                return true;
            }

            result = null;
            return false;
        }

        public byte ReadUInt8(int offset)
        {
            // Nothing here compares offset with Size; the caller keeps offset plus the width of
            // the value inside the view.
            Span<byte> buffer = stackalloc byte[1];
            CopyToManaged(_viewStart + offset, buffer);
            return buffer[0];
        }

        public ushort ReadUInt16(int offset)
        {
            Span<byte> buffer = stackalloc byte[2];
            CopyToManaged(_viewStart + offset, buffer);
            return BinaryPrimitives.ReadUInt16LittleEndian(buffer);
        }

        /// <summary>
        /// The value is encoded before the copy, so the native bytes are little-endian whatever the
        /// host byte order.
        /// </summary>
        public void Write(int offset, ushort value)
        {
            Span<byte> buffer = stackalloc byte[2];
            BinaryPrimitives.WriteUInt16LittleEndian(buffer, value);
            CopyToNative(buffer, _viewStart + offset);
        }

        public uint ReadUInt32(int offset)
        {
            Span<byte> buffer = stackalloc byte[4];
            CopyToManaged(_viewStart + offset, buffer);
            return BinaryPrimitives.ReadUInt32LittleEndian(buffer);
        }

        public void Write(int offset, uint value)
        {
            Span<byte> buffer = stackalloc byte[4];
            BinaryPrimitives.WriteUInt32LittleEndian(buffer, value);
            CopyToNative(buffer, _viewStart + offset);
        }

        public ulong ReadUInt64(int offset)
        {
            Span<byte> buffer = stackalloc byte[8];
            CopyToManaged(_viewStart + offset, buffer);
            return BinaryPrimitives.ReadUInt64LittleEndian(buffer);
        }

        public void Write(int offset, ulong value)
        {
            Span<byte> buffer = stackalloc byte[8];
            BinaryPrimitives.WriteUInt64LittleEndian(buffer, value);
            CopyToNative(buffer, _viewStart + offset);
        }

        public sbyte ReadInt8(int offset)
        {
            Span<byte> buffer = stackalloc byte[1];
            CopyToManaged(_viewStart + offset, buffer);
            return (sbyte)buffer[0];
        }

        public short ReadInt16(int offset)
        {
            Span<byte> buffer = stackalloc byte[2];
            CopyToManaged(_viewStart + offset, buffer);
            return BinaryPrimitives.ReadInt16LittleEndian(buffer);
        }

        public void Write(int offset, short value)
        {
            Span<byte> buffer = stackalloc byte[2];
            BinaryPrimitives.WriteInt16LittleEndian(buffer, value);
            CopyToNative(buffer, _viewStart + offset);
        }

        public int ReadInt32(int offset)
        {
            Span<byte> buffer = stackalloc byte[4];
            CopyToManaged(_viewStart + offset, buffer);
            return BinaryPrimitives.ReadInt32LittleEndian(buffer);
        }

        public void Write(int offset, int value)
        {
            Span<byte> buffer = stackalloc byte[4];
            BinaryPrimitives.WriteInt32LittleEndian(buffer, value);
            CopyToNative(buffer, _viewStart + offset);
        }

        public long ReadInt64(int offset)
        {
            Span<byte> buffer = stackalloc byte[8];
            CopyToManaged(_viewStart + offset, buffer);
            return BinaryPrimitives.ReadInt64LittleEndian(buffer);
        }

        public void Write(int offset, long value)
        {
            Span<byte> buffer = stackalloc byte[8];
            BinaryPrimitives.WriteInt64LittleEndian(buffer, value);
            CopyToNative(buffer, _viewStart + offset);
        }
    }
}
