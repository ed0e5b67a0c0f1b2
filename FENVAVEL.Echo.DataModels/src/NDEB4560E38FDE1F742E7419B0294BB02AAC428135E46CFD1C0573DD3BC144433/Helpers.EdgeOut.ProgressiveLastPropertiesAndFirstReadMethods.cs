/*
 * Gives a read-only view of one EdgeOut table inside a FlatBuffers input buffer, using the
 * FlatSharp library, and decodes each field only when it is first read. Each property getter tests
 * its own bit in one of the __maskN fields. On first access it calls a static ReadIndexNValue with
 * the shared __buffer, __offset, __vtable and __remainingDepth, stores the result in an
 * __indexNValue field, and then sets the bit. Each reader asks the vtable for its slot and returns
 * a fixed default when the slot is empty. Otherwise it parses at table offset plus field offset
 * through a type-specific Parse or Parse_Progressive helper. All setters go to FSThrow.NotMutable,
 * and the properties can be read in any order.
 */
namespace FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433
{
    /// <summary>
    /// Precompiled reader helper methods.
    /// </summary>
	static partial class Helpers
    {
        internal sealed partial class tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOut, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Each cached field has its own bit, at mask number index / 8 and bit value 1 &lt;&lt;
            /// (index % 8). Index 21 is 21 / 8 = 2 and 21 % 8 = 5, which gives __mask2 and bit 32.
            /// Adding a field or reusing a bit must keep this mapping, or two fields would share a
            /// bit and one would return the other's stale default.
            /// </summary>
            public override uint VMulticastIp
            {
                // The getter hands four instance fields to a static reader that keeps no state of
                // its own. The only things a get can change are __index21Value and one bit of
                // __mask2.
                get
                {
                    // A clear bit means the field has not been decoded yet. The buffer is read
                    // only on this first access, and every later get returns the cached
                    // __index21Value with no buffer access.
                    if ((this.__mask2 & 32) == 0)
                    {
                        // Four things share the number 21: the vtable slot passed inside
                        // ReadIndex21Value, the cache field __index21Value, and the mask and bit
                        // derived from index 21. Changing one without the others would make this
                        // property read or cache a different field.
                        this.__index21Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex21Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        // The bit is set only after the read returns. If ReadIndex21Value throws,
                        // the bit stays clear and the next get tries the read again rather than
                        // returning an unset field. Setting the bit before the read would cache a
                        // zero value on failure.
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 32);
                    }
                
                    // Once the bit is set, a get costs one mask test and one field load, and this
                    // instance never looks at the buffer again for this field.
                    return this.__index21Value;
                }
                // The object is a read-only view over the serialized buffer, so every setter
                // refuses the change instead of letting the cached value drift from the bytes it
                // came from.
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// VVideoMode is decoded from slot 22 and cached in __index22Value, apart from any
            /// VideoMode read from slot 5, so the two fields never share a cache entry.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                // Like every getter here, the test, the read and the mask update run with no lock.
                // Two threads reading this property for the first time may each perform the
                // decode.
                get
                {
                    if ((this.__mask2 & 64) == 0)
                    {
                        // This is cached under index 22, __mask2 bit 64 (22 % 8 = 6).
                        this.__index22Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex22Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        // The mask is passed by reference, so the bit lands in this instance's own
                        // __mask2 field. The getters for indexes 21 to 23 all write into that one
                        // field.
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 64);
                    }
                
                    // A result of VideoMode.UNKNOWN can come from an empty slot 22, because
                    // ReadIndex22Value returns UNKNOWN then, or from a stored UNKNOWN.
                    return this.__index22Value;
                }
                // The setter body only calls FSThrow.NotMutable, so an assignment leaves
                // __index22Value and __mask2 as they were.
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// VDepth comes from slot 23 through ReadIndex23Value. That reader answers
            /// BitDepth.Unknown when the vtable has no entry, so a table written without this field
            /// reports Unknown here.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get
                {
                    if ((this.__mask2 & 128) == 0)
                    {
                        // This is cached under index 23, __mask2 bit 128 (23 % 8 = 7), the last
                        // bit of __mask2.
                        this.__index23Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex23Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 128);
                    }
                
