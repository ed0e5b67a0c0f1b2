/*
 * Writes an EdgeOutStatus value into a span as a FlatBuffers table with 87 fields. It reserves a
 * worst-case block of 271 bytes from the serialization context and links that block from the
 * caller's position. Fields are laid out by falling alignment: 4-byte fields first, then 2-byte,
 * then 1-byte. A helper for each type writes each value, and the field's offset from the table
 * start goes into a vtable allocated on the stack. When every field is placed, the unused tail of
 * the reservation goes back to the context, the vtable header is filled in and passed to the
 * context, and the table's first word is set to point at the vtable. MThumbnailCompositesStatus,
 * the only field handled through a null check, gets just a 4-byte slot in the table, and its own
 * serialization runs last, after the table is final.
 */
#pragma warning disable // Source file: [0] @"..\..\DataModels\Compositor.DataModels\ICompositor.cs"

namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8 // ..\..\DataModels\Compositor.DataModels\ICompositor.cs
{
    internal static partial class Helpers
    {
        /// <summary>
        /// span is the whole output buffer, and offset is the position where a reference to this
        /// table must be written. context supplies AllocateSpace, Offset and FinishVTable, which
        /// track free space in span. Nothing is returned: the method's effects are the bytes
        /// written into span and the change to context.Offset.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, global::System.Span<byte> span, global::FENVAVEL.Echo.DataModels.EdgeOutStatus value, int offset, global::FlatSharp.Internal.SerializationContext context) where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            // This is a scratch vtable of 178 bytes: a 2-byte vtable size, a 2-byte inline table
            // length, then 87 two-byte field slots at bytes 4 through 176. The slot for field
            // index i sits at byte 4 + 2*i, so Flags (byte 4) is index 0 and Clkspilock (byte 176)
            // is index 86. Each of the 87 slots is written exactly once below.
            global::System.Span<byte> vtable = stackalloc byte[178];
            // 271 bytes is an upper bound for the inline table. The 4-byte vtable reference, 17
            // four-byte slots, 39 two-byte fields and 31 one-byte fields add up to 181, and the
            // other 90 leave room for padding. The returned position is where the table starts:
            // the vtable reference goes there, and every field offset below is measured from it.
            int tableEnd = context.AllocateSpace(271, 4);
            // This links the caller's slot at offset to the table before any field is written. The
            // order is harmless, because the allocation has already fixed the table's position.
            global::FlatSharp.Internal.SpanWriterExtensions.WriteUOffset<TSpanWriter>(spanWriter, span, offset, tableEnd);
            // Fields start after the first 4 bytes of the table, which are kept for the signed
            // vtable offset written at the end. current is the next free byte and only moves
            // forward.
            int current = tableEnd + 4;
            // The same value serves as the vtable's declared size and as the length of the slice
            // passed to FinishVTable, so the two always agree at 178.
            var vtableOffset = 178;
            // This holds the position of the field being written. Its distance from the table
            // start is what each vtable slot stores.
            int localStart;
            // The reference is read once, so the same object drives both the null check that
            // reserves its slot and the nested serialization after the vtable is finished.
            var thumbnails = value.MThumbnailCompositesStatus;

            // This pads current up to a multiple of 4. If the table start is on a 4-byte boundary,
            // current is already aligned here and the padding is zero. Example: tableEnd = 100
            // gives current = 104 with no padding, so this field takes bytes 104..107.
            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            // localStart is captured before current advances, so it names this field's first byte.
            localStart = current;
            current += 4;
            // The helper gets only span and the position inside the reserved block, not the
            // context, so this write takes no new space from the context.
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.APacketTimeBtwReadsMaxNs, localStart);
            // This records the field's offset from the table start in slot byte 174 (field index
            // 85). With tableEnd = 100 and localStart = 104, the slot holds 4. Every offset stays
            // under the 271-byte reservation, so the ushort cast cannot overflow.
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 174);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.APacketTimeBtwReadsNs, localStart);
            // Slots are not filled in index order: byte 172 follows 174, and a field's place in
            // the table follows its size group, not its index. A reader finds each field only
            // through its slot, so the blocks can be reordered as long as each block keeps its own
            // slot byte and the descending-size grouping is kept.
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 172);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.APacketTimeBtwWritesMaxNs, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 170);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.APacketTimeBtwWritesNs, localStart);
            // Each block takes the same four steps: pad, remember the start, advance by the field
            // size, then write the value and the slot. If a field's size changes in one step but
            // not the others, fields overlap or gaps open in the table.
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 168);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.AEstimatedLinkSkewInNs, localStart);
            // Every scalar field here is written unconditionally, zero values included, so none of
            // their slots is ever left at 0, the FlatBuffers marker for an absent field.
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 142);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.AFailsafeChOutPacketCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 126);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VReadFramesCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 112);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VWriteFrameCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 106);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VEstimatedLinkSkewInNs, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 82);

            // Defaulting to tableEnd makes the slot value 0 when there is no thumbnails object,
            // which marks the field as absent.
            int thumbnailsOffset = tableEnd;
            // Only a non-null reference takes 4 bytes in the table. A null one takes none, so that
            // table is 4 bytes shorter.
            if (thumbnails != null)
            {
                current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
                // The position is kept so the reference can be written after the vtable is done.
                // At this point the 4 bytes are reserved but not filled.
                thumbnailsOffset = current;
                current += 4;
            }
            // Example: with thumbnails present and tableEnd = 100, the nine 4-byte fields before
            // it fill 104..139. thumbnailsOffset is then 140 and slot byte 66 gets 40. With null,
            // slot 66 gets 0.
            spanWriter.WriteUShort(vtable, (ushort)(thumbnailsOffset - tableEnd), 66);

            // The remaining 4-byte fields follow the thumbnails slot. With a null reference they
            // all shift down by 4 bytes, so every later offset depends on that null check.
            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VUnpackerSeqNumErrorCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 60);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VUnpackerDroppedCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 58);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VUnpackerOutPacketCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 56);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VFailsafeChOutPacketCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 54);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            // VExactFrameRate and EExactFrameRate use a different helper namespace from the other
            // 4-byte fields but take the same 4-aligned 4 bytes. Changing either helper's width
            // would also require changing the increment here and the 271-byte reservation.
            global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VExactFrameRate, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 38);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.EClock, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 24);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 4);
            localStart = current;
            current += 4;
            global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.EExactFrameRate, localStart);
            // EExactFrameRate closes the 4-byte group. In the tableEnd = 100 example with
            // thumbnails present it fills 168..171, leaving current at 172, still 4-aligned.
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 16);

            // The 2-byte group starts here. All 4-byte fields end on a 4-byte boundary, so this
            // and the following 2-byte alignments add no padding. With tableEnd = 100 and
            // thumbnails present, this field sits at 172 and its slot gets 72.
            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ASeqNrOffset, localStart);
            // Slot byte 166 is field index 81, that is (166 - 4) / 2. Slot numbers in this group
            // come in mixed order, unrelated to where the fields sit in the table.
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 166);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.AWDResetCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 164);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ADroppedPacketCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 162);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.AAcceptedPacketCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 160);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.APacketPointerDifference, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 158);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.APacketCountActual, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 156);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ALink1LossOfLinkDetected, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 154);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ALink0LossOfLinkDetected, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 152);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ALink1MissingOrOutOfOrderPackets, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 150);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ALink0MissingOrOutOfOrderPackets, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 148);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ALink1LatePacketsDetected, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 146);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ALink0LatePacketsDetected, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 144);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.APktBufferSize, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 132);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VFrameRepeatBlankCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 122);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VReadOversizePacketsCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 120);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VWriteDroppedPacketsFrameCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 118);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VReadOversizeFramesCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 116);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VReadPartialFramesCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 114);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VWriteOversizeFramesCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 110);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            // Every 2-byte field uses one shared helper except Flags, which ends this group with
            // its own helper.
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VWritePartialFramesCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 108);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VExpectedFrameSizePacketCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 104);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VFrameReadSeqNumOutofOrderErrorCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 102);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VFrameWDResetSwitchStreamsCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 100);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VFrameSkipCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 98);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VFrameRepeatCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 96);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VLink1LossOfLinkDetected, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 94);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VLink0LossOfLinkDetected, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 92);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VLink1MissingOrOutOfOrderPackets, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 90);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VLink0MissingOrOutOfOrderPackets, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 88);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VLink1LatePacketsDetected, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 86);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VLink0LatePacketsDetected, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 84);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VPktBufferSize, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 72);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            // THeight and TWidth sit next to each other in the table because their blocks are
            // adjacent, even though their slots are 64 and 62.
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.THeight, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 64);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.TWidth, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 62);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VHeight, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 34);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VWidth, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 32);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.EHeight, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 12);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.EWidth, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 10);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 2);
            localStart = current;
            current += 2;
            // Flags takes slot byte 4, field index 0, yet it is the last of the 39 two-byte
            // fields. With tableEnd = 100 and thumbnails present, that group spans 172..249 and
            // Flags lands at 248, so slot 4 holds 148.
            global::FlatSharp.Compiler.Generated.NFAD7A79D3FEA2A163EDA89A7E345111B58A84A086F6DC1267D648797B1FF20B7.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.Flags, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 4);

            // The 1-byte group starts here, and a 1-byte alignment never needs padding. With
            // tableEnd = 100 and thumbnails present, Clkspilock lands at 250 and slot 176 gets
            // 150.
            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.Clkspilock, localStart);
            // Slot 176 is the highest slot, field index 86, which sets the vtable at 178 bytes.
            // Adding a field with a higher index would require enlarging both the stack buffer and
            // vtableOffset.
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 176);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ALink1IsAheadOfLink0, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 140);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            // 17 of the 31 one-byte fields, from Clkspilock through ChId, share this helper
            // namespace. The rest use helpers specific to their field type.
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ALinkSkewIsValid, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 138);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ALink0StreamDetected, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 136);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ALink1StreamDetected, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 134);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.AChEn, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 130);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.AChId, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 128);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VVideoForcedTimingCount, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 124);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VLink1IsAheadOfLink0, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 80);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VLinkSkewIsValid, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 78);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VLink0StreamDetected, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 76);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VLink1StreamDetected, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 74);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VChEn, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 70);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VChId, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 68);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ANumChannels, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 52);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ASampleMode, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 50);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            // APacketTime has a helper that no other field in this method uses.
            global::FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.APacketTime, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 48);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ASampleRate, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 46);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VInterlaceMode, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 44);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VChroma, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 42);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VColorspace, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 40);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.VDepth, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 36);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.EaNumChannels, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 30);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            // EaSampleMode, EaSampleRate, EInterlaceMode, EChroma, EColorspace and EDepth reuse
            // the helpers of their A- and V-prefixed counterparts, each taking exactly one byte.
            global::FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.EaSampleMode, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 28);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.EaSampleRate, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 26);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.EInterlaceMode, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 22);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.EChroma, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 20);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.EColorspace, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 18);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.EDepth, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 14);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            // EVideoMode, like APacketTime, has a helper used only once here.
            global::FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.EVideoMode, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 8);

            current += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(current, 1);
            localStart = current;
            current++;
            // ChId is the last inline field. With tableEnd = 100 and thumbnails present, the 31
            // one-byte fields span 250..280. ChId sits at 280, slot 6 gets 180, and current ends
            // at 281.
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, value.ChId, localStart);
            spanWriter.WriteUShort(vtable, (ushort)(localStart - tableEnd), 6);

            // length is the real inline size, including the leading 4-byte vtable reference. With
            // tableEnd = 100 it is 281 - 100 = 181 when thumbnails is present, or 177 when that
            // slot was skipped.
            int length = current - tableEnd;
            // This moves context.Offset back by the unused part of the 271-byte reservation: 90
            // bytes when length is 181, 94 when it is 177. The rewind relies on nothing between
            // the allocation and here having taken space from context: the scalar helpers receive
            // no context, and the thumbnails helper runs only afterwards.
            context.Offset = context.Offset - (271 - length);
            // Vtable header byte 0 holds the vtable's own size, 178.
            spanWriter.WriteUShort(vtable, (ushort)(vtableOffset), 0);
            // Header byte 2 holds the inline table length, so a reader knows how far the table
            // extends: 181 or 177 in the example. It must be set before the vtable is handed over.
            spanWriter.WriteUShort(vtable, (ushort)(length), 2);
            // The completed 178-byte vtable, header included, goes to the context along with span.
            // The position it returns is what the table's first word is computed from.
            int written = context.FinishVTable(span, vtable.Slice(0, vtableOffset));
            // The table's first 4 bytes get the table position minus the vtable position.
            // FlatBuffers readers subtract this signed value from the table position to reach the
            // vtable, so it is negative when the vtable lies after the table.
            spanWriter.WriteInt(span, tableEnd - written, tableEnd);
            // This is the same test as the reservation above. thumbnailsOffset moved off tableEnd
            // only when thumbnails was non-null, so a null reference writes nothing more.
            if (thumbnailsOffset != tableEnd)
            {
                // The thumbnails helper gets the reserved 4-byte position inside this table and
                // the context, so it can take new space for its own data. It runs last so that the
                // rewind of context.Offset above cannot give away any bytes it allocates.
                global::FlatSharp.Compiler.Generated.N42C7E9011134496D2A1925F071588C2CBBB3CFF7F299FE8258F26A2E1E8C2B2E.Helpers.Serialize<TSpanWriter>(spanWriter, span, thumbnails, thumbnailsOffset, context);
            }
        }
    }
}
