/*
 * Serializes an AudioChannel into a FlatBuffers table and reads one back in four ways, using
 * FlatSharp's serialization context and input buffers. Serialize writes a 4-byte vtable reference,
 * then four one-byte fields, then a 12-byte vtable. The Parse_ methods follow the unsigned offset
 * stored at a given position to the table and wrap it in one of the nested readers. The Lazy
 * reader reads the buffer on every get, and the Progressive reader reads each field once and
 * caches it. The Greedy and GreedyMutable readers copy everything in their constructors, and only
 * GreedyMutable allows edits. All four readers follow one rule per field: a vtable lookup of 0
 * returns that field's default.
 */
namespace FlatSharp.Compiler.Generated.NBAAE8F4F2E3A535A7F565B347756CF14F78105BC8ECFBE88073384952216608C
{
    /// <summary>
    /// Static entry points for AudioChannel. GetMaxSize and Serialize handle writing, and the four
    /// Parse_ methods each wrap a table position in one of the reader classes below.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Returns the same fixed count for every input, null included, because value is never
        /// read.
        /// </summary>
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.AudioChannel value)
        {
            return 24;
        }

        /// <summary>
        /// Reserves 8 inline bytes, points the slot at offset to them, and places the four fields
        /// after the 4-byte vtable reference. It then builds a 12-byte vtable on the stack and
        /// hands it to context. Fields are written in reverse index order, MixingWeight first, and
        /// each is written whatever its value, so all four vtable slots get a non-zero distance.
        /// value must not be null, since its properties are read directly.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, System.Span<byte> span, FENVAVEL.Echo.DataModels.AudioChannel value, int offset, FlatSharp.Internal.SerializationContext context) where TSpanWriter : ISpanWriter
        {
            // Reserves 8 bytes aligned to 4: four for the signed offset to the vtable and one for
            // each of the four fields. globalOffset is where the table starts.
            int globalOffset = context.AllocateSpace(8, 4);
            // Stores at offset the unsigned distance from offset to globalOffset. The Parse_
            // methods undo this by adding the value read at offset back onto offset.
            FlatSharp.Internal.SpanWriterExtensions.WriteUOffset(spanWriter, span, offset, globalOffset);

            // The first 4 table bytes are kept for the vtable offset written at the end.
            // maxAllowedOffset is the cursor for the next free byte.
            int maxAllowedOffset = globalOffset + 4;
            // Twelve bytes: a ushort for the vtable size, a ushort for the inline size, then one
            // ushort slot for each field index 0 to 3.
            int vtableSize = (4 + 2 * 4);
            int inlineSize;

            // Lives only on the stack until FinishVTable copies it into span, so building it needs
            // no heap allocation.
            System.Span<byte> vtable = stackalloc byte[vtableSize];

            {
                // All four properties are read into locals before any field bytes are written.
                byte item = value.InputChNr;
sbyte item1 = value.Gain;
FENVAVEL.Echo.DataModels.StereoChannels item2 = value.StereoDownMix;
sbyte item3 = value.MixingWeight;

                int structOffset = globalOffset;
                // Alignment to 1 always gives an error of 0, so the four fields pack into
                // consecutive bytes.
                maxAllowedOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(maxAllowedOffset, 1);
                // With globalOffset at 100, this places MixingWeight at 104, StereoDownMix at 105,
                // Gain at 106 and InputChNr at 107.
                structOffset = maxAllowedOffset;
                maxAllowedOffset += 1;
                // The sbyte goes through the same namespace's Helpers as Gain below, which writes
                // it at structOffset.
                FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Serialize(spanWriter, span, item3, structOffset);
                // The slot for field index i sits at byte 4 + 2 * i, so index 3 uses byte 10. It
                // stores the field's distance from the table start, which is 4 here.
                spanWriter.WriteUShort(vtable, (ushort)(structOffset - globalOffset), 10);
                {
    int structOffset1 = globalOffset;
    // The cursor already points one past MixingWeight, so StereoDownMix lands right after it.
    maxAllowedOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(maxAllowedOffset, 1);
    structOffset1 = maxAllowedOffset;
    maxAllowedOffset += 1;
    FlatSharp.Compiler.Generated.N71073A97D4F94A7E990B0122B442E92F77B2D1849A8971681C76EF942B95AC52.Helpers.Serialize(spanWriter, span, item2, structOffset1);
    // Index 2 uses slot byte 8 and records distance 5.
    spanWriter.WriteUShort(vtable, (ushort)(structOffset1 - globalOffset), 8);
    {
        int structOffset2 = globalOffset;
        maxAllowedOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(maxAllowedOffset, 1);
        structOffset2 = maxAllowedOffset;
        maxAllowedOffset += 1;
        FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Serialize(spanWriter, span, item1, structOffset2);
        // Index 1 uses slot byte 6 and records distance 6.
        spanWriter.WriteUShort(vtable, (ushort)(structOffset2 - globalOffset), 6);
        {
            int structOffset3 = globalOffset;
            maxAllowedOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(maxAllowedOffset, 1);
            structOffset3 = maxAllowedOffset;
            maxAllowedOffset += 1;
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, item, structOffset3);
            // Index 0 uses slot byte 4 and records distance 7, the last of the 8 reserved bytes.
            spanWriter.WriteUShort(vtable, (ushort)(structOffset3 - globalOffset), 4);
        }
    }
}

                // Counts the bytes used from the table start: 4 for the vtable offset plus 4
                // fields gives 8.
                inlineSize = maxAllowedOffset - globalOffset;
                // Lowers context.Offset by any reserved bytes the fields did not fill. With
                // inlineSize 8 it subtracts 0, so the whole reservation is kept.
                context.Offset -= 8 - inlineSize;
            }

            // The header is written last because inlineSize is known only after every field has
            // been placed.
            spanWriter.WriteUShort(vtable, (ushort)vtableSize, 0);
            spanWriter.WriteUShort(vtable, (ushort)inlineSize, 2);
            // Passes only the 12 used bytes to context and gets back the position in span where
            // the vtable now lives.
            int vOffset = context.FinishVTable(span, vtable.Slice(0, vtableSize));
            // The table's first 4 bytes get globalOffset minus vOffset. With the table at 100 and
            // the vtable at 88 this is 12, and a reader subtracts it from the table position to
            // find the vtable.
            spanWriter.WriteInt(span, globalOffset - vOffset, globalOffset);
        }

        /// <summary>
        /// Adds the unsigned offset stored at offset to offset itself to find the table, then wraps
        /// it in a Lazy reader. For example, offset 40 holding 60 gives a table at 100.
        /// remainingDepth is passed through unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_f8479526401e4839bcd2302e4f6f521e_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth)  where TInputBuffer : IInputBuffer
        {
            return new tableReader_f8479526401e4839bcd2302e4f6f521e_Lazy<TInputBuffer>(
                buffer,
                offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset),
                remainingDepth);
        }

        /// <summary>
        /// Resolves the table the same way as Parse_Lazy, but returns a reader that caches each
        /// field after its first read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_f8479526401e4839bcd2302e4f6f521e_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth)  where TInputBuffer : IInputBuffer
        {
            return new tableReader_f8479526401e4839bcd2302e4f6f521e_Progressive<TInputBuffer>(
                buffer,
                offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset),
                remainingDepth);
        }

        /// <summary>
        /// Resolves the table the same way, but the returned reader copies all four fields out of
        /// buffer before the call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_f8479526401e4839bcd2302e4f6f521e_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth)  where TInputBuffer : IInputBuffer
        {
            return new tableReader_f8479526401e4839bcd2302e4f6f521e_Greedy<TInputBuffer>(
                buffer,
                offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset),
                remainingDepth);
        }

        /// <summary>
        /// Works like Parse_Greedy, except the returned object lets its properties be set
        /// afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_f8479526401e4839bcd2302e4f6f521e_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth)  where TInputBuffer : IInputBuffer
        {
            return new tableReader_f8479526401e4839bcd2302e4f6f521e_GreedyMutable<TInputBuffer>(
                buffer,
                offset + FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset),
                remainingDepth);
        }

        /// <summary>
        /// Keeps the buffer, the table position and the decoded vtable, and reads the buffer again
        /// on every property get. Nothing is cached, so buffer must stay valid and unchanged while
        /// this object is in use. Every setter throws through FSThrow.NotMutable.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy AudioChannel")]
        internal sealed class tableReader_f8479526401e4839bcd2302e4f6f521e_Lazy<TInputBuffer> : FENVAVEL.Echo.DataModels.AudioChannel, FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Used by every getter and exposed through InputBuffer.
            /// </summary>
            private TInputBuffer __buffer;
            /// <summary>
            /// Absolute position of the table start, already resolved by Parse_Lazy.
            /// </summary>
            private int __offset;
            /// <summary>
            /// Passed as is to each nested Parse call; this class never changes it.
            /// </summary>
            private short __remainingDepth;
            /// <summary>
            /// Decoded once in the constructor and reused by every getter.
            /// </summary>
            private FlatSharp.Internal.VTable4 __vtable;

            /// <summary>
            /// Base receives the shared static context. The fields are set before
            /// OnFlatSharpDeserialized runs, so the getters work from that point on.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_f8479526401e4839bcd2302e4f6f521e_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;

                // Reads the vtable of the table at offset once, so later gets only index into it.
                FlatSharp.Internal.VTable4.Create(buffer, offset, out this.__vtable);
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports the model type AudioChannel, not this reader class.
            /// </summary>
            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.AudioChannel);

            FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>
            /// Returns the same buffer the getters read from.
            /// </summary>
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => this.__buffer;

            /// <summary>
            /// True here, as in the Progressive reader. It is false in the two greedy readers,
            /// which keep no buffer and report a null InputBuffer.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            /// <summary>
            /// Each get repeats the vtable lookup and the parse, so reading a property twice reads
            /// the buffer twice.
            /// </summary>
            public override byte InputChNr { get => ReadIndex0Value(__buffer, __offset, __vtable, this.__remainingDepth); set => FlatSharp.Internal.FSThrow.NotMutable(); } 
            public override sbyte Gain { get => ReadIndex1Value(__buffer, __offset, __vtable, this.__remainingDepth); set => FlatSharp.Internal.FSThrow.NotMutable(); } 
            public override FENVAVEL.Echo.DataModels.StereoChannels StereoDownMix { get => ReadIndex2Value(__buffer, __offset, __vtable, this.__remainingDepth); set => FlatSharp.Internal.FSThrow.NotMutable(); } 
            public override sbyte MixingWeight { get => ReadIndex3Value(__buffer, __offset, __vtable, this.__remainingDepth); set => FlatSharp.Internal.FSThrow.NotMutable(); } 

            /// <summary>
            /// Looks up field 0 in the vtable. A result of 0 is treated as absent and gives 0.
            /// Otherwise the byte is parsed at the table position plus the field offset, for
            /// example 100 + 7 = 107 for the layout Serialize writes.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 0;
                const byte defaultValue = 0;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                // A zero offset covers fields that a shorter or older table does not store.
                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

