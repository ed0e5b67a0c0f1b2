/*
 * Holds an EdgeOutStatus record and reads its fields from a FlatBuffers-encoded buffer, as part of
 * a reader class that derives from EdgeOutStatus and is generic over the input buffer type. The
 * overridden properties are plain get/set pairs over private backing fields, so reading or writing
 * them touches only the in-memory object and never the buffer. Each static ReadIndex method takes
 * the buffer, the table's start offset and its vtable, and looks up one field slot in the vtable.
 * If the slot is empty it returns that field's default; otherwise it passes the absolute position
 * to a per-type Parse helper. The methods share no state and can be called in any order, and
 * remainingDepth is forwarded unchanged to every helper.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using FENVAVEL.Echo.DataModels;
using FlatSharp;

namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8 {
    using Type4 = FENVAVEL.Echo.DataModels.EdgeOutStatus;

    internal static partial class Helpers {
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_GreedyMutable<TInputBuffer> : Type4, IFlatBufferDeserializedObject
                    where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Each override below returns and stores a private backing field directly: the getter
            /// never reads the buffer and the setter writes only to memory, so a value changed here
            /// does not change the source bytes. The backing field numbers run from 50 to 86, one
            /// per property in declaration order.
            /// </summary>
            public override ushort VExpectedFrameSizePacketCount {get {return __index50Value;}set{__index50Value = value;}}
            /// <summary>
            /// A uint property holds 0 to 4294967295, so a caller that increments it past the top
            /// wraps to 0 under C#'s default unchecked arithmetic.
            /// </summary>
            public override uint VWriteFrameCount {get {return __index51Value;}set{__index51Value = value;}}
            public override ushort VWritePartialFramesCount {get {return __index52Value;}set{__index52Value = value;}}
            public override ushort VWriteOversizeFramesCount {get {return __index53Value;}set{__index53Value = value;}}
            public override uint VReadFramesCount {get {return __index54Value;}set{__index54Value = value;}}
            public override ushort VReadPartialFramesCount {get {return __index55Value;}set{__index55Value = value;}}
            public override ushort VReadOversizeFramesCount {get {return __index56Value;}set{__index56Value = value;}}
            public override ushort VWriteDroppedPacketsFrameCount {get {return __index57Value;}set{__index57Value = value;}}
            public override ushort VReadOversizePacketsCount {get {return __index58Value;}set{__index58Value = value;}}
            public override ushort VFrameRepeatBlankCount {get {return __index59Value;}set{__index59Value = value;}}
            /// <summary>
            /// Byte-typed, so it ranges from 0 to 255. Assigning an int needs an explicit cast that
            /// drops the high bits; for example, 300 becomes 44.
            /// </summary>
            public override byte VVideoForcedTimingCount {get {return __index60Value;}set{__index60Value = value;}}
            public override uint AFailsafeChOutPacketCount {get {return __index61Value;}set{__index61Value = value;}}
            public override byte AChId {get {return __index62Value;}set{__index62Value = value;}}
            public override byte AChEn {get {return __index63Value;}set{__index63Value = value;}}
            public override ushort APktBufferSize {get {return __index64Value;}set{__index64Value = value;}}
            public override byte ALink1StreamDetected {get {return __index65Value;}set{__index65Value = value;}}
            public override byte ALink0StreamDetected {get {return __index66Value;}set{__index66Value = value;}}
            public override byte ALinkSkewIsValid {get {return __index67Value;}set{__index67Value = value;}}
            public override byte ALink1IsAheadOfLink0 {get {return __index68Value;}set{__index68Value = value;}}
            public override uint AEstimatedLinkSkewInNs {get {return __index69Value;}set{__index69Value = value;}}
            public override ushort ALink0LatePacketsDetected {get {return __index70Value;}set{__index70Value = value;}}
            public override ushort ALink1LatePacketsDetected {get {return __index71Value;}set{__index71Value = value;}}
            public override ushort ALink0MissingOrOutOfOrderPackets {get {return __index72Value;}set{__index72Value = value;}}
            public override ushort ALink1MissingOrOutOfOrderPackets {get {return __index73Value;}set{__index73Value = value;}}
            public override ushort ALink0LossOfLinkDetected {get {return __index74Value;}set{__index74Value = value;}}
            public override ushort ALink1LossOfLinkDetected {get {return __index75Value;}set{__index75Value = value;}}
            /// <summary>
            /// Ushort-typed, with a range of 0 to 65535. A cast from 65536 stores 0 and a cast from
            /// 65537 stores 1.
            /// </summary>
            public override ushort APacketCountActual {get {return __index76Value;}set{__index76Value = value;}}
            public override ushort APacketPointerDifference {get {return __index77Value;}set{__index77Value = value;}}
            public override ushort AAcceptedPacketCount {get {return __index78Value;}set{__index78Value = value;}}
            public override ushort ADroppedPacketCount {get {return __index79Value;}set{__index79Value = value;}}
            public override ushort AWDResetCount {get {return __index80Value;}set{__index80Value = value;}}
            public override ushort ASeqNrOffset {get {return __index81Value;}set{__index81Value = value;}}
            public override uint APacketTimeBtwWritesNs {get {return __index82Value;}set{__index82Value = value;}}
            public override uint APacketTimeBtwWritesMaxNs {get {return __index83Value;}set{__index83Value = value;}}
            public override uint APacketTimeBtwReadsNs {get {return __index84Value;}set{__index84Value = value;}}
            public override uint APacketTimeBtwReadsMaxNs {get {return __index85Value;}set{__index85Value = value;}}
            /// <summary>
            /// This is the last override, and its backing field number 86 is the highest in the
            /// class.
            /// </summary>
            public override byte Clkspilock {get {return __index86Value;}set{__index86Value = value;}}

            /// <summary>
            /// Reads vtable slot 0 as EdgeOutStatusFlags. OffsetOf gives the field's offset
            /// relative to the table start, and a result of 0 follows the FlatBuffers rule that an
            /// absent field has no stored bytes. In that case the method yields None without
            /// touching the buffer. Every ReadIndex method below uses these same four steps and
            /// changes only the slot number, the default and the parse helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.EdgeOutStatusFlags ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 0);
                // An idx of 0 marks the field as not written. Returning here stops the helper from
                // parsing at the table start itself.
                if (0 == idx) return FENVAVEL.Echo.DataModels.EdgeOutStatusFlags.None;
                // Converts the table-relative offset to a buffer position. With the table at
                // offset 100 and idx 8, the value is parsed from byte 108.
                int actualIdx = offset + idx;
                // remainingDepth is passed on exactly as received, and this method does not lower
                // it.
                return FlatSharp.Compiler.Generated.NFAD7A79D3FEA2A163EDA89A7E345111B58A84A086F6DC1267D648797B1FF20B7.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 1 as a byte, giving 0 when the slot is empty. A stored 0 and an absent
            /// field therefore look the same to the caller. Slots 13, 24, 32, 33 and 35 use the
            /// same byte helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 1);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 2 as a VideoMode. When the vtable holds 0 for this slot the result is
            /// UNKNOWN, and nothing is read from the buffer.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.VideoMode ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 2);
                if (0 == idx) return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 3 as a ushort from 0 to 65535, or 0 if the slot is empty. Slots 4, 14,
            /// 15, 29, 30 and 34 use the same ushort helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 3);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Matches the slot 3 reader except for the slot it looks up. Swapping the two index
            /// numbers would silently swap their values, because nothing else tells the fields
            /// apart.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 4);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 5 as a BitDepth and defaults to Unknown when the slot is empty. Its parse
            /// helper is the same one slot 16 uses.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 5);
                if (0 == idx) return FENVAVEL.Echo.DataModels.BitDepth.Unknown;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 6 as a float. The literal 0 returned for an empty slot converts
            /// implicitly to 0.0f. The float helper here also serves slot 17.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 6);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 7 as a Colorspace. An empty slot yields RGB, a concrete member rather
            /// than an Unknown one, so an absent field cannot be told apart from a stored RGB. Slot
            /// 18 shares the helper and the default.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 7);
                if (0 == idx) return FENVAVEL.Echo.DataModels.Colorspace.RGB;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 8 as a Chroma and returns Ss444 when the slot is empty. A written Ss444
            /// and a missing field therefore give the same value. Slot 19 uses the same helper and
            /// default.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 8);
                if (0 == idx) return FENVAVEL.Echo.DataModels.Chroma.Ss444;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 9 as an InterlaceMode, with Progressive as the empty-slot result. Its
            /// helper and default are shared with slot 20.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 9);
                if (0 == idx) return FENVAVEL.Echo.DataModels.InterlaceMode.Progressive;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 10 as a uint, or 0 if the slot is empty. Slots 25, 26, 27 and 28 go
            /// through the same uint helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 10);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 11 as a SampleRate and returns Unknown when the vtable slot holds 0. Slot
            /// 21 uses the same helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 11);
                if (0 == idx) return FENVAVEL.Echo.DataModels.SampleRate.Unknown;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 12 as a SampleMode, defaulting to Unknown. Slot 23 reads the same type
            /// through the same helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 12);
                if (0 == idx) return FENVAVEL.Echo.DataModels.SampleMode.Unknown;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 13 as a byte with the shared byte helper, returning 0 when the slot is
            /// empty.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 13);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 14 as a ushort, returning 0 for an empty slot. Like every scalar reader
            /// here, it gives the caller no separate signal that the field was absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 14);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 15 as a ushort through the shared helper. An offset found in the vtable
            /// is added to the table start before parsing, as in the slot 0 reader.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 15);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 16 as a BitDepth, the second field of that type. It uses the same helper
            /// and Unknown default as slot 5, and the two fields are distinct only through their
            /// vtable indices.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 16);
                if (0 == idx) return FENVAVEL.Echo.DataModels.BitDepth.Unknown;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 17 as a float, the second float field, with the same helper and 0 default
            /// as slot 6.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 17);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 18 as a Colorspace and returns RGB when the slot is empty. This matches
            /// the slot 7 reader in helper and default.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 18);
                if (0 == idx) return FENVAVEL.Echo.DataModels.Colorspace.RGB;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 19 as a Chroma, with Ss444 for an empty slot, using the same helper as
            /// slot 8.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 19);
                if (0 == idx) return FENVAVEL.Echo.DataModels.Chroma.Ss444;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 20 as an InterlaceMode and returns Progressive when no offset is stored.
            /// This mirrors the slot 9 reader.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 20);
                if (0 == idx) return FENVAVEL.Echo.DataModels.InterlaceMode.Progressive;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 21 as a SampleRate, defaulting to Unknown. It uses the helper shared with
            /// slot 11.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 21);
                if (0 == idx) return FENVAVEL.Echo.DataModels.SampleRate.Unknown;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 22 as a PacketTime and returns Us125 when the slot is empty. It is the
            /// only PacketTime field in these methods, and its helper is called nowhere else here.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.PacketTime ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 22);
                if (0 == idx) return FENVAVEL.Echo.DataModels.PacketTime.Us125;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 23 as a SampleMode with Unknown as the default. Its helper is the one
            /// slot 12 uses.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 23);
                if (0 == idx) return FENVAVEL.Echo.DataModels.SampleMode.Unknown;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 24 as a byte, returning 0 when the vtable slot is 0.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 24);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 25 as a uint through the helper shared with slots 10 and 26 to 28. An
            /// empty slot gives 0.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 25);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 26 as a uint. When present, the field's bytes begin at the table offset
            /// plus the vtable entry.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 26);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 27 as a uint, or 0 when the slot is empty, with the same helper as the
            /// other uint slots.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 27);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 28 as a uint. It is the last of the five uint readers, all of which use
            /// one helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 28);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 29 as a ushort and returns 0 for an empty slot.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 29);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 30 as a ushort with the shared ushort helper. The result is 0 both when
            /// the field is absent and when a 0 was stored.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 30);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 31 as a list of ThumbnailCompositeStatus. It is the only reader whose
            /// empty-slot result is null rather than a value. It is also the only one that calls
            /// Parse_GreedyMutable and passes a fourth argument, the MThumbnailCompositesStatus
            /// metadata entry, alongside the buffer, position and depth.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static IList<FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 31);
                // Returns null rather than an empty list, so code that iterates or counts the
                // result must first check for null.
                if (0 == idx) return null;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N42C7E9011134496D2A1925F071588C2CBBB3CFF7F299FE8258F26A2E1E8C2B2E.Helpers.Parse_GreedyMutable(buffer, actualIdx, remainingDepth, Helpers.tableMetadata_c0630d4171574e5b9c37359023f474cf.MThumbnailCompositesStatus);
            }

            /// <summary>
            /// Reads slot 32 as a byte, defaulting to 0, with the byte helper shared by slots 1,
            /// 13, 24, 33 and 35.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex32Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 32);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 33 as a byte and returns 0 if the vtable slot is 0.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex33Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 33);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 34 as a ushort, the last ushort field, and returns 0 when the slot is
            /// empty.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex34Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 34);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }

            /// <summary>
            /// Reads slot 35 as a byte, with 0 when the slot is empty. Slot 35 is the highest index
            /// that any ReadIndex method in this class looks up.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex35Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int idx = vtable.OffsetOf(buffer, 35);
                if (0 == idx) return 0;
                int actualIdx = offset + idx;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, actualIdx, remainingDepth);
            }
        }
    }
}
