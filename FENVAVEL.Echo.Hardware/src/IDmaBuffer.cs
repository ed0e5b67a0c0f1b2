/*
 * Extends IPrimitiveAccessor with separate data and buffer sizes, bulk byte reads and writes at a
 * byte offset, and a byte-count copy from another such buffer.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;

    public interface IDmaBuffer : IPrimitiveAccessor
    {
        int DataSize { get; }
        int BufferSize { get; }

        void ReadBytes(int byteOffset, byte[] array, int arrayOffset, int count);
        void ReadBytes(int byteOffset, Span<byte> bytes);
        void WriteBytes(int byteOffset, byte[] array, int arrayOffset, int count);
        void WriteBytes(int byteOffset, Span<byte> bytes);

        bool CopyFrom(IDmaBuffer other, int byteCount);
    }
}
