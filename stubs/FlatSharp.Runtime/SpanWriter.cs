// Stand-in for the FlatSharp.Runtime library (not served): little-endian writes into the target span.
using System;
using System.Buffers.Binary;

namespace FlatSharp
{
    /// <summary>
    /// This writer covers only part of FlatSharp's ISpanWriter, which also writes shorts, longs and
    /// doubles.
    /// </summary>
    public interface ISpanWriter
    {
        void WriteByte(Span<byte> span, byte value, int offset);

        void WriteSByte(Span<byte> span, sbyte value, int offset);

        void WriteUShort(Span<byte> span, ushort value, int offset);

        void WriteInt(Span<byte> span, int value, int offset);

        void WriteUInt(Span<byte> span, uint value, int offset);

        void WriteULong(Span<byte> span, ulong value, int offset);

        void WriteFloat(Span<byte> span, float value, int offset);
    }

    public struct SpanWriter : ISpanWriter
    {
        public void WriteByte(Span<byte> span, byte value, int offset) => span[offset] = value;

        public void WriteSByte(Span<byte> span, sbyte value, int offset) => span[offset] = (byte)value;

        public void WriteUShort(Span<byte> span, ushort value, int offset) => BinaryPrimitives.WriteUInt16LittleEndian(span.Slice(offset, 2), value);

        public void WriteInt(Span<byte> span, int value, int offset) => BinaryPrimitives.WriteInt32LittleEndian(span.Slice(offset, 4), value);

        public void WriteUInt(Span<byte> span, uint value, int offset) => BinaryPrimitives.WriteUInt32LittleEndian(span.Slice(offset, 4), value);

        public void WriteULong(Span<byte> span, ulong value, int offset) => BinaryPrimitives.WriteUInt64LittleEndian(span.Slice(offset, 8), value);

        public void WriteFloat(Span<byte> span, float value, int offset) => BinaryPrimitives.WriteSingleLittleEndian(span.Slice(offset, 4), value);
    }
}