/// <summary>
/// Same lookup for index 1, with an sbyte default of 0. A table written by Serialize stores it at
/// distance 6.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static sbyte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 1;
                const sbyte defaultValue = 0;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

/// <summary>
/// Index 2; when the field is absent, the result is StereoChannels.None.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.StereoChannels ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 2;
                FENVAVEL.Echo.DataModels.StereoChannels defaultValue = FENVAVEL.Echo.DataModels.StereoChannels.None;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.N71073A97D4F94A7E990B0122B442E92F77B2D1849A8971681C76EF942B95AC52.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

/// <summary>
/// Index 3, parsed through the same sbyte helper as index 1. Tables from Serialize store it at
/// distance 4.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static sbyte ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 3;
                const sbyte defaultValue = 0;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Parse(buffer, structOffset, remainingDepth);
            }


            /// <summary>
            /// One context for each reader class, shared by all its instances and fixed to the Lazy
            /// option. It goes to the base constructor and to OnFlatSharpDeserialized, and is
            /// returned by DeserializationContext.
            /// </summary>
            private static readonly FlatSharp.FlatBufferDeserializationContext __CtorContext = new FlatSharp.FlatBufferDeserializationContext(
                FlatSharp.FlatBufferDeserializationOption.Lazy);

        }

        /// <summary>
        /// Reads each field from buffer on its first get and serves a cached copy after that,
        /// tracking which fields are loaded in a single bit mask.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive AudioChannel")]
        internal sealed class tableReader_f8479526401e4839bcd2302e4f6f521e_Progressive<TInputBuffer> : FENVAVEL.Echo.DataModels.AudioChannel, FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private FlatSharp.Internal.VTable4 __vtable;

            /// <summary>
            /// Bits 0x1, 0x2, 0x4 and 0x8 mark fields 0 to 3 as loaded. The mask starts at 0, so no
            /// field is read until something asks for it.
            /// </summary>
            private byte __mask0;
            /// <summary>
            /// These caches hold meaningful values only while the matching mask bit is set.
            /// </summary>
            private byte __index0Value;
