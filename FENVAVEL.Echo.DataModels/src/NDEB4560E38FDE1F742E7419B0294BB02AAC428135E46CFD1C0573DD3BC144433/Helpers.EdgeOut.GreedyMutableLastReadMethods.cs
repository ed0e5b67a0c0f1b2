#pragma warning disable CS1591
#pragma warning disable CS1573
#pragma warning disable CA1307
#pragma warning disable SYSLIB0041

namespace FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433
{
    using System;
    using System.Buffers;
#if NETCOREAPP3_1_OR_GREATER
    using System.Collections.Immutable;
#endif
    using FENVAVEL.Echo.DataModels;
    using global::FlatSharp;
    using global::FlatSharp.Attributes;
    using global::FlatSharp.Internal;

    internal static partial class Helpers
    {
        internal sealed partial class tableReader_3c5e042994bd4fddb178407cb80fadcb_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOut, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.SByte ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 9);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 10);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.AudioChannel> ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 11);
                if (fieldOffset == 0) return default;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NE314FA0D7AB1AA9A54905DD528140731A4436667E54F6EEDFA7EC56C7F7621CF.Helpers.Parse_GreedyMutable(
                    buffer,
                    bufferOffset,
                    remainingDepth,
                    tableMetadata_4e62a454c79048ddab48f74ad4132e9c.EaChannels);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoTestPattern ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 12);
                if (fieldOffset == 0) return global::FENVAVEL.Echo.DataModels.VideoTestPattern.ColorField;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N8E01805C5087B5820E690059DE8368808D68F9CE0FA54019C39BFD48E51B8988.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt32 ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 13);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 14);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 15);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex16Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 16);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex17Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 17);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex18Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 18);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> ReadIndex19Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 19);
                if (fieldOffset == 0) return default;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N11D39CCBB070E73EF74CE0E9626FCF52DEEA82EA8417FF463652C1FACBB2F1D7.Helpers.Parse_GreedyMutable(
                    buffer,
                    bufferOffset,
                    remainingDepth,
                    tableMetadata_4e62a454c79048ddab48f74ad4132e9c.MThumbnailComposites);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex20Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 20);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt32 ReadIndex21Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 21);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex22Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 22);
                if (fieldOffset == 0) return global::FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex23Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 23);
                if (fieldOffset == 0) return global::FENVAVEL.Echo.DataModels.BitDepth.Unknown;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex24Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 24);
                if (fieldOffset == 0) return global::FENVAVEL.Echo.DataModels.Colorspace.RGB;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex25Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 25);
                if (fieldOffset == 0) return global::FENVAVEL.Echo.DataModels.Chroma.Ss444;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex26Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 26);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt32 ReadIndex27Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 27);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleRate ReadIndex28Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 28);
                if (fieldOffset == 0) return global::FENVAVEL.Echo.DataModels.SampleRate.Unknown;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.PacketTime ReadIndex29Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 29);
                if (fieldOffset == 0) return global::FENVAVEL.Echo.DataModels.PacketTime.Us125;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleMode ReadIndex30Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 30);
                if (fieldOffset == 0) return global::FENVAVEL.Echo.DataModels.SampleMode.Unknown;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex31Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 31);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex32Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 32);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt32 ReadIndex33Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 33);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt16 ReadIndex34Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 34);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex35Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 35);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt32 ReadIndex36Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 36);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt16 ReadIndex37Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 37);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt16 ReadIndex38Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 38);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex39Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 39);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex40Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 40);
                if (fieldOffset == 0) return default;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_GreedyMutable(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt16 ReadIndex41Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 41);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex42Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 42);
                if (fieldOffset == 0) return default;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_GreedyMutable(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt16 ReadIndex43Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 43);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex44Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int bufferOffset;
                int fieldOffset = vtable.OffsetOf(buffer, 44);
                if (fieldOffset == 0) return 0;
                bufferOffset = offset + fieldOffset;

                var val = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                    buffer,
                    bufferOffset,
                    remainingDepth);

                return val;
            }

            private static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new global::FlatSharp.FlatBufferDeserializationContext(global::FlatSharp.FlatBufferDeserializationOption.GreedyMutable);
        }
    }
}

#pragma warning restore CS1591
#pragma warning restore CS1573
#pragma warning restore CA1307
#pragma warning restore SYSLIB0041
