#pragma warning disable CS1591
namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    internal static partial class Helpers
    {
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus100G, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            public override uint EthRxBipErr19 { get => __index61Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr0 { get => __index62Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr1 { get => __index63Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr2 { get => __index64Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr3 { get => __index65Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr4 { get => __index66Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr5 { get => __index67Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr6 { get => __index68Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr7 { get => __index69Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr8 { get => __index70Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr9 { get => __index71Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr10 { get => __index72Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr11 { get => __index73Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr12 { get => __index74Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr13 { get => __index75Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr14 { get => __index76Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr15 { get => __index77Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr16 { get => __index78Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr17 { get => __index79Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr18 { get => __index80Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFramingErr19 { get => __index81Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override ulong EthTxTotalBytes { get => __index82Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override ulong EthTxTotalGoodBytes { get => __index83Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthTxPacketLarge { get => __index84Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthTxPacketSmall { get => __index85Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthTxUnicast { get => __index86Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthTxMulticast { get => __index87Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthTxBroadcast { get => __index88Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthTxVlan { get => __index89Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthTxPause { get => __index90Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthTxUserPause { get => __index91Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override ulong EthRxTotalBytes { get => __index92Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override ulong EthRxTotalGoodBytes { get => __index93Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxPacketLarge { get => __index94Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxPacketSmall { get => __index95Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxUndersize { get => __index96Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxFragment { get => __index97Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint EthRxRsfecCwInc { get => __index98Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 0);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 1);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 2);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 3);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 4);
                if (fieldOffset == 0)
                {
                    return 0;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 5);
                if (fieldOffset == 0)
                {
                    return 0;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 6);
                if (fieldOffset == 0)
                {
                    return 0;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 7);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 8);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 9);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 10);
                if (fieldOffset == 0)
                {
                    return 0;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 11);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 12);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 13);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 14);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 15);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 16);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 17);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 18);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 19);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 20);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 21);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 22);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 23);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 24);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 25);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 26);
                if (fieldOffset == 0)
                {
                    return 0f;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 27);
                if (fieldOffset == 0)
                {
                    return 0f;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 28);
                if (fieldOffset == 0)
                {
                    return 0f;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 29);
                if (fieldOffset == 0)
                {
                    return 0f;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 30);
                if (fieldOffset == 0)
                {
                    return 0f;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 31);
                if (fieldOffset == 0)
                {
                    return 0f;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex32Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 32);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex33Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 33);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex34Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 34);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex35Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var fieldOffset = vtable.OffsetOf(buffer, 35);
                if (fieldOffset == 0)
                {
                    return 0u;
                }

                int abs = offset + fieldOffset;
                var v = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, abs, remainingDepth);
                return v;
            }
        }
    }
}