private sbyte __index1Value;
private FENVAVEL.Echo.DataModels.StereoChannels __index2Value;
private sbyte __index3Value;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_f8479526401e4839bcd2302e4f6f521e_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;

                // Only the vtable is decoded up front; each field value waits for its getter.
                FlatSharp.Internal.VTable4.Create(buffer, offset, out this.__vtable);
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.AudioChannel);

            FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => this.__buffer;

            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            /// <summary>
            /// Once the first get sets bit 0x1, later gets return the cached byte without touching
            /// buffer, so later changes to those buffer bytes are not seen.
            /// </summary>
            public override byte InputChNr { get
                {
                    if ((__mask0 & 0x1) == 0)
                    {
                        __index0Value = ReadIndex0Value(__buffer, __offset, __vtable, this.__remainingDepth);
                        // The bit is set only after the value is stored, so a set bit never points
                        // at an empty cache.
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (byte)0x1);
                    }

                    return __index0Value;
                } set => FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// Same pattern for Gain, using bit 0x2.
            /// </summary>
            public override sbyte Gain { get
                {
                    if ((__mask0 & 0x2) == 0)
                    {
                        __index1Value = ReadIndex1Value(__buffer, __offset, __vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (byte)0x2);
                    }

                    return __index1Value;
                } set => FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// Uses bit 0x4. An absent field caches StereoChannels.None like any other value and is
            /// not looked up again.
            /// </summary>
            public override FENVAVEL.Echo.DataModels.StereoChannels StereoDownMix { get
                {
                    if ((__mask0 & 0x4) == 0)
                    {
                        __index2Value = ReadIndex2Value(__buffer, __offset, __vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (byte)0x4);
                    }

                    return __index2Value;
                } set => FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// Uses bit 0x8, the highest bit this mask uses.
            /// </summary>
            public override sbyte MixingWeight { get
                {
                    if ((__mask0 & 0x8) == 0)
                    {
                        __index3Value = ReadIndex3Value(__buffer, __offset, __vtable, this.__remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (byte)0x8);
                    }

                    return __index3Value;
                } set => FlatSharp.Internal.FSThrow.NotMutable(); }

            /// <summary>
            /// Same rule as the Lazy reader: a vtable offset of 0 gives the default, and any other
            /// offset is added to the table position and parsed.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 0;
                const byte defaultValue = 0;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

/// <summary>
/// Index 1 with sbyte default 0; the getter calls it at most once per instance.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static sbyte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 1;
                const sbyte defaultValue = 0;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

/// <summary>
/// Index 2, defaulting to StereoChannels.None.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.StereoChannels ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 2;
                FENVAVEL.Echo.DataModels.StereoChannels defaultValue = FENVAVEL.Echo.DataModels.StereoChannels.None;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.N71073A97D4F94A7E990B0122B442E92F77B2D1849A8971681C76EF942B95AC52.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

/// <summary>
/// Index 3, read through the sbyte helper.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static sbyte ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 3;
                const sbyte defaultValue = 0;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Parse(buffer, structOffset, remainingDepth);
            }


            /// <summary>
            /// Fixed to the Progressive option for all instances.
            /// </summary>
            private static readonly FlatSharp.FlatBufferDeserializationContext __CtorContext = new FlatSharp.FlatBufferDeserializationContext(
                FlatSharp.FlatBufferDeserializationOption.Progressive);

        }

        /// <summary>
        /// Copies all four fields out of buffer in its constructor and keeps neither the buffer nor
        /// the vtable, so the object stays usable after the buffer is gone. Its setters still
        /// throw.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy AudioChannel")]
        internal sealed class tableReader_f8479526401e4839bcd2302e4f6f521e_Greedy<TInputBuffer> : FENVAVEL.Echo.DataModels.AudioChannel, FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// These four fields are the object's only state and are filled once by the
            /// constructor.
            /// </summary>
            private byte __index0Value;
