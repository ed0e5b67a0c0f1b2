/*
 * Implements IPrimitiveAccessor over a region of a MemoryMappedFile. The constructor opens a view
 * accessor for the given file offset and length, and every read and write passes straight to that
 * view at an offset relative to the start of the view. The file offset is kept so TrySlice can
 * open a new view over the same file, which sees and changes the same bytes as this one.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;
    using System.IO.MemoryMappedFiles;

    public class MemoryMappedBuffer : IPrimitiveAccessor
    {
        private readonly MemoryMappedFile _mappedFile;
        private readonly MemoryMappedViewAccessor _view;
        private readonly long _offset;

        public MemoryMappedBuffer(MemoryMappedFile mappedFile, long offset, long size)
        {
            // A null mapped file is rejected before CreateViewAccessor is called.
            _mappedFile = mappedFile ?? throw new ArgumentNullException(nameof(mappedFile));
            _view = _mappedFile.CreateViewAccessor(offset, size);
            _offset = offset;
        }

        /// <summary>
        /// Capacity is a long cast to int, so Size holds only for views below int.MaxValue bytes.
        /// </summary>
        public int Size => (int)_view.Capacity;

        public short ReadInt16(int offset)
        {
            // No byte-order conversion is done here, unlike MemoryBuffer and PosixRawMappedBuffer;
            // the view accessor reads at offsets relative to the view and throws when the value
            // would run past its capacity.
            return _view.ReadInt16(offset);
        }

        public int ReadInt32(int offset)
        {
            return _view.ReadInt32(offset);
        }

        public long ReadInt64(int offset)
        {
            return _view.ReadInt64(offset);
        }

        public sbyte ReadInt8(int offset)
        {
            return _view.ReadSByte(offset);
        }

        public ushort ReadUInt16(int offset)
        {
            return _view.ReadUInt16(offset);
        }

        public uint ReadUInt32(int offset)
        {
            return _view.ReadUInt32(offset);
        }

        public ulong ReadUInt64(int offset)
        {
            return _view.ReadUInt64(offset);
        }

        public byte ReadUInt8(int offset)
        {
            return _view.ReadByte(offset);
        }

        public bool TrySlice(int offset, out IPrimitiveAccessor result)
        {
            result = null;

            // An offset equal to Capacity returns false, so no empty slice is made.
            if (offset < _view.Capacity)
            {
                // This view's file offset is added so the new view starts at the same absolute file
                // position; slices nest without piling up offsets.
                result = new MemoryMappedBuffer(_mappedFile, _offset + offset, (int)(_view.Capacity - offset));
                return true;
            }

            return false;
        }

        public bool TrySlice(int offset, int size, out IPrimitiveAccessor result)
        {
            // For a view at file offset 4096 with capacity 256, offset 16 and size 32 fit (48 <=
            // 256) and open a 32-byte view at file offset 4112.
            if (offset + size <= _view.Capacity)
            {
                result = new MemoryMappedBuffer(_mappedFile, _offset + offset, size);
                return true;
            }

            result = null;
            return false;
        }

        public void Write(int offset, byte value)
        {
            _view.Write(offset, value);
        }

        public void Write(int offset, ushort value)
        {
            _view.Write(offset, value);
        }

        public void Write(int offset, uint value)
        {
            _view.Write(offset, value);
        }

        public void Write(int offset, ulong value)
        {
             _view.Write(offset, value);
        }

        public void Write(int offset, sbyte value)
        {
            _view.Write(offset, value);
        }

        public void Write(int offset, short value)
        {
            _view.Write(offset, value);
        }

        public void Write(int offset, int value)
        {
            _view.Write(offset, value);
        }

        public void Write(int offset, long value)
        {
            _view.Write(offset, value);
        }
    }
}
