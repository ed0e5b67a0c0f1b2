#pragma warning disable CS1591

namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8
{
    internal static partial class Helpers
    {
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeOutStatus, IFlatBufferDeserializedObject where TInputBuffer : FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Reads field index 10 as a uint. Every method below follows the same three steps: ask
            /// the vtable for the slot, return a fixed default when the slot is zero, else parse at
            /// table start plus slot value. A change to the pattern in one method usually belongs
            /// in all forty-four.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            // OffsetOf returns the field's distance in bytes from the table start,
                            // not a position in the whole buffer. The index 10 must match the
                            // field's declared index in the schema; a wrong number silently reads
                            // a neighbouring field's bytes as a uint.
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 10);
            // Under FlatBuffers rules a zero slot means the writer left the field out, for example
            // because it held the default or came from a schema without this field.
            if (vtableOffset == 0)
            {
                // An absent uint reads as 0, so a caller cannot tell an omitted field from one
                // explicitly written as 0.
                return (uint)0;
            }

            // Worked example: a table starting at buffer offset 200 whose vtable slot for index 10
            // holds 12 gives physicalOffset 212, where the four bytes of the value begin.
            int physicalOffset = offset + vtableOffset;
                // The helper reads the value at the absolute position. remainingDepth is passed on
                // exactly as received; this method neither checks nor lowers it.
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 11 as a SampleRate. Index 21 has the same type, default and
            /// helper, so the two differ only in their slot number.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 11);
            if (vtableOffset == 0)
            {
                // An absent field reads as SampleRate.Unknown, so a missing field and one written
                // as Unknown cannot be told apart here.
                return global::FENVAVEL.Echo.DataModels.SampleRate.Unknown;
            }

            int physicalOffset = offset + vtableOffset;
                // This helper is the same one used for index 21. Any change to how SampleRate is
                // stored affects both fields at once.
                return global::FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 12 as a SampleMode, with the same default and helper as index 23.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 12);
            if (vtableOffset == 0)
            {
                // An absent field falls back to SampleMode.Unknown rather than failing, so callers
                // must treat Unknown as a possible "not sent" value.
                return global::FENVAVEL.Echo.DataModels.SampleMode.Unknown;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 13 as a byte. The same byte helper also serves indices 24, 32, 33
            /// and 35 through 38, eight byte fields in all.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 13);
            if (vtableOffset == 0)
            {
                // An absent byte field reads as 0.
                return (byte)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 14 as a ushort. Eighteen fields in this class share this one
            /// ushort helper: 14, 15, 29, 30, 34, 40 through 50, 52 and 53.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 14);
            if (vtableOffset == 0)
            {
                // An absent ushort reads as 0, the same as a field explicitly written with value
                // 0.
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 15 as a ushort. It is identical to index 14 apart from the slot
            /// number, which is the only thing that keeps the two fields apart.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            // Slot 15 is looked up independently of slot 14. A buffer may contain
                            // either one, both or neither.
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 15);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 16 as a BitDepth; the default when absent is BitDepth.Unknown.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 16);
            if (vtableOffset == 0)
            {
                return global::FENVAVEL.Echo.DataModels.BitDepth.Unknown;
            }

            int physicalOffset = offset + vtableOffset;
                // The BitDepth helper is used only here in this class. The value found at
                // physicalOffset is returned as parsed, with no range check in this method.
                return global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 17 as a float, the only floating-point field in this set.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 17);
            if (vtableOffset == 0)
            {
                // An absent float reads as positive zero. A stored 0.0 comes back the same way, so
                // zero and missing look alike to the caller.
                return (float)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 18 as a Colorspace. Unlike most enum fields here, its default is a
            /// concrete member, RGB, rather than Unknown.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 18);
            if (vtableOffset == 0)
            {
                // A writer that omits this field is read as RGB. Any reader that needs to know
                // whether the colorspace was actually sent cannot learn it from this method.
                return global::FENVAVEL.Echo.DataModels.Colorspace.RGB;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 19 as a Chroma, defaulting to Chroma.Ss444 when the slot is zero.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 19);
            if (vtableOffset == 0)
            {
                // As with index 18, the fallback is a real setting rather than an Unknown marker.
                // Absent and explicitly Ss444 give the same result.
                return global::FENVAVEL.Echo.DataModels.Chroma.Ss444;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 20 as an InterlaceMode, defaulting to InterlaceMode.Progressive.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 20);
            if (vtableOffset == 0)
            {
                return global::FENVAVEL.Echo.DataModels.InterlaceMode.Progressive;
            }

            int physicalOffset = offset + vtableOffset;
                // The InterlaceMode helper appears only for this field. It reads at the absolute
                // position computed just above.
                return global::FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 21 as a SampleRate, mirroring index 11 with the same Unknown
            /// default and the same helper.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            // Slot 21 is distinct from slot 11, so a buffer can carry two
                            // independent SampleRate values for this table.
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 21);
            if (vtableOffset == 0)
            {
                return global::FENVAVEL.Echo.DataModels.SampleRate.Unknown;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 22 as a PacketTime, defaulting to PacketTime.Us125 when the field
            /// is absent.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.PacketTime ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 22);
            if (vtableOffset == 0)
            {
                // The default is a concrete PacketTime member, so an omitted field cannot be told
                // apart from one explicitly set to Us125.
                return global::FENVAVEL.Echo.DataModels.PacketTime.Us125;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 23 as a SampleMode, the second SampleMode field after index 12,
            /// with the same helper and Unknown default.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 23);
            if (vtableOffset == 0)
            {
                return global::FENVAVEL.Echo.DataModels.SampleMode.Unknown;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 24 as a byte through the shared byte helper; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 24);
            if (vtableOffset == 0)
            {
                return (byte)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 25 as a uint. Indices 25 through 28 are four consecutive uint
            /// fields that share one helper with indices 10, 39 and 51.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            // Each of the four uint reads does its own vtable lookup. Reading
                            // several fields costs one OffsetOf call per field, with nothing
                            // cached between calls.
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 25);
            if (vtableOffset == 0)
            {
                return (uint)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 26 as a uint; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 26);
            if (vtableOffset == 0)
            {
                return (uint)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 27 as a uint; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 27);
            if (vtableOffset == 0)
            {
                return (uint)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 28 as a uint, the last of the run of four; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 28);
            if (vtableOffset == 0)
            {
                return (uint)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 29 as a ushort. This field and index 30 sit between the uint run
            /// and the list at index 31.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 29);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 30 as a ushort; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 30);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 31, the only non-scalar field in this set: a list of
            /// ThumbnailCompositeStatus.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 31);
            if (vtableOffset == 0)
            {
                // default for an IList is null, not an empty list. Callers must handle null when
                // the writer omitted the vector, while a written but empty vector is left to the
                // helper to represent.
                return default;
            }

            // Under the FlatBuffers format the bytes at this position hold a relative offset to
            // the vector, not its elements. Following that offset is left to the helper.
            int physicalOffset = offset + vtableOffset;
                // This is the only call that uses Parse_Progressive instead of Parse. It also
                // passes the extra argument MThumbnailCompositesStatus from
                // tableMetadata_c0630d4171574e5b9c37359023f474cf, whose effect lies inside the
                // helper. remainingDepth is handed on unchanged here.
                return global::FlatSharp.Compiler.Generated.N42C7E9011134496D2A1925F071588C2CBBB3CFF7F299FE8258F26A2E1E8C2B2E.Helpers.Parse_Progressive<TInputBuffer>(buffer, physicalOffset, remainingDepth, Helpers.tableMetadata_c0630d4171574e5b9c37359023f474cf.MThumbnailCompositesStatus);
            }
            /// <summary>
            /// Reads field index 32 as a byte; absent gives 0. Indices 32 and 33 share the byte
            /// helper.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex32Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 32);
            if (vtableOffset == 0)
            {
                return (byte)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 33 as a byte; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex33Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 33);
            if (vtableOffset == 0)
            {
                return (byte)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 34 as a ushort, sitting between two runs of byte fields; absent
            /// gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex34Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 34);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 35 as a byte. Indices 35 through 38 form a run of four byte fields
            /// with identical bodies apart from the slot number.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex35Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 35);
            if (vtableOffset == 0)
            {
                return (byte)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 36 as a byte; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex36Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 36);
            if (vtableOffset == 0)
            {
                return (byte)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 37 as a byte; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex37Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 37);
            if (vtableOffset == 0)
            {
                return (byte)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 38 as a byte, the last of the byte run; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex38Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 38);
            if (vtableOffset == 0)
            {
                return (byte)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 39 as a uint through the shared uint helper; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex39Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 39);
            if (vtableOffset == 0)
            {
                return (uint)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 40 as a ushort. Indices 40 through 50 are eleven consecutive
            /// ushort fields, all using the same helper and the same 0 default.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex40Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            // Because these eleven methods differ only in this index, a wrong
                            // number here would swap two same-typed fields without any type error
                            // to reveal it.
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 40);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 41 as a ushort; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex41Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 41);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 42 as a ushort; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex42Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 42);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 43 as a ushort; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex43Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 43);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 44 as a ushort; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex44Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 44);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 45 as a ushort; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex45Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 45);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 46 as a ushort; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex46Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 46);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 47 as a ushort; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex47Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 47);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 48 as a ushort; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex48Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 48);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 49 as a ushort; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex49Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 49);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 50 as a ushort, closing the run that began at index 40; absent
            /// gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex50Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 50);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 51 as a uint, the last uint field in this set; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex51Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 51);
            if (vtableOffset == 0)
            {
                return (uint)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 52 as a ushort; absent gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex52Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 52);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
            /// <summary>
            /// Reads field index 53 as a ushort, the highest field index handled here; absent gives
            /// 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex53Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                            int vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 53);
            if (vtableOffset == 0)
            {
                return (ushort)0;
            }

            int physicalOffset = offset + vtableOffset;
                // As in every method above, the absolute position is the table start plus the slot
                // value. For example, start 400 and slot 90 give 490.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, physicalOffset, remainingDepth);
            }
        }
    }
}
#pragma warning restore CS1591
