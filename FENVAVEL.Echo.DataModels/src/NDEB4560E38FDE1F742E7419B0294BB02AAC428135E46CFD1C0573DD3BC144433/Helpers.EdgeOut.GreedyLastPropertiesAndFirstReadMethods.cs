#nullable enable

namespace FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433
{
    using FlatSharp;
    
    internal static partial class Helpers
    {
        internal sealed partial class tableReader_3c5e042994bd4fddb178407cb80fadcb_Greedy<
            TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeOut, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <inheritdoc />
            public override FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get => __index24Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get => __index25Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override byte AChId
            {
                get => __index26Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override uint AMulticastIp
            {
                get => __index27Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get => __index28Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get => __index29Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get => __index30Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override byte ANumChannels
            {
                get => __index31Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override byte DChId
            {
                get => __index32Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override uint DMulticastIp
            {
                get => __index33Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override ushort EOsdPort
            {
                get => __index34Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override byte TChId
            {
                get => __index35Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override uint TMulticastIp
            {
                get => __index36Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override ushort TWidth
            {
                get => __index37Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override ushort THeight
            {
                get => __index38Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override byte KChId
            {
                get => __index39Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override FENVAVEL.Echo.DataModels.Uuid KNodeId
            {
                get => __index40Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override ushort KPort
            {
                get => __index41Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override FENVAVEL.Echo.DataModels.Uuid ONodeId
            {
                get => __index42Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override ushort OPort
            {
                get => __index43Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <inheritdoc />
            public override byte ClkspilockState
            {
                get => __index44Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.EdgeOutFlags ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index0_offset = vtable.OffsetOf<TInputBuffer>(buffer, 0);
                if (index0_offset == 0) return FENVAVEL.Echo.DataModels.EdgeOutFlags.None;
                index0_offset = offset + index0_offset;
                return FlatSharp.Compiler.Generated.NA06F37D28BDDABB84B5DAC29D51B83E51333182D6B8047D7A3A073CBF57D7CB5.Helpers.Parse<TInputBuffer>(buffer, index0_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 1, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Uuid ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index1_offset = vtable.OffsetOf<TInputBuffer>(buffer, 1);
                if (index1_offset == 0) return null;
                index1_offset = offset + index1_offset;
                return FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Greedy<TInputBuffer>(buffer, index1_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 2, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index2_offset = vtable.OffsetOf<TInputBuffer>(buffer, 2);
                if (index2_offset == 0) return default(byte);
                index2_offset = offset + index2_offset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index2_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 3, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.StringFixed32 ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index3_offset = vtable.OffsetOf<TInputBuffer>(buffer, 3);
                if (index3_offset == 0) return null;
                index3_offset = offset + index3_offset;
                return FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Parse_Greedy<TInputBuffer>(buffer, index3_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 4, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.ConfigMode ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index4_offset = vtable.OffsetOf<TInputBuffer>(buffer, 4);
                if (index4_offset == 0) return FENVAVEL.Echo.DataModels.ConfigMode.UserDefined;
                index4_offset = offset + index4_offset;
                return FlatSharp.Compiler.Generated.N491C39E4A783BA0ED85EF4CB5003D590EE8E67C3B1CD6593F01BFCCC74EB0031.Helpers.Parse<TInputBuffer>(buffer, index4_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 5, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.VideoMode ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index5_offset = vtable.OffsetOf<TInputBuffer>(buffer, 5);
                if (index5_offset == 0) return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;
                index5_offset = offset + index5_offset;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, index5_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 6, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index6_offset = vtable.OffsetOf<TInputBuffer>(buffer, 6);
                if (index6_offset == 0) return FENVAVEL.Echo.DataModels.BitDepth.Unknown;
                index6_offset = offset + index6_offset;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, index6_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 7, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index7_offset = vtable.OffsetOf<TInputBuffer>(buffer, 7);
                if (index7_offset == 0) return FENVAVEL.Echo.DataModels.Colorspace.RGB;
                index7_offset = offset + index7_offset;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, index7_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 8, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index8_offset = vtable.OffsetOf<TInputBuffer>(buffer, 8);
                if (index8_offset == 0) return FENVAVEL.Echo.DataModels.Chroma.Ss444;
                index8_offset = offset + index8_offset;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, index8_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 9, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static sbyte ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index9_offset = vtable.OffsetOf<TInputBuffer>(buffer, 9);
                if (index9_offset == 0) return default(sbyte);
                index9_offset = offset + index9_offset;
                return FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Parse<TInputBuffer>(buffer, index9_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 10, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index10_offset = vtable.OffsetOf<TInputBuffer>(buffer, 10);
                if (index10_offset == 0) return default(byte);
                index10_offset = offset + index10_offset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index10_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 11, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.AudioChannel> ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index11_offset = vtable.OffsetOf<TInputBuffer>(buffer, 11);
                if (index11_offset == 0) return null;
                index11_offset = offset + index11_offset;
                return FlatSharp.Compiler.Generated.NE314FA0D7AB1AA9A54905DD528140731A4436667E54F6EEDFA7EC56C7F7621CF.Helpers.Parse_Greedy<TInputBuffer>(buffer, index11_offset, remainingDepth, Helpers.tableMetadata_4e62a454c79048ddab48f74ad4132e9c.EaChannels);
            }

            /// <summary>
            /// Gets the value at index 12, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.VideoTestPattern ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index12_offset = vtable.OffsetOf<TInputBuffer>(buffer, 12);
                if (index12_offset == 0) return FENVAVEL.Echo.DataModels.VideoTestPattern.ColorField;
                index12_offset = offset + index12_offset;
                return FlatSharp.Compiler.Generated.N8E01805C5087B5820E690059DE8368808D68F9CE0FA54019C39BFD48E51B8988.Helpers.Parse<TInputBuffer>(buffer, index12_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 13, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index13_offset = vtable.OffsetOf<TInputBuffer>(buffer, 13);
                if (index13_offset == 0) return default(uint);
                index13_offset = offset + index13_offset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, index13_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 14, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index14_offset = vtable.OffsetOf<TInputBuffer>(buffer, 14);
                if (index14_offset == 0) return default(byte);
                index14_offset = offset + index14_offset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index14_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 15, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index15_offset = vtable.OffsetOf<TInputBuffer>(buffer, 15);
                if (index15_offset == 0) return default(byte);
                index15_offset = offset + index15_offset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index15_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 16, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index16_offset = vtable.OffsetOf<TInputBuffer>(buffer, 16);
                if (index16_offset == 0) return default(byte);
                index16_offset = offset + index16_offset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index16_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 17, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index17_offset = vtable.OffsetOf<TInputBuffer>(buffer, 17);
                if (index17_offset == 0) return default(byte);
                index17_offset = offset + index17_offset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index17_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 18, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index18_offset = vtable.OffsetOf<TInputBuffer>(buffer, 18);
                if (index18_offset == 0) return default(byte);
                index18_offset = offset + index18_offset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index18_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 19, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.ThumbnailComposite> ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index19_offset = vtable.OffsetOf<TInputBuffer>(buffer, 19);
                if (index19_offset == 0) return null;
                index19_offset = offset + index19_offset;
                return FlatSharp.Compiler.Generated.N11D39CCBB070E73EF74CE0E9626FCF52DEEA82EA8417FF463652C1FACBB2F1D7.Helpers.Parse_Greedy<TInputBuffer>(buffer, index19_offset, remainingDepth, Helpers.tableMetadata_4e62a454c79048ddab48f74ad4132e9c.MThumbnailComposites);
            }

            /// <summary>
            /// Gets the value at index 20, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index20_offset = vtable.OffsetOf<TInputBuffer>(buffer, 20);
                if (index20_offset == 0) return default(byte);
                index20_offset = offset + index20_offset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index20_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 21, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index21_offset = vtable.OffsetOf<TInputBuffer>(buffer, 21);
                if (index21_offset == 0) return default(uint);
                index21_offset = offset + index21_offset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, index21_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 22, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.VideoMode ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index22_offset = vtable.OffsetOf<TInputBuffer>(buffer, 22);
                if (index22_offset == 0) return FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;
                index22_offset = offset + index22_offset;
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(buffer, index22_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 23, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.BitDepth ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index23_offset = vtable.OffsetOf<TInputBuffer>(buffer, 23);
                if (index23_offset == 0) return FENVAVEL.Echo.DataModels.BitDepth.Unknown;
                index23_offset = offset + index23_offset;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(buffer, index23_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 24, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Colorspace ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index24_offset = vtable.OffsetOf<TInputBuffer>(buffer, 24);
                if (index24_offset == 0) return FENVAVEL.Echo.DataModels.Colorspace.RGB;
                index24_offset = offset + index24_offset;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, index24_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 25, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.Chroma ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index25_offset = vtable.OffsetOf<TInputBuffer>(buffer, 25);
                if (index25_offset == 0) return FENVAVEL.Echo.DataModels.Chroma.Ss444;
                index25_offset = offset + index25_offset;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, index25_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 26, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index26_offset = vtable.OffsetOf<TInputBuffer>(buffer, 26);
                if (index26_offset == 0) return default(byte);
                index26_offset = offset + index26_offset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index26_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 27, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index27_offset = vtable.OffsetOf<TInputBuffer>(buffer, 27);
                if (index27_offset == 0) return default(uint);
                index27_offset = offset + index27_offset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, index27_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 28, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleRate ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index28_offset = vtable.OffsetOf<TInputBuffer>(buffer, 28);
                if (index28_offset == 0) return FENVAVEL.Echo.DataModels.SampleRate.Unknown;
                index28_offset = offset + index28_offset;
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, index28_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 29, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.PacketTime ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index29_offset = vtable.OffsetOf<TInputBuffer>(buffer, 29);
                if (index29_offset == 0) return FENVAVEL.Echo.DataModels.PacketTime.Us125;
                index29_offset = offset + index29_offset;
                return FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, index29_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 30, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.SampleMode ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index30_offset = vtable.OffsetOf<TInputBuffer>(buffer, 30);
                if (index30_offset == 0) return FENVAVEL.Echo.DataModels.SampleMode.Unknown;
                index30_offset = offset + index30_offset;
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, index30_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 31, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index31_offset = vtable.OffsetOf<TInputBuffer>(buffer, 31);
                if (index31_offset == 0) return default(byte);
                index31_offset = offset + index31_offset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index31_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 32, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex32Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index32_offset = vtable.OffsetOf<TInputBuffer>(buffer, 32);
                if (index32_offset == 0) return default(byte);
                index32_offset = offset + index32_offset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index32_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 33, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex33Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index33_offset = vtable.OffsetOf<TInputBuffer>(buffer, 33);
                if (index33_offset == 0) return default(uint);
                index33_offset = offset + index33_offset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, index33_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 34, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex34Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index34_offset = vtable.OffsetOf<TInputBuffer>(buffer, 34);
                if (index34_offset == 0) return 0;
                index34_offset = offset + index34_offset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, index34_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 35, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex35Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index35_offset = vtable.OffsetOf<TInputBuffer>(buffer, 35);
                if (index35_offset == 0) return default(byte);
                index35_offset = offset + index35_offset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index35_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 36, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex36Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index36_offset = vtable.OffsetOf<TInputBuffer>(buffer, 36);
                if (index36_offset == 0) return default(uint);
                index36_offset = offset + index36_offset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, index36_offset, remainingDepth);
            }

            /// <summary>
            /// Gets the value at index 37, returning a fallback default value if it does not exist.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex37Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var index37_offset = vtable.OffsetOf<TInputBuffer>(buffer, 37);
                if (index37_offset == 0) return 0;
                index37_offset = offset + index37_offset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, index37_offset, remainingDepth);
            }
        }
    }
}
