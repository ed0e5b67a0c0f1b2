/*
 * Reads an EdgeOutStatus table out of a FlatBuffer input buffer on demand instead of decoding it
 * all up front. The lazy reader holds static helpers that look up a field's slot in the table's
 * vtable. When the slot is present, a helper decodes the scalar at table offset plus slot offset;
 * when it is absent, the helper returns zero. The progressive reader captures the buffer, table
 * offset, depth budget and vtable once in its constructor. Each of its getters then decodes its
 * field on first access, caches it, and records this in a bit of one of eleven mask bytes, eight
 * fields per byte. The shown setters throw instead of storing values.
 */
namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8
{
    using global::System;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using global::System.Runtime.Serialization;
    using global::System.Runtime.CompilerServices;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Diagnostics.CodeAnalysis;

    using global::FlatSharp;

    #pragma warning disable // ignore all CS warnings.

    /// <summary>Contains helper methods for reading a FlatBuffer.</summary>
    internal static partial class Helpers
    {
        /// <summary>
        /// An implementation of <see cref = "global::FENVAVEL.Echo.DataModels.EdgeOutStatus"/> that
        /// binds an instance of <see cref = "IInputBuffer"/> to <see
        /// cref = "global::FENVAVEL.Echo.DataModels.EdgeOutStatus"/>.
        /// </summary>
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOutStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Reads the UInt32 in vtable slot 84. The slot offset is looked up on each call rather
            /// than cached, and AggressiveInlining asks the JIT to fold this small helper into its
            /// caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt32 ReadIndex84Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableIndex = 84;
                // OffsetOf takes the field's slot number, not a byte position, and returns the
                // field's byte distance from the table start as recorded in the vtable.
                int byteIndex = vtable.OffsetOf(buffer, vtableIndex);
                if (byteIndex == 0)
                {
                    // A zero vtable entry is the FlatBuffers marker for an absent field, so no
                    // field bytes are read. default(UInt32) is 0, which means an absent field and
                    // a stored 0 read the same.
                    return default;
                }

                // Example: a table at buffer offset 1000 whose vtable holds 24 for slot 84 has
                // this field at byte 1024.
                int fieldOffset = offset + byteIndex;
                // Decoding goes to a generated Parse helper that returns UInt32, and
                // remainingDepth is passed along unchanged. The same helper serves slot 85.
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);

            }


            /// <summary>
            /// Same lookup as for slot 84, applied to slot 85. Each slot has its own helper so that
            /// callers pass no slot number at run time.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt32 ReadIndex85Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableIndex = 85;
                int byteIndex = vtable.OffsetOf(buffer, vtableIndex);
                if (byteIndex == 0)
                {
                    // Absent slot 85 reads as 0.
                    return default;
                }

                // Example: table at 1000 with a slot-85 entry of 28 gives a field offset of 1028.
                int fieldOffset = offset + byteIndex;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);

            }


            /// <summary>
            /// Reads a single Byte from vtable slot 86 using the same absent-or-present check as
            /// the two UInt32 readers above.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex86Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vtableIndex = 86;
                int byteIndex = vtable.OffsetOf(buffer, vtableIndex);
                if (byteIndex == 0)
                {
                    // default(Byte) is 0, so an absent slot 86 and a stored 0 cannot be told apart
                    // by the caller.
                    return default;
                }

                // Example: table at 1000 with a slot-86 entry of 32 gives a field at 1032.
                int fieldOffset = offset + byteIndex;
                // A different generated Parse helper is used here because the field is a Byte
                // rather than a UInt32.
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, fieldOffset, remainingDepth);

            }


            /// <summary>
            /// Created once per closed generic type, because a static field in a generic class is
            /// per type argument, and shared by all instances of that type. It uses
            /// FlatBufferDeserializationOption.Default.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Default);
        }

        /// <summary>
        /// An implementation of <see cref = "global::FENVAVEL.Echo.DataModels.EdgeOutStatus"/> that
        /// reads properties in a progressive, parse-as-needed manner.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay($"Progressive EdgeOutStatus")]
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOutStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Getters read from this buffer on demand, so bytes changed after construction would
            /// show up only in fields not yet read and cached.
            /// </summary>
            private readonly TInputBuffer __buffer;
            /// <summary>
            /// Absolute position of the table in __buffer; each getter passes it to its read helper
            /// as the base for slot offsets.
            /// </summary>
            private readonly int __offset;
            /// <summary>
            /// Depth budget handed unchanged to every field read.
            /// </summary>
            private readonly short __remainingDepth;
            /// <summary>
            /// Built once in the constructor so that getters do not locate the vtable again on each
            /// read.
            /// </summary>
            private readonly FlatSharp.Internal.VTableGeneric __vtable;
            /// <summary>
            /// Bit 1 &lt;&lt; k of __mask0 records that field k has been read. Masks are
            /// byte-sized, so __maskN covers fields 8N to 8N+7. While a bit is clear, the matching
            /// __indexNValue holds only its type's default and is not returned.
            /// </summary>
            private byte __mask0;
            private global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags __index0Value;
            private byte __index1Value;
            private global::FENVAVEL.Echo.DataModels.VideoMode __index2Value;
            private global::System.UInt16 __index3Value;
            private global::System.UInt16 __index4Value;
            private global::FENVAVEL.Echo.DataModels.BitDepth __index5Value;
            private float __index6Value;
            private global::FENVAVEL.Echo.DataModels.Colorspace __index7Value;
            /// <summary>
            /// Covers fields 8 to 15.
            /// </summary>
            private byte __mask1;
            private global::FENVAVEL.Echo.DataModels.Chroma __index8Value;
            private global::FENVAVEL.Echo.DataModels.InterlaceMode __index9Value;
            private global::System.UInt32 __index10Value;
            private global::FENVAVEL.Echo.DataModels.SampleRate __index11Value;
            private global::FENVAVEL.Echo.DataModels.SampleMode __index12Value;
            private global::System.Byte __index13Value;
            private global::System.UInt16 __index14Value;
            private global::System.UInt16 __index15Value;
            /// <summary>
            /// Covers fields 16 to 23.
            /// </summary>
            private byte __mask2;
            private global::FENVAVEL.Echo.DataModels.BitDepth __index16Value;
            private float __index17Value;
            private global::FENVAVEL.Echo.DataModels.Colorspace __index18Value;
            private global::FENVAVEL.Echo.DataModels.Chroma __index19Value;
            private global::FENVAVEL.Echo.DataModels.InterlaceMode __index20Value;
            private global::FENVAVEL.Echo.DataModels.SampleRate __index21Value;
            private global::FENVAVEL.Echo.DataModels.PacketTime __index22Value;
            private global::FENVAVEL.Echo.DataModels.SampleMode __index23Value;
            /// <summary>
            /// Covers fields 24 to 31.
            /// </summary>
            private byte __mask3;
            private global::System.Byte __index24Value;
            private global::System.UInt32 __index25Value;
            private global::System.UInt32 __index26Value;
            private global::System.UInt32 __index27Value;
            private global::System.UInt32 __index28Value;
            private global::System.UInt16 __index29Value;
            private global::System.UInt16 __index30Value;
            /// <summary>
            /// Cached list reference: once read, the same IList object is returned on later calls
            /// rather than a fresh one.
            /// </summary>
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> __index31Value;
            /// <summary>
            /// Covers fields 32 to 39.
            /// </summary>
            private byte __mask4;
            private global::System.Byte __index32Value;
            private global::System.Byte __index33Value;
            private global::System.UInt16 __index34Value;
            private global::System.Byte __index35Value;
            private global::System.Byte __index36Value;
            private global::System.Byte __index37Value;
            private global::System.Byte __index38Value;
            private global::System.UInt32 __index39Value;
            /// <summary>
            /// Covers fields 40 to 47.
            /// </summary>
            private byte __mask5;
            private global::System.UInt16 __index40Value;
            private global::System.UInt16 __index41Value;
            private global::System.UInt16 __index42Value;
            private global::System.UInt16 __index43Value;
            private global::System.UInt16 __index44Value;
            private global::System.UInt16 __index45Value;
            private global::System.UInt16 __index46Value;
            private global::System.UInt16 __index47Value;
            /// <summary>
            /// Covers fields 48 to 55.
            /// </summary>
            private byte __mask6;
            private global::System.UInt16 __index48Value;
            private global::System.UInt16 __index49Value;
            private global::System.UInt16 __index50Value;
            private global::System.UInt32 __index51Value;
            private global::System.UInt16 __index52Value;
            private global::System.UInt16 __index53Value;
            private global::System.UInt32 __index54Value;
            private global::System.UInt16 __index55Value;
            /// <summary>
            /// Covers fields 56 to 63.
            /// </summary>
            private byte __mask7;
            private global::System.UInt16 __index56Value;
            private global::System.UInt16 __index57Value;
            private global::System.UInt16 __index58Value;
            private global::System.UInt16 __index59Value;
            private global::System.Byte __index60Value;
            private global::System.UInt32 __index61Value;
            private global::System.Byte __index62Value;
            private global::System.Byte __index63Value;
            /// <summary>
            /// Covers fields 64 to 71.
            /// </summary>
            private byte __mask8;
            private global::System.UInt16 __index64Value;
            private global::System.Byte __index65Value;
            private global::System.Byte __index66Value;
            private global::System.Byte __index67Value;
            private global::System.Byte __index68Value;
            private global::System.UInt32 __index69Value;
            private global::System.UInt16 __index70Value;
            private global::System.UInt16 __index71Value;
            /// <summary>
            /// Covers fields 72 to 79.
            /// </summary>
            private byte __mask9;
            private global::System.UInt16 __index72Value;
            private global::System.UInt16 __index73Value;
            private global::System.UInt16 __index74Value;
            private global::System.UInt16 __index75Value;
            private global::System.UInt16 __index76Value;
            private global::System.UInt16 __index77Value;
            private global::System.UInt16 __index78Value;
            private global::System.UInt16 __index79Value;
            /// <summary>
            /// Covers fields 80 to 86, only seven fields, so bit 0x80 of this byte has no field to
            /// track.
            /// </summary>
            private byte __mask10;
            private global::System.UInt16 __index80Value;
            private global::System.UInt16 __index81Value;
            private global::System.UInt32 __index82Value;
            private global::System.UInt32 __index83Value;
            private global::System.UInt32 __index84Value;
            private global::System.UInt32 __index85Value;
            private global::System.Byte __index86Value;


            /// <summary>Initializes a new instance of the <see cref = "tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive{TInputBuffer}" /> class.</summary>
            /// <param name = "buffer">The buffer to use.</param>
            /// <param name = "offset">The base offset to use.</param>
            /// <param name = "remainingDepth">The depth remaining.</param> 
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // The buffer, offset and depth are stored before the vtable is created and before
                // the hook runs, so a property read from inside OnFlatSharpDeserialized finds them
                // in place.
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                // Parses the vtable of the table at offset and writes it through out straight into
                // the readonly field, which C# allows only inside a constructor.
                FlatSharp.Internal.VTableGeneric.Create<TInputBuffer>(buffer, offset, out this.__vtable);
                // Runs the deserialization hook last, after the vtable exists. All mask bytes are
                // still zero here, so fields are decoded only if the hook itself reads them.
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>Gets a value from the buffer.</summary>
            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.EdgeOutStatus);

            /// <summary>Gets a value from the buffer.</summary>
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>Gets a value from the buffer.</summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => __buffer;

            /// <summary>
            /// Reported true. The shown setters throw rather than change values, so the object's
            /// contents still match the bytes in __buffer, and a serializer may copy those bytes
            /// directly.
            /// </summary>
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            /// <summary>
            /// Gets the value of the Flags field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags Flags
            {
                get
                {
                    // Field 0 maps to __mask0, since 0 / 8 = 0, and to bit 1 << 0 = 0x01. The
                    // first access finds the bit clear, decodes and caches the value; later
                    // accesses return the cache without touching the buffer.
                    if ((__mask0 & 0x01) == 0)
                    {
                        __index0Value = ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth);
                        // The bit is set only after the read returns. If ReadIndex0Value throws,
                        // the bit stays clear and the next access retries instead of returning an
                        // unset default.
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0x01);
                    }

                    return __index0Value;
                }

                // Assignment throws rather than storing. Cached values come only from the buffer,
                // which keeps each cache consistent with its mask bit.
                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the ChId field.
            /// </summary>
            public override byte ChId
            {
                get
                {
                    // Field 1 maps to __mask0 bit 1 << 1 = 0x02. Each field has its own bit, so
                    // reading Flags does not decode ChId and vice versa.
                    if ((__mask0 & 0x02) == 0)
                    {
                        __index1Value = ReadIndex1Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0x02);
                    }

                    return __index1Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the EVideoMode field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode EVideoMode
            {
                get
                {
                    // Field 2 maps to __mask0 bit 1 << 2 = 0x04.
                    if ((__mask0 & 0x04) == 0)
                    {
                        __index2Value = ReadIndex2Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0x04);
                    }

                    return __index2Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the EWidth field.
            /// </summary>
            public override global::System.UInt16 EWidth
            {
                get
                {
                    // Field 3 maps to __mask0 bit 0x08. EWidth and EHeight are decoded separately
                    // even though they are related values.
                    if ((__mask0 & 0x08) == 0)
                    {
                        __index3Value = ReadIndex3Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0x08);
                    }

                    return __index3Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the EHeight field.
            /// </summary>
            public override global::System.UInt16 EHeight
            {
                get
                {
                    // Field 4 maps to __mask0 bit 1 << 4 = 0x10.
                    if ((__mask0 & 0x10) == 0)
                    {
                        __index4Value = ReadIndex4Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0x10);
                    }

                    return __index4Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the EDepth field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth EDepth
            {
                get
                {
                    // Field 5 maps to __mask0 bit 1 << 5 = 0x20.
                    if ((__mask0 & 0x20) == 0)
                    {
                        __index5Value = ReadIndex5Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0x20);
                    }

                    return __index5Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the EExactFrameRate field.
            /// </summary>
            public override float EExactFrameRate
            {
                get
                {
                    // Field 6 maps to __mask0 bit 0x40. Until it is read, the float backing field
                    // holds 0.0f, which is why the bit, not the value, decides whether to decode.
                    if ((__mask0 & 0x40) == 0)
                    {
                        __index6Value = ReadIndex6Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0x40);
                    }

                    return __index6Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the EColorspace field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace EColorspace
            {
                get
                {
                    // Field 7 maps to __mask0 bit 0x80, the last bit of the first mask byte.
                    if ((__mask0 & 0x80) == 0)
                    {
                        __index7Value = ReadIndex7Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0x80);
                    }

                    return __index7Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the EChroma field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma EChroma
            {
                get
                {
                    // Field 8 rolls over to the next mask byte: 8 / 8 = 1 selects __mask1, and 8 %
                    // 8 = 0 selects bit 0x01.
                    if ((__mask1 & 0x01) == 0)
                    {
                        __index8Value = ReadIndex8Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0x01);
                    }

                    return __index8Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the EInterlaceMode field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.InterlaceMode EInterlaceMode
            {
                get
                {
                    // Field 9 maps to __mask1 bit 1 << (9 % 8) = 0x02.
                    if ((__mask1 & 0x02) == 0)
                    {
                        __index9Value = ReadIndex9Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0x02);
                    }

                    return __index9Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the EClock field.
            /// </summary>
            public override global::System.UInt32 EClock
            {
                get
                {
                    // Field 10 maps to __mask1 bit 0x04.
                    if ((__mask1 & 0x04) == 0)
                    {
                        __index10Value = ReadIndex10Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0x04);
                    }

                    return __index10Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the EaSampleRate field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate EaSampleRate
            {
                get
                {
                    // Field 11 maps to __mask1 bit 0x08.
                    if ((__mask1 & 0x08) == 0)
                    {
                        __index11Value = ReadIndex11Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0x08);
                    }

                    return __index11Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the EaSampleMode field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleMode EaSampleMode
            {
                get
                {
                    // Field 12 maps to __mask1 bit 0x10.
                    if ((__mask1 & 0x10) == 0)
                    {
                        __index12Value = ReadIndex12Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0x10);
                    }

                    return __index12Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the EaNumChannels field.
            /// </summary>
            public override byte EaNumChannels
            {
                get
                {
                    // Field 13 maps to __mask1, since 13 / 8 = 1, and to bit 1 << 5 = 0x20.
                    if ((__mask1 & 0x20) == 0)
                    {
                        __index13Value = ReadIndex13Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0x20);
                    }

                    return __index13Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VWidth field.
            /// </summary>
            public override global::System.UInt16 VWidth
            {
                get
                {
                    // Field 14 maps to __mask1 bit 0x40.
                    if ((__mask1 & 0x40) == 0)
                    {
                        __index14Value = ReadIndex14Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0x40);
                    }

                    return __index14Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VHeight field.
            /// </summary>
            public override global::System.UInt16 VHeight
            {
                get
                {
                    // Field 15 maps to __mask1 bit 0x80, the last bit of that byte.
                    if ((__mask1 & 0x80) == 0)
                    {
                        __index15Value = ReadIndex15Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 0x80);
                    }

                    return __index15Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VDepth field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get
                {
                    // Field 16 starts __mask2: 16 / 8 = 2 and 16 % 8 = 0, giving bit 0x01.
                    if ((__mask2 & 0x01) == 0)
                    {
                        __index16Value = ReadIndex16Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0x01);
                    }

                    return __index16Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VExactFrameRate field.
            /// </summary>
            public override float VExactFrameRate
            {
                get
                {
                    // Field 17 maps to __mask2 bit 0x02; as with field 6, an unread float reads as
                    // 0.0f in the backing field, so only the bit is checked.
                    if ((__mask2 & 0x02) == 0)
                    {
                        __index17Value = ReadIndex17Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0x02);
                    }

                    return __index17Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VColorspace field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get
                {
                    // Field 18 maps to __mask2 bit 0x04.
                    if ((__mask2 & 0x04) == 0)
                    {
                        __index18Value = ReadIndex18Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0x04);
                    }

                    return __index18Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VChroma field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get
                {
                    // Field 19 maps to __mask2 bit 0x08.
                    if ((__mask2 & 0x08) == 0)
                    {
                        __index19Value = ReadIndex19Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0x08);
                    }

                    return __index19Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VInterlaceMode field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.InterlaceMode VInterlaceMode
            {
                get
                {
                    // Field 20 maps to __mask2 bit 0x10.
                    if ((__mask2 & 0x10) == 0)
                    {
                        __index20Value = ReadIndex20Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0x10);
                    }

                    return __index20Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the ASampleRate field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get
                {
                    // Field 21 maps to __mask2 bit 0x20.
                    if ((__mask2 & 0x20) == 0)
                    {
                        __index21Value = ReadIndex21Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0x20);
                    }

                    return __index21Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the APacketTime field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get
                {
                    // Field 22 maps to __mask2 bit 0x40.
                    if ((__mask2 & 0x40) == 0)
                    {
                        __index22Value = ReadIndex22Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0x40);
                    }

                    return __index22Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the ASampleMode field.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get
                {
                    // Field 23 maps to __mask2 bit 0x80, the last bit of __mask2.
                    if ((__mask2 & 0x80) == 0)
                    {
                        __index23Value = ReadIndex23Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 0x80);
                    }

                    return __index23Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the ANumChannels field.
            /// </summary>
            public override byte ANumChannels
            {
                get
                {
                    // Field 24 starts __mask3: 24 / 8 = 3, bit 0x01.
                    if ((__mask3 & 0x01) == 0)
                    {
                        __index24Value = ReadIndex24Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 0x01);
                    }

                    return __index24Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VFailsafeChOutPacketCount field.
            /// </summary>
            public override global::System.UInt32 VFailsafeChOutPacketCount
            {
                get
                {
                    // Field 25 maps to __mask3 bit 0x02.
                    if ((__mask3 & 0x02) == 0)
                    {
                        __index25Value = ReadIndex25Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 0x02);
                    }

                    return __index25Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VUnpackerOutPacketCount field.
            /// </summary>
            public override global::System.UInt32 VUnpackerOutPacketCount
            {
                get
                {
                    // Field 26 maps to __mask3 bit 0x04.
                    if ((__mask3 & 0x04) == 0)
                    {
                        __index26Value = ReadIndex26Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 0x04);
                    }

                    return __index26Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VUnpackerDroppedCount field.
            /// </summary>
            public override global::System.UInt32 VUnpackerDroppedCount
            {
                get
                {
                    // Field 27 maps to __mask3 bit 0x08.
                    if ((__mask3 & 0x08) == 0)
                    {
                        __index27Value = ReadIndex27Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 0x08);
                    }

                    return __index27Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VUnpackerSeqNumErrorCount field.
            /// </summary>
            public override global::System.UInt32 VUnpackerSeqNumErrorCount
            {
                get
                {
                    // Field 28 maps to __mask3 bit 0x10.
                    if ((__mask3 & 0x10) == 0)
                    {
                        __index28Value = ReadIndex28Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 0x10);
                    }

                    return __index28Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the TWidth field.
            /// </summary>
            public override global::System.UInt16 TWidth
            {
                get
                {
                    // Field 29 maps to __mask3 bit 0x20.
                    if ((__mask3 & 0x20) == 0)
                    {
                        __index29Value = ReadIndex29Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 0x20);
                    }

                    return __index29Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the THeight field.
            /// </summary>
            public override global::System.UInt16 THeight
            {
                get
                {
                    // Field 30 maps to __mask3 bit 0x40.
                    if ((__mask3 & 0x40) == 0)
                    {
                        __index30Value = ReadIndex30Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 0x40);
                    }

                    return __index30Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the MThumbnailCompositesStatus field.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> MThumbnailCompositesStatus
            {
                get
                {
                    // Field 31 maps to __mask3 bit 0x80. The list is read once and its reference
                    // kept, so callers share one list object across calls.
                    if ((__mask3 & 0x80) == 0)
                    {
                        __index31Value = ReadIndex31Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask3, 0x80);
                    }

                    return __index31Value;
                }

                // The list reference cannot be replaced through this property; assignment throws.
                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VChId field.
            /// </summary>
            public override byte VChId
            {
                get
                {
                    // Field 32 starts __mask4: 32 / 8 = 4, bit 0x01.
                    if ((__mask4 & 0x01) == 0)
                    {
                        __index32Value = ReadIndex32Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 0x01);
                    }

                    return __index32Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VChEn field.
            /// </summary>
            public override byte VChEn
            {
                get
                {
                    // Field 33 maps to __mask4 bit 0x02.
                    if ((__mask4 & 0x02) == 0)
                    {
                        __index33Value = ReadIndex33Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 0x02);
                    }

                    return __index33Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VPktBufferSize field.
            /// </summary>
            public override global::System.UInt16 VPktBufferSize
            {
                get
                {
                    // Field 34 maps to __mask4 bit 0x04.
                    if ((__mask4 & 0x04) == 0)
                    {
                        __index34Value = ReadIndex34Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 0x04);
                    }

                    return __index34Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VLink1StreamDetected field.
            /// </summary>
            public override byte VLink1StreamDetected
            {
                get
                {
                    // Field 35 maps to __mask4 bit 0x08.
                    if ((__mask4 & 0x08) == 0)
                    {
                        __index35Value = ReadIndex35Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 0x08);
                    }

                    return __index35Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VLink0StreamDetected field.
            /// </summary>
            public override byte VLink0StreamDetected
            {
                get
                {
                    // Field 36 maps to __mask4 bit 0x10.
                    if ((__mask4 & 0x10) == 0)
                    {
                        __index36Value = ReadIndex36Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 0x10);
                    }

                    return __index36Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VLinkSkewIsValid field.
            /// </summary>
            public override byte VLinkSkewIsValid
            {
                get
                {
                    // Field 37 maps to __mask4 bit 0x20.
                    if ((__mask4 & 0x20) == 0)
                    {
                        __index37Value = ReadIndex37Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 0x20);
                    }

                    return __index37Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VLink1IsAheadOfLink0 field.
            /// </summary>
            public override byte VLink1IsAheadOfLink0
            {
                get
                {
                    // Field 38 maps to __mask4 bit 0x40.
                    if ((__mask4 & 0x40) == 0)
                    {
                        __index38Value = ReadIndex38Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 0x40);
                    }

                    return __index38Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VEstimatedLinkSkewInNs field.
            /// </summary>
            public override global::System.UInt32 VEstimatedLinkSkewInNs
            {
                get
                {
                    // Field 39 maps to __mask4 bit 0x80, closing the fifth mask byte.
                    if ((__mask4 & 0x80) == 0)
                    {
                        __index39Value = ReadIndex39Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask4, 0x80);
                    }

                    return __index39Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VLink0LatePacketsDetected field.
            /// </summary>
            public override global::System.UInt16 VLink0LatePacketsDetected
            {
                get
                {
                    // Field 40 starts __mask5: 40 / 8 = 5 and 40 % 8 = 0, giving bit 0x01.
                    if ((__mask5 & 0x01) == 0)
                    {
                        __index40Value = ReadIndex40Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask5, 0x01);
                    }

                    return __index40Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VLink1LatePacketsDetected field.
            /// </summary>
            public override global::System.UInt16 VLink1LatePacketsDetected
            {
                get
                {
                    // Field 41 maps to __mask5 bit 0x02.
                    if ((__mask5 & 0x02) == 0)
                    {
                        __index41Value = ReadIndex41Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask5, 0x02);
                    }

                    return __index41Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


            /// <summary>
            /// Gets the value of the VLink0MissingOrOutOfOrderPackets field.
            /// </summary>
            public override global::System.UInt16 VLink0MissingOrOutOfOrderPackets
            {
                get
                {
                    // Field 42 maps to __mask5, since 42 / 8 = 5, and to bit 1 << (42 % 8) = 1 <<
                    // 2 = 0x04.
                    if ((__mask5 & 0x04) == 0)
                    {
                        __index42Value = ReadIndex42Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask5, 0x04);
                    }

                    return __index42Value;
                }

                set => FlatSharp.Internal.FSThrow.NotMutable();

            }


        }


    }

}
