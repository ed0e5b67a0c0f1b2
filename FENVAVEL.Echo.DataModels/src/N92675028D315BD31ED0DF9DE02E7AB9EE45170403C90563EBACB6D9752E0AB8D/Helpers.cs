/*
 * Reads and writes the EdgeIn table in the FlatBuffers binary layout through the FlatSharp
 * library. Serialize reserves one block for the table body, writes each of the 24 fields at an
 * aligned position, records each field's position in a 52-byte vtable, gives back the unused tail
 * of the block and links the table to its vtable. Four Parse entry points resolve a uoffset to the
 * table start and pass it to one of four reader classes that subclass EdgeIn. The Lazy reader
 * reads the buffer on every get, the Progressive one reads each field once and caches it behind
 * mask bits, and the two greedy ones read every field in their constructor, one of them with
 * working setters. All readers share one lookup rule: a zero vtable offset means the field is
 * absent, and a fixed default or null is returned instead.
 */
namespace FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D {
    /// <summary>
    /// Static entry points for the EdgeIn table: one size bound, one writer and four parse
    /// functions, plus the nested reader classes and the field metadata. Callers choose a Parse_*
    /// variant to choose how and when field values are taken from the buffer.
    /// </summary>
    internal static class Helpers {
        /// <summary>
        /// Reports a fixed upper bound on the bytes Serialize may need for one EdgeIn. The argument
        /// is never inspected, so a value with Id and Name both null gets the same bound as a full
        /// one, even though Serialize later gives back the part of its reservation it did not use.
        /// </summary>
        internal static int GetMaxSize(
            FENVAVEL.Echo.DataModels.EdgeIn value)
        {
            // Constant result; no property of value is read, so this call does not throw on a null
            // value, unlike Serialize.
            return 162;
        }

        /// <summary>
        /// Writes value as a table: a uoffset at offset pointing to the table, the table body in a
        /// block reserved from context, and a vtable finished through context. value must not be
        /// null, because its properties are read before any check. Fields are laid out in falling
        /// alignment order (four-byte, then two-byte, then one-byte, then the Id and Name blocks),
        /// so no padding is needed once the block starts four-aligned; the vtable slot each field
        /// fills still follows its schema index, not its write order.
        /// </summary>
        internal static void Serialize<TSpanWriter>(
            TSpanWriter spanWriter,
            System.Span<byte> span,
            FENVAVEL.Echo.DataModels.EdgeIn value,
            int offset,
            FlatSharp.Internal.SerializationContext context) where TSpanWriter : ISpanWriter
        {
            // Reserves 106 bytes at a four-aligned position for the table body. originalOffset is
            // the table start, where the four-byte vtable link is written last. With every field
            // present the fields end 90 bytes past originalOffset, so the reservation always
            // covers the layout, and the surplus is returned near the end of the method.
            int originalOffset = context.AllocateSpace(106, 4);

            // uoffset to the indicated table
            FlatSharp.Internal.SpanWriterExtensions.WriteUOffset<TSpanWriter>(spanWriter, span, offset, originalOffset);
            // offsetLoc is the running write cursor for all fields below. It starts just past the
            // four bytes at the table start that are kept for the signed link to the vtable.
            int offsetLoc = originalOffset + 4;

            // vtable
            int vtableSize = 52;
            // 52 bytes are the four-byte vtable header (vtable length, then table length) plus one
            // two-byte slot for each of the 24 field indices, the slot for index i at byte 4 +
            // 2*i. All 26 ushorts are written before FinishVTable, so no byte of this stack buffer
            // reaches the output unwritten.
            System.Span<byte> vtableSpan = stackalloc byte[52];

            // get local copies so we hoist all field accesses to one for each field
            FENVAVEL.Echo.DataModels.EdgeInFlags localValue0 = value.Flags;
            // Id and Name are the only reference-typed fields here, and the only ones that can be
            // absent; their null checks further down decide whether they get bytes and a nonzero
            // vtable slot. Every other field is written even when it holds its default value.
            FENVAVEL.Echo.DataModels.Uuid localValue1 = value.Id;
            byte localValue2 = value.ChId;
            // Name is checked for null later, after the Id block, so when Id is null Name moves up
            // into the space Id would have used.
            FENVAVEL.Echo.DataModels.StringFixed32 localValue3 = value.Name;
            byte localValue4 = value.VChId;
            uint localValue5 = value.VMulticastIp;
            FENVAVEL.Echo.DataModels.VideoMode localValue6 = value.VVideoMode;
            FENVAVEL.Echo.DataModels.BitDepth localValue7 = value.VDepth;
            FENVAVEL.Echo.DataModels.Colorspace localValue8 = value.VColorspace;
            FENVAVEL.Echo.DataModels.Chroma localValue9 = value.VChroma;
            byte localValue10 = value.AChId;
            uint localValue11 = value.AMulticastIp;
            FENVAVEL.Echo.DataModels.SampleRate localValue12 = value.ASampleRate;
            FENVAVEL.Echo.DataModels.PacketTime localValue13 = value.APacketTime;
            FENVAVEL.Echo.DataModels.SampleMode localValue14 = value.ASampleMode;
            byte localValue15 = value.ANumChannels;
            byte localValue16 = value.DChId;
            uint localValue17 = value.DMulticastIp;
            byte localValue18 = value.TChId;
            uint localValue19 = value.TMulticastIp;
            ushort localValue20 = value.TWidth;
            ushort localValue21 = value.THeight;
            byte localValue22 = value.KChId;
            ushort localValue23 = value.KPort;

            // Write TMulticastIp
            
            int scopedLocValue19 = originalOffset;

            // Four-byte fields go first. offsetLoc is originalOffset+4 here, so when
            // originalOffset is four-aligned no padding is added and TMulticastIp lands at
            // originalOffset+4.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 4);

            // The field's absolute position is saved before the cursor moves, because both the
            // value write and the vtable entry below need it.
            scopedLocValue19 = offsetLoc;
            offsetLoc += 4;

            // The same helper writes all four uint fields. It gets the absolute position and
            // leaves offsetLoc alone, so all cursor bookkeeping stays in this method.
            FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue19, scopedLocValue19);

            // Slot 42 is 4 + 2*19, the vtable slot of field index 19. The stored number is
            // relative to the table start: with the table at 100 and the field at 104 it stores 4.
            // The cast to ushort keeps the value whole, since no field here lies more than 90
            // bytes past originalOffset.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue19 - originalOffset), 42);



            // Write DMulticastIp
            
            int scopedLocValue17 = originalOffset;

            // Second four-byte field; after TMulticastIp the cursor is at originalOffset+8, still
            // four-aligned, so DMulticastIp sits at +8 with no gap.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 4);

            scopedLocValue17 = offsetLoc;
            offsetLoc += 4;

            FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue17, scopedLocValue17);

            // Index 17 maps to slot 4 + 2*17 = 38; the entry holds 8 when the table start is
            // four-aligned.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue17 - originalOffset), 38);



            // Write AMulticastIp
            
            int scopedLocValue11 = originalOffset;

