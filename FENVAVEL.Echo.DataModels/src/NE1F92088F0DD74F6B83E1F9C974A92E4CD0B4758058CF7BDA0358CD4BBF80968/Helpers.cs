/*
 * Computes a size bound for, writes, and reads back a FlatBuffers vector of EdgeIn tables, handing
 * each element to the Helpers class in the
 * N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D namespace. GetMaxSize and
 * Serialize walk the list the same way and reject null items. On the read side, each Parse_ method
 * follows the offset stored at a field position to the vector's length prefix. It then wraps the
 * vector in one of four IList views: Lazy re-parses an element on every access, Progressive parses
 * on first access and caches it in 32-slot rows, Greedy parses everything up front into a
 * read-only list, and GreedyMutable does the same into an editable list. Only GreedyMutable
 * accepts Add, Clear, Insert, Remove, RemoveAt or an indexer set; the other three reject them.
 */
namespace FlatSharp.Compiler.Generated.NE1F92088F0DD74F6B83E1F9C974A92E4CD0B4758058CF7BDA0358CD4BBF80968
{
    internal static class Helpers
    {
        internal static int GetMaxSize(
            global::System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeIn> value)
        {
            // The count is read once, before the loops, so the base term and the loop over a
            // general IList both use the same value.
            var count = value.Count;
            // The list's size bound starts at a fixed base of 14 plus a 4-byte slot per item, so
            // an empty list returns 14.
            // Each item's own bound is then added, and the total is an upper limit, not the exact
            // size written.
            var maxSize = 14 + (4 * count);

            // The three branches do the same work. Testing for an array or a List first lets the
            // loop index the concrete type directly instead of going through the IList interface.
            if (value is FENVAVEL.Echo.DataModels.EdgeIn[] array)
            {
                for (int i = 0; i < array.Length; ++i)
                {
                    var item = array[i];
                    // A null element is rejected here, so a list with a null item fails during
                    // sizing rather than producing a bound that leaves it out.
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    // Each table adds its own bound from the item helper. For example, two items
                    // whose bounds are 40 and 60 give 14 + 8 + 40 + 60 = 122.
                    maxSize += FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.GetMaxSize(item);
                }
            }
            else if (value is global::System.Collections.Generic.List<FENVAVEL.Echo.DataModels.EdgeIn> list)
            {
                // This walks list.Count live, while the base term used the count taken earlier.
                // Both match as long as the list is not changed while the size is being computed.
                for (int i = 0; i < list.Count; ++i)
                {
                    var item = list[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    maxSize += FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.GetMaxSize(item);
                }
            }
            else
            {
                // This is the fallback for any other IList, indexed through the interface.
                for (int i = 0; i < count; ++i)
                {
                    var item = value[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    maxSize += FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.GetMaxSize(item);
                }
            }
            // This bound covers only the vector and its items; the caller adds the size of
            // whatever table holds the vector.
            return maxSize;
        }

        /// <summary>
        /// Writes the vector in FlatBuffers layout: a relative offset at `offset` pointing to a
        /// newly allocated block that holds a 4-byte element count followed by one 4-byte slot per
        /// element. Every element is serialized through its own slot.
        /// </summary>
        internal static void Serialize<TSpanWriter>(
            TSpanWriter spanWriter,
            global::System.Span<byte> span,
            global::System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeIn> value,
            int offset,
            FlatSharp.Internal.SerializationContext context)
            where TSpanWriter : ISpanWriter
        {
            var count = value.Count;
            // Space for the count and the slots is reserved through the shared context, and the
            // returned position is where the count is written.
            var vectorOffset = context.AllocateVector(4, (int)count, 4);
            // The field at `offset` must point at the vector, so this uoffset is written before
            // any element is placed.
            FlatSharp.Internal.SpanWriterExtensions.WriteUOffset(spanWriter, span, offset, vectorOffset);
            // The length prefix goes at the start of the block, so the first slot sits 4 bytes
            // later.
            spanWriter.WriteInt(span, count, (int)vectorOffset);
            // Slots are 4 bytes apart. For example, if vectorOffset is 200, slot 0 is at 204 and
            // slot 2 is at 212.
            var itemOffset = (int)vectorOffset + 4;
            if (value is FENVAVEL.Echo.DataModels.EdgeIn[] array)
            {
                for (int i = 0; i < array.Length; ++i)
                {
                    var item = array[i];
                    // A null element stops serialization at that index, and earlier elements may
                    // already have been written into the span.
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    // The item helper gets the slot position and the same context, so the table it
                    // writes is allocated from the same buffer the vector uses.
                    FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.Serialize(spanWriter, span, item, (int)itemOffset, context);
                    // Advancing by 4 keeps the slot position in step with the index; skipping this
                    // would make every element overwrite slot 0.
                    itemOffset += 4;
                }

            }
            else if (value is global::System.Collections.Generic.List<FENVAVEL.Echo.DataModels.EdgeIn> list)
            {
                for (int i = 0; i < list.Count; ++i)
                {
                    var item = list[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    // This is the same per-slot write as the array branch, indexed through the
                    // List.
                    FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.Serialize(spanWriter, span, item, (int)itemOffset, context);
                    itemOffset += 4;
                }

            }
            else
            {
                for (int i = 0; i < count; ++i)
                {
                    var item = value[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    // This is the fallback for other IList types. It loops to the count read at
                    // the top, so a list that changes size while being serialized would not match
                    // the reserved block.
                    FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.Serialize(spanWriter, span, item, (int)itemOffset, context);
                    itemOffset += 4;
                }

            }
        }

        /// <summary>
        /// The Parse_ methods below differ only in which vector view they construct; each is small
        /// enough to be inlined at the field-reading call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeIn> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            where TInputBuffer : IInputBuffer
        {
            // The value at `offset` is a relative uoffset. For example, offset 100 holding 24 puts
            // the vector at 124, its count at 124, and slot 0 at 128.
            var vectorOffset = offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset);
            // Nothing is parsed here beyond the offset; the Lazy view reads the count in its
            // constructor and parses elements only when indexed.
            return new Helpers.GeneratedVector_6dca899af5480f7ea65061db61e88ae5_Lazy<TInputBuffer>(buffer, vectorOffset, remainingDepth, fieldContext);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeIn> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            where TInputBuffer : IInputBuffer
        {
            var vectorOffset = offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset);
            // The Progressive view allocates its row table now but parses each element on first
            // access only.
            return new Helpers.GeneratedVector_6dca899af5480f7ea65061db61e88ae5_Progressive<TInputBuffer>(buffer, vectorOffset, remainingDepth, fieldContext);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeIn> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            where TInputBuffer : IInputBuffer
        {
            var vectorOffset = offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset);
            // The Greedy view parses every element inside its constructor, so any malformed
            // element surfaces from this call.
            return new Helpers.GeneratedVector_6dca899af5480f7ea65061db61e88ae5_Greedy<TInputBuffer>(buffer, vectorOffset, remainingDepth, fieldContext);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeIn> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            where TInputBuffer : IInputBuffer
        {
            var vectorOffset = offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset);
            // This behaves like Greedy but returns a list that can be edited afterwards.
            return new Helpers.GeneratedVector_6dca899af5480f7ea65061db61e88ae5_GreedyMutable<TInputBuffer>(buffer, vectorOffset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// A read-only view that keeps only the buffer and the vector's position. It parses an
        /// element from its slot on every indexer access and caches nothing.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Lazy [ EdgeIn ], Count = {Count}")]
        internal sealed class GeneratedVector_6dca899af5480f7ea65061db61e88ae5_Lazy<TInputBuffer> : global::System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeIn>, global::System.Collections.Generic.IReadOnlyList<FENVAVEL.Echo.DataModels.EdgeIn>, FlatSharp.Internal.IFlatBufferDeserializedVector
            where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Holds the position of slot 0, not of the length prefix; the constructor adds 4.
            /// </summary>
            private readonly int offset;
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly short remainingDepth;

            public GeneratedVector_6dca899af5480f7ea65061db61e88ae5_Lazy(TInputBuffer memory, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                // The count is stored as an unsigned 32-bit value and cast to int, so every later
                // index check uses this cached value rather than re-reading the buffer.
                this.count = (int)memory.ReadUInt(offset);
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
            }

            /// <summary>
            /// Reads are range-checked and parsed; writes are range-checked and then rejected.
            /// </summary>
            public FENVAVEL.Echo.DataModels.EdgeIn this[int index]
            {
                get => this.SafeParseItem(index);
                set
                {
                    // Because the index is checked before the write is rejected, an out-of-range
                    // index reports a range error rather than the read-only error.
                    FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                    this.UnsafeWriteThrough(index, value);
                }
            }

            public int Count => this.count;

            public FlatBufferDeserializationOption DeserializationOption => FlatBufferDeserializationOption.Lazy;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer> SafeParseItem(int index)
            {
                // This is the only bounds check on the read path; UnsafeParseItem trusts its
                // index.
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                return this.UnsafeParseItem(index);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer> UnsafeParseItem(int index)
            {
                // index << 2 is index × 4. For example, index 3 reads the slot at offset + 12.
                var itemOffset = this.offset + (index << 2);
                // This is called on each access, so reading the same index twice parses it twice.
                var item = FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.Parse_Lazy(this.buffer, itemOffset, this.remainingDepth);
                return item;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, FENVAVEL.Echo.DataModels.EdgeIn value)
            {
                // A deserialized Lazy vector cannot be written through to its buffer; every
                // mutation path ends here or in the same throw helper.
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Contains(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                // The shared helpers walk the vector through this instance's indexer, so a search
                // here parses each element it visits.
                return FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            public int IndexOf(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                return FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            public void CopyTo(FENVAVEL.Echo.DataModels.EdgeIn[] array, int arrayIndex)
            {
                FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            public global::System.Collections.Generic.IEnumerator<FENVAVEL.Echo.DataModels.EdgeIn> GetEnumerator()
            {
                // Enumeration also goes through the indexer, parsing elements one at a time as the
                // enumerator advances.
                return FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            /// <summary>
            /// Reported true to match the throwing mutation methods below.
            /// </summary>
            public bool IsReadOnly => true;

            public void Add(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Clear()
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Insert(int index, FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void RemoveAt(int index)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Remove(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                // The throw helper's result is returned only to satisfy the bool signature of
                // Remove.
                return FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <summary>
            /// These explicit members expose the raw layout to library code: the buffer, a fixed
            /// 4-byte slot width, and the position of slot 0.
            /// </summary>
            IInputBuffer FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer => this.buffer;

            int FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize => 4;

            int FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase => this.offset;

            object FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index)
            {
                // This uses the same checked path as the indexer, so an out-of-range index throws
                // instead of reading past the vector.
                return this.SafeParseItem(index);
            }

            int FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                // Returns the absolute slot position. For example, with slot 0 at 128, index 2
                // gives 136.
                return this.offset + (index << 2);
            }
        }

        /// <summary>
        /// A read-only view that parses each element on first access and keeps it. Cached elements
        /// are stored in a jagged array of rows, each with 32 slots, and a row is allocated only
        /// when an index in it is first read.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Progressive [ EdgeIn ], Count = {Count}")]
        internal sealed class GeneratedVector_6dca899af5480f7ea65061db61e88ae5_Progressive<TInputBuffer> : global::System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeIn>, global::System.Collections.Generic.IReadOnlyList<FENVAVEL.Echo.DataModels.EdgeIn>, FlatSharp.Internal.IFlatBufferDeserializedVector
            where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Fixes the row width used by GetAddress; CreateRow allocates rows of the same 32
            /// slots.
            /// </summary>
            private const uint ChunkSize = 32;
            private readonly int offset;
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly short remainingDepth;
            /// <summary>
            /// Starts as an array of null rows, so an unread row costs only one reference until an
            /// index in it is requested.
            /// </summary>
            private readonly FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>[][] items;

            public GeneratedVector_6dca899af5480f7ea65061db61e88ae5_Progressive(TInputBuffer memory, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                int itemCount = (int)memory.ReadUInt(offset);
                this.count = itemCount;
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
                // Sizes the row table as count / 32 + 1, which always leaves room for the last
                // index. For example, 70 items give 3 rows and 64 items also give 3, with the last
                // never used; 0 items give 1 row.
                var rowCount = unchecked((int)(itemCount / 32) + 1);
                this.items = new FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>[rowCount][];
            }

            public FENVAVEL.Echo.DataModels.EdgeIn this[int index]
            {
                // Reads go through the cache. Writes are range-checked and then rejected, like the
                // Lazy view.
                get => this.ProgressiveGet(index);
                set => this.ProgressiveSet(index, value);
            }

            public int Count => this.count;

            public FlatBufferDeserializationOption DeserializationOption => FlatBufferDeserializationOption.Progressive;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static void GetAddress(uint index, out uint rowIndex, out uint colIndex)
            {
                // Splits an index into row and column. For example, index 69 maps to row 2, column
                // 5.
                rowIndex = index / ChunkSize;
                colIndex = index % ChunkSize;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>[] GetOrCreateRow(FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                // Returns the existing row or allocates one. Allocation is kept in a separate
                // non-inlined method so this common path stays small.
                return items[rowIndex] ?? this.CreateRow(items, rowIndex);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>[] CreateRow(FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                var newRow = new FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>[32];
                // The new row is stored before it is returned, so later reads of any index in the
                // same row reuse it.
                items[rowIndex] = newRow;
                return newRow;
            }

            private FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer> ProgressiveGet(int index)
            {
                // The index is checked before the cast to uint, so a negative index throws here
                // instead of becoming a huge row number.
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                GetAddress((uint)index, out uint rowIndex, out uint colIndex);
                var items = this.items;
                var row = GetOrCreateRow(items, rowIndex);
                var result = row[colIndex];
                // A null slot means the element has not been parsed yet. The parsed result is
                // stored so the next read of this index returns the same object without touching
                // the buffer.
                if (result is null)
                {
                    result = this.UnsafeParseItem(index);
                    row[colIndex] = result;
                }

                return result;
            }

            private void ProgressiveSet(int index, FENVAVEL.Echo.DataModels.EdgeIn value)
            {
                // This indirection leaves the public setter with a single call into the inlined
                // check-then-reject path.
                this.InlineProgressiveSet(index, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void InlineProgressiveSet(int index, FENVAVEL.Echo.DataModels.EdgeIn value)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                this.UnsafeWriteThrough(index, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer> UnsafeParseItem(int index)
            {
                // The slot position is computed as in the Lazy view: slot 0 plus index × 4.
                var offset = this.offset + (index << 2);
                return this.UnsafeParseFromOffset(offset);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer> UnsafeParseFromOffset(int offset)
            {
                // The item helper's Progressive parser is used, so elements read through this
                // vector are themselves progressive tables.
                var item = FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.Parse_Progressive(this.buffer, offset, this.remainingDepth);
                return item;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, FENVAVEL.Echo.DataModels.EdgeIn value)
            {
                // There is no write-through for this view; a set that passes the range check ends
                // here.
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Contains(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                // The shared helpers use the indexer, so searching or enumerating fills the cache
                // for every element visited.
                return FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            public int IndexOf(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                return FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            public void CopyTo(FENVAVEL.Echo.DataModels.EdgeIn[] array, int arrayIndex)
            {
                FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            public global::System.Collections.Generic.IEnumerator<FENVAVEL.Echo.DataModels.EdgeIn> GetEnumerator()
            {
                return FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            /// <summary>
            /// Reported true to match the rejecting mutation methods.
            /// </summary>
            public bool IsReadOnly => true;

            public void Add(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Clear()
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Insert(int index, FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void RemoveAt(int index)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Remove(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                // The throw helper's result is returned only to satisfy the bool signature.
                return FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <summary>
            /// These expose the same raw layout as the Lazy view, for library code that reads slots
            /// directly.
            /// </summary>
            IInputBuffer FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer => this.buffer;

            int FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize => 4;

            int FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase => this.offset;

            object FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index)
            {
                // Goes through ProgressiveGet, so library access also fills and reuses the cache.
                return this.ProgressiveGet(index);
            }

            int FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                // Only the slot position is computed; the element is not parsed or cached.
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                return this.offset + (index << 2);
            }
        }

        /// <summary>
        /// A read-only view that parses every element in its constructor and keeps the parsed
        /// tables in a List. It holds no reference to the buffer beyond what the parsed items keep.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Greedy [ EdgeIn ], Count = {Count}")]
        internal sealed class GeneratedVector_6dca899af5480f7ea65061db61e88ae5_Greedy<TInputBuffer> : global::System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeIn>, global::System.Collections.Generic.IReadOnlyList<FENVAVEL.Echo.DataModels.EdgeIn>
            where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// The list's element type is the item helper's Greedy reader, which the indexer
            /// returns as EdgeIn.
            /// </summary>
            private readonly global::System.Collections.Generic.List<FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>> list;

            public GeneratedVector_6dca899af5480f7ea65061db61e88ae5_Greedy(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                // The count is read and offset is moved to slot 0 in one statement, so the loop
                // below starts at the first slot.
                var count = (int)buffer.ReadUInt(offset); offset += 4;
                // The list is pre-sized to the count, so adding the parsed items never grows it.
                var items = new global::System.Collections.Generic.List<FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>>(count);
                this.list = items;
                for (int i = 0; i < count; ++i)
                {
                    // Each slot is parsed in index order and offset advances 4 bytes per slot. For
                    // example, 3 items read slots at offset, offset + 4 and offset + 8.
                    var item = FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.Parse_Greedy(buffer, offset, remainingDepth); items.Add(item); offset += 4;
                }
            }

            public FENVAVEL.Echo.DataModels.EdgeIn this[int index]
            {
                get => this.GetItem(index);
                set => this.SetItem(index, value);
            }

            /// <summary>
            /// Count comes from the list, which always equals the count read from the buffer,
            /// because this view rejects every mutation.
            /// </summary>
            public int Count => this.list.Count;

            public FlatBufferDeserializationOption DeserializationOption => FlatBufferDeserializationOption.Greedy;

            private FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer> GetItem(int index)
            {
                // There is no separate range check; List's own indexer throws
                // ArgumentOutOfRangeException for a bad index.
                var item = this.list[index];
                return item;
            }

            private void SetItem(int index, FENVAVEL.Echo.DataModels.EdgeIn value)
            {
                // Writes are always rejected, even for an index that is in range.
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Contains(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                return FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            public int IndexOf(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                return FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            public void CopyTo(FENVAVEL.Echo.DataModels.EdgeIn[] array, int arrayIndex)
            {
                FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            public global::System.Collections.Generic.IEnumerator<FENVAVEL.Echo.DataModels.EdgeIn> GetEnumerator()
            {
                return FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            /// <summary>
            /// Reported true because every mutation path below is rejected.
            /// </summary>
            public bool IsReadOnly => true;

            public void Add(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Clear()
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Insert(int index, FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void RemoveAt(int index)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Remove(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                // The throw helper's result is returned only to satisfy the bool signature.
                return FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }
        }

        /// <summary>
        /// Parses every element in its constructor like the Greedy view, but stores them in a plain
        /// List that callers may edit. After construction, edits change only this list, not the
        /// buffer it was read from.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("GreedyMutable [ EdgeIn ], Count = {Count}")]
        internal sealed class GeneratedVector_6dca899af5480f7ea65061db61e88ae5_GreedyMutable<TInputBuffer> : global::System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.EdgeIn>, global::System.Collections.Generic.IReadOnlyList<FENVAVEL.Echo.DataModels.EdgeIn>
            where TInputBuffer : IInputBuffer
        {
            private readonly FlatSharp.Internal.TableFieldContext fieldContext;
            /// <summary>
            /// Typed as EdgeIn rather than as a reader type, so callers can insert any EdgeIn
            /// instance alongside the parsed ones.
            /// </summary>
            private readonly global::System.Collections.Generic.List<FENVAVEL.Echo.DataModels.EdgeIn> list;

            public GeneratedVector_6dca899af5480f7ea65061db61e88ae5_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                // As in Greedy, the count is read and offset is moved to slot 0 in one statement.
                var count = (int)buffer.ReadUInt(offset); offset += 4;
                this.fieldContext = fieldContext;
                // Unlike Greedy, the list is not pre-sized, so it grows as items are added during
                // parsing.
                var items = new global::System.Collections.Generic.List<FENVAVEL.Echo.DataModels.EdgeIn>();
                this.list = items;
                for (int i = 0; i < count; ++i)
                {
                    // Each element is parsed with the item helper's GreedyMutable parser, so the
                    // tables in the list can be edited too.
                    var item = FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Helpers.Parse_GreedyMutable(buffer, offset, remainingDepth); items.Add(item); offset += 4;
                }
            }

            public FENVAVEL.Echo.DataModels.EdgeIn this[int index]
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => this.GetItem(index);
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                set => this.SetItem(index, value);
            }

            /// <summary>
            /// Count follows the list, so it tracks Add, Insert and Remove and can differ from the
            /// count stored in the buffer.
            /// </summary>
            public int Count => this.list.Count;

            /// <summary>
            /// Reported false because every mutation below is forwarded to the list.
            /// </summary>
            public bool IsReadOnly => false;

            public FlatBufferDeserializationOption DeserializationOption => FlatBufferDeserializationOption.GreedyMutable;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private FENVAVEL.Echo.DataModels.EdgeIn GetItem(int index)
            {
                // List's indexer does the range check and throws ArgumentOutOfRangeException for a
                // bad index.
                var item = this.list[index];
                return item;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void SetItem(int index, FENVAVEL.Echo.DataModels.EdgeIn value)
            {
                // Replaces the element in the list only; the serialized buffer is not touched.
                this.list[index] = value;
            }

            public void Add(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                // The mutation methods forward directly to the List, so they follow its rules:
                // Insert accepts index == Count, and Remove returns false when the item is absent.
                this.list.Add(item);
            }

            public void Clear()
            {
                this.list.Clear();
            }

            public void Insert(int index, FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                this.list.Insert(index, item);
            }

            public void RemoveAt(int index)
            {
                this.list.RemoveAt(index);
            }

            public bool Remove(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                return this.list.Remove(item);
            }

            public bool Contains(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                // Contains, IndexOf, CopyTo and enumeration use the shared helpers over this view,
                // the same as in the read-only views.
                return FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            public int IndexOf(FENVAVEL.Echo.DataModels.EdgeIn item)
            {
                return FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            public void CopyTo(FENVAVEL.Echo.DataModels.EdgeIn[] array, int arrayIndex)
            {
                FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            public global::System.Collections.Generic.IEnumerator<FENVAVEL.Echo.DataModels.EdgeIn> GetEnumerator()
            {
                // Enumeration goes through the shared helper rather than List's own enumerator.
                return FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }
    }
}
