/*
 * Sizes, writes and reads vectors of EdgeOut items, passing each single item to the GetMaxSize,
 * Serialize and Parse_* methods of a second Helpers class. Serialize lays a list out as a 4-byte
 * count followed by one 4-byte slot per item, and each slot is filled by the item serializer.
 * Reading starts at a Parse_* method. It follows the offset stored in the parent to the vector's
 * count and wraps that position in one of four list classes. The Lazy class parses an item on
 * every read, Progressive parses once per index and caches the result in 32-entry rows, Greedy
 * parses everything at construction into a read-only list, and GreedyMutable does the same into a
 * list that can be changed.
 */
namespace FlatSharp.Compiler.Generated.NBFAA72F1740195F654F6FA8A9DFBA8761A2FCBC0C01330006BA5842F204534D2
{
    /// <summary>
    /// All members are static and internal; every per-item step is delegated to the other Helpers
    /// class that these methods call by its full name.
    /// </summary>
    internal static class Helpers
    {
        #region GetMaxSize
        /// <summary>
        /// Returns an upper bound in bytes for the whole vector: the fixed base and slot cost noted
        /// below, plus each item's own maximum as reported by the item-level GetMaxSize.
        /// </summary>
        internal static int GetMaxSize(System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeOut> value)
        {
            // Read once and used for both the base size and the loop bound of the fallback branch.
            var count = value.Count;
            // Base size added once for the vector itself, plus a 4-byte slot per item, before any
            // item sizes. An empty list returns 14, and two items sizing 40 each give 14 + 8 + 80 = 102.
            int maxSize = 14 + (4 * count);

            // Type tests pick a loop over the concrete array or List, so item reads in those
            // branches do not go through the IList interface; all three branches add the same
            // amounts.
            if (value is FENVAVEL.Echo.DataModels.EdgeOut[] array)
            {
                for (int i = 0; i < array.Length; ++i)
                {
                    var item = array[i];
                    // Each item passes EnsureNonNull before its size is requested; Serialize
                    // applies the same check to every item it writes.
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull<FENVAVEL.Echo.DataModels.EdgeOut>(item);
                    maxSize += global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.GetMaxSize(item);
                }
            }
            else if (value is System.Collections.Generic.List<FENVAVEL.Echo.DataModels.EdgeOut> list)
            {
                for (int i = 0; i < list.Count; ++i)
                {
                    var item = list[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull<FENVAVEL.Echo.DataModels.EdgeOut>(item);
                    maxSize += global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.GetMaxSize(item);
                }
            }
            else
            {
                // Fallback for any other IList: reads through the interface indexer up to the
                // count taken at entry.
                for (int i = 0; i < count; ++i)
                {
                    var item = value[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull<FENVAVEL.Echo.DataModels.EdgeOut>(item);
                    maxSize += global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.GetMaxSize(item);
                }
            }

            return maxSize;
        }
        #endregion

        #region Serialization Methods
        /// <summary>
        /// Writes the vector for value and stores a reference to it at offset. The layout is the
        /// count followed by one 4-byte slot per item, and each item serializer receives only its
        /// slot's position and the shared context.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, System.Span<byte> span, System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeOut> value, int offset, FlatSharp.Internal.SerializationContext context) where TSpanWriter : ISpanWriter
        {
            int itemCount = value.Count;
            // The returned position is where the count goes, and the item slots follow it. For 3
            // items and a returned 200, the count is at 200 and the slots are at 204, 208 and 212.
            int itemOffset = context.AllocateVector(4, itemCount, 4);

            // The parent's field at offset receives an unsigned offset to the vector start, and
            // the Parse_* methods later add the stored value back to that same offset.
            FlatSharp.Internal.SpanWriterExtensions.WriteUOffset<TSpanWriter>(spanWriter, span, offset, itemOffset);

            spanWriter.WriteInt(span, itemCount, itemOffset);
            // Skips past the count so that itemOffset now names slot 0.
            itemOffset += 4;

            // Uses the same concrete-type branching as GetMaxSize, and all three loops hand
            // identical arguments to the item serializer.
            if (value is FENVAVEL.Echo.DataModels.EdgeOut[] array)
            {
                for (int j = 0; j < array.Length; ++j)
                {
                    var item = array[j];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull<FENVAVEL.Echo.DataModels.EdgeOut>(item);
                    global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.Serialize<TSpanWriter>(spanWriter, span, item, itemOffset, context);
                    // Advances to the next 4-byte slot; the step does not depend on the item,
                    // which matches the index times 4 arithmetic the readers use.
                    itemOffset += 4;
                }
            }
            else if (value is System.Collections.Generic.List<FENVAVEL.Echo.DataModels.EdgeOut> list)
            {
                for (int j = 0; j < list.Count; ++j)
                {
                    var item = list[j];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull<FENVAVEL.Echo.DataModels.EdgeOut>(item);
                    global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.Serialize<TSpanWriter>(spanWriter, span, item, itemOffset, context);
                    itemOffset += 4;
                }
            }
            else
            {
                // Fallback for other IList types, bounded by the itemCount read at entry.
                for (int j = 0; j < itemCount; ++j)
                {
                    var item = value[j];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull<FENVAVEL.Echo.DataModels.EdgeOut>(item);
                    global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.Serialize<TSpanWriter>(spanWriter, span, item, itemOffset, context);
                    itemOffset += 4;
                }
            }
        }
        #endregion

        #region Parsing Methods
        /// <summary>
        /// Reads the unsigned offset stored at offset and adds it to offset to reach the vector's
        /// count, then wraps that position without parsing any item. For example, if offset is 20
        /// and it holds 36, the vector starts at 56.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeOut> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            int vectorOffset = offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset<TInputBuffer>(buffer, offset);
            return new global::FlatSharp.Compiler.Generated.NBFAA72F1740195F654F6FA8A9DFBA8761A2FCBC0C01330006BA5842F204534D2.Helpers.GeneratedVector_5fda8c2d81989de46eb7bce1fbaf47ec_Lazy<TInputBuffer>(buffer, vectorOffset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// Same offset step as Parse_Lazy; the returned list stores each item after its first read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeOut> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            int vectorOffset = offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset<TInputBuffer>(buffer, offset);
            return new global::FlatSharp.Compiler.Generated.NBFAA72F1740195F654F6FA8A9DFBA8761A2FCBC0C01330006BA5842F204534D2.Helpers.GeneratedVector_5fda8c2d81989de46eb7bce1fbaf47ec_Progressive<TInputBuffer>(buffer, vectorOffset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// Same offset step; every item is parsed before this returns, so any error from an item
        /// parse surfaces here rather than on a later read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeOut> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            int vectorOffset = offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset<TInputBuffer>(buffer, offset);
            return new global::FlatSharp.Compiler.Generated.NBFAA72F1740195F654F6FA8A9DFBA8761A2FCBC0C01330006BA5842F204534D2.Helpers.GeneratedVector_5fda8c2d81989de46eb7bce1fbaf47ec_Greedy<TInputBuffer>(buffer, vectorOffset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// Same offset step; items are parsed eagerly into a list that accepts Add, Insert, Remove
        /// and Clear.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeOut> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            int vectorOffset = offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset<TInputBuffer>(buffer, offset);
            return new global::FlatSharp.Compiler.Generated.NBFAA72F1740195F654F6FA8A9DFBA8761A2FCBC0C01330006BA5842F204534D2.Helpers.GeneratedVector_5fda8c2d81989de46eb7bce1fbaf47ec_GreedyMutable<TInputBuffer>(buffer, vectorOffset, remainingDepth, fieldContext);
        }
        #endregion

        #region Subclasses
        #region Lazy<TInputBuffer>
        /// <summary>
        /// Read-only view over the vector that keeps only the buffer and positions. With no item
        /// cache, each indexer read runs the item parser again.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy [ EdgeOut ], Count = {Count}")]
        internal sealed class GeneratedVector_5fda8c2d81989de46eb7bce1fbaf47ec_Lazy<TInputBuffer> :
            System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeOut>,
            System.Collections.Generic.IReadOnlyList<FENVAVEL.Echo.DataModels.EdgeOut>,
            FlatSharp.Internal.IFlatBufferDeserializedVector
            where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Position of slot 0, one int past the count.
            /// </summary>
            private readonly int offset;
            /// <summary>
            /// Read once at construction; this field is readonly, so Count does not follow any
            /// later change to those bytes.
            /// </summary>
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly FlatSharp.Internal.TableFieldContext fieldContext;
            /// <summary>
            /// Passed unchanged to every item parse; this class does not decrement it.
            /// </summary>
            private readonly short remainingDepth;

            public GeneratedVector_5fda8c2d81989de46eb7bce1fbaf47ec_Lazy(TInputBuffer memory, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                // The count is stored unsigned and cast to int, so a stored value above
                // int.MaxValue would become negative here.
                this.count = (int)memory.ReadUInt(offset);
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
            }

            public FENVAVEL.Echo.DataModels.EdgeOut this[int index]
            {
                get => this.SafeParseItem(index);
                // Checks the index first, then hands off to UnsafeWriteThrough, which routes to
                // NotMutable_DeserializedVector; this class writes no bytes.
                set
                {
                    FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                    this.UnsafeWriteThrough(index, value);
                }
            }

            public int Count => this.count;

            public FlatSharp.FlatBufferDeserializationOption DeserializationOption => FlatSharp.FlatBufferDeserializationOption.Lazy;

            #region Sub Parser
            /// <summary>
            /// Bounds check against the stored count, then parse; both the indexer and ItemAt go
            /// through here.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Lazy<TInputBuffer> SafeParseItem(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                return UnsafeParseItem(index);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Lazy<TInputBuffer> UnsafeParseItem(int index)
            {
                // Computes the slot address as offset plus index times 4 using a shift. With
                // offset 60, index 3 gives 72.
                var itemOffset = this.offset + (index << 2);
                return global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.Parse_Lazy<TInputBuffer>(this.buffer, itemOffset, this.remainingDepth);
            }
            #endregion // Sub Parser

            #region Sub Writer
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, FENVAVEL.Echo.DataModels.EdgeOut value)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }
            #endregion // Sub Writer
            #region IList / ICollection
            /// <summary>
            /// These members pass this list to VectorsCommon rather than reading the buffer
            /// themselves.
            /// </summary>
            public bool Contains(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.VectorsCommon.Contains(this, item);
            public int IndexOf(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            public void CopyTo(FENVAVEL.Echo.DataModels.EdgeOut[] array, int arrayIndex) => FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            public System.Collections.Generic.IEnumerator<FENVAVEL.Echo.DataModels.EdgeOut> GetEnumerator() => FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

            /// <summary>
            /// Reports read-only, matching the mutators below, which all route to
            /// NotMutable_DeserializedVector.
            /// </summary>
            public bool IsReadOnly => true;
            public void Add(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Clear() => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Insert(int index, FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void RemoveAt(int index) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public bool Remove(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            #endregion // IList / ICollection
            #region Interface Impl
            /// <summary>
            /// These members expose the buffer, the 4-byte slot width and the slot-0 position, so
            /// callers can locate slots without parsing items.
            /// </summary>
            IInputBuffer FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer => this.buffer;
            int FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize => 4;
            int FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase => this.offset;
            object FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index) => this.SafeParseItem(index);
            /// <summary>
            /// Same checked slot arithmetic as UnsafeParseItem, but returns the position instead of
            /// an item.
            /// </summary>
            int FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                return this.offset + (index << 2);
            }
            #endregion // Interface Impl
        }
        #endregion
        #region Progressive<TInputBuffer>
        /// <summary>
        /// Read-only list that parses an item the first time its index is read and keeps the
        /// result, so later reads of that index return the same object. The cache is a jagged array
        /// of ChunkSize-entry rows, and each row is allocated only when an index in it is first
        /// read.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive [ EdgeOut ], Count = {Count}")]
        internal sealed class GeneratedVector_5fda8c2d81989de46eb7bce1fbaf47ec_Progressive<TInputBuffer> :
            System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeOut>,
            System.Collections.Generic.IReadOnlyList<FENVAVEL.Echo.DataModels.EdgeOut>,
            FlatSharp.Internal.IFlatBufferDeserializedVector
            where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// 32 entries per row. For example, index 70 lands in row 2, column 6.
            /// </summary>
            private const uint ChunkSize = (uint)1 << 5;

            private readonly int offset;
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly short remainingDepth;

            /// <summary>
            /// The outer array has one entry per row, and each entry stays null until an index in
            /// that row is read.
            /// </summary>
            private readonly global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>[][] items;

            public GeneratedVector_5fda8c2d81989de46eb7bce1fbaf47ec_Progressive(TInputBuffer memory, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                var count = (int)memory.ReadUInt(offset);
                this.count = count;
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;

                // Computes count / 32 + 1 rows. 70 items give 3 rows; 64 items also give 3, but
                // indices 0 to 63 only reach rows 0 and 1; 0 items give 1 row.
                var numRows = (int)(count / ChunkSize) + 1;
                this.items = new global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>[numRows][];
            }

            public FENVAVEL.Echo.DataModels.EdgeOut this[int index]
            {
                get => this.ProgressiveGet(index);
                set => this.ProgressiveSet(index, value);
            }

            public int Count => this.count;

            public FlatSharp.FlatBufferDeserializationOption DeserializationOption => FlatSharp.FlatBufferDeserializationOption.Progressive;

            #region Progressive Methods
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static void GetAddress(uint index, out uint rowIndex, out uint colIndex)
            {
                // Integer division and remainder split a flat index into its row and its position
                // within that row.
                rowIndex = index / ChunkSize;
                colIndex = index % ChunkSize;
            }

            /// <summary>
            /// Returns the existing row, or creates and stores one when that row entry is still
            /// null.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>[] GetOrCreateRow(global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                return items[rowIndex] ?? CreateRow(items, rowIndex);
            }

            /// <summary>
            /// Marked NoInlining so the rarely taken allocation stays out of GetOrCreateRow's
            /// inlined body. The new row is stored before it is returned, so the next lookup in
            /// that row finds it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>[] CreateRow(global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                var row = new global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>[ChunkSize];
                items[rowIndex] = row;
                return row;
            }

            private global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer> ProgressiveGet(int index)
            {
                // The check runs before the uint cast below; the cast on its own would turn -1
                // into 4294967295.
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);

                GetAddress((uint)index, out var highIndex, out var lowIndex);

                var items = this.items;
                var row = GetOrCreateRow(items, highIndex);

                var item = row[lowIndex];
                // A null entry means this index has not been parsed yet. The parsed reader is
                // stored so that later reads reuse it instead of reading the buffer again.
                if (item is null)
                {
                    item = UnsafeParseItem(index);
                    row[lowIndex] = item;
                }

                return item!;
            }

            /// <summary>
            /// Setter path: bounds check, then UnsafeWriteThrough, which routes to
            /// NotMutable_DeserializedVector; the cache is left untouched.
            /// </summary>
            private void ProgressiveSet(int index, FENVAVEL.Echo.DataModels.EdgeOut value)
            {
                InlineProgressiveSet(index, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void InlineProgressiveSet(int index, FENVAVEL.Echo.DataModels.EdgeOut value)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                this.UnsafeWriteThrough(index, value);
            }
            #endregion // Progressive Methods
            #region Sub Parser
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer> UnsafeParseItem(int index)
            {
                // Same slot arithmetic as the Lazy class: slot 0 position plus index times 4.
                var itemOffset = this.offset + (index << 2);
                return UnsafeParseFromOffset(itemOffset);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer> UnsafeParseFromOffset(int offset)
            {
                // Only the buffer, the slot position and remainingDepth are passed to the item
                // parser.
                return global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.Parse_Progressive<TInputBuffer>(this.buffer, offset, remainingDepth);
            }
            #endregion // Sub Parser

            #region Sub Writer
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, FENVAVEL.Echo.DataModels.EdgeOut value)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }
            #endregion // Sub Writer
            #region IList / ICollection
            public bool Contains(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.VectorsCommon.Contains(this, item);
            public int IndexOf(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            public void CopyTo(FENVAVEL.Echo.DataModels.EdgeOut[] array, int arrayIndex) => FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            public System.Collections.Generic.IEnumerator<FENVAVEL.Echo.DataModels.EdgeOut> GetEnumerator() => FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

            public bool IsReadOnly => true;
            public void Add(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Clear() => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Insert(int index, FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void RemoveAt(int index) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public bool Remove(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            #endregion // IList / ICollection
            #region Interface Impl
            IInputBuffer FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer => this.buffer;
            int FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize => 4;
            int FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase => this.offset;
            /// <summary>
            /// ItemAt goes through the cache, so it returns the same object as the indexer for that
            /// index.
            /// </summary>
            object FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index) => this.ProgressiveGet(index);
            int FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                return this.offset + (index << 2);
            }
            #endregion // Interface Impl
        }
        #endregion
        #region Greedy<TInputBuffer>
        /// <summary>
        /// Parses every item in the constructor and keeps only the resulting list, not the buffer.
        /// Reads index that list, and every mutating member routes to
        /// NotMutable_DeserializedVector. Unlike the Lazy and Progressive classes, it does not
        /// implement IFlatBufferDeserializedVector.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy [ EdgeOut ], Count = {Count}")]
        internal sealed class GeneratedVector_5fda8c2d81989de46eb7bce1fbaf47ec_Greedy<TInputBuffer> :
            System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeOut>,
            System.Collections.Generic.IReadOnlyList<FENVAVEL.Echo.DataModels.EdgeOut>
            where TInputBuffer : IInputBuffer
        {
            private readonly System.Collections.Generic.List<global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Greedy<TInputBuffer>> list;
            public GeneratedVector_5fda8c2d81989de46eb7bce1fbaf47ec_Greedy(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                var count = (int)buffer.ReadUInt(offset);
                // Moves past the count so that offset names slot 0.
                offset += 4;

                // The list is sized to count up front, so the loop below adds items without
                // regrowing it.
                var thisList = new System.Collections.Generic.List<global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Greedy<TInputBuffer>>(count);
                this.list = thisList;
                for (int i = 0; i < count; ++i)
                {
                    // Items are parsed in slot order, so list index i holds the item read from
                    // slot 0 plus 4 times i.
                    var item = global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.Parse_Greedy<TInputBuffer>(buffer, offset, remainingDepth);
                    thisList.Add(item);
                    offset += 4;
                }
            }
            public FENVAVEL.Echo.DataModels.EdgeOut this[int index]
            {
                get => GetItem(index);
                set => SetItem(index, value);
            }
            public int Count => this.list.Count;
            public FlatSharp.FlatBufferDeserializationOption DeserializationOption => FlatSharp.FlatBufferDeserializationOption.Greedy;
            #region List Implementation
            /// <summary>
            /// Plain List indexing; an out-of-range index is rejected by List itself instead of by
            /// CheckIndex.
            /// </summary>
            private global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Greedy<TInputBuffer> GetItem(int index) => this.list[index];
            private void SetItem(int index, FENVAVEL.Echo.DataModels.EdgeOut value) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            #endregion // List Implementation
            #region IList / ICollection
            public bool Contains(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.VectorsCommon.Contains(this, item);
            public int IndexOf(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            public void CopyTo(FENVAVEL.Echo.DataModels.EdgeOut[] array, int arrayIndex) => FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            public System.Collections.Generic.IEnumerator<FENVAVEL.Echo.DataModels.EdgeOut> GetEnumerator() => FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

            public bool IsReadOnly => true;
            public void Add(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Clear() => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Insert(int index, FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void RemoveAt(int index) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public bool Remove(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            #endregion // IList / ICollection
        }
        #endregion
        #region GreedyMutable<TInputBuffer>
        /// <summary>
        /// Parses every item into an ordinary List in the constructor and then behaves as that
        /// list: set, Add, Insert, Remove, RemoveAt and Clear all change it in memory. The source
        /// buffer is not kept, so changes stay in this object.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable [ EdgeOut ], Count = {Count}")]
        internal sealed class GeneratedVector_5fda8c2d81989de46eb7bce1fbaf47ec_GreedyMutable<TInputBuffer> :
            System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeOut>,
            System.Collections.Generic.IReadOnlyList<FENVAVEL.Echo.DataModels.EdgeOut>
            where TInputBuffer : IInputBuffer
        {
            private readonly FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly System.Collections.Generic.List<FENVAVEL.Echo.DataModels.EdgeOut> list;

            public GeneratedVector_5fda8c2d81989de46eb7bce1fbaf47ec_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                var count = (int)buffer.ReadUInt(offset);
                // Moves past the count so that offset names slot 0.
                offset += 4;

                this.fieldContext = fieldContext;

                // No starting capacity is given, unlike in the Greedy class, so the list grows as
                // items are added.
                var thisList = new System.Collections.Generic.List<FENVAVEL.Echo.DataModels.EdgeOut>();
                this.list = thisList;
                for (int i = 0; i < count; ++i)
                {
                    // Each item comes from Parse_GreedyMutable of the item Helpers and is read
                    // from its 4-byte slot in order.
                    var item = global::FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Helpers.Parse_GreedyMutable<TInputBuffer>(buffer, offset, remainingDepth);
                    thisList.Add(item);
                    offset += 4;
                }
            }
            public FENVAVEL.Echo.DataModels.EdgeOut this[int index]
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => GetItem(index);
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                set => SetItem(index, value);
            }
            public int Count => this.list.Count;
            /// <summary>
            /// Returns false, unlike the other three classes, because every mutator here acts on
            /// the list.
            /// </summary>
            public bool IsReadOnly => false;
            public FlatSharp.FlatBufferDeserializationOption DeserializationOption => FlatSharp.FlatBufferDeserializationOption.GreedyMutable;
            #region List Implementation
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private FENVAVEL.Echo.DataModels.EdgeOut GetItem(int index) => this.list[index];
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void SetItem(int index, FENVAVEL.Echo.DataModels.EdgeOut value) => this.list[index] = value;

            public void Add(FENVAVEL.Echo.DataModels.EdgeOut item) => this.list.Add(item);

            public void Clear() => this.list.Clear();

            public void Insert(int index, FENVAVEL.Echo.DataModels.EdgeOut item) => this.list.Insert(index, item);

            public void RemoveAt(int index) => this.list.RemoveAt(index);

            /// <summary>
            /// Remove uses List's own equality search, while Contains and IndexOf below go through
            /// VectorsCommon.
            /// </summary>
            public bool Remove(FENVAVEL.Echo.DataModels.EdgeOut item) => this.list.Remove(item);
            #endregion // List Implementation
            #region IList / ICollection
            /// <summary>
            /// These pass this list to VectorsCommon, so they see any additions or removals made
            /// through the members above.
            /// </summary>
            public bool Contains(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.VectorsCommon.Contains(this, item);
            public int IndexOf(FENVAVEL.Echo.DataModels.EdgeOut item) => FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            public void CopyTo(FENVAVEL.Echo.DataModels.EdgeOut[] array, int arrayIndex) => FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            public System.Collections.Generic.IEnumerator<FENVAVEL.Echo.DataModels.EdgeOut> GetEnumerator() => FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
            #endregion // IList / ICollection
        }
        #endregion
        #endregion // Subclasses
    }
}