            // AMulticastIp follows at originalOffset+12, again needing no padding because every
            // earlier field was a whole four bytes.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 4);

            scopedLocValue11 = offsetLoc;
            offsetLoc += 4;

            FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue11, scopedLocValue11);

            // Slot 26 serves field index 11; the relative offset written is 12 in the aligned
            // case.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue11 - originalOffset), 26);



            // Write VMulticastIp
            
            int scopedLocValue5 = originalOffset;

            // Last four-byte field: VMulticastIp takes originalOffset+16 through +19 and leaves
            // the cursor at +20.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 4);

            scopedLocValue5 = offsetLoc;
            offsetLoc += 4;

            FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue5, scopedLocValue5);

            // Slot 14 is index 5's entry; ReadIndex5Value in each reader class looks up this slot
            // to find the value again.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue5 - originalOffset), 14);



            // Write KPort
            
            int scopedLocValue23 = originalOffset;

            // The two-byte group starts at originalOffset+20, which is even, so none of the four
            // two-byte fields needs padding either.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 2);

            scopedLocValue23 = offsetLoc;
            offsetLoc += 2;

            // A separate helper handles ushort values; KPort uses it here, and THeight and TWidth
            // use it below.
            FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue23, scopedLocValue23);

            // KPort is index 23, the last field, so its entry lands in the final slot, bytes 50
            // and 51 of the 52-byte vtable. The value stored is 20 in the aligned case.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue23 - originalOffset), 50);



            // Write THeight
            
            int scopedLocValue21 = originalOffset;

            // THeight follows at originalOffset+22, two bytes after KPort.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 2);

            scopedLocValue21 = offsetLoc;
            offsetLoc += 2;

            FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue21, scopedLocValue21);

            // Index 21 maps to slot 46.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue21 - originalOffset), 46);



            // Write TWidth
            
            int scopedLocValue20 = originalOffset;

            // TWidth occupies originalOffset+24 and +25.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 2);

            scopedLocValue20 = offsetLoc;
            offsetLoc += 2;

            FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue20, scopedLocValue20);

            // Slot 44 is index 20's entry. TWidth is written after THeight yet comes before it in
            // the vtable; readers find each field through its slot, so write order does not matter
            // to them.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue20 - originalOffset), 44);



            // Write Flags
            
            int scopedLocValue0 = originalOffset;

            // Flags takes two bytes with two-byte alignment, so it joins this group at
            // originalOffset+26 instead of the one-byte group; the cursor leaves this group at
            // +28.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 2);

            scopedLocValue0 = offsetLoc;
            offsetLoc += 2;

            // Flags has its own helper, the same type whose Parse reads index 0 in every reader
            // class further down.
            FlatSharp.Compiler.Generated.N6185E7A36D9D0AD1B67B6AC8E9C8054A38672870BD133B21E018907D41566639.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue0, scopedLocValue0);

            // Index 0 maps to slot 4, the first field slot right after the two header ushorts.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue0 - originalOffset), 4);



            // Write KChId
            
            int scopedLocValue22 = originalOffset;

            // The one-byte group starts here. A one-byte alignment is met by any position, so
            // KChId takes originalOffset+28 and the 14 one-byte fields that follow fill +28
            // through +41.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue22 = offsetLoc;
            offsetLoc += 1;

            // The byte helper serves every plain byte field: KChId, TChId, DChId, ANumChannels,
            // AChId, VChId and ChId.
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue22, scopedLocValue22);

            // Slot 48 is index 22's entry; 28 is stored in the aligned case.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue22 - originalOffset), 48);



            // Write TChId
            
            int scopedLocValue18 = originalOffset;

            // TChId sits at originalOffset+29.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue18 = offsetLoc;
            offsetLoc += 1;

            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue18, scopedLocValue18);

            // Index 18 writes slot 40 with the value 29 in the aligned case.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue18 - originalOffset), 40);



            // Write DChId
            
            int scopedLocValue16 = originalOffset;

            // DChId sits at originalOffset+30.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue16 = offsetLoc;
            offsetLoc += 1;

            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue16, scopedLocValue16);

            // Slot 36 is index 16's entry.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue16 - originalOffset), 36);



            // Write ANumChannels
            
            int scopedLocValue15 = originalOffset;

            // ANumChannels sits at originalOffset+31.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue15 = offsetLoc;
            offsetLoc += 1;

            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue15, scopedLocValue15);

            // Index 15 fills slot 34.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue15 - originalOffset), 34);



            // Write ASampleMode
            
            int scopedLocValue14 = originalOffset;

            // ASampleMode sits at originalOffset+32. Like the other enum fields below, it takes a
            // single byte, as the cursor advance of 1 shows.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue14 = offsetLoc;
            offsetLoc += 1;

            // Each enum type has its own helper; this one is the same type whose Parse reads index
            // 14 back.
            FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue14, scopedLocValue14);

            // Slot 32 is index 14's entry.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue14 - originalOffset), 32);



            // Write APacketTime
            
            int scopedLocValue13 = originalOffset;

            // APacketTime sits at originalOffset+33.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue13 = offsetLoc;
            offsetLoc += 1;

            FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue13, scopedLocValue13);

            // Index 13 fills slot 30.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue13 - originalOffset), 30);



            // Write ASampleRate
            
            int scopedLocValue12 = originalOffset;

            // ASampleRate sits at originalOffset+34.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue12 = offsetLoc;
            offsetLoc += 1;

            FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue12, scopedLocValue12);

            // Slot 28 is index 12's entry.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue12 - originalOffset), 28);



            // Write AChId
            
            int scopedLocValue10 = originalOffset;

            // AChId sits at originalOffset+35.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue10 = offsetLoc;
            offsetLoc += 1;

            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue10, scopedLocValue10);

            // Index 10 fills slot 24.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue10 - originalOffset), 24);



            // Write VChroma
            
            int scopedLocValue9 = originalOffset;

            // VChroma sits at originalOffset+36.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue9 = offsetLoc;
            offsetLoc += 1;

            FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue9, scopedLocValue9);

            // Slot 22 is index 9's entry.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue9 - originalOffset), 22);



            // Write VColorspace
            
            int scopedLocValue8 = originalOffset;

            // VColorspace sits at originalOffset+37.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue8 = offsetLoc;
            offsetLoc += 1;

            FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue8, scopedLocValue8);

            // Index 8 fills slot 20.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue8 - originalOffset), 20);



            // Write VDepth
            
            int scopedLocValue7 = originalOffset;

            // VDepth sits at originalOffset+38.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue7 = offsetLoc;
            offsetLoc += 1;

            FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue7, scopedLocValue7);

            // Slot 18 is index 7's entry.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue7 - originalOffset), 18);



            // Write VVideoMode
            
            int scopedLocValue6 = originalOffset;

            // VVideoMode sits at originalOffset+39.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue6 = offsetLoc;
            offsetLoc += 1;

            FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue6, scopedLocValue6);

            // Index 6 fills slot 16.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue6 - originalOffset), 16);



            // Write VChId
            
            int scopedLocValue4 = originalOffset;

            // VChId sits at originalOffset+40.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue4 = offsetLoc;
            offsetLoc += 1;

            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue4, scopedLocValue4);

            // Slot 12 is index 4's entry.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue4 - originalOffset), 12);



            // Write ChId
            
            int scopedLocValue2 = originalOffset;

            // ChId is the last scalar, at originalOffset+41; afterwards the cursor stands at +42.
            offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

            scopedLocValue2 = offsetLoc;
            offsetLoc += 1;

            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue2, scopedLocValue2);

            // Index 2 fills slot 8. At this point all 22 scalar slots hold nonzero offsets; only
            // the slots for Id and Name remain.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue2 - originalOffset), 8);



            // Write Id
            int scopedLocValue1 = originalOffset;


            // A null Id writes no bytes and leaves scopedLocValue1 equal to originalOffset, so its
            // slot gets 0, which every reader treats as absent and turns back into null.
            if (localValue1 is not null)
            {
                // Id is placed right after the scalars, at originalOffset+42 in the aligned case,
                // with no padding since its alignment is 1.
                offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

                scopedLocValue1 = offsetLoc;
                // The Id block is a fixed 16 bytes, so it spans +42 to +57 and the cursor moves to
                // +58.
                offsetLoc += 16;

                // This helper writes the 16 bytes at scopedLocValue1; its type's Parse_* methods
                // are the ones the readers use for index 1.
                FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue1, scopedLocValue1);
            }

            // Slot 6 serves index 1 and is written in both branches: 42 when Id is present, 0 when
            // it is null.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue1 - originalOffset), 6);



            // Write Name
            int scopedLocValue3 = originalOffset;


            // Name follows the same absent-means-zero rule as Id. When Id was null the cursor is
            // still at +42, so Name starts there.
            if (localValue3 is not null)
            {
                offsetLoc += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(offsetLoc, 1);

                scopedLocValue3 = offsetLoc;
                // Name is a fixed 32-byte block. With both blocks present the cursor ends at
                // originalOffset+90; with Id null and Name present it ends at +74; with both null
                // it stays at +42.
                offsetLoc += 32;

                // Written at scopedLocValue3; the readers parse it back for index 3 through the
                // Parse_* methods of this same helper type.
                FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Serialize<TSpanWriter>(spanWriter, span, localValue3, scopedLocValue3);
            }

            // Index 3's slot, 10, holds 58 when both blocks exist, 42 when only Name exists, and 0
            // when Name is null.
            spanWriter.WriteUShort(vtableSpan, (ushort)(scopedLocValue3 - originalOffset), 10);

            // Update the non-inline size
            int nonInlineSize = offsetLoc - originalOffset;
            // Rewinds context.Offset by the unused tail of the 106-byte reservation. All fields
            // present gives nonInlineSize 90 and returns 16 bytes; Id null with Name present gives
            // 74 and returns 32; both null gives 42 and returns 64. The subtraction moves the
            // shared context offset, so it lines up with this table only while the reservation is
            // still the latest space taken from context.
            context.Offset -= (106 - nonInlineSize);

            // Write the vtable
            spanWriter.WriteUShort(vtableSpan, (ushort)vtableSize, 0);
            // The header's second ushort holds the table length, from its start to the end of the
            // last field (42 to 90 here); the first ushort, just written, holds the vtable's own
            // length of 52.
            spanWriter.WriteUShort(vtableSpan, (ushort)nonInlineSize, 2);

            // FinishVTable gets the finished 52 bytes and returns the position in span where the
            // vtable ends up. The table has to be fully laid out first, because the slots hold
            // offsets into it.
            int vtableAddress = context.FinishVTable(span, vtableSpan.Slice(0, 52));
            // The four bytes reserved at the table start receive the signed distance from table to
            // vtable. With the table at 200 and the vtable at 300 it stores -100, and a reader
            // finds the vtable at 200 - (-100) = 300.
            spanWriter.WriteInt(span, originalOffset - vtableAddress, originalOffset);
        }

        /// <summary>
        /// Builds a Lazy reader. offset points at a uoffset, not at the table: the table start is
        /// offset plus the unsigned value stored there, so offset 8 holding 16 gives a table at 24.
        /// remainingDepth is passed on unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth)
            where TInputBuffer : IInputBuffer
        {
            // Construction decodes only the vtable; field bytes are read later, on each property
            // get.
            return new Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>(
                buffer,
                offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset<TInputBuffer>(buffer, offset),
                remainingDepth);
        }

        /// <summary>
        /// Same uoffset resolution as Parse_Lazy, producing the reader that loads each field on
        /// first use and keeps the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth)
            where TInputBuffer : IInputBuffer
        {
            // Only the vtable is decoded now; each field is parsed on its first get.
            return new Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>(
                buffer,
                offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset<TInputBuffer>(buffer, offset),
                remainingDepth);
        }

        /// <summary>
        /// Resolves the table and returns a reader whose constructor parses all 24 fields before
        /// returning; the object keeps no reference to the buffer afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth)
            where TInputBuffer : IInputBuffer
        {
            // Any parse failure for any field shows up during this call, not at a later property
            // get.
            return new Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>(
                buffer,
                offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset<TInputBuffer>(buffer, offset),
                remainingDepth);
        }

        /// <summary>
        /// Like Parse_Greedy, but the resulting object accepts property assignments, which change
        /// only the object's own fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth)
            where TInputBuffer : IInputBuffer
        {
            // The table start passed here is the resolved one, offset plus the stored uoffset,
            // just as in the other three variants.
            return new Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>(
                buffer,
                offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset<TInputBuffer>(buffer, offset),
                remainingDepth);
        }

        /// <summary>
        /// EdgeIn view over a buffer that reads a field from the buffer each time its getter runs
        /// and stores no field values. It holds the buffer, the table start, the depth value and
        /// the decoded vtable; because nothing is copied, changes to the buffer bytes show up in
        /// later gets.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy EdgeIn")]
        internal sealed class tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeIn, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Buffer kept for the object's lifetime; every property get and the InputBuffer member
            /// use it.
            /// </summary>
            private TInputBuffer __buffer;
            /// <summary>
            /// Absolute table start, already past the uoffset that Parse_Lazy resolved.
            /// </summary>
            private int __offset;
            /// <summary>
            /// Depth value passed unchanged to every nested Parse call.
            /// </summary>
            private short __remainingDepth;
            /// <summary>
            /// Vtable decoded once in the constructor and reused by each ReadIndex call to map a
            /// field index to its offset.
            /// </summary>
            private FlatSharp.Internal.VTableGeneric __vtable;

