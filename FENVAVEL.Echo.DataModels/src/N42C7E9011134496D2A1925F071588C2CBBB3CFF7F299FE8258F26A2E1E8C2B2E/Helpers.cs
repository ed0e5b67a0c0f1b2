/*
 * Writes and reads a FlatBuffer vector of ThumbnailCompositeStatus values in which each element
 * takes a 4-byte slot, and each slot is written and read by the Helpers class in the NC79146A…
 * namespace. Serialize takes a list, writes a relative reference at the field's offset, and fills
 * a block that starts with a count. GetMaxSize gives a byte bound for the same layout. The four
 * Parse_ methods follow that reference and wrap the block in one of four list types that differ in
 * when items are parsed: Lazy on every read, Progressive once per index with caching, and Greedy
 * and GreedyMutable all at once. Only GreedyMutable accepts changes; the other three route every
 * mutating member to FSThrow.NotMutable_DeserializedVector.
 */
namespace FlatSharp.Compiler.Generated.N42C7E9011134496D2A1925F071588C2CBBB3CFF7F299FE8258F26A2E1E8C2B2E
{
    using global::FENVAVEL.Echo.DataModels;
    using global::FlatSharp.Internal;

    /// <summary>
    /// Holds the size, write and parse entry points for the vector; the nested classes below are
    /// the list types that the Parse_ methods return.
    /// </summary>
    internal static class Helpers {
        #region Vector<ThumbnailCompositeStatus> Helpers

        /// <summary>
        /// Byte bound of 8 plus 4 per element, so 3 elements give 8 + 12 = 20 and an empty list
        /// gives 8; the 4 per element matches the slot width Serialize advances by, and value must
        /// not be null since Count is read directly.
        /// </summary>
        internal static System.Int32 GetMaxSize(System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> value)
        {
            return 8 + (4 * value.Count);
        }

        /// <summary>
        /// Writes the vector into span and links it from the field slot at offset; the block is a
        /// 4-byte count followed by one 4-byte slot per element, and the three branches below write
        /// the same bytes, differing only in how they walk the input.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, System.Span<byte> span, System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> value, int offset, global::FlatSharp.Internal.SerializationContext context) where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            // Taken once: it is both the prefix written below and, in the generic branch, the loop
            // bound.
            int count = value.Count;
            // AllocateVector returns the position of the reserved block, and the count prefix is
            // written at that position.
            int vectorDataOffset = context.AllocateVector(2, count, 4);
            // The field slot at offset receives the reference to the block, which the Parse_
            // methods resolve by adding the stored value to the slot's own offset.
            spanWriter.WriteUOffset(span, offset, vectorDataOffset);

            spanWriter.WriteInt(span, count, vectorDataOffset);
            // Step past the count so that the first element lands 4 bytes after the block start; a
            // block at 200 gets its count at 200 and elements at 204, 208, 212.
            vectorDataOffset += 4;

            
		        // Arrays are walked through a ReadOnlySpan, so no interface indexer call is made
		        // per element.
		        if (value is global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus[] v1)
		        {
                global::System.ReadOnlySpan<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> readOnlySpan = v1;
                int i = 0;
                // The array length equals count here, since both come from the same instance.
                while (i < v1.Length)
			    {
				global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus current = readOnlySpan[i];
				// Every element goes through EnsureNonNull before the element serializer sees it.
				global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(current);
				FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.Serialize(spanWriter, span, current, vectorDataOffset);
				// Each element takes exactly 4 bytes, matching GetMaxSize and the index << 2
				// stride used when reading.
				vectorDataOffset = vectorDataOffset + 4;
				i++;
			    }
		        }
		        else 
		        {
		    			// List<T> is matched next so that its concrete indexer is used instead of
		    			// the IList interface call.
		    			if (value is System.Collections.Generic.List<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> v3)
					{
					int m = 0;
					while (m < v3.Count)
					{
					global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus current0 = v3[m];
					global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(current0);
					FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.Serialize(spanWriter, span, current0, vectorDataOffset);
					vectorDataOffset = vectorDataOffset + 4;
					m++;
					}
					}
					else 
					{
					// Any other IList implementation falls back to interface indexing, bounded by
					// the count captured before writing.
					int o = 0;
					while (o < count)
					{
					global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus current1 = value[o];
					global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(current1);
					FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.Serialize(spanWriter, span, current1, vectorDataOffset);
					vectorDataOffset = vectorDataOffset + 4;
					o++;
					}
					}
				}
		    
        }

