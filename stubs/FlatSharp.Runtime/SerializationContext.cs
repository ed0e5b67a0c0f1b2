// Stand-in for the FlatSharp.Runtime library (not served): front-to-back space allocation and vtable sharing while writing.
using System;
using System.Collections.Generic;

namespace FlatSharp.Internal
{
    /// <summary>
    /// Tracks the next free byte of the target while a root object is written. Objects are laid out
    /// front to back, each aligned as FlatBuffers requires; identical vtables are written once.
    /// </summary>
    public sealed class SerializationContext
    {
        private readonly List<int> vtableOffsets = new();
        private int offset;
        private int capacity;

        public int Offset
        {
            get => this.offset;
            set => this.offset = value;
        }

        public void Reset(int capacity)
        {
            this.offset = 0;
            this.capacity = capacity;
            this.vtableOffsets.Clear();
        }

        /// <summary>Reserves bytesNeeded bytes at the given alignment and returns where they start.</summary>
        public int AllocateSpace(int bytesNeeded, int alignment)
        {
            int start = this.offset + SerializationHelpers.GetAlignmentError(this.offset, alignment);
            int end = start + bytesNeeded;
            if (end > this.capacity)
            {
                throw new BufferTooSmallException();
            }

            this.offset = end;
            return start;
        }

        /// <summary>
        /// Reserves a vector: a 4-aligned uint length followed by the items, whose first byte is
        /// aligned to itemAlignment. Returns the offset of the length.
        /// </summary>
        public int AllocateVector(int itemAlignment, int numberOfItems, int sizePerItem)
        {
            if (numberOfItems < 0)
            {
                throw new IndexOutOfRangeException("Vectors may not have negative length.");
            }

            int start = this.offset + SerializationHelpers.GetAlignmentError(this.offset, sizeof(uint));
            start += SerializationHelpers.GetAlignmentError(start + sizeof(uint), Math.Max(itemAlignment, 1));
            int end = start + sizeof(uint) + (numberOfItems * sizePerItem);
            if (end > this.capacity)
            {
                throw new BufferTooSmallException();
            }

            this.offset = end;
            return start;
        }

        /// <summary>
        /// Writes the vtable (or finds an identical one written earlier) and returns its offset.
        /// </summary>
        public int FinishVTable(Span<byte> buffer, Span<byte> vtable)
        {
            foreach (int existing in this.vtableOffsets)
            {
                if (existing + vtable.Length <= buffer.Length && buffer.Slice(existing, vtable.Length).SequenceEqual(vtable))
                {
                    return existing;
                }
            }

            int vtableOffset = this.AllocateSpace(vtable.Length, sizeof(ushort));
            vtable.CopyTo(buffer.Slice(vtableOffset));
            this.vtableOffsets.Add(vtableOffset);
            return vtableOffset;
        }
    }
}