#pragma warning disable CS8618
/// <summary>
/// Stores the inputs, decodes the vtable at offset once and then runs OnFlatSharpDeserialized; no
/// field is read here. The base constructor gets the static Lazy context. SetsRequiredMembers lets
/// callers use this constructor without an object initializer, since values come from the buffer.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_eacade5bed5f475c918c17394c1206cb_Lazy(
                TInputBuffer buffer,
                int offset,
                short remainingDepth)
                : base(__CtorContext)
            {
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                // Create fills __vtable through its out parameter, so the field is set before any
                // getter can run.
                FlatSharp.Internal.VTableGeneric.Create<TInputBuffer>(buffer, offset, out __vtable);
// The hook runs last, after the vtable is ready, so any property read made through this object
// from then on can resolve through the buffer.
OnFlatSharpDeserialized(__CtorContext);
            }
#pragma warning restore CS8618

            /// <summary>
            /// Reports EdgeIn itself rather than this reader class, so callers inspecting the
            /// object see the schema type.
            /// </summary>
            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.EdgeIn);

            /// <summary>
            /// Returns the single static Lazy context shared by every instance of this class.
            /// </summary>
            FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>
            /// Exposes the kept buffer; both greedy readers return null here because they keep
            /// none.
            /// </summary>
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => __buffer;

            /// <summary>
            /// True here and in the Progressive reader, the two classes that keep their buffer;
            /// both greedy readers report false.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;


            /// <summary>
            /// Each get calls ReadIndex0Value afresh. Nothing is cached, so repeated reads repeat
            /// the vtable lookup and the parse.
            /// </summary>
            public override FENVAVEL.Echo.DataModels.EdgeInFlags Flags
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth);
                // Assignments store nothing; they go to FSThrow.NotMutable, as every setter in
                // this class does.
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            /// <summary>
            /// A new Parse_Lazy call runs on each get, so two reads of Id do not reuse an earlier
            /// result held by this object; an absent Id reads as null each time.
            /// </summary>
            public override FENVAVEL.Echo.DataModels.Uuid Id
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex1Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte ChId
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex2Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            /// <summary>
            /// Name behaves like Id: it is parsed on each get and is null whenever its slot is
            /// zero.
            /// </summary>
            public override FENVAVEL.Echo.DataModels.StringFixed32 Name
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex3Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte VChId
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex4Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            /// <summary>
            /// The four-byte value is read straight from the table on every access; 0 when the slot
            /// is absent.
            /// </summary>
            public override uint VMulticastIp
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex5Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex6Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex7Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex8Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex9Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte AChId
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex10Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override uint AMulticastIp
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex11Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex12Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex13Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex14Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte ANumChannels
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex15Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte DChId
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex16Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override uint DMulticastIp
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex17Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte TChId
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex18Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override uint TMulticastIp
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex19Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override ushort TWidth
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex20Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override ushort THeight
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex21Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte KChId
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex22Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            /// <summary>
            /// KPort is the last index, 23; it reads as 0 when the vtable holds no offset for it.
            /// </summary>
            public override ushort KPort
            {
                get => Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Lazy<TInputBuffer>.ReadIndex23Value(__buffer, __offset, __vtable, __remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            /// <summary>
            /// The read pattern shared by every field: ask the vtable for this index's offset,
            /// return the default when it is 0, otherwise parse at table start plus that offset. A
            /// table at 24 whose slot for index 0 holds 26 reads Flags from 50. Serialize above
            /// always fills this slot, so the default applies only to buffers that carry no offset
            /// for it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.EdgeInFlags ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 0);
                // None is what an absent Flags field reads as.
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.EdgeInFlags.None;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.EdgeInFlags tmp = FlatSharp.Compiler.Generated.N6185E7A36D9D0AD1B67B6AC8E9C8054A38672870BD133B21E018907D41566639.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// Index 1 returns null when absent. Otherwise the Id block at table start plus its
            /// offset goes to the Lazy variant of its parser, matching this reader's mode.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.Uuid ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 1);
                if (vtableOffset == 0) return null;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.Uuid tmp = FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Lazy<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// Plain byte fields read as 0 when absent. Every index has its own copy of this
            /// method; only the index, the default and the parser differ.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 2);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// Name uses the same null-when-absent rule and the Lazy parser of its own type.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.StringFixed32 ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 3);
                if (vtableOffset == 0) return null;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.StringFixed32 tmp = FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Parse_Lazy<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 4);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// The four-byte fields fall back to 0U; the helper type called is the same one
            /// Serialize uses for them.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 5);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// VideoMode falls back to UNKNOWN when index 6 has no offset.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.VideoMode ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 6);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.VideoMode tmp = FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// An absent VDepth reads as BitDepth.Unknown.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.BitDepth ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 7);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.BitDepth.Unknown;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.BitDepth tmp = FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.Colorspace ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 8);
                // Colorspace falls back to RGB rather than an unknown member, so an absent field
                // and an explicit RGB read back the same.
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.Colorspace.RGB;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.Colorspace tmp = FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.Chroma ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 9);
                // An absent Chroma reads as Ss444, which likewise cannot be told apart from a
                // stored Ss444.
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.Chroma.Ss444;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.Chroma tmp = FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 10);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 11);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// SampleRate falls back to Unknown when index 12 has no offset.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.SampleRate ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 12);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.SampleRate.Unknown;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.SampleRate tmp = FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.PacketTime ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 13);
                // PacketTime's default is Us125, so an absent field and a stored Us125 read the
                // same.
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.PacketTime.Us125;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.PacketTime tmp = FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.SampleMode ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 14);
                // SampleMode falls back to Unknown.
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.SampleMode.Unknown;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.SampleMode tmp = FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 15);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 16);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 17);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 18);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 19);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// The two-byte fields read as 0 when absent.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 20);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                ushort tmp = FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 21);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                ushort tmp = FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 22);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// Index 23 is the highest one looked up, matching the 24 slots Serialize writes.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 23);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                ushort tmp = FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// One static context per reader class, created with the Lazy option. It is passed to
            /// the base constructor and returned as DeserializationContext, so every instance
            /// shares it.
            /// </summary>
            static private readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Lazy);
        }



        /// <summary>
        /// EdgeIn view that reads a field from the buffer on its first get and returns the stored
        /// copy after that. Three mask bytes hold one loaded bit per field: index i uses bit i % 8
        /// of mask i / 8, so index 13 is bit 5 (value 32) of __mask1. Fields already loaded do not
        /// see later changes to the buffer.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive EdgeIn")]
        internal sealed class tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeIn, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Buffer kept for first-time reads and for the InputBuffer member.
            /// </summary>
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private FlatSharp.Internal.VTableGeneric __vtable;
            /// <summary>
            /// Loaded bits for indices 0 to 7. All start clear, so the first get of each field
            /// reads the buffer.
            /// </summary>
            private byte __mask0;
            /// <summary>
            /// Cached values; each one is meaningful only once its mask bit is set.
            /// </summary>
            private FENVAVEL.Echo.DataModels.EdgeInFlags __index0Value;
            private FENVAVEL.Echo.DataModels.Uuid __index1Value;
            private byte __index2Value;
            private FENVAVEL.Echo.DataModels.StringFixed32 __index3Value;
            private byte __index4Value;
            private uint __index5Value;
            private FENVAVEL.Echo.DataModels.VideoMode __index6Value;
            private FENVAVEL.Echo.DataModels.BitDepth __index7Value;
            /// <summary>
            /// Loaded bits for indices 8 to 15.
            /// </summary>
            private byte __mask1;
            private FENVAVEL.Echo.DataModels.Colorspace __index8Value;
            private FENVAVEL.Echo.DataModels.Chroma __index9Value;
            private byte __index10Value;
            private uint __index11Value;
            private FENVAVEL.Echo.DataModels.SampleRate __index12Value;
            private FENVAVEL.Echo.DataModels.PacketTime __index13Value;
            private FENVAVEL.Echo.DataModels.SampleMode __index14Value;
            private byte __index15Value;
            /// <summary>
            /// Loaded bits for indices 16 to 23; 24 fields need exactly three mask bytes.
            /// </summary>
            private byte __mask2;
            private byte __index16Value;
            private uint __index17Value;
            private byte __index18Value;
            private uint __index19Value;
            private ushort __index20Value;
            private ushort __index21Value;
            private byte __index22Value;
            private ushort __index23Value;

