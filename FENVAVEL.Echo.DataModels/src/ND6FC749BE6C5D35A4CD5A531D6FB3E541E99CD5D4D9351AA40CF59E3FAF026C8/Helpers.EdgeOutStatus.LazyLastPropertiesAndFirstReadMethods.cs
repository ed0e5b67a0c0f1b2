/*
 * Reads the fields of an EdgeOutStatus table from a FlatBuffers input buffer on demand. The nested
 * reader class overrides the EdgeOutStatus properties: each getter passes the instance's buffer,
 * table offset, vtable and remaining depth to a static ReadIndexNValue method, and each setter
 * throws through FSThrow.NotMutable, so a read instance cannot be changed. Each read method asks
 * the vtable where its field sits. It returns a fixed default when the vtable gives zero, and
 * otherwise adds the field offset to the table offset and hands that absolute position to a Parse
 * helper matched to the field's type. The getters keep no value between calls, so every property
 * get reads the buffer again.
 */
namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8
{
    internal static partial class Helpers
    {
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOutStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            #region Virtual Property Implementations
            /// <summary>
            /// Property APacketCountActual
            /// </summary>
            public override ushort APacketCountActual { get { return ReadIndex76Value(__buffer, __offset, __vtable, __remainingDepth); } set { FlatSharp.Internal.FSThrow.NotMutable(); } }

            /// <summary>
            /// Property APacketPointerDifference
            /// </summary>
            public override ushort APacketPointerDifference { get { return ReadIndex77Value(__buffer, __offset, __vtable, __remainingDepth); } set { FlatSharp.Internal.FSThrow.NotMutable(); } }

            /// <summary>
            /// Property AAcceptedPacketCount
            /// </summary>
            public override ushort AAcceptedPacketCount { get { return ReadIndex78Value(__buffer, __offset, __vtable, __remainingDepth); } set { FlatSharp.Internal.FSThrow.NotMutable(); } }

            /// <summary>
            /// Property ADroppedPacketCount
            /// </summary>
            public override ushort ADroppedPacketCount { get { return ReadIndex79Value(__buffer, __offset, __vtable, __remainingDepth); } set { FlatSharp.Internal.FSThrow.NotMutable(); } }

            /// <summary>
            /// Property AWDResetCount
            /// </summary>
            public override ushort AWDResetCount { get { return ReadIndex80Value(__buffer, __offset, __vtable, __remainingDepth); } set { FlatSharp.Internal.FSThrow.NotMutable(); } }

            /// <summary>
            /// Property ASeqNrOffset
            /// </summary>
            public override ushort ASeqNrOffset { get { return ReadIndex81Value(__buffer, __offset, __vtable, __remainingDepth); } set { FlatSharp.Internal.FSThrow.NotMutable(); } }

            /// <summary>
            /// Property APacketTimeBtwWritesNs
            /// </summary>
            public override uint APacketTimeBtwWritesNs { get { return ReadIndex82Value(__buffer, __offset, __vtable, __remainingDepth); } set { FlatSharp.Internal.FSThrow.NotMutable(); } }

            /// <summary>
            /// Property APacketTimeBtwWritesMaxNs
            /// </summary>
            public override uint APacketTimeBtwWritesMaxNs { get { return ReadIndex83Value(__buffer, __offset, __vtable, __remainingDepth); } set { FlatSharp.Internal.FSThrow.NotMutable(); } }

            /// <summary>
            /// Property APacketTimeBtwReadsNs
            /// </summary>
            public override uint APacketTimeBtwReadsNs { get { return ReadIndex84Value(__buffer, __offset, __vtable, __remainingDepth); } set { FlatSharp.Internal.FSThrow.NotMutable(); } }

            /// <summary>
            /// Property APacketTimeBtwReadsMaxNs
            /// </summary>
            public override uint APacketTimeBtwReadsMaxNs { get { return ReadIndex85Value(__buffer, __offset, __vtable, __remainingDepth); } set { FlatSharp.Internal.FSThrow.NotMutable(); } }

            /// <summary>
            /// Property Clkspilock
            /// </summary>
            public override byte Clkspilock { get { return ReadIndex86Value(__buffer, __offset, __vtable, __remainingDepth); } set { FlatSharp.Internal.FSThrow.NotMutable(); } }
            #endregion

            #region Lazy Read Methods

            /// <summary>
            /// The read methods are static and get the buffer, table offset, vtable and depth as
            /// arguments, so they share no state with the reader instance. AggressiveInlining asks
            /// the JIT to fold each one into the calling getter, which leaves a get as one vtable
            /// lookup plus at most one Parse call.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Slot 0 is the table's first field. Under the FlatBuffers layout, OffsetOf gives
                // the field's distance from the start of the table, and 0 means this table carries
                // no value for the field.
                int __fieldOffset = vtable.OffsetOf(buffer, 0);
                // The zero check must come before the offset is added. Without it, an absent field
                // would be parsed from the table start itself and return whatever bytes happen to
                // be there.
                if (__fieldOffset == 0)
                {
                    // An absent flags field reads as EdgeOutStatusFlags.None, so a caller cannot
                    // tell a stored None from a field that was never written.
                    return global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags.None;
                }
                // The vtable offset is relative to the table, so it is added to the table's own
                // position. For example, a table at 200 with a vtable entry of 12 puts the field
                // at absolute position 212.
                int __absoluteFieldOffset = offset + __fieldOffset;
                // The flags value is decoded by the Parse helper in the namespace named here.
                // remainingDepth is passed on unchanged, just as in every other read method.
                return FlatSharp.Compiler.Generated.NFAD7A79D3FEA2A163EDA89A7E345111B58A84A086F6DC1267D648797B1FF20B7.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// ReadIndex1Value follows the same lookup, default and parse steps for a byte stored
            /// in slot 1.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 1);
                if (__fieldOffset == 0)
                {
                    // A missing byte field reads as 0, the same value a stored zero gives.
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // Every byte slot in this file (1, 13, 24, 32, 33, 35, 36 and 37) decodes through
                // this same NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B
                // Parse helper.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 2 holds a VideoMode value and is resolved the same way: a vtable lookup, then a
            /// default or a parse.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 2);
                if (__fieldOffset == 0)
                {
                    // Unlike the flags field, an absent VideoMode falls back to the named UNKNOWN
                    // member, so a missing value stays recognisable as unknown to callers.
                    return global::FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // VideoMode has its own Parse helper, used only by this slot among the methods
                // here.
                return FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 3 holds a ushort. ReadIndex3Value and ReadIndex4Value differ only in the slot
            /// number passed to OffsetOf, so exchanging those literals would silently exchange two
            /// values.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 3);
                if (__fieldOffset == 0)
                {
                    // A missing ushort reads as 0.
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // For example, a table at 120 with a vtable entry of 8 puts the two-byte value at
                // 128. All ushort slots (3, 4, 14, 15, 29, 30 and 34) share this Parse helper.
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 4 is the next ushort field, read with the same steps as slot 3.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // The slot literal is the only thing tying this method to its schema field. It
                // must match the field's position in the table's vtable.
                int __fieldOffset = vtable.OffsetOf(buffer, 4);
                if (__fieldOffset == 0)
                {
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 5 holds a BitDepth. Slots 5 through 9 read BitDepth, float, Colorspace, Chroma
            /// and InterlaceMode, and slots 16 through 20 repeat that same sequence with the same
            /// defaults.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 5);
                if (__fieldOffset == 0)
                {
                    // An absent BitDepth reads as BitDepth.Unknown rather than as a numeric zero
                    // cast to the enum.
                    return global::FENVAVEL.Echo.DataModels.BitDepth.Unknown;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // BitDepth values in slots 5 and 16 both decode through this helper.
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 6 holds a float; the value is parsed at the field's absolute position.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 6);
                if (__fieldOffset == 0)
                {
                    // An absent float reads as 0f, so a stored 0.0 and a missing field look the
                    // same to callers.
                    return 0f;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // Slots 6 and 17 share this float Parse helper.
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 7 holds a Colorspace value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 7);
                if (__fieldOffset == 0)
                {
                    // An absent colour space reads as Colorspace.RGB, a real colour space and not
                    // an unknown marker. Code that must detect missing data cannot rely on this
                    // value.
                    return global::FENVAVEL.Echo.DataModels.Colorspace.RGB;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // Slots 7 and 18 decode Colorspace through the same helper.
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 8 holds a Chroma value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 8);
                if (__fieldOffset == 0)
                {
                    // An absent Chroma reads as Ss444, again a concrete member rather than an
                    // unknown one.
                    return global::FENVAVEL.Echo.DataModels.Chroma.Ss444;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // Slots 8 and 19 share this Chroma Parse helper.
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 9 holds an InterlaceMode value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 9);
                if (__fieldOffset == 0)
                {
                    // An absent interlace field reads as Progressive, so a missing field and a
                    // stored Progressive give the same result.
                    return global::FENVAVEL.Echo.DataModels.InterlaceMode.Progressive;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // Slots 9 and 20 decode InterlaceMode through this helper.
                return FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 10 holds a uint; it is read with the same steps as the other scalars.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 10);
                if (__fieldOffset == 0)
                {
                    // A missing uint reads as 0u.
                    return 0u;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // Every uint slot in this file (10, 25, 26, 27 and 28) decodes through this shared
                // Parse helper.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 11 holds a SampleRate value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleRate ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 11);
                if (__fieldOffset == 0)
                {
                    // An absent sample rate falls back to SampleRate.Unknown.
                    return global::FENVAVEL.Echo.DataModels.SampleRate.Unknown;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // Slots 11 and 21 share this SampleRate helper.
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 12 holds a SampleMode value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleMode ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 12);
                if (__fieldOffset == 0)
                {
                    // An absent sample mode reads as SampleMode.Unknown.
                    return global::FENVAVEL.Echo.DataModels.SampleMode.Unknown;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // Slots 12 and 23 decode SampleMode through this helper.
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 13 is a byte field, read with the same steps as slot 1 and defaulting to 0 when
            /// absent.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 13);
                if (__fieldOffset == 0)
                {
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 14 is a ushort field, read like slot 3.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 14);
                if (__fieldOffset == 0)
                {
                    // A missing value reads as 0.
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 15 is another ushort field. It differs from slot 14 only in the index passed to
            /// OffsetOf.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 15);
                if (__fieldOffset == 0)
                {
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 16 opens the second BitDepth, float, Colorspace, Chroma, InterlaceMode run,
            /// which mirrors slots 5 through 9.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 16);
                if (__fieldOffset == 0)
                {
                    // The default matches slot 5: BitDepth.Unknown when the vtable entry is 0.
                    return global::FENVAVEL.Echo.DataModels.BitDepth.Unknown;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 17 holds the float of the second run.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 17);
                if (__fieldOffset == 0)
                {
                    // A missing float reads as 0f.
                    return 0f;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 18 holds the second Colorspace value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 18);
                if (__fieldOffset == 0)
                {
                    // As with slot 7, an absent value reads as RGB rather than as an unknown
                    // marker.
                    return global::FENVAVEL.Echo.DataModels.Colorspace.RGB;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 19 holds the second Chroma value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 19);
                if (__fieldOffset == 0)
                {
                    // The default is Ss444, the same as slot 8.
                    return global::FENVAVEL.Echo.DataModels.Chroma.Ss444;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 20 holds the second InterlaceMode value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 20);
                if (__fieldOffset == 0)
                {
                    // A missing field reads as Progressive, the same as slot 9.
                    return global::FENVAVEL.Echo.DataModels.InterlaceMode.Progressive;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 21 holds the second SampleRate value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleRate ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 21);
                if (__fieldOffset == 0)
                {
                    // An absent value reads as SampleRate.Unknown.
                    return global::FENVAVEL.Echo.DataModels.SampleRate.Unknown;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 22 holds a PacketTime value, the only PacketTime read by these methods.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.PacketTime ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 22);
                if (__fieldOffset == 0)
                {
                    // An absent packet time reads as Us125, a concrete member rather than an
                    // unknown one. A stored Us125 and a missing field cannot be told apart.
                    return global::FENVAVEL.Echo.DataModels.PacketTime.Us125;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // PacketTime has its own Parse helper, used only here.
                return FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 23 holds the second SampleMode value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleMode ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 23);
                if (__fieldOffset == 0)
                {
                    // The default is SampleMode.Unknown, the same as slot 12.
                    return global::FENVAVEL.Echo.DataModels.SampleMode.Unknown;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 24 is a byte field; it reads as 0 when absent.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 24);
                if (__fieldOffset == 0)
                {
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slots 25 through 28 are four consecutive uint fields. They differ only in the slot
            /// index passed to OffsetOf.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 25);
                if (__fieldOffset == 0)
                {
                    // A missing value reads as 0u.
                    return 0u;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 26 is the second of the four uint fields.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 26);
                if (__fieldOffset == 0)
                {
                    return 0u;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 27 is the third uint field; it uses the same lookup, default of 0u and shared
            /// helper.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 27);
                if (__fieldOffset == 0)
                {
                    return 0u;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 28 is the last of the four consecutive uint fields.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 28);
                if (__fieldOffset == 0)
                {
                    return 0u;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 29 is a ushort field; it reads as 0 when absent.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 29);
                if (__fieldOffset == 0)
                {
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 30 is another ushort field; it differs from slot 29 only in its index.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 30);
                if (__fieldOffset == 0)
                {
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 31 is the only field here whose value is a list of ThumbnailCompositeStatus
            /// instead of a scalar or enum.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 31);
                if (__fieldOffset == 0)
                {
                    // An absent list comes back as null, not as an empty list, so callers must
                    // check for null before using it.
                    return null;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                // The list goes through Parse_Lazy instead of Parse. This is the only call here
                // that also passes a metadata argument,
                // tableMetadata_c0630d4171574e5b9c37359023f474cf.MThumbnailCompositesStatus, along
                // with the unchanged remainingDepth.
                return FlatSharp.Compiler.Generated.N42C7E9011134496D2A1925F071588C2CBBB3CFF7F299FE8258F26A2E1E8C2B2E.Helpers.Parse_Lazy(buffer, __absoluteFieldOffset, remainingDepth, tableMetadata_c0630d4171574e5b9c37359023f474cf.MThumbnailCompositesStatus);
            }


            /// <summary>
            /// Slot 32 is a byte field, reading 0 when the vtable has no entry for it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex32Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 32);
                if (__fieldOffset == 0)
                {
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 33 is the next byte field; it differs from slot 32 only in its index.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex33Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 33);
                if (__fieldOffset == 0)
                {
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 34 is a lone ushort field between byte fields. It uses the ushort helper, and
            /// its slot must not be mistaken for one of the neighbouring byte slots.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex34Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 34);
                if (__fieldOffset == 0)
                {
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 35 is a byte field that defaults to 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex35Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 35);
                if (__fieldOffset == 0)
                {
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 36 is a byte field, read with the same steps and shared byte helper.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex36Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 36);
                if (__fieldOffset == 0)
                {
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }


            /// <summary>
            /// Slot 37 is the last byte field read by this set of methods. Like the others, it
            /// yields 0 when absent.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex37Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __fieldOffset = vtable.OffsetOf(buffer, 37);
                if (__fieldOffset == 0)
                {
                    return 0;
                }
                int __absoluteFieldOffset = offset + __fieldOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __absoluteFieldOffset, remainingDepth);
            }
            #endregion
        }
    }
}
