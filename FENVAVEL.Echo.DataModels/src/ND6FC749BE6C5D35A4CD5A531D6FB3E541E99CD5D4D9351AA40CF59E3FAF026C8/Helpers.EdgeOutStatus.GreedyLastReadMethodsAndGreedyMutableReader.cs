/*
 * Reads an EdgeOutStatus table out of a FlatBuffer input buffer and exposes it through the
 * EdgeOutStatus base type. For a single field, the Greedy reader's read methods look up the
 * field's slot in the table's vtable. They return the zero default when the slot is empty;
 * otherwise they hand the absolute position to a type-specific Parse helper. The GreedyMutable
 * reader builds the vtable once in its constructor, reads every field from index 0 to 86 in order
 * into private fields, and only then calls OnFlatSharpDeserialized. After construction its
 * properties read and write those fields alone, and it reports no input buffer, so later reads and
 * writes never go back to the bytes.
 */
namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8
{
    using System.Runtime.CompilerServices;
    using FlatSharp;
    using FlatSharp.Internal;
    
    internal static partial class Helpers
    {
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeOutStatus, FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Reads field 85 as a uint. It resolves the field's position through the vtable built
            /// by the caller, so the buffer header is not parsed again for this field.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex85Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                // Declared ahead of the absence check but assigned only on the path where the
                // field is present.
                int absolutePosition;
                
                // Slot 85 is this field's fixed position in the table's vtable. Per the
                // FlatBuffers format, the stored value is an offset from the table start, not from
                // the buffer start.
                int fieldOffset = vtable.OffsetOf<TInputBuffer>(buffer, 85);
                // A zero vtable entry means the writer omitted the field, which FlatBuffers does
                // when the value equals the default. The method then returns 0 without touching
                // the buffer at all.
                if (fieldOffset == 0)
                {
                    return 0u;
                }
                // The field offset is relative to the table start passed in as offset. For
                // example, with offset 100 and fieldOffset 12, the value is parsed at 112.
                absolutePosition = offset + fieldOffset;
                // Decoding the bytes is left to the Parse helper in the N545AE… namespace, whose
                // result this method returns as a uint. remainingDepth is passed through unchanged
                // so that helper sees the same remaining-depth budget as this table.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, absolutePosition, remainingDepth);
            }

            /// <summary>
            /// Reads field 86 as a byte, with the same lookup, absence check and offset arithmetic
            /// as the field 85 reader.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex86Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int absolutePosition;
                
                // Slot 86 in the vtable; a different slot number would read another field's bytes
                // as this one.
                int fieldOffset = vtable.OffsetOf<TInputBuffer>(buffer, 86);
                // An absent field 86 yields 0 without any read from the buffer.
                if (fieldOffset == 0)
                {
                    return 0;
                }
                // For example, offset 40 plus fieldOffset 8 gives position 48.
                absolutePosition = offset + fieldOffset;
                // Here the Parse helper in the NC274CD… namespace does the decoding and returns a
                // byte. remainingDepth is forwarded unchanged.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, absolutePosition, remainingDepth);
            }

            /// <summary>
            /// A single static context with the Greedy option, created once per closed generic type
            /// and shared by every instance of that type. It is what the object later reports as
            /// its deserialization context.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);
        }

        [System.Diagnostics.DebuggerDisplay("GreedyMutable EdgeOutStatus")]
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_GreedyMutable<TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeOutStatus, FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Holds the decoded value of table field 0. Each __indexNValue field is filled once in
            /// the constructor by ReadIndexNValue and afterwards changed only through the matching
            /// property setter.
            /// </summary>
            private FENVAVEL.Echo.DataModels.EdgeOutStatusFlags __index0Value;
            private byte __index1Value;
            /// <summary>
            /// Fields 2 to 9 and fields 14 to 20 carry the same run of types (width, height,
            /// BitDepth, float, Colorspace, Chroma, InterlaceMode). They are separate slots, so
            /// assigning one never changes its counterpart.
            /// </summary>
            private FENVAVEL.Echo.DataModels.VideoMode __index2Value;
            private ushort __index3Value;
            private ushort __index4Value;
            private FENVAVEL.Echo.DataModels.BitDepth __index5Value;
            private float __index6Value;
            private FENVAVEL.Echo.DataModels.Colorspace __index7Value;
            private FENVAVEL.Echo.DataModels.Chroma __index8Value;
            private FENVAVEL.Echo.DataModels.InterlaceMode __index9Value;
            private uint __index10Value;
            /// <summary>
            /// Fields 11 and 12 use SampleRate and SampleMode, the same types as fields 21 and 23.
            /// Field 22 between those two is the only PacketTime field.
            /// </summary>
            private FENVAVEL.Echo.DataModels.SampleRate __index11Value;
            private FENVAVEL.Echo.DataModels.SampleMode __index12Value;
            private byte __index13Value;
            private ushort __index14Value;
            private ushort __index15Value;
            private FENVAVEL.Echo.DataModels.BitDepth __index16Value;
            private float __index17Value;
            private FENVAVEL.Echo.DataModels.Colorspace __index18Value;
            private FENVAVEL.Echo.DataModels.Chroma __index19Value;
            private FENVAVEL.Echo.DataModels.InterlaceMode __index20Value;
            private FENVAVEL.Echo.DataModels.SampleRate __index21Value;
            private FENVAVEL.Echo.DataModels.PacketTime __index22Value;
            private FENVAVEL.Echo.DataModels.SampleMode __index23Value;
            private byte __index24Value;
            /// <summary>
            /// Fields 25 to 28 are uint counters and are stored exactly as decoded.
            /// </summary>
            private uint __index25Value;
            private uint __index26Value;
            private uint __index27Value;
            private uint __index28Value;
            private ushort __index29Value;
            private ushort __index30Value;
            /// <summary>
            /// The only reference-typed field. It holds whatever list reference the constructor's
            /// read returns, and the property setter replaces this reference rather than changing
            /// the list's contents.
            /// </summary>
            private System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> __index31Value;
            private byte __index32Value;
            private byte __index33Value;
            private ushort __index34Value;
            private byte __index35Value;
            private byte __index36Value;
            private byte __index37Value;
            private byte __index38Value;
            /// <summary>
            /// Fields 39 to 86 mix byte, ushort and uint values. Each keeps the width it has in the
            /// schema, so a value assigned through a setter is limited to that type's range.
            /// </summary>
            private uint __index39Value;
            private ushort __index40Value;
            private ushort __index41Value;
            private ushort __index42Value;
            private ushort __index43Value;
            private ushort __index44Value;
            private ushort __index45Value;
            private ushort __index46Value;
            private ushort __index47Value;
            private ushort __index48Value;
            private ushort __index49Value;
            private ushort __index50Value;
            private uint __index51Value;
            private ushort __index52Value;
            private ushort __index53Value;
            private uint __index54Value;
            private ushort __index55Value;
            private ushort __index56Value;
            private ushort __index57Value;
            private ushort __index58Value;
            private ushort __index59Value;
            private byte __index60Value;
            private uint __index61Value;
            private byte __index62Value;
            private byte __index63Value;
            private ushort __index64Value;
            private byte __index65Value;
            private byte __index66Value;
            private byte __index67Value;
            private byte __index68Value;
            private uint __index69Value;
            private ushort __index70Value;
            private ushort __index71Value;
            private ushort __index72Value;
            private ushort __index73Value;
            private ushort __index74Value;
            private ushort __index75Value;
            private ushort __index76Value;
            private ushort __index77Value;
            private ushort __index78Value;
            private ushort __index79Value;
            private ushort __index80Value;
            private ushort __index81Value;
            private uint __index82Value;
            private uint __index83Value;
            private uint __index84Value;
            /// <summary>
            /// Field 85 holds the value returned by ReadIndex85Value, which is 0 when the buffer
            /// omits the field.
            /// </summary>
            private uint __index85Value;
            /// <summary>
            /// Field 86 is the last slot the constructor reads, so it is filled just before the
            /// deserialization hook runs.
            /// </summary>
            private byte __index86Value;

            /// <summary>
            /// Eagerly decodes the whole table starting at offset. The buffer is used only inside
            /// this constructor and is not stored, so the object stays readable after the buffer is
            /// gone. The shared Greedy context goes to the base constructor, and
            /// SetsRequiredMembers tells the C# compiler that this constructor satisfies any
            /// required members, so callers need no object initializer.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_8c9000d3990b44d6aeb0549b248ea53c_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // One vtable describes every field of this table, so it is built once here and
                // shared by all 87 reads that follow.
                FlatSharp.Internal.VTableGeneric vtable;
                // Create must run before any field read, because each ReadIndexNValue resolves its
                // field position through this vtable.
                FlatSharp.Internal.VTableGeneric.Create<TInputBuffer>(buffer, offset, out vtable);
                // Fields are read in index order, 0 through 86. Each read gets the same buffer,
                // offset, vtable and remainingDepth, so no read depends on the result of an
                // earlier one.
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, vtable, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, vtable, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, vtable, remainingDepth);
                this.__index6Value = ReadIndex6Value(buffer, offset, vtable, remainingDepth);
                this.__index7Value = ReadIndex7Value(buffer, offset, vtable, remainingDepth);
                this.__index8Value = ReadIndex8Value(buffer, offset, vtable, remainingDepth);
                this.__index9Value = ReadIndex9Value(buffer, offset, vtable, remainingDepth);
                this.__index10Value = ReadIndex10Value(buffer, offset, vtable, remainingDepth);
                this.__index11Value = ReadIndex11Value(buffer, offset, vtable, remainingDepth);
                this.__index12Value = ReadIndex12Value(buffer, offset, vtable, remainingDepth);
                this.__index13Value = ReadIndex13Value(buffer, offset, vtable, remainingDepth);
                this.__index14Value = ReadIndex14Value(buffer, offset, vtable, remainingDepth);
                this.__index15Value = ReadIndex15Value(buffer, offset, vtable, remainingDepth);
                this.__index16Value = ReadIndex16Value(buffer, offset, vtable, remainingDepth);
                this.__index17Value = ReadIndex17Value(buffer, offset, vtable, remainingDepth);
                this.__index18Value = ReadIndex18Value(buffer, offset, vtable, remainingDepth);
                this.__index19Value = ReadIndex19Value(buffer, offset, vtable, remainingDepth);
                this.__index20Value = ReadIndex20Value(buffer, offset, vtable, remainingDepth);
                this.__index21Value = ReadIndex21Value(buffer, offset, vtable, remainingDepth);
                this.__index22Value = ReadIndex22Value(buffer, offset, vtable, remainingDepth);
                this.__index23Value = ReadIndex23Value(buffer, offset, vtable, remainingDepth);
                this.__index24Value = ReadIndex24Value(buffer, offset, vtable, remainingDepth);
                this.__index25Value = ReadIndex25Value(buffer, offset, vtable, remainingDepth);
                this.__index26Value = ReadIndex26Value(buffer, offset, vtable, remainingDepth);
                this.__index27Value = ReadIndex27Value(buffer, offset, vtable, remainingDepth);
                this.__index28Value = ReadIndex28Value(buffer, offset, vtable, remainingDepth);
                this.__index29Value = ReadIndex29Value(buffer, offset, vtable, remainingDepth);
                this.__index30Value = ReadIndex30Value(buffer, offset, vtable, remainingDepth);
                // Field 31 is the only read whose result is a reference, the thumbnail composite
                // status list.
                this.__index31Value = ReadIndex31Value(buffer, offset, vtable, remainingDepth);
                this.__index32Value = ReadIndex32Value(buffer, offset, vtable, remainingDepth);
                this.__index33Value = ReadIndex33Value(buffer, offset, vtable, remainingDepth);
                this.__index34Value = ReadIndex34Value(buffer, offset, vtable, remainingDepth);
                this.__index35Value = ReadIndex35Value(buffer, offset, vtable, remainingDepth);
                this.__index36Value = ReadIndex36Value(buffer, offset, vtable, remainingDepth);
                this.__index37Value = ReadIndex37Value(buffer, offset, vtable, remainingDepth);
                this.__index38Value = ReadIndex38Value(buffer, offset, vtable, remainingDepth);
                this.__index39Value = ReadIndex39Value(buffer, offset, vtable, remainingDepth);
                this.__index40Value = ReadIndex40Value(buffer, offset, vtable, remainingDepth);
                this.__index41Value = ReadIndex41Value(buffer, offset, vtable, remainingDepth);
                this.__index42Value = ReadIndex42Value(buffer, offset, vtable, remainingDepth);
                this.__index43Value = ReadIndex43Value(buffer, offset, vtable, remainingDepth);
                this.__index44Value = ReadIndex44Value(buffer, offset, vtable, remainingDepth);
                this.__index45Value = ReadIndex45Value(buffer, offset, vtable, remainingDepth);
                this.__index46Value = ReadIndex46Value(buffer, offset, vtable, remainingDepth);
                this.__index47Value = ReadIndex47Value(buffer, offset, vtable, remainingDepth);
                this.__index48Value = ReadIndex48Value(buffer, offset, vtable, remainingDepth);
                this.__index49Value = ReadIndex49Value(buffer, offset, vtable, remainingDepth);
                this.__index50Value = ReadIndex50Value(buffer, offset, vtable, remainingDepth);
                this.__index51Value = ReadIndex51Value(buffer, offset, vtable, remainingDepth);
                this.__index52Value = ReadIndex52Value(buffer, offset, vtable, remainingDepth);
                this.__index53Value = ReadIndex53Value(buffer, offset, vtable, remainingDepth);
                this.__index54Value = ReadIndex54Value(buffer, offset, vtable, remainingDepth);
                this.__index55Value = ReadIndex55Value(buffer, offset, vtable, remainingDepth);
                this.__index56Value = ReadIndex56Value(buffer, offset, vtable, remainingDepth);
                this.__index57Value = ReadIndex57Value(buffer, offset, vtable, remainingDepth);
                this.__index58Value = ReadIndex58Value(buffer, offset, vtable, remainingDepth);
                this.__index59Value = ReadIndex59Value(buffer, offset, vtable, remainingDepth);
                this.__index60Value = ReadIndex60Value(buffer, offset, vtable, remainingDepth);
                this.__index61Value = ReadIndex61Value(buffer, offset, vtable, remainingDepth);
                this.__index62Value = ReadIndex62Value(buffer, offset, vtable, remainingDepth);
                this.__index63Value = ReadIndex63Value(buffer, offset, vtable, remainingDepth);
                this.__index64Value = ReadIndex64Value(buffer, offset, vtable, remainingDepth);
                this.__index65Value = ReadIndex65Value(buffer, offset, vtable, remainingDepth);
                this.__index66Value = ReadIndex66Value(buffer, offset, vtable, remainingDepth);
                this.__index67Value = ReadIndex67Value(buffer, offset, vtable, remainingDepth);
                this.__index68Value = ReadIndex68Value(buffer, offset, vtable, remainingDepth);
                this.__index69Value = ReadIndex69Value(buffer, offset, vtable, remainingDepth);
                this.__index70Value = ReadIndex70Value(buffer, offset, vtable, remainingDepth);
                this.__index71Value = ReadIndex71Value(buffer, offset, vtable, remainingDepth);
                this.__index72Value = ReadIndex72Value(buffer, offset, vtable, remainingDepth);
                this.__index73Value = ReadIndex73Value(buffer, offset, vtable, remainingDepth);
                this.__index74Value = ReadIndex74Value(buffer, offset, vtable, remainingDepth);
                this.__index75Value = ReadIndex75Value(buffer, offset, vtable, remainingDepth);
                this.__index76Value = ReadIndex76Value(buffer, offset, vtable, remainingDepth);
                this.__index77Value = ReadIndex77Value(buffer, offset, vtable, remainingDepth);
                this.__index78Value = ReadIndex78Value(buffer, offset, vtable, remainingDepth);
                this.__index79Value = ReadIndex79Value(buffer, offset, vtable, remainingDepth);
                this.__index80Value = ReadIndex80Value(buffer, offset, vtable, remainingDepth);
                this.__index81Value = ReadIndex81Value(buffer, offset, vtable, remainingDepth);
                this.__index82Value = ReadIndex82Value(buffer, offset, vtable, remainingDepth);
                this.__index83Value = ReadIndex83Value(buffer, offset, vtable, remainingDepth);
                this.__index84Value = ReadIndex84Value(buffer, offset, vtable, remainingDepth);
                // For fields 85 and 86 the readers return 0 when the vtable slot is empty, so an
                // absent field becomes a zero value here rather than an error.
                this.__index85Value = ReadIndex85Value(buffer, offset, vtable, remainingDepth);
                this.__index86Value = ReadIndex86Value(buffer, offset, vtable, remainingDepth);
                // The hook runs only after every field is assigned, so any logic it runs sees the
                // fully populated object. It receives the same static context that was given to
                // the base constructor.
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports the schema type EdgeOutStatus rather than this reader class, so code that
            /// inspects the object sees the table type.
            /// </summary>
            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.EdgeOutStatus);
            /// <summary>
            /// Returns the static Greedy context shared across instances, not a context per object.
            /// </summary>
            FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Returns null because the constructor does not keep the buffer; no view of the
            /// original bytes is available after construction.
            /// </summary>
            FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            /// <summary>
            /// Always false. With no retained buffer there are no source bytes to copy, so the
            /// object has to be serialized field by field.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            /// <summary>
            /// Backed by field 0. Like every property here, the getter returns the stored field and
            /// the setter overwrites it in memory only; the input buffer is never written.
            /// </summary>
            public override FENVAVEL.Echo.DataModels.EdgeOutStatusFlags Flags
            {
                get => this.__index0Value;
                set => this.__index0Value = value;
            }

            /// <summary>
            /// Backed by field 1, stored as a byte, so values range from 0 to 255.
            /// </summary>
            public override byte ChId
            {
                get => this.__index1Value;
                set => this.__index1Value = value;
            }

            /// <summary>
            /// Field 2; the getter returns the enum value the constructor decoded, and the setter
            /// stores any value of the enum type.
            /// </summary>
            public override FENVAVEL.Echo.DataModels.VideoMode EVideoMode
            {
                get => this.__index2Value;
                set => this.__index2Value = value;
            }

            /// <summary>
            /// Fields 3 and 4 are ushort, so assigned values range from 0 to 65535.
            /// </summary>
            public override ushort EWidth
            {
                get => this.__index3Value;
                set => this.__index3Value = value;
            }

            public override ushort EHeight
            {
                get => this.__index4Value;
                set => this.__index4Value = value;
            }

            public override FENVAVEL.Echo.DataModels.BitDepth EDepth
            {
                get => this.__index5Value;
                set => this.__index5Value = value;
            }

            /// <summary>
            /// Field 6 is the first float field; it is stored and returned as is, with no rounding
            /// or validation.
            /// </summary>
            public override float EExactFrameRate
            {
                get => this.__index6Value;
                set => this.__index6Value = value;
            }

            public override FENVAVEL.Echo.DataModels.Colorspace EColorspace
            {
                get => this.__index7Value;
                set => this.__index7Value = value;
            }

            public override FENVAVEL.Echo.DataModels.Chroma EChroma
            {
                get => this.__index8Value;
                set => this.__index8Value = value;
            }

            public override FENVAVEL.Echo.DataModels.InterlaceMode EInterlaceMode
            {
                get => this.__index9Value;
                set => this.__index9Value = value;
            }

            /// <summary>
            /// Field 10, a uint, sits between the interlace mode field and the sample rate field.
            /// </summary>
            public override uint EClock
            {
                get => this.__index10Value;
                set => this.__index10Value = value;
            }

            public override FENVAVEL.Echo.DataModels.SampleRate EaSampleRate
            {
                get => this.__index11Value;
                set => this.__index11Value = value;
            }

            public override FENVAVEL.Echo.DataModels.SampleMode EaSampleMode
            {
                get => this.__index12Value;
                set => this.__index12Value = value;
            }

            public override byte EaNumChannels
            {
                get => this.__index13Value;
                set => this.__index13Value = value;
            }

            /// <summary>
            /// Fields 14 to 20 follow the same pattern as fields 3 to 9, each backed by its own
            /// index field.
            /// </summary>
            public override ushort VWidth
            {
                get => this.__index14Value;
                set => this.__index14Value = value;
            }

            public override ushort VHeight
            {
                get => this.__index15Value;
                set => this.__index15Value = value;
            }

            public override FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get => this.__index16Value;
                set => this.__index16Value = value;
            }

            /// <summary>
            /// Field 17 is the second float field, independent of field 6.
            /// </summary>
            public override float VExactFrameRate
            {
                get => this.__index17Value;
                set => this.__index17Value = value;
            }

            public override FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get => this.__index18Value;
                set => this.__index18Value = value;
            }

            public override FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get => this.__index19Value;
                set => this.__index19Value = value;
            }

            public override FENVAVEL.Echo.DataModels.InterlaceMode VInterlaceMode
            {
                get => this.__index20Value;
                set => this.__index20Value = value;
            }

            public override FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get => this.__index21Value;
                set => this.__index21Value = value;
            }

            /// <summary>
            /// Field 22, the only PacketTime field.
            /// </summary>
            public override FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get => this.__index22Value;
                set => this.__index22Value = value;
            }

            public override FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get => this.__index23Value;
                set => this.__index23Value = value;
            }

            public override byte ANumChannels
            {
                get => this.__index24Value;
                set => this.__index24Value = value;
            }

            /// <summary>
            /// Fields 25 to 28 are uint counters. A setter replaces the count in memory and changes
            /// nothing in the buffer.
            /// </summary>
            public override uint VFailsafeChOutPacketCount
            {
                get => this.__index25Value;
                set => this.__index25Value = value;
            }

            public override uint VUnpackerOutPacketCount
            {
                get => this.__index26Value;
                set => this.__index26Value = value;
            }

            public override uint VUnpackerDroppedCount
            {
                get => this.__index27Value;
                set => this.__index27Value = value;
            }

            public override uint VUnpackerSeqNumErrorCount
            {
                get => this.__index28Value;
                set => this.__index28Value = value;
            }

            /// <summary>
            /// Fields 29 and 30 are a ushort width and height pair, separate from the other width
            /// and height fields.
            /// </summary>
            public override ushort TWidth
            {
                get => this.__index29Value;
                set => this.__index29Value = value;
            }

            public override ushort THeight
            {
                get => this.__index30Value;
                set => this.__index30Value = value;
            }

            /// <summary>
            /// Returns the stored list reference itself, so changes a caller makes through that
            /// reference are visible to later reads of this property. Assigning a new list replaces
            /// the reference.
            /// </summary>
            public override System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> MThumbnailCompositesStatus
            {
                get => this.__index31Value;
                set => this.__index31Value = value;
            }

            /// <summary>
            /// Field 32 is a byte and is returned exactly as stored.
            /// </summary>
            public override byte VChId
            {
                get => this.__index32Value;
                set => this.__index32Value = value;
            }

            public override byte VChEn
            {
                get => this.__index33Value;
                set => this.__index33Value = value;
            }

            /// <summary>
            /// Field 34 is a ushort, so values above 65535 cannot be stored.
            /// </summary>
            public override ushort VPktBufferSize
            {
                get => this.__index34Value;
                set => this.__index34Value = value;
            }

            /// <summary>
            /// Fields 35 to 38 are each stored as a full byte rather than a bool, so values other
            /// than 0 and 1 are kept as they are.
            /// </summary>
            public override byte VLink1StreamDetected
            {
                get => this.__index35Value;
                set => this.__index35Value = value;
            }

            public override byte VLink0StreamDetected
            {
                get => this.__index36Value;
                set => this.__index36Value = value;
            }

            public override byte VLinkSkewIsValid
            {
                get => this.__index37Value;
                set => this.__index37Value = value;
            }

            public override byte VLink1IsAheadOfLink0
            {
                get => this.__index38Value;
                set => this.__index38Value = value;
            }

            /// <summary>
            /// Field 39 is a uint and the only wide value among the link fields.
            /// </summary>
            public override uint VEstimatedLinkSkewInNs
            {
                get => this.__index39Value;
                set => this.__index39Value = value;
            }

            /// <summary>
            /// Fields 40 to 45 come in Link0 and Link1 pairs of ushort counts, each pair backed by
            /// two separate fields.
            /// </summary>
            public override ushort VLink0LatePacketsDetected
            {
                get => this.__index40Value;
                set => this.__index40Value = value;
            }

            public override ushort VLink1LatePacketsDetected
            {
                get => this.__index41Value;
                set => this.__index41Value = value;
            }

            public override ushort VLink0MissingOrOutOfOrderPackets
            {
                get => this.__index42Value;
                set => this.__index42Value = value;
            }

            public override ushort VLink1MissingOrOutOfOrderPackets
            {
                get => this.__index43Value;
                set => this.__index43Value = value;
            }

            public override ushort VLink0LossOfLinkDetected
            {
                get => this.__index44Value;
                set => this.__index44Value = value;
            }

            public override ushort VLink1LossOfLinkDetected
            {
                get => this.__index45Value;
                set => this.__index45Value = value;
            }

            /// <summary>
            /// Fields 46 to 49 are ushort counts with no overflow handling here; anything that
            /// increments them must stay within 65535.
            /// </summary>
            public override ushort VFrameRepeatCount
            {
                get => this.__index46Value;
                set => this.__index46Value = value;
            }

            public override ushort VFrameSkipCount
            {
                get => this.__index47Value;
                set => this.__index47Value = value;
            }

            public override ushort VFrameWDResetSwitchStreamsCount
            {
                get => this.__index48Value;
                set => this.__index48Value = value;
            }

            /// <summary>
            /// Field 49 is backed by __index49Value, which is filled by ReadIndex49Value in the
            /// constructor and afterwards changed only by this setter.
            /// </summary>
            public override ushort VFrameReadSeqNumOutofOrderErrorCount
            {
                get => this.__index49Value;
                set => this.__index49Value = value;
            }
        }
    }
}
