/*
 * Exposes indices 25 through 82 of an InterfaceStatus100G table as read-only property overrides
 * that pull each value out of the input buffer only when it is first asked for. Each getter tests
 * one bit in one of the masks __mask3 to __mask10. When that bit is clear, the getter calls the
 * matching static ReadIndexNValue with the instance's __buffer, __offset, __vtable and
 * __remainingDepth, stores the result in that index's __indexNValue cache, and sets the bit
 * through CombineMask, so later gets return the cache without touching the buffer. Index N maps to
 * mask N / 8 and bit 1 << (N % 8). Every setter throws through FSThrow.NotMutable, so values come
 * only from the buffer.
 */
namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    internal static partial class Helpers
    {
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer> : FENVAVEL.Echo.DataModels.InterfaceStatus100G, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Index 25 maps to __mask3 bit 2: 25 / 8 = 3 picks the mask, and 25 % 8 = 1 gives 1
            /// &lt;&lt; 1 = 2. This getter is the pattern every property below follows; they differ
            /// only in mask, bit, cache field, reader method and value type.
            /// </summary>
            public override uint EthRxRsfecErrCount3Inc
            {
                get
                {
                    // A flag bit, rather than the cached value, records whether the field has been
                    // read. Zero is a valid uint, so the cache alone could not tell an unfilled
                    // field from a stored zero.
                    if ((__mask3 & 2) == 0)
                    {
                        // The static reader works only from the buffer, offset, vtable and
                        // remaining depth held by this instance. If it throws, the bit below is
                        // never set, so the next get tries the read again instead of returning an
                        // unfilled cache.
                        __index25Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex25Value(__buffer, __offset, __vtable, __remainingDepth);
                        // The bit is set only after the cache assignment, so a set bit always
                        // means the cache holds a value that came back from the reader. Reading
                        // this property leaves the bits of every other property untouched.
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 2);
                    }
                    // Every later get returns this cached value without consulting the buffer, so
                    // a change to the underlying bytes after the first successful read is not seen
                    // through this property.
                    return __index25Value;
                }
                set
                {
                    // Any assignment throws, so the value can only come from the buffer. Neither
                    // the cache nor __mask3 is changed by a rejected set, and an earlier read
                    // stays valid.
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 26 maps to __mask3 bit 4 (26 % 8 = 2, 1 &lt;&lt; 2 = 4). The cache holds a
            /// float here rather than a uint, but the lazy read and the mask handling are the same.
            /// </summary>
            public override float EthTxTotalBandwidthGbps
            {
                get
                {
                    // Only the bit is tested, so a float read as 0.0 or NaN is cached and returned
                    // like any other value. Testing the cache itself could not detect an unread
                    // field, and a NaN never compares equal to itself.
                    if ((__mask3 & 4) == 0)
                    {
                        __index26Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex26Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 4);
                    }
                    return __index26Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 27 uses __mask3 bit 8 (27 % 8 = 3, 1 &lt;&lt; 3 = 8). The same float caching
            /// rules as EthTxTotalBandwidthGbps apply: whatever the reader returns, including zero
            /// or NaN, is kept and returned unchanged.
            /// </summary>
            public override float EthRxTotalBandwidthGbps
            {
                get
                {
                    if ((__mask3 & 8) == 0)
                    {
                        __index27Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex27Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 8);
                    }
                    return __index27Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 28 uses __mask3 bit 16 (28 % 8 = 4). For example, if EthTxTotalBandwidthGbps
            /// and EthRxTotalBandwidthGbps have been read, __mask3 includes 4 | 8 = 12. Since 12
            /// &amp; 16 = 0, this getter still goes to the buffer for its own value.
            /// </summary>
            public override float EthTxMaxBandwidthGbps
            {
                get
                {
                    if ((__mask3 & 16) == 0)
                    {
                        __index28Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex28Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 16);
                    }
                    return __index28Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 29 uses __mask3 bit 32 (29 % 8 = 5, 1 &lt;&lt; 5 = 32). Each property owns
            /// exactly one bit, so two properties never share a read or overwrite each other's
            /// cache.
            /// </summary>
            public override float EthTxMinBandwidthGbps
            {
                get
                {
                    if ((__mask3 & 32) == 0)
                    {
                        __index29Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex29Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 32);
                    }
                    return __index29Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 30 uses __mask3 bit 64 (30 % 8 = 6, 1 &lt;&lt; 6 = 64). The float is returned
            /// exactly as the reader produced it; this getter does no unit conversion, rounding or
            /// range check.
            /// </summary>
            public override float EthRxMaxBandwidthGbps
            {
                get
                {
                    if ((__mask3 & 64) == 0)
                    {
                        __index30Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex30Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 64);
                    }
                    return __index30Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 31 uses __mask3 bit 128 (31 % 8 = 7, 1 &lt;&lt; 7 = 128), the highest of the
            /// eight bit values used per mask here. The next index, 32, therefore rolls over to
            /// __mask4 rather than a ninth bit of __mask3.
            /// </summary>
            public override float EthRxMinBandwidthGbps
            {
                get
                {
                    if ((__mask3 & 128) == 0)
                    {
                        __index31Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex31Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 128);
                    }
                    return __index31Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 32 is the first field held in __mask4: 32 / 8 = 4 selects the mask and 32 % 8
            /// = 0 gives bit 1. From here on the cached type returns to uint until the final ulong
            /// at index 82.
            /// </summary>
            public override uint EthRxLaneAmErrReg
            {
                get
                {
                    // While bit 1 is clear, this branch reads from the buffer. Once
                    // EthRxLaneAmErrReg has been read, __mask4 & 1 is 1 and the branch is skipped
                    // on every later get.
                    if ((__mask4 & 1) == 0)
                    {
                        __index32Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex32Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask4, 1);
                    }
                    return __index32Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 33 uses __mask4 bit 2 (33 % 8 = 1). If only bit 1 is set, __mask4 is 1, and 1
            /// &amp; 2 = 0, so this getter still reads its own value even though its neighbour is
            /// already cached.
            /// </summary>
            public override uint EthRxLaneAmLenErrReg
            {
                get
                {
                    if ((__mask4 & 2) == 0)
                    {
                        __index33Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex33Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask4, 2);
                    }
                    return __index33Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 34 uses __mask4 bit 4 (34 % 8 = 2, 1 &lt;&lt; 2 = 4). The getters are
            /// independent, so properties may be read in any order, and each triggers only its own
            /// buffer read.
            /// </summary>
            public override uint EthRxLaneAmRepeatErrReg
            {
                get
                {
                    if ((__mask4 & 4) == 0)
                    {
                        __index34Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex34Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask4, 4);
                    }
                    return __index34Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 35 uses __mask4 bit 8 (35 % 8 = 3, 1 &lt;&lt; 3 = 8). Like the others, the
            /// uint is read lazily and cached after the first successful get.
            /// </summary>
            public override uint EthRxPcslDemuxed
            {
                get
                {
                    if ((__mask4 & 8) == 0)
                    {
                        __index35Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex35Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask4, 8);
                    }
                    return __index35Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 36 uses __mask4 bit 16 (36 % 8 = 4). EthRxPcsLaneNumReg1 to
            /// EthRxPcsLaneNumReg4 take consecutive indices 36 to 39, so they fill the upper four
            /// bits of __mask4: 16, 32, 64 and 128.
            /// </summary>
            public override uint EthRxPcsLaneNumReg1
            {
                get
                {
                    if ((__mask4 & 16) == 0)
                    {
                        __index36Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex36Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask4, 16);
                    }
                    return __index36Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 37 uses __mask4 bit 32 (37 % 8 = 5, 1 &lt;&lt; 5 = 32). Reading
            /// EthRxPcsLaneNumReg1 first sets bit 16 only, so this getter still reads from the
            /// buffer.
            /// </summary>
            public override uint EthRxPcsLaneNumReg2
            {
                get
                {
                    if ((__mask4 & 32) == 0)
                    {
                        __index37Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex37Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask4, 32);
                    }
                    return __index37Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 38 uses __mask4 bit 64 (38 % 8 = 6, 1 &lt;&lt; 6 = 64), keeping the
            /// one-bit-per-property layout of __mask4.
            /// </summary>
            public override uint EthRxPcsLaneNumReg3
            {
                get
                {
                    if ((__mask4 & 64) == 0)
                    {
                        __index38Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex38Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask4, 64);
                    }
                    return __index38Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 39 uses __mask4 bit 128 (39 % 8 = 7), which completes __mask4. Once all eight
            /// of its properties have been read, the mask is 1 + 2 + 4 + 8 + 16 + 32 + 64 + 128 =
            /// 255, and none of them touches the buffer again.
            /// </summary>
            public override uint EthRxPcsLaneNumReg4
            {
                get
                {
                    // Suppose this is the only unread __mask4 property, so __mask4 is 127. Then
                    // 127 & 128 = 0 and the read runs; afterwards the mask becomes 127 | 128 =
                    // 255.
                    if ((__mask4 & 128) == 0)
                    {
                        __index39Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex39Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask4, 128);
                    }
                    return __index39Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 40 starts __mask5 at bit 1 (40 / 8 = 5, 40 % 8 = 0). Its flag is independent
            /// of every bit in __mask4, even though the indices are consecutive.
            /// </summary>
            public override uint EthRxBipOverrideReg
            {
                get
                {
                    if ((__mask5 & 1) == 0)
                    {
                        __index40Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex40Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 1);
                    }
                    return __index40Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 41 uses __mask5 bit 2 (41 % 8 = 1, 1 &lt;&lt; 1 = 2). Like every uint field
            /// here, a stored zero is still cached and not re-read, because only the bit is tested.
            /// </summary>
            public override uint EthCycleCount
            {
                get
                {
                    if ((__mask5 & 2) == 0)
                    {
                        __index41Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex41Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 2);
                    }
                    return __index41Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 42 uses __mask5 bit 4 (42 % 8 = 2). EthRxBipErr0 through EthRxBipErr19 occupy
            /// indices 42 to 61, so their bits span __mask5 (42 to 47), __mask6 (48 to 55) and
            /// __mask7 (56 to 61).
            /// </summary>
            public override uint EthRxBipErr0
            {
                get
                {
                    if ((__mask5 & 4) == 0)
                    {
                        __index42Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex42Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 4);
                    }
                    return __index42Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 43 uses __mask5 bit 8 (43 % 8 = 3). With only EthRxBipErr0 read, __mask5
            /// includes 4, and 4 &amp; 8 = 0, so this counter is still read on its first get.
            /// </summary>
            public override uint EthRxBipErr1
            {
                get
                {
                    if ((__mask5 & 8) == 0)
                    {
                        __index43Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex43Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 8);
                    }
                    return __index43Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 44 uses __mask5 bit 16 (44 % 8 = 4, 1 &lt;&lt; 4 = 16).
            /// </summary>
            public override uint EthRxBipErr2
            {
                get
                {
                    if ((__mask5 & 16) == 0)
                    {
                        __index44Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex44Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 16);
                    }
                    return __index44Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 45 uses __mask5 bit 32 (45 % 8 = 5, 1 &lt;&lt; 5 = 32).
            /// </summary>
            public override uint EthRxBipErr3
            {
                get
                {
                    if ((__mask5 & 32) == 0)
                    {
                        __index45Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex45Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 32);
                    }
                    return __index45Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 46 uses __mask5 bit 64 (46 % 8 = 6, 1 &lt;&lt; 6 = 64).
            /// </summary>
            public override uint EthRxBipErr4
            {
                get
                {
                    if ((__mask5 & 64) == 0)
                    {
                        __index46Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex46Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 64);
                    }
                    return __index46Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 47 uses __mask5 bit 128 (47 % 8 = 7), the last bit of __mask5. The next
            /// counter, EthRxBipErr6, moves to __mask6.
            /// </summary>
            public override uint EthRxBipErr5
            {
                get
                {
                    if ((__mask5 & 128) == 0)
                    {
                        __index47Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex47Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask5, 128);
                    }
                    return __index47Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 48 starts __mask6 at bit 1 (48 / 8 = 6, 48 % 8 = 0). EthRxBipErr6 keeps its
            /// flag in a different mask from EthRxBipErr5, so reading one never marks the other as
            /// cached.
            /// </summary>
            public override uint EthRxBipErr6
            {
                get
                {
                    if ((__mask6 & 1) == 0)
                    {
                        __index48Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex48Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 1);
                    }
                    return __index48Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 49 uses __mask6 bit 2 (49 % 8 = 1, 1 &lt;&lt; 1 = 2).
            /// </summary>
            public override uint EthRxBipErr7
            {
                get
                {
                    if ((__mask6 & 2) == 0)
                    {
                        __index49Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex49Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 2);
                    }
                    return __index49Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 50 uses __mask6 bit 4: 50 / 8 = 6 selects the mask, and 50 % 8 = 2 gives 1
            /// &lt;&lt; 2 = 4.
            /// </summary>
            public override uint EthRxBipErr8
            {
                get
                {
                    if ((__mask6 & 4) == 0)
                    {
                        __index50Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex50Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 4);
                    }
                    return __index50Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 51 uses __mask6 bit 8 (51 % 8 = 3, 1 &lt;&lt; 3 = 8).
            /// </summary>
            public override uint EthRxBipErr9
            {
                get
                {
                    if ((__mask6 & 8) == 0)
                    {
                        __index51Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex51Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 8);
                    }
                    return __index51Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 52 uses __mask6 bit 16 (52 % 8 = 4). If EthRxBipErr6 through EthRxBipErr9 are
            /// cached, __mask6 includes 1 + 2 + 4 + 8 = 15, and 15 &amp; 16 = 0, so this getter
            /// still reads.
            /// </summary>
            public override uint EthRxBipErr10
            {
                get
                {
                    if ((__mask6 & 16) == 0)
                    {
                        __index52Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex52Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 16);
                    }
                    return __index52Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 53 uses __mask6 bit 32 (53 % 8 = 5, 1 &lt;&lt; 5 = 32).
            /// </summary>
            public override uint EthRxBipErr11
            {
                get
                {
                    if ((__mask6 & 32) == 0)
                    {
                        __index53Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex53Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 32);
                    }
                    return __index53Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 54 uses __mask6 bit 64 (54 % 8 = 6, 1 &lt;&lt; 6 = 64).
            /// </summary>
            public override uint EthRxBipErr12
            {
                get
                {
                    if ((__mask6 & 64) == 0)
                    {
                        __index54Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex54Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 64);
                    }
                    return __index54Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 55 uses __mask6 bit 128 (55 % 8 = 7), the last bit of __mask6; index 56
            /// continues in __mask7.
            /// </summary>
            public override uint EthRxBipErr13
            {
                get
                {
                    if ((__mask6 & 128) == 0)
                    {
                        __index55Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex55Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask6, 128);
                    }
                    return __index55Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 56 starts __mask7 at bit 1 (56 / 8 = 7, 56 % 8 = 0). The remaining EthRxBipErr
            /// counters, 14 through 19, take bits 1 to 32 of __mask7.
            /// </summary>
            public override uint EthRxBipErr14
            {
                get
                {
                    if ((__mask7 & 1) == 0)
                    {
                        __index56Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex56Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 1);
                    }
                    return __index56Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 57 uses __mask7 bit 2 (57 % 8 = 1, 1 &lt;&lt; 1 = 2).
            /// </summary>
            public override uint EthRxBipErr15
            {
                get
                {
                    if ((__mask7 & 2) == 0)
                    {
                        __index57Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex57Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 2);
                    }
                    return __index57Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 58 uses __mask7 bit 4 (58 % 8 = 2, 1 &lt;&lt; 2 = 4).
            /// </summary>
            public override uint EthRxBipErr16
            {
                get
                {
                    if ((__mask7 & 4) == 0)
                    {
                        __index58Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex58Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 4);
                    }
                    return __index58Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 59 uses __mask7 bit 8 (59 % 8 = 3, 1 &lt;&lt; 3 = 8).
            /// </summary>
            public override uint EthRxBipErr17
            {
                get
                {
                    if ((__mask7 & 8) == 0)
                    {
                        __index59Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex59Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 8);
                    }
                    return __index59Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 60 uses __mask7 bit 16 (60 % 8 = 4, 1 &lt;&lt; 4 = 16).
            /// </summary>
            public override uint EthRxBipErr18
            {
                get
                {
                    if ((__mask7 & 16) == 0)
                    {
                        __index60Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex60Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 16);
                    }
                    return __index60Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 61 uses __mask7 bit 32 (61 % 8 = 5), the last counter of the EthRxBipErr
            /// series. Bits 64 and 128 of the same mask go to the first two framing counters.
            /// </summary>
            public override uint EthRxBipErr19
            {
                get
                {
                    if ((__mask7 & 32) == 0)
                    {
                        __index61Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex61Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 32);
                    }
                    return __index61Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 62 uses __mask7 bit 64 (62 % 8 = 6). EthRxFramingErr0 to EthRxFramingErr19 use
            /// indices 62 to 81: the top two bits of __mask7, all of __mask8 and __mask9, and the
            /// low two bits of __mask10.
            /// </summary>
            public override uint EthRxFramingErr0
            {
                get
                {
                    if ((__mask7 & 64) == 0)
                    {
                        __index62Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex62Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 64);
                    }
                    return __index62Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 63 uses __mask7 bit 128 (63 % 8 = 7). When all six BipErr counters and both
            /// framing counters in __mask7 are read, the mask reaches 255.
            /// </summary>
            public override uint EthRxFramingErr1
            {
                get
                {
                    if ((__mask7 & 128) == 0)
                    {
                        __index63Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex63Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask7, 128);
                    }
                    return __index63Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 64 starts __mask8 at bit 1 (64 / 8 = 8, 64 % 8 = 0).
            /// </summary>
            public override uint EthRxFramingErr2
            {
                get
                {
                    if ((__mask8 & 1) == 0)
                    {
                        __index64Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex64Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 1);
                    }
                    return __index64Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 65 uses __mask8 bit 2 (65 % 8 = 1, 1 &lt;&lt; 1 = 2).
            /// </summary>
            public override uint EthRxFramingErr3
            {
                get
                {
                    if ((__mask8 & 2) == 0)
                    {
                        __index65Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex65Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 2);
                    }
                    return __index65Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 66 uses __mask8 bit 4 (66 % 8 = 2, 1 &lt;&lt; 2 = 4).
            /// </summary>
            public override uint EthRxFramingErr4
            {
                get
                {
                    if ((__mask8 & 4) == 0)
                    {
                        __index66Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex66Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 4);
                    }
                    return __index66Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 67 uses __mask8 bit 8 (67 % 8 = 3, 1 &lt;&lt; 3 = 8).
            /// </summary>
            public override uint EthRxFramingErr5
            {
                get
                {
                    if ((__mask8 & 8) == 0)
                    {
                        __index67Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex67Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 8);
                    }
                    return __index67Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 68 uses __mask8 bit 16 (68 % 8 = 4, 1 &lt;&lt; 4 = 16).
            /// </summary>
            public override uint EthRxFramingErr6
            {
                get
                {
                    if ((__mask8 & 16) == 0)
                    {
                        __index68Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex68Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 16);
                    }
                    return __index68Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 69 uses __mask8 bit 32 (69 % 8 = 5, 1 &lt;&lt; 5 = 32).
            /// </summary>
            public override uint EthRxFramingErr7
            {
                get
                {
                    if ((__mask8 & 32) == 0)
                    {
                        __index69Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex69Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 32);
                    }
                    return __index69Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 70 uses __mask8 bit 64 (70 % 8 = 6, 1 &lt;&lt; 6 = 64).
            /// </summary>
            public override uint EthRxFramingErr8
            {
                get
                {
                    if ((__mask8 & 64) == 0)
                    {
                        __index70Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex70Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 64);
                    }
                    return __index70Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 71 uses __mask8 bit 128 (71 % 8 = 7), filling __mask8; EthRxFramingErr10 moves
            /// on to __mask9.
            /// </summary>
            public override uint EthRxFramingErr9
            {
                get
                {
                    if ((__mask8 & 128) == 0)
                    {
                        __index71Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex71Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask8, 128);
                    }
                    return __index71Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 72 starts __mask9 at bit 1 (72 / 8 = 9, 72 % 8 = 0).
            /// </summary>
            public override uint EthRxFramingErr10
            {
                get
                {
                    if ((__mask9 & 1) == 0)
                    {
                        __index72Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex72Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 1);
                    }
                    return __index72Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 73 uses __mask9 bit 2 (73 % 8 = 1, 1 &lt;&lt; 1 = 2).
            /// </summary>
            public override uint EthRxFramingErr11
            {
                get
                {
                    if ((__mask9 & 2) == 0)
                    {
                        __index73Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex73Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 2);
                    }
                    return __index73Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 74 uses __mask9 bit 4 (74 % 8 = 2, 1 &lt;&lt; 2 = 4).
            /// </summary>
            public override uint EthRxFramingErr12
            {
                get
                {
                    if ((__mask9 & 4) == 0)
                    {
                        __index74Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex74Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 4);
                    }
                    return __index74Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 75 uses __mask9 bit 8 (75 % 8 = 3, 1 &lt;&lt; 3 = 8).
            /// </summary>
            public override uint EthRxFramingErr13
            {
                get
                {
                    if ((__mask9 & 8) == 0)
                    {
                        __index75Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex75Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 8);
                    }
                    return __index75Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 76 uses __mask9 bit 16 (76 % 8 = 4, 1 &lt;&lt; 4 = 16).
            /// </summary>
            public override uint EthRxFramingErr14
            {
                get
                {
                    if ((__mask9 & 16) == 0)
                    {
                        __index76Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex76Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 16);
                    }
                    return __index76Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 77 uses __mask9 bit 32 (77 % 8 = 5, 1 &lt;&lt; 5 = 32).
            /// </summary>
            public override uint EthRxFramingErr15
            {
                get
                {
                    if ((__mask9 & 32) == 0)
                    {
                        __index77Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex77Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 32);
                    }
                    return __index77Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 78 uses __mask9 bit 64 (78 % 8 = 6, 1 &lt;&lt; 6 = 64).
            /// </summary>
            public override uint EthRxFramingErr16
            {
                get
                {
                    if ((__mask9 & 64) == 0)
                    {
                        __index78Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex78Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 64);
                    }
                    return __index78Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 79 uses __mask9 bit 128 (79 % 8 = 7), completing __mask9.
            /// </summary>
            public override uint EthRxFramingErr17
            {
                get
                {
                    if ((__mask9 & 128) == 0)
                    {
                        __index79Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex79Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask9, 128);
                    }
                    return __index79Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 80 starts __mask10 at bit 1 (80 / 8 = 10, 80 % 8 = 0). Only the two last
            /// framing counters and EthTxTotalBytes keep their flags in __mask10.
            /// </summary>
            public override uint EthRxFramingErr18
            {
                get
                {
                    if ((__mask10 & 1) == 0)
                    {
                        __index80Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex80Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 1);
                    }
                    return __index80Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 81 uses __mask10 bit 2 (81 % 8 = 1, 1 &lt;&lt; 1 = 2), the last of the
            /// EthRxFramingErr counters.
            /// </summary>
            public override uint EthRxFramingErr19
            {
                get
                {
                    if ((__mask10 & 2) == 0)
                    {
                        __index81Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex81Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 2);
                    }
                    return __index81Value;
                }
                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Index 82 uses __mask10 bit 4 (82 / 8 = 10, 82 % 8 = 2, 1 &lt;&lt; 2 = 4). Unlike the
            /// uint counters above, its cache is a ulong.
            /// </summary>
            public override ulong EthTxTotalBytes
            {
                get
                {
                    // Bits 1 and 2 of __mask10 belong to EthRxFramingErr18 and EthRxFramingErr19.
                    // After both are read, __mask10 is 3, and 3 & 4 = 0 still sends this getter to
                    // the buffer.
                    if ((__mask10 & 4) == 0)
                    {
                        // The full 64-bit result is kept in __index82Value; nothing in this getter
                        // narrows or splits it.
                        __index82Value = tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>.ReadIndex82Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask10, 4);
                    }
                    // Once bit 4 is set, the cached ulong is returned even when it is zero,
                    // because the mask, not the value, decides whether to read.
                    return __index82Value;
                }
                set
                {
                    // As with every other property here, assignment throws and leaves both
                    // __mask10 and the cached ulong unchanged.
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
        }
    }
}
