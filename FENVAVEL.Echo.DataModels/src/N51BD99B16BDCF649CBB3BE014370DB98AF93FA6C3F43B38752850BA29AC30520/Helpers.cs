#pragma warning disable 1591
namespace FlatSharp.Compiler.Generated.N51BD99B16BDCF649CBB3BE014370DB98AF93FA6C3F43B38752850BA29AC30520
{
    using global::System;
    using global::System.Diagnostics;
    using global::FENVAVEL.Echo.DataModels;
    using global::FlatSharp;
    using global::FlatSharp.Internal;
    using global::System.Runtime.CompilerServices;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Text.Json;
    using global::System.Linq;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;

    /// <summary>
    /// Static helpers for the EdgeOutStatus vector, with one nested list class for each of the four
    /// read modes.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Returns an upper bound, not an exact size. It sums each item's own bound, obtained from
        /// the item-level helper, over the list's base and slot cost. Example: two items whose
        /// bounds are 30 and 40 give 14 + 4*2 + 30 + 40 = 92.
        /// </summary>
        internal static int GetMaxSize(IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> value)
        {
            int count = value.Count;
            // The fixed base of 14 is counted once for the whole list, so an empty list still
            // reports 14. Each item then adds its 4-byte slot and its own maximum size on top of it.
            int max = 14 + (4 * count);

            // The array and List<T> cases index the concrete type directly instead of going
            // through IList. All three loops do the same work, so a change to one must be made in
            // all three.
            switch (value)
            {
                case global::FENVAVEL.Echo.DataModels.EdgeOutStatus[] arr:
                    for (int i = 0; i < arr.Length; ++i)
                    {
                        var item = arr[i];
                        // Each item is passed to EnsureNonNull before its size is added, so the
                        // sizing pass checks every element before Serialize writes anything.
                        SerializationHelpers.EnsureNonNull(item);
                        max += global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.GetMaxSize(item);
                    }
                    break;
                case List<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> list:
                    for (int i = 0; i < list.Count; ++i)
                    {
                        var item = list[i];
                        SerializationHelpers.EnsureNonNull(item);
                        max += global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.GetMaxSize(item);
                    }
                    break;
                default:
                    for (int i = 0; i < count; ++i)
                    {
                        var item = value[i];
                        SerializationHelpers.EnsureNonNull(item);
                        max += global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.GetMaxSize(item);
                    }
                    break;
            }

            return max;
        }

