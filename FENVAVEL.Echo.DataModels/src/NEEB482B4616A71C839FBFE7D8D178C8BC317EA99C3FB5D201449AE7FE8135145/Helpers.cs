/*
 * Writes an EdgeInStatus as a FlatBuffers table of 33 fixed-size scalar and enum fields, and reads
 * such tables back through four reader classes. Serialize reserves table space in a
 * SerializationContext and points a uoffset at it. It writes the fields largest-first while
 * recording each one's table-relative position in a stack vtable, then lets the context place the
 * vtable and stores the table-to-vtable distance at the table start. The Parse_ methods follow
 * that uoffset into a Lazy, Progressive, Greedy or GreedyMutable subclass of EdgeInStatus. All
 * four look each field up in the vtable, return a fixed default on 0, and otherwise parse at that
 * position; they differ only in when the lookup runs.
 */
namespace FlatSharp.Compiler.Generated.NEEB482B4616A71C839FBFE7D8D178C8BC317EA99C3FB5D201449AE7FE8135145
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
#nullable enable
    /// <summary>
    /// Holds only static members and nested reader types. The write half needs a
    /// SerializationContext from the caller and the read half needs a TInputBuffer plus the
    /// position of a uoffset, so no state is kept between calls.
    /// </summary>
    internal static class Helpers
    {
        #region Write Methods

        /// <summary>
        /// Returns the constant 149 whatever the value holds, because every field has a fixed size.
        /// 149 is 75 + 70 + 4: the table reservation made in Serialize, the 70-byte vtable, and the
        /// 4-byte uoffset Serialize writes at the caller's offset. A field added to EdgeInStatus
        /// would grow both 75 and 70, so this figure has to change together with them.
        /// </summary>
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.EdgeInStatus value) => 149;

        /// <summary>
        /// Writes one EdgeInStatus table into span; offset is where the caller wants the 4-byte
        /// uoffset leading to it. The steps must run in this order: AllocateSpace, field writes
        /// into the reserved block, returning the unused tail to context, FinishVTable, and last
        /// the table's first 4 bytes, which need the vtable position. Every field is written
        /// whether or not it equals its default, so a table from here fills all 33 vtable slots.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, FENVAVEL.Echo.DataModels.EdgeInStatus value, int offset, FlatSharp.Internal.SerializationContext context) where TSpanWriter : ISpanWriter
        {
            // Reserves 75 bytes with alignment 4 for the table body. That is 4 bytes for the
            // leading vtable distance, 56 bytes of field data (four 4-byte, seven 2-byte and
            // twenty-two 1-byte fields) and 19 bytes of room for padding. The 19 is 3 for each
            // 4-byte field plus 1 for each 2-byte field (12 + 7).
            var tableOffset = context.AllocateSpace(75, 4);
            // Writes, at the caller's offset, the uoffset from that position to the table; each
            // Parse_ method reverses this by adding the stored value back to the same offset. For
            // example, offset 8 and tableOffset 40 give a stored 32.
            FlatSharp.Internal.SpanWriterExtensions.WriteUOffset(spanWriter, span, offset, tableOffset);
            // Field data starts after the table's first 4 bytes, which stay reserved until the end
            // for the vtable distance; with tableOffset T a multiple of 4, the first field lands
            // at T + 4.
            int currentOffset = tableOffset + 4;

            // The vtable is 70 bytes: two 2-byte header entries, the vtable length at byte 0 and
            // the table length at byte 2, then one 2-byte slot per field. Field i is at byte 4 +
            // 2i, the last (field 32) at byte 68, and 4 + 33 × 2 = 70.
            int vtableLength = 70;
            // Fixed and small, so it lives on the stack. Each of its 70 bytes is written below,
            // the two header entries and all 33 slots, before FinishVTable receives it.
            Span<byte> vtableBuffer = stackalloc byte[70];

            // Every property is read once into a local, in index order 0 to 32, before any byte is
            // written; the writes below use these locals in a size-based order, so each getter
            // runs exactly once per Serialize call. When value is one of this file's reader
            // classes, these reads go through its getters, for the Lazy one a buffer read each.
            var item0 = value.Flags;
            var item1 = value.ChId;
            var item2 = value.EVideoMode;
            var item3 = value.EWidth;
            var item4 = value.EHeight;
            var item5 = value.EDepth;
            var item6 = value.EExactFrameRate;
            var item7 = value.EColorspace;
            var item8 = value.EChroma;
            var item9 = value.EInterlaceMode;
            var item10 = value.EaSampleRate;
            var item11 = value.EaPacketTime;
            var item12 = value.EaSampleMode;
            var item13 = value.EaNumChannels;
            // Indices 14 to 25 repeat the types of indices 2 to 13 (VideoMode, two ushorts,
            // BitDepth, float, Colorspace, Chroma, InterlaceMode, SampleRate, PacketTime,
            // SampleMode, byte), and below each such pair is written through the same Helpers
            // type.
            var item14 = value.VVideoMode;
            var item15 = value.VWidth;
            var item16 = value.VHeight;
            var item17 = value.VDepth;
            var item18 = value.VExactFrameRate;
            var item19 = value.VColorspace;
            var item20 = value.VChroma;
            var item21 = value.VInterlaceMode;
            var item22 = value.ASampleRate;
            var item23 = value.APacketTime;
            var item24 = value.ASampleMode;
            var item25 = value.ANumChannels;
            // The tail indices 26 to 32 are two ushorts, two uints and three bytes; the uints at
            // 28 and 29 are the only 4-byte integers and so open the layout below.
            var item26 = value.TWidth;
            var item27 = value.THeight;
            var item28 = value.VEdgeInPacketCount;
            var item29 = value.AEdgeInPacketCount;
            var item30 = value.DEdgeInUsbRevision;
            var item31 = value.DEdgeInUsbLock;
            var item32 = value.DEdgeInUsbMaxBuffersUsed;

            // Fields go in falling size order: 4-byte (29, 28, 18, 6), then 2-byte (27, 26, 16,
            // 15, 4, 3, 0), then 1-byte. Starting at T + 4 with T a multiple of 4, each group ends
            // on a multiple of the next group's size, so no alignment gap is needed and the table
            // is exactly 56 bytes long.
            int fieldAbsoluteLocation29;
            // Pads currentOffset up to a multiple of 4 by GetAlignmentError's count of missing
            // bytes, which keeps the 4-byte value aligned even when tableOffset itself is not.
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 4);
            // An absolute span position; only its distance from tableOffset goes into the vtable,
            // so the table works wherever the context placed it.
            fieldAbsoluteLocation29 = currentOffset;
            // Advances past the 4 bytes this field takes; with an aligned T, field 29 occupies T +
            // 4 to T + 7.
            currentOffset += 4;
            // Hands the uint in item29 to the Helpers type for that value type, which writes it at
            // the chosen position. The call does not move currentOffset, so the advance above must
            // equal the size it writes.
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, item29, fieldAbsoluteLocation29);
            // Records field 29's relative position, 4 with an aligned T, in vtable byte 62 = 4 + 2
            // × 29. The ushort cast loses nothing because no relative position exceeds the 75-byte
            // reservation.
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation29 - tableOffset), 62);

            // Field 28, the other uint, lands at relative 8 with an aligned T; its vtable slot is
            // byte 60 = 4 + 2 × 28, which therefore holds 8.
            int fieldAbsoluteLocation28;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 4);
            fieldAbsoluteLocation28 = currentOffset;
            currentOffset += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, item28, fieldAbsoluteLocation28);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation28 - tableOffset), 60);

            // Field 18, a float, takes the next 4 bytes at relative 12, and slot byte 40 holds 12;
            // floats share alignment 4 with the uints, so they belong to the first group.
            int fieldAbsoluteLocation18;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 4);
            fieldAbsoluteLocation18 = currentOffset;
            currentOffset += 4;
            global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Serialize(spanWriter, span, item18, fieldAbsoluteLocation18);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation18 - tableOffset), 40);

            // Field 6, the other float, closes the 4-byte group at relative 16, recorded in slot
            // byte 16; currentOffset is then T + 20, already a multiple of 2 for the group that
            // follows.
            int fieldAbsoluteLocation6;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 4);
            fieldAbsoluteLocation6 = currentOffset;
            currentOffset += 4;
            global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Serialize(spanWriter, span, item6, fieldAbsoluteLocation6);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation6 - tableOffset), 16);

            // First 2-byte field: alignment drops to 2, and field 27, a ushort, lands at relative
            // 20 with slot byte 58. If a 1-byte field were moved ahead of this group, this padding
            // call could start inserting a byte.
            int fieldAbsoluteLocation27;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 2);
            fieldAbsoluteLocation27 = currentOffset;
            currentOffset += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize(spanWriter, span, item27, fieldAbsoluteLocation27);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation27 - tableOffset), 58);

            // Field 26, a ushort written through the same Helpers type as 27, 16, 15, 4 and 3,
            // lands at relative 22; slot byte 56 holds 22.
            int fieldAbsoluteLocation26;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 2);
            fieldAbsoluteLocation26 = currentOffset;
            currentOffset += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize(spanWriter, span, item26, fieldAbsoluteLocation26);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation26 - tableOffset), 56);

            // Field 16 at relative 24, recorded in slot byte 36. Order within one size group
            // follows falling index and does not change the size, since every member shares the
            // same alignment.
            int fieldAbsoluteLocation16;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 2);
            fieldAbsoluteLocation16 = currentOffset;
            currentOffset += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize(spanWriter, span, item16, fieldAbsoluteLocation16);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation16 - tableOffset), 36);

            // Field 15 at relative 26, recorded in slot byte 34 = 4 + 2 × 15.
            int fieldAbsoluteLocation15;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 2);
            fieldAbsoluteLocation15 = currentOffset;
            currentOffset += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize(spanWriter, span, item15, fieldAbsoluteLocation15);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation15 - tableOffset), 34);

            // Field 4 at relative 28, recorded in slot byte 12.
            int fieldAbsoluteLocation4;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 2);
            fieldAbsoluteLocation4 = currentOffset;
            currentOffset += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize(spanWriter, span, item4, fieldAbsoluteLocation4);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation4 - tableOffset), 12);

            // Field 3 at relative 30, recorded in slot byte 10; after it currentOffset is T + 32.
            int fieldAbsoluteLocation3;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 2);
            fieldAbsoluteLocation3 = currentOffset;
            currentOffset += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize(spanWriter, span, item3, fieldAbsoluteLocation3);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation3 - tableOffset), 10);

            // Field 0, the flags value, is written as a 2-byte item through its own Helpers type;
            // it lands at relative 32 in slot byte 4, the first slot after the vtable header, and
            // closes the 2-byte group at T + 34.
            int fieldAbsoluteLocation0;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 2);
            fieldAbsoluteLocation0 = currentOffset;
            currentOffset += 2;
            global::FlatSharp.Compiler.Generated.NEE1DE8E92888B2A63CC3C06A6DB2E7EBCD6FB6B9E7613FC35EE0990DF21D077D.Helpers.Serialize(spanWriter, span, item0, fieldAbsoluteLocation0);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation0 - tableOffset), 4);

            // The 1-byte group begins; with alignment 1 no padding is possible. Field 32 lands at
            // relative 34 in slot byte 68, the last slot of the 70-byte vtable.
            int fieldAbsoluteLocation32;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation32 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, item32, fieldAbsoluteLocation32);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation32 - tableOffset), 68);

            // Field 31, a byte, at relative 35, recorded in slot byte 66.
            int fieldAbsoluteLocation31;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation31 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, item31, fieldAbsoluteLocation31);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation31 - tableOffset), 66);

            // Field 30, a byte, at relative 36, recorded in slot byte 64.
            int fieldAbsoluteLocation30;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation30 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, item30, fieldAbsoluteLocation30);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation30 - tableOffset), 64);

            // Field 25, a byte, at relative 37, recorded in slot byte 54.
            int fieldAbsoluteLocation25;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation25 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, item25, fieldAbsoluteLocation25);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation25 - tableOffset), 54);

            // Field 24, a SampleMode written as one byte through the same Helpers type as field
            // 12, at relative 38 in slot byte 52.
            int fieldAbsoluteLocation24;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation24 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Serialize(spanWriter, span, item24, fieldAbsoluteLocation24);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation24 - tableOffset), 52);

            // Field 23, a PacketTime taking one byte, at relative 39 in slot byte 50; field 11
            // goes through the same Helpers type.
            int fieldAbsoluteLocation23;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation23 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Serialize(spanWriter, span, item23, fieldAbsoluteLocation23);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation23 - tableOffset), 50);

            // Field 22, a SampleRate taking one byte, at relative 40 in slot byte 48.
            int fieldAbsoluteLocation22;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation22 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Serialize(spanWriter, span, item22, fieldAbsoluteLocation22);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation22 - tableOffset), 48);

            // Field 21, an InterlaceMode taking one byte, at relative 41 in slot byte 46.
            int fieldAbsoluteLocation21;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation21 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Serialize(spanWriter, span, item21, fieldAbsoluteLocation21);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation21 - tableOffset), 46);

            // Field 20, a Chroma taking one byte, at relative 42 in slot byte 44.
            int fieldAbsoluteLocation20;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation20 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Serialize(spanWriter, span, item20, fieldAbsoluteLocation20);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation20 - tableOffset), 44);

            // Field 19, a Colorspace taking one byte, at relative 43 in slot byte 42.
            int fieldAbsoluteLocation19;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation19 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Serialize(spanWriter, span, item19, fieldAbsoluteLocation19);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation19 - tableOffset), 42);

            // Field 17, a BitDepth taking one byte, at relative 44 in slot byte 38.
            int fieldAbsoluteLocation17;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation17 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Serialize(spanWriter, span, item17, fieldAbsoluteLocation17);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation17 - tableOffset), 38);

            // Field 14, a VideoMode taking one byte, at relative 45 in slot byte 32.
            int fieldAbsoluteLocation14;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation14 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Serialize(spanWriter, span, item14, fieldAbsoluteLocation14);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation14 - tableOffset), 32);

            // Field 13, a byte, at relative 46 in slot byte 30.
            int fieldAbsoluteLocation13;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation13 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, item13, fieldAbsoluteLocation13);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation13 - tableOffset), 30);

            // Field 12, a SampleMode, at relative 47 in slot byte 28.
            int fieldAbsoluteLocation12;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation12 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Serialize(spanWriter, span, item12, fieldAbsoluteLocation12);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation12 - tableOffset), 28);

            // Field 11, a PacketTime, at relative 48 in slot byte 26.
            int fieldAbsoluteLocation11;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation11 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Serialize(spanWriter, span, item11, fieldAbsoluteLocation11);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation11 - tableOffset), 26);

            // Field 10, a SampleRate, at relative 49 in slot byte 24.
            int fieldAbsoluteLocation10;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation10 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Serialize(spanWriter, span, item10, fieldAbsoluteLocation10);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation10 - tableOffset), 24);

            // Field 9, an InterlaceMode, at relative 50 in slot byte 22.
            int fieldAbsoluteLocation9;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation9 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Serialize(spanWriter, span, item9, fieldAbsoluteLocation9);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation9 - tableOffset), 22);

            // Field 8, a Chroma, at relative 51 in slot byte 20.
            int fieldAbsoluteLocation8;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation8 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Serialize(spanWriter, span, item8, fieldAbsoluteLocation8);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation8 - tableOffset), 20);

            // Field 7, a Colorspace, at relative 52 in slot byte 18.
            int fieldAbsoluteLocation7;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation7 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Serialize(spanWriter, span, item7, fieldAbsoluteLocation7);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation7 - tableOffset), 18);

            // Field 5, a BitDepth, at relative 53 in slot byte 14.
            int fieldAbsoluteLocation5;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation5 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Serialize(spanWriter, span, item5, fieldAbsoluteLocation5);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation5 - tableOffset), 14);

            // Field 2, a VideoMode, at relative 54 in slot byte 8.
            int fieldAbsoluteLocation2;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation2 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Serialize(spanWriter, span, item2, fieldAbsoluteLocation2);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation2 - tableOffset), 8);

            // Last field: field 1, a byte, at relative 55 in slot byte 6, which leaves
            // currentOffset at T + 56.
            int fieldAbsoluteLocation1;
            currentOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            fieldAbsoluteLocation1 = currentOffset;
            currentOffset += 1;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, item1, fieldAbsoluteLocation1);
            spanWriter.WriteUShort(vtableBuffer, (ushort)(fieldAbsoluteLocation1 - tableOffset), 6);

            // Measured from tableOffset to the end of the last field, padding included; with an
            // aligned T it is 56, and it can never exceed the 75 reserved.
            int tableLength = currentOffset - tableOffset;
            // Moves the context's Offset back by the part of the reservation that went unused, 75
            // − 56 = 19 bytes with an aligned T, so those spare bytes are not left as a gap. This
            // runs before FinishVTable.
            context.Offset -= (int)(75 - tableLength);

            // Header entry 0 is the vtable's own byte length, 70.
            spanWriter.WriteUShort(vtableBuffer, (ushort)(vtableLength), 0);
            // Header entry 1 is the table's byte length, 56 with an aligned T; the ushort cast
            // loses nothing since the length is at most 75.
            spanWriter.WriteUShort(vtableBuffer, (ushort)(tableLength), 2);

            // Gives the finished 70 bytes to the context, which decides where the vtable ends up
            // in span and returns that position; the slice covers the whole buffer because
            // vtableLength equals its size.
            int actualVtableOffset = context.FinishVTable(
                span,
                vtableBuffer.Slice(0, vtableLength));

            // Stores at the table start the signed distance tableOffset minus the vtable position,
            // as FlatBuffers does: a reader subtracts it from the table position to reach the
            // vtable. The reader constructors below pass this same table position to
            // VTableGeneric.Create. A table at 40 with its vtable at 100 stores −60.
            spanWriter.WriteInt(span, tableOffset - actualVtableOffset, tableOffset);
        }

        #endregion

        #region Read Methods

        /// <summary>
        /// Turns the position of a uoffset into a table position by adding the stored value, the
        /// reverse of WriteUOffset in Serialize, and wraps it in the Lazy reader. That reader keeps
        /// the buffer and reads a field on every get; remainingDepth is passed on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_5389c29efa7042e698c9a3ad174d3820_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_5389c29efa7042e698c9a3ad174d3820_Lazy<TInputBuffer>(buffer, offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset), remainingDepth);
        }

        /// <summary>
        /// Same uoffset step as Parse_Lazy: offset 8 holding 32 gives a table at 40. The
        /// Progressive reader reads each field on its first get and keeps the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_5389c29efa7042e698c9a3ad174d3820_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_5389c29efa7042e698c9a3ad174d3820_Progressive<TInputBuffer>(buffer, offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset), remainingDepth);
        }

        /// <summary>
        /// Same uoffset step; the Greedy reader reads all 33 fields inside its constructor, so a
        /// failing field read surfaces from this call, and the reader keeps no reference to buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_5389c29efa7042e698c9a3ad174d3820_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_5389c29efa7042e698c9a3ad174d3820_Greedy<TInputBuffer>(buffer, offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset), remainingDepth);
        }

        /// <summary>
        /// Same uoffset step and eager constructor as Parse_Greedy, but the object it returns
        /// accepts property assignments.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_5389c29efa7042e698c9a3ad174d3820_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_5389c29efa7042e698c9a3ad174d3820_GreedyMutable<TInputBuffer>(buffer, offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset), remainingDepth);
        }

        #region Lazy Class

        /// <summary>
        /// Read-only reader that stores only the buffer, table position, depth and vtable. Every
        /// getter goes back to the buffer, so nothing is cached: repeated reads of a property
        /// repeat the vtable lookup and the parse. The DebuggerDisplay text is what a debugger
        /// shows for an instance.
        /// </summary>
        [DebuggerDisplay("Lazy EdgeInStatus")]
        internal sealed class tableReader_5389c29efa7042e698c9a3ad174d3820_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeInStatus, IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// The buffer the table lives in; every getter reads it, so it stays referenced for the
            /// object's lifetime and is exposed through InputBuffer.
            /// </summary>
            private TInputBuffer __buffer;
            /// <summary>
            /// Absolute position of the table start, already past the uoffset; each field's vtable
            /// offset is added to it.
            /// </summary>
            private int __offset;
            /// <summary>
            /// Depth value passed unchanged to every field Parse call the getters make.
            /// </summary>
            private short __remainingDepth;
            /// <summary>
            /// Resolved once in the constructor so getters can ask it for field offsets without
            /// finding the vtable again.
            /// </summary>
            private FlatSharp.Internal.VTableGeneric __vtable;

            /// <summary>
            /// One context per closed generic type, marked Lazy; it goes to the base constructor,
            /// to DeserializationContext and to OnFlatSharpDeserialized. SetsRequiredMembers on the
            /// constructor below tells the C# compiler that it satisfies any required members of
            /// EdgeInStatus.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Lazy);

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public tableReader_5389c29efa7042e698c9a3ad174d3820_Lazy(
                TInputBuffer buffer,
                int offset,
                short remainingDepth) : base(__CtorContext)
            {
                // Buffer, offset and depth are stored before the vtable is resolved and the hook
                // runs, so both later steps already see a fully set reader.
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                // Locates the vtable from the table's leading distance and writes it straight into
                // __vtable through the out parameter.
                FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out this.__vtable);

                // Runs last, so any property read made during the hook already has buffer, offset
                // and vtable to work with.
                OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports the schema type EdgeInStatus rather than this reader class.
            /// </summary>
            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.EdgeInStatus);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Returns the live buffer; both Greedy readers return null here.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => this.__buffer;

            /// <summary>
            /// True here and in the Progressive reader, the two that keep the buffer; both Greedy
            /// readers report false.
            /// </summary>
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            #region Properties

            /// <summary>
            /// Reads vtable slot 0 (vtable byte 4) on every get and returns EdgeInStatusFlags.None
            /// when it is absent; assignment is routed to FSThrow.NotMutable, as for every property
            /// of this reader.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags Flags
            {
                get { return ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 1 (vtable byte 6) is read on each get; an absent field reads as 0.
            /// </summary>
            public override byte ChId
            {
                get { return ReadIndex1Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 2 (vtable byte 8); an absent field reads as VideoMode.UNKNOWN.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode EVideoMode
            {
                get { return ReadIndex2Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 3 (vtable byte 10), a ushort; absent reads as 0.
            /// </summary>
            public override ushort EWidth
            {
                get { return ReadIndex3Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 4 (vtable byte 12), a ushort; absent reads as 0.
            /// </summary>
            public override ushort EHeight
            {
                get { return ReadIndex4Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 5 (vtable byte 14); absent reads as BitDepth.Unknown.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth EDepth
            {
                get { return ReadIndex5Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 6 (vtable byte 16), a float; absent reads as 0.
            /// </summary>
            public override float EExactFrameRate
            {
                get { return ReadIndex6Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 7 (vtable byte 18); absent reads as Colorspace.RGB, so an absent field and a
            /// stored RGB look alike here.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace EColorspace
            {
                get { return ReadIndex7Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 8 (vtable byte 20); absent reads as Chroma.Ss444.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma EChroma
            {
                get { return ReadIndex8Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 9 (vtable byte 22); absent reads as InterlaceMode.Progressive.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.InterlaceMode EInterlaceMode
            {
                get { return ReadIndex9Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 10 (vtable byte 24); absent reads as SampleRate.Unknown.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate EaSampleRate
            {
                get { return ReadIndex10Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 11 (vtable byte 26); absent reads as PacketTime.Us125.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.PacketTime EaPacketTime
            {
                get { return ReadIndex11Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 12 (vtable byte 28); absent reads as SampleMode.Unknown.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleMode EaSampleMode
            {
                get { return ReadIndex12Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 13 (vtable byte 30), a byte; absent reads as 0.
            /// </summary>
            public override byte EaNumChannels
            {
                get { return ReadIndex13Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 14 (vtable byte 32); absent reads as VideoMode.UNKNOWN, like EVideoMode.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                get { return ReadIndex14Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 15 (vtable byte 34), a ushort; absent reads as 0.
            /// </summary>
            public override ushort VWidth
            {
                get { return ReadIndex15Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 16 (vtable byte 36), a ushort; absent reads as 0.
            /// </summary>
            public override ushort VHeight
            {
                get { return ReadIndex16Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 17 (vtable byte 38); absent reads as BitDepth.Unknown.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get { return ReadIndex17Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 18 (vtable byte 40), a float; absent reads as 0.
            /// </summary>
            public override float VExactFrameRate
            {
                get { return ReadIndex18Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 19 (vtable byte 42); absent reads as Colorspace.RGB.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get { return ReadIndex19Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 20 (vtable byte 44); absent reads as Chroma.Ss444.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get { return ReadIndex20Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 21 (vtable byte 46); absent reads as InterlaceMode.Progressive.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.InterlaceMode VInterlaceMode
            {
                get { return ReadIndex21Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 22 (vtable byte 48); absent reads as SampleRate.Unknown.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get { return ReadIndex22Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 23 (vtable byte 50); absent reads as PacketTime.Us125.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get { return ReadIndex23Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 24 (vtable byte 52); absent reads as SampleMode.Unknown.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get { return ReadIndex24Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 25 (vtable byte 54), a byte; absent reads as 0.
            /// </summary>
            public override byte ANumChannels
            {
                get { return ReadIndex25Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 26 (vtable byte 56), a ushort; absent reads as 0.
            /// </summary>
            public override ushort TWidth
            {
                get { return ReadIndex26Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 27 (vtable byte 58), a ushort; absent reads as 0.
            /// </summary>
            public override ushort THeight
            {
                get { return ReadIndex27Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 28 (vtable byte 60), a uint; absent reads as 0.
            /// </summary>
            public override uint VEdgeInPacketCount
            {
                get { return ReadIndex28Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 29 (vtable byte 62), a uint; absent reads as 0.
            /// </summary>
            public override uint AEdgeInPacketCount
            {
                get { return ReadIndex29Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 30 (vtable byte 64), a byte; absent reads as 0.
            /// </summary>
            public override byte DEdgeInUsbRevision
            {
                get { return ReadIndex30Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 31 (vtable byte 66), a byte; absent reads as 0.
            /// </summary>
            public override byte DEdgeInUsbLock
            {
                get { return ReadIndex31Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Slot 32 (vtable byte 68), the last slot; absent reads as 0.
            /// </summary>
            public override byte DEdgeInUsbMaxBuffersUsed
            {
                get { return ReadIndex32Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            #endregion

            /// <summary>
            /// The pattern shared by all 33 readers: OffsetOf gives the field's table-relative
            /// offset from the vtable; a 0 is treated as absent and returns the fixed default
            /// without touching the table. Otherwise the value is parsed at table position plus
            /// that offset, with remainingDepth passed along. For a table from Serialize at T = 40,
            /// field 0 has offset 32 and is parsed at 72.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 0);
                if (vtableOffset == 0) { return global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags.None; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NEE1DE8E92888B2A63CC3C06A6DB2E7EBCD6FB6B9E7613FC35EE0990DF21D077D.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// Field 1 from Serialize sits at relative 55, so with T = 40 it is parsed at 95.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 1);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 2 is parsed at 94 (relative 54).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.VideoMode ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 2);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 3 is parsed at 70 (relative 30).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 3);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 4 is parsed at 68 (relative 28).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 4);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 5 is parsed at 93 (relative 53).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 5);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.BitDepth.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 the float of field 6 is parsed at 56 (relative 16), a multiple of 4.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 6);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 7 is parsed at 92 (relative 52).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 7);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Colorspace.RGB; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 8 is parsed at 91 (relative 51).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 8);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Chroma.Ss444; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 9 is parsed at 90 (relative 50).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 9);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.InterlaceMode.Progressive; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 10 is parsed at 89 (relative 49).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 10);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleRate.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 11 is parsed at 88 (relative 48).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.PacketTime ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 11);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.PacketTime.Us125; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 12 is parsed at 87 (relative 47).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 12);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleMode.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 13 is parsed at 86 (relative 46).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 13);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 14 is parsed at 85 (relative 45).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.VideoMode ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 14);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 15 is parsed at 66 (relative 26).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 15);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 16 is parsed at 64 (relative 24).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 16);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 17 is parsed at 84 (relative 44).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 17);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.BitDepth.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 the float of field 18 is parsed at 52 (relative 12).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 18);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 19 is parsed at 83 (relative 43).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 19);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Colorspace.RGB; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 20 is parsed at 82 (relative 42).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 20);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Chroma.Ss444; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 21 is parsed at 81 (relative 41).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 21);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.InterlaceMode.Progressive; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 22 is parsed at 80 (relative 40).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 22);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleRate.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 23 is parsed at 79 (relative 39).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.PacketTime ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 23);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.PacketTime.Us125; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 24 is parsed at 78 (relative 38).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 24);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleMode.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 25 is parsed at 77 (relative 37).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 25);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 26 is parsed at 62 (relative 22).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 26);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 27 is parsed at 60 (relative 20).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 27);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 the uint of field 28 is parsed at 48 (relative 8).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 28);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 the uint of field 29 is parsed at 44 (relative 4), the first data byte
            /// after the vtable distance.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 29);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 30 is parsed at 76 (relative 36).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 30);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 31 is parsed at 75 (relative 35).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 31);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 field 32 is parsed at 74 (relative 34).
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex32Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 32);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
        }

        #endregion

        #region Progressive Class

        /// <summary>
        /// Read-only reader that reads each field from the buffer on its first get and returns the
        /// stored copy afterwards. Five mask bytes hold one "already read" bit per field: field i
        /// uses bit value 2^(i mod 8) of mask number i / 8, so field 13 uses 32 in __mask1 and
        /// field 32 is alone in __mask4. Like the Lazy reader, it keeps the buffer for its
        /// lifetime.
        /// </summary>
        [DebuggerDisplay("Progressive EdgeInStatus")]
        internal sealed class tableReader_5389c29efa7042e698c9a3ad174d3820_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeInStatus, IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Kept for the object's lifetime because any field not yet read still has to come from
            /// it.
            /// </summary>
            private TInputBuffer __buffer;
            /// <summary>
            /// Table start position that later first-time reads add vtable offsets to.
            /// </summary>
            private int __offset;
            /// <summary>
            /// Passed to each first-time field read.
            /// </summary>
            private short __remainingDepth;
            /// <summary>
            /// Resolved once in the constructor and reused by every first-time read.
            /// </summary>
            private FlatSharp.Internal.VTableGeneric __vtable;

            /// <summary>
            /// One context per closed generic type, marked Progressive.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Progressive);

            /// <summary>
            /// Same setup order as the Lazy reader: state first, vtable second, hook last; all mask
            /// bits start at 0, so nothing is read from the buffer until a getter runs.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public tableReader_5389c29efa7042e698c9a3ad174d3820_Progressive(
                TInputBuffer buffer,
                int offset,
                short remainingDepth) : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out this.__vtable);

                // Runs after setup, so a property read inside it fills that field's cache as
                // usual.
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.EdgeInStatus);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Returns the live buffer, which still backs any field not yet read.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => this.__buffer;

            /// <summary>
            /// True, as for the Lazy reader; both Greedy readers report false.
            /// </summary>
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            /// <summary>
            /// Bits 1, 2, 4, 8, 16, 32, 64 and 128 mark fields 0 to 7 as read.
            /// </summary>
            private byte __mask0;
            /// <summary>
            /// Cached values for fields 0 to 7. Each is meaningful only once its mask bit is set;
            /// until then it holds the type's zero value, not the field's default.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags __index0Value;
            private byte __index1Value;
            private global::FENVAVEL.Echo.DataModels.VideoMode __index2Value;
            private ushort __index3Value;
            private ushort __index4Value;
            private global::FENVAVEL.Echo.DataModels.BitDepth __index5Value;
            private float __index6Value;
            private global::FENVAVEL.Echo.DataModels.Colorspace __index7Value;

            /// <summary>
            /// Bits 1 to 128 mark fields 8 to 15 as read.
            /// </summary>
            private byte __mask1;
            /// <summary>
            /// Cached values for fields 8 to 15, valid once the matching __mask1 bit is set.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.Chroma __index8Value;
            private global::FENVAVEL.Echo.DataModels.InterlaceMode __index9Value;
            private global::FENVAVEL.Echo.DataModels.SampleRate __index10Value;
            private global::FENVAVEL.Echo.DataModels.PacketTime __index11Value;
            private global::FENVAVEL.Echo.DataModels.SampleMode __index12Value;
            private byte __index13Value;
            private global::FENVAVEL.Echo.DataModels.VideoMode __index14Value;
            private ushort __index15Value;

            /// <summary>
            /// Bits 1 to 128 mark fields 16 to 23 as read.
            /// </summary>
            private byte __mask2;
            /// <summary>
            /// Cached values for fields 16 to 23, valid once the matching __mask2 bit is set.
            /// </summary>
            private ushort __index16Value;
            private global::FENVAVEL.Echo.DataModels.BitDepth __index17Value;
            private float __index18Value;
            private global::FENVAVEL.Echo.DataModels.Colorspace __index19Value;
            private global::FENVAVEL.Echo.DataModels.Chroma __index20Value;
            private global::FENVAVEL.Echo.DataModels.InterlaceMode __index21Value;
            private global::FENVAVEL.Echo.DataModels.SampleRate __index22Value;
            private global::FENVAVEL.Echo.DataModels.PacketTime __index23Value;

            /// <summary>
            /// Bits 1 to 128 mark fields 24 to 31 as read.
            /// </summary>
            private byte __mask3;
            /// <summary>
            /// Cached values for fields 24 to 31, valid once the matching __mask3 bit is set.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.SampleMode __index24Value;
            private byte __index25Value;
            private ushort __index26Value;
            private ushort __index27Value;
            private uint __index28Value;
            private uint __index29Value;
            private byte __index30Value;
            private byte __index31Value;

            /// <summary>
            /// Only bit 1 is used, for field 32; its other seven bits stay 0.
            /// </summary>
            private byte __mask4;
            /// <summary>
            /// Cached value for field 32, valid once bit 1 of __mask4 is set.
            /// </summary>
            private byte __index32Value;

            #region Properties

            /// <summary>
            /// Field 0 is guarded by bit 1 of __mask0. The first get reads vtable slot 0,
            /// defaulting to None, then sets the bit; later gets return __index0Value without
            /// touching the buffer.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags Flags
            {
                get
                {
                    // Bit clear means not yet read; the check is per field, so reading one
                    // property never loads another.
                    if ((this.__mask0 & 1) == 0)
                    {
                        // The value is stored before the bit is set: if the read throws, the bit
                        // stays clear and the next get tries the buffer again.
                        this.__index0Value = ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        // From here on this getter returns the stored copy.
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 1);
                    }
                    return this.__index0Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 1 uses bit 2 of __mask0; 0 is cached if the field is absent.
            /// </summary>
            public override byte ChId
            {
                get
                {
                    if ((this.__mask0 & 2) == 0)
                    {
                        this.__index1Value = ReadIndex1Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 2);
                    }
                    return this.__index1Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 2 uses bit 4 of __mask0; VideoMode.UNKNOWN is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode EVideoMode
            {
                get
                {
                    if ((this.__mask0 & 4) == 0)
                    {
                        this.__index2Value = ReadIndex2Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 4);
                    }
                    return this.__index2Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 3 uses bit 8 of __mask0; 0 is cached if absent.
            /// </summary>
            public override ushort EWidth
            {
                get
                {
                    if ((this.__mask0 & 8) == 0)
                    {
                        this.__index3Value = ReadIndex3Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 8);
                    }
                    return this.__index3Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 4 uses bit 16 of __mask0; 0 is cached if absent.
            /// </summary>
            public override ushort EHeight
            {
                get
                {
                    if ((this.__mask0 & 16) == 0)
                    {
                        this.__index4Value = ReadIndex4Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 16);
                    }
                    return this.__index4Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 5 uses bit 32 of __mask0; BitDepth.Unknown is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth EDepth
            {
                get
                {
                    if ((this.__mask0 & 32) == 0)
                    {
                        this.__index5Value = ReadIndex5Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 32);
                    }
                    return this.__index5Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 6 uses bit 64 of __mask0; 0 is cached if absent.
            /// </summary>
            public override float EExactFrameRate
            {
                get
                {
                    if ((this.__mask0 & 64) == 0)
                    {
                        this.__index6Value = ReadIndex6Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 64);
                    }
                    return this.__index6Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 7 uses bit 128 of __mask0, the last bit of that byte; Colorspace.RGB is cached
            /// if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace EColorspace
            {
                get
                {
                    if ((this.__mask0 & 128) == 0)
                    {
                        this.__index7Value = ReadIndex7Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 128);
                    }
                    return this.__index7Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 8 moves to __mask1 bit 1, since 8 / 8 = 1 and 8 mod 8 = 0; Chroma.Ss444 is
            /// cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma EChroma
            {
                get
                {
                    if ((this.__mask1 & 1) == 0)
                    {
                        this.__index8Value = ReadIndex8Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 1);
                    }
                    return this.__index8Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 9 uses bit 2 of __mask1; InterlaceMode.Progressive is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.InterlaceMode EInterlaceMode
            {
                get
                {
                    if ((this.__mask1 & 2) == 0)
                    {
                        this.__index9Value = ReadIndex9Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 2);
                    }
                    return this.__index9Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 10 uses bit 4 of __mask1; SampleRate.Unknown is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate EaSampleRate
            {
                get
                {
                    if ((this.__mask1 & 4) == 0)
                    {
                        this.__index10Value = ReadIndex10Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 4);
                    }
                    return this.__index10Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 11 uses bit 8 of __mask1; PacketTime.Us125 is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.PacketTime EaPacketTime
            {
                get
                {
                    if ((this.__mask1 & 8) == 0)
                    {
                        this.__index11Value = ReadIndex11Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 8);
                    }
                    return this.__index11Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 12 uses bit 16 of __mask1; SampleMode.Unknown is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleMode EaSampleMode
            {
                get
                {
                    if ((this.__mask1 & 16) == 0)
                    {
                        this.__index12Value = ReadIndex12Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 16);
                    }
                    return this.__index12Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 13 uses bit 32 of __mask1; 0 is cached if absent.
            /// </summary>
            public override byte EaNumChannels
            {
                get
                {
                    if ((this.__mask1 & 32) == 0)
                    {
                        this.__index13Value = ReadIndex13Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 32);
                    }
                    return this.__index13Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 14 uses bit 64 of __mask1; VideoMode.UNKNOWN is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                get
                {
                    if ((this.__mask1 & 64) == 0)
                    {
                        this.__index14Value = ReadIndex14Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 64);
                    }
                    return this.__index14Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 15 uses bit 128 of __mask1; 0 is cached if absent.
            /// </summary>
            public override ushort VWidth
            {
                get
                {
                    if ((this.__mask1 & 128) == 0)
                    {
                        this.__index15Value = ReadIndex15Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 128);
                    }
                    return this.__index15Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 16 starts __mask2 at bit 1; 0 is cached if absent.
            /// </summary>
            public override ushort VHeight
            {
                get
                {
                    if ((this.__mask2 & 1) == 0)
                    {
                        this.__index16Value = ReadIndex16Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 1);
                    }
                    return this.__index16Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 17 uses bit 2 of __mask2; BitDepth.Unknown is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get
                {
                    if ((this.__mask2 & 2) == 0)
                    {
                        this.__index17Value = ReadIndex17Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 2);
                    }
                    return this.__index17Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 18 uses bit 4 of __mask2; 0 is cached if absent.
            /// </summary>
            public override float VExactFrameRate
            {
                get
                {
                    if ((this.__mask2 & 4) == 0)
                    {
                        this.__index18Value = ReadIndex18Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 4);
                    }
                    return this.__index18Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 19 uses bit 8 of __mask2; Colorspace.RGB is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get
                {
                    if ((this.__mask2 & 8) == 0)
                    {
                        this.__index19Value = ReadIndex19Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 8);
                    }
                    return this.__index19Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 20 uses bit 16 of __mask2; Chroma.Ss444 is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get
                {
                    if ((this.__mask2 & 16) == 0)
                    {
                        this.__index20Value = ReadIndex20Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 16);
                    }
                    return this.__index20Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 21 uses bit 32 of __mask2; InterlaceMode.Progressive is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.InterlaceMode VInterlaceMode
            {
                get
                {
                    if ((this.__mask2 & 32) == 0)
                    {
                        this.__index21Value = ReadIndex21Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 32);
                    }
                    return this.__index21Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 22 uses bit 64 of __mask2; SampleRate.Unknown is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get
                {
                    if ((this.__mask2 & 64) == 0)
                    {
                        this.__index22Value = ReadIndex22Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 64);
                    }
                    return this.__index22Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 23 uses bit 128 of __mask2; PacketTime.Us125 is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get
                {
                    if ((this.__mask2 & 128) == 0)
                    {
                        this.__index23Value = ReadIndex23Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 128);
                    }
                    return this.__index23Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 24 starts __mask3 at bit 1; SampleMode.Unknown is cached if absent.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get
                {
                    if ((this.__mask3 & 1) == 0)
                    {
                        this.__index24Value = ReadIndex24Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 1);
                    }
                    return this.__index24Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 25 uses bit 2 of __mask3; 0 is cached if absent.
            /// </summary>
            public override byte ANumChannels
            {
                get
                {
                    if ((this.__mask3 & 2) == 0)
                    {
                        this.__index25Value = ReadIndex25Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 2);
                    }
                    return this.__index25Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 26 uses bit 4 of __mask3; 0 is cached if absent.
            /// </summary>
            public override ushort TWidth
            {
                get
                {
                    if ((this.__mask3 & 4) == 0)
                    {
                        this.__index26Value = ReadIndex26Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 4);
                    }
                    return this.__index26Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 27 uses bit 8 of __mask3; 0 is cached if absent.
            /// </summary>
            public override ushort THeight
            {
                get
                {
                    if ((this.__mask3 & 8) == 0)
                    {
                        this.__index27Value = ReadIndex27Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 8);
                    }
                    return this.__index27Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 28 uses bit 16 of __mask3; 0 is cached if absent.
            /// </summary>
            public override uint VEdgeInPacketCount
            {
                get
                {
                    if ((this.__mask3 & 16) == 0)
                    {
                        this.__index28Value = ReadIndex28Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 16);
                    }
                    return this.__index28Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 29 uses bit 32 of __mask3; 0 is cached if absent.
            /// </summary>
            public override uint AEdgeInPacketCount
            {
                get
                {
                    if ((this.__mask3 & 32) == 0)
                    {
                        this.__index29Value = ReadIndex29Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 32);
                    }
                    return this.__index29Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 30 uses bit 64 of __mask3; 0 is cached if absent.
            /// </summary>
            public override byte DEdgeInUsbRevision
            {
                get
                {
                    if ((this.__mask3 & 64) == 0)
                    {
                        this.__index30Value = ReadIndex30Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 64);
                    }
                    return this.__index30Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 31 uses bit 128 of __mask3; 0 is cached if absent.
            /// </summary>
            public override byte DEdgeInUsbLock
            {
                get
                {
                    if ((this.__mask3 & 128) == 0)
                    {
                        this.__index31Value = ReadIndex31Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 128);
                    }
                    return this.__index31Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Field 32 is the only field in __mask4 and uses its bit 1; 0 is cached if absent.
            /// </summary>
            public override byte DEdgeInUsbMaxBuffersUsed
            {
                get
                {
                    if ((this.__mask4 & 1) == 0)
                    {
                        this.__index32Value = ReadIndex32Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 1);
                    }
                    return this.__index32Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            #endregion

            /// <summary>
            /// Same lookup as in the Lazy reader. Here it runs at most once per object when it
            /// succeeds, because the calling getter then sets the field's mask bit.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 0);
                if (vtableOffset == 0) { return global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags.None; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NEE1DE8E92888B2A63CC3C06A6DB2E7EBCD6FB6B9E7613FC35EE0990DF21D077D.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// Called only from ChId, while bit 2 of __mask0 is still clear.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 1);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.VideoMode ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 2);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 3);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 4);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 5);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.BitDepth.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// Returns 0 for an absent float; the getter caches that 0 just as it would a stored
            /// value.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 6);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// Returns Colorspace.RGB for an absent field; once cached, that value is not rechecked
            /// against the buffer.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 7);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Colorspace.RGB; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 8);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Chroma.Ss444; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 9);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.InterlaceMode.Progressive; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 10);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleRate.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.PacketTime ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 11);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.PacketTime.Us125; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 12);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleMode.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 13);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.VideoMode ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 14);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 15);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 16);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 17);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.BitDepth.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 18);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 19);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Colorspace.RGB; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 20);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Chroma.Ss444; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 21);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.InterlaceMode.Progressive; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 22);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleRate.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.PacketTime ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 23);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.PacketTime.Us125; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 24);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleMode.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 25);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 26);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 27);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// One of the two uint readers; with T = 40 it reads at 48.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 28);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 29);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 30);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 31);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// Last reader of this class; with T = 40 it reads at 74.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex32Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 32);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
        }

        #endregion

        #region Greedy Class

        /// <summary>
        /// Read-only reader that copies all 33 fields out of the buffer in its constructor and
        /// keeps no reference to it. InputBuffer returns null, the vtable is a local, and values
        /// sit in readonly fields, so getters are plain field reads and setters reject assignment.
        /// </summary>
        [DebuggerDisplay("Greedy EdgeInStatus")]
        internal sealed class tableReader_5389c29efa7042e698c9a3ad174d3820_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeInStatus, IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// One context per closed generic type, marked Greedy.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);

            /// <summary>
            /// Reads fields in index order 0 to 32 with one shared vtable. The first read that
            /// throws ends construction, so the constructor never returns a partly filled object,
            /// and OnFlatSharpDeserialized runs only after all 33 reads.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public tableReader_5389c29efa7042e698c9a3ad174d3820_Greedy(
                TInputBuffer buffer,
                int offset,
                short remainingDepth) : base(__CtorContext)
            {
                // Resolved once for all 33 reads and then dropped with the constructor's locals.
                FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out var vtable);

                // The fields are readonly, so these constructor assignments are the only writes
                // they ever get.
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, vtable, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, vtable, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, vtable, remainingDepth);
                this.__index6Value = ReadIndex6Value(buffer, offset, vtable, remainingDepth);
                this.__index7Value = ReadIndex7Value(buffer, offset, vtable, remainingDepth);
                this.__index8Value = ReadIndex8Value(buffer, offset, vtable, remainingDepth);
                this.__index9Value = ReadIndex9Value(buffer, offset, vtable, remainingDepth);
                this.__index10Value = ReadIndex10Value(buffer, offset, vtable, remainingDepth);
                this.__index11Value = ReadIndex11Value(buffer, offset, vtable, remainingDepth);
                this.__index12Value = ReadIndex12Value(buffer, offset, vtable, remainingDepth);
                this.__index13Value = ReadIndex13Value(buffer, offset, vtable, remainingDepth);
                // Reads 14 to 25 repeat the types of reads 2 to 13, in the same order.
                this.__index14Value = ReadIndex14Value(buffer, offset, vtable, remainingDepth);
                this.__index15Value = ReadIndex15Value(buffer, offset, vtable, remainingDepth);
                this.__index16Value = ReadIndex16Value(buffer, offset, vtable, remainingDepth);
                this.__index17Value = ReadIndex17Value(buffer, offset, vtable, remainingDepth);
                this.__index18Value = ReadIndex18Value(buffer, offset, vtable, remainingDepth);
                this.__index19Value = ReadIndex19Value(buffer, offset, vtable, remainingDepth);
                this.__index20Value = ReadIndex20Value(buffer, offset, vtable, remainingDepth);
                this.__index21Value = ReadIndex21Value(buffer, offset, vtable, remainingDepth);
                this.__index22Value = ReadIndex22Value(buffer, offset, vtable, remainingDepth);
                this.__index23Value = ReadIndex23Value(buffer, offset, vtable, remainingDepth);
                this.__index24Value = ReadIndex24Value(buffer, offset, vtable, remainingDepth);
                this.__index25Value = ReadIndex25Value(buffer, offset, vtable, remainingDepth);
                this.__index26Value = ReadIndex26Value(buffer, offset, vtable, remainingDepth);
                this.__index27Value = ReadIndex27Value(buffer, offset, vtable, remainingDepth);
                // The two uint reads; with T = 40 they parse at 48 and 44.
                this.__index28Value = ReadIndex28Value(buffer, offset, vtable, remainingDepth);
                this.__index29Value = ReadIndex29Value(buffer, offset, vtable, remainingDepth);
                this.__index30Value = ReadIndex30Value(buffer, offset, vtable, remainingDepth);
                this.__index31Value = ReadIndex31Value(buffer, offset, vtable, remainingDepth);
                // Last read: field 32, at relative 34 in a table from Serialize.
                this.__index32Value = ReadIndex32Value(buffer, offset, vtable, remainingDepth);

                // Runs once every field holds its value, so the hook sees a complete object.
                OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports the schema type EdgeInStatus rather than this reader class.
            /// </summary>
            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.EdgeInStatus);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// null, because this object holds no reference to the buffer after construction.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;

            /// <summary>
            /// False, in line with the null InputBuffer; both buffer-backed readers report true.
            /// </summary>
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            /// <summary>
            /// Readonly copies of fields 0 to 32, named by index, each assigned exactly once in the
            /// constructor.
            /// </summary>
            private readonly global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags __index0Value;
            private readonly byte __index1Value;
            private readonly global::FENVAVEL.Echo.DataModels.VideoMode __index2Value;
            private readonly ushort __index3Value;
            private readonly ushort __index4Value;
            private readonly global::FENVAVEL.Echo.DataModels.BitDepth __index5Value;
            private readonly float __index6Value;
            private readonly global::FENVAVEL.Echo.DataModels.Colorspace __index7Value;
            private readonly global::FENVAVEL.Echo.DataModels.Chroma __index8Value;
            private readonly global::FENVAVEL.Echo.DataModels.InterlaceMode __index9Value;
            private readonly global::FENVAVEL.Echo.DataModels.SampleRate __index10Value;
            private readonly global::FENVAVEL.Echo.DataModels.PacketTime __index11Value;
            private readonly global::FENVAVEL.Echo.DataModels.SampleMode __index12Value;
            private readonly byte __index13Value;
            private readonly global::FENVAVEL.Echo.DataModels.VideoMode __index14Value;
            private readonly ushort __index15Value;
            private readonly ushort __index16Value;
            private readonly global::FENVAVEL.Echo.DataModels.BitDepth __index17Value;
            private readonly float __index18Value;
            private readonly global::FENVAVEL.Echo.DataModels.Colorspace __index19Value;
            private readonly global::FENVAVEL.Echo.DataModels.Chroma __index20Value;
            private readonly global::FENVAVEL.Echo.DataModels.InterlaceMode __index21Value;
            private readonly global::FENVAVEL.Echo.DataModels.SampleRate __index22Value;
            private readonly global::FENVAVEL.Echo.DataModels.PacketTime __index23Value;
            private readonly global::FENVAVEL.Echo.DataModels.SampleMode __index24Value;
            private readonly byte __index25Value;
            private readonly ushort __index26Value;
            private readonly ushort __index27Value;
            private readonly uint __index28Value;
            private readonly uint __index29Value;
            private readonly byte __index30Value;
            private readonly byte __index31Value;
            private readonly byte __index32Value;

            #region Properties
            /// <summary>
            /// Returns the copy made at construction, or None if the buffer lacked field 0;
            /// assignment goes to FSThrow.NotMutable.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags Flags
            {
                get { return this.__index0Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 1.
            /// </summary>
            public override byte ChId
            {
                get { return this.__index1Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds VideoMode.UNKNOWN if the buffer lacked field 2.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode EVideoMode
            {
                get { return this.__index2Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 3.
            /// </summary>
            public override ushort EWidth
            {
                get { return this.__index3Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 4.
            /// </summary>
            public override ushort EHeight
            {
                get { return this.__index4Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds BitDepth.Unknown if the buffer lacked field 5.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth EDepth
            {
                get { return this.__index5Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 6.
            /// </summary>
            public override float EExactFrameRate
            {
                get { return this.__index6Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds Colorspace.RGB if the buffer lacked field 7.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace EColorspace
            {
                get { return this.__index7Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds Chroma.Ss444 if the buffer lacked field 8.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma EChroma
            {
                get { return this.__index8Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds InterlaceMode.Progressive if the buffer lacked field 9.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.InterlaceMode EInterlaceMode
            {
                get { return this.__index9Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds SampleRate.Unknown if the buffer lacked field 10.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate EaSampleRate
            {
                get { return this.__index10Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds PacketTime.Us125 if the buffer lacked field 11.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.PacketTime EaPacketTime
            {
                get { return this.__index11Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds SampleMode.Unknown if the buffer lacked field 12.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleMode EaSampleMode
            {
                get { return this.__index12Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 13.
            /// </summary>
            public override byte EaNumChannels
            {
                get { return this.__index13Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds VideoMode.UNKNOWN if the buffer lacked field 14.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                get { return this.__index14Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 15.
            /// </summary>
            public override ushort VWidth
            {
                get { return this.__index15Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 16.
            /// </summary>
            public override ushort VHeight
            {
                get { return this.__index16Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds BitDepth.Unknown if the buffer lacked field 17.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get { return this.__index17Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 18.
            /// </summary>
            public override float VExactFrameRate
            {
                get { return this.__index18Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds Colorspace.RGB if the buffer lacked field 19.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get { return this.__index19Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds Chroma.Ss444 if the buffer lacked field 20.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get { return this.__index20Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds InterlaceMode.Progressive if the buffer lacked field 21.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.InterlaceMode VInterlaceMode
            {
                get { return this.__index21Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds SampleRate.Unknown if the buffer lacked field 22.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get { return this.__index22Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds PacketTime.Us125 if the buffer lacked field 23.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get { return this.__index23Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds SampleMode.Unknown if the buffer lacked field 24.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get { return this.__index24Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 25.
            /// </summary>
            public override byte ANumChannels
            {
                get { return this.__index25Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 26.
            /// </summary>
            public override ushort TWidth
            {
                get { return this.__index26Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 27.
            /// </summary>
            public override ushort THeight
            {
                get { return this.__index27Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 28.
            /// </summary>
            public override uint VEdgeInPacketCount
            {
                get { return this.__index28Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 29.
            /// </summary>
            public override uint AEdgeInPacketCount
            {
                get { return this.__index29Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 30.
            /// </summary>
            public override byte DEdgeInUsbRevision
            {
                get { return this.__index30Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 31.
            /// </summary>
            public override byte DEdgeInUsbLock
            {
                get { return this.__index31Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            /// <summary>
            /// Holds 0 if the buffer lacked field 32.
            /// </summary>
            public override byte DEdgeInUsbMaxBuffersUsed
            {
                get { return this.__index32Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }
            #endregion

            /// <summary>
            /// Same lookup as the other readers; in this class each one runs exactly once per
            /// object, from the constructor.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 0);
                if (vtableOffset == 0) { return global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags.None; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NEE1DE8E92888B2A63CC3C06A6DB2E7EBCD6FB6B9E7613FC35EE0990DF21D077D.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 1);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.VideoMode ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 2);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 3);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 4);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 5);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.BitDepth.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// Called once from the constructor; with T = 40 the float lands at 56.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 6);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 7);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Colorspace.RGB; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 8);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Chroma.Ss444; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 9);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.InterlaceMode.Progressive; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 10);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleRate.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.PacketTime ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 11);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.PacketTime.Us125; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 12);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleMode.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 13);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.VideoMode ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 14);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 15);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 16);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 17);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.BitDepth.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 18);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 19);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Colorspace.RGB; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 20);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Chroma.Ss444; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 21);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.InterlaceMode.Progressive; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 22);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleRate.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.PacketTime ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 23);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.PacketTime.Us125; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 24);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleMode.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 25);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 26);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 27);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 this uint is read at 48.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 28);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 29);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 30);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 31);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// The constructor's last read; with T = 40 it reads at 74.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex32Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 32);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
        }

        #endregion

        #region Greedy Mutable Class

        /// <summary>
        /// Reader that, like Greedy, reads every field in its constructor and keeps no buffer, but
        /// stores values in writable fields whose setters accept new values, so the object can be
        /// edited after parsing. A set changes only this object, never the buffer; a later
        /// Serialize of it reads the new values through the getters.
        /// </summary>
        [DebuggerDisplay("GreedyMutable EdgeInStatus")]
        internal sealed class tableReader_5389c29efa7042e698c9a3ad174d3820_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeInStatus, IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// One context per closed generic type, marked GreedyMutable.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.GreedyMutable);

            /// <summary>
            /// Same eager read order as the Greedy constructor, fields 0 to 32 with one local
            /// vtable; a throwing read ends construction before the hook runs.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public tableReader_5389c29efa7042e698c9a3ad174d3820_GreedyMutable(
                TInputBuffer buffer,
                int offset,
                short remainingDepth) : base(__CtorContext)
            {
                // The vtable is only needed during these reads and is not kept.
                FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out var vtable);

                // Initial values from the buffer; the setters below may later overwrite any of
                // them.
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, vtable, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, vtable, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, vtable, remainingDepth);
                this.__index6Value = ReadIndex6Value(buffer, offset, vtable, remainingDepth);
                this.__index7Value = ReadIndex7Value(buffer, offset, vtable, remainingDepth);
                this.__index8Value = ReadIndex8Value(buffer, offset, vtable, remainingDepth);
                this.__index9Value = ReadIndex9Value(buffer, offset, vtable, remainingDepth);
                this.__index10Value = ReadIndex10Value(buffer, offset, vtable, remainingDepth);
                this.__index11Value = ReadIndex11Value(buffer, offset, vtable, remainingDepth);
                this.__index12Value = ReadIndex12Value(buffer, offset, vtable, remainingDepth);
                this.__index13Value = ReadIndex13Value(buffer, offset, vtable, remainingDepth);
                this.__index14Value = ReadIndex14Value(buffer, offset, vtable, remainingDepth);
                this.__index15Value = ReadIndex15Value(buffer, offset, vtable, remainingDepth);
                this.__index16Value = ReadIndex16Value(buffer, offset, vtable, remainingDepth);
                this.__index17Value = ReadIndex17Value(buffer, offset, vtable, remainingDepth);
                this.__index18Value = ReadIndex18Value(buffer, offset, vtable, remainingDepth);
                this.__index19Value = ReadIndex19Value(buffer, offset, vtable, remainingDepth);
                this.__index20Value = ReadIndex20Value(buffer, offset, vtable, remainingDepth);
                this.__index21Value = ReadIndex21Value(buffer, offset, vtable, remainingDepth);
                this.__index22Value = ReadIndex22Value(buffer, offset, vtable, remainingDepth);
                this.__index23Value = ReadIndex23Value(buffer, offset, vtable, remainingDepth);
                this.__index24Value = ReadIndex24Value(buffer, offset, vtable, remainingDepth);
                this.__index25Value = ReadIndex25Value(buffer, offset, vtable, remainingDepth);
                this.__index26Value = ReadIndex26Value(buffer, offset, vtable, remainingDepth);
                this.__index27Value = ReadIndex27Value(buffer, offset, vtable, remainingDepth);
                this.__index28Value = ReadIndex28Value(buffer, offset, vtable, remainingDepth);
                this.__index29Value = ReadIndex29Value(buffer, offset, vtable, remainingDepth);
                this.__index30Value = ReadIndex30Value(buffer, offset, vtable, remainingDepth);
                this.__index31Value = ReadIndex31Value(buffer, offset, vtable, remainingDepth);
                this.__index32Value = ReadIndex32Value(buffer, offset, vtable, remainingDepth);

                // Runs after every field holds its parsed value and before any setter can be
                // called.
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.EdgeInStatus);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// null: the object does not reference the buffer.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;

            /// <summary>
            /// False, as in Greedy; after any set, values may differ from the buffer bytes anyway.
            /// </summary>
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            /// <summary>
            /// Writable storage for fields 0 to 32, first filled by the constructor and later by
            /// the setters.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags __index0Value;
            private byte __index1Value;
            private global::FENVAVEL.Echo.DataModels.VideoMode __index2Value;
            private ushort __index3Value;
            private ushort __index4Value;
            private global::FENVAVEL.Echo.DataModels.BitDepth __index5Value;
            private float __index6Value;
            private global::FENVAVEL.Echo.DataModels.Colorspace __index7Value;
            private global::FENVAVEL.Echo.DataModels.Chroma __index8Value;
            private global::FENVAVEL.Echo.DataModels.InterlaceMode __index9Value;
            private global::FENVAVEL.Echo.DataModels.SampleRate __index10Value;
            private global::FENVAVEL.Echo.DataModels.PacketTime __index11Value;
            private global::FENVAVEL.Echo.DataModels.SampleMode __index12Value;
            private byte __index13Value;
            private global::FENVAVEL.Echo.DataModels.VideoMode __index14Value;
            private ushort __index15Value;
            private ushort __index16Value;
            private global::FENVAVEL.Echo.DataModels.BitDepth __index17Value;
            private float __index18Value;
            private global::FENVAVEL.Echo.DataModels.Colorspace __index19Value;
            private global::FENVAVEL.Echo.DataModels.Chroma __index20Value;
            private global::FENVAVEL.Echo.DataModels.InterlaceMode __index21Value;
            private global::FENVAVEL.Echo.DataModels.SampleRate __index22Value;
            private global::FENVAVEL.Echo.DataModels.PacketTime __index23Value;
            private global::FENVAVEL.Echo.DataModels.SampleMode __index24Value;
            private byte __index25Value;
            private ushort __index26Value;
            private ushort __index27Value;
            private uint __index28Value;
            private uint __index29Value;
            private byte __index30Value;
            private byte __index31Value;
            private byte __index32Value;

            #region Properties
            /// <summary>
            /// The setter stores any EdgeInStatusFlags value as given, including combinations with
            /// no named member.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags Flags
            {
                get { return this.__index0Value; }
                set { this.__index0Value = value; }
            }
            /// <summary>
            /// Any byte 0 to 255 is stored as given.
            /// </summary>
            public override byte ChId
            {
                get { return this.__index1Value; }
                set { this.__index1Value = value; }
            }
            /// <summary>
            /// Any VideoMode value is stored, whether or not it matches a named member.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode EVideoMode
            {
                get { return this.__index2Value; }
                set { this.__index2Value = value; }
            }
            /// <summary>
            /// Any ushort 0 to 65535 is stored.
            /// </summary>
            public override ushort EWidth
            {
                get { return this.__index3Value; }
                set { this.__index3Value = value; }
            }
            /// <summary>
            /// Any ushort is stored; nothing here ties it to EWidth.
            /// </summary>
            public override ushort EHeight
            {
                get { return this.__index4Value; }
                set { this.__index4Value = value; }
            }
            /// <summary>
            /// Any BitDepth value is stored as given.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth EDepth
            {
                get { return this.__index5Value; }
                set { this.__index5Value = value; }
            }
            /// <summary>
            /// Any float is stored, NaN and infinities included; Serialize later writes whatever is
            /// held.
            /// </summary>
            public override float EExactFrameRate
            {
                get { return this.__index6Value; }
                set { this.__index6Value = value; }
            }
            /// <summary>
            /// Any Colorspace value is stored as given.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace EColorspace
            {
                get { return this.__index7Value; }
                set { this.__index7Value = value; }
            }
            /// <summary>
            /// Any Chroma value is stored as given.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma EChroma
            {
                get { return this.__index8Value; }
                set { this.__index8Value = value; }
            }
            /// <summary>
            /// Any InterlaceMode value is stored as given.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.InterlaceMode EInterlaceMode
            {
                get { return this.__index9Value; }
                set { this.__index9Value = value; }
            }
            /// <summary>
            /// Any SampleRate value is stored as given.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate EaSampleRate
            {
                get { return this.__index10Value; }
                set { this.__index10Value = value; }
            }
            /// <summary>
            /// Any PacketTime value is stored as given.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.PacketTime EaPacketTime
            {
                get { return this.__index11Value; }
                set { this.__index11Value = value; }
            }
            /// <summary>
            /// Any SampleMode value is stored as given.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleMode EaSampleMode
            {
                get { return this.__index12Value; }
                set { this.__index12Value = value; }
            }
            /// <summary>
            /// Any byte is stored.
            /// </summary>
            public override byte EaNumChannels
            {
                get { return this.__index13Value; }
                set { this.__index13Value = value; }
            }
            /// <summary>
            /// Any VideoMode value is stored, independent of EVideoMode.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                get { return this.__index14Value; }
                set { this.__index14Value = value; }
            }
            /// <summary>
            /// Any ushort is stored.
            /// </summary>
            public override ushort VWidth
            {
                get { return this.__index15Value; }
                set { this.__index15Value = value; }
            }
            /// <summary>
            /// Any ushort is stored.
            /// </summary>
            public override ushort VHeight
            {
                get { return this.__index16Value; }
                set { this.__index16Value = value; }
            }
            /// <summary>
            /// Any BitDepth value is stored.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get { return this.__index17Value; }
                set { this.__index17Value = value; }
            }
            /// <summary>
            /// Any float is stored, independent of EExactFrameRate.
            /// </summary>
            public override float VExactFrameRate
            {
                get { return this.__index18Value; }
                set { this.__index18Value = value; }
            }
            /// <summary>
            /// Any Colorspace value is stored.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get { return this.__index19Value; }
                set { this.__index19Value = value; }
            }
            /// <summary>
            /// Any Chroma value is stored.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get { return this.__index20Value; }
                set { this.__index20Value = value; }
            }
            /// <summary>
            /// Any InterlaceMode value is stored.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.InterlaceMode VInterlaceMode
            {
                get { return this.__index21Value; }
                set { this.__index21Value = value; }
            }
            /// <summary>
            /// Any SampleRate value is stored.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get { return this.__index22Value; }
                set { this.__index22Value = value; }
            }
            /// <summary>
            /// Any PacketTime value is stored.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get { return this.__index23Value; }
                set { this.__index23Value = value; }
            }
            /// <summary>
            /// Any SampleMode value is stored.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get { return this.__index24Value; }
                set { this.__index24Value = value; }
            }
            /// <summary>
            /// Any byte is stored.
            /// </summary>
            public override byte ANumChannels
            {
                get { return this.__index25Value; }
                set { this.__index25Value = value; }
            }
            /// <summary>
            /// Any ushort is stored.
            /// </summary>
            public override ushort TWidth
            {
                get { return this.__index26Value; }
                set { this.__index26Value = value; }
            }
            /// <summary>
            /// Any ushort is stored.
            /// </summary>
            public override ushort THeight
            {
                get { return this.__index27Value; }
                set { this.__index27Value = value; }
            }
            /// <summary>
            /// Any uint is stored.
            /// </summary>
            public override uint VEdgeInPacketCount
            {
                get { return this.__index28Value; }
                set { this.__index28Value = value; }
            }
            /// <summary>
            /// Any uint is stored.
            /// </summary>
            public override uint AEdgeInPacketCount
            {
                get { return this.__index29Value; }
                set { this.__index29Value = value; }
            }
            /// <summary>
            /// Any byte is stored.
            /// </summary>
            public override byte DEdgeInUsbRevision
            {
                get { return this.__index30Value; }
                set { this.__index30Value = value; }
            }
            /// <summary>
            /// Any byte is stored.
            /// </summary>
            public override byte DEdgeInUsbLock
            {
                get { return this.__index31Value; }
                set { this.__index31Value = value; }
            }
            /// <summary>
            /// Any byte is stored; this is the last of the 33 editable properties.
            /// </summary>
            public override byte DEdgeInUsbMaxBuffersUsed
            {
                get { return this.__index32Value; }
                set { this.__index32Value = value; }
            }
            #endregion

            /// <summary>
            /// Same lookup as the other readers, run once per field from the constructor; its
            /// default becomes the starting value a setter may replace.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 0);
                if (vtableOffset == 0) { return global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags.None; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NEE1DE8E92888B2A63CC3C06A6DB2E7EBCD6FB6B9E7613FC35EE0990DF21D077D.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 1);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.VideoMode ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 2);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 3);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 4);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 5);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.BitDepth.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// An absent float starts as 0 before any set.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 6);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// An absent field starts as Colorspace.RGB before any set.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 7);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Colorspace.RGB; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 8);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Chroma.Ss444; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 9);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.InterlaceMode.Progressive; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 10);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleRate.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.PacketTime ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 11);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.PacketTime.Us125; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 12);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleMode.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 13);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.VideoMode ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 14);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 15);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 16);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 17);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.BitDepth.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 18);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 19);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Colorspace.RGB; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 20);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.Chroma.Ss444; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 21);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.InterlaceMode.Progressive; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 22);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleRate.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.PacketTime ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 23);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.PacketTime.Us125; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 24);
                if (vtableOffset == 0) { return FENVAVEL.Echo.DataModels.SampleMode.Unknown; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 25);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 26);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 27);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// With T = 40 this uint is read at 48.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 28);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 29);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 30);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 31);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
            /// <summary>
            /// The constructor's last read; with T = 40 it reads at 74.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex32Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableOffset = vtable.OffsetOf(buffer, 32);
                if (vtableOffset == 0) { return 0; }
                int absoluteOffset = offset + vtableOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absoluteOffset, remainingDepth);
            }
        }

        #endregion

        /// <summary>
        /// Holds one static TableFieldContext per field, in index order 0 to 32, each built from
        /// the field's full dotted path and two false flags; being static readonly, each is created
        /// once when the class is first used.
        /// </summary>
        private static class tableMetadata_1bd24d3aaaf84cf5bde078d73d76609b
        {
            /// <summary>
            /// Entry for field 0, keyed by the full path of Flags.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext Flags = new("FENVAVEL.Echo.DataModels.EdgeInStatus.Flags", false, false);
            /// <summary>
            /// Entry for field 1, ChId.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext ChId = new("FENVAVEL.Echo.DataModels.EdgeInStatus.ChId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EVideoMode = new("FENVAVEL.Echo.DataModels.EdgeInStatus.EVideoMode", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EWidth = new("FENVAVEL.Echo.DataModels.EdgeInStatus.EWidth", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EHeight = new("FENVAVEL.Echo.DataModels.EdgeInStatus.EHeight", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EDepth = new("FENVAVEL.Echo.DataModels.EdgeInStatus.EDepth", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EExactFrameRate = new("FENVAVEL.Echo.DataModels.EdgeInStatus.EExactFrameRate", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EColorspace = new("FENVAVEL.Echo.DataModels.EdgeInStatus.EColorspace", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EChroma = new("FENVAVEL.Echo.DataModels.EdgeInStatus.EChroma", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EInterlaceMode = new("FENVAVEL.Echo.DataModels.EdgeInStatus.EInterlaceMode", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EaSampleRate = new("FENVAVEL.Echo.DataModels.EdgeInStatus.EaSampleRate", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EaPacketTime = new("FENVAVEL.Echo.DataModels.EdgeInStatus.EaPacketTime", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EaSampleMode = new("FENVAVEL.Echo.DataModels.EdgeInStatus.EaSampleMode", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EaNumChannels = new("FENVAVEL.Echo.DataModels.EdgeInStatus.EaNumChannels", false, false);
            /// <summary>
            /// Entry for field 14, VVideoMode, which starts the block that mirrors fields 2 to 13.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext VVideoMode = new("FENVAVEL.Echo.DataModels.EdgeInStatus.VVideoMode", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VWidth = new("FENVAVEL.Echo.DataModels.EdgeInStatus.VWidth", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VHeight = new("FENVAVEL.Echo.DataModels.EdgeInStatus.VHeight", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VDepth = new("FENVAVEL.Echo.DataModels.EdgeInStatus.VDepth", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VExactFrameRate = new("FENVAVEL.Echo.DataModels.EdgeInStatus.VExactFrameRate", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VColorspace = new("FENVAVEL.Echo.DataModels.EdgeInStatus.VColorspace", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VChroma = new("FENVAVEL.Echo.DataModels.EdgeInStatus.VChroma", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VInterlaceMode = new("FENVAVEL.Echo.DataModels.EdgeInStatus.VInterlaceMode", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ASampleRate = new("FENVAVEL.Echo.DataModels.EdgeInStatus.ASampleRate", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext APacketTime = new("FENVAVEL.Echo.DataModels.EdgeInStatus.APacketTime", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ASampleMode = new("FENVAVEL.Echo.DataModels.EdgeInStatus.ASampleMode", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ANumChannels = new("FENVAVEL.Echo.DataModels.EdgeInStatus.ANumChannels", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext TWidth = new("FENVAVEL.Echo.DataModels.EdgeInStatus.TWidth", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext THeight = new("FENVAVEL.Echo.DataModels.EdgeInStatus.THeight", false, false);
            /// <summary>
            /// Entries for fields 28 and 29, the two uint packet counts.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext VEdgeInPacketCount = new("FENVAVEL.Echo.DataModels.EdgeInStatus.VEdgeInPacketCount", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext AEdgeInPacketCount = new("FENVAVEL.Echo.DataModels.EdgeInStatus.AEdgeInPacketCount", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext DEdgeInUsbRevision = new("FENVAVEL.Echo.DataModels.EdgeInStatus.DEdgeInUsbRevision", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext DEdgeInUsbLock = new("FENVAVEL.Echo.DataModels.EdgeInStatus.DEdgeInUsbLock", false, false);
            /// <summary>
            /// Entry for field 32, the last field.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext DEdgeInUsbMaxBuffersUsed = new("FENVAVEL.Echo.DataModels.EdgeInStatus.DEdgeInUsbMaxBuffersUsed", false, false);
        }

        #endregion
    }
}