private sbyte __index1Value;
private FENVAVEL.Echo.DataModels.StereoChannels __index2Value;
private sbyte __index3Value;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_f8479526401e4839bcd2302e4f6f521e_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // The vtable is held only in a local, since no getter needs it later.
                FlatSharp.Internal.VTable4.Create(buffer, offset, out var vtable);
                // Reads run in index order 0 to 3, and any field missing from the vtable takes its
                // default.
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
this.__index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
this.__index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
this.__index3Value = ReadIndex3Value(buffer, offset, vtable, remainingDepth);

                // Runs after all four fields are filled, so the hook sees their final values.
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.AudioChannel);

            FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>
            /// Null because no buffer is kept.
            /// </summary>
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;

            /// <summary>
            /// False because there is no kept buffer to copy from.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            /// <summary>
            /// Plain field reads; no parsing happens after construction.
            /// </summary>
            public override byte InputChNr { get => __index0Value; set => FlatSharp.Internal.FSThrow.NotMutable(); } 
            public override sbyte Gain { get => __index1Value; set => FlatSharp.Internal.FSThrow.NotMutable(); } 
            public override FENVAVEL.Echo.DataModels.StereoChannels StereoDownMix { get => __index2Value; set => FlatSharp.Internal.FSThrow.NotMutable(); } 
            public override sbyte MixingWeight { get => __index3Value; set => FlatSharp.Internal.FSThrow.NotMutable(); } 

            /// <summary>
            /// Same vtable lookup as in the other readers, run only during construction.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 0;
                const byte defaultValue = 0;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