        /// <summary>
        /// offset is the position in span where the reference to the new vector is written. The
        /// vector body itself goes wherever the context allocates it.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> value, int offset, SerializationContext context) where TSpanWriter : ISpanWriter
        {
            int length = value.Count;
            // Reserves space for a 4-byte count followed by length 4-byte slots. vectorOffset is
            // the start of that block, which is where the count goes.
            int vectorOffset = context.AllocateVector(4, length, 4);

            // Records at offset where the vector lives, so a reader starting from offset can find
            // it. The Parse_ methods below undo this step.
            spanWriter.WriteUOffset(span, offset, vectorOffset);
            // The element count is written first, at the very start of the vector.
            spanWriter.WriteInt(span, length, vectorOffset);
            // Steps past the count so vectorOffset points at slot 0. Example: a block at 100
            // holding 3 items puts the count at 100 and the slots at 104, 108 and 112.
            vectorOffset += 4;

            // Each case hands the current slot position to the item-level Serialize and then moves
            // 4 bytes on. The slots are filled in list order, so index i ends up at the block
            // start + 4 + 4*i.
            switch (value)
            {
                case global::FENVAVEL.Echo.DataModels.EdgeOutStatus[] arr:
                    for (int i = 0; i < arr.Length; ++i)
                    {
                        var item = arr[i];
                        SerializationHelpers.EnsureNonNull(item);
                        global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.Serialize(spanWriter, span, item, vectorOffset, context);
                        vectorOffset += 4;
                    }
                    break;
                case List<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> list:
                    for (int i = 0; i < list.Count; ++i)
                    {
                        var item = list[i];
                        SerializationHelpers.EnsureNonNull(item);
                        global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.Serialize(spanWriter, span, item, vectorOffset, context);
                        vectorOffset += 4;
                    }
                    break;
                default:
                    for (int i = 0; i < length; ++i)
                    {
                        var item = value[i];
                        SerializationHelpers.EnsureNonNull(item);
                        global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.Serialize(spanWriter, span, item, vectorOffset, context);
                        vectorOffset += 4;
                    }
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            // offset holds the reference written by Serialize, and adding the value read there
            // gives the vector's start. Example: offset 20 holding 40 gives a vector at 60. The
            // Lazy list parses no item at this point.
            return new global::FlatSharp.Compiler.Generated.N51BD99B16BDCF649CBB3BE014370DB98AF93FA6C3F43B38752850BA29AC30520.Helpers.GeneratedVector_5e8f173c427f240d94b5e2529c19dacb_Lazy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth, fieldContext);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            // Uses the same offset resolution as Parse_Lazy, but returns a list that keeps each
            // item after its first read.
            return new global::FlatSharp.Compiler.Generated.N51BD99B16BDCF649CBB3BE014370DB98AF93FA6C3F43B38752850BA29AC30520.Helpers.GeneratedVector_5e8f173c427f240d94b5e2529c19dacb_Progressive<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth, fieldContext);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            // Uses the same offset resolution, but every item is parsed before this call returns.
            return new global::FlatSharp.Compiler.Generated.N51BD99B16BDCF649CBB3BE014370DB98AF93FA6C3F43B38752850BA29AC30520.Helpers.GeneratedVector_5e8f173c427f240d94b5e2529c19dacb_Greedy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth, fieldContext);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            // Uses the same offset resolution, returning a fully parsed list that can be edited
            // afterwards.
            return new global::FlatSharp.Compiler.Generated.N51BD99B16BDCF649CBB3BE014370DB98AF93FA6C3F43B38752850BA29AC30520.Helpers.GeneratedVector_5e8f173c427f240d94b5e2529c19dacb_GreedyMutable<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth, fieldContext);
        }

        /// <summary>
        /// A read-only view over the vector in the buffer that keeps no parsed items. Every index
        /// read parses its slot again from the buffer.
        /// </summary>
        [DebuggerDisplay("Lazy [ EdgeOutStatus ], Count = {Count}")]
        internal sealed class GeneratedVector_5e8f173c427f240d94b5e2529c19dacb_Lazy<TInputBuffer> : IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus>, IReadOnlyList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus>, IFlatBufferDeserializedVector where TInputBuffer : IInputBuffer
        {
            readonly int offset;
            readonly int count;
            readonly TInputBuffer buffer;
            readonly TableFieldContext fieldContext;
            readonly short remainingDepth;

            public GeneratedVector_5e8f173c427f240d94b5e2529c19dacb_Lazy(TInputBuffer memory, int offset, short remainingDepth, TableFieldContext fieldContext)
            {
                // The count is read as an unsigned 4-byte value and cast to int.
                this.count = (int)memory.ReadUInt(offset);
                // Stores the position of slot 0, just past the count, so slot i is at this.offset
                // + 4*i.
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
            }

            /// <summary>
            /// Gets or sets the item at the given index.
            /// </summary>
            public global::FENVAVEL.Echo.DataModels.EdgeOutStatus this[int index]
            {
                // Checks the index, then parses the item fresh from the buffer. Two reads of one
                // index do not share a cached result.
                get => this.SafeParseItem(index);
                // The setter checks the index first, so an index outside the list fails the bounds
                // check. A valid index reaches UnsafeWriteThrough, which throws the not-mutable
                // error.
                set
                {
                    VectorUtilities.CheckIndex(index, this.count);
                    this.UnsafeWriteThrough(index, value);
                }
            }

            public int Count => this.count;

            public FlatBufferDeserializationOption DeserializationOption => FlatBufferDeserializationOption.Lazy;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Lazy<TInputBuffer> SafeParseItem(int index)
            {
                // Bounds check against the count read from the prefix. UnsafeParseItem does no
                // check of its own, so every public path goes through here.
                VectorUtilities.CheckIndex(index, this.count);
                return this.UnsafeParseItem(index);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Lazy<TInputBuffer> UnsafeParseItem(int index)
            {
                // Slot address for index. Example: index 2 is 8 bytes past slot 0. The item-level
                // Parse_Lazy is given the slot position together with remainingDepth.
                int itemOffset = offset + (index * 4);
                return global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.Parse_Lazy<TInputBuffer>(this.buffer, itemOffset, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, global::FENVAVEL.Echo.DataModels.EdgeOutStatus value)
            {
                // Always throws, so this list cannot be changed through the indexer.
                FSThrow.NotMutable_DeserializedVector();
            }

            public bool Contains(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => VectorsCommon.Contains(this, item);
            public int IndexOf(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => VectorsCommon.IndexOf(this, item);
            public void CopyTo(global::FENVAVEL.Echo.DataModels.EdgeOutStatus[] array, int arrayIndex) => VectorsCommon.CopyTo(this, array, arrayIndex);
            public IEnumerator<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> GetEnumerator() => VectorsCommon.GetEnumerator(this);
            IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();


            /// <summary>
            /// The list reports itself as read-only. Add, Clear, Insert, RemoveAt and Remove all
            /// throw instead of changing it.
            /// </summary>
            public bool IsReadOnly => true;
            public void Add(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => FSThrow.NotMutable_DeserializedVector();
            public void Clear() => FSThrow.NotMutable_DeserializedVector();
            public void Insert(int index, global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => FSThrow.NotMutable_DeserializedVector();
            public void RemoveAt(int index) => FSThrow.NotMutable_DeserializedVector();
            public bool Remove(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => FSThrow.NotMutable_DeserializedVector();

            /// <summary>
            /// These members expose the underlying buffer, the 4-byte slot size and the position of
            /// slot 0, so the vector can be located inside the buffer from outside.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedVector.InputBuffer { get => this.buffer; }
            int IFlatBufferDeserializedVector.ItemSize => 4;
            int IFlatBufferDeserializedVector.OffsetBase => this.offset;

            object IFlatBufferDeserializedVector.ItemAt(int index)
            {
                return this.SafeParseItem(index);
            }

            /// <summary>
            /// Returns a slot's position in the buffer after a bounds check, using the same formula
            /// as UnsafeParseItem.
            /// </summary>
            int IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                VectorUtilities.CheckIndex(index, this.Count);
                return this.offset + (index * 4);
            }
        }

        /// <summary>
        /// A read-only view that parses each item on its first read and keeps it for later reads.
        /// Items are cached in rows of ChunkSize entries, and a row is only created when an index
        /// inside it is first read.
        /// </summary>
        [DebuggerDisplay("Progressive [ EdgeOutStatus ], Count = {Count}")]
        internal sealed class GeneratedVector_5e8f173c427f240d94b5e2529c19dacb_Progressive<TInputBuffer> : IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus>, IReadOnlyList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus>, IFlatBufferDeserializedVector where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Row width of the cache. Indexes are split into a row and a column by dividing by
            /// this value.
            /// </summary>
            const uint ChunkSize = 32U;

            readonly int offset;
            readonly int count;
            readonly TInputBuffer buffer;
            readonly TableFieldContext fieldContext;
            readonly short remainingDepth;

            /// <summary>
            /// The cache holds one array per row, and each entry is null until it is created.
            /// Within a row, a null cell means that item has not been parsed yet.
            /// </summary>
            readonly global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>[][] items;

            public GeneratedVector_5e8f173c427f240d94b5e2529c19dacb_Progressive(TInputBuffer memory, int offset, short remainingDepth, TableFieldContext fieldContext)
            {
                var count = (int)memory.ReadUInt(offset);
                this.count = count;
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;

                // Always adds one row beyond the whole-chunk count. Example: count 64 gives 3
                // rows, where the third is never reached. Count 0 gives 1 row that is never used.
                var rowCount = (int)((count/ChunkSize) + 1);
                // Only the outer array is allocated here. The rows themselves are created later by
                // CreateRow.
                items = new global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>[rowCount][];
            }

            /// <summary>
            /// Gets or sets the item at the given index.
            /// </summary>
            public global::FENVAVEL.Echo.DataModels.EdgeOutStatus this[int index]
            {
                get => this.ProgressiveGet(index);
                set => this.ProgressiveSet(index, value);
            }

            public int Count => this.count;

            public FlatBufferDeserializationOption DeserializationOption => FlatBufferDeserializationOption.Progressive;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static void GetAddress(uint index, out uint rowIndex, out uint colIndex)
            {
                // Splits a flat index into a cache position. Example: index 70 gives row 2, column
                // 6.
                rowIndex = index / ChunkSize;
                colIndex = index % ChunkSize;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>[] GetOrCreateRow(global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                // Returns the existing row, or creates it on first use. After this call
                // items[rowIndex] is never null.
                return items[rowIndex] ?? CreateRow(items, rowIndex);
            }

            /// <summary>
            /// Marked NoInlining, so callers only inline the null check. This method allocates a
            /// full ChunkSize row and stores it in the cache.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>[] CreateRow(global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                var row = new global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer>[ChunkSize];
                items[rowIndex] = row;
                return row;
            }

            private global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer> ProgressiveGet(int index)
            {
                // The bounds check runs before the cast to uint, so a negative index is rejected
                // rather than turned into a very large row number.
                VectorUtilities.CheckIndex(index, this.count);

                GetAddress((uint)index, out var rowIndex, out var colIndex);
                var row = GetOrCreateRow(this.items, rowIndex);
                var item = row[colIndex];

                // A null cell means this index has not been read yet. The item is parsed once and
                // stored, so later reads return the same object.
                if (item is null)
                {
                    item = this.UnsafeParseItem(index);
                    row[colIndex] = item;
                }

                return item;
            }

            /// <summary>
            /// Uses the same check-then-throw path as the Lazy setter: a bad index fails the bounds
            /// check, and a valid one throws the not-mutable error.
            /// </summary>
            private void ProgressiveSet(int index, global::FENVAVEL.Echo.DataModels.EdgeOutStatus value) => this.InlineProgressiveSet(index, value);

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void InlineProgressiveSet(int index, global::FENVAVEL.Echo.DataModels.EdgeOutStatus value)
            {
                VectorUtilities.CheckIndex(index, this.count);
                this.UnsafeWriteThrough(index, value);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer> UnsafeParseItem(int index)
            {
                // Slot address for index, as in the Lazy list: index i lies at slot 0 + 4*i.
                int itemOffset = offset + (index * 4);
                return this.UnsafeParseFromOffset(itemOffset);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer> UnsafeParseFromOffset(int offset)
            {
                // Reads the item from the given slot through the item-level Parse_Progressive,
                // with the depth this vector was created with.
                return global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.Parse_Progressive<TInputBuffer>(this.buffer, offset, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, global::FENVAVEL.Echo.DataModels.EdgeOutStatus value)
            {
                // Always throws, so the cache only ever holds items parsed from the buffer.
                FSThrow.NotMutable_DeserializedVector();
            }

            public bool Contains(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => VectorsCommon.Contains(this, item);
            public int IndexOf(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => VectorsCommon.IndexOf(this, item);
            public void CopyTo(global::FENVAVEL.Echo.DataModels.EdgeOutStatus[] array, int arrayIndex) => VectorsCommon.CopyTo(this, array, arrayIndex);
            public IEnumerator<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> GetEnumerator() => VectorsCommon.GetEnumerator(this);
            IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();


            /// <summary>
            /// The list is read-only, and every structural change throws the same error.
            /// </summary>
            public bool IsReadOnly => true;
            public void Add(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => FSThrow.NotMutable_DeserializedVector();
            public void Clear() => FSThrow.NotMutable_DeserializedVector();
            public void Insert(int index, global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => FSThrow.NotMutable_DeserializedVector();
            public void RemoveAt(int index) => FSThrow.NotMutable_DeserializedVector();
            public bool Remove(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => FSThrow.NotMutable_DeserializedVector();

            IInputBuffer IFlatBufferDeserializedVector.InputBuffer { get => this.buffer; }
            int IFlatBufferDeserializedVector.ItemSize => 4;
            int IFlatBufferDeserializedVector.OffsetBase => this.offset;

            /// <summary>
            /// Goes through ProgressiveGet, so reading an item this way also fills the cache.
            /// </summary>
            object IFlatBufferDeserializedVector.ItemAt(int index)
            {
                return this.ProgressiveGet(index);
            }

            /// <summary>
            /// Returns a slot's position in the buffer after a bounds check. It does not touch the
            /// cache.
            /// </summary>
            int IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                VectorUtilities.CheckIndex(index, this.Count);
                return this.offset + (index * 4);
            }
        }

        /// <summary>
        /// A read-only list that parses every item in its constructor. After that, reads come from
        /// an in-memory List, so the cost of reading is paid once up front.
        /// </summary>
        [DebuggerDisplay("Greedy [ EdgeOutStatus ], Count = {Count}")]
        internal sealed class GeneratedVector_5e8f173c427f240d94b5e2529c19dacb_Greedy<TInputBuffer> : IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus>, IReadOnlyList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> where TInputBuffer : IInputBuffer
        {
            readonly List<global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>> list;
            public GeneratedVector_5e8f173c427f240d94b5e2529c19dacb_Greedy(TInputBuffer buffer, int offset, short remainingDepth, TableFieldContext fieldContext)
            {
                // Reads the count at the vector's start, then moves offset to slot 0 before the
                // loop.
                var length = (int)buffer.ReadUInt(offset);
                offset += 4;
                // The list is created with capacity set to the element count, so filling it does
                // not cause it to grow.
                var l = new List<global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>>(length);
                this.list = l;
                for (int i = 0; i < length; ++i)
                {
                    // Each slot is parsed in order while offset moves 4 bytes per item. The list
                    // index therefore matches the vector index.
                    var item = global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.Parse_Greedy<TInputBuffer>(buffer, offset, remainingDepth);
                    l.Add(item);
                    offset += 4;
                }
            }

            /// <summary>
            /// Gets or sets the item at the given index.
            /// </summary>
            public global::FENVAVEL.Echo.DataModels.EdgeOutStatus this[int index]
            {
                get => this.GetItem(index);
                set => this.SetItem(index, value);
            }

            /// <summary>
            /// The count comes from the filled list rather than from a stored field.
            /// </summary>
            public int Count => this.list.Count;

            public FlatBufferDeserializationOption DeserializationOption => FlatBufferDeserializationOption.Greedy;

            /// <summary>
            /// No separate bounds check is done here. A bad index is rejected by List&lt;T&gt;'s
            /// indexer with ArgumentOutOfRangeException.
            /// </summary>
            private global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer> GetItem(int index) => this.list[index];

            /// <summary>
            /// Throws for every index, including an out-of-range one, since no bounds check runs
            /// first.
            /// </summary>
            private void SetItem(int index, global::FENVAVEL.Echo.DataModels.EdgeOutStatus value) => FSThrow.NotMutable_DeserializedVector();

            public bool Contains(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => VectorsCommon.Contains(this, item);
            public int IndexOf(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => VectorsCommon.IndexOf(this, item);
            public void CopyTo(global::FENVAVEL.Echo.DataModels.EdgeOutStatus[] array, int arrayIndex) => VectorsCommon.CopyTo(this, array, arrayIndex);
            public IEnumerator<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> GetEnumerator() => VectorsCommon.GetEnumerator(this);
            IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();


            /// <summary>
            /// The list is read-only, and every structural change throws.
            /// </summary>
            public bool IsReadOnly => true;
            public void Add(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => FSThrow.NotMutable_DeserializedVector();
            public void Clear() => FSThrow.NotMutable_DeserializedVector();
            public void Insert(int index, global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => FSThrow.NotMutable_DeserializedVector();
            public void RemoveAt(int index) => FSThrow.NotMutable_DeserializedVector();
            public bool Remove(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => FSThrow.NotMutable_DeserializedVector();
        }
        /// <summary>
        /// A list that parses every item in its constructor and then allows edits. Changes made
        /// through the indexer, Add, Insert or Remove alter only the in-memory list, never the
        /// buffer it was read from.
        /// </summary>
        [DebuggerDisplay("GreedyMutable [ EdgeOutStatus ], Count = {Count}")]
        internal sealed class GeneratedVector_5e8f173c427f240d94b5e2529c19dacb_GreedyMutable<TInputBuffer> : IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus>, IReadOnlyList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> where TInputBuffer : IInputBuffer
        {
            readonly TableFieldContext fieldContext;
            readonly List<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> list;
            public GeneratedVector_5e8f173c427f240d94b5e2529c19dacb_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth, TableFieldContext fieldContext)
            {
                // The layout is the same as the Greedy list: a count at offset, followed by slots
                // starting 4 bytes later.
                var count = (int)buffer.ReadUInt(offset);
                offset += 4;
                this.fieldContext = fieldContext;
                // Unlike the Greedy list, no capacity is given, so the list grows as items are
                // added.
                var l = new List<global::FENVAVEL.Echo.DataModels.EdgeOutStatus>();
                this.list = l;
                for (int i = 0; i < count; ++i)
                {
                    // Items are parsed through the item-level Parse_GreedyMutable, one slot after
                    // another, in vector order.
                    var item = global::FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8.Helpers.Parse_GreedyMutable<TInputBuffer>(buffer, offset, remainingDepth);
                    l.Add(item);
                    offset += 4;
                }
            }

            /// <summary>
            /// Gets or sets the item at the given index.
            /// </summary>
            public global::FENVAVEL.Echo.DataModels.EdgeOutStatus this[int index]
            {
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                get => this.GetItem(index);
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                set => this.SetItem(index, value);
            }

            public int Count => this.list.Count;
            /// <summary>
            /// Reports false, matching the mutation members below, which all forward to the inner
            /// list.
            /// </summary>
            public bool IsReadOnly => false;

            public FlatBufferDeserializationOption DeserializationOption => FlatBufferDeserializationOption.GreedyMutable;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private global::FENVAVEL.Echo.DataModels.EdgeOutStatus GetItem(int index) => this.list[index];

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void SetItem(int index, global::FENVAVEL.Echo.DataModels.EdgeOutStatus value) => this.list[index] = value;

            /// <summary>
            /// Add, Clear, Insert and the Remove members change the inner list directly, so Count
            /// reflects the change at once.
            /// </summary>
            public void Add(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => this.list.Add(item);
            public void Clear() => this.list.Clear();
            public void Insert(int index, global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => this.list.Insert(index, item);
            public void RemoveAt(int index) => this.list.RemoveAt(index);
            public bool Remove(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => this.list.Remove(item);

            /// <summary>
            /// Contains, IndexOf, CopyTo and enumeration go through VectorsCommon with this list,
            /// so they see any edits already made.
            /// </summary>
            public bool Contains(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => VectorsCommon.Contains(this, item);
            public int IndexOf(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) => VectorsCommon.IndexOf(this, item);
            public void CopyTo(global::FENVAVEL.Echo.DataModels.EdgeOutStatus[] array, int arrayIndex) => VectorsCommon.CopyTo(this, array, arrayIndex);
            public IEnumerator<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> GetEnumerator() => VectorsCommon.GetEnumerator(this);
            IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
        }
    }
}
#pragma warning restore 1591