#pragma warning disable CS8618
/// <summary>
/// Same setup as the Lazy reader: store the inputs, decode the vtable, run the hook. All masks stay
/// zero, so every field is still unread when construction ends.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_eacade5bed5f475c918c17394c1206cb_Progressive(
                TInputBuffer buffer,
                int offset,
                short remainingDepth)
                : base(__CtorContext)
            {
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                FlatSharp.Internal.VTableGeneric.Create<TInputBuffer>(buffer, offset, out __vtable);
// The hook runs with all mask bits clear; any property it reads is loaded and cached right then.
OnFlatSharpDeserialized(__CtorContext);
            }
#pragma warning restore CS8618

            /// <summary>
            /// Reports EdgeIn as the table type, as the other readers do.
            /// </summary>
            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.EdgeIn);

            FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => __buffer;

            /// <summary>
            /// True, as for the Lazy reader; this object still holds the buffer it reads from.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;


            /// <summary>
            /// Loads index 0 once and afterwards serves the cached value.
            /// </summary>
            public override FENVAVEL.Echo.DataModels.EdgeInFlags Flags
            {
                get
                {
                    // Bit 1 of __mask0 is index 0's loaded flag; clear means Flags has not been
                    // read from the buffer yet.
                    if ((__mask0 & 1) == 0)
                    {
                        // The value is stored before its bit is set, so a read that throws leaves
                        // the bit clear and the next get tries again.
                        __index0Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth);
                        // CombineMask records the field as loaded; from then on the check above
                        // skips straight to the return.
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 1);
                    }

                    return __index0Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            /// <summary>
            /// An absent Id caches null: the bit is set either way, so a missing Id is looked up
            /// only once, not on every get.
            /// </summary>
            public override FENVAVEL.Echo.DataModels.Uuid Id
            {
                get
                {
                    // Bit 2 of __mask0 belongs to index 1.
                    if ((__mask0 & 2) == 0)
                    {
                        __index1Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex1Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 2);
                    }

                    return __index1Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte ChId
            {
                get
                {
                    if ((__mask0 & 4) == 0)
                    {
                        __index2Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex2Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 4);
                    }

                    return __index2Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.StringFixed32 Name
            {
                get
                {
                    // Bit 8 of __mask0 belongs to index 3, Name.
                    if ((__mask0 & 8) == 0)
                    {
                        __index3Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex3Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 8);
                    }

                    return __index3Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte VChId
            {
                get
                {
                    if ((__mask0 & 16) == 0)
                    {
                        __index4Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex4Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 16);
                    }

                    return __index4Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override uint VMulticastIp
            {
                get
                {
                    // Bit 32 of __mask0 marks index 5 as loaded.
                    if ((__mask0 & 32) == 0)
                    {
                        __index5Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex5Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 32);
                    }

                    return __index5Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                get
                {
                    if ((__mask0 & 64) == 0)
                    {
                        __index6Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex6Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 64);
                    }

                    return __index6Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get
                {
                    // Bit 128 is the top bit of __mask0, index 7, the last field that byte covers.
                    if ((__mask0 & 128) == 0)
                    {
                        __index7Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex7Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 128);
                    }

                    return __index7Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get
                {
                    // Index 8 starts the second mask byte at its lowest bit, value 1.
                    if ((__mask1 & 1) == 0)
                    {
                        __index8Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex8Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 1);
                    }

                    return __index8Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get
                {
                    if ((__mask1 & 2) == 0)
                    {
                        __index9Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex9Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 2);
                    }

                    return __index9Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte AChId
            {
                get
                {
                    if ((__mask1 & 4) == 0)
                    {
                        __index10Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex10Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 4);
                    }

                    return __index10Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override uint AMulticastIp
            {
                get
                {
                    // Index 11: 11 / 8 = 1 selects __mask1, and 11 % 8 = 3 gives bit value 8.
                    if ((__mask1 & 8) == 0)
                    {
                        __index11Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex11Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 8);
                    }

                    return __index11Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get
                {
                    if ((__mask1 & 16) == 0)
                    {
                        __index12Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex12Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 16);
                    }

                    return __index12Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get
                {
                    // Index 13: 13 / 8 = 1 selects __mask1, and 13 % 8 = 5 gives bit value 32.
                    if ((__mask1 & 32) == 0)
                    {
                        __index13Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex13Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 32);
                    }

                    return __index13Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get
                {
                    if ((__mask1 & 64) == 0)
                    {
                        __index14Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex14Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 64);
                    }

                    return __index14Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte ANumChannels
            {
                get
                {
                    // Index 15 takes the top bit of __mask1, value 128.
                    if ((__mask1 & 128) == 0)
                    {
                        __index15Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex15Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 128);
                    }

                    return __index15Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte DChId
            {
                get
                {
                    // Index 16 starts __mask2 at bit value 1.
                    if ((__mask2 & 1) == 0)
                    {
                        __index16Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex16Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 1);
                    }

                    return __index16Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override uint DMulticastIp
            {
                get
                {
                    if ((__mask2 & 2) == 0)
                    {
                        __index17Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex17Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 2);
                    }

                    return __index17Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte TChId
            {
                get
                {
                    if ((__mask2 & 4) == 0)
                    {
                        __index18Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex18Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 4);
                    }

                    return __index18Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override uint TMulticastIp
            {
                get
                {
                    // Index 19: 19 / 8 = 2 selects __mask2, and 19 % 8 = 3 gives bit value 8.
                    if ((__mask2 & 8) == 0)
                    {
                        __index19Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex19Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 8);
                    }

                    return __index19Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override ushort TWidth
            {
                get
                {
                    if ((__mask2 & 16) == 0)
                    {
                        __index20Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex20Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 16);
                    }

                    return __index20Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override ushort THeight
            {
                get
                {
                    if ((__mask2 & 32) == 0)
                    {
                        __index21Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex21Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 32);
                    }

                    return __index21Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte KChId
            {
                get
                {
                    if ((__mask2 & 64) == 0)
                    {
                        __index22Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex22Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 64);
                    }

                    return __index22Value;
                }
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override ushort KPort
            {
                get
                {
                    // Index 23 uses the top bit of __mask2, value 128, the last of the 24 loaded
                    // flags.
                    if ((__mask2 & 128) == 0)
                    {
                        __index23Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Progressive<TInputBuffer>.ReadIndex23Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 128);
                    }

                    return __index23Value;
                }
                // Setters store nothing and do not touch the masks; only getters fill the cache.
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            /// <summary>
            /// Same lookup as in the Lazy reader; for a given instance it runs at most once per
            /// successful get, because the getter caches the result.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.EdgeInFlags ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 0);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.EdgeInFlags.None;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.EdgeInFlags tmp = FlatSharp.Compiler.Generated.N6185E7A36D9D0AD1B67B6AC8E9C8054A38672870BD133B21E018907D41566639.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.Uuid ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 1);
                if (vtableOffset == 0) return null;

                int tmpOffset = offset + vtableOffset;
                // The Progressive variant of the nested parser is used for Id, matching this
                // reader's mode.
                FENVAVEL.Echo.DataModels.Uuid tmp = FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Progressive<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 2);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.StringFixed32 ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 3);
                if (vtableOffset == 0) return null;

                int tmpOffset = offset + vtableOffset;
                // Name likewise goes through the Progressive parser of its own type, and only
                // after a nonzero slot.
                FENVAVEL.Echo.DataModels.StringFixed32 tmp = FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Parse_Progressive<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 4);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 5);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.VideoMode ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 6);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.VideoMode tmp = FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.BitDepth ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 7);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.BitDepth.Unknown;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.BitDepth tmp = FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.Colorspace ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 8);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.Colorspace.RGB;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.Colorspace tmp = FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.Chroma ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 9);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.Chroma.Ss444;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.Chroma tmp = FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 10);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 11);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.SampleRate ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 12);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.SampleRate.Unknown;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.SampleRate tmp = FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.PacketTime ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 13);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.PacketTime.Us125;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.PacketTime tmp = FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.SampleMode ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 14);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.SampleMode.Unknown;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.SampleMode tmp = FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 15);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 16);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 17);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 18);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 19);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 20);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                ushort tmp = FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 21);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                ushort tmp = FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 22);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 23);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                ushort tmp = FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// Static context created with the Progressive option and shared by every instance of
            /// this class.
            /// </summary>
            static private readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Progressive);
        }



        /// <summary>
        /// EdgeIn copy filled entirely in the constructor: every field is parsed from the buffer
        /// once, in index order, and the buffer is not kept. Gets return the stored fields, later
        /// buffer changes do not affect the object, and setters store nothing.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy EdgeIn")]
        internal sealed class tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeIn, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Plain storage for all 24 fields; no mask is needed because the constructor fills
            /// every one.
            /// </summary>
            private FENVAVEL.Echo.DataModels.EdgeInFlags __index0Value;
            private FENVAVEL.Echo.DataModels.Uuid __index1Value;
            private byte __index2Value;
            private FENVAVEL.Echo.DataModels.StringFixed32 __index3Value;
            private byte __index4Value;
            private uint __index5Value;
            private FENVAVEL.Echo.DataModels.VideoMode __index6Value;
            private FENVAVEL.Echo.DataModels.BitDepth __index7Value;
            private FENVAVEL.Echo.DataModels.Colorspace __index8Value;
            private FENVAVEL.Echo.DataModels.Chroma __index9Value;
            private byte __index10Value;
            private uint __index11Value;
            private FENVAVEL.Echo.DataModels.SampleRate __index12Value;
            private FENVAVEL.Echo.DataModels.PacketTime __index13Value;
            private FENVAVEL.Echo.DataModels.SampleMode __index14Value;
            private byte __index15Value;
            private byte __index16Value;
            private uint __index17Value;
            private byte __index18Value;
            private uint __index19Value;
            private ushort __index20Value;
            private ushort __index21Value;
            private byte __index22Value;
            private ushort __index23Value;

