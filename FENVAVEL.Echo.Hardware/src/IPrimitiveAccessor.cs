/*
 * Declares reads and writes of signed and unsigned 8-, 16-, 32- and 64-bit integers at byte
 * offsets within a block of Size bytes, plus TrySlice, which gives a view of a sub-block.
 * MemoryBuffer, MemoryMappedBuffer and PosixRawMappedBuffer implement it over managed memory, a
 * mapped file and a raw pointer.
 */
namespace FENVAVEL.Echo.Hardware
{
    public interface IPrimitiveAccessor
    {
        int Size { get; }
        bool TrySlice(int offset, out IPrimitiveAccessor result);
        bool TrySlice(int offset, int size, out IPrimitiveAccessor result);

        byte ReadUInt8(int offset);
        ushort ReadUInt16(int offset);
        uint ReadUInt32(int offset);
        ulong ReadUInt64(int offset);

        sbyte ReadInt8(int offset);
        short ReadInt16(int offset);
        int ReadInt32(int offset);
        long ReadInt64(int offset);

        void Write(int offset, byte value);
        void Write(int offset, ushort value);
        void Write(int offset, uint value);
        void Write(int offset, ulong value);

        void Write(int offset, sbyte value);
        void Write(int offset, short value);
        void Write(int offset, int value);
        void Write(int offset, long value);
    }
}
