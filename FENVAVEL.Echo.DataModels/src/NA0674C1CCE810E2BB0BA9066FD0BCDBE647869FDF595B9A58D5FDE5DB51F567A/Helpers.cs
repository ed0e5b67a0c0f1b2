/*
 * Handles a FlatBuffers vector of HidPacket tables in both directions: it sizes and writes a list
 * on the way out, and on the way in it offers four list views over a buffer. GetMaxSize adds up an
 * upper estimate of the bytes a list needs. Serialize writes the length prefix and one 4-byte slot
 * per packet through a span writer. Both walk the input the same way: direct loops for arrays and
 * List<T>, a general IList loop otherwise, and an EnsureNonNull check on each element. Each
 * Parse_* method follows the field's offset to the vector and wraps it in the matching view. Lazy
 * parses on every access, Progressive parses once and caches in 32-slot rows, Greedy parses
 * everything when built, and GreedyMutable also allows edits to the resulting list.
 */
namespace FlatSharp.Compiler.Generated.NA0674C1CCE810E2BB0BA9066FD0BCDBE647869FDF595B9A58D5FDE5DB51F567A
{
    using System.Diagnostics.CodeAnalysis;
    using FlatSharp.Internal;
    using System.Runtime.CompilerServices;
    using FlatSharp.Attributes;