#pragma warning disable CS8618
/// <summary>
/// Decodes the vtable into a local, calls all 24 ReadIndex methods in index order and then runs the
/// hook. All parsing cost is paid here, and any parse failure comes out of this constructor rather
/// than out of a later get.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_eacade5bed5f475c918c17394c1206cb_Greedy(
                TInputBuffer buffer,
                int offset,
                short remainingDepth)
                : base(__CtorContext)
            {
                // The vtable lives only in this local; nothing in the object holds it after
                // construction.
                FlatSharp.Internal.VTableGeneric vtable;
                FlatSharp.Internal.VTableGeneric.Create<TInputBuffer>(buffer, offset, out vtable);
                // Every field is assigned, absent ones included; those receive the defaults their
                // ReadIndex method returns.
                __index0Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                // A missing Id stores null; a present one is parsed with the Greedy variant of its
                // parser.
                __index1Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                __index2Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                __index3Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex3Value(buffer, offset, vtable, remainingDepth);
                __index4Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex4Value(buffer, offset, vtable, remainingDepth);
                __index5Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex5Value(buffer, offset, vtable, remainingDepth);
                __index6Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex6Value(buffer, offset, vtable, remainingDepth);
                __index7Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex7Value(buffer, offset, vtable, remainingDepth);
                __index8Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex8Value(buffer, offset, vtable, remainingDepth);
                __index9Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex9Value(buffer, offset, vtable, remainingDepth);
                __index10Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex10Value(buffer, offset, vtable, remainingDepth);
                __index11Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex11Value(buffer, offset, vtable, remainingDepth);
                __index12Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex12Value(buffer, offset, vtable, remainingDepth);
                __index13Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex13Value(buffer, offset, vtable, remainingDepth);
                __index14Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex14Value(buffer, offset, vtable, remainingDepth);
                __index15Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex15Value(buffer, offset, vtable, remainingDepth);
                __index16Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex16Value(buffer, offset, vtable, remainingDepth);
                __index17Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex17Value(buffer, offset, vtable, remainingDepth);
                __index18Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex18Value(buffer, offset, vtable, remainingDepth);
                __index19Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex19Value(buffer, offset, vtable, remainingDepth);
                __index20Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex20Value(buffer, offset, vtable, remainingDepth);
                __index21Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex21Value(buffer, offset, vtable, remainingDepth);
                __index22Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex22Value(buffer, offset, vtable, remainingDepth);
                __index23Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_Greedy<TInputBuffer>.ReadIndex23Value(buffer, offset, vtable, remainingDepth);
// Runs after all 24 assignments, so every property already holds its final value when the hook
// reads it.
OnFlatSharpDeserialized(__CtorContext);
            }
