/*
 * Reads and writes FlatBuffers vectors of Interface tables through FlatSharp. The four Parse_
 * methods follow the relative offset stored in a field to reach the vector. Each then wraps it in
 * one of four IList views. Lazy parses an element on every read, Progressive parses each element
 * once and caches it in rows of 32, Greedy parses every element up front into a read-only list,
 * and GreedyMutable does the same into a list the caller may edit. Every element is a 4-byte slot
 * handled by the per-element helpers of the statically imported Helpers class. On the write side,
 * GetMaxSize adds up an upper bound in bytes, and Serialize writes the count followed by one slot
 * per element.
 */
using System;
using System.Collections.Generic;
using FlatSharp.Internal;

namespace FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B
{
    using static FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers;

    /// <summary>
    /// Holds the four vector views and the list-level size, write and parse entry points for lists
    /// of Interface. The static methods keep no state between calls.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Implementation of <see cref="IList{Interface}" />.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Lazy [ Interface ], Count = {Count}")]
        internal sealed class GeneratedVector_63eacdb96e94561b8033e8a00d5d8ee0_Lazy<TInputBuffer> : global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.Generic.ICollection<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.Generic.IEnumerable<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.IEnumerable, global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.Generic.IReadOnlyCollection<global::FENVAVEL.Echo.DataModels.Interface>, global::FlatSharp.Internal.IFlatBufferDeserializedVector where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Lazy view: keeps no parsed items, so every indexer read parses its slot again
            /// through Parse_Lazy. This is the position of the first 4-byte element slot, just past
            /// the count.
            /// </summary>
            private readonly int offset;
            /// <summary>
            /// Element count, read once from the vector header in the constructor. Every index
            /// check in this view compares against it.
            /// </summary>
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly global::FlatSharp.Internal.TableFieldContext fieldContext;
            /// <summary>
            /// Passed unchanged to each element parse.
            /// </summary>
            private readonly short remainingDepth;
            /// <summary>
            /// Takes the vector's start position, not the field position; the Parse_ methods below
            /// resolve the field's relative offset before calling this.
            /// </summary>
            public GeneratedVector_63eacdb96e94561b8033e8a00d5d8ee0_Lazy(TInputBuffer memory, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                // The vector starts with a 32-bit element count, and the slots follow it. Example:
                // with offset 32, the count is read at 32 and the first slot is at 36.
                var count = memory.ReadUInt(offset);
                this.offset = offset + sizeof(uint);
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
                this.count = (int)count;
            }
            public global::FENVAVEL.Echo.DataModels.Interface this[int index]
            {
                get => this.SafeParseItem(index);
                // The index is checked before the write path. An out-of-range index therefore
                // reports the range error, while an in-range set still always throws because the
                // vector can't be changed.
                set
                {
                    global::FlatSharp.Internal.VectorUtilities.CheckIndex(index, count);
                    this.UnsafeWriteThrough(index, value);
                }
            }
            public int Count => this.count;
            public FlatBufferDeserializationOption DeserializationOption => FlatSharp.FlatBufferDeserializationOption.Lazy;
            /// <summary>
            /// Range-checked entry used by the indexer and by ItemAt. The returned reader is handed
            /// back as an Interface.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Lazy<TInputBuffer> SafeParseItem(int index)
            {
                // Checks the index against count before any offset is computed, so no slot address
                // is formed for a bad index.
                global::FlatSharp.Internal.VectorUtilities.CheckIndex(index, count);
                return this.UnsafeParseItem(index);
            }
            /// <summary>
            /// Does no bounds check of its own, so callers must validate the index first.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Lazy<TInputBuffer> UnsafeParseItem(int index)
            {
                // Each slot is 4 bytes, so index 3 maps to offset + 12. Under FlatBuffers a
                // table-vector slot holds a relative offset to the element table, and Parse_Lazy
                // reads from that slot position.
                int vectorOffset = this.offset + (index * 4);
                return global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.Parse_Lazy(buffer, vectorOffset, this.remainingDepth);
            }
            /// <summary>
            /// The deserialized vector can't be written, so this always throws whatever the index
            /// and value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, global::FENVAVEL.Echo.DataModels.Interface value)
            {
                global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }
            /// <summary>
            /// Searching, copying and enumeration are delegated to the shared VectorsCommon
            /// helpers, which are handed this list.
            /// </summary>
            public bool Contains(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.VectorsCommon.Contains(this, item);
            public int IndexOf(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            public void CopyTo(global::FENVAVEL.Echo.DataModels.Interface[] array, int arrayIndex) => global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            public IEnumerator<global::FENVAVEL.Echo.DataModels.Interface> GetEnumerator() => global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
            /// <summary>
            /// Reported read-only; Add, Clear, Insert, RemoveAt and Remove all throw.
            /// </summary>
            public bool IsReadOnly => true;
            public void Add(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Clear() => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Insert(int index, global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void RemoveAt(int index) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public bool Remove(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();

            #region IFlatBufferDeserializedVector
            /// <summary>
            /// These IFlatBufferDeserializedVector members describe where the vector lies: its
            /// buffer, the 4-byte slot size and the position of the first slot.
            /// </summary>
            IInputBuffer global::FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer => this.buffer;
            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize => 4;
            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase => this.offset;
            /// <summary>
            /// Goes through SafeParseItem, so it is range-checked and parses afresh, just like the
            /// indexer.
            /// </summary>
            object global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index) => this.SafeParseItem(index);
            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                // Range-checked like the indexer; for example, index 5 gives offset + 20.
                global::FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                return this.offset + (index * 4);
            }
            #endregion
        }

        /// <summary>
        /// Implementation of <see cref="IList{Interface}" />.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Progressive [ Interface ], Count = {Count}")]
        internal sealed class GeneratedVector_63eacdb96e94561b8033e8a00d5d8ee0_Progressive<TInputBuffer> : global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.Generic.ICollection<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.Generic.IEnumerable<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.IEnumerable, global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.Generic.IReadOnlyCollection<global::FENVAVEL.Echo.DataModels.Interface>, global::FlatSharp.Internal.IFlatBufferDeserializedVector where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Progressive view: parses each element on first read and caches it, so later reads of
            /// that index return the cached reader. Elements are cached 32 to a row, so rows are
            /// allocated only for ranges that are read.
            /// </summary>
            private const uint ChunkSize = 32;
            private readonly int offset;
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly global::FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly short remainingDepth;
            /// <summary>
            /// Jagged cache in which row r holds elements 32*r to 32*r+31. Rows start null and are
            /// created on first use, and a null cell means that element has not been parsed yet.
            /// </summary>
            private readonly global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Progressive<TInputBuffer>[][] items;
            /// <summary>
            /// Takes the vector's start position, exactly like the Lazy constructor.
            /// </summary>
            public GeneratedVector_63eacdb96e94561b8033e8a00d5d8ee0_Progressive(TInputBuffer memory, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                var count = memory.ReadUInt(offset);
                this.count = (int)count;
                this.offset = offset + sizeof(uint);
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
                // Gives one row for every 32 elements plus one more. Example: count 40 gives
                // 40/32+1 = 2 rows; count 0 gives 1 row, which ProgressiveGet never reaches
                // because every index fails the range check.
                int rowCount = (int)(count / ChunkSize) + 1;
                // Only the outer array is allocated here; each row is created later by CreateRow.
                this.items = new global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Progressive<TInputBuffer>[rowCount][];
            }
            public global::FENVAVEL.Echo.DataModels.Interface this[int index]
            {
                get => this.ProgressiveGet(index);
                // The setter range-checks and then throws, because the vector is read-only.
                set => this.ProgressiveSet(index, value);
            }
            public int Count => this.count;
            public FlatBufferDeserializationOption DeserializationOption => FlatSharp.FlatBufferDeserializationOption.Progressive;
            /// <summary>
            /// Splits an element index into a cache row and column. Example: index 70 gives row
            /// 70/32 = 2 and column 70%32 = 6.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static void GetAddress(uint index, out uint rowIndex, out uint colIndex)
            {
                rowIndex = index / ChunkSize;
                colIndex = index % ChunkSize;
            }
            /// <summary>
            /// Returns the existing row, or calls CreateRow only when that row is still null.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Progressive<TInputBuffer>[] GetOrCreateRow(global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                return items[rowIndex] ?? this.CreateRow(items, rowIndex);
            }
            /// <summary>
            /// Marked NoInlining, so only the null check of GetOrCreateRow is inlined into callers.
            /// Allocates a 32-cell row and stores it in the outer array before returning it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Progressive<TInputBuffer>[] CreateRow(global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                var arr = new global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Progressive<TInputBuffer>[(int)ChunkSize];
                items[rowIndex] = arr;
                return arr;
            }
            /// <summary>
            /// Serves the indexer and ItemAt: it checks the index, finds the cache cell, and parses
            /// the element only if the cell is empty.
            /// </summary>
            private global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Progressive<TInputBuffer> ProgressiveGet(int index)
            {
                // The range check must come first: the uint cast below would turn a negative index
                // into a huge value and send GetAddress past the outer array.
                global::FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                GetAddress((uint)index, out uint rowIndex, out uint colIndex);
                var items = this.items;
                var row = GetOrCreateRow(items, rowIndex);
                var item = row[colIndex];
                // A null cell means this element was never parsed. It is parsed from its slot and
                // stored, so the next read of the same index skips the buffer.
                if (item == null)
                {
                    item = this.UnsafeParseItem(index);
                    row[colIndex] = item;
                }
                return item;
            }
            private void ProgressiveSet(int index, global::FENVAVEL.Echo.DataModels.Interface value)
            {
                this.InlineProgressiveSet(index, value);
            }
            /// <summary>
            /// Checks the index against count and then goes to the write path, which throws; an
            /// out-of-range index therefore reports the range error.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void InlineProgressiveSet(int index, global::FENVAVEL.Echo.DataModels.Interface value)
            {
                global::FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                UnsafeWriteThrough(index, value);
            }
            /// <summary>
            /// No bounds check here; ProgressiveGet validates the index first.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Progressive<TInputBuffer> UnsafeParseItem(int index)
            {
                // The slot position is 4 bytes per index past the first slot. Example: index 70
                // reads at offset + 280.
                int vectorOffset = this.offset + (index * 4);
                return this.UnsafeParseFromOffset(vectorOffset);
            }
            /// <summary>
            /// Hands the slot position and the depth value to the element-level Parse_Progressive
            /// in the imported Helpers class.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Progressive<TInputBuffer> UnsafeParseFromOffset(int offset)
            {
                return global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.Parse_Progressive(buffer, offset, this.remainingDepth);
            }
            /// <summary>
            /// Always throws: a Progressive vector can't be written.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, global::FENVAVEL.Echo.DataModels.Interface value)
            {
                global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }
            /// <summary>
            /// Delegated to VectorsCommon with this list, just as in the Lazy view.
            /// </summary>
            public bool Contains(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.VectorsCommon.Contains(this, item);
            public int IndexOf(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            public void CopyTo(global::FENVAVEL.Echo.DataModels.Interface[] array, int arrayIndex) => global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            public IEnumerator<global::FENVAVEL.Echo.DataModels.Interface> GetEnumerator() => global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
            public bool IsReadOnly => true;
            public void Add(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Clear() => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Insert(int index, global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void RemoveAt(int index) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public bool Remove(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();

            #region IFlatBufferDeserializedVector
            IInputBuffer global::FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer => this.buffer;
            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize => 4;
            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase => this.offset;
            /// <summary>
            /// Uses ProgressiveGet, so non-generic access also fills and reuses the cache.
            /// </summary>
            object global::FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index) => this.ProgressiveGet(index);
            int global::FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                global::FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                // Same 4-byte slot arithmetic as UnsafeParseItem, after a range check.
                return this.offset + (index * 4);
            }
            #endregion
        }

        /// <summary>
        /// Implementation of <see cref="IList{Interface}" />.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Greedy [ Interface ], Count = {Count}")]
        internal sealed class GeneratedVector_63eacdb96e94561b8033e8a00d5d8ee0_Greedy<TInputBuffer> : global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.Generic.ICollection<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.Generic.IEnumerable<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.IEnumerable, global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.Generic.IReadOnlyCollection<global::FENVAVEL.Echo.DataModels.Interface> where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Greedy view: parses every element in the constructor and keeps the parsed readers in
            /// this List. The view itself holds no reference to the buffer afterwards.
            /// </summary>
            private readonly List<global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Greedy<TInputBuffer>> list;
            /// <summary>
            /// Receives the vector's start position from Parse_Greedy and reads the whole vector
            /// before returning.
            /// </summary>
            public GeneratedVector_63eacdb96e94561b8033e8a00d5d8ee0_Greedy(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                // The count comes first, and the loop then walks the 4-byte slots. Example: count
                // 3 at offset 32 parses slots at 36, 40 and 44.
                var count = (int)buffer.ReadUInt(offset);
                offset += sizeof(uint);

                // Capacity is preset to the count read from the buffer.
                var list = new List<global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Greedy<TInputBuffer>>(count);
                this.list = list;
                for (int i = 0; i < count; ++i)
                {
                    // Each element is parsed now from its slot position, using the depth value
                    // passed in.
                    var value = global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.Parse_Greedy(buffer, offset, remainingDepth);
                    list.Add(value);
                    offset += sizeof(int);
                }
            }
            public global::FENVAVEL.Echo.DataModels.Interface this[int index]
            {
                get => this.GetItem(index);
                set => this.SetItem(index, value);
            }
            public int Count => this.list.Count;
            public FlatBufferDeserializationOption DeserializationOption => FlatSharp.FlatBufferDeserializationOption.Greedy;
            /// <summary>
            /// Indexing relies on the List's own bounds check; there is no CheckIndex call here.
            /// </summary>
            private global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.tableReader_044aed70f5dd4b57957c753a0b2c087d_Greedy<TInputBuffer> GetItem(int index) => this.list[index];
            /// <summary>
            /// Setting always throws; the items sit in memory but the list is still read-only.
            /// </summary>
            private void SetItem(int index, global::FENVAVEL.Echo.DataModels.Interface value) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public bool Contains(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.VectorsCommon.Contains(this, item);
            public int IndexOf(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            public void CopyTo(global::FENVAVEL.Echo.DataModels.Interface[] array, int arrayIndex) => global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            public IEnumerator<global::FENVAVEL.Echo.DataModels.Interface> GetEnumerator() => global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
            public bool IsReadOnly => true;
            public void Add(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Clear() => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void Insert(int index, global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public void RemoveAt(int index) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            public bool Remove(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
        }

        /// <summary>
        /// Implementation of <see cref="IList{Interface}" />.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("GreedyMutable [ Interface ], Count = {Count}")]
        internal sealed class GeneratedVector_63eacdb96e94561b8033e8a00d5d8ee0_GreedyMutable<TInputBuffer> : global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.Generic.ICollection<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.Generic.IEnumerable<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.IEnumerable, global::System.Collections.Generic.IReadOnlyList<global::FENVAVEL.Echo.DataModels.Interface>, global::System.Collections.Generic.IReadOnlyCollection<global::FENVAVEL.Echo.DataModels.Interface> where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// GreedyMutable view: parses every element up front like Greedy, but into a List of
            /// Interface that callers can change. Edits stay in this List, since the view keeps no
            /// buffer to write back to.
            /// </summary>
            private readonly global::FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly List<global::FENVAVEL.Echo.DataModels.Interface> list;
            public GeneratedVector_63eacdb96e94561b8033e8a00d5d8ee0_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                var count = (int)buffer.ReadUInt(offset);
                offset += sizeof(uint);

                this.fieldContext = fieldContext;

                // Because the List holds Interface values, later Add, Insert or set calls can
                // place caller-created items beside the parsed ones.
                var list = new List<global::FENVAVEL.Echo.DataModels.Interface>();
                this.list = list;
                // Same slot walk as the Greedy constructor: one parse per 4-byte slot, starting
                // just past the count.
                for (int i = 0; i < count; ++i)
                {
                    var value = global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.Parse_GreedyMutable(buffer, offset, remainingDepth);
                    list.Add(value);
                    offset += sizeof(int);
                }
            }
            public global::FENVAVEL.Echo.DataModels.Interface this[int index]
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => this.GetItem(index);
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                set => this.SetItem(index, value);
            }
            public int Count => this.list.Count;
            /// <summary>
            /// Reported writable; every mutator below forwards straight to the List.
            /// </summary>
            public bool IsReadOnly => false;
            public FlatBufferDeserializationOption DeserializationOption => FlatSharp.FlatBufferDeserializationOption.GreedyMutable;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private global::FENVAVEL.Echo.DataModels.Interface GetItem(int index) => this.list[index];
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private void SetItem(int index, global::FENVAVEL.Echo.DataModels.Interface value) => this.list[index] = value;
            public void Add(global::FENVAVEL.Echo.DataModels.Interface item) => this.list.Add(item);
            public void Clear() => this.list.Clear();
            public void Insert(int index, global::FENVAVEL.Echo.DataModels.Interface item) => this.list.Insert(index, item);
            public void RemoveAt(int index) => this.list.RemoveAt(index);
            public bool Remove(global::FENVAVEL.Echo.DataModels.Interface item) => this.list.Remove(item);
            /// <summary>
            /// Delegated to VectorsCommon with this list, so the results reflect any edits made
            /// since parsing.
            /// </summary>
            public bool Contains(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.VectorsCommon.Contains(this, item);
            public int IndexOf(global::FENVAVEL.Echo.DataModels.Interface item) => global::FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            public void CopyTo(global::FENVAVEL.Echo.DataModels.Interface[] array, int arrayIndex) => global::FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            public IEnumerator<global::FENVAVEL.Echo.DataModels.Interface> GetEnumerator() => global::FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>
        /// Returns an upper bound in bytes for writing the vector: a fixed 14, plus 4 bytes per
        /// element slot, plus each element's own bound from the imported GetMaxSize. Example: 3
        /// items with bounds of 50 each give 14 + 12 + 150 = 176.
        /// </summary>
        internal static int GetMaxSize(IList<global::FENVAVEL.Echo.DataModels.Interface> value)
        {
            var count = value.Count;
            int maxSize = 14 + (4 * count);
            // Arrays and List get their own loops for direct indexing, while any other IList goes
            // through its interface indexer. All three branches add up the same sums.
            if (value is global::FENVAVEL.Echo.DataModels.Interface[] array)
            {
                for (int i = 0; i < array.Length; ++i)
                {
                    var item = array[i];
                    // Each element is passed to EnsureNonNull before its size is added.
                    global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    maxSize += global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.GetMaxSize(item);
                }
            }
            else if (value is List<global::FENVAVEL.Echo.DataModels.Interface> list)
            {
                for (int i = 0; i < list.Count; ++i)
                {
                    var item = list[i];
                    global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    maxSize += global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.GetMaxSize(item);
                }
            }
            else
            {
                for (int i = 0; i < count; ++i)
                {
                    var item = value[i];
                    global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    maxSize += global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.GetMaxSize(item);
                }
            }
            return maxSize;
        }
        /// <summary>
        /// Writes the vector. It reserves space through context.AllocateVector, stores at offset
        /// the relative offset to that space, writes the count, then hands each 4-byte slot to the
        /// element-level Serialize. That method receives the slot position just as this one
        /// receives offset.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, IList<global::FENVAVEL.Echo.DataModels.Interface> value, int offset, global::FlatSharp.Internal.SerializationContext context) where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            var count = value.Count;
            int currentUOffset = context.AllocateVector(4, count, 4);
            // The field at offset gets the offset to the new vector, and the vector's first 4
            // bytes then get the count.
            spanWriter.WriteUOffset(span, offset, currentUOffset);
            spanWriter.WriteInt(span, count, currentUOffset);
            // Moves past the count to the first slot, and each loop step advances 4 bytes.
            // Example: a vector at 100 has its count at 100 and its slots at 104, 108 and so on.
            currentUOffset += sizeof(uint);

            // Same three-way split as GetMaxSize. The space was reserved for count slots, taken
            // from value.Count before the loops.
            if (value is global::FENVAVEL.Echo.DataModels.Interface[] array)
            {
                for (int i = 0; i < array.Length; ++i)
                {
                    var item = array[i];
                    // Each element is passed to EnsureNonNull before anything is written into its
                    // slot.
                    global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.Serialize(spanWriter, span, item, currentUOffset, context);
                    currentUOffset += sizeof(int);
                }
            }
            else if (value is List<global::FENVAVEL.Echo.DataModels.Interface> list)
            {
                for (int i = 0; i < list.Count; ++i)
                {
                    var item = list[i];
                    global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.Serialize(spanWriter, span, item, currentUOffset, context);
                    currentUOffset += sizeof(int);
                }
            }
            else
            {
                for (int i = 0; i < count; ++i)
                {
                    var item = value[i];
                    global::FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);
                    global::FlatSharp.Compiler.Generated.N34F8555309F79C2C269E9B96D6E8393B04EE2993BB5616BBFAC254C659B5CB09.Helpers.Serialize(spanWriter, span, item, currentUOffset, context);
                    currentUOffset += sizeof(int);
                }
            }
        }
        /// <summary>
        /// Returns a view that parses an element every time it is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static IList<global::FENVAVEL.Echo.DataModels.Interface> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // The 32-bit value at offset is relative to offset itself, so the vector begins at
            // offset + ReadUOffset(offset). Example: offset 20 holding 12 puts the vector at 32.
            // The other three Parse_ methods resolve the position the same way.
            return new GeneratedVector_63eacdb96e94561b8033e8a00d5d8ee0_Lazy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth, fieldContext);
        }
        /// <summary>
        /// Returns a view that parses each element on first read and caches it in rows of 32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static IList<global::FENVAVEL.Echo.DataModels.Interface> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            return new GeneratedVector_63eacdb96e94561b8033e8a00d5d8ee0_Progressive<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth, fieldContext);
        }
        /// <summary>
        /// Parses all elements before returning; the resulting list is read-only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static IList<global::FENVAVEL.Echo.DataModels.Interface> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            return new GeneratedVector_63eacdb96e94561b8033e8a00d5d8ee0_Greedy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth, fieldContext);
        }
        /// <summary>
        /// Parses all elements before returning, into a list the caller may change without
        /// affecting the buffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static IList<global::FENVAVEL.Echo.DataModels.Interface> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            return new GeneratedVector_63eacdb96e94561b8033e8a00d5d8ee0_GreedyMutable<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth, fieldContext);
        }

    }

}
