/*
 * Serializes a DiagnosticsOutput into the FlatBuffers table layout and reads one back in four
 * ways. GetMaxSize gives an upper bound in bytes for a value. Serialize lays out the inline
 * fields, builds the vtable on the stack and writes the thumbnail-composite vector only after the
 * table is closed. The four Parse_ methods follow the offset stored at a position to the table and
 * wrap it in a reader class. The Lazy reader reads the buffer on every get, the Progressive one
 * reads each field once and caches it, and the two Greedy ones read every field in the
 * constructor, with only GreedyMutable allowing sets.
 */
#pragma warning disable SA1649 // File name '' doesn't match first type name
namespace FlatSharp.Compiler.Generated.N7A4987C6901AC3A5609FA4DA6587DF5A12F44D120AAF999BD85DA0D411400DE2
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using global::FlatSharp;
    using global::FlatSharp.Internal;

    /// <summary>
    /// Holds the size, write and read entry points for DiagnosticsOutput. GetMaxSize bounds what
    /// Serialize can write for the same value. Each Parse_ method returns one of the nested reader
    /// classes below, and all of those depend on the order of vtable slots that Serialize produces.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Adds the fixed bound for the table, its vtable and its padding to the bound the
        /// thumbnail-composite helper gives for the vector. The result is therefore 62 for any
        /// value whose ThumbnailComposites is null, whatever its scalar fields hold.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.DiagnosticsOutput value)
        {
            // Table (soffset and inline fields, each with worst-case padding), vtable, and alignment slack.
            int size = 62;
            // The property pattern matches only a non-null list and binds it once. A null list
            // adds nothing, which matches Serialize: it writes no vector and leaves that vtable
            // entry at 0 when the list is null.
            if (value.ThumbnailComposites is { } __ThumbnailComposites)
            {
                size += FlatSharp.Compiler.Generated.N11D39CCBB070E73EF74CE0E9626FCF52DEEA82EA8417FF463652C1FACBB2F1D7.Helpers.GetMaxSize(__ThumbnailComposites);
            }

            return size;
        }

        /// <summary>
        /// Reserves space for the table and stores a relative offset to it at offset in span, a
        /// slot owned by the caller. Inline fields are placed in declaration order, each one only
        /// when it differs from its default, while a 2-byte entry per field is recorded in a stack
        /// vtable. The table is then shrunk to the space it used and the vtable is finished through
        /// the context. The thumbnail vector is written last because its helper needs the context
        /// after the table's space is fixed.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, global::FENVAVEL.Echo.DataModels.DiagnosticsOutput value, int offset, SerializationContext context) where TSpanWriter : ISpanWriter
        {
            // 34 bytes is the worst case: 4 for the soffset, plus each field's size and its
            // largest padding (alignment minus one). That is Flags 2+1, VVideoMode 1, VWidth 2+1,
            // VHeight 2+1, VDepth 1, VExactFrameRate 4+3, VColorspace 1, VChroma 1, the vector
            // offset 4+3 and KPort 2+1, which adds up to 34.
            int tableOffset = context.AllocateSpace(34, 4);
            // The caller's slot receives the relative offset to the table before any field is
            // written. The table's contents are filled in afterwards.
            spanWriter.WriteUOffset(span, offset, tableOffset);
            // The first 4 bytes of the table are left for the soffset to the vtable. That soffset
            // is written near the end, once the vtable's position is known.
            int currOffset = tableOffset + 4;
            // vOffset is the vtable length in bytes. It starts at 4 for the two header entries and
            // is raised to the end of the highest field entry that is present, so fields after the
            // last present one get no entries in the finished vtable.
            int vOffset = 4;
            // 24 bytes hold the 4-byte header plus one 2-byte entry for each of the 10 fields,
            // with field n at byte 4 + 2n. Using stackalloc keeps the buffer off the heap until
            // FinishVTable receives the used part.
            Span<byte> __vtableBuffer = stackalloc byte[24];
            var __Flags = value.Flags;
            // The offset starts as tableOffset, so the entry written below is 0 when the field is
            // skipped. A zero entry is what every reader's ReadIndex method treats as absent.
            int __FlagsOffset = tableOffset;
            // A value equal to its type's default is not stored. The readers return default for an
            // absent field, so Flags reads back the same either way.
            if (__Flags != default)
            {
                // Padding is computed from currOffset, which is a position in the whole span, so a
                // 2-byte field lands on an even absolute position. For example, currOffset 7 gets
                // 1 byte of padding.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 2);
                __FlagsOffset = currOffset;
                currOffset += 2;
                // The helper for this field's type writes the value at the aligned position,
                // before the vtable is complete.
                FlatSharp.Compiler.Generated.NB6D1AF8AB3D70A75CC84F616E0640857511832765DEA24CB054A58ABAD051B55.Helpers.Serialize<TSpanWriter>(spanWriter, span, __Flags, __FlagsOffset);
                // 6 is the end of this field's 2-byte entry at vtable byte 4, so once Flags is
                // present the vtable must reach at least that far.
                if (6 > vOffset)
                {
                    vOffset = 6;
                }
            }
            // The entry is written for present and absent fields alike. Only vOffset decides
            // whether it ends up in the finished vtable.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__FlagsOffset - tableOffset), 4);
            var __VVideoMode = value.VVideoMode;
            int __VVideoModeOffset = tableOffset;
            if (__VVideoMode != default)
            {
                // Alignment 1 never adds padding; the call keeps the same shape as the wider
                // fields.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 1);
                __VVideoModeOffset = currOffset;
                currOffset += 1;
                // With Flags present at table position 4, VVideoMode takes the single byte at 6.
                FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Serialize<TSpanWriter>(spanWriter, span, __VVideoMode, __VVideoModeOffset);
                if (8 > vOffset)
                {
                    vOffset = 8;
                }
            }
            // Written at vtable byte 6, which is field index 1, the index ReadIndex1Value asks
            // for.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__VVideoModeOffset - tableOffset), 6);
            var __VWidth = value.VWidth;
            int __VWidthOffset = tableOffset;
            if (__VWidth != default)
            {
                // VWidth and VHeight share the ushort helper. For example, with Flags at 4 and
                // VVideoMode at 6, currOffset is 7 and one byte of padding puts VWidth at 8 in a
                // 4-aligned table.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 2);
                __VWidthOffset = currOffset;
                currOffset += 2;
                FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, __VWidth, __VWidthOffset);
                if (10 > vOffset)
                {
                    vOffset = 10;
                }
            }
            // The entry at byte 8 holds VWidth's distance from the table start, 8 in the layout
            // above.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__VWidthOffset - tableOffset), 8);
            var __VHeight = value.VHeight;
            int __VHeightOffset = tableOffset;
            if (__VHeight != default)
            {
                // When every earlier field is present, VHeight follows VWidth directly at 10 and
                // needs no padding.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 2);
                __VHeightOffset = currOffset;
                currOffset += 2;
                FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, __VHeight, __VHeightOffset);
                if (12 > vOffset)
                {
                    vOffset = 12;
                }
            }
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__VHeightOffset - tableOffset), 10);
            var __VDepth = value.VDepth;
            int __VDepthOffset = tableOffset;
            if (__VDepth != default)
            {
                // VDepth takes one byte right after VHeight, at 12 when every earlier field is
                // present.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 1);
                __VDepthOffset = currOffset;
                currOffset += 1;
                FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Serialize<TSpanWriter>(spanWriter, span, __VDepth, __VDepthOffset);
                if (14 > vOffset)
                {
                    vOffset = 14;
                }
            }
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__VDepthOffset - tableOffset), 12);
            var __VExactFrameRate = value.VExactFrameRate;
            int __VExactFrameRateOffset = tableOffset;
            // The float is compared with != default, so 0.0f and -0.0f both equal default and both
            // are skipped. NaN never compares equal, so a NaN frame rate is written.
            if (__VExactFrameRate != default)
            {
                // The float needs 4-byte alignment: after VDepth at 12, currOffset is 13, and 3
                // bytes of padding move VExactFrameRate to 16.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 4);
                __VExactFrameRateOffset = currOffset;
                currOffset += 4;
                FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Serialize<TSpanWriter>(spanWriter, span, __VExactFrameRate, __VExactFrameRateOffset);
                // 16 is the end of the entry at byte 14, the slot for field index 5.
                if (16 > vOffset)
                {
                    vOffset = 16;
                }
            }
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__VExactFrameRateOffset - tableOffset), 14);
            var __VColorspace = value.VColorspace;
            int __VColorspaceOffset = tableOffset;
            if (__VColorspace != default)
            {
                // With every earlier field present, VColorspace sits at 20 right after the float.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 1);
                __VColorspaceOffset = currOffset;
                currOffset += 1;
                FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Serialize<TSpanWriter>(spanWriter, span, __VColorspace, __VColorspaceOffset);
                if (18 > vOffset)
                {
                    vOffset = 18;
                }
            }
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__VColorspaceOffset - tableOffset), 16);
            var __VChroma = value.VChroma;
            int __VChromaOffset = tableOffset;
            if (__VChroma != default)
            {
                // VChroma then takes 21, leaving currOffset at 22.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 1);
                __VChromaOffset = currOffset;
                currOffset += 1;
                FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Serialize<TSpanWriter>(spanWriter, span, __VChroma, __VChromaOffset);
                if (20 > vOffset)
                {
                    vOffset = 20;
                }
            }
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__VChromaOffset - tableOffset), 18);
            var __ThumbnailComposites = value.ThumbnailComposites;
            int __ThumbnailCompositesOffset = tableOffset;
            // Unlike the value fields, the list is tested against null rather than default. An
            // empty but non-null list still gets a slot and is written at the end.
            if (__ThumbnailComposites is not null)
            {
                // After VChroma at 21, currOffset 22 is padded by 2 to 24 for the 4-byte offset
                // slot.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 4);
                __ThumbnailCompositesOffset = currOffset;
                // Nothing is written into these 4 bytes yet. The vector helper called at the end
                // receives this position.
                currOffset += 4;
                if (22 > vOffset)
                {
                    vOffset = 22;
                }
            }
            // The entry at byte 20 stores the distance to the 4-byte slot, not to the vector data,
            // which has not been written yet.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__ThumbnailCompositesOffset - tableOffset), 20);
            var __KPort = value.KPort;
            int __KPortOffset = tableOffset;
            if (__KPort != default)
            {
                // With everything present, KPort goes to 28, so the inline length ends at 30.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 2);
                __KPortOffset = currOffset;
                currOffset += 2;
                FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, __KPort, __KPortOffset);
                // 24 is the vtable's full size, so the vtable is trimmed only when KPort is
                // absent.
                if (24 > vOffset)
                {
                    vOffset = 24;
                }
            }
            // KPort is the last field, so after this entry all ten entries of the stack vtable are
            // filled, whether their fields are present or not.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__KPortOffset - tableOffset), 22);
            // __length is the inline size actually used, counted from the soffset. For example, it
            // is 30 with every field present, or 6 with only Flags set (4 for the soffset plus 2).
            int __length = currOffset - tableOffset;

            // Moves the context's offset back by the reserved bytes the table did not use: 4 when
            // every field is present, or 28 with only Flags. No call since AllocateSpace has
            // received the context, so the table's reservation is still the latest one when it is
            // shrunk.
            context.Offset -= 34 - __length;
            // Header entry 0 is the vtable's own byte length. For example, it is 6 when Flags is
            // the only present field and 4 when no field is present.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)vOffset, 0);
            // Header entry 1 is the table's inline length. The ushort cast cannot overflow,
            // because __length is at most 34.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)__length, 2);

            // Only the first vOffset bytes form the vtable, so trailing entries for absent fields
            // are dropped. The context places the vtable and returns its position.
            int __finalVtableOffset = context.FinishVTable(span, __vtableBuffer[..vOffset]);
            // The soffset at the table start is tableOffset minus the vtable position, so the
            // vtable is found by subtracting the stored value from the table position. The value
            // is negative when the vtable lies after the table.
            spanWriter.WriteInt(span, tableOffset - __finalVtableOffset, tableOffset);

            // A slot position different from tableOffset means the list was non-null. The vector
            // is written last, with the context, now that the table's size and vtable are settled.
            if (__ThumbnailCompositesOffset != tableOffset)
            {
                FlatSharp.Compiler.Generated.N11D39CCBB070E73EF74CE0E9626FCF52DEEA82EA8417FF463652C1FACBB2F1D7.Helpers.Serialize<TSpanWriter>(spanWriter, span, __ThumbnailComposites, __ThumbnailCompositesOffset, context);
            }
        }

        /// <summary>
        /// Reads the relative offset stored at offset and adds it to offset to reach the table. For
        /// example, a stored value of 12 at position 8 gives a table at 20, and the reader is built
        /// on position 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // buffer.ReadUOffset reads the offset stored at offset. Adding it means the value is
            // relative to its own position, mirroring WriteUOffset in Serialize.
            return new tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_Lazy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Resolves the table position the same way as Parse_Lazy, but the reader caches each field
        /// the first time it is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_Progressive<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Resolves the table position the same way, but the reader reads all ten fields in its
        /// constructor. Anything a field read throws is therefore thrown from this call rather than
        /// from a later get.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_Greedy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Like Parse_Greedy, except that the reader's setters store new values in its own fields
        /// and never touch the buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_GreedyMutable<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Keeps only the buffer, the table position, the depth and the vtable, and reads a field
        /// from the buffer on every get. Values are never cached, so repeated gets repeat the
        /// vtable lookup and the parse, and the object stays tied to its buffer.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy DiagnosticsOutput")]
        internal sealed class tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.DiagnosticsOutput, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// The buffer is kept for the object's whole life because every property read goes back
            /// to it.
            /// </summary>
            private readonly TInputBuffer __buffer;
            private readonly int __offset;
            /// <summary>
            /// Passed unchanged to each field parse; this class never alters it.
            /// </summary>
            private readonly short __remainingDepth;
            /// <summary>
            /// Built once in the constructor from the table position and reused by every getter.
            /// </summary>
            private readonly VTableGeneric __vtable;

            /// <summary>
            /// SetsRequiredMembers tells the compiler that this constructor satisfies any required
            /// members of DiagnosticsOutput. The base constructor receives the Lazy context, and
            /// OnFlatSharpDeserialized runs last, when all four fields are assigned and the getters
            /// can read.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // VTableGeneric.Create builds the vtable view from the buffer and the table
                // position before any field is assigned.
                VTableGeneric.Create(buffer, offset, out var __vt);
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                __vtable = __vt;
                OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports DiagnosticsOutput as the type rather than the reader class.
            /// CanSerializeWithMemoryCopy is true because this object still refers to its input
            /// buffer, while the greedy readers return null and false here.
            /// </summary>
            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.DiagnosticsOutput);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => __buffer;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            /// <summary>
            /// Every get goes through ReadIndex0Value, and every set calls FSThrow.NotMutable
            /// instead of storing a value. The same pairing holds for each property of this class.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags Flags
            {
                get => ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            public override global::FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                get => ReadIndex1Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            public override ushort VWidth
            {
                get => ReadIndex2Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            public override ushort VHeight
            {
                get => ReadIndex3Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get => ReadIndex4Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            public override float VExactFrameRate
            {
                get => ReadIndex5Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get => ReadIndex6Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get => ReadIndex7Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            /// <summary>
            /// Each get calls the vector helper's Parse_Lazy again rather than reusing an earlier
            /// result.
            /// </summary>
            public override IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> ThumbnailComposites
            {
                get => ReadIndex8Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            public override ushort KPort
            {
                get => ReadIndex9Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            /// <summary>
            /// Asks the vtable for field 0's distance from the table start; Serialize wrote that
            /// entry at vtable byte 4. A result of 0 means the field is absent, which Serialize
            /// produces when Flags equals its default, and default is returned.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags ReadIndex0Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 0);
                if (__index == 0) return default;
                // Otherwise the field lies at offset plus that distance, and the helper for the
                // Flags type parses it there.
                return FlatSharp.Compiler.Generated.NB6D1AF8AB3D70A75CC84F616E0640857511832765DEA24CB054A58ABAD051B55.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex1Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 1);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex2Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 2);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 3);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex4Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 4);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex5Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 5);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex6Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 6);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex7Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 7);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            /// <summary>
            /// Returns null for an absent vector, which matches Serialize: it leaves this entry at
            /// 0 only when the list was null, so an empty list still has a slot and goes to
            /// Parse_Lazy.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> ReadIndex8Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 8);
                if (__index == 0) return null;
                // The table position plus the entry's distance points at the stored offset slot.
                // The vector helper receives that position together with the ThumbnailComposites
                // field context from tableMetadata.
                return FlatSharp.Compiler.Generated.N11D39CCBB070E73EF74CE0E9626FCF52DEEA82EA8417FF463652C1FACBB2F1D7.Helpers.Parse_Lazy(buffer, offset + __index, remainingDepth, tableMetadata_7d0c2e51a4b84f3c9a6e1b58f2d3c904.ThumbnailComposites);
            }

            /// <summary>
            /// Index 9 is KPort, the last field, which Serialize writes at vtable byte 22 (4 + 2 ×
            /// 9). This index order must stay in step with the order of writes in Serialize.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex9Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 9);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            /// <summary>
            /// Static, so one Lazy context is shared by all instances. As a static field
            /// initializer it is set before the constructor's base call uses it.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Lazy);
        }

        /// <summary>
        /// Reads each field from the buffer at most once, on its first get, and keeps the value in
        /// a backing field. A bit in __mask0 records which fields have been read, so later gets
        /// return the cached value even when it is the default for an absent field.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive DiagnosticsOutput")]
        internal sealed class tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.DiagnosticsOutput, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private readonly TInputBuffer __buffer;
            private readonly int __offset;
            private readonly short __remainingDepth;
            private readonly VTableGeneric __vtable;
            /// <summary>
            /// Bit n set means field n's value is already in its backing field. Ten of the 64 bits
            /// are used, bits 0 to 9, and the mask starts at 0, so each field is read on its first
            /// get.
            /// </summary>
            private ulong __mask0;

            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                VTableGeneric.Create(buffer, offset, out var __vt);
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                __vtable = __vt;
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.DiagnosticsOutput);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => __buffer;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            private global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags __index0Value;
            public override global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags Flags
            {
                get
                {
                    // The bit is tested rather than the cached value, because default is a valid
                    // result that must not trigger another read.
                    if ((__mask0 & (1UL << 0)) == 0)
                    {
                        // The read uses the stored buffer, position, vtable and depth, just as a
                        // Lazy get would.
                        __index0Value = ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        // The bit is set only after the read returns, so a read that throws leaves
                        // the field unread and the next get tries again.
                        __mask0 |= 1UL << 0;
                    }

                    return __index0Value;
                }
                set => FSThrow.NotMutable();
            }

            private global::FENVAVEL.Echo.DataModels.VideoMode __index1Value;
            public override global::FENVAVEL.Echo.DataModels.VideoMode VVideoMode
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
            public override ushort VWidth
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

            private ushort __index3Value;
            public override ushort VHeight
            {
                get
                {
                    if ((__mask0 & (1UL << 3)) == 0)
                    {
                        __index3Value = ReadIndex3Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        __mask0 |= 1UL << 3;
                    }

                    return __index3Value;
                }
                set => FSThrow.NotMutable();
            }

            private global::FENVAVEL.Echo.DataModels.BitDepth __index4Value;
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get
                {
                    if ((__mask0 & (1UL << 4)) == 0)
                    {
                        __index4Value = ReadIndex4Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        __mask0 |= 1UL << 4;
                    }

                    return __index4Value;
                }
                set => FSThrow.NotMutable();
            }

            private float __index5Value;
            public override float VExactFrameRate
            {
                get
                {
                    if ((__mask0 & (1UL << 5)) == 0)
                    {
                        __index5Value = ReadIndex5Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        __mask0 |= 1UL << 5;
                    }

                    return __index5Value;
                }
                set => FSThrow.NotMutable();
            }

            private global::FENVAVEL.Echo.DataModels.Colorspace __index6Value;
            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get
                {
                    if ((__mask0 & (1UL << 6)) == 0)
                    {
                        __index6Value = ReadIndex6Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        __mask0 |= 1UL << 6;
                    }

                    return __index6Value;
                }
                set => FSThrow.NotMutable();
            }

            private global::FENVAVEL.Echo.DataModels.Chroma __index7Value;
            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get
                {
                    if ((__mask0 & (1UL << 7)) == 0)
                    {
                        __index7Value = ReadIndex7Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        __mask0 |= 1UL << 7;
                    }

                    return __index7Value;
                }
                set => FSThrow.NotMutable();
            }

            private IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> __index8Value;
            public override IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> ThumbnailComposites
            {
                get
                {
                    // For the list, bit 8 guards a single call to Parse_Progressive. Every later
                    // get returns the same list reference, or null again when the vector is
                    // absent.
                    if ((__mask0 & (1UL << 8)) == 0)
                    {
                        __index8Value = ReadIndex8Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        __mask0 |= 1UL << 8;
                    }

                    return __index8Value;
                }
                set => FSThrow.NotMutable();
            }

            private ushort __index9Value;
            public override ushort KPort
            {
                get
                {
                    if ((__mask0 & (1UL << 9)) == 0)
                    {
                        __index9Value = ReadIndex9Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        __mask0 |= 1UL << 9;
                    }

                    return __index9Value;
                }
                set => FSThrow.NotMutable();
            }

            /// <summary>
            /// These read methods match the Lazy ones apart from the vector helper entry point, so
            /// a change to the field layout has to be repeated in each of the four reader classes.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags ReadIndex0Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 0);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NB6D1AF8AB3D70A75CC84F616E0640857511832765DEA24CB054A58ABAD051B55.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex1Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 1);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex2Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 2);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 3);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex4Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 4);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex5Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 5);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex6Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 6);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex7Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 7);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> ReadIndex8Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 8);
                if (__index == 0) return null;
                // Calls the vector helper's Parse_Progressive, keeping the list on the same
                // deserialization option as this reader.
                return FlatSharp.Compiler.Generated.N11D39CCBB070E73EF74CE0E9626FCF52DEEA82EA8417FF463652C1FACBB2F1D7.Helpers.Parse_Progressive(buffer, offset + __index, remainingDepth, tableMetadata_7d0c2e51a4b84f3c9a6e1b58f2d3c904.ThumbnailComposites);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex9Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 9);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            /// <summary>
            /// The Progressive context is passed to the base constructor and returned through
            /// DeserializationContext.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Progressive);
        }

        /// <summary>
        /// Reads all ten fields in the constructor into readonly fields and keeps no reference to
        /// the buffer. Gets return the stored values, and sets call FSThrow.NotMutable.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy DiagnosticsOutput")]
        internal sealed class tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.DiagnosticsOutput, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {

            /// <summary>
            /// The vtable exists only as a local here. Fields are read in index order 0 to 9, and
            /// OnFlatSharpDeserialized runs after the last one, so it sees every value filled in.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                VTableGeneric.Create(buffer, offset, out var __vt);
                // Each read passes the local vtable and the constructor's own arguments, because
                // this class has no fields to hold them.
                this.__index0Value = ReadIndex0Value(buffer, offset, __vt, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, __vt, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, __vt, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, __vt, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, __vt, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, __vt, remainingDepth);
                this.__index6Value = ReadIndex6Value(buffer, offset, __vt, remainingDepth);
                this.__index7Value = ReadIndex7Value(buffer, offset, __vt, remainingDepth);
                // The list is read through Parse_Greedy. It is the only field that can come back
                // null, which happens when its entry is 0.
                this.__index8Value = ReadIndex8Value(buffer, offset, __vt, remainingDepth);
                this.__index9Value = ReadIndex9Value(buffer, offset, __vt, remainingDepth);
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.DiagnosticsOutput);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// With no buffer kept, InputBuffer is null and CanSerializeWithMemoryCopy is false,
            /// unlike in the Lazy and Progressive readers.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            /// <summary>
            /// readonly means these values are set only in the constructor; no path reloads them
            /// from the buffer.
            /// </summary>
            private readonly global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags __index0Value;
            public override global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags Flags
            {
                get => this.__index0Value;
                set => FSThrow.NotMutable();
            }

            private readonly global::FENVAVEL.Echo.DataModels.VideoMode __index1Value;
            public override global::FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                get => this.__index1Value;
                set => FSThrow.NotMutable();
            }

            private readonly ushort __index2Value;
            public override ushort VWidth
            {
                get => this.__index2Value;
                set => FSThrow.NotMutable();
            }

            private readonly ushort __index3Value;
            public override ushort VHeight
            {
                get => this.__index3Value;
                set => FSThrow.NotMutable();
            }

            private readonly global::FENVAVEL.Echo.DataModels.BitDepth __index4Value;
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get => this.__index4Value;
                set => FSThrow.NotMutable();
            }

            private readonly float __index5Value;
            public override float VExactFrameRate
            {
                get => this.__index5Value;
                set => FSThrow.NotMutable();
            }

            private readonly global::FENVAVEL.Echo.DataModels.Colorspace __index6Value;
            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get => this.__index6Value;
                set => FSThrow.NotMutable();
            }

            private readonly global::FENVAVEL.Echo.DataModels.Chroma __index7Value;
            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get => this.__index7Value;
                set => FSThrow.NotMutable();
            }

            private readonly IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> __index8Value;
            public override IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> ThumbnailComposites
            {
                get => this.__index8Value;
                set => FSThrow.NotMutable();
            }

            private readonly ushort __index9Value;
            public override ushort KPort
            {
                get => this.__index9Value;
                set => FSThrow.NotMutable();
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags ReadIndex0Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 0);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NB6D1AF8AB3D70A75CC84F616E0640857511832765DEA24CB054A58ABAD051B55.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex1Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 1);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex2Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 2);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 3);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex4Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 4);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex5Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 5);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex6Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 6);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex7Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 7);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> ReadIndex8Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 8);
                if (__index == 0) return null;
                // Parse_Greedy is used for the list, so the list is read with the same option as
                // this table.
                return FlatSharp.Compiler.Generated.N11D39CCBB070E73EF74CE0E9626FCF52DEEA82EA8417FF463652C1FACBB2F1D7.Helpers.Parse_Greedy(buffer, offset + __index, remainingDepth, tableMetadata_7d0c2e51a4b84f3c9a6e1b58f2d3c904.ThumbnailComposites);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex9Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 9);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);
        }

        /// <summary>
        /// Reads all fields in the constructor like the Greedy reader, but its fields are writable
        /// and each setter stores the new value. An instance can be changed after parsing without
        /// affecting the buffer it came from.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable DiagnosticsOutput")]
        internal sealed class tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.DiagnosticsOutput, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {

            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_7d0c2e51a4b84f3c9a6e1b58f2d3c904_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // As in Greedy, the vtable is a local, and the buffer and position are not kept
                // after the constructor returns.
                VTableGeneric.Create(buffer, offset, out var __vt);
                this.__index0Value = ReadIndex0Value(buffer, offset, __vt, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, __vt, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, __vt, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, __vt, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, __vt, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, __vt, remainingDepth);
                this.__index6Value = ReadIndex6Value(buffer, offset, __vt, remainingDepth);
                this.__index7Value = ReadIndex7Value(buffer, offset, __vt, remainingDepth);
                this.__index8Value = ReadIndex8Value(buffer, offset, __vt, remainingDepth);
                this.__index9Value = ReadIndex9Value(buffer, offset, __vt, remainingDepth);
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.DiagnosticsOutput);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Changed values live only in this object; with no buffer kept, it reports null and
            /// false here.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            private global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags __index0Value;
            public override global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags Flags
            {
                get => this.__index0Value;
                // The setter writes only the backing field, with no validation.
                set => this.__index0Value = value;
            }

            private global::FENVAVEL.Echo.DataModels.VideoMode __index1Value;
            public override global::FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                get => this.__index1Value;
                set => this.__index1Value = value;
            }

            private ushort __index2Value;
            public override ushort VWidth
            {
                get => this.__index2Value;
                set => this.__index2Value = value;
            }

            private ushort __index3Value;
            public override ushort VHeight
            {
                get => this.__index3Value;
                set => this.__index3Value = value;
            }

            private global::FENVAVEL.Echo.DataModels.BitDepth __index4Value;
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get => this.__index4Value;
                set => this.__index4Value = value;
            }

            private float __index5Value;
            public override float VExactFrameRate
            {
                get => this.__index5Value;
                set => this.__index5Value = value;
            }

            private global::FENVAVEL.Echo.DataModels.Colorspace __index6Value;
            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get => this.__index6Value;
                set => this.__index6Value = value;
            }

            private global::FENVAVEL.Echo.DataModels.Chroma __index7Value;
            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get => this.__index7Value;
                set => this.__index7Value = value;
            }

            private IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> __index8Value;
            public override IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> ThumbnailComposites
            {
                get => this.__index8Value;
                // Assigning null is accepted. Serialize would then write no vector and leave the
                // entry at vtable byte 20 at 0, so a later parse of that output gives null here.
                set => this.__index8Value = value;
            }

            private ushort __index9Value;
            public override ushort KPort
            {
                get => this.__index9Value;
                set => this.__index9Value = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags ReadIndex0Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 0);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NB6D1AF8AB3D70A75CC84F616E0640857511832765DEA24CB054A58ABAD051B55.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex1Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 1);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex2Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 2);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 3);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex4Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 4);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex5Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 5);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex6Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 6);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex7Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 7);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> ReadIndex8Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 8);
                if (__index == 0) return null;
                // Uses Parse_GreedyMutable for the list, so the list is built with the same
                // mutable option as this table.
                return FlatSharp.Compiler.Generated.N11D39CCBB070E73EF74CE0E9626FCF52DEEA82EA8417FF463652C1FACBB2F1D7.Helpers.Parse_GreedyMutable(buffer, offset + __index, remainingDepth, tableMetadata_7d0c2e51a4b84f3c9a6e1b58f2d3c904.ThumbnailComposites);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex9Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 9);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.GreedyMutable);
        }

        /// <summary>
        /// Holds the field context object that each reader's ReadIndex8Value passes to the vector
        /// helper.
        /// </summary>
        private static class tableMetadata_7d0c2e51a4b84f3c9a6e1b58f2d3c904
        {
            /// <summary>
            /// One static instance is passed on every read of the list, so no context object is
            /// created per get.
            /// </summary>
            public static readonly TableFieldContext ThumbnailComposites = new("FENVAVEL.Echo.DataModels.DiagnosticsOutput.ThumbnailComposites", false, false);
        }
    }
}
