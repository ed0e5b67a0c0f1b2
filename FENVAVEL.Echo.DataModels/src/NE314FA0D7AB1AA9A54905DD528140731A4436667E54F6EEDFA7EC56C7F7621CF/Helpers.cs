/*
 * Writes and reads a FlatBuffers vector of AudioChannel tables, laid out as a four-byte length
 * prefix followed by one four-byte uoffset slot per item. GetMaxSize gives a size bound before
 * writing, and Serialize then places the vector and has the item type's Helpers class write each
 * item into its slot. The four Parse methods follow the uoffset stored at a field offset and wrap
 * the vector in GeneratedVector_e314fa0d7ab1aa9a with the matching deserialization option. The
 * greedy ones then copy the items out, and the view hands each item's parsing back to the item
 * Helpers class.
 */
#pragma warning disable SA1649 // File name '' doesn't match first type name
namespace FlatSharp.Compiler.Generated.NE314FA0D7AB1AA9A54905DD528140731A4436667E54F6EEDFA7EC56C7F7621CF
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using global::FlatSharp;
    using global::FlatSharp.Internal;

    internal static class Helpers
    {
        /// <summary>
        /// Example: two items give 4 + 3 + 8 = 15 bytes, plus whatever the item Helpers report for
        /// each of the two items.
        /// </summary>
        internal static int GetMaxSize(IList<global::FENVAVEL.Echo.DataModels.AudioChannel> value)
        {
            // Length prefix, its alignment padding and one uoffset slot per item, plus each item's own bound.
            int maxSize = 4 + 3 + (4 * value.Count);
            for (int __i = 0; __i < value.Count; ++__i)
            {
                var __item = value[__i];
                // Each item passes EnsureNonNull before its bound is added.
                SerializationHelpers.EnsureNonNull(__item);
                maxSize += FlatSharp.Compiler.Generated.NBAAE8F4F2E3A535A7F565B347756CF14F78105BC8ECFBE88073384952216608C.Helpers.GetMaxSize(__item);
            }

            return maxSize;
        }

        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, IList<global::FENVAVEL.Echo.DataModels.AudioChannel> value, int offset, SerializationContext context) where TSpanWriter : ISpanWriter
        {
            int count = value.Count;
            // The returned offset is where the length prefix goes, and the item slots follow it.
            int __vectorBeginOffset = context.AllocateVector(4, count, 4);
            // The field at offset gets a uoffset pointing to the vector start, so readers can find
            // the vector from the field.
            spanWriter.WriteUOffset(span, offset, __vectorBeginOffset);
            spanWriter.WriteInt(span, count, __vectorBeginOffset);
            // Moves past the length prefix to the first item slot. Example: a vector starting at
            // 100 with three items has its count at 100 and slots at 104, 108 and 112.
            __vectorBeginOffset += 4;

            for (int __i = 0; __i < count; ++__i)
            {
                var __item = value[__i];
                SerializationHelpers.EnsureNonNull(__item);
                // The item helper is given its slot offset, not a place for the table itself.
                FlatSharp.Compiler.Generated.NBAAE8F4F2E3A535A7F565B347756CF14F78105BC8ECFBE88073384952216608C.Helpers.Serialize(spanWriter, span, __item, __vectorBeginOffset, context);
                __vectorBeginOffset += 4;
            }
        }

        internal static IList<global::FENVAVEL.Echo.DataModels.AudioChannel> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            // The field holds a uoffset relative to its own position. Example: offset 20 holding
            // 40 gives a vector at 60.
            return new GeneratedVector_e314fa0d7ab1aa9a<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth, fieldContext, FlatBufferDeserializationOption.Lazy);
        }

        internal static IList<global::FENVAVEL.Echo.DataModels.AudioChannel> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            return new GeneratedVector_e314fa0d7ab1aa9a<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth, fieldContext, FlatBufferDeserializationOption.Progressive);
        }

        internal static IList<global::FENVAVEL.Echo.DataModels.AudioChannel> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            var vector = new GeneratedVector_e314fa0d7ab1aa9a<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth, fieldContext, FlatBufferDeserializationOption.Greedy);
            // The items are copied once into an array, and the array is wrapped read-only, so the
            // result does not keep reading the buffer after this.
            var items = new global::FENVAVEL.Echo.DataModels.AudioChannel[vector.Count];
            vector.CopyTo(items, 0);
            return Array.AsReadOnly(items);
        }

        internal static IList<global::FENVAVEL.Echo.DataModels.AudioChannel> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            var vector = new GeneratedVector_e314fa0d7ab1aa9a<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth, fieldContext, FlatBufferDeserializationOption.GreedyMutable);
            // Greedy-mutable results are copied into a List, so callers can add or remove items,
            // unlike the other three options.
            return new List<global::FENVAVEL.Echo.DataModels.AudioChannel>(vector);
        }

        /// <summary>
        /// Read-only view over a vector of uoffsets to tables. Lazy parses an item on every access;
        /// Progressive keeps each item after its first parse; the greedy options copy it out.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("[ AudioChannel ], Count = {Count}")]
        internal sealed class GeneratedVector_e314fa0d7ab1aa9a<TInputBuffer> : IList<global::FENVAVEL.Echo.DataModels.AudioChannel>, IReadOnlyList<global::FENVAVEL.Echo.DataModels.AudioChannel>, IFlatBufferDeserializedVector where TInputBuffer : IInputBuffer
        {
            private readonly int offset;
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly TableFieldContext fieldContext;
            private readonly short remainingDepth;
            private readonly FlatBufferDeserializationOption option;
            private readonly global::FENVAVEL.Echo.DataModels.AudioChannel[] items;

            /// <summary>
            /// The offset passed in points at the length prefix, not at the first slot.
            /// </summary>
            public GeneratedVector_e314fa0d7ab1aa9a(TInputBuffer memory, int offset, short remainingDepth, TableFieldContext fieldContext, FlatBufferDeserializationOption option)
            {
                // The length prefix is read as a uint and cast to int.
                this.count = (int)memory.ReadUInt(offset);
                // From here on, offset is the first item slot, and every slot position is measured
                // from it.
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
                this.option = option;
                // Only Progressive gets a cache array, and SafeParseItem treats a null array as
                // "parse on every access".
                this.items = option == FlatBufferDeserializationOption.Progressive ? new global::FENVAVEL.Echo.DataModels.AudioChannel[this.count] : null;
            }

            private global::FENVAVEL.Echo.DataModels.AudioChannel SafeParseItem(int index)
            {
                // The index is checked before the cache or buffer is touched.
                VectorUtilities.CheckIndex(index, this.count);
                if (this.items is null)
                {
                    return this.UnsafeParseItem(index);
                }

                // Each Progressive slot is filled on its first access and reused afterwards, so
                // repeated reads return the same object.
                return this.items[index] ??= this.UnsafeParseItem(index);
            }

            private global::FENVAVEL.Echo.DataModels.AudioChannel UnsafeParseItem(int index)
            {
                // Example: slots starting at 64 put index 2 at 64 + 2 * 4 = 72, and that slot's
                // uoffset is resolved by the item helper.
                int actualOffset = this.offset + (index * 4);
                // The default arm covers GreedyMutable and any other option value.
                return this.option switch
                {
                    FlatBufferDeserializationOption.Lazy => FlatSharp.Compiler.Generated.NBAAE8F4F2E3A535A7F565B347756CF14F78105BC8ECFBE88073384952216608C.Helpers.Parse_Lazy(this.buffer, actualOffset, this.remainingDepth),
                    FlatBufferDeserializationOption.Progressive => FlatSharp.Compiler.Generated.NBAAE8F4F2E3A535A7F565B347756CF14F78105BC8ECFBE88073384952216608C.Helpers.Parse_Progressive(this.buffer, actualOffset, this.remainingDepth),
                    FlatBufferDeserializationOption.Greedy => FlatSharp.Compiler.Generated.NBAAE8F4F2E3A535A7F565B347756CF14F78105BC8ECFBE88073384952216608C.Helpers.Parse_Greedy(this.buffer, actualOffset, this.remainingDepth),
                    _ => FlatSharp.Compiler.Generated.NBAAE8F4F2E3A535A7F565B347756CF14F78105BC8ECFBE88073384952216608C.Helpers.Parse_GreedyMutable(this.buffer, actualOffset, this.remainingDepth),
                };
            }

            public global::FENVAVEL.Echo.DataModels.AudioChannel this[int index]
            {
                get => this.SafeParseItem(index);
                // The index is validated before the not-mutable failure is raised.
                set { VectorUtilities.CheckIndex(index, this.count); FSThrow.NotMutable_DeserializedVector(); }
            }

            public int Count => this.count;

            public bool IsReadOnly => true;

            /// <summary>
            /// Contains, IndexOf, CopyTo and enumeration all go through VectorsCommon over this
            /// list, so every item they read is parsed through the indexer.
            /// </summary>
            public bool Contains(global::FENVAVEL.Echo.DataModels.AudioChannel item) => VectorsCommon.Contains(this, item);

            public int IndexOf(global::FENVAVEL.Echo.DataModels.AudioChannel item) => VectorsCommon.IndexOf(this, item);

            public void CopyTo(global::FENVAVEL.Echo.DataModels.AudioChannel[] array, int arrayIndex) => VectorsCommon.CopyTo(this, array, arrayIndex);

            public IEnumerator<global::FENVAVEL.Echo.DataModels.AudioChannel> GetEnumerator() => VectorsCommon.GetEnumerator(this);

            IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

            /// <summary>
            /// Every mutating member routes to the same not-mutable helper.
            /// </summary>
            public void Add(global::FENVAVEL.Echo.DataModels.AudioChannel item) => FSThrow.NotMutable_DeserializedVector();

            public void Clear() => FSThrow.NotMutable_DeserializedVector();

            public void Insert(int index, global::FENVAVEL.Echo.DataModels.AudioChannel item) => FSThrow.NotMutable_DeserializedVector();

            public void RemoveAt(int index) => FSThrow.NotMutable_DeserializedVector();

            public bool Remove(global::FENVAVEL.Echo.DataModels.AudioChannel item) => FSThrow.NotMutable_DeserializedVector();

            IInputBuffer IFlatBufferDeserializedVector.InputBuffer => this.buffer;

            /// <summary>
            /// This matches the four-byte slot width used in UnsafeParseItem.
            /// </summary>
            int IFlatBufferDeserializedVector.ItemSize => 4;

            /// <summary>
            /// This is the first slot after the length prefix, not the prefix itself.
            /// </summary>
            int IFlatBufferDeserializedVector.OffsetBase => this.offset;

            object IFlatBufferDeserializedVector.ItemAt(int index) => this.SafeParseItem(index);

            int IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                VectorUtilities.CheckIndex(index, this.count);
                // This uses the same arithmetic as UnsafeParseItem, so both give the same position
                // for an item.
                return this.offset + (index * 4);
            }
        }
    }
}