/// <summary>
/// Index 1 with sbyte default 0.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static sbyte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 1;
                const sbyte defaultValue = 0;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

/// <summary>
/// Index 2, defaulting to StereoChannels.None.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.StereoChannels ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 2;
                FENVAVEL.Echo.DataModels.StereoChannels defaultValue = FENVAVEL.Echo.DataModels.StereoChannels.None;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.N71073A97D4F94A7E990B0122B442E92F77B2D1849A8971681C76EF942B95AC52.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

/// <summary>
/// Index 3 with sbyte default 0.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static sbyte ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 3;
                const sbyte defaultValue = 0;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

            /// <summary>
            /// Fixed to the Greedy option.
            /// </summary>
            private static readonly FlatSharp.FlatBufferDeserializationContext __CtorContext = new FlatSharp.FlatBufferDeserializationContext(
                FlatSharp.FlatBufferDeserializationOption.Greedy);
        }

        /// <summary>
        /// Copies eagerly like the Greedy reader, but its setters store into the fields, so the
        /// object can be edited after parsing. Edits never reach the source buffer, which this
        /// object does not hold.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable AudioChannel")]
        internal sealed class tableReader_f8479526401e4839bcd2302e4f6f521e_GreedyMutable<TInputBuffer> : FENVAVEL.Echo.DataModels.AudioChannel, FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Filled by the constructor and overwritten by any setter.
            /// </summary>
            private byte __index0Value;
