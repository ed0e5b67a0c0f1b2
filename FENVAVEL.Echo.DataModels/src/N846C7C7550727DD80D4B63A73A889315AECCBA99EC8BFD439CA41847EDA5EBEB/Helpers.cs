/*
 * Writes and reads the VersionInfo table in the FlatBuffers layout: a table holding a 16-bit Build
 * and two 8-bit fields, Major and Minor, that readers find through a vtable. Serialize reserves
 * space in the SerializationContext and writes the fields into it, Build first. It then gives back
 * the unused part of the reservation and writes the vtable and the table's signed offset to it.
 * Each Parse_ method follows the unsigned offset stored at the given position and passes the table
 * start to one of four reader subclasses of VersionInfo. The readers differ only in when they read
 * fields (on every access, once per field, or all in the constructor) and in whether they accept
 * writes.
 */
namespace FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB
{
    /// <summary>
    /// Holds only static members and nested types, so Serialize and the Parse_ methods share no
    /// state; each works only on the buffer, span and offsets passed to it.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Returns a constant that ignores the value's contents. Every field is a fixed-width
        /// scalar, so the field values never change how many bytes the table can take.
        /// </summary>
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.VersionInfo value)
        {
            return 23;
        }

        /// <summary>
        /// Writes the table into span at space taken from context and stores, at position offset,
        /// the unsigned distance to that table. The order matters: table bytes first, then the
        /// vtable, then the table's back-reference to the vtable.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, global::System.Span<byte> span, global::FENVAVEL.Echo.DataModels.VersionInfo value, int offset, global::FlatSharp.Internal.SerializationContext context) where TSpanWriter : ISpanWriter
        {
            // Vtable size in bytes: two header ushorts (vtable length and table length) plus one
            // ushort per field, 2*2 + 3*2 = 10.
            const int vtEnd = 10;
            
            // Reserves 9 bytes aligned to 4. The table needs 4 bytes for its vtable offset plus 2
            // + 1 + 1 for the fields, which is 8, so it fits. The unused remainder is handed back
            // after the fields are placed.
            var tableStart = context.AllocateSpace(vtEnd - 1, 4);
            // Stores at offset the distance forward to tableStart. The Parse_ methods undo this by
            // adding the value read at offset to offset itself.
            global::FlatSharp.Internal.SpanWriterExtensions.WriteUOffset(spanWriter,span, offset, tableStart);
            // The first 4 bytes at tableStart are kept for the signed offset to the vtable, which
            // can only be written once the vtable's final location is known.
            var currentOffset = tableStart + 4;


            // The vtable is built in a stack buffer because its place in span is decided later, by
            // FinishVTable. All five ushort slots (bytes 0, 2, 4, 6, 8) are written below, so no
            // entry keeps leftover stack contents.
            global::System.Span<byte> vtSpan = stackalloc byte[vtEnd];
            // Reads all three property values once, before any layout work; the writes below use
            // these locals rather than reading the properties again.
            var index0Value = value.Major;
            var index1Value = value.Minor;
            var index2Value = value.Build;
            // Field 2
            var index0Position = tableStart;
            // Pads currentOffset to 2-byte alignment for the ushort Build field. Example: if
            // tableStart is 100, currentOffset is 104, which is already even, so the padding is 0.
            currentOffset += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 2);
            // index0Position holds Build's position despite its name; in the example it is 104.
            index0Position = currentOffset;
            currentOffset += 2;
            // Writes Build through the ushort helper at its aligned position, so in the example
            // bytes 104 and 105 are used.
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, index2Value, index0Position);
            // Byte 8 of the vtable is the slot for the third field, Build. It stores the position
            // relative to the table start: 104 - 100 = 4.
            spanWriter.WriteUShort(vtSpan, (ushort)(index0Position - tableStart), 8);
            // Field 1
            var index1Position = tableStart;
            // Alignment to 1 always adds 0, so Minor follows Build directly, at 106 in the
            // example.
            currentOffset += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            index1Position = currentOffset;
            currentOffset += 1;
            // Writes Minor as one byte through the byte helper.
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, index1Value, index1Position);
            // Vtable byte 6 is the second field's slot; in the example it stores 106 - 100 = 6.
            spanWriter.WriteUShort(vtSpan, (ushort)(index1Position - tableStart), 6);
            // Field 0
            var index2Position = tableStart;
            // Again adds nothing; Major goes to 107 in the example.
            currentOffset += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currentOffset, 1);
            index2Position = currentOffset;
            currentOffset += 1;
            // index2Position holds Major's position, and index0Value is Major; both go to the byte
            // helper.
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, index0Value, index2Position);
            // Vtable byte 4 is the first field's slot; in the example it stores 107 - 100 = 7.
            spanWriter.WriteUShort(vtSpan, (ushort)(index2Position - tableStart), 4);


            // This is the table's own length, including the 4-byte vtable offset; in the example
            // it is 108 - 100 = 8.
            var vtableLength = currentOffset - tableStart;
            // Moves context.Offset back by the reserved bytes that were not used (here 9 - 8 = 1),
            // so the next allocation can use them.
            context.Offset -= ((vtEnd - 1) - vtableLength);

            
            // write the vtable
            spanWriter.WriteUShort(vtSpan, (ushort)vtEnd, 0);
            // With the slot written just above, the header now holds the vtable size (10) and the
            // table length (8, in the example) ahead of the three field slots.
            spanWriter.WriteUShort(vtSpan, (ushort)vtableLength, 2);
            // Copies the finished 10-byte vtable into span and returns the absolute position where
            // it sits.
            int vtableAbsoluteLocation = context.FinishVTable(span, vtSpan.Slice(0, vtEnd));
            // Writes the signed distance from the vtable to the table at tableStart. A reader
            // subtracts this value from the table start to reach the vtable, so the value is
            // negative when the vtable lies after the table.
            spanWriter.WriteInt(span, tableStart - vtableAbsoluteLocation, tableStart);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_2cb276cae80a4c3b834250c4bd37dc82_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // offset points at an unsigned offset, not at the table. Example: if offset is 8 and
            // the value stored there is 92, the reader is built for the table at 100.
            return new tableReader_2cb276cae80a4c3b834250c4bd37dc82_Lazy<TInputBuffer>(buffer, offset + global::FlatSharp.Internal.InputBufferExtensions.ReadUOffset<TInputBuffer>(buffer, offset), remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_2cb276cae80a4c3b834250c4bd37dc82_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // Same offset rule as Parse_Lazy, but the result caches each field after its first
            // read.
            return new tableReader_2cb276cae80a4c3b834250c4bd37dc82_Progressive<TInputBuffer>(buffer, offset + global::FlatSharp.Internal.InputBufferExtensions.ReadUOffset<TInputBuffer>(buffer, offset), remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_2cb276cae80a4c3b834250c4bd37dc82_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // Same offset rule; the returned object reads every field in its constructor and does
            // not keep the buffer.
            return new tableReader_2cb276cae80a4c3b834250c4bd37dc82_Greedy<TInputBuffer>(buffer, offset + global::FlatSharp.Internal.InputBufferExtensions.ReadUOffset<TInputBuffer>(buffer, offset), remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_2cb276cae80a4c3b834250c4bd37dc82_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // Same offset rule; the returned object reads every field eagerly and lets the
            // properties be set afterwards.
            return new tableReader_2cb276cae80a4c3b834250c4bd37dc82_GreedyMutable<TInputBuffer>(buffer, offset + global::FlatSharp.Internal.InputBufferExtensions.ReadUOffset<TInputBuffer>(buffer, offset), remainingDepth);
        }

        /// <summary>
        /// Keeps the buffer, table offset, depth and parsed vtable, and goes back to the buffer on
        /// every property read, so nothing is cached per field.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Lazy VersionInfo")]
        internal sealed class tableReader_2cb276cae80a4c3b834250c4bd37dc82_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.VersionInfo, IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_2cb276cae80a4c3b834250c4bd37dc82_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // The buffer is kept for the object's whole life because every getter reads from
                // it.
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                // Parses the vtable for the table at offset once and stores it, so each getter
                // only looks up its field's slot.
                global::FlatSharp.Internal.VTable4.Create(buffer, offset, out this.__vtable);
                // Called last, once buffer, offset, depth and vtable are all set.
                OnFlatSharpDeserialized(__CtorContext);
            }

            global::System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.VersionInfo);
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Returns the buffer this object reads from; the Greedy readers return null because
            /// they do not keep it.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => this.__buffer;
            /// <summary>
            /// Reported true here, where the buffer is kept and every setter calls
            /// FSThrow.NotMutable. The Greedy readers, which keep no buffer, report false.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            public override global::System.Byte Major
            {
                get
                {
                    // Parses Major from the buffer again on every call; nothing is stored in the
                    // object.
                    return ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                }

                set
                {
                    // Setters call FSThrow.NotMutable instead of storing anything.
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override global::System.Byte Minor
            {
                get
                {
                    return ReadIndex1Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override global::System.UInt16 Build
            {
                get
                {
                    return ReadIndex2Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int offsetOfValueRef, valueOffset;
                // Looks up field 0's offset within the table from the vtable. A result of 0 means
                // the field is not present in the table.
                offsetOfValueRef = vtable.OffsetOf(buffer, 0);
                // A missing field reads as the type's default, 0.
                if (offsetOfValueRef == 0) { return default; }
                // The vtable entry is relative to the table start. Example: a table at 100 with
                // entry 7 puts Major at 107.
                valueOffset = offset + offsetOfValueRef;

                // Parses one byte at the computed position, passing the remaining depth along.
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, valueOffset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int offsetOfValueRef, valueOffset;
                // Slot 1 is Minor; as for Major, 0 means absent and yields 0.
                offsetOfValueRef = vtable.OffsetOf(buffer, 1);
                if (offsetOfValueRef == 0) { return default; }
                valueOffset = offset + offsetOfValueRef;

                // Minor is parsed with the same byte helper as Major.
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, valueOffset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt16 ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int offsetOfValueRef, valueOffset;
                // Slot 2 is Build, the only 16-bit field.
                offsetOfValueRef = vtable.OffsetOf(buffer, 2);
                if (offsetOfValueRef == 0) { return default; }
                valueOffset = offset + offsetOfValueRef;

                // Build is parsed with the ushort helper, the one Serialize used to write it.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, valueOffset, remainingDepth);
            }

            /// <summary>
            /// Kept so each getter can go back to the buffer; assigned only in the constructor.
            /// </summary>
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            /// <summary>
            /// The vtable parsed once in the constructor and used by every ReadIndex call.
            /// </summary>
            private global::FlatSharp.Internal.VTable4 __vtable;
            
            /// <summary>
            /// One context per closed generic type, shared by all its instances. It is passed to
            /// the base constructor and returned as DeserializationContext.
            /// </summary>
            static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new (global::FlatSharp.FlatBufferDeserializationOption.Lazy);
            
        }

        /// <summary>
        /// Keeps the buffer like the Lazy reader, but stores each field the first time it is read
        /// and returns that copy on later reads.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Progressive VersionInfo")]
        internal sealed class tableReader_2cb276cae80a4c3b834250c4bd37dc82_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.VersionInfo, IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_2cb276cae80a4c3b834250c4bd37dc82_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                // The vtable is parsed once here; each field's first read uses it.
                global::FlatSharp.Internal.VTable4.Create(buffer, offset, out this.__vtable);
                // Called after the state the getters need is set, while no field value has been
                // read yet.
                OnFlatSharpDeserialized(__CtorContext);
            }

            global::System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.VersionInfo);
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => this.__buffer;
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            public override global::System.Byte Major
            {
                get
                {
                    // Check if the value is computed and computed it if not.
                    if ((__mask0 & (1 << 0)) == 0)
                    {
                        // Runs only while bit 0 of __mask0 is clear, that is, on Major's first
                        // read.
                        __index0Value = ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth);
                        // Sets bit 0 after storing the value, so later reads skip the buffer.
                        // Example: mask 0 becomes 1; a later first read of Build makes it 1 | 4 =
                        // 5.
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (1 << 0));
                    }

                    // Returns the stored copy, which is valid because the bit is now set.
                    return __index0Value;
                }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override global::System.Byte Minor
            {
                get
                {
                    // Check if the value is computed and computed it if not.
                    if ((__mask0 & (1 << 1)) == 0)
                    {
                        // Bit 1 tracks Minor; the buffer is read only while it is clear.
                        __index1Value = ReadIndex1Value(__buffer, __offset, __vtable, __remainingDepth);
                        // Marks Minor as stored so the buffer is not read again for it.
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (1 << 1));
                    }

                    return __index1Value;
                }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override global::System.UInt16 Build
            {
                get
                {
                    // Check if the value is computed and computed it if not.
                    if ((__mask0 & (1 << 2)) == 0)
                    {
                        // Bit 2 tracks Build, the 16-bit field.
                        __index2Value = ReadIndex2Value(__buffer, __offset, __vtable, __remainingDepth);
                        // After this, all three fields can be stored in the one mask byte, which
                        // has room for eight flags.
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (1 << 2));
                    }

                    return __index2Value;
                }

                set
                {
                    // Progressive readers refuse writes just as Lazy ones do.
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int offsetOfValueRef, valueOffset;
                offsetOfValueRef = vtable.OffsetOf(buffer, 0);
                if (offsetOfValueRef == 0) { return default; }
                valueOffset = offset + offsetOfValueRef;

                // Same byte parse as the Lazy reader's, used once per field here because of the
                // mask.
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, valueOffset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int offsetOfValueRef, valueOffset;
                offsetOfValueRef = vtable.OffsetOf(buffer, 1);
                if (offsetOfValueRef == 0) { return default; }
                valueOffset = offset + offsetOfValueRef;

                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, valueOffset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt16 ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int offsetOfValueRef, valueOffset;
                offsetOfValueRef = vtable.OffsetOf(buffer, 2);
                if (offsetOfValueRef == 0) { return default; }
                valueOffset = offset + offsetOfValueRef;

                // Build's ushort parse, reached at most once per instance through the getter's
                // mask check.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, valueOffset, remainingDepth);
            }

            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private global::FlatSharp.Internal.VTable4 __vtable;

            /// <summary>
            /// Bits 0, 1 and 2 stand for Major, Minor and Build; a clear bit means the matching
            /// __index field has not been filled yet.
            /// </summary>
            private byte __mask0;  // Used as bitmask to track which fields are computed.

            /// <summary>
            /// Holds Major's value only once bit 0 is set; before that it is 0 whatever the buffer
            /// says.
            /// </summary>
            private byte __index0Value;
            private byte __index1Value;
            /// <summary>
            /// Holds Build's value once bit 2 is set.
            /// </summary>
            private ushort __index2Value;

            /// <summary>
            /// Passed to the base constructor and reported as the DeserializationContext, marked
            /// with the Progressive option.
            /// </summary>
            static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new (global::FlatSharp.FlatBufferDeserializationOption.Progressive);
            
        }

        /// <summary>
        /// Reads all three fields in its constructor and keeps only their values, so the buffer is
        /// no longer needed once construction ends.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Greedy VersionInfo")]
        internal sealed class tableReader_2cb276cae80a4c3b834250c4bd37dc82_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.VersionInfo, IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_2cb276cae80a4c3b834250c4bd37dc82_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // The vtable is a local here because no field is read after the constructor.
                global::FlatSharp.Internal.VTable4.Create(buffer, offset, out var vtable);
                __index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                __index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                // All three reads finish before the deserialization hook below is called.
                __index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                // Called once all field values are stored.
                OnFlatSharpDeserialized(__CtorContext);
            }

            global::System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.VersionInfo);
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Null because this reader does not keep the buffer it was built from.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            /// <summary>
            /// False for this reader, which keeps no buffer; the Lazy and Progressive readers
            /// report true.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            public override global::System.Byte Major
            {
                get
                {
                    // Returns the value read during construction; later changes to the buffer are
                    // not seen.
                    return __index0Value;
                }

                set
                {
                    // Greedy objects are read-only like the Lazy and Progressive ones.
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override global::System.Byte Minor
            {
                get
                {
                    return __index1Value;
                }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override global::System.UInt16 Build
            {
                get
                {
                    return __index2Value;
                }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int offsetOfValueRef, valueOffset;
                // A missing slot gives 0, the same result as in the other readers.
                offsetOfValueRef = vtable.OffsetOf(buffer, 0);
                if (offsetOfValueRef == 0) { return default; }
                valueOffset = offset + offsetOfValueRef;

                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, valueOffset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int offsetOfValueRef, valueOffset;
                offsetOfValueRef = vtable.OffsetOf(buffer, 1);
                if (offsetOfValueRef == 0) { return default; }
                valueOffset = offset + offsetOfValueRef;

                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, valueOffset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt16 ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int offsetOfValueRef, valueOffset;
                // Build's slot; its value is parsed with the ushort helper.
                offsetOfValueRef = vtable.OffsetOf(buffer, 2);
                if (offsetOfValueRef == 0) { return default; }
                valueOffset = offset + offsetOfValueRef;

                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, valueOffset, remainingDepth);
            }

            /// <summary>
            /// Readonly fields, assigned only in the constructor, which matches the setters
            /// refusing writes.
            /// </summary>
            private readonly byte __index0Value;
            private readonly byte __index1Value;
            private readonly ushort __index2Value;

            static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new (global::FlatSharp.FlatBufferDeserializationOption.Greedy);
            
        }

        /// <summary>
        /// Reads every field in its constructor like the Greedy reader, but its setters store new
        /// values into the object.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("GreedyMutable VersionInfo")]
        internal sealed class tableReader_2cb276cae80a4c3b834250c4bd37dc82_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.VersionInfo, IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_2cb276cae80a4c3b834250c4bd37dc82_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // The vtable is needed only during construction, as in the Greedy reader.
                global::FlatSharp.Internal.VTable4.Create(buffer, offset, out var vtable);
                __index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                __index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                __index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                // Called after the three values are read; later sets do not call it again.
                OnFlatSharpDeserialized(__CtorContext);
            }

            global::System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.VersionInfo);
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Null because the buffer is not kept, so setters cannot affect it.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            /// <summary>
            /// False, as for the Greedy reader: the object keeps no buffer to copy from.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            public override global::System.Byte Major
            {
                get
                {
                    return __index0Value;
                }

                set
                {
                    // Changes only this object's field; the buffer it was read from is not
                    // touched.
                    __index0Value = value;
                }
            }
            public override global::System.Byte Minor
            {
                get
                {
                    return __index1Value;
                }

                set
                {
                    // Stores Minor directly; no mask or buffer is involved.
                    __index1Value = value;
                }
            }
            public override global::System.UInt16 Build
            {
                get
                {
                    return __index2Value;
                }

                set
                {
                    // Build keeps its full 16-bit range; no narrowing happens here.
                    __index2Value = value;
                }
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int offsetOfValueRef, valueOffset;
                offsetOfValueRef = vtable.OffsetOf(buffer, 0);
                if (offsetOfValueRef == 0) { return default; }
                valueOffset = offset + offsetOfValueRef;

                // The byte parse used by all four readers for Major.
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, valueOffset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Byte ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int offsetOfValueRef, valueOffset;
                offsetOfValueRef = vtable.OffsetOf(buffer, 1);
                if (offsetOfValueRef == 0) { return default; }
                valueOffset = offset + offsetOfValueRef;

                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, valueOffset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.UInt16 ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int offsetOfValueRef, valueOffset;
                offsetOfValueRef = vtable.OffsetOf(buffer, 2);
                if (offsetOfValueRef == 0) { return default; }
                valueOffset = offset + offsetOfValueRef;

                // The ushort parse used by all four readers for Build.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, valueOffset, remainingDepth);
            }

            /// <summary>
            /// Not readonly, unlike the Greedy reader's fields, because the setters assign them.
            /// </summary>
            private byte __index0Value;
            private byte __index1Value;
            private ushort __index2Value;

            /// <summary>
            /// Marked GreedyMutable and returned as this reader's DeserializationContext.
            /// </summary>
            static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new (global::FlatSharp.FlatBufferDeserializationOption.GreedyMutable);
            
        }

        /// <summary>
        /// One TableFieldContext per VersionInfo field, each with its fully qualified name, marked
        /// as not deprecated and as having no sorted vector.
        /// </summary>
        static class tableMetadata_d5e61632eb28473f95b268f4888c7e32
        {
            public static readonly global::FlatSharp.Internal.TableFieldContext Major  = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.VersionInfo.Major", isDeprecated: false, hasSortedVector: false);
            public static readonly global::FlatSharp.Internal.TableFieldContext Minor  = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.VersionInfo.Minor", isDeprecated: false, hasSortedVector: false);
            /// <summary>
            /// Build's entry is shaped like those for Major and Minor; only the name differs.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext Build = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.VersionInfo.Build", isDeprecated: false, hasSortedVector: false);
        }
    }
}