                    // Because the cached field is returned, a later change to the underlying bytes
                    // is not seen through this property once it has been read.
                    return this.__index23Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// VColorspace is the first property cached through __mask3. With no slot 24 in the
            /// vtable, the first get stores RGB and sets __mask3 bit 1, and every later get returns
            /// RGB without a lookup.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get
                {
                    // Index 24 is the first field past a full byte of bits (24 / 8 = 3, 24 % 8 =
                    // 0), so it moves on to __mask3 bit 1. Bits 32 to 128 of __mask2 belong to
                    // indexes 21 to 23.
                    if ((this.__mask3 & 1) == 0)
                    {
                        // ReadIndex24Value parses Colorspace with the same helper that
                        // ReadIndex7Value uses for slot 7.
                        this.__index24Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex24Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        // From this getter on, state is recorded in __mask3, so bits in __mask2
                        // have no effect on indexes 24 to 31.
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 1);
                    }
                
                    return this.__index24Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// VChroma is decoded by ReadIndex25Value and cached in __index25Value. Its bit is 1
            /// &lt;&lt; (25 % 8) = 1 &lt;&lt; 1 = 2.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get
                {
                    if ((this.__mask3 & 2) == 0)
                    {
                        // This is cached under index 25, __mask3 bit 2.
                        this.__index25Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex25Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 2);
                    }
                
