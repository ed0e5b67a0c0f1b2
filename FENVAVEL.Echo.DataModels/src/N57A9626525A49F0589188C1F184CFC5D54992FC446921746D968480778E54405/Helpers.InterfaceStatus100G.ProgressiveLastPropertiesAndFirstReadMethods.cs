/*
 * Exposes the fields of an InterfaceStatus100G FlatBuffers table as read-only properties that are
 * parsed lazily, straight from the input buffer the object sits on. Each property getter tests one
 * bit in a shared mask field. On first access it calls a static ReadIndexNValue helper with the
 * shared __buffer, __offset, __vtable and __remainingDepth state. It then stores the result in a
 * backing field and sets the bit, so later gets return the stored value without reading the buffer
 * again. Each helper looks up its slot in the vtable, returns the type's default when the slot is
 * empty, and otherwise passes the absolute position to a Parse helper for that type.
 */
namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    internal static partial class Helpers {
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus100G, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Field index 83 of the table, exposed as an unsigned 64-bit value. In every property
            /// here the index sets its cache bit: the mask number is index / 8 and the bit is 1
            /// &lt;&lt; (index % 8). So 83 gives __mask10 and 1 &lt;&lt; 3 = 8.
            /// </summary>
            public override global::System.UInt64 EthTxTotalGoodBytes
            {
                // This getter is the only code shown that writes __index83Value. The backing field
                // therefore holds a real value only once bit 8 of __mask10 is set.
                get
                {
                    // A clear bit means the field has not been read yet. Once the bit is set, each
                    // later get costs one AND and one compare, with no buffer access.
                    if ((__mask10 & 8) == 0)
                    {
                        // Passes the object's shared buffer, table offset, vtable and depth
                        // budget. All four must be assigned before the first get, because every
                        // property here passes them in unchanged.
                        __index83Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex83Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        // The bit is set only after the value is stored. If the read throws, the
                        // bit stays clear, so the next get tries the buffer again instead of
                        // returning the untouched zero in the backing field.
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 8);
                    }

                    // From the second get onward this is the stored copy, so later changes to the
                    // bytes behind __buffer are not seen for this field.
                    return __index83Value;
                }
                set
                {
                    // Any assignment goes to FlatSharp's not-mutable throw helper and never
                    // touches __index83Value or the mask, so the property only ever shows the
                    // serialized data.
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 84 maps to __mask10 with 1 &lt;&lt; 4 = 16, and the parsed value is kept in
            /// __index84Value.
            /// </summary>
            public override global::System.UInt32 EthTxPacketLarge
            {
                get
                {
                    // Bit 16 is separate from bit 8, so reading this property never parses
                    // EthTxTotalGoodBytes. The properties can be read in any order, and only the
                    // ones actually read are parsed.
                    if ((__mask10 & 16) == 0)
                    {
                        __index84Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex84Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        // CombineMask adds the bit to __mask10 and keeps the bits set by earlier
                        // gets. If the mask were overwritten instead, fields already cached would
                        // be parsed again on their next get.
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 16);
                    }

                    return __index84Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 85: 85 / 8 = 10 and 85 % 8 = 5, which gives bit 1 &lt;&lt; 5 = 32 of __mask10.
            /// </summary>
            public override global::System.UInt32 EthTxPacketSmall
            {
                get
                {
                    // When the table has no entry for this field, the read still succeeds and
                    // returns 0. That 0 is cached like any other value, so a missing field is
                    // looked up only once.
                    if ((__mask10 & 32) == 0)
                    {
                        __index85Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex85Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 32);
                    }

                    return __index85Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 86: 86 % 8 = 6 gives bit 64 of __mask10, and the parsed value is kept in
            /// __index86Value.
            /// </summary>
            public override global::System.UInt32 EthTxUnicast
            {
                get
                {
                    if ((__mask10 & 64) == 0)
                    {
                        __index86Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex86Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        // This is a separate bit from the one EthTxPacketSmall sets, so the two
                        // fields' cached states never affect each other.
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 64);
                    }

                    return __index86Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 87: 87 % 8 = 7 gives bit 128, the highest bit used in any mask field here.
            /// </summary>
            public override global::System.UInt32 EthTxMulticast
            {
                get
                {
                    if ((__mask10 & 128) == 0)
                    {
                        __index87Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex87Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 128);
                    }

                    return __index87Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 88 starts the next mask: 88 / 8 = 11 and 88 % 8 = 0, so its flag is bit 1 of
            /// __mask11.
            /// </summary>
            public override global::System.UInt32 EthTxBroadcast
            {
                get
                {
                    // This property tests __mask11 only, so none of the bits in __mask10 change
                    // whether it parses.
                    if ((__mask11 & 1) == 0)
                    {
                        __index88Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex88Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask11, 1);
                    }

                    return __index88Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 89: 89 % 8 = 1 gives bit 2 of __mask11.
            /// </summary>
            public override global::System.UInt32 EthTxVlan
            {
                get
                {
                    if ((__mask11 & 2) == 0)
                    {
                        __index89Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex89Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask11, 2);
                    }

                    return __index89Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 90: 90 % 8 = 2 gives bit 4 of __mask11.
            /// </summary>
            public override global::System.UInt32 EthTxPause
            {
                get
                {
                    if ((__mask11 & 4) == 0)
                    {
                        __index90Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex90Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask11, 4);
                    }

                    return __index90Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 91 gives bit 8 of __mask11. That is the same number EthTxTotalGoodBytes uses,
            /// but in a different mask field, so the two flags never collide.
            /// </summary>
            public override global::System.UInt32 EthTxUserPause
            {
                get
                {
                    if ((__mask11 & 8) == 0)
                    {
                        __index91Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex91Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask11, 8);
                    }

                    return __index91Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 92 gives bit 16 of __mask11, and the field is exposed as an unsigned 64-bit
            /// value.
            /// </summary>
            public override global::System.UInt64 EthRxTotalBytes
            {
                get
                {
                    if ((__mask11 & 16) == 0)
                    {
                        __index92Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex92Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        // Bit 16 of __mask11 is the only record that __index92Value holds parsed
                        // data.
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask11, 16);
                    }

                    return __index92Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 93: 93 % 8 = 5 gives bit 32 of __mask11.
            /// </summary>
            public override global::System.UInt64 EthRxTotalGoodBytes
            {
                get
                {
                    if ((__mask11 & 32) == 0)
                    {
                        __index93Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex93Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask11, 32);
                    }

                    return __index93Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 94: 94 % 8 = 6 gives bit 64 of __mask11.
            /// </summary>
            public override global::System.UInt32 EthRxPacketLarge
            {
                get
                {
                    if ((__mask11 & 64) == 0)
                    {
                        __index94Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex94Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask11, 64);
                    }

                    return __index94Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 95: 95 % 8 = 7 gives bit 128, the last bit of __mask11 used here.
            /// </summary>
            public override global::System.UInt32 EthRxPacketSmall
            {
                get
                {
                    if ((__mask11 & 128) == 0)
                    {
                        __index95Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex95Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask11, 128);
                    }

                    return __index95Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 96 moves to __mask12: 96 / 8 = 12 and 96 % 8 = 0, so the flag is bit 1.
            /// </summary>
            public override global::System.UInt32 EthRxUndersize
            {
                get
                {
                    if ((__mask12 & 1) == 0)
                    {
                        __index96Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex96Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask12, 1);
                    }

                    return __index96Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 97: 97 % 8 = 1 gives bit 2 of __mask12.
            /// </summary>
            public override global::System.UInt32 EthRxFragment
            {
                get
                {
                    if ((__mask12 & 2) == 0)
                    {
                        __index97Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex97Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask12, 2);
                    }

                    return __index97Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Index 98: 98 % 8 = 2 gives bit 4 of __mask12. This is the last property here, so the
            /// getters use no higher bits of __mask12.
            /// </summary>
            public override global::System.UInt32 EthRxRsfecCwInc
            {
                get
                {
                    if ((__mask12 & 4) == 0)
                    {
                        __index98Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex98Value(
                            __buffer,
                            __offset,
                            __vtable,
                            __remainingDepth
                            );
                        // If another property is added at index 99, the same rule gives it bit 8
                        // of __mask12.
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask12, 4);
                    }

                    return __index98Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }


        /// <summary>
        /// Reads vtable slot 0 as a UInt32. Every ReadIndexNValue helper below has this shape and
        /// differs only in slot number, return type and parser namespace. The inlining attribute
        /// asks the JIT to fold the short body into the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex0Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            // For each slot, the vtable records the field's byte distance from the start of the
            // table. FlatBuffers stores 0 there for a field that was not serialized, and the next
            // check tests for that.
            int vOffset = vtable.OffsetOf(buffer, 0);
            if (vOffset == 0)
            {
                // A missing field comes back as default(uint) = 0, so a caller cannot tell an
                // absent field from a stored 0.
                return default;
            }

            // Worked example: a table at offset 200 whose slot holds 8 gives valueOffset 208, the
            // absolute position passed to Parse.
            int valueOffset = offset + vOffset;
            // Every UInt32 slot here (0 to 3, 7 to 9, 11 to 25, and 32) uses this parser
            // namespace. The depth budget is passed on unchanged, because this method neither
            // checks nor lowers it.
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 1 as a UInt32. The lookup is the same as for slot 0, with only the index passed to
        /// OffsetOf changed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex1Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 1);
            if (vOffset == 0)
            {
                return default;
            }

            // Worked example: a table at offset 64 with vOffset 4 reads from 68.
            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 2 as a UInt32. Slot numbers count vtable entries, not bytes, so slot 2 is the third
        /// entry.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex2Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 2);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 3 as a UInt32, the last of the first four UInt32 readers before the byte-sized slot
        /// 4.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex3Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 3);
            if (vOffset == 0)
            {
                // Returning early means valueOffset is never computed and Parse is never called
                // for an empty slot.
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 4 returns a Byte and uses a different parser namespace, which it shares only with
        /// slots 6 and 10.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.Byte ReadIndex4Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 4);
            if (vOffset == 0)
            {
                // An absent byte reads as 0. No range check is needed, because the return type
                // limits the value to 0 to 255.
                return default;
            }

            int valueOffset = offset + vOffset;
            // Only the parser call and the return type differ from the UInt32 readers; the offset
            // arithmetic is the same for every field width.
            return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 5 is the only UInt16 reader here and has its own parser namespace.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt16 ReadIndex5Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 5);
            if (vOffset == 0)
            {
                // An empty slot gives default(ushort) = 0.
                return default;
            }

            int valueOffset = offset + vOffset;
            // Worked example: a table at 120 with vOffset 6 gives 126, the position passed to the
            // UInt16 parser.
            return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 6 as a Byte, parsed by the same helper as slot 4.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.Byte ReadIndex6Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 6);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 7 returns to the UInt32 parser after the two byte readers and the one ushort
        /// reader.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex7Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 7);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 8 as a UInt32, following the same absent-means-zero rule as slot 0.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex8Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            // Slot 8's vtable entry decides whether the field exists. The value bytes are not
            // inspected until the offset is known to be non-zero.
            int vOffset = vtable.OffsetOf(buffer, 8);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 9 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex9Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 9);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 10 is the last Byte reader. It uses the same parser namespace as slots 4 and 6.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.Byte ReadIndex10Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 10);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 11 starts a run of fifteen UInt32 readers (slots 11 to 25). They are identical
        /// apart from the slot number passed to OffsetOf.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex11Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 11);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 12 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex12Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 12);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 13 as a UInt32. If its entry is 0, the method returns before any position is
        /// computed, so the table body is never read for this field.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex13Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 13);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 14 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex14Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 14);
            if (vOffset == 0)
            {
                return default;
            }

            // Worked example: a table at 1000 with vOffset 60 makes valueOffset 1060.
            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 15 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex15Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 15);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 16 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex16Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 16);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 17 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex17Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 17);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 18 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex18Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 18);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 19 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex19Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 19);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 20 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex20Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 20);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 21 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex21Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 21);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 22 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex22Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 22);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 23 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex23Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 23);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 24 as a UInt32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex24Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 24);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 25 as a UInt32, the last of the fifteen-slot run before the float readers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex25Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 25);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 26 starts six Single readers (slots 26 to 31). All of them share one parser
        /// namespace that differs from the integer ones.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.Single ReadIndex26Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 26);
            if (vOffset == 0)
            {
                // An absent float returns default(float), which is positive 0.0f and never NaN.
                return default;
            }

            int valueOffset = offset + vOffset;
            // The float parser gets the same buffer, absolute position and depth budget as the
            // integer parsers do.
            return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 27 as a Single.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.Single ReadIndex27Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 27);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 28 as a Single.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.Single ReadIndex28Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 28);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 29 as a Single.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.Single ReadIndex29Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 29);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 30 as a Single.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.Single ReadIndex30Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 30);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 31, the last Single reader.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.Single ReadIndex31Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 31);
            if (vOffset == 0)
            {
                return default;
            }

            int valueOffset = offset + vOffset;
            return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }

        /// <summary>
        /// Slot 32 goes back to the UInt32 parser namespace used by slot 0.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex32Value(
            TInputBuffer buffer,
            int offset,
            FlatSharp.Internal.VTableGeneric vtable,
            short remainingDepth)
        {
            int vOffset = vtable.OffsetOf(buffer, 32);
            if (vOffset == 0)
            {
                // As in the other helpers, an empty slot gives 0 with no error, so a missing field
                // never throws here.
                return default;
            }

            int valueOffset = offset + vOffset;
            // Worked example: a table at offset 40 whose slot 32 entry is 70 is parsed at 110.
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, valueOffset, remainingDepth);
        }
        }
    }
}