    /// <summary>
    /// Stateless entry points for this vector type. All per-buffer state lives in the view
    /// instances that the Parse_* methods create, so these static methods can be called from any
    /// context without setup.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Gets the maximum possible length of the value.
        /// </summary>
        internal static int GetMaxSize(global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> value)
        {
            // Count is read once here. The array and List branches bound their loops by their own
            // length, while the fallback loop relies on this snapshot.
            var count = value.Count;
            // The fixed part is always 14, whatever the count, so an empty list estimates to 14.
            // Each element then adds its 4-byte offset slot plus whatever the element helper
            // reports for it.
            int maxSize = 4 + 10 + /* pad to vtable */ + 0; // 14
            // With 3 packets this gives 14 + 12 = 26 before the per-packet sizes from the element
            // helper are added on.
            maxSize += 4 * count;
            // Type tests send arrays and List<T> to loops that index them directly rather than
            // through the IList interface. Every other IList implementation goes to the final
            // branch. All three branches add the same amounts.
            if (value is global::FENVAVEL.Echo.DataModels.HidPacket[] array)
            {
                for (int i = 0; i < array.Length; ++i)
                {
                    var item = array[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    // Each packet's own estimate comes from the packet helper and is added
                    // unchanged, so the total is the fixed part plus the slots plus the sum of
                    // these calls.
                    maxSize += global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.GetMaxSize(item);
                }
            }
            else if (value is global::System.Collections.Generic.List<global::FENVAVEL.Echo.DataModels.HidPacket> list)
            {
                for (int i = 0; i < list.Count; ++i)
                {
                    var item = list[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    maxSize += global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.GetMaxSize(item);
                }
            }
            else
            {
                // Fallback for any other IList type, bounded by the count captured at entry and
                // read through the interface indexer.
                for (int i = 0; i < count; ++i)
                {
                    var item = value[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    maxSize += global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.GetMaxSize(item);
                }
            }
            return maxSize;
        }

        /// <summary>
        /// Serializes this vector.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, global::System.Span<byte> span, global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> value, int offset, global::FlatSharp.Internal.SerializationContext context) where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            // The same count is written as the vector's length prefix and bounds the fallback loop
            // below, so the prefix and the number of slots filled agree.
            var count = value.Count;
            // Asks the shared context for room for this vector. The returned position is where the
            // length prefix goes, and the 4-byte slots follow it.
            int position = context.AllocateVector(4, count, 4);
            // Links the caller's field to the new vector: the unsigned offset written at offset
            // refers to position. The Parse_* methods later reverse this by adding the stored
            // value to the field's own offset.
            spanWriter.WriteUOffset(span, offset, position);
            // The count goes at the vector start. This is the same spot where each read-side
            // constructor calls ReadUInt to learn how many slots follow.
            spanWriter.WriteInt(span, count, position);
            // Step past the 4-byte count so position now points at slot 0. For example, a vector
            // placed at 100 with 3 packets has its count at 100 and slots at 104, 108 and 112.
            position += 4;
            if (value is global::FENVAVEL.Echo.DataModels.HidPacket[] array)
            {
                for (int index = 0; index < array.Length; ++index)
                {
                    var item = array[index];
                    global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    // Each packet is handed to the packet helper together with this slot's
                    // position, the same span writer and the shared context, so nested data goes
                    // into the same buffer.
                    global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.Serialize(spanWriter, span, item, position, context);
                    // Advance by one slot. Slots are contiguous 4-byte entries, the same stride
                    // the readers use through index << 2.
                    position += 4;
                }
            }
            else if (value is global::System.Collections.Generic.List<global::FENVAVEL.Echo.DataModels.HidPacket> list)
            {
                for (int index = 0; index < list.Count; ++index)
                {
                    var item = list[index];
                    global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    // Same per-slot write as the array branch, indexing the List directly.
                    global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.Serialize(spanWriter, span, item, position, context);
                    position += 4;
                }
            }
            else
            {
                for (int index = 0; index < count; ++index)
                {
                    var item = value[index];
                    global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    // Same per-slot write again, through the general IList indexer.
                    global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.Serialize(spanWriter, span, item, position, context);
                    position += 4;
                }
            }
        }

        /// <summary>
        /// Parses instances of FlatBufferItemType.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> Parse_Lazy<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            global::System.Int16 remainingDepth,
            global::FlatSharp.Internal.TableFieldContext fieldContext)
                where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // The field holds an unsigned offset relative to its own position, so the vector
            // begins at offset plus the stored value. For example, a field at 40 holding 24 puts
            // the vector's count at 64.
            var vectorOffset = offset + buffer.ReadUOffset(offset);
            // The view's constructor reads only the count here. Items are parsed later, each time
            // one is accessed.
            return new global::FlatSharp.Compiler.Generated.NA0674C1CCE810E2BB0BA9066FD0BCDBE647869FDF595B9A58D5FDE5DB51F567A.Helpers.GeneratedVector_3ac30fe8eb8717b15a8f28528fb890ca_Lazy<TInputBuffer>(buffer, vectorOffset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// Parses instances of FlatBufferItemType.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> Parse_Progressive<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            global::System.Int16 remainingDepth,
            global::FlatSharp.Internal.TableFieldContext fieldContext)
                where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // Same offset resolution as Parse_Lazy; only the view class that wraps the vector
            // differs.
            var vectorOffset = offset + buffer.ReadUOffset(offset);
            // The Progressive view allocates its outer row array now but parses no packet until
            // one is read.
            return new global::FlatSharp.Compiler.Generated.NA0674C1CCE810E2BB0BA9066FD0BCDBE647869FDF595B9A58D5FDE5DB51F567A.Helpers.GeneratedVector_3ac30fe8eb8717b15a8f28528fb890ca_Progressive<TInputBuffer>(buffer, vectorOffset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// Parses instances of FlatBufferItemType.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> Parse_Greedy<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            global::System.Int16 remainingDepth,
            global::FlatSharp.Internal.TableFieldContext fieldContext)
                where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // Same offset resolution as the other parse methods.
            var vectorOffset = offset + buffer.ReadUOffset(offset);
            // The Greedy view parses every packet in its constructor, so the full parsing cost is
            // paid inside this call instead of on later access.
            return new global::FlatSharp.Compiler.Generated.NA0674C1CCE810E2BB0BA9066FD0BCDBE647869FDF595B9A58D5FDE5DB51F567A.Helpers.GeneratedVector_3ac30fe8eb8717b15a8f28528fb890ca_Greedy<TInputBuffer>(buffer, vectorOffset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// Parses instances of FlatBufferItemType.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> Parse_GreedyMutable<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            global::System.Int16 remainingDepth,
            global::FlatSharp.Internal.TableFieldContext fieldContext)
                where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // Same offset resolution as the other parse methods.
            var vectorOffset = offset + buffer.ReadUOffset(offset);
            // Returns a list whose entries the caller can replace, add or remove. Those changes
            // stay in memory and never reach the buffer.
            return new global::FlatSharp.Compiler.Generated.NA0674C1CCE810E2BB0BA9066FD0BCDBE647869FDF595B9A58D5FDE5DB51F567A.Helpers.GeneratedVector_3ac30fe8eb8717b15a8f28528fb890ca_GreedyMutable<TInputBuffer>(buffer, vectorOffset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// Read-only view that keeps only the buffer, the slot-0 position and the count. Each index
        /// access goes back to the buffer and calls Parse_Lazy again, so this class keeps nothing
        /// it has parsed between calls.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Lazy [ HidPacket ], Count = {Count}")]
        internal sealed class GeneratedVector_3ac30fe8eb8717b15a8f28528fb890ca_Lazy<TInputBuffer>
            :
                global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket>,
                global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.HidPacket>,
                global::FlatSharp.Internal.IFlatBufferDeserializedVector
                where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Position of slot 0, which is 4 bytes past the vector start and the length prefix,
            /// not the vector start itself.
            /// </summary>
            private readonly int offset;
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly global::FlatSharp.Internal.TableFieldContext fieldContext;
            /// <summary>
            /// Passed unchanged to every item parse. This view does not reduce it itself.
            /// </summary>
            private readonly short remainingDepth;

            public GeneratedVector_3ac30fe8eb8717b15a8f28528fb890ca_Lazy(TInputBuffer memory, int offset, global::System.Int16 remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext)
            {
                // The count is stored as an unsigned 32-bit value in the buffer and cast to int
                // here.
                this.count = (int)memory.ReadUInt(offset);
                // Skip the 4-byte count so that all later index math starts from slot 0.
                this.offset = offset + sizeof(int);
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
            }

            public global::FENVAVEL.Echo.DataModels.HidPacket this[int index]
            {
                get
                {
                    // Index-checked, then parsed anew. Two reads of the same index call the packet
                    // parser twice.
                    return this.SafeParseItem(index);
                }

                set
                {
                    // The index is checked against count before UnsafeWriteThrough, which for this
                    // view calls NotMutable_DeserializedVector on every write.
                    FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                    this.UnsafeWriteThrough(index, value);
                }
            }

            public int Count
            {
                get
                {
                    return this.count;
                }
            }

            public global::FlatSharp.FlatBufferDeserializationOption DeserializationOption
            {
                get
                {
                    return global::FlatSharp.FlatBufferDeserializationOption.Lazy;
                }
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Lazy<TInputBuffer> SafeParseItem(int index)
            {
                // Reads from the indexer and from ItemAt pass through here, so the index is
                // compared with count before UnsafeParseItem turns it into a raw offset.
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                return this.UnsafeParseItem(index);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Lazy<TInputBuffer> UnsafeParseItem(int index)
            {
                // Each slot is 4 bytes, so shifting left by 2 multiplies the index by 4. Index 5
                // lands 20 bytes past slot 0.
                var itemOffset = this.offset + (index << 2);
                // The slot position is passed to Parse_Lazy along with the unchanged depth budget.
                return FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.Parse_Lazy<TInputBuffer>(this.buffer, itemOffset, this.remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, global::FENVAVEL.Echo.DataModels.HidPacket value)
            {
                // Every write path of this view ends here, so the view never changes the buffer.
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Contains(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                // Search, copy and enumeration are handed to shared helpers that receive this view
                // itself.
                return FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            public int IndexOf(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                return FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            public void CopyTo(global::FENVAVEL.Echo.DataModels.HidPacket[] array, int arrayIndex)
            {
                FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            public global::System.Collections.Generic.IEnumerator<global::FENVAVEL.Echo.DataModels.HidPacket> GetEnumerator()
            {
                return FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public bool IsReadOnly
            {
                get
                {
                    // Reported as read-only, in line with Add, Clear, Insert, RemoveAt and Remove,
                    // which all call NotMutable_DeserializedVector.
                    return true;
                }
            }

            public void Add(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Clear()
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Insert(int index, global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void RemoveAt(int index)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Remove(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                return FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector<bool>();
            }

            /// <summary>
            /// These explicit members expose the raw layout: the buffer, a 4-byte item stride and
            /// the slot-0 position. With them, an item's location can be worked out without parsing
            /// the item.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer
            {
                get
                {
                    return this.buffer;
                }
            }

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize
            {
                get
                {
                    // The stride is that of the 4-byte offset slot, not the full size of a packet.
                    return 4;
                }
            }

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase
            {
                get
                {
                    // The slot-0 position, already past the count.
                    return this.offset;
                }
            }

            object global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index)
            {
                // Uses the same checked parse as the indexer, so it also parses anew on each call.
                return this.SafeParseItem(index);
            }

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                // The same slot arithmetic as UnsafeParseItem, returned after the count check
                // without any parsing.
                return this.offset + (index << 2);
            }
        }

        /// <summary>
        /// Read-only view that parses each packet the first time it is read and caches the result.
        /// Repeated reads of one index therefore return the same reader object. Cached readers sit
        /// in a jagged array of 32-slot rows, and each row is created only when an index in it is
        /// first read.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Progressive [ HidPacket ], Count = {Count}")]
        internal sealed class GeneratedVector_3ac30fe8eb8717b15a8f28528fb890ca_Progressive<TInputBuffer>
            :
                global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket>,
                global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.HidPacket>,
                global::FlatSharp.Internal.IFlatBufferDeserializedVector
                where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Row width. GetAddress divides by it and takes the remainder, and CreateRow allocates
            /// exactly 32 slots to match.
            /// </summary>
            private const uint ChunkSize = 32u;
            private readonly int offset;
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly global::FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly short remainingDepth;
            /// <summary>
            /// The outer array holds one entry per row. A null row, or a null slot within a row,
            /// means nothing there has been parsed yet.
            /// </summary>
            private readonly global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer>[][] items;

            public GeneratedVector_3ac30fe8eb8717b15a8f28528fb890ca_Progressive(TInputBuffer memory, int offset, global::System.Int16 remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext)
            {
                var countLocal = (int)memory.ReadUInt(offset);
                this.offset = offset + sizeof(int);
                this.count = countLocal;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;

                // One row per full chunk plus one more, so a partial last chunk still has a row.
                // Count 70 gives 70/32 + 1 = 3 rows for indices 0 to 69. Count 64 also gives 3
                // rows, the last of which no index reaches, and count 0 gives 1 row.
                var rowCount = (int)(countLocal / ChunkSize) + 1;
                // Only the outer array is allocated here. The rows stay null until GetOrCreateRow
                // needs them.
                this.items = new global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer>[rowCount][];
            }

            public global::FENVAVEL.Echo.DataModels.HidPacket this[int index]
            {
                get
                {
                    return this.ProgressiveGet(index);
                }

                set
                {
                    // Writes go through the same index check as reads and then reach the
                    // write-through, which refuses them.
                    this.ProgressiveSet(index, value);
                }
            }

            public int Count
            {
                get
                {
                    return this.count;
                }
            }

            public global::FlatSharp.FlatBufferDeserializationOption DeserializationOption
            {
                get
                {
                    return global::FlatSharp.FlatBufferDeserializationOption.Progressive;
                }
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static void GetAddress(uint index, out uint rowIndex, out uint colIndex)
            {
                // Index 70 maps to row 2 (70 / 32) and column 6 (70 % 32). Index 31 is the last
                // slot of row 0.
                rowIndex = index / ChunkSize;
                colIndex = index % ChunkSize;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer>[] GetOrCreateRow(global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
               // The fast path returns an existing row, and only a missing row reaches CreateRow.
               return items[rowIndex] ?? this.CreateRow(items, rowIndex);
            }

            /// <summary>
            /// Marked NoInlining, which leaves the inlined GetOrCreateRow with just the null check.
            /// It runs when a row is first touched.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer>[] CreateRow(global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
               var row = new global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer>[32];
               // The row is stored before it is returned, so later reads in the same chunk find
               // and reuse it.
               items[rowIndex] = row;
               return row;
            }

            private global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer> ProgressiveGet(int index)
            {
                // The index is compared with count before the unsigned cast and the row lookup
                // below.
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);

                uint rowIndex, colIndex;
                GetAddress((uint)index, out rowIndex, out colIndex);

                // Read into a local once. The field is readonly, so the local and the field refer
                // to the same outer array.
                var items = this.items;
                var row = this.GetOrCreateRow(items, rowIndex);
                var result = row[colIndex];
                // A null slot means this index has not been parsed yet. The parsed reader is
                // stored in the row, so the next read of this index returns it without parsing.
                if (result == null)
                {
                    result = this.UnsafeParseItem(index);
                    row[colIndex] = result;
                }

                return result;
            }

            private void ProgressiveSet(int index, global::FENVAVEL.Echo.DataModels.HidPacket value)
            {
                // The public setter forwards to the inlined helper, which applies the index check
                // before the write-through.
                this.InlineProgressiveSet(index, value);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void InlineProgressiveSet(int index, global::FENVAVEL.Echo.DataModels.HidPacket value)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                this.UnsafeWriteThrough(index, value);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer> UnsafeParseItem(int index)
            {
                // Slot position is 4 bytes per index from slot 0. Index 33 sits at offset + 132,
                // even though its cache entry is row 1, column 1.
                var itemOffset = this.offset + (index << 2);
                return this.UnsafeParseFromOffset(itemOffset);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer> UnsafeParseFromOffset(int offset)
            {
                // The depth budget is passed unchanged to Parse_Progressive with the slot
                // position.
                return FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.Parse_Progressive<TInputBuffer>(this.buffer, offset, this.remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, global::FENVAVEL.Echo.DataModels.HidPacket value)
            {
                // Writes are always refused, so a set never replaces a cached reader in the rows.
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Contains(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                return FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            public int IndexOf(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                return FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            public void CopyTo(global::FENVAVEL.Echo.DataModels.HidPacket[] array, int arrayIndex)
            {
                FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            public global::System.Collections.Generic.IEnumerator<global::FENVAVEL.Echo.DataModels.HidPacket> GetEnumerator()
            {
                return FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public bool IsReadOnly
            {
                get
                {
                    return true;
                }
            }

            public void Add(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Clear()
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Insert(int index, global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void RemoveAt(int index)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Remove(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                return FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector<bool>();
            }

            global::FlatSharp.IInputBuffer global::FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer
            {
                get
                {
                    return this.buffer;
                }
            }

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize
            {
                get
                {
                    return 4;
                }
            }

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase
            {
                get
                {
                    return this.offset;
                }
            }

            object global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index)
            {
                // Explicit item access shares the caching path with the indexer, so both return
                // the same cached object.
                return this.ProgressiveGet(index);
            }

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                // Computed from the index alone, without touching or filling the row cache.
                return this.offset + (index << 2);
            }
        }

        /// <summary>
        /// Read-only view that parses every packet when it is constructed and keeps the readers in
        /// a List. After construction it never reads the buffer again. Unlike the Lazy and
        /// Progressive views, it does not implement IFlatBufferDeserializedVector.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Greedy [ HidPacket ], Count = {Count}")]
        internal sealed class GeneratedVector_3ac30fe8eb8717b15a8f28528fb890ca_Greedy<TInputBuffer>
            :
                global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket>,
                global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.HidPacket>
                where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Holds the packet helper's greedy reader objects. The indexer hands them out typed as
            /// HidPacket.
            /// </summary>
            private readonly global::System.Collections.Generic.List<global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Greedy<TInputBuffer>> list;

            public GeneratedVector_3ac30fe8eb8717b15a8f28528fb890ca_Greedy(TInputBuffer buffer, int offset, global::System.Int16 remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext)
            {
                // The count is read from the vector start and also used as the List capacity, so
                // the list is sized once.
                var countLocal = (int)buffer.ReadUInt(offset);
                // Moves offset to slot 0. From here on offset itself walks the slots, since it is
                // not kept in a field.
                offset += sizeof(int);
                var list = new global::System.Collections.Generic.List<global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Greedy<TInputBuffer>>(countLocal);
                this.list = list;
                // Slots are visited in order. Each slot position goes to Parse_Greedy and the
                // result is appended, so list order matches vector order. A count of 0 gives an
                // empty list.
                for (int i = 0; i < countLocal; ++i)
                {
                    var item = global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.Parse_Greedy<TInputBuffer>(buffer, offset, remainingDepth);
                    list.Add(item);
                    // One 4-byte step per slot, the same stride the writer used.
                    offset += sizeof(int);
                }
            }

            public global::FENVAVEL.Echo.DataModels.HidPacket this[int index]
            {
                get
                {
                    return this.GetItem(index);
                }

                set
                {
                    this.SetItem(index, value);
                }
            }

            public int Count
            {
                get
                {
                    return this.list.Count;
                }
            }

            public global::FlatSharp.FlatBufferDeserializationOption DeserializationOption
            {
                get
                {
                    return global::FlatSharp.FlatBufferDeserializationOption.Greedy;
                }
            }

            private global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.tableReader_2aa8fe92459c400e90d06f10ffc25c52_Greedy<TInputBuffer> GetItem(int index)
            {
                // There is no explicit count check here. An out-of-range index fails in the List
                // indexer, which throws ArgumentOutOfRangeException.
                return this.list[index];
            }

            private void SetItem(int index, global::FENVAVEL.Echo.DataModels.HidPacket value)
            {
                // Every write is refused even though the readers live in a managed list.
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Contains(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                // As in the other views, search, copy and enumeration go to the shared helpers
                // with this view.
                return FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            public int IndexOf(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                return FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            public void CopyTo(global::FENVAVEL.Echo.DataModels.HidPacket[] array, int arrayIndex)
            {
                FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            public global::System.Collections.Generic.IEnumerator<global::FENVAVEL.Echo.DataModels.HidPacket> GetEnumerator()
            {
                return FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public bool IsReadOnly
            {
                get
                {
                    return true;
                }
            }

            public void Add(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Clear()
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void Insert(int index, global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public void RemoveAt(int index)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Remove(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                return FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector<bool>();
            }
        }

        /// <summary>
        /// Parses every packet into a plain List&lt;HidPacket&gt; at construction and then behaves
        /// as an ordinary editable list over it. Edits change only that list, and the buffer is not
        /// read again after the constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("GreedyMutable [ HidPacket ], Count = {Count}")]
        internal sealed class GeneratedVector_3ac30fe8eb8717b15a8f28528fb890ca_GreedyMutable<TInputBuffer>
            :
                global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket>,
                global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.HidPacket>
                where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            private readonly global::FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly global::System.Collections.Generic.List<global::FENVAVEL.Echo.DataModels.HidPacket> list;

            public GeneratedVector_3ac30fe8eb8717b15a8f28528fb890ca_GreedyMutable(TInputBuffer buffer, int offset, global::System.Int16 remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext)
            {
                var countLocal = (int)buffer.ReadUInt(offset);
                offset += sizeof(int);
                this.fieldContext = fieldContext;
                // Created without an initial capacity, unlike the Greedy view's list, so it grows
                // as the packets are added.
                var list = new global::System.Collections.Generic.List<global::FENVAVEL.Echo.DataModels.HidPacket>();
                this.list = list;
                for (int i = 0; i < countLocal; ++i)
                {
                    // Each slot is parsed with Parse_GreedyMutable and stored as a HidPacket, so
                    // the list can later hold any HidPacket, not just parsed ones.
                    var item = global::FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44.Helpers.Parse_GreedyMutable<TInputBuffer>(buffer, offset, remainingDepth);
                    list.Add(item);
                    // Step to the next 4-byte slot.
                    offset += sizeof(int);
                }
            }

            public global::FENVAVEL.Echo.DataModels.HidPacket this[int index]
            {
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                get
                {
                    return this.GetItem(index);
                }

                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                set
                {
                    this.SetItem(index, value);
                }
            }

            public int Count
            {
                get
                {
                    return this.list.Count;
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    // Editable, unlike the Lazy, Progressive and Greedy views, which all report
                    // true.
                    return false;
                }
            }

            public global::FlatSharp.FlatBufferDeserializationOption DeserializationOption
            {
                get
                {
                    return global::FlatSharp.FlatBufferDeserializationOption.GreedyMutable;
                }
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private global::FENVAVEL.Echo.DataModels.HidPacket GetItem(int index)
            {
                return this.list[index];
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void SetItem(int index, global::FENVAVEL.Echo.DataModels.HidPacket value)
            {
                // Replaces only the list entry; the buffer slot is unchanged. Out-of-range indices
                // fail in the List indexer.
                this.list[index] = value;
            }

            public void Add(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                // Add, Clear, Insert, RemoveAt and Remove go straight to the inner list, so Count
                // and the indexer follow these edits at once.
                list.Add(item);
            }

            public void Clear()
            {
                list.Clear();
            }

            public void Insert(int index, global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                list.Insert(index, item);
            }

            public void RemoveAt(int index)
            {
                list.RemoveAt(index);
            }

            public bool Remove(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                return list.Remove(item);
            }

            public bool Contains(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                // Search, copy and enumeration still go through the shared helpers with this view,
                // as in the read-only views, so they see the edited list.
                return global::FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            public int IndexOf(global::FENVAVEL.Echo.DataModels.HidPacket item)
            {
                return global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            public void CopyTo(global::FENVAVEL.Echo.DataModels.HidPacket[] array, int arrayIndex)
            {
                global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            public global::System.Collections.Generic.IEnumerator<global::FENVAVEL.Echo.DataModels.HidPacket> GetEnumerator()
            {
                return global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }
    }
}