#pragma warning restore CS8618

            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.EdgeIn);

            FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>
            /// Null because the object keeps no buffer reference.
            /// </summary>
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;

            /// <summary>
            /// False here, where no buffer is kept, unlike the Lazy and Progressive readers.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;


            public override FENVAVEL.Echo.DataModels.EdgeInFlags Flags
            {
                // Returns the value stored by the constructor without touching any buffer.
                get => __index0Value;
                // Assignments store nothing and go to FSThrow.NotMutable, like every setter of
                // this class.
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.Uuid Id
            {
                get => __index1Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte ChId
            {
                get => __index2Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.StringFixed32 Name
            {
                get => __index3Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte VChId
            {
                get => __index4Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override uint VMulticastIp
            {
                get => __index5Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                get => __index6Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get => __index7Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get => __index8Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get => __index9Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte AChId
            {
                get => __index10Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override uint AMulticastIp
            {
                get => __index11Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get => __index12Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get => __index13Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get => __index14Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte ANumChannels
            {
                get => __index15Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte DChId
            {
                get => __index16Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override uint DMulticastIp
            {
                get => __index17Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte TChId
            {
                get => __index18Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override uint TMulticastIp
            {
                get => __index19Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override ushort TWidth
            {
                get => __index20Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override ushort THeight
            {
                get => __index21Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override byte KChId
            {
                get => __index22Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            public override ushort KPort
            {
                get => __index23Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }            

            /// <summary>
            /// Same lookup as in the other readers; for each instance it runs exactly once, from
            /// the constructor.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.EdgeInFlags ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 0);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.EdgeInFlags.None;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.EdgeInFlags tmp = FlatSharp.Compiler.Generated.N6185E7A36D9D0AD1B67B6AC8E9C8054A38672870BD133B21E018907D41566639.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.Uuid ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 1);
                if (vtableOffset == 0) return null;

                int tmpOffset = offset + vtableOffset;
                // The Greedy variant of the nested parser reads Id, keeping the nested value in
                // the same mode.
                FENVAVEL.Echo.DataModels.Uuid tmp = FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Greedy<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 2);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.StringFixed32 ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 3);
                if (vtableOffset == 0) return null;

                int tmpOffset = offset + vtableOffset;
                // Name likewise uses the Greedy parser of its type when its slot is nonzero.
                FENVAVEL.Echo.DataModels.StringFixed32 tmp = FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Parse_Greedy<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 4);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 5);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.VideoMode ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 6);
                // VideoMode defaults to UNKNOWN here too; the defaults are identical across all
                // four reader classes.
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.VideoMode tmp = FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.BitDepth ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 7);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.BitDepth.Unknown;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.BitDepth tmp = FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.Colorspace ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 8);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.Colorspace.RGB;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.Colorspace tmp = FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.Chroma ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 9);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.Chroma.Ss444;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.Chroma tmp = FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 10);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 11);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.SampleRate ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 12);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.SampleRate.Unknown;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.SampleRate tmp = FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.PacketTime ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 13);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.PacketTime.Us125;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.PacketTime tmp = FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.SampleMode ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 14);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.SampleMode.Unknown;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.SampleMode tmp = FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 15);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 16);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 17);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 18);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 19);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 20);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                ushort tmp = FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 21);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                ushort tmp = FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 22);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 23);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                ushort tmp = FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// Static context created with the Greedy option and shared by every instance.
            /// </summary>
            static private readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);
        }



        /// <summary>
        /// Parses every field in its constructor like the greedy reader, but each setter replaces
        /// the stored value. Assignments change only this object; the buffer it came from is
        /// neither kept nor written.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable EdgeIn")]
        internal sealed class tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeIn, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Backing fields written both by the constructor and by the setters.
            /// </summary>
            private FENVAVEL.Echo.DataModels.EdgeInFlags __index0Value;
            private FENVAVEL.Echo.DataModels.Uuid __index1Value;
            private byte __index2Value;
            private FENVAVEL.Echo.DataModels.StringFixed32 __index3Value;
            private byte __index4Value;
            private uint __index5Value;
            private FENVAVEL.Echo.DataModels.VideoMode __index6Value;
            private FENVAVEL.Echo.DataModels.BitDepth __index7Value;
            private FENVAVEL.Echo.DataModels.Colorspace __index8Value;
            private FENVAVEL.Echo.DataModels.Chroma __index9Value;
            private byte __index10Value;
            private uint __index11Value;
            private FENVAVEL.Echo.DataModels.SampleRate __index12Value;
            private FENVAVEL.Echo.DataModels.PacketTime __index13Value;
            private FENVAVEL.Echo.DataModels.SampleMode __index14Value;
            private byte __index15Value;
            private byte __index16Value;
            private uint __index17Value;
            private byte __index18Value;
            private uint __index19Value;
            private ushort __index20Value;
            private ushort __index21Value;
            private byte __index22Value;
            private ushort __index23Value;