                    return this.__index25Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// AChId is a byte, and its cache field starts at 0, the C# default. Only __mask3 bit 4
            /// shows whether that 0 was read from the buffer or simply has not been read yet.
            /// </summary>
            public override byte AChId
            {
                get
                {
                    if ((this.__mask3 & 4) == 0)
                    {
                        // This is cached under index 26, __mask3 bit 4.
                        this.__index26Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex26Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 4);
                    }
                
                    return this.__index26Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// AMulticastIp is a uint like VMulticastIp but has its own slot 27, cache field and
            /// bit, so each multicast value is decoded independently.
            /// </summary>
            public override uint AMulticastIp
            {
                get
                {
                    // Bit 8 is 1 << (27 % 8) = 1 << 3, and 27 / 8 = 3 selects __mask3.
                    if ((this.__mask3 & 8) == 0)
                    {
                        // This is cached under index 27, __mask3 bit 8.
                        this.__index27Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex27Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 8);
                    }
                
                    return this.__index27Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// ASampleRate takes __mask3 bit 16, from 28 % 8 = 4 and 1 &lt;&lt; 4 = 16.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get
                {
                    if ((this.__mask3 & 16) == 0)
                    {
                        // This is cached under index 28, __mask3 bit 16.
                        this.__index28Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex28Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 16);
                    }
                
                    return this.__index28Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// APacketTime follows the same first-read pattern, with the value decoded by
            /// ReadIndex29Value and kept in __index29Value.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get
                {
                    if ((this.__mask3 & 32) == 0)
                    {
                        // This is cached under index 29, __mask3 bit 32.
                        this.__index29Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex29Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 32);
                    }
                
                    return this.__index29Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// ASampleMode uses __mask3 bit 64, from 30 % 8 = 6. VVideoMode also uses bit 64, but
            /// in __mask2, so the two cannot collide.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get
                {
                    if ((this.__mask3 & 64) == 0)
                    {
                        // This is cached under index 30, __mask3 bit 64.
                        this.__index30Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex30Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 64);
                    }
                
                    return this.__index30Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// ANumChannels is taken as a byte straight from slot 31. The getter does not compare
            /// it with the length of any channel list.
            /// </summary>
            public override byte ANumChannels
            {
                get
                {
                    if ((this.__mask3 & 128) == 0)
                    {
                        // This is cached under index 31, __mask3 bit 128, the last bit of __mask3.
                        this.__index31Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex31Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        // Setting 128 fills the last bit of __mask3, which is why index 32 and
                        // beyond move to __mask4.
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 128);
                    }
                
                    return this.__index31Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// DChId is a byte decoded by ReadIndex32Value and kept in __index32Value.
            /// </summary>
            public override byte DChId
            {
                get
                {
                    // Index 32 starts __mask4 at bit 1 (32 / 8 = 4, 32 % 8 = 0). The bits for
                    // indexes 32 to 39 run 1, 2, 4 and so on up to 128.
                    if ((this.__mask4 & 1) == 0)
                    {
                        this.__index32Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex32Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 1);
                    }
                
                    return this.__index32Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// DMulticastIp, like the other multicast values, is kept as a raw uint, and the getter
            /// does no conversion on it.
            /// </summary>
            public override uint DMulticastIp
            {
                get
                {
                    if ((this.__mask4 & 2) == 0)
                    {
                        // This is cached under index 33, __mask4 bit 2.
                        this.__index33Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex33Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 2);
                    }
                
                    return this.__index33Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// EOsdPort is a ushort, so the cached value always lies between 0 and 65535.
            /// </summary>
            public override ushort EOsdPort
            {
                get
                {
                    if ((this.__mask4 & 4) == 0)
                    {
                        // This is cached under index 34, __mask4 bit 4.
                        this.__index34Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex34Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 4);
                    }
                
                    return this.__index34Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// TChId has the same shape as AChId, DChId and KChId: a byte read once from its own
            /// slot, here 35.
            /// </summary>
            public override byte TChId
            {
                get
                {
                    if ((this.__mask4 & 8) == 0)
                    {
                        // This is cached under index 35, __mask4 bit 8.
                        this.__index35Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex35Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 8);
                    }
                
                    return this.__index35Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// TMulticastIp uses __mask4 bit 16, from 36 % 8 = 4.
            /// </summary>
            public override uint TMulticastIp
            {
                get
                {
                    if ((this.__mask4 & 16) == 0)
                    {
                        // This is cached under index 36, __mask4 bit 16.
                        this.__index36Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex36Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 16);
                    }
                
                    return this.__index36Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// TWidth and THeight are cached under separate bits, 32 and 64 of __mask4. Reading one
            /// does not decode the other, and each costs its own vtable lookup on first access.
            /// </summary>
            public override ushort TWidth
            {
                get
                {
                    if ((this.__mask4 & 32) == 0)
                    {
                        // This is cached under index 37, __mask4 bit 32.
                        this.__index37Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex37Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 32);
                    }
                
                    return this.__index37Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// THeight comes from slot 38. A get of TWidth leaves bit 64 clear, so THeight still
            /// does its own read on first use.
            /// </summary>
            public override ushort THeight
            {
                get
                {
                    if ((this.__mask4 & 64) == 0)
                    {
                        // This is cached under index 38, __mask4 bit 64.
                        this.__index38Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex38Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 64);
                    }
                
                    return this.__index38Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// KChId is decoded by ReadIndex39Value on the first get. The next index, 40, needs a
            /// new mask field because __mask4 has no bits left.
            /// </summary>
            public override byte KChId
            {
                get
                {
                    if ((this.__mask4 & 128) == 0)
                    {
                        // This is cached under index 39, __mask4 bit 128, the last bit of __mask4.
                        this.__index39Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex39Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 128);
                    }
                
                    return this.__index39Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// KNodeId and ONodeId both hold Uuid values, read from slots 40 and 42 and cached in
            /// separate fields and bits.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Uuid KNodeId
            {
                get
                {
                    // Index 40 starts __mask5 at bit 1 (40 / 8 = 5, 40 % 8 = 0). KNodeId is a
                    // reference type, so a null cached here means the field was absent from the
                    // buffer, not that it was never read. The mask bit, not the value, tells the
                    // two apart.
                    if ((this.__mask5 & 1) == 0)
                    {
                        // The Uuid comes from ReadIndex40Value, which this class does not show. It
                        // is cached once and returned to every later caller as the same reference.
                        this.__index40Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex40Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask5, 1);
                    }
                
                    // A null result stays null on every later get, because the set bit stops any
                    // second look at the buffer.
                    return this.__index40Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// KPort is a ushort from slot 41, cached under __mask5 bit 2 next to KNodeId's bit 1.
            /// </summary>
            public override ushort KPort
            {
                get
                {
                    if ((this.__mask5 & 2) == 0)
                    {
                        // This is cached under index 41, __mask5 bit 2.
                        this.__index41Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex41Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask5, 2);
                    }
                
                    return this.__index41Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            public override global::FENVAVEL.Echo.DataModels.Uuid ONodeId
            {
                get
                {
                    if ((this.__mask5 & 4) == 0)
                    {
                        // ONodeId is a reference type, like KNodeId. It is cached under index 42,
                        // __mask5 bit 4, and null here also means the field was absent.
                        this.__index42Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex42Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask5, 4);
                    }
                
                    // Callers must check for null here, as for KNodeId. The getter does not
                    // substitute an empty Uuid.
                    return this.__index42Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// OPort is a ushort from slot 43, cached under __mask5 bit 8, from 43 % 8 = 3.
            /// </summary>
            public override ushort OPort
            {
                get
                {
                    if ((this.__mask5 & 8) == 0)
                    {
                        // This is cached under index 43, __mask5 bit 8.
                        this.__index43Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex43Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask5, 8);
                    }
                
                    return this.__index43Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
        
            /// <summary>
            /// ClkspilockState is index 44, so 44 / 8 = 5 selects __mask5 and 1 &lt;&lt; (44 % 8) =
            /// 1 &lt;&lt; 4 = 16 is its bit.
            /// </summary>
            public override byte ClkspilockState
            {
                get
                {
                    if ((this.__mask5 & 16) == 0)
                    {
                        // This is cached under index 44, __mask5 bit 16.
                        this.__index44Value = Helpers.tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer>.ReadIndex44Value(
                            this.__buffer,
                            this.__offset,
                            this.__vtable,
                            this.__remainingDepth);

                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask5, 16);
                    }
                
                    return this.__index44Value;
                }
                // As with every property here, assignment is refused, so a changed value cannot be
                // stored through this object.
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Every per-field reader is inlined into its getter, so the vtable lookup and the
            /// parse run in place on first access.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.EdgeOutFlags ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // A vtable offset of 0 means the field was not written to this table, for example
                // an older writer or a value left at its default. In that case the default is
                // returned without touching the buffer.
                var _o = vtable.OffsetOf(buffer, 0);

                if (_o == 0)
                {
                    // An absent flags field reads as None. The caller cannot tell a missing field
                    // from one that was written as None.
                    return global::FENVAVEL.Echo.DataModels.EdgeOutFlags.None;
                }
                else
                {
                    // Field offsets in the vtable are relative to the start of the table, so they
                    // are added to the table's own offset. For example, a table at byte 200 with a
                    // field offset of 12 reads from byte 212.
                    var _memberOffset = offset + _o;
                    // remainingDepth is passed down unchanged to each nested parse, so that parse
                    // can limit how deep a nested structure may go.
                    return global::FlatSharp.Compiler.Generated.NA06F37D28BDDABB84B5DAC29D51B83E51333182D6B8047D7A3A073CBF57D7CB5.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// Slot 1 holds a Uuid, the same type that KNodeId and ONodeId return. Like those, it
            /// is an object rather than a value, so the empty case has to be null.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // The Uuid field is a reference type, so an absent field is returned as null
                // rather than as an empty Uuid. Callers must handle null.
                var _o = vtable.OffsetOf(buffer, 1);

                if (_o == 0)
                {
                    return null;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    // The Progressive parse returns an object that decodes its own members lazily,
                    // in the same way as this class. It keeps reading from the same buffer.
                    return global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Progressive(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// ReadIndex2Value shares its parse helper with the byte readers for slots 10, 14 to 18
            /// and 20. Only the slot number passed to OffsetOf differs, so a wrong number here
            /// would quietly read a different byte field.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // An absent byte field reads as 0, the same as a field written as 0.
                var _o = vtable.OffsetOf(buffer, 2);

                if (_o == 0)
                {
                    return 0;
                }
                else
                {
                    // In FlatBuffers a scalar field is stored inline in the table, so
                    // _memberOffset points at the byte itself.
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// StringFixed32 is parsed progressively, like the Uuid, and comes back as an object,
            /// which is why the empty case is null.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.StringFixed32 ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // An absent fixed string is returned as null, not as an empty value.
                var _o = vtable.OffsetOf(buffer, 3);

                if (_o == 0)
                {
                    return null;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Parse_Progressive(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// ReadIndex4Value maps an empty slot 4 to ConfigMode.UserDefined, and otherwise parses
            /// the enum stored at table offset plus field offset.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.ConfigMode ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 4);

                if (_o == 0)
                {
                    // An absent config mode falls back to UserDefined. That is the default here,
                    // not the first or zero-valued choice, so a missing field is read as
                    // user-defined.
                    return global::FENVAVEL.Echo.DataModels.ConfigMode.UserDefined;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    // The parser receives only the buffer, the position and the depth. The
                    // ConfigMode default is applied in the branch above, not by the parser, so it
                    // matters only when the slot is empty.
                    return global::FlatSharp.Compiler.Generated.N491C39E4A783BA0ED85EF4CB5003D590EE8E67C3B1CD6593F01BFCCC74EB0031.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// Slot 5 shares its VideoMode parser and UNKNOWN default with ReadIndex22Value, so
            /// both fields decode their stored bytes in the same way.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 5);

                if (_o == 0)
                {
                    // An absent video mode reads as UNKNOWN.
                    return global::FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// ReadIndex6Value and ReadIndex23Value use the same BitDepth parser and the same
            /// default, and differ only in slot number.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 6);

                if (_o == 0)
                {
                    // An absent bit depth reads as Unknown.
                    return global::FENVAVEL.Echo.DataModels.BitDepth.Unknown;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// Slot 7 and slot 24 both use this Colorspace parser and the RGB default.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 7);

                if (_o == 0)
                {
                    // An absent colour space reads as RGB, a concrete value rather than an unknown
                    // marker. A missing field is therefore indistinguishable from an explicit RGB.
                    return global::FENVAVEL.Echo.DataModels.Colorspace.RGB;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// ReadIndex8Value returns Chroma.Ss444 for an empty slot 8 and the stored enum
            /// otherwise.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 8);

                if (_o == 0)
                {
                    // An absent chroma field reads as Ss444, again a concrete value rather than an
                    // unknown marker.
                    return global::FENVAVEL.Echo.DataModels.Chroma.Ss444;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// The sbyte reader uses a different parse helper from the byte readers, because the
            /// same bits are read with a sign. For example, a stored 0xFF comes back as -1 here
            /// rather than 255.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static sbyte ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // This is the only signed byte field in the table. It reads as 0 when absent, and
                // a present value can be negative.
                var _o = vtable.OffsetOf(buffer, 9);

                if (_o == 0)
                {
                    return 0;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// Slot 10 is read exactly like slot 2: an empty slot gives 0, otherwise one byte is
            /// read at table offset plus field offset.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 10);

                if (_o == 0)
                {
                    return 0;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// ReadIndex11Value returns the AudioChannel list from slot 11. The list is built with
            /// Parse_Progressive over the same buffer the table reads from.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.AudioChannel> ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // An absent channel list is returned as null, not as an empty list. A present but
                // empty vector still gives a list.
                var _o = vtable.OffsetOf(buffer, 11);

                if (_o == 0)
                {
                    return null;
                }
                else
                {
                    // In FlatBuffers a vector field stores an offset to the vector rather than the
                    // elements themselves, so _memberOffset locates that offset, not the first
                    // entry.
                    var _memberOffset = offset + _o;
                    // The list parser is given the field's metadata from
                    // tableMetadata_4e62a454c79048ddab48f74ad4132e9c.EaChannels as fieldContext. That
                    // metadata shapes how the list's items are read, so it must match this field's
                    // index.
                    return global::FlatSharp.Compiler.Generated.NE314FA0D7AB1AA9A54905DD528140731A4436667E54F6EEDFA7EC56C7F7621CF.Helpers.Parse_Progressive(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth,
                        fieldContext: Helpers.tableMetadata_4e62a454c79048ddab48f74ad4132e9c.EaChannels);
                }
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoTestPattern ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 12);

                if (_o == 0)
                {
                    // An absent test pattern reads as ColorField.
                    return global::FENVAVEL.Echo.DataModels.VideoTestPattern.ColorField;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    // Like the other enum readers, this parse is given no default. The ColorField
                    // fallback exists only in the empty-slot branch above.
                    return global::FlatSharp.Compiler.Generated.N8E01805C5087B5820E690059DE8368808D68F9CE0FA54019C39BFD48E51B8988.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// ReadIndex13Value and ReadIndex21Value read uint values through the same parse
            /// helper, so slot 13 and slot 21 decode alike.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // An absent 32-bit field reads as 0.
                var _o = vtable.OffsetOf(buffer, 13);

                if (_o == 0)
                {
                    return 0;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// Slots 14 to 18 are five consecutive byte fields. Each has its own reader that passes
            /// its own slot number to OffsetOf, and the bodies differ only in that number.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 14);

                if (_o == 0)
                {
                    return 0;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// Slot 15 follows the slot 14 pattern: 0 when the slot is empty, one parsed byte
            /// otherwise.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 15);

                if (_o == 0)
                {
                    return 0;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// Slot 16 is read the same way, through the shared byte parse helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex16Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 16);

                if (_o == 0)
                {
                    return 0;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// Slot 17 is read the same way, through the shared byte parse helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex17Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 17);

                if (_o == 0)
                {
                    return 0;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// Slot 18 ends the run of byte readers that starts at slot 14.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex18Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 18);

                if (_o == 0)
                {
                    return 0;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// A caller must tell null, meaning slot 19 is missing, apart from an empty list,
            /// meaning a vector of length 0 was written.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> ReadIndex19Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // An absent thumbnail list is returned as null, not as an empty list.
                var _o = vtable.OffsetOf(buffer, 19);

                if (_o == 0)
                {
                    return null;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    // The thumbnail list is tied to MThumbnailComposites metadata, in the same way
                    // that the channel list is tied to EaChannels.
                    return global::FlatSharp.Compiler.Generated.N11D39CCBB070E73EF74CE0E9626FCF52DEEA82EA8417FF463652C1FACBB2F1D7.Helpers.Parse_Progressive(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth,
                        fieldContext: Helpers.tableMetadata_4e62a454c79048ddab48f74ad4132e9c.MThumbnailComposites);
                }
            }

            /// <summary>
            /// Slot 20 is another byte field, parsed and defaulted exactly like slot 2.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex20Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                var _o = vtable.OffsetOf(buffer, 20);

                if (_o == 0)
                {
                    return 0;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// The VMulticastIp getter calls this method only while __mask2 bit 32 is clear, and
            /// caches whatever it returns.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex21Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // VMulticastIp reads as 0 when absent. A stored address of 0 cannot be told apart
                // from a missing one.
                var _o = vtable.OffsetOf(buffer, 21);

                if (_o == 0)
                {
                    return 0;
                }
                else
                {
                    // Example: with __offset 100 and a vtable entry of 8 for slot 21, the uint is
                    // parsed starting at byte 108.
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// The VVideoMode getter reaches this method on its first get. The UNKNOWN returned for
            /// an empty slot is then cached like any parsed value.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex22Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // This reads the same VideoMode type and default as index 5, but from a separate
                // slot (22), so the two fields are independent.
                var _o = vtable.OffsetOf(buffer, 22);

                if (_o == 0)
                {
                    return global::FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex23Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // This is the same BitDepth handling as index 6, from slot 23.
                var _o = vtable.OffsetOf(buffer, 23);

                // An empty slot 23 gives Unknown, and the VDepth getter caches that just as it
                // would a stored value.
                if (_o == 0)
                {
                    return global::FENVAVEL.Echo.DataModels.BitDepth.Unknown;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    return global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }

            /// <summary>
            /// ReadIndex24Value is the reader that the VColorspace getter calls while __mask3 bit 1
            /// is clear.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex24Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // This is the same Colorspace handling as index 7, from slot 24. It also defaults
                // to RGB when absent.
                var _o = vtable.OffsetOf(buffer, 24);

                if (_o == 0)
                {
                    return global::FENVAVEL.Echo.DataModels.Colorspace.RGB;
                }
                else
                {
                    var _memberOffset = offset + _o;
                    // The Colorspace parse receives the depth budget unchanged from the getter,
                    // which took it from __remainingDepth.
                    return global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(
                        buffer: buffer,
                        offset: _memberOffset,
                        remainingDepth: remainingDepth);
                }
            }
        }
    }
}