        /// <summary>
        /// Resolves the field's relative reference: the value stored at offset is added to offset,
        /// so a slot at 40 holding 24 points to a vector at 64. The returned list reads its count
        /// there and parses an item each time it is indexed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            offset += buffer.ReadUOffset(offset);
            return new GeneratedVector_cdd4bc007cc0b1fce7884acdbce5b250_Lazy<TInputBuffer>(buffer, offset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// Same reference resolution as Parse_Lazy; the returned list parses an item on its first
        /// read and keeps it for later reads.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            offset += buffer.ReadUOffset(offset);
            return new GeneratedVector_cdd4bc007cc0b1fce7884acdbce5b250_Progressive<TInputBuffer>(buffer, offset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// Same reference resolution; the returned list parses every item before returning, so any
        /// exception from item parsing is raised here rather than on later access.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            offset += buffer.ReadUOffset(offset);
            return new GeneratedVector_cdd4bc007cc0b1fce7884acdbce5b250_Greedy<TInputBuffer>(buffer, offset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// Same reference resolution; the returned list parses every item at once and then accepts
        /// Add, Insert, Remove, Clear and element replacement.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            offset += buffer.ReadUOffset(offset);
            return new GeneratedVector_cdd4bc007cc0b1fce7884acdbce5b250_GreedyMutable<TInputBuffer>(buffer, offset, remainingDepth, fieldContext);
        }

        #endregion
        #region Vector<ThumbnailCompositeStatus> Parse Helper Implementations

        /// <summary>
        /// Read-only view that keeps only the buffer and positions; nothing is cached, so every
        /// indexed read calls the element Parse_Lazy again.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Lazy [ ThumbnailCompositeStatus ], Count = {Count}")]
        internal sealed class GeneratedVector_cdd4bc007cc0b1fce7884acdbce5b250_Lazy<TInputBuffer> : global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus>, global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus>, global::FlatSharp.Internal.IFlatBufferDeserializedVector where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Points at the first item slot, 4 bytes past the count prefix.
            /// </summary>
            private readonly int offset;
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly FlatSharp.Internal.TableFieldContext fieldContext;
            /// <summary>
            /// Passed unchanged to each item parse.
            /// </summary>
            private readonly short remainingDepth;

            public GeneratedVector_cdd4bc007cc0b1fce7884acdbce5b250_Lazy(TInputBuffer memory, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                // The count is read once from the block's first 4 bytes, and all later bounds
                // checks use this stored value instead of the buffer.
                this.count = memory.ReadInt(offset);
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
            }

            /// <summary>
            /// The parsed reader is handed out as a ThumbnailCompositeStatus; the setter runs
            /// CheckIndex before UnsafeWriteThrough, which never stores anything.
            /// </summary>
            public global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus this[int index]
            {
                get => SafeParseItem(index);
                set
                {
                    FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                    UnsafeWriteThrough(index, value);
                }
            }

            /// <summary>
            /// Fixed at construction, since nothing in this class changes the block.
            /// </summary>
            public int Count
            {
                get => this.count;
            }

            public global::FlatSharp.FlatBufferDeserializationOption DeserializationOption => global::FlatSharp.FlatBufferDeserializationOption.Lazy;

            /// <summary>
            /// Bounds-checks against the stored count, then parses; both the indexer and ItemAt
            /// read through here.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Lazy<TInputBuffer> SafeParseItem(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                return UnsafeParseItem(index);
            }

            /// <summary>
            /// No bounds check: the item sits at offset + index * 4, with the shift by 2 doing the
            /// multiply, so with offset 104 index 3 is at 116. Callers must have checked index.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Lazy<TInputBuffer> UnsafeParseItem(int index)
            {
                int itemStart = this.offset + (index << 2);
                return FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.Parse_Lazy(buffer, itemStart, remainingDepth);
            }

            /// <summary>
            /// Has no write path into the buffer; any assignment ends in
            /// NotMutable_DeserializedVector.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, ThumbnailCompositeStatus value)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <summary>
            /// Contains, IndexOf, CopyTo and enumeration pass this vector to VectorsCommon, so each
            /// list type shares the same code for them.
            /// </summary>
            public bool Contains(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                return global::FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            public int IndexOf(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                return global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            public void CopyTo(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus[] array, int arrayIndex)
            {
                global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            public System.Collections.Generic.IEnumerator<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> GetEnumerator()
            {
                return global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            /// <summary>
            /// Reports true, in line with the mutators below that all route to
            /// NotMutable_DeserializedVector.
            /// </summary>
            public bool IsReadOnly => true;

            public void Add(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Clear()
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Insert(int index, global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void RemoveAt(int index)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Remove(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                return FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <summary>
            /// These interface members expose the raw layout: the backing buffer, the 4-byte item
            /// size and the first-item offset.
            /// </summary>
            IInputBuffer global::FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer => buffer;

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize => 4;

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase => this.offset;

            /// <summary>
            /// Returns the parsed item as object through the same bounds-checked path as the
            /// indexer.
            /// </summary>
            object global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index) => SafeParseItem(index)!;

            /// <summary>
            /// Gives the absolute slot position of an item without parsing it: CheckIndex first,
            /// then the same offset + index * 4 as UnsafeParseItem.
            /// </summary>
            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                return this.offset + (index << 2);
            }
        }

        /// <summary>
        /// Caches each parsed item in a jagged array of 32-slot rows, and creates a row only when
        /// an index in it is first read, so untouched parts of a long vector cost only a null row
        /// reference.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Progressive [ ThumbnailCompositeStatus ], Count = {Count}")]
        internal sealed class GeneratedVector_cdd4bc007cc0b1fce7884acdbce5b250_Progressive<TInputBuffer> : global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus>, global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus>, global::FlatSharp.Internal.IFlatBufferDeserializedVector where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Row width; the row and column split in GetAddress and the row count in the
            /// constructor both depend on it.
            /// </summary>
            private const uint ChunkSize = 32;
            private readonly int offset;
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly short remainingDepth;
            /// <summary>
            /// items[row][col] holds the parsed item for index row * 32 + col; a null row or a null
            /// slot means that index has not been read yet.
            /// </summary>
            private readonly global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer>[][] items;

            public GeneratedVector_cdd4bc007cc0b1fce7884acdbce5b250_Progressive(TInputBuffer memory, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                int count = memory.ReadInt(offset);
                this.count = count;
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
                // Row count is count / 32 + 1, so 70 items need 3 rows (0..31, 32..63, 64..69),
                // while 64 items also get 3 rows and the last one is never touched. Dividing an
                // int by the uint ChunkSize is done in long, which the checked cast narrows back
                // to int.
                int totalRows = checked((int)(count / ChunkSize)) + 1;
                // Only the outer array is allocated here; CreateRow fills in the rows.
                this.items = new global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer>[totalRows][];
            }

            public global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus this[int index]
            {
                get => ProgressiveGet(index);
                set => ProgressiveSet(index, value);
            }

            public int Count
            {
                get => this.count;
            }

            public global::FlatSharp.FlatBufferDeserializationOption DeserializationOption => global::FlatSharp.FlatBufferDeserializationOption.Progressive;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static void GetAddress(uint index, out uint rowIndex, out uint colIndex)
            {
                rowIndex = (uint)(index / ChunkSize);
                colIndex = (uint)(index % ChunkSize);
            }

            /// <summary>
            /// Returns the existing row, or allocates it on first touch.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer>[] GetOrCreateRow(global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                return items[rowIndex] ?? CreateRow(items, rowIndex);
            }

            /// <summary>
            /// NoInlining keeps this allocation out of the inlined GetOrCreateRow, whose usual case
            /// is just an array read; a new row has 32 null slots.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer>[] CreateRow(global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                var newRow = new global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer>[ChunkSize];
                items[rowIndex] = newRow;
                return newRow;
            }

            /// <summary>
            /// Checks the index, finds its row and slot, and parses from the buffer only while the
            /// slot is still null, then stores the result. The first read of index 70 creates row 2
            /// and fills slot 6, and a second read returns that stored object.
            /// </summary>
            private global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer> ProgressiveGet(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                GetAddress((uint)index, out uint rowIndex, out uint colIndex);
                var itemRow = GetOrCreateRow(this.items, rowIndex);
                var returnValue = itemRow[colIndex];
                if (returnValue == null)
                {
                    returnValue = UnsafeParseItem(index);
                    itemRow[colIndex] = returnValue;
                }
                return returnValue;
            }

            /// <summary>
            /// Assignment path: the bounds check in InlineProgressiveSet, then UnsafeWriteThrough,
            /// which never writes the buffer or updates the cache.
            /// </summary>
            private void ProgressiveSet(int index, global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus value)
            {
                InlineProgressiveSet(index, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void InlineProgressiveSet(int index, global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus value)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                UnsafeWriteThrough(index, value);
            }

            /// <summary>
            /// Same offset + index * 4 addressing as the Lazy vector, with no bounds check of its
            /// own; ProgressiveGet calls it only after CheckIndex.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer> UnsafeParseItem(int index)
            {
                int itemStart = this.offset + (index << 2);
                return UnsafeParseFromOffset(itemStart);
            }

            /// <summary>
            /// Parses the item at an absolute offset with the Progressive item parser, passing
            /// remainingDepth unchanged.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer> UnsafeParseFromOffset(int offset)
            {
                return FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.Parse_Progressive(this.buffer, offset, this.remainingDepth);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, ThumbnailCompositeStatus value)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Contains(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                return global::FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            public int IndexOf(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                return global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            public void CopyTo(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus[] array, int arrayIndex)
            {
                global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            public System.Collections.Generic.IEnumerator<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> GetEnumerator()
            {
                return global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            /// <summary>
            /// Reports true; every mutator below routes to NotMutable_DeserializedVector.
            /// </summary>
            public bool IsReadOnly => true;

            public void Add(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Clear()
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Insert(int index, global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void RemoveAt(int index)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Remove(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                return FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            IInputBuffer global::FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer => buffer;

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize => 4;

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase => this.offset;

            /// <summary>
            /// Goes through ProgressiveGet, so a read through the interface also fills the cache.
            /// </summary>
            object global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index) => ProgressiveGet(index)!;

            /// <summary>
            /// CheckIndex, then the same offset + index * 4 addressing, with no parsing and no
            /// cache access.
            /// </summary>
            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                return this.offset + (index << 2);
            }
        }

        /// <summary>
        /// Parses every item in the constructor and keeps only the resulting list of item readers,
        /// so Count and reads come from that list; unlike the Lazy and Progressive types it does
        /// not implement IFlatBufferDeserializedVector.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Greedy [ ThumbnailCompositeStatus ], Count = {Count}")]
        internal sealed class GeneratedVector_cdd4bc007cc0b1fce7884acdbce5b250_Greedy<TInputBuffer> : global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus>, global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            private readonly System.Collections.Generic.List<global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Greedy<TInputBuffer>> list;

            public GeneratedVector_cdd4bc007cc0b1fce7884acdbce5b250_Greedy(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                int count = buffer.ReadInt(offset);
                offset += 4;
                // Capacity is set from the count so that the list does not grow while it is being
                // filled.
                var deserializedList = new System.Collections.Generic.List<global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Greedy<TInputBuffer>>(count);
                this.list = deserializedList;
                // Items are read in order at offset, offset + 4 and so on, so item i sits 4 * i
                // bytes past the count, the same layout Serialize writes.
                for (int i = 0; i < count; ++i)
                {
                    var item = FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.Parse_Greedy(buffer, offset, remainingDepth);
                    deserializedList.Add(item);
                    offset += 4;
                }
            }

            public global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus this[int index]
            {
                get => GetItem(index);
                set => SetItem(index, value);
            }

            /// <summary>
            /// Equals the prefix read at construction, since the list is never changed afterwards.
            /// </summary>
            public int Count
            {
                get => list.Count;
            }

            public global::FlatSharp.FlatBufferDeserializationOption DeserializationOption => global::FlatSharp.FlatBufferDeserializationOption.Greedy;

            /// <summary>
            /// Bounds checks here come from List&lt;T&gt;, which throws
            /// ArgumentOutOfRangeException, not from VectorUtilities.CheckIndex.
            /// </summary>
            private global::FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.structReader_377b8a2cc36b47909e324a6fde6c452b_Greedy<TInputBuffer> GetItem(int index)
            {
                return this.list[index];
            }

            /// <summary>
            /// Assignment is refused; only the constructor ever touches the list.
            /// </summary>
            private void SetItem(int index, ThumbnailCompositeStatus value)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Contains(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                return global::FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            public int IndexOf(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                return global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            public void CopyTo(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus[] array, int arrayIndex)
            {
                global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            public System.Collections.Generic.IEnumerator<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> GetEnumerator()
            {
                return global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            /// <summary>
            /// Reports true; every mutator below routes to NotMutable_DeserializedVector.
            /// </summary>
            public bool IsReadOnly => true;

            public void Add(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Clear()
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Insert(int index, global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void RemoveAt(int index)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Remove(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                return FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }
        }

        /// <summary>
        /// Parses every item up front like the Greedy vector, but stores them as
        /// ThumbnailCompositeStatus so that callers can put in any instance, and forwards every
        /// change to the inner List&lt;T&gt;; indexing, insertion and removal follow List&lt;T&gt;
        /// rules.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("GreedyMutable [ ThumbnailCompositeStatus ], Count = {Count}")]
        internal sealed class GeneratedVector_cdd4bc007cc0b1fce7884acdbce5b250_GreedyMutable<TInputBuffer> : global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus>, global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            private readonly FlatSharp.Internal.TableFieldContext fieldContext;

            private readonly System.Collections.Generic.List<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> list;

            public GeneratedVector_cdd4bc007cc0b1fce7884acdbce5b250_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                int count = buffer.ReadInt(offset);
                offset += 4;
                this.fieldContext = fieldContext;
                // No capacity is given, unlike the Greedy vector, so the list grows as items are
                // added.
                var deserializedList = new System.Collections.Generic.List<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus>();
                this.list = deserializedList;
                // Item i is parsed from the position 4 + 4 * i past the start of the block, with
                // offset acting as the running slot position.
                for (int i = 0; i < count; ++i)
                {
                    var item = FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48.Helpers.Parse_GreedyMutable(buffer, offset, remainingDepth);
                    deserializedList.Add(item);
                    offset += 4;
                }
            }

            public global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus this[int index]
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => GetItem(index);
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                set => SetItem(index, value);
            }

            public int Count
            {
                get => list.Count;
            }

            /// <summary>
            /// Reports false, the only one of the four vector types that does.
            /// </summary>
            public bool IsReadOnly
            {
                get => false;
            }

            public global::FlatSharp.FlatBufferDeserializationOption DeserializationOption => global::FlatSharp.FlatBufferDeserializationOption.GreedyMutable;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus GetItem(int index)
            {
                // List<T> indexing does the bounds checking for reads and writes.
                return this.list[index];
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void SetItem(int index, ThumbnailCompositeStatus value)
            {
                // Replaces the stored element only; the input buffer is not touched, so changes
                // live only in this list until it is serialized again.
                this.list[index] = value;
            }

            public void Add(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                // No EnsureNonNull here; Serialize checks each element when the list is written.
                this.list.Add(item);
            }

            public void Clear()
            {
                this.list.Clear();
            }

            public void Insert(int index, global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                this.list.Insert(index, item);
            }

            public void RemoveAt(int index)
            {
                this.list.RemoveAt(index);
            }

            public bool Remove(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                return this.list.Remove(item);
            }

            /// <summary>
            /// Search and copy members go through VectorsCommon like the read-only types, not
            /// straight to the inner list.
            /// </summary>
            public bool Contains(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                return global::FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            public int IndexOf(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item)
            {
                return global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            public void CopyTo(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus[] array, int arrayIndex)
            {
                global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            public System.Collections.Generic.IEnumerator<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> GetEnumerator()
            {
                return global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }
        }

        #endregion
    }

}
