// Stand-in for the FlatSharp.Runtime library (not served): little-endian readers over the buffer kinds FlatSharp parses from.
using System;
using System.Buffers.Binary;

namespace FlatSharp
{
    /// <summary>Random access to a FlatBuffer; every read is little-endian and bounds-checked by the span it reads from.</summary>
    public interface IInputBuffer
    {
        int Length { get; }

        ReadOnlySpan<byte> GetReadOnlySpan();

        Memory<byte> GetMemory();

        byte ReadByte(int offset);

        sbyte ReadSByte(int offset);

        ushort ReadUShort(int offset);

        uint ReadUInt(int offset);

        int ReadInt(int offset);

        ulong ReadULong(int offset);

        float ReadFloat(int offset);

        Memory<byte> ReadByteMemoryBlock(int uoffset);
    }

    internal static class InputBufferReads
    {
        public static ushort U16(ReadOnlySpan<byte> s, int o) => BinaryPrimitives.ReadUInt16LittleEndian(s.Slice(o, 2));

        public static uint U32(ReadOnlySpan<byte> s, int o) => BinaryPrimitives.ReadUInt32LittleEndian(s.Slice(o, 4));

        public static ulong U64(ReadOnlySpan<byte> s, int o) => BinaryPrimitives.ReadUInt64LittleEndian(s.Slice(o, 8));

        public static float F32(ReadOnlySpan<byte> s, int o) => BinaryPrimitives.ReadSingleLittleEndian(s.Slice(o, 4));

        /// <summary>A byte vector: uoffset at <paramref name="uoffset"/> to a uint length followed by the bytes.</summary>
        public static Memory<byte> Block<T>(T buffer, int uoffset) where T : IInputBuffer
        {
            int start = uoffset + Internal.InputBufferExtensions.ReadUOffset(buffer, uoffset);
            int length = (int)buffer.ReadUInt(start);
            return buffer.GetMemory().Slice(start + 4, length);
        }
    }

    public struct ArrayInputBuffer : IInputBuffer
    {
        private readonly byte[] memory;

        public ArrayInputBuffer(byte[] memory) => this.memory = memory;

        public int Length => this.memory.Length;

        public ReadOnlySpan<byte> GetReadOnlySpan() => this.memory;

        public Memory<byte> GetMemory() => this.memory;

        public byte ReadByte(int offset) => this.memory[offset];

        public sbyte ReadSByte(int offset) => (sbyte)this.memory[offset];

        public ushort ReadUShort(int offset) => InputBufferReads.U16(this.memory, offset);

        public uint ReadUInt(int offset) => InputBufferReads.U32(this.memory, offset);

        public int ReadInt(int offset) => (int)InputBufferReads.U32(this.memory, offset);

        public ulong ReadULong(int offset) => InputBufferReads.U64(this.memory, offset);

        public float ReadFloat(int offset) => InputBufferReads.F32(this.memory, offset);

        public Memory<byte> ReadByteMemoryBlock(int uoffset) => InputBufferReads.Block(this, uoffset);
    }

    public struct ArraySegmentInputBuffer : IInputBuffer
    {
        private readonly ArraySegment<byte> memory;

        public ArraySegmentInputBuffer(ArraySegment<byte> memory) => this.memory = memory;

        public int Length => this.memory.Count;

        public ReadOnlySpan<byte> GetReadOnlySpan() => this.memory.AsSpan();

        public Memory<byte> GetMemory() => this.memory.AsMemory();

        public byte ReadByte(int offset) => this.GetReadOnlySpan()[offset];

        public sbyte ReadSByte(int offset) => (sbyte)this.GetReadOnlySpan()[offset];

        public ushort ReadUShort(int offset) => InputBufferReads.U16(this.GetReadOnlySpan(), offset);

        public uint ReadUInt(int offset) => InputBufferReads.U32(this.GetReadOnlySpan(), offset);

        public int ReadInt(int offset) => (int)InputBufferReads.U32(this.GetReadOnlySpan(), offset);

        public ulong ReadULong(int offset) => InputBufferReads.U64(this.GetReadOnlySpan(), offset);

        public float ReadFloat(int offset) => InputBufferReads.F32(this.GetReadOnlySpan(), offset);

        public Memory<byte> ReadByteMemoryBlock(int uoffset) => InputBufferReads.Block(this, uoffset);
    }

    public struct MemoryInputBuffer : IInputBuffer
    {
        private readonly Memory<byte> memory;

        public MemoryInputBuffer(Memory<byte> memory) => this.memory = memory;

        public int Length => this.memory.Length;

        public ReadOnlySpan<byte> GetReadOnlySpan() => this.memory.Span;

        public Memory<byte> GetMemory() => this.memory;

        public byte ReadByte(int offset) => this.memory.Span[offset];

        public sbyte ReadSByte(int offset) => (sbyte)this.memory.Span[offset];

        public ushort ReadUShort(int offset) => InputBufferReads.U16(this.memory.Span, offset);

        public uint ReadUInt(int offset) => InputBufferReads.U32(this.memory.Span, offset);

        public int ReadInt(int offset) => (int)InputBufferReads.U32(this.memory.Span, offset);

        public ulong ReadULong(int offset) => InputBufferReads.U64(this.memory.Span, offset);

        public float ReadFloat(int offset) => InputBufferReads.F32(this.memory.Span, offset);

        public Memory<byte> ReadByteMemoryBlock(int uoffset) => InputBufferReads.Block(this, uoffset);
    }

    /// <summary>A read-only buffer: it cannot hand out writable memory, so byte vectors cannot be read as Memory.</summary>
    public struct ReadOnlyMemoryInputBuffer : IInputBuffer
    {
        private readonly ReadOnlyMemory<byte> memory;

        public ReadOnlyMemoryInputBuffer(ReadOnlyMemory<byte> memory) => this.memory = memory;

        public int Length => this.memory.Length;

        public ReadOnlySpan<byte> GetReadOnlySpan() => this.memory.Span;

        public Memory<byte> GetMemory() => throw new InvalidOperationException("ReadOnlyMemory inputs may not deserialize writable memory.");

        public byte ReadByte(int offset) => this.memory.Span[offset];

        public sbyte ReadSByte(int offset) => (sbyte)this.memory.Span[offset];

        public ushort ReadUShort(int offset) => InputBufferReads.U16(this.memory.Span, offset);

        public uint ReadUInt(int offset) => InputBufferReads.U32(this.memory.Span, offset);

        public int ReadInt(int offset) => (int)InputBufferReads.U32(this.memory.Span, offset);

        public ulong ReadULong(int offset) => InputBufferReads.U64(this.memory.Span, offset);

        public float ReadFloat(int offset) => InputBufferReads.F32(this.memory.Span, offset);

        public Memory<byte> ReadByteMemoryBlock(int uoffset) => this.GetMemory();
    }
}
