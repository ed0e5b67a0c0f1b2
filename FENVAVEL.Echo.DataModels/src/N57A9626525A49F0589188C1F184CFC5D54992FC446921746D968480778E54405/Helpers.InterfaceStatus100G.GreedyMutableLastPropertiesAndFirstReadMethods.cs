/*
 * Exposes part of an InterfaceStatus100G table as plain fields and reads single scalar fields out
 * of a FlatBuffer input buffer. The overriding properties for field indexes 72 through 98 only get
 * and set backing fields, so reading them never touches the input buffer and writing them changes
 * only this object. The static ReadIndexNValue methods each look up one vtable slot, 0 through 39,
 * for a table that starts at a given offset. Each returns zero when the slot is empty, or hands
 * the absolute position to a Parse helper chosen by the field's type. These readers keep no state:
 * each needs the buffer, the table's start offset and the vtable already resolved for that same
 * table, and all three must describe the same table for the result to be the intended field.
 */
namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405 {
    using static global::FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers;

    /// <summary>
    /// A class for parsing FlatBuffer data.
    /// </summary>
    internal static partial class Helpers {
        /// <summary>
        /// A greedy deserializer for FENVAVEL.Echo.DataModels.InterfaceStatus100G.
        /// </summary>
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus100G, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer {
            /// <summary>
            /// Each property here overrides a member of InterfaceStatus100G and is backed by a
            /// numbered field, starting with __index72Value. The getter does no buffer lookup, and
            /// the setter only replaces the stored number, so a change shows up in later reads of
            /// this object while the input buffer bytes stay as they were. EthRxFramingErr10
            /// through EthRxFramingErr19 map in order to __index72Value through __index81Value,
            /// each a 32-bit unsigned count from 0 to 4294967295.
            /// </summary>
            public override uint EthRxFramingErr10 { get => __index72Value; set => __index72Value = value; }
            public override uint EthRxFramingErr11 { get => __index73Value; set => __index73Value = value; }
            public override uint EthRxFramingErr12 { get => __index74Value; set => __index74Value = value; }
            public override uint EthRxFramingErr13 { get => __index75Value; set => __index75Value = value; }
            public override uint EthRxFramingErr14 { get => __index76Value; set => __index76Value = value; }
            public override uint EthRxFramingErr15 { get => __index77Value; set => __index77Value = value; }
            public override uint EthRxFramingErr16 { get => __index78Value; set => __index78Value = value; }
            public override uint EthRxFramingErr17 { get => __index79Value; set => __index79Value = value; }
            public override uint EthRxFramingErr18 { get => __index80Value; set => __index80Value = value; }
            public override uint EthRxFramingErr19 { get => __index81Value; set => __index81Value = value; }
            /// <summary>
            /// EthTxTotalBytes and EthTxTotalGoodBytes are the two 64-bit members of the Tx group,
            /// backed by __index82Value and __index83Value. They hold counts up to
            /// 18446744073709551615, where the uint neighbours top out at 4294967295.
            /// </summary>
            public override ulong EthTxTotalBytes { get => __index82Value; set => __index82Value = value; }
            public override ulong EthTxTotalGoodBytes { get => __index83Value; set => __index83Value = value; }
            /// <summary>
            /// From EthTxPacketLarge to EthTxUserPause the index climbs by one per property, 84 to
            /// 91, so the property order mirrors the backing-field numbering. A renamed or moved
            /// property must keep pointing at the same __index field, or it returns another
            /// counter's value.
            /// </summary>
            public override uint EthTxPacketLarge { get => __index84Value; set => __index84Value = value; }
            public override uint EthTxPacketSmall { get => __index85Value; set => __index85Value = value; }
            public override uint EthTxUnicast { get => __index86Value; set => __index86Value = value; }
            public override uint EthTxMulticast { get => __index87Value; set => __index87Value = value; }
            public override uint EthTxBroadcast { get => __index88Value; set => __index88Value = value; }
            public override uint EthTxVlan { get => __index89Value; set => __index89Value = value; }
            public override uint EthTxPause { get => __index90Value; set => __index90Value = value; }
            public override uint EthTxUserPause { get => __index91Value; set => __index91Value = value; }
            /// <summary>
            /// EthRxTotalBytes and EthRxTotalGoodBytes repeat the 64-bit pattern of the Tx byte
            /// totals, using __index92Value and __index93Value. They sit between the uint Tx pause
            /// counters and the uint Rx packet counters.
            /// </summary>
            public override ulong EthRxTotalBytes { get => __index92Value; set => __index92Value = value; }
            public override ulong EthRxTotalGoodBytes { get => __index93Value; set => __index93Value = value; }
            /// <summary>
            /// The Rx packet counters resume the uint type at __index94Value. As with every
            /// property here, assigning a value replaces the field outright, with no range check
            /// beyond what the uint type itself allows.
            /// </summary>
            public override uint EthRxPacketLarge { get => __index94Value; set => __index94Value = value; }
            public override uint EthRxPacketSmall { get => __index95Value; set => __index95Value = value; }
            public override uint EthRxUndersize { get => __index96Value; set => __index96Value = value; }
            public override uint EthRxFragment { get => __index97Value; set => __index97Value = value; }
            /// <summary>
            /// EthRxRsfecCwInc closes the run at __index98Value. Across these 27 properties the
            /// indexes run from 72 to 98 with no gaps, so each index is used exactly once.
            /// </summary>
            public override uint EthRxRsfecCwInc { get => __index98Value; set => __index98Value = value; }

            /// <summary>
            /// Reads vtable slot 0 as a uint. AggressiveInlining asks the JIT to inline this small
            /// method into its caller. The method is static and uses only its arguments: the
            /// buffer, the offset of the table start, that table's vtable, and remainingDepth,
            /// which it forwards to Parse unchanged.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    // OffsetOf looks up slot 0 in the vtable and yields the field's distance from
                    // the table start. The slot number must match the field the caller wants,
                    // because passing a neighbouring slot silently reads a different field.
                    var relativeOffset = vtable.OffsetOf(buffer, 0);
                    // In the FlatBuffers format, a zero vtable entry means the field was not
                    // written, so there are no bytes to parse for it.
                    if (relativeOffset == 0)
                    {
                        // The value for a missing uint field is zero, so an absent field and an
                        // explicit 0 give the same result.
                        return 0u;
                    }

                    // Turns the table-relative distance into an absolute buffer position. For
                    // example, a table at offset 120 with a vtable entry of 12 gives a finalOffset
                    // of 132.
                    var finalOffset = offset + relativeOffset;
                    // Parsing goes through the Helpers class in the
                    // N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291 namespace,
                    // and its result is returned as uint. Every uint reader in this class uses the
                    // same helper.
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Takes the same steps as ReadIndex0Value, but for vtable slot 1: an empty slot yields
            /// 0u, and otherwise the method returns the uint found at offset plus the slot's
            /// distance.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 1);
                    // Only a zero entry counts as absent. Any nonzero distance is trusted as it
                    // stands and added to offset.
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    // With a table at offset 40 and a slot-1 distance of 4, parsing starts at byte
                    // 44.
                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 2, another uint. The zero check returns before any Parse call, so a
            /// missing field costs only the vtable lookup.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 2);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    // For example, with offset 300 and a slot-2 distance of 8, finalOffset is 308.
                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 3, the last of the leading run of uint slots. Slots 0 to 3 all share
            /// the same uint helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 3);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Slot 4 holds a byte, so its result comes from the Helpers class in the
            /// NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B namespace instead
            /// of the uint helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 4);
                    if (relativeOffset == 0)
                    {
                        // The literal 0 converts to byte here, so it needs no u suffix. Values for
                        // this slot range from 0 to 255.
                        return 0;
                    }

                    var finalOffset = offset + relativeOffset;
                    // The byte helper receives the same three arguments as the uint helper. Only
                    // the namespace chosen and the return type differ.
                    return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Slot 5 is the only ushort reader in this class and is parsed by the helper in the
            /// N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797 namespace. Its
            /// values range from 0 to 65535, and an absent field gives 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static ushort ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 5);
                    if (relativeOffset == 0)
                    {
                        return 0;
                    }

                    // If the table begins at 200 and slot 5 reports 6, the value is parsed from
                    // byte 206.
                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reads slot 6 as a byte, using the same helper as slot 4.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 6);
                    if (relativeOffset == 0)
                    {
                        return 0;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Slot 7 returns to uint and the shared uint helper. Only the slot number passed to
            /// OffsetOf differs from the reader for slot 8.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 7);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    // For example, a table at 64 with a slot-7 distance of 28 gives 92.
                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 8, a uint. An empty slot returns 0u without calling the helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 8);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 9, a uint read through the same helper as slots 7 and 8.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 9);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Slot 10 is the third and last byte slot, after slots 4 and 6, and it uses the same
            /// byte helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static byte ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 10);
                    if (relativeOffset == 0)
                    {
                        // An absent byte field yields 0, the lowest value a byte can hold.
                        return 0;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Slots 11 through 25 form an unbroken run of uint readers. Each differs from the next
            /// only in the slot number it passes to OffsetOf.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 11);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    // With offset 512 and a slot-11 distance of 16, the uint is parsed at 528.
                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 12, a uint. A missing field returns 0u.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 12);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 13, a uint. Its absolute position is the table offset plus the
            /// slot-13 vtable entry.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 13);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 14, a uint read through the shared uint helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 14);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 15, a uint. Its zero check works the same way as in every other
            /// reader here.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 15);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 16, a uint. Each call looks the slot up again rather than caching
            /// the offset.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex16Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 16);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 17, a uint. remainingDepth is passed through to Parse unchanged.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex17Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 17);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 18, a uint.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex18Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 18);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    // For example, a table at 1000 with a slot-18 distance of 40 gives a
                    // finalOffset of 1040.
                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 19, a uint read through the shared uint helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex19Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 19);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 20, a uint. An empty slot yields 0u.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex20Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 20);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 21, a uint.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex21Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 21);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 22, a uint. It never calls Parse unless the vtable reports a nonzero
            /// distance.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex22Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 22);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 23, a uint.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex23Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 23);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 24, a uint. It is the second-to-last reader in the uint run that
            /// precedes the float slots.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex24Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 24);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 25, the last uint before the float readers for slots 26 to 31.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex25Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 25);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Slots 26 through 31 hold floats, parsed by the helper in the
            /// NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45 namespace.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static float ReadIndex26Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 26);
                    if (relativeOffset == 0)
                    {
                        // The integer literal 0 converts to the float 0.0f, so an absent float
                        // field reads as positive zero rather than NaN.
                        return 0;
                    }

                    // With offset 80 and a slot-26 distance of 20, the float is parsed at 100.
                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 27, a float. It follows the same empty-slot rule as slot 26.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static float ReadIndex27Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 27);
                    if (relativeOffset == 0)
                    {
                        return 0;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 28, a float read through the same float helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static float ReadIndex28Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 28);
                    if (relativeOffset == 0)
                    {
                        return 0;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 29, a float. A missing field gives 0.0f.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static float ReadIndex29Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 29);
                    if (relativeOffset == 0)
                    {
                        return 0;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 30, a float.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static float ReadIndex30Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 30);
                    if (relativeOffset == 0)
                    {
                        return 0;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 31, the last float slot. After it, the readers switch back to uint.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static float ReadIndex31Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 31);
                    if (relativeOffset == 0)
                    {
                        return 0;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Slots 32 through 39 are uint readers again and use the same helper as slots 0 to 3.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex32Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 32);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    // For example, a table at 256 with a slot-32 distance of 52 gives a
                    // finalOffset of 308.
                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 33, a uint.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex33Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 33);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 34, a uint. An empty slot returns 0u.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex34Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 34);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 35, a uint.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex35Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 35);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 36, a uint read through the shared uint helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex36Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 36);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 37, a uint.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex37Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 37);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Reader for slot 38, a uint. It passes remainingDepth through unchanged, like every
            /// reader here.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex38Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 38);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }

            /// <summary>
            /// Slot 39 is the highest slot read in this class. As with the others, a zero vtable
            /// entry gives 0u, and any other entry is added to offset and parsed as a uint.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex39Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                {
                    var relativeOffset = vtable.OffsetOf(buffer, 39);
                    if (relativeOffset == 0)
                    {
                        return 0u;
                    }

                    // With offset 16 and a slot-39 distance of 160, the uint is parsed at 176.
                    var finalOffset = offset + relativeOffset;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, finalOffset, remainingDepth);
                }
            }
        }
    }
}
