/*
 * Serializes and deserializes a FlatBuffers table with three scalar fields: a uint MulticastIp and
 * ushort Width and Height. Serialize reserves a fixed block, writes only the fields that are not
 * zero, builds the table's vtable in a stack buffer, hands the vtable to the serialization
 * context, and then stores the table-to-vtable distance in the table's first four bytes. Each
 * Parse method follows the uoffset at the given position to the table start and wraps that table
 * in one of four reader subclasses of ThumbnailSubscription. Lazy reads the buffer on every
 * property access, Progressive reads each field once and caches it, and Greedy and GreedyMutable
 * copy all three fields in their constructors; only GreedyMutable accepts property writes. All
 * four readers use the same vtable lookup and return zero for a field that has no stored offset.
 */
#pragma warning disable SA1649 // File name '' doesn't match first type name
namespace FlatSharp.Compiler.Generated.N7011045F76A4450DE49218C1BCBFE27F641F619608D220D82F66516A0B60EBCB
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using global::FlatSharp;
    using global::FlatSharp.Internal;

    /// <summary>
    /// Static entry points for one table type; the nested reader classes are returned only through
    /// the matching Parse method.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// The result is a constant because every field is a fixed-size scalar, so the worst case
        /// does not depend on the field values.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.ThumbnailSubscription value)
        {
            // Table (soffset and inline fields, each with worst-case padding), vtable, and alignment slack.
            int size = 31;

            return size;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, global::FENVAVEL.Echo.DataModels.ThumbnailSubscription value, int offset, SerializationContext context) where TSpanWriter : ISpanWriter
        {
            // Reserves 17 bytes with 4-byte alignment as an upper bound for the table; the unused
            // tail is returned to the context once the real length is known.
            int tableOffset = context.AllocateSpace(17, 4);
            // Points the referring slot at offset to the new table, so a reader at offset reaches
            // the table by adding the stored uoffset.
            spanWriter.WriteUOffset(span, offset, tableOffset);
            // Field data starts after the 4-byte soffset at the table start, which is filled in
            // last once the vtable's position is known.
            int currOffset = tableOffset + 4;
            // Tracks the vtable's byte length: 4 bytes of header, plus 2 bytes for each slot up to
            // the last field that was written.
            int vOffset = 4;
            // Ten bytes hold two header ushorts (vtable length, table length) and one ushort slot
            // each for MulticastIp, Width and Height.
            Span<byte> __vtableBuffer = stackalloc byte[10];
            var __MulticastIp = value.MulticastIp;
            int __MulticastIpOffset = tableOffset;
            // A zero value is not written; its slot gets offset 0, and every reader maps a 0 slot
            // back to default, so the round trip keeps the value.
            if (__MulticastIp != default)
            {
                // Pads currOffset to a multiple of 4; at tableOffset 100, currOffset is 104, the
                // padding is 0, and the field occupies bytes 104 to 107.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 4);
                __MulticastIpOffset = currOffset;
                currOffset += 4;
                FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, __MulticastIp, __MulticastIpOffset);
                // Extends the vtable to cover this slot; if only Width is written, vOffset ends at
                // 8 and the Height slot is trimmed away.
                if (6 > vOffset)
                {
                    vOffset = 6;
                }
            }
            // An absent field leaves its offset equal to tableOffset, so the slot receives 0; a
            // present field gets its distance from the table start.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__MulticastIpOffset - tableOffset), 4);
            var __Width = value.Width;
            int __WidthOffset = tableOffset;
            if (__Width != default)
            {
                // Width and Height are 2-byte aligned; after the 4-byte MulticastIp no padding is
                // needed, but when MulticastIp is skipped the alignment is taken from currOffset
                // alone.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 2);
                __WidthOffset = currOffset;
                currOffset += 2;
                // Uses the ushort helper, the same one the EdgeInFlags helpers forward to.
                FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, __Width, __WidthOffset);
                if (8 > vOffset)
                {
                    vOffset = 8;
                }
            }
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__WidthOffset - tableOffset), 6);
            var __Height = value.Height;
            int __HeightOffset = tableOffset;
            if (__Height != default)
            {
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 2);
                __HeightOffset = currOffset;
                currOffset += 2;
                FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, __Height, __HeightOffset);
                if (10 > vOffset)
                {
                    vOffset = 10;
                }
            }
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__HeightOffset - tableOffset), 8);
            // With tableOffset 100 and all three fields set, currOffset ends at 112, giving a
            // length of 12; with every field zero it is 4, the soffset alone.
            int __length = currOffset - tableOffset;

            // Lowers context.Offset by the unused part of the 17 reserved bytes, 5 in the
            // all-fields case and 13 when every field is zero, so the next allocation follows the
            // table directly.
            context.Offset -= 17 - __length;
            // The header is written last because vOffset and the length are only final after all
            // fields have been visited.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)vOffset, 0);
            spanWriter.WriteUShort(__vtableBuffer, (ushort)__length, 2);

            // Only the first vOffset bytes form the vtable, so slots past the last present field
            // are left out; the context returns the vtable's position in span.
            int __finalVtableOffset = context.FinishVTable(span, __vtableBuffer[..vOffset]);
            // The table's first four bytes store tableOffset minus the vtable position, which a
            // reader subtracts from the table start to find the vtable.
            spanWriter.WriteInt(span, tableOffset - __finalVtableOffset, tableOffset);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // offset holds a uoffset; adding the value read there gives the table start that the
            // reader is built on.
            return new tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_Lazy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // Same resolution as Parse_Lazy; only the reader type differs, which decides when
            // fields are read.
            return new tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_Progressive<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // The greedy reader copies all fields in its constructor, so the buffer is not needed
            // after this call returns.
            return new tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_Greedy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // Like Parse_Greedy, but the returned object's setters store new values instead of
            // throwing.
            return new tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_GreedyMutable<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Keeps the buffer, the table offset and the parsed vtable, and decodes a field from the
        /// buffer on every property read; the buffer must stay valid and unchanged while the object
        /// is used.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy ThumbnailSubscription")]
        internal sealed class tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.ThumbnailSubscription, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private readonly TInputBuffer __buffer;
            private readonly int __offset;
            private readonly short __remainingDepth;
            private readonly VTable4 __vtable;

            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // Parses the vtable once at construction, so later field reads only look up a slot
                // and parse a scalar.
                VTable4.Create(buffer, offset, out var __vt);
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                __vtable = __vt;
                // Called after every field is set, so the hook sees a fully built reader.
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.ThumbnailSubscription);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => __buffer;
            /// <summary>
            /// True because this reader still holds the buffer the table came from.
            /// </summary>
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            public override uint MulticastIp
            {
                // No caching: each get repeats the vtable lookup and buffer read.
                get => ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                // Setters throw, since a value here is only a view of the buffer.
                set => FSThrow.NotMutable();
            }

            public override ushort Width
            {
                get => ReadIndex1Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            public override ushort Height
            {
                get => ReadIndex2Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                // OffsetOf gives the field's byte distance from the table start; 0 means the
                // writer left the field out.
                int __index = vtable.OffsetOf(buffer, 0);
                // Returns 0 for an absent field, matching Serialize, which skips zero values.
                if (__index == 0) return default;
                // remainingDepth is passed on unchanged, since a scalar field has no nested tables
                // to limit.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex1Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 1);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex2Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 2);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            /// <summary>
            /// One shared context per reader class, passed both to the base constructor and to
            /// OnFlatSharpDeserialized.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Lazy);
        }

        /// <summary>
        /// Like the Lazy reader, but each field is decoded at most once and then served from a
        /// private cache field.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive ThumbnailSubscription")]
        internal sealed class tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.ThumbnailSubscription, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private readonly TInputBuffer __buffer;
            private readonly int __offset;
            private readonly short __remainingDepth;
            private readonly VTable4 __vtable;
            /// <summary>
            /// Bit n is set once field n has been read into its cache field; bits 0 to 2 are used,
            /// for MulticastIp, Width and Height.
            /// </summary>
            private ulong __mask0;

            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                VTable4.Create(buffer, offset, out var __vt);
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                __vtable = __vt;
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.ThumbnailSubscription);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => __buffer;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            private uint __index0Value;
            public override uint MulticastIp
            {
                get
                {
                    // A clear bit means the field has not been read yet; a field stored as absent
                    // is cached as 0 and its bit is set all the same.
                    if ((__mask0 & (1UL << 0)) == 0)
                    {
                        __index0Value = ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        // The bit is set after the value is stored, so a later get returns the
                        // cached value without touching the buffer.
                        __mask0 |= 1UL << 0;
                    }

                    return __index0Value;
                }
                set => FSThrow.NotMutable();
            }

            private ushort __index1Value;
            public override ushort Width
            {
                get
                {
                    if ((__mask0 & (1UL << 1)) == 0)
                    {
                        __index1Value = ReadIndex1Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        __mask0 |= 1UL << 1;
                    }

                    return __index1Value;
                }
                set => FSThrow.NotMutable();
            }

            private ushort __index2Value;
            public override ushort Height
            {
                get
                {
                    if ((__mask0 & (1UL << 2)) == 0)
                    {
                        __index2Value = ReadIndex2Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        __mask0 |= 1UL << 2;
                    }

                    return __index2Value;
                }
                set => FSThrow.NotMutable();
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 0);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex1Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 1);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex2Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 2);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Progressive);
        }

        /// <summary>
        /// Copies all three fields in the constructor and keeps no reference to the buffer, so the
        /// object stays valid after the buffer is reused.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy ThumbnailSubscription")]
        internal sealed class tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.ThumbnailSubscription, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {

            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                VTable4.Create(buffer, offset, out var __vt);
                // Fields are read in slot order through the vtable just parsed; __vt is a local
                // and is not kept.
                this.__index0Value = ReadIndex0Value(buffer, offset, __vt, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, __vt, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, __vt, remainingDepth);
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.ThumbnailSubscription);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Null because no buffer is retained, which is also why a memory-copy serialize is
            /// reported as unavailable.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            private readonly uint __index0Value;
            public override uint MulticastIp
            {
                get => this.__index0Value;
                // Values are fixed at construction; assignment throws as in the other read-only
                // readers.
                set => FSThrow.NotMutable();
            }

            private readonly ushort __index1Value;
            public override ushort Width
            {
                get => this.__index1Value;
                set => FSThrow.NotMutable();
            }

            private readonly ushort __index2Value;
            public override ushort Height
            {
                get => this.__index2Value;
                set => FSThrow.NotMutable();
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 0);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex1Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 1);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex2Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 2);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);
        }

        /// <summary>
        /// Same eager copy as the Greedy reader, with writable properties; assigned values change
        /// only this object and never the source buffer.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable ThumbnailSubscription")]
        internal sealed class tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.ThumbnailSubscription, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {

            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_8ca7b7bbcd2c4465b4e9ef1aaa17a3f5_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                VTable4.Create(buffer, offset, out var __vt);
                this.__index0Value = ReadIndex0Value(buffer, offset, __vt, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, __vt, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, __vt, remainingDepth);
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.ThumbnailSubscription);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            private uint __index0Value;
            public override uint MulticastIp
            {
                get => this.__index0Value;
                // Stores the new value directly; a later Serialize of this object writes it like
                // any other ThumbnailSubscription.
                set => this.__index0Value = value;
            }

            private ushort __index1Value;
            public override ushort Width
            {
                get => this.__index1Value;
                set => this.__index1Value = value;
            }

            private ushort __index2Value;
            public override ushort Height
            {
                get => this.__index2Value;
                set => this.__index2Value = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 0);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex1Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 1);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex2Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 2);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            /// <summary>
            /// Context with the GreedyMutable option, reported through DeserializationContext and
            /// given to the deserialized hook.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.GreedyMutable);
        }
    }
}
