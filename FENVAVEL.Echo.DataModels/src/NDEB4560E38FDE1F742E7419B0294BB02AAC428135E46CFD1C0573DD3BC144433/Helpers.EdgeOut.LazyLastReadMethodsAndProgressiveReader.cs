/*
 * Reads the fields of an EdgeOut table directly from a FlatBuffer input buffer and exposes them
 * through read-only EdgeOut subclasses. Each static ReadIndexNValue helper asks the table's vtable
 * where field N sits. When that slot is empty, the helper returns a fixed default; otherwise it
 * hands the absolute position to a Parse helper chosen by the field's type. The progressive reader
 * captures the buffer, table offset, depth budget and vtable once in its constructor. Each getter
 * then reads its field on first access, caches the value in an __indexNValue slot and sets one bit
 * in an __maskN byte so later reads skip the buffer.
 */
namespace FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433
{
    using FENVAVEL.Echo.DataModels;

    internal static partial class Helpers
    {

        /// <summary>
        /// A lazily deserialized view of <see cref="EdgeOut"/>.
        /// </summary>
        internal sealed partial class tableReader_3c5e042994bd4fddb178407cb80fadcb_Lazy<TInputBuffer> : EdgeOut, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Reads field 24 as a Colorspace. The method is static and keeps no state, so
            /// everything it needs arrives in its four arguments. Aggressive inlining lets the
            /// short lookup-and-add fold into the caller.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex24Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // OffsetOf looks up slot 24 of this table's vtable and gives the field's distance
                // from the table start. In FlatBuffers, a zero entry means the writer left the
                // field out.
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 24);
                // An absent field yields Colorspace.RGB instead of parsing whatever bytes happen
                // to follow. A table written without this field therefore still reads back with a
                // definite value.
                if (offsetOfIndex == 0) return global::FENVAVEL.Echo.DataModels.Colorspace.RGB;
                // The vtable entry is relative, so it is added to the table's own offset. For a
                // table at 100 with an entry of 12, the value is read at byte 112.
                int index = offset + offsetOfIndex;
                // The absolute position and the untouched depth budget go to the named helpers
                // class's Parse, whose result is returned as is.
                return global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 25 as a Chroma, using the same sequence as field 24: vtable lookup,
            /// default on zero, then parse at table offset plus entry.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex25Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 25);
                // A zero slot means field 25 was not written, so Chroma.Ss444 is returned without
                // reading the buffer.
                if (offsetOfIndex == 0) return global::FENVAVEL.Echo.DataModels.Chroma.Ss444;
                // For a table at 40 with an entry of 6, the Chroma is parsed at byte 46.
                int index = offset + offsetOfIndex;
                // remainingDepth is neither checked nor decremented here. It is passed straight
                // through to the parse helper.
                return global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 26 as a byte. Numeric fields in this class fall back to 0 instead of a
            /// named enum member.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex26Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // The slot number passed to OffsetOf must match the field number in the method
                // name. Passing a neighbouring slot would silently read a different field.
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 26);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                // The same byte Parse helper serves fields 26, 31, 32, 35, 39 and 44, so a change
                // to how that helper reads affects all six.
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 27 as a uint, with 0 as the value for an absent field.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex27Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 27);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                // This uint Parse helper is shared with fields 33 and 36.
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 28 as a SampleRate.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleRate ReadIndex28Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 28);
                // A missing field 28 becomes SampleRate.Unknown. Readers cannot tell that apart
                // from a stored Unknown.
                if (offsetOfIndex == 0) return global::FENVAVEL.Echo.DataModels.SampleRate.Unknown;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 29 as a PacketTime.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.PacketTime ReadIndex29Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 29);
                // The fallback for an unwritten field 29 is PacketTime.Us125, the member named
                // here, not whatever the enum's zero happens to be.
                if (offsetOfIndex == 0) return global::FENVAVEL.Echo.DataModels.PacketTime.Us125;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 30 as a SampleMode.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleMode ReadIndex30Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 30);
                // An absent field 30 yields SampleMode.Unknown, the same fallback style as field
                // 28.
                if (offsetOfIndex == 0) return global::FENVAVEL.Echo.DataModels.SampleMode.Unknown;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 31 as a byte, defaulting to 0. Field 31 is the last one whose cache bit
            /// lives in __mask3.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex31Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 31);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 32 as a byte. Its cache bit is the first one of __mask4.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex32Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 32);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 33 as a uint, using the same helper as fields 27 and 36.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex33Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 33);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 34 as a ushort, defaulting to 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex34Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 34);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                // The ushort Parse helper is shared by fields 34, 37, 38, 41 and 43.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 35 as a byte. For a table at 200 with slot 35 holding 20, the byte comes
            /// from position 220.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex35Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 35);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 36 as a uint. An empty slot gives 0, the same as a stored zero.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex36Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 36);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 37 as a ushort, defaulting to 0 when the vtable entry is zero.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex37Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 37);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 38 as a ushort, with the same shape as field 37 but vtable slot 38.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex38Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 38);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 39 as a byte. Its cache bit is the last one in __mask4.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex39Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 39);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 40 as a Uuid, the first reference-typed value among these readers.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex40Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 40);
                // For an unwritten Uuid, this returns null under the null-forgiving operator.
                // Callers must therefore handle null even though the declared return type is
                // non-nullable.
                if (offsetOfIndex == 0) return null!;
                int index = offset + offsetOfIndex;
                // Only the two Uuid fields (40 and 42) go through Parse_Lazy instead of Parse.
                // Both use the same helpers class.
                return global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Lazy<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 41 as a ushort, defaulting to 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex41Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 41);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 42 as a Uuid, with the same null-on-absence rule and Parse_Lazy call as
            /// field 40.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex42Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 42);
                // A zero slot 42 gives null, just as field 40 does.
                if (offsetOfIndex == 0) return null!;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Lazy<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 43 as a ushort through the shared ushort helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex43Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 43);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// Reads field 44 as a byte. It is the highest field number read here, and its cache
            /// bit is bit 4 of __mask5.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex44Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int offsetOfIndex = vtable.OffsetOf<TInputBuffer>(buffer, 44);
                if (offsetOfIndex == 0)
                    return 0;
                int index = offset + offsetOfIndex;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, index, remainingDepth);
            }

            /// <summary>
            /// A single context with the Lazy option. Because it is a static field of a generic
            /// class, one instance exists per closed TInputBuffer type, shared by every object
            /// built for that buffer type.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(global::FlatSharp.FlatBufferDeserializationOption.Lazy);

        }

        /// <summary>
        /// A progressively deserialized view of <see cref="EdgeOut"/>.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive EdgeOut")]
        internal sealed partial class tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer> : EdgeOut, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="EdgeOut"/> class.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                // The buffer is kept for the object's whole life, because getters read from it
                // long after the constructor returns.
                this.__buffer = buffer;
                // Start of this table within the buffer. Every field position is this value plus a
                // vtable entry.
                this.__offset = offset;
                // Stored once and handed unchanged to every ReadIndexNValue call the getters make.
                this.__remainingDepth = remainingDepth;

                // The vtable is built before the hook on the next line runs. A hook that reads a
                // property therefore already finds __vtable, __buffer and __offset in place.
                global::FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out this.__vtable);
                // Runs last, after all captured state is set, and receives the same shared context
                // that was given to the base constructor.
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports the declared EdgeOut type instead of this reader class, so code inspecting
            /// the object sees the table type.
            /// </summary>
            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.EdgeOut);
            /// <summary>
            /// Returns the shared static context, not a per-object one.
            /// </summary>
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Exposes the same buffer the getters read from.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => this.__buffer;
            /// <summary>
            /// Reports true unconditionally for this reader.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            public override FENVAVEL.Echo.DataModels.EdgeOutFlags Flags
            {
                get
                {
                    // Field 0 maps to mask byte 0 / 8 = 0 and bit 1 << (0 % 8) = 0b00000001. A
                    // clear bit means the cache slot has never been filled.
                    if ((__mask0 & 0b00000001) == 0)
                    {
                        // The value is stored before the bit is set. If the read throws, the bit
                        // stays clear and the next get tries the read again.
                        this.__index0Value = ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth);
                        // CombineMask records the bit in __mask0, so later gets take the cached
                        // branch.
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0b00000001);
                    }

                    // Once cached, the value is returned without touching the buffer, so repeated
                    // gets on this object always agree.
                    return __index0Value;
                }
                // Assignment is routed to FSThrow.NotMutable and never writes the cache slot, so
                // the cached field value cannot be replaced through this property.
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override FENVAVEL.Echo.DataModels.Uuid Id
            {
                get
                {
                    // Field 1 uses bit 1 << 1 = 0b00000010 of __mask0.
                    if ((__mask0 & 0b00000010) == 0)
                    {
                        // Whatever ReadIndex1Value returns, including a reference, is cached, so
                        // later gets hand back that same stored value.
                        this.__index1Value = ReadIndex1Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0b00000010);
                    }

                    return __index1Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override byte ChId
            {
                get
                {
                    // Field 2 uses bit 1 << 2 = 4 of __mask0.
                    if ((__mask0 & 0b00000100) == 0)
                    {
                        this.__index2Value = ReadIndex2Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0b00000100);
                    }

                    return __index2Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override FENVAVEL.Echo.DataModels.StringFixed32 Name
            {
                get
                {
                    // Field 3 uses bit 1 << 3 = 8 of __mask0.
                    if ((__mask0 & 0b00001000) == 0)
                    {
                        this.__index3Value = ReadIndex3Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0b00001000);
                    }

                    return __index3Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override FENVAVEL.Echo.DataModels.ConfigMode EConfigMode
            {
                get
                {
                    // Field 4 uses bit 1 << 4 = 16 of __mask0.
                    if ((__mask0 & 0b00010000) == 0)
                    {
                        this.__index4Value = ReadIndex4Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0b00010000);
                    }

                    return __index4Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override FENVAVEL.Echo.DataModels.VideoMode EVideoMode
            {
                get
                {
                    // Field 5 uses bit 1 << 5 = 32 of __mask0.
                    if ((__mask0 & 0b00100000) == 0)
                    {
                        this.__index5Value = ReadIndex5Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0b00100000);
                    }

                    return __index5Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override FENVAVEL.Echo.DataModels.BitDepth EDepth
            {
                get
                {
                    // Field 6 uses bit 1 << 6 = 64 of __mask0.
                    if ((__mask0 & 0b01000000) == 0)
                    {
                        this.__index6Value = ReadIndex6Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0b01000000);
                    }

                    return __index6Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override FENVAVEL.Echo.DataModels.Colorspace EColorspace
            {
                get
                {
                    // Field 7 uses bit 1 << 7 = 128, the top bit of __mask0. Field 8 moves on to
                    // the next mask byte.
                    if ((__mask0 & 0b10000000) == 0)
                    {
                        this.__index7Value = ReadIndex7Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0b10000000);
                    }

                    return __index7Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override FENVAVEL.Echo.DataModels.Chroma EChroma
            {
                get
                {
                    // Field 8 maps to mask byte 8 / 8 = 1 and bit 8 % 8 = 0, so it tests
                    // 0b00000001 of __mask1, not __mask0.
                    if ((__mask1 & 0b00000001) == 0)
                    {
                        this.__index8Value = ReadIndex8Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0b00000001);
                    }

                    return __index8Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override sbyte EaVolume
            {
                get
                {
                    // Field 9 maps to bit 9 % 8 = 1 of __mask1, which is 0b00000010.
                    if ((__mask1 & 0b00000010) == 0)
                    {
                        this.__index9Value = ReadIndex9Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0b00000010);
                    }

                    return __index9Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override byte EaNumChannels
            {
                get
                {
                    // Field 10 maps to bit 10 % 8 = 2 of __mask1, which is 4.
                    if ((__mask1 & 0b00000100) == 0)
                    {
                        this.__index10Value = ReadIndex10Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0b00000100);
                    }

                    return __index10Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.AudioChannel> EaChannels
            {
                get
                {
                    // Field 11 maps to bit 11 % 8 = 3 of __mask1, which is 8.
                    if ((__mask1 & 0b00001000) == 0)
                    {
                        // The list returned by the reader is cached, and later gets return that
                        // same list object instead of reading a new one.
                        this.__index11Value = ReadIndex11Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0b00001000);
                    }

                    return __index11Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override FENVAVEL.Echo.DataModels.VideoTestPattern EVideoTestPattern
            {
                get
                {
                    // Field 12 maps to bit 4 of __mask1, which is 16.
                    if ((__mask1 & 0b00010000) == 0)
                    {
                        this.__index12Value = ReadIndex12Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0b00010000);
                    }

                    return __index12Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override uint EVideoTestPatternColor
            {
                get
                {
                    // Field 13 maps to bit 5 of __mask1, which is 32.
                    if ((__mask1 & 0b00100000) == 0)
                    {
                        this.__index13Value = ReadIndex13Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0b00100000);
                    }

                    return __index13Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override byte EVideoAllowFrozenTime
            {
                get
                {
                    // Field 14 maps to bit 6 of __mask1, which is 64.
                    if ((__mask1 & 0b01000000) == 0)
                    {
                        this.__index14Value = ReadIndex14Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0b01000000);
                    }

                    return __index14Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override byte MLoopInputOpacity
            {
                get
                {
                    // Field 15 maps to bit 7 of __mask1, which is 128. This is the last bit in
                    // that byte.
                    if ((__mask1 & 0b10000000) == 0)
                    {
                        this.__index15Value = ReadIndex15Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0b10000000);
                    }

                    return __index15Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override byte MThumbnailGraphicsOpacity
            {
                get
                {
                    // Field 16 maps to mask byte 16 / 8 = 2 and bit 0, starting __mask2.
                    if ((__mask2 & 0b00000001) == 0)
                    {
                        this.__index16Value = ReadIndex16Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0b00000001);
                    }

                    return __index16Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override byte MReceiverOutputOpacity
            {
                get
                {
                    // Field 17 maps to bit 17 % 8 = 1 of __mask2.
                    if ((__mask2 & 0b00000010) == 0)
                    {
                        this.__index17Value = ReadIndex17Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0b00000010);
                    }

                    return __index17Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override byte MOsdGraphicsOpacity
            {
                get
                {
                    // Field 18 maps to bit 2 of __mask2, which is 4.
                    if ((__mask2 & 0b00000100) == 0)
                    {
                        this.__index18Value = ReadIndex18Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0b00000100);
                    }

                    return __index18Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.ThumbnailComposite> MThumbnailComposites
            {
                get
                {
                    // Field 19 maps to bit 3 of __mask2, which is 8.
                    if ((__mask2 & 0b00001000) == 0)
                    {
                        // The list is fetched once, then cached alongside its bit the same way as
                        // the list for field 11.
                        this.__index19Value = ReadIndex19Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0b00001000);
                    }

                    return __index19Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            public override byte VChId
            {
                get
                {
                    // Field 20 maps to bit 4 of __mask2, which is 16.
                    if ((__mask2 & 0b00010000) == 0)
                    {
                        this.__index20Value = ReadIndex20Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0b00010000);
                    }

                    return __index20Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Holds the buffer the object reads from. The buffer must stay valid as long as any
            /// getter may still be called.
            /// </summary>
            private TInputBuffer __buffer;
            /// <summary>
            /// Byte position of the table start within __buffer.
            /// </summary>
            private int __offset;
            /// <summary>
            /// The depth budget passed to every field reader.
            /// </summary>
            private short __remainingDepth;
            /// <summary>
            /// Built once in the constructor and shared by every field lookup afterwards.
            /// </summary>
            private global::FlatSharp.Internal.VTableGeneric __vtable;
            /// <summary>
            /// Bits 0 through 7 mark fields 0 through 7 as already read. A clear bit means the
            /// matching __indexNValue still holds its type's default.
            /// </summary>
            private byte __mask0;
            /// <summary>
            /// Cache slots hold meaningful data only when their mask bit is set. Before that, they
            /// hold the type's default.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.EdgeOutFlags __index0Value;
            private global::FENVAVEL.Echo.DataModels.Uuid __index1Value;
            private byte __index2Value;
            private global::FENVAVEL.Echo.DataModels.StringFixed32 __index3Value;
            private global::FENVAVEL.Echo.DataModels.ConfigMode __index4Value;
            private global::FENVAVEL.Echo.DataModels.VideoMode __index5Value;
            private global::FENVAVEL.Echo.DataModels.BitDepth __index6Value;
            private global::FENVAVEL.Echo.DataModels.Colorspace __index7Value;
            /// <summary>
            /// Bits of __mask1 mark fields 8 through 15, the next eight cache slots after field 7.
            /// </summary>
            private byte __mask1;
            private global::FENVAVEL.Echo.DataModels.Chroma __index8Value;
            private sbyte __index9Value;
            private byte __index10Value;
            /// <summary>
            /// Cached list reference for field 11, filled on the first get.
            /// </summary>
            private System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.AudioChannel> __index11Value;
            private global::FENVAVEL.Echo.DataModels.VideoTestPattern __index12Value;
            private uint __index13Value;
            private byte __index14Value;
            private byte __index15Value;
            /// <summary>
            /// Bits of __mask2 cover fields 16 through 23.
            /// </summary>
            private byte __mask2;
            private byte __index16Value;
            private byte __index17Value;
            private byte __index18Value;
            private System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> __index19Value;
            private byte __index20Value;
            private uint __index21Value;
            private global::FENVAVEL.Echo.DataModels.VideoMode __index22Value;
            private global::FENVAVEL.Echo.DataModels.BitDepth __index23Value;
            /// <summary>
            /// Bits of __mask3 cover fields 24 through 31, the fields read by ReadIndex24Value
            /// through ReadIndex31Value.
            /// </summary>
            private byte __mask3;
            private global::FENVAVEL.Echo.DataModels.Colorspace __index24Value;
            private global::FENVAVEL.Echo.DataModels.Chroma __index25Value;
            private byte __index26Value;
            private uint __index27Value;
            private global::FENVAVEL.Echo.DataModels.SampleRate __index28Value;
            private global::FENVAVEL.Echo.DataModels.PacketTime __index29Value;
            private global::FENVAVEL.Echo.DataModels.SampleMode __index30Value;
            private byte __index31Value;
            /// <summary>
            /// Bits of __mask4 cover fields 32 through 39.
            /// </summary>
            private byte __mask4;
            private byte __index32Value;
            private uint __index33Value;
            private ushort __index34Value;
            private byte __index35Value;
            private uint __index36Value;
            private ushort __index37Value;
            private ushort __index38Value;
            private byte __index39Value;
            /// <summary>
            /// __mask5 covers fields 40 through 44 with bits 0 through 4. Bits 5 to 7 have no
            /// field.
            /// </summary>
            private byte __mask5;
            /// <summary>
            /// May legitimately hold null after caching, because ReadIndex40Value returns null for
            /// an empty vtable slot.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.Uuid __index40Value;
            private ushort __index41Value;
            /// <summary>
            /// Same null rule as field 40, since ReadIndex42Value also returns null when slot 42 is
            /// empty.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.Uuid __index42Value;
            private ushort __index43Value;
            private byte __index44Value;
        }

    }
}