#pragma warning disable CS8618
/// <summary>
/// Reads all 24 fields in index order from the decoded vtable, then runs the hook; after that the
/// fields change only through setters.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable(
                TInputBuffer buffer,
                int offset,
                short remainingDepth)
                : base(__CtorContext)
            {
                // As in the read-only greedy reader, the vtable is a local and is not kept once
                // the constructor returns.
                FlatSharp.Internal.VTableGeneric vtable;
                FlatSharp.Internal.VTableGeneric.Create<TInputBuffer>(buffer, offset, out vtable);
                // All 24 assignments run before the hook, so it sees the parsed values, not
                // defaults.
                __index0Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                __index1Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                __index2Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                __index3Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex3Value(buffer, offset, vtable, remainingDepth);
                __index4Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex4Value(buffer, offset, vtable, remainingDepth);
                __index5Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex5Value(buffer, offset, vtable, remainingDepth);
                __index6Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex6Value(buffer, offset, vtable, remainingDepth);
                __index7Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex7Value(buffer, offset, vtable, remainingDepth);
                __index8Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex8Value(buffer, offset, vtable, remainingDepth);
                __index9Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex9Value(buffer, offset, vtable, remainingDepth);
                __index10Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex10Value(buffer, offset, vtable, remainingDepth);
                __index11Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex11Value(buffer, offset, vtable, remainingDepth);
                __index12Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex12Value(buffer, offset, vtable, remainingDepth);
                __index13Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex13Value(buffer, offset, vtable, remainingDepth);
                __index14Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex14Value(buffer, offset, vtable, remainingDepth);
                __index15Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex15Value(buffer, offset, vtable, remainingDepth);
                __index16Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex16Value(buffer, offset, vtable, remainingDepth);
                __index17Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex17Value(buffer, offset, vtable, remainingDepth);
                __index18Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex18Value(buffer, offset, vtable, remainingDepth);
                __index19Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex19Value(buffer, offset, vtable, remainingDepth);
                __index20Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex20Value(buffer, offset, vtable, remainingDepth);
                __index21Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex21Value(buffer, offset, vtable, remainingDepth);
                __index22Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex22Value(buffer, offset, vtable, remainingDepth);
                __index23Value = Helpers.tableReader_eacade5bed5f475c918c17394c1206cb_GreedyMutable<TInputBuffer>.ReadIndex23Value(buffer, offset, vtable, remainingDepth);
// Any change the hook makes through setters is kept, since the setters of this class store values.
OnFlatSharpDeserialized(__CtorContext);
            }
