/*
 * Writes and reads a FlatBuffers vector of InterfaceStatus1G tables. GetMaxSize returns a byte
 * bound for the vector. Serialize writes a length prefix and one four-byte slot per item, and
 * hands each slot to the item Serialize of the other namespace's Helpers class. Each Parse method
 * follows the uoffset stored at a field position to the vector and wraps it in one of four list
 * classes. Lazy parses an item again on every read, Progressive parses each item once and caches
 * it in rows of 32, Greedy parses all items up front into a read-only list, and GreedyMutable
 * parses them into an editable list. All four pass the given remaining depth on to each item
 * parse.
 */
namespace FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Linq;
    using global::System.Runtime.CompilerServices;
    using global::System.Text;
    using global::FlatSharp;
    using global::FlatSharp.Attributes;
    using global::FlatSharp.Internal;
    /// <summary>
    /// Static entry points for this vector type. Per-item sizing, writing and parsing are delegated
    /// to the Helpers class of the other namespace. The four list classes that the Parse methods
    /// return are nested here.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Returns an upper bound, not an exact size. The bound is a fixed 14 bytes (4*3 + 2), plus
        /// four bytes per item for its slot, plus the per-item GetMaxSize of every item. For three
        /// items whose own bounds are 20 each, the result is 14 + 12 + 60 = 86. An empty list gives
        /// 14. A null list fails on value.Count before anything else runs.
        /// </summary>
        internal static int GetMaxSize(global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> value)
        {
            // Read once. The default branch indexes up to this value, while the array and List
            // branches enumerate the concrete collection directly.
            int count = value.Count;
            int num = (4*3) + 2 + (4 * count);
            // The array and List cases walk the concrete type with foreach. Every other IList
            // falls through to the default branch and uses its indexer. All three branches add the
            // same amounts, so the total does not depend on which branch runs.
            switch(value)
            {
                case global::FENVAVEL.Echo.DataModels.InterfaceStatus1G[] _obj_0:
                    foreach (global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item in _obj_0)
                    {
                        // Each item goes through EnsureNonNull before it is measured. Serialize
                        // repeats the same check when it writes the item.
                        global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                        num += global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.GetMaxSize(item);
                    }
                    break;
                case global::System.Collections.Generic.List<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> _obj_1:
                    foreach (global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item in _obj_1)
                    {
                        global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                        num += global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.GetMaxSize(item);
                    }
                    break;
                // The default branch uses indexed access rather than foreach, reading positions 0
                // through count-1 of the IList.
                default:
                    for (int __i = 0; __i < count; ++__i)
                    {
                        global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item = value[__i];
                        global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>(item);
                        num += global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.GetMaxSize(item);
                    }
                    break;
            }
            return num;
        }

        /// <summary>
        /// Writes the vector into space reserved by context.AllocateVector and links it from the
        /// four-byte field slot at offset. The per-item Serialize calls then fill the item slots
        /// one after another.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, global::System.Span<byte> span, global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> value, int offset, global::FlatSharp.Internal.SerializationContext context)
            where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            int itemCount = value.Count;
            // The call passes a four-byte item size, the item count and a four-byte alignment. The
            // code treats the returned position as the vector's start, where the length prefix
            // goes.
            int nextOffset = context.AllocateVector(4, itemCount, 4);
            // The field slot at offset receives a uoffset that points at the vector. FlatBuffers
            // stores a uoffset relative to its own position, which is why the Parse methods below
            // add it back onto offset. For example, a slot at 20 pointing to a vector at 64 stores
            // 44.
            global::FlatSharp.Internal.SpanWriterExtensions.WriteUOffset(spanWriter, span, offset, nextOffset);
            // The length prefix is written before the cursor moves past it to the first item slot.
            // Reordering these two lines would shift every item slot by four bytes.
            spanWriter.WriteInt(span, itemCount, nextOffset);
            nextOffset += 4;
            // Example: a vector placed at 64 with two items has its length at 64 and its item
            // slots at 68 and 72. Each slot position is passed to the per-item Serialize, which
            // writes into that slot.
            switch(value)
            {
                case global::FENVAVEL.Echo.DataModels.InterfaceStatus1G[] _obj_0:
                    {
                        // This branch bounds the loop by the array's own Length, which equals the
                        // itemCount already written as the prefix.
                        for (int __i = 0; __i < _obj_0.Length; ++__i)
                        {
                            global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item = _obj_0[__i];
                            global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>(item);
                            global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.Serialize(spanWriter, span, item, nextOffset, context);
                            // Slots are consecutive four-byte entries, so the cursor always
                            // advances by 4, however large the item itself is.
                            nextOffset += 4;
                        }
                    }
                    break;
                case global::System.Collections.Generic.List<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> _obj_1:
                    {
                        for (int __i = 0; __i < _obj_1.Count; ++__i)
                        {
                            global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item = _obj_1[__i];
                            global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>(item);
                            global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.Serialize(spanWriter, span, item, nextOffset, context);
                            nextOffset += 4;
                        }
                    }
                    break;
                default:
                    {
                        // This branch loops to itemCount, the Count read at entry, which is the
                        // same value written as the length prefix.
                        for (int __i = 0; __i < itemCount; ++__i)
                        {
                            global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item = value[__i];
                            global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>(item);
                            global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.Serialize(spanWriter, span, item, nextOffset, context);
                            nextOffset += 4;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads the uoffset stored at offset and adds it to offset to locate the vector. For
        /// example, offset 40 holding 24 puts the vector's length at 64. Only the length is read at
        /// this point; items are parsed when they are requested.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : global::FlatSharp.IInputBuffer 
        {
            global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_Lazy<TInputBuffer> result1;
            int number1 = global::FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset);
            result1 = new global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_Lazy<TInputBuffer>(buffer, offset + number1, remainingDepth, fieldContext);
            return result1;
        }

        /// <summary>
        /// Locates the vector the same way as Parse_Lazy, but returns the caching Progressive list.
        /// Its row table is sized from the length when the list is built.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : global::FlatSharp.IInputBuffer 
        {
            global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_Progressive<TInputBuffer> result1;
            int number1 = global::FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset);
            result1 = new global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_Progressive<TInputBuffer>(buffer, offset + number1, remainingDepth, fieldContext);
            return result1;
        }

        /// <summary>
        /// Locates the vector like the other Parse methods. The Greedy constructor then parses
        /// every item before this method returns, so the cost scales with the item count.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : global::FlatSharp.IInputBuffer 
        {
            global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_Greedy<TInputBuffer> result1;
            int number1 = global::FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset);
            result1 = new global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_Greedy<TInputBuffer>(buffer, offset + number1, remainingDepth, fieldContext);
            return result1;
        }

        /// <summary>
        /// Locates the vector like the other Parse methods and returns a fully parsed list whose
        /// contents the caller may change.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : global::FlatSharp.IInputBuffer 
        {
            global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_GreedyMutable<TInputBuffer> result1;
            int number1 = global::FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset);
            result1 = new global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_GreedyMutable<TInputBuffer>(buffer, offset + number1, remainingDepth, fieldContext);
            return result1;
        }

        /// <summary>
        /// A read-only view that keeps only the buffer, the position of the first slot and the
        /// count. Every indexer read calls the per-item Parse_Lazy again, with no caching in this
        /// class. Repeated reads therefore cost a parse each time.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Lazy [ InterfaceStatus1G ], Count = {Count}")]
        internal sealed class GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_Lazy<TInputBuffer> : global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.Generic.ICollection<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.Generic.IEnumerable<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.IEnumerable, global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.Generic.IReadOnlyCollection<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::FlatSharp.Internal.IFlatBufferDeserializedVector
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Position of the first item slot, which is four bytes past the length prefix.
            /// </summary>
            private readonly int offset;
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly global::FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly short remainingDepth;

            public GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_Lazy(TInputBuffer memory, int offset, short remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext)
            {
                // The four-byte length prefix at the vector's start is the item count. The slots
                // begin right after it, which is why the next line adds 4.
                this.count = (int)memory.ReadUInt(offset);
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
            }

            public global::FENVAVEL.Echo.DataModels.InterfaceStatus1G this[int index]
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get 
                { 
                    // Reads always go through SafeParseItem, so each index is range-checked before
                    // the buffer is touched.
                    return this.SafeParseItem(index);
                }
                
                // Assignment always ends in NotMutable_DeserializedVector. The index is checked
                // first, so an out-of-range index is handled by CheckIndex before the mutability
                // error is reached.
                set 
                {
                    global::FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                    this.UnsafeWriteThrough(index, value);
                }
            }

            public int Count => this.count;

            public FlatBufferDeserializationOption DeserializationOption => FlatBufferDeserializationOption.Lazy;

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Lazy<TInputBuffer> SafeParseItem(int index)
            {
                // This bounds check is the only guard before UnsafeParseItem computes a buffer
                // position from the index.
                global::FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                return this.UnsafeParseItem(index);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Lazy<TInputBuffer> UnsafeParseItem(int index)
            {
                // Each slot is four bytes, so index << 2 is index * 4. With the first slot at 68,
                // index 3 reads the slot at 80. This method has no bounds check of its own and
                // relies on the caller having validated index.
                int itemOffset = this.offset + (index << 2);
                // The slot position is passed to the per-item Parse_Lazy together with the depth
                // stored at construction.
                return global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.Parse_Lazy(this.buffer, itemOffset, this.remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, global::FENVAVEL.Echo.DataModels.InterfaceStatus1G value)
            {
                // Element writes on this list are rejected unconditionally.
                global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <summary>
            /// Contains, IndexOf, CopyTo and enumeration all hand this list to VectorsCommon rather
            /// than working on the buffer directly.
            /// </summary>
            public bool Contains(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.VectorsCommon.Contains(this, item);

            public int IndexOf(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);

            public void CopyTo(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G[] array, int arrayIndex) => global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);

            public global::System.Collections.Generic.IEnumerator<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> GetEnumerator() => global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();

            #region Mutability Methods
            /// <summary>
            /// Reports read-only. Every mutating member below ends in
            /// FSThrow.NotMutable_DeserializedVector.
            /// </summary>
            public bool IsReadOnly => true;

            public void Add(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Clear() => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Insert(int index, global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void RemoveAt(int index) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            /// <summary>
            /// Uses the generic bool form of the throw helper so that the expression matches
            /// Remove's return type.
            /// </summary>
            public bool Remove(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector<bool>();
            #endregion

            #region IFlatBufferDeserializedVector
            /// <summary>
            /// Exposes the raw layout through the interface: the input buffer, a four-byte item
            /// stride and the first slot position.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer => this.buffer;

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize => 4;

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase => this.offset;

            /// <summary>
            /// Untyped access goes through SafeParseItem, so it receives the same index check and
            /// the same fresh parse as the indexer.
            /// </summary>
            object global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index) => this.SafeParseItem(index);

            /// <summary>
            /// Uses the same index * 4 formula as UnsafeParseItem. The two must stay in agreement,
            /// or this method would report a position other than the one that is actually parsed.
            /// </summary>
            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                global::FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                return this.offset + (index << 2);
            }
            #endregion
        }

        /// <summary>
        /// A read-only view that parses each item on its first read and returns the stored object
        /// on later reads of the same index. The cache is a table of 32-slot rows, and each row is
        /// allocated only when an index inside it is first read.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Progressive [ InterfaceStatus1G ], Count = {Count}")]
        internal sealed class GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_Progressive<TInputBuffer> : global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.Generic.ICollection<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.Generic.IEnumerable<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.IEnumerable, global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.Generic.IReadOnlyCollection<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::FlatSharp.Internal.IFlatBufferDeserializedVector
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            private readonly int offset;
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly global::FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly short remainingDepth;
            /// <summary>
            /// The row table for cached items. A null row means no index in that range has been
            /// read yet. A null entry within a row means that index has not been parsed yet.
            /// </summary>
            private readonly global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer>[][] items;

            public GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_Progressive(TInputBuffer memory, int offset, short remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext)
            {
                int length = (int)memory.ReadUInt(offset);
                this.count = length;
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
                // rows = length/32 + 1 covers every index. 70 items give 3 rows for indexes 0 to
                // 69. 64 items also give 3 rows, but the last one is never reached. 0 items give 1
                // row. Only the outer array is allocated here; the rows themselves come later from
                // CreateRow.
                int rows = (length / 32) + 1;
                this.items = new global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer>[rows][];
            }

            public global::FENVAVEL.Echo.DataModels.InterfaceStatus1G this[int index]
            {
                get => this.ProgressiveGet(index);
                set => this.ProgressiveSet(index, value);
            }

            public int Count => this.count;

            public FlatBufferDeserializationOption DeserializationOption => FlatBufferDeserializationOption.Progressive;

            /// <summary>
            /// The row width. It must match the literal 32 used in the constructor and in
            /// CreateRow, or GetAddress would address slots that those rows do not have.
            /// </summary>
            private const uint ChunkSize = 32;

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static void GetAddress(uint index, out uint rowIndex, out uint colIndex)
            {
                // Example: index 65 maps to row 65 / 32 = 2 and column 65 % 32 = 1.
                rowIndex = index / ChunkSize;
                colIndex = (uint)(index % ChunkSize);
            }

            /// <summary>
            /// Returns the existing row, or allocates it on first use. Once created, a row stays in
            /// items for the lifetime of the list.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer>[] GetOrCreateRow(global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer>[][] items, uint rowIndex) =>
                items[rowIndex] ?? CreateRow(items, rowIndex);

            /// <summary>
            /// NoInlining keeps the allocation path out of GetOrCreateRow, which is itself marked
            /// for aggressive inlining.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer>[] CreateRow(global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                // Each row is sized to hold a full chunk, 32 entries, regardless of how many
                // indexes in that range actually exist.
                var row = new global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer>[32];
                // The new row is stored before it is returned, so later reads in the same range
                // find it in items and skip allocation.
                items[rowIndex] = row;
                return row;
            }

            private global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer> ProgressiveGet(int index)
            {
                // The check comes before the cast to uint below. A negative int cast to uint
                // becomes a large value that would fall outside items.
                global::FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                GetAddress((uint)index, out uint rowIndex, out uint colIndex);
                var row = GetOrCreateRow(items, rowIndex);
                var result = row[colIndex];
                // A null entry means this index has not been parsed. The first read parses the
                // item and stores it, and later reads of the same index return that stored object.
                if (result is null)
                {
                    result = this.UnsafeParseItem(index);
                    row[colIndex] = result;
                }

                return result;
            }

            /// <summary>
            /// Setting an element goes through the inlined helper, which checks the index and then
            /// ends in NotMutable_DeserializedVector.
            /// </summary>
            private void ProgressiveSet(int index, global::FENVAVEL.Echo.DataModels.InterfaceStatus1G value) => this.InlineProgressiveSet(index, value);

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void InlineProgressiveSet(int index, global::FENVAVEL.Echo.DataModels.InterfaceStatus1G value)
            {
                global::FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                this.UnsafeWriteThrough(index, value);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer> UnsafeParseItem(int index)
            {
                // Same four-byte stride as the Lazy list: index * 4 past the first slot. This
                // method has no bounds check; ProgressiveGet checks before calling it.
                int itemOffset = this.offset + (index << 2);
                return UnsafeParseFromOffset(itemOffset);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer> UnsafeParseFromOffset(int offset)
            {
                // Parses one item at the given slot position with the per-item Parse_Progressive,
                // passing the depth stored at construction.
                return global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.Parse_Progressive(this.buffer, offset, this.remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, global::FENVAVEL.Echo.DataModels.InterfaceStatus1G value)
            {
                global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            public bool Contains(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.VectorsCommon.Contains(this, item);

            public int IndexOf(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);

            public void CopyTo(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G[] array, int arrayIndex) => global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);

            public global::System.Collections.Generic.IEnumerator<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> GetEnumerator() => global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();

            #region Mutability Methods
            /// <summary>
            /// Reports read-only. Every mutating member below ends in
            /// FSThrow.NotMutable_DeserializedVector.
            /// </summary>
            public bool IsReadOnly => true;

            public void Add(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Clear() => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Insert(int index, global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void RemoveAt(int index) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public bool Remove(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector<bool>();
            #endregion

            #region IFlatBufferDeserializedVector
            global::FlatSharp.IInputBuffer global::FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer => this.buffer;

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize => 4;

            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase => this.offset;

            /// <summary>
            /// Untyped access goes through ProgressiveGet, so it uses the cache and fills it in the
            /// same way the indexer does.
            /// </summary>
            object global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index) => this.ProgressiveGet(index);

            /// <summary>
            /// Uses the same index * 4 formula as UnsafeParseItem. The two must agree for the
            /// reported position to match the parsed one.
            /// </summary>
            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                global::FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                return this.offset + (index << 2);
            }
            #endregion
        }

        /// <summary>
        /// Parses every item in the constructor and keeps only the parsed objects, so it holds no
        /// reference to the buffer. Unlike the Lazy and Progressive lists, it does not implement
        /// IFlatBufferDeserializedVector.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Greedy [ InterfaceStatus1G ], Count = {Count}")]
        internal sealed class GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_Greedy<TInputBuffer> : global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.Generic.ICollection<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.Generic.IEnumerable<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.IEnumerable, global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.Generic.IReadOnlyCollection<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            private readonly global::System.Collections.Generic.List<global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Greedy<TInputBuffer>> list;

            public GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_Greedy(TInputBuffer buffer, int offset, short remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext)
            {
                // The length prefix gives the item count, and the first slot lies four bytes past
                // it.
                int length = (int)buffer.ReadUInt(offset);
                offset += 4;
                // The list is created with capacity equal to the item count, so filling it does
                // not trigger regrowth.
                var list = new global::System.Collections.Generic.List<global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Greedy<TInputBuffer>>(length);
                this.list = list;
                for (int i = 0; i < length; ++i)
                {
                    // Items are parsed in slot order. offset moves 4 bytes per item, so item i is
                    // read from the first slot plus i * 4.
                    var item = global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.Parse_Greedy(buffer, offset, remainingDepth);
                    list.Add(item);
                    offset += 4;
                }
            }

            public global::FENVAVEL.Echo.DataModels.InterfaceStatus1G this[int index]
            {
                get => this.GetItem(index);
                set => this.SetItem(index, value);
            }

            public int Count => this.list.Count;

            public FlatBufferDeserializationOption DeserializationOption => FlatBufferDeserializationOption.Greedy;

            private global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.tableReader_88f9056a89e045dab736a3608b2b867c_Greedy<TInputBuffer> GetItem(int index)
            {
                // Uses the List indexer directly, so an out-of-range index raises the List's own
                // ArgumentOutOfRangeException.
                return this.list[index];
            }

            private void SetItem(int index, global::FENVAVEL.Echo.DataModels.InterfaceStatus1G value)
            {
                // Always ends in NotMutable_DeserializedVector. Unlike the Lazy list, this setter
                // performs no index check first.
                global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector(); 
            }

            public bool Contains(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.VectorsCommon.Contains(this, item);

            public int IndexOf(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);

            public void CopyTo(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G[] array, int arrayIndex) => global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);

            public global::System.Collections.Generic.IEnumerator<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> GetEnumerator() => global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();

            #region Mutability Methods
            /// <summary>
            /// Reports read-only. Every mutating member below ends in
            /// FSThrow.NotMutable_DeserializedVector.
            /// </summary>
            public bool IsReadOnly => true;

            public void Add(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Clear() => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Insert(int index, global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void RemoveAt(int index) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public bool Remove(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector<bool>();
            #endregion
        }

        /// <summary>
        /// Parses every item up front into an ordinary List and allows changes to it. Edits affect
        /// only that list, never the buffer, which the class does not keep after construction.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("GreedyMutable [ InterfaceStatus1G ], Count = {Count}")]
        internal sealed class GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_GreedyMutable<TInputBuffer> : global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.Generic.ICollection<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.Generic.IEnumerable<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.IEnumerable, global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>, global::System.Collections.Generic.IReadOnlyCollection<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Stored from the constructor argument; no member shown here reads it again.
            /// </summary>
            private readonly global::FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly global::System.Collections.Generic.List<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> list;

            public GeneratedVector_b0f61155d0472cb0da56b2a96e46b198_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth, global::FlatSharp.Internal.TableFieldContext fieldContext)
            {
                int length = (int)buffer.ReadUInt(offset);
                offset += 4;
                this.fieldContext = fieldContext;
                // Created without a preset capacity, so it grows as the parsed items are added.
                var list = new System.Collections.Generic.List<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>();
                this.list = list;
                for (int i = 0; i < length; ++i)
                {
                    // Each item comes from the per-item Parse_GreedyMutable at the current slot
                    // position. offset then advances 4 bytes to the next slot.
                    var item = global::FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392.Helpers.Parse_GreedyMutable(buffer, offset, remainingDepth);
                    list.Add(item);
                    offset += 4;
                }
            }

            public global::FENVAVEL.Echo.DataModels.InterfaceStatus1G this[int index]
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => this.GetItem(index);

                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                set => this.SetItem(index, value);
            }

            public int Count => this.list.Count;

            /// <summary>
            /// Unlike the other three lists, this one reports false here and forwards every
            /// mutation to its List.
            /// </summary>
            public bool IsReadOnly => false;

            public FlatBufferDeserializationOption DeserializationOption => FlatBufferDeserializationOption.GreedyMutable;

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FENVAVEL.Echo.DataModels.InterfaceStatus1G GetItem(int index)
            {
                return this.list[index];
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void SetItem(int index, global::FENVAVEL.Echo.DataModels.InterfaceStatus1G value)
            {
                // Replaces an element in place through the List indexer. An index equal to Count
                // raises ArgumentOutOfRangeException rather than appending; use Add to append.
                this.list[index] = value;
            }

            /// <summary>
            /// Add, Clear, Insert, RemoveAt and Remove forward straight to the List, so Count and
            /// the indexer reflect every change immediately.
            /// </summary>
            public void Add(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) { this.list.Add(item); }
            public void Clear() { this.list.Clear(); }
            public void Insert(int index, global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) { this.list.Insert(index, item); }
            public void RemoveAt(int index) { this.list.RemoveAt(index); }
            public bool Remove(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) { return this.list.Remove(item); }
            /// <summary>
            /// Contains, IndexOf, CopyTo and enumeration hand this list to VectorsCommon, the same
            /// way as in the read-only lists.
            /// </summary>
            public bool Contains(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.VectorsCommon.Contains(this, item);
            public int IndexOf(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) => global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            public void CopyTo(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G[] array, int arrayIndex) => global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            public global::System.Collections.Generic.IEnumerator<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> GetEnumerator() => global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();
        }
    }
}