private sbyte __index1Value;
private FENVAVEL.Echo.DataModels.StereoChannels __index2Value;
private sbyte __index3Value;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_f8479526401e4839bcd2302e4f6f521e_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // The vtable is needed only to load the four fields below.
                FlatSharp.Internal.VTable4.Create(buffer, offset, out var vtable);
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
this.__index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
this.__index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
this.__index3Value = ReadIndex3Value(buffer, offset, vtable, remainingDepth);

                // Runs once the fields hold the parsed values and before any caller can change
                // them.
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.AudioChannel);

            FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>
            /// Null; every edit lives only in this object.
            /// </summary>
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;

            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            /// <summary>
            /// Setters store value directly with no range check, so any byte is accepted.
            /// </summary>
            public override byte InputChNr { get => __index0Value; set => __index0Value = value; } 
            public override sbyte Gain { get => __index1Value; set => __index1Value = value; } 
            public override FENVAVEL.Echo.DataModels.StereoChannels StereoDownMix { get => __index2Value; set => __index2Value = value; } 
            public override sbyte MixingWeight { get => __index3Value; set => __index3Value = value; } 

            /// <summary>
            /// Same lookup as in the Greedy reader; the default 0 is returned when the vtable gives
            /// 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 0;
                const byte defaultValue = 0;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

/// <summary>
/// Index 1 with sbyte default 0.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static sbyte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 1;
                const sbyte defaultValue = 0;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

/// <summary>
/// Index 2, defaulting to StereoChannels.None.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.StereoChannels ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 2;
                FENVAVEL.Echo.DataModels.StereoChannels defaultValue = FENVAVEL.Echo.DataModels.StereoChannels.None;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.N71073A97D4F94A7E990B0122B442E92F77B2D1849A8971681C76EF942B95AC52.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

/// <summary>
/// Index 3 with sbyte default 0.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static sbyte ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                const int index = 3;
                const sbyte defaultValue = 0;
                int fieldOffset = vtable.OffsetOf(buffer, index);

                if (fieldOffset == 0)
                {
                    return defaultValue;
                }

                int structOffset = offset + fieldOffset;
                return FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Parse(buffer, structOffset, remainingDepth);
            }

            /// <summary>
            /// Fixed to the GreedyMutable option.
            /// </summary>
            private static readonly FlatSharp.FlatBufferDeserializationContext __CtorContext = new FlatSharp.FlatBufferDeserializationContext(
                FlatSharp.FlatBufferDeserializationOption.GreedyMutable);
        }

        /// <summary>
        /// Holds one static TableFieldContext for each AudioChannel field, each built from the
        /// field's full dotted name and two false flags.
        /// </summary>
        private static class tableMetadata_e1b402e0548d423086dcbca27f4c10fa
        {
            /// <summary>
            /// Declared in the same order as vtable indices 0 to 3 and created when this class is
            /// first used.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext InputChNr = new FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.AudioChannel.InputChNr", false, false);
public static readonly FlatSharp.Internal.TableFieldContext Gain = new FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.AudioChannel.Gain", false, false);
public static readonly FlatSharp.Internal.TableFieldContext StereoDownMix = new FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.AudioChannel.StereoDownMix", false, false);
public static readonly FlatSharp.Internal.TableFieldContext MixingWeight = new FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.AudioChannel.MixingWeight", false, false);
        }

    }
}