#pragma warning restore CS8618

            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.EdgeIn);

            FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>
            /// Null, as the object holds no buffer.
            /// </summary>
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;

            /// <summary>
            /// False, as for the read-only greedy reader; the values here may also have been
            /// changed by setters since parsing.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;


            public override FENVAVEL.Echo.DataModels.EdgeInFlags Flags
            {
                get => __index0Value;
                // The setter stores whatever value it is given, without any check, directly in the
                // backing field.
                set => __index0Value = value;
            }            

            public override FENVAVEL.Echo.DataModels.Uuid Id
            {
                get => __index1Value;
                // Id may be set to null; if the object is later passed to Serialize, the null
                // check there leaves slot 6 at 0 and writes no Id bytes.
                set => __index1Value = value;
            }            

            public override byte ChId
            {
                get => __index2Value;
                set => __index2Value = value;
            }            

            public override FENVAVEL.Echo.DataModels.StringFixed32 Name
            {
                get => __index3Value;
                // Setting Name to null has the same effect in Serialize: no 32-byte block and a
                // zero slot 10.
                set => __index3Value = value;
            }            

            public override byte VChId
            {
                get => __index4Value;
                set => __index4Value = value;
            }            

            public override uint VMulticastIp
            {
                get => __index5Value;
                // A new VMulticastIp replaces the parsed one; Serialize writes whatever value the
                // getter returns at that time.
                set => __index5Value = value;
            }            

            public override FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                get => __index6Value;
                set => __index6Value = value;
            }            

            public override FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get => __index7Value;
                set => __index7Value = value;
            }            

            public override FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get => __index8Value;
                set => __index8Value = value;
            }            

            public override FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get => __index9Value;
                set => __index9Value = value;
            }            

            public override byte AChId
            {
                get => __index10Value;
                set => __index10Value = value;
            }            

            public override uint AMulticastIp
            {
                get => __index11Value;
                set => __index11Value = value;
            }            

            public override FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get => __index12Value;
                set => __index12Value = value;
            }            

            public override FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get => __index13Value;
                set => __index13Value = value;
            }            

            public override FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get => __index14Value;
                set => __index14Value = value;
            }            

            public override byte ANumChannels
            {
                get => __index15Value;
                set => __index15Value = value;
            }            

            public override byte DChId
            {
                get => __index16Value;
                set => __index16Value = value;
            }            

            public override uint DMulticastIp
            {
                get => __index17Value;
                set => __index17Value = value;
            }            

            public override byte TChId
            {
                get => __index18Value;
                set => __index18Value = value;
            }            

            public override uint TMulticastIp
            {
                get => __index19Value;
                set => __index19Value = value;
            }            

            public override ushort TWidth
            {
                get => __index20Value;
                set => __index20Value = value;
            }            

            public override ushort THeight
            {
                get => __index21Value;
                set => __index21Value = value;
            }            

            public override byte KChId
            {
                get => __index22Value;
                set => __index22Value = value;
            }            

            public override ushort KPort
            {
                get => __index23Value;
                // KPort, the last field, is assignable like the other 23.
                set => __index23Value = value;
            }            

            /// <summary>
            /// Same lookup as the other readers, run once per field from the constructor.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.EdgeInFlags ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 0);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.EdgeInFlags.None;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.EdgeInFlags tmp = FlatSharp.Compiler.Generated.N6185E7A36D9D0AD1B67B6AC8E9C8054A38672870BD133B21E018907D41566639.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.Uuid ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 1);
                if (vtableOffset == 0) return null;

                int tmpOffset = offset + vtableOffset;
                // The GreedyMutable variant of the nested parser reads Id, matching this reader's
                // mode.
                FENVAVEL.Echo.DataModels.Uuid tmp = FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_GreedyMutable<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 2);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.StringFixed32 ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 3);
                if (vtableOffset == 0) return null;

                int tmpOffset = offset + vtableOffset;
                // Name is parsed with the GreedyMutable variant of its type when present, and is
                // null otherwise.
                FENVAVEL.Echo.DataModels.StringFixed32 tmp = FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Parse_GreedyMutable<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 4);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 5);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.VideoMode ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 6);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.VideoMode tmp = FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.BitDepth ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 7);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.BitDepth.Unknown;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.BitDepth tmp = FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.Colorspace ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 8);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.Colorspace.RGB;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.Colorspace tmp = FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.Chroma ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 9);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.Chroma.Ss444;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.Chroma tmp = FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 10);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 11);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.SampleRate ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 12);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.SampleRate.Unknown;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.SampleRate tmp = FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.PacketTime ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 13);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.PacketTime.Us125;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.PacketTime tmp = FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static FENVAVEL.Echo.DataModels.SampleMode ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 14);
                if (vtableOffset == 0) return FENVAVEL.Echo.DataModels.SampleMode.Unknown;

                int tmpOffset = offset + vtableOffset;
                FENVAVEL.Echo.DataModels.SampleMode tmp = FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 15);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 16);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 17);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 18);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 19);
                if (vtableOffset == 0) return 0U;

                int tmpOffset = offset + vtableOffset;
                uint tmp = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 20);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                ushort tmp = FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 21);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                ushort tmp = FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 22);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                byte tmp = FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 23);
                if (vtableOffset == 0) return 0;

                int tmpOffset = offset + vtableOffset;
                ushort tmp = FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, tmpOffset, remainingDepth);

                return tmp;
            }

            /// <summary>
            /// Static context created with the GreedyMutable option and shared by every instance.
            /// </summary>
            static private readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.GreedyMutable);
        }



        /// <summary>
        /// Holds one TableFieldContext per EdgeIn field, each built from the field's full name and
        /// two flags that are false for all 24 entries. The entries are static readonly, so each is
        /// created once for the class and then shared.
        /// </summary>
        private static class tableMetadata_d0057b5a5c334e23bfdf956d5186356e
        {
            /// <summary>
            /// Entry for index 0, Flags, the field Serialize writes as two bytes.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext Flags = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.Flags", false, false);
            /// <summary>
            /// Entry for Id, one of the two fields that can be absent.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext Id = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.Id", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ChId = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.ChId", false, false);
            /// <summary>
            /// Entry for Name, the other field that can be absent.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext Name = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.Name", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VChId = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.VChId", false, false);
            /// <summary>
            /// Entry for VMulticastIp, one of the four four-byte fields.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext VMulticastIp = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.VMulticastIp", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VVideoMode = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.VVideoMode", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VDepth = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.VDepth", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VColorspace = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.VColorspace", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VChroma = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.VChroma", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext AChId = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.AChId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext AMulticastIp = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.AMulticastIp", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ASampleRate = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.ASampleRate", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext APacketTime = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.APacketTime", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ASampleMode = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.ASampleMode", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ANumChannels = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.ANumChannels", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext DChId = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.DChId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext DMulticastIp = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.DMulticastIp", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext TChId = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.TChId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext TMulticastIp = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.TMulticastIp", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext TWidth = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.TWidth", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext THeight = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.THeight", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext KChId = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.KChId", false, false);
            /// <summary>
            /// Entry for KPort, the last field, index 23.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext KPort = new FlatSharp.Internal.TableFieldContext(
                "FENVAVEL.Echo.DataModels.EdgeIn.KPort", false, false);
        }
    }
}
