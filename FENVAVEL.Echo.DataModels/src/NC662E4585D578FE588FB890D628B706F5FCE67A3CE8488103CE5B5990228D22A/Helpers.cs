/*
 * Reads and writes the fixed-size StringFixed32 struct as 32 consecutive bytes in a flat buffer.
 * Serialize cuts a 32-byte window at the given offset. It zero-fills that window for a null value;
 * otherwise it hands elements 0 through 31 of value.Buffer to the byte-level Helpers.Serialize at
 * positions 0 through 31, and GetMaxSize reports that same width. The four Parse_ factories each
 * return a StringFixed32 subclass that reads byte i from offset + i through the byte-level
 * Helpers.Parse. Lazy reads on every get, Progressive reads each byte once and caches it behind
 * four bitmasks, Greedy copies all 32 bytes in its constructor, and GreedyMutable copies them the
 * same way but lets setters replace them. Every reader passes its own static deserialization
 * context to the base constructor, and passes it again to OnFlatSharpDeserialized once its fields
 * are set.
 */
namespace FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A
{
    using FlatSharp;
    using FlatSharp.Internal;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Static entry points for StringFixed32: a size query, a writer, one factory per
    /// deserialization mode, and the four reader classes those factories build. The class itself
    /// holds no fields. The only shared state is each reader class's static __CtorContext, which
    /// exists once per closed generic type, so Lazy readers over two different TInputBuffer types
    /// hold two separate context objects.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Returns the fixed byte count of the struct and ignores its argument, so a caller can
        /// reserve room before calling Serialize without inspecting the value. A null value gets
        /// the same 32, which agrees with Serialize zero-filling the whole slot for null.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.StringFixed32 value)
        {
            // Must stay equal to the length passed to Slice in Serialize and to the highest read
            // offset plus one (offset + 31, plus one, is 32). If these drifted apart, a caller
            // would reserve a slot that does not match the bytes actually written or read.
            return 32;
        }

        /// <summary>
        /// Writes one StringFixed32 into span starting at offset. It cuts a 32-byte window, zeroes
        /// it and stops if value is null, and otherwise makes 32 calls to the Helpers.Serialize in
        /// the NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B namespace. Each
        /// call receives element i and position i. spanWriter is forwarded unchanged to every one
        /// of those calls, and this method adds no checks of its own besides the null test.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, System.Span<byte> span, FENVAVEL.Echo.DataModels.StringFixed32 value, int offset) where TSpanWriter : ISpanWriter
        {
            // The window is taken before the null check, so a span too short to hold 32 bytes past
            // offset makes Slice throw ArgumentOutOfRangeException even for a null value. Example:
            // for a span of length 60, offset 28 fits exactly and covers positions 28 to 59, while
            // offset 40 would need positions 40 to 71 and throws.
            System.Span<byte> structSpan = span.Slice(offset, 32);
            // Null is accepted and yields an all-zero slot rather than an exception, so the output
            // for an absent value is a fixed 32 bytes.
            if (value is null)
            {
                // Nothing else in this method writes the slot when value is null. Without this
                // clear, the 32 positions would keep whatever bytes span already held there, and a
                // reader would later parse those leftovers as the struct.
                structSpan.Clear();
                // Returning here skips all 32 value.Buffer accesses below, which would otherwise
                // dereference the null value.
                return;
            }
            // Positions are relative to structSpan, not to span: with offset 40, position 0 lands
            // on span[40] and position 31 on span[71]. Element 0 goes to position 0, so the byte
            // order in the buffer is the element order, the same order the readers rebuild by
            // reading at offset + i.
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[0], 0);
            // Element 1 goes to position 1. The pattern is strictly element i to position i, with
            // no reordering or padding between bytes.
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[1], 1);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[2], 2);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[3], 3);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[4], 4);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[5], 5);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[6], 6);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[7], 7);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[8], 8);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[9], 9);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[10], 10);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[11], 11);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[12], 12);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[13], 13);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[14], 14);
            // Element 15 ends the first half of the slot; with offset 40 it lands on span[55]. The
            // calls are written out one per index rather than looped. Changing the width therefore
            // means editing this list, GetMaxSize, the Slice length and the read helpers of all
            // four reader classes together.
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[15], 15);
            // Element 16 starts the second half of the slot, at span[offset + 16]. In the
            // Progressive reader, the same byte is the first one tracked by __mask2.
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[16], 16);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[17], 17);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[18], 18);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[19], 19);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[20], 20);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[21], 21);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[22], 22);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[23], 23);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[24], 24);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[25], 25);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[26], 26);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[27], 27);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[28], 28);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[29], 29);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[30], 30);
            // Last of the 32 calls; position 31 is the final byte of the window, so nothing beyond
            // offset + 31 is touched. value.Buffer is indexed once per call in ascending order. If
            // an index fails partway through, the positions before it have already been handed to
            // the writer and the slot is left partly filled.
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, structSpan, value.Buffer[31], 31);
        }

        /// <summary>
        /// Lazy factory. The reader it returns keeps buffer, offset and remainingDepth and makes no
        /// reads of its own during construction. Any problem with the bytes at offset therefore
        /// shows up at the first property get, not here.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // The reader takes ownership of nothing; it only copies the buffer reference, so the
            // buffer must stay usable for as long as this object is read.
            return new structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_Lazy<TInputBuffer>(buffer, offset, remainingDepth);
        }

        /// <summary>
        /// Progressive factory. The reader it returns also reads nothing up front, but it keeps
        /// each byte after the first get of that byte. Each of the 32 positions therefore costs at
        /// most one Helpers.Parse call over the object's lifetime.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_Progressive<TInputBuffer>(buffer, offset, remainingDepth);
        }

        /// <summary>
        /// Greedy factory. The reader it returns copies all 32 bytes inside its constructor, so any
        /// read failure happens during this call. Afterwards the object holds no reference to
        /// buffer.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_Greedy<TInputBuffer>(buffer, offset, remainingDepth);
        }

        /// <summary>
        /// GreedyMutable factory. It makes the same up-front copy as Parse_Greedy, but the
        /// resulting object accepts writes through its byte properties. Those writes change only
        /// its own fields and never buffer.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // Like the other factories, this passes remainingDepth through unchanged; none of the
            // readers here decrements it.
            return new structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_GreedyMutable<TInputBuffer>(buffer, offset, remainingDepth);
        }

        /// <summary>
        /// Reader that stores only where the struct sits and goes back to the buffer on every get.
        /// Nothing is cached, so reading the same byte twice makes two Helpers.Parse calls. The
        /// object stays tied to the buffer for its whole lifetime, and all 32 setters reject
        /// writes.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy StringFixed32")]
        internal sealed class structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_Lazy<TInputBuffer> : FENVAVEL.Echo.DataModels.StringFixed32, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Source buffer for every later get. It is kept for the object's lifetime and is also
            /// what InputBuffer returns.
            /// </summary>
            private TInputBuffer __buffer;
            /// <summary>
            /// Position of byte 0 of this struct inside __buffer. Byte i is read at __offset + i,
            /// so the struct occupies __offset through __offset + 31.
            /// </summary>
            private int __offset;
            /// <summary>
            /// Depth value captured at construction and passed unchanged into every Helpers.Parse
            /// call; this class neither decrements nor checks it.
            /// </summary>
            private short __remainingDepth;

            /// <summary>
            /// Stores the three arguments and then signals completion. SetsRequiredMembers tells
            /// the C# compiler that this constructor satisfies any required members of
            /// StringFixed32, so the factory can call new without an object initializer.
            /// </summary>
            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_Lazy(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                // The fields are assigned before OnFlatSharpDeserialized runs. Any byte property
                // read during that hook therefore already goes to the real buffer and offset
                // rather than to default field values.
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                // Passes the same static Lazy context that went to the base constructor, so the
                // hook and the DeserializationContext property report the same mode.
                OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports the schema type StringFixed32 rather than this reader class, so code
            /// inspecting the object through IFlatBufferDeserializedObject sees one type whichever
            /// of the four modes produced it.
            /// </summary>
            Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.StringFixed32);
            /// <summary>
            /// Returns the static context built with FlatBufferDeserializationOption.Lazy. All Lazy
            /// readers over the same TInputBuffer return this one instance.
            /// </summary>
            FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Exposes the buffer this object still reads from; it is the same reference held in
            /// __buffer.
            /// </summary>
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => __buffer;
            /// <summary>
            /// True goes with the non-null InputBuffer: the struct's bytes remain at __offset, and
            /// this reader never writes to them. The library may therefore copy those 32 bytes
            /// directly instead of rebuilding them from the properties.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            /// <summary>
            /// Byte 0 of the struct. StringFixed32 declares 32 overridable byte properties, and
            /// each reader class supplies its own storage strategy for them.
            /// </summary>
            protected override byte __flatsharp__Buffer_0
            {
                // Calls ReadIndex0Value with the stored fields on every get, so two gets of byte 0
                // make two Helpers.Parse calls on the buffer.
                get { return ReadIndex0Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                // Writes are refused through FSThrow.NotMutable and the value is never stored, so
                // a Lazy object cannot be changed after parsing.
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_1
            {
                // Byte 1 reads from __offset + 1; with __offset 100, that is buffer position 101.
                get { return ReadIndex1Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_2
            {
                get { return ReadIndex2Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_3
            {
                get { return ReadIndex3Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_4
            {
                get { return ReadIndex4Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_5
            {
                get { return ReadIndex5Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_6
            {
                get { return ReadIndex6Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_7
            {
                get { return ReadIndex7Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_8
            {
                get { return ReadIndex8Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_9
            {
                get { return ReadIndex9Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_10
            {
                // Byte 10 reads from __offset + 10; with __offset 100, that is position 110. Each
                // getter recomputes its position from __offset, so nothing here depends on earlier
                // getters having run.
                get { return ReadIndex10Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_11
            {
                // Byte 11 follows the same path: ReadIndex11Value adds 11 to __offset before
                // Helpers.Parse, giving 111 when __offset is 100.
                get { return ReadIndex11Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_12
            {
                get { return ReadIndex12Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_13
            {
                get { return ReadIndex13Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_14
            {
                get { return ReadIndex14Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_15
            {
                get { return ReadIndex15Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_16
            {
                get { return ReadIndex16Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_17
            {
                get { return ReadIndex17Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_18
            {
                get { return ReadIndex18Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_19
            {
                get { return ReadIndex19Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_20
            {
                get { return ReadIndex20Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_21
            {
                // Byte 21 is read at __offset + 21. Getters can be called in any order and any
                // number of times, since a Lazy reader keeps no record of which bytes were read.
                get { return ReadIndex21Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_22
            {
                get { return ReadIndex22Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_23
            {
                get { return ReadIndex23Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_24
            {
                // Byte 24 is read at __offset + 24; with __offset 0, position 24.
                get { return ReadIndex24Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_25
            {
                get { return ReadIndex25Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_26
            {
                get { return ReadIndex26Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_27
            {
                get { return ReadIndex27Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_28
            {
                get { return ReadIndex28Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_29
            {
                get { return ReadIndex29Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_30
            {
                get { return ReadIndex30Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_31
            {
                // Last byte of the struct. With __offset 100 this reads position 131, the highest
                // position any getter asks Helpers.Parse for.
                get { return ReadIndex31Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Maps byte index 0 to a buffer position and delegates the actual read to the
            /// Helpers.Parse in the
            /// NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B namespace, passing
            /// remainingDepth through. The ReadIndex methods differ only in the constant added to
            /// offset.
            /// </summary>
            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // Index 0 reads at offset itself, with nothing added.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // The bytes are packed back to back with no padding, so byte 1 sits at offset + 1,
                // and in general byte i sits at offset + i.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 1, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 2, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 3, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 4, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 5, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 6, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // offset + 7 is int arithmetic. Under the default unchecked context, an offset
                // within 31 of int.MaxValue wraps negative here instead of raising an error.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 7, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 8, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 9, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // offset + 10; the read helpers hold no state, so calling them repeatedly with the
                // same arguments yields a read of the same position each time.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 10, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 11, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 12, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 13, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 14, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 15, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 16, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 17, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 18, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 19, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // offset + 20 gives the position of byte 20; with offset 64, position 84.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 20, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 21, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 22, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 23, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 24, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 25, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 26, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 27, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 28, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 29, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 30, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // The highest index, offset + 31, which agrees with the 32 returned by GetMaxSize.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 31, remainingDepth);
            }

            /// <summary>
            /// One Lazy-mode context per closed generic type, created by the type initializer.
            /// Static initializers complete before any instance constructor runs, so it is ready
            /// when passed to base(__CtorContext).
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Lazy);
        }

        /// <summary>
        /// Reader that reads each byte from the buffer at most once. The first get of byte i calls
        /// Helpers.Parse, stores the result and marks it in a mask; later gets return the stored
        /// copy. Like the Lazy reader, it keeps the buffer reference for its lifetime and its
        /// setters reject writes.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive StringFixed32")]
        internal sealed class structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_Progressive<TInputBuffer> : FENVAVEL.Echo.DataModels.StringFixed32, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Buffer reference, kept so bytes not yet requested can still be read later; also what
            /// InputBuffer returns.
            /// </summary>
            private TInputBuffer __buffer;
            /// <summary>
            /// Start of the struct in __buffer. It never changes after construction, which is what
            /// lets a cached byte stand in for a repeated read.
            /// </summary>
            private int __offset;
            /// <summary>
            /// Depth value forwarded to Helpers.Parse on each first read; never changed here.
            /// </summary>
            private short __remainingDepth;
            /// <summary>
            /// Flags for bytes 0 through 7: bit 1 &lt;&lt; i set means __index{i}Value already
            /// holds byte i. The field starts at zero, so no byte counts as read after
            /// construction.
            /// </summary>
            private byte __mask0;
            /// <summary>
            /// Cache slot for byte 0. It is meaningful only once bit 1 of __mask0 is set; before
            /// that, it holds the default 0.
            /// </summary>
            private byte __index0Value;
            private byte __index1Value;
            private byte __index2Value;
            private byte __index3Value;
            private byte __index4Value;
            private byte __index5Value;
            private byte __index6Value;
            private byte __index7Value;
            /// <summary>
            /// Flags for bytes 8 through 15; byte i uses bit 1 &lt;&lt; (i - 8). Example: byte 13
            /// uses bit 1 &lt;&lt; 5, which is 32.
            /// </summary>
            private byte __mask1;
            private byte __index8Value;
            private byte __index9Value;
            private byte __index10Value;
            private byte __index11Value;
            private byte __index12Value;
            private byte __index13Value;
            private byte __index14Value;
            private byte __index15Value;
            /// <summary>
            /// Flags for bytes 16 through 23; byte 20 uses bit 1 &lt;&lt; 4, which is 16.
            /// </summary>
            private byte __mask2;
            private byte __index16Value;
            private byte __index17Value;
            private byte __index18Value;
            private byte __index19Value;
            private byte __index20Value;
            private byte __index21Value;
            private byte __index22Value;
            private byte __index23Value;
            /// <summary>
            /// Flags for bytes 24 through 31; byte 31 uses bit 1 &lt;&lt; 7, which is 128. Four
            /// masks of eight bits each give exactly one flag per byte of the struct.
            /// </summary>
            private byte __mask3;
            private byte __index24Value;
            private byte __index25Value;
            private byte __index26Value;
            private byte __index27Value;
            private byte __index28Value;
            private byte __index29Value;
            private byte __index30Value;
            private byte __index31Value;

            /// <summary>
            /// Stores buffer, position and depth only. All four masks start at zero, so every byte
            /// is still unread when OnFlatSharpDeserialized runs.
            /// </summary>
            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_Progressive(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                // Called after the three fields are set, so a byte property read from the hook
                // would read and cache that byte through the normal getter path.
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.StringFixed32);
            FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Still returns the live buffer, because bytes not yet requested have to be read from
            /// it.
            /// </summary>
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => __buffer;
            /// <summary>
            /// True because every byte, cached or not, comes from __offset in InputBuffer, and this
            /// reader never writes anything back, so that region still holds the struct's bytes.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            protected override byte __flatsharp__Buffer_0
            {
                get
                {
                    // Fill step for byte 0. If bit 1 of __mask0 is clear, the byte is read once,
                    // stored in __index0Value, and then CombineMask sets the bit. The flag, not
                    // the value, decides caching, so a byte that reads as 0 is still cached and
                    // not read again.
                    if ((__mask0 & (byte)1) == 0) { __index0Value = ReadIndex0Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 1); }
                    // Returns the stored copy on every call, including the first one, after the
                    // fill above.
                    return __index0Value;
                }
                // Setters refuse writes, so the cache cannot be changed through this object and
                // stays equal to what was read.
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_1
            {
                get
                {
                    // Byte 1 uses bit 2 of __mask0. The bits double per index (1, 2, 4 through
                    // 128), giving each byte in the group its own flag.
                    if ((__mask0 & (byte)2) == 0) { __index1Value = ReadIndex1Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 2); }
                    return __index1Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_2
            {
                get
                {
                    if ((__mask0 & (byte)4) == 0) { __index2Value = ReadIndex2Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 4); }
                    return __index2Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_3
            {
                get
                {
                    // Byte 3 uses bit 8. Reading bytes 0 and 3 only leaves __mask0 at 1 + 8 = 9,
                    // and bytes 1 and 2 are still read from the buffer on their first get.
                    if ((__mask0 & (byte)8) == 0) { __index3Value = ReadIndex3Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 8); }
                    return __index3Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_4
            {
                get
                {
                    if ((__mask0 & (byte)16) == 0) { __index4Value = ReadIndex4Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 16); }
                    return __index4Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_5
            {
                get
                {
                    if ((__mask0 & (byte)32) == 0) { __index5Value = ReadIndex5Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 32); }
                    return __index5Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_6
            {
                get
                {
                    if ((__mask0 & (byte)64) == 0) { __index6Value = ReadIndex6Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 64); }
                    return __index6Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_7
            {
                get
                {
                    // Byte 7 takes the top bit, 128, which fills __mask0. Byte 8 therefore moves
                    // on to __mask1 rather than using a bit the byte does not have.
                    if ((__mask0 & (byte)128) == 0) { __index7Value = ReadIndex7Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 128); }
                    return __index7Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_8
            {
                get
                {
                    // First byte of the second group, using bit 1 of __mask1. The mask number is i
                    // / 8 and the bit is 1 << (i % 8); for i = 8, that gives mask 1, bit 1.
                    if ((__mask1 & (byte)1) == 0) { __index8Value = ReadIndex8Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 1); }
                    return __index8Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_9
            {
                get
                {
                    if ((__mask1 & (byte)2) == 0) { __index9Value = ReadIndex9Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 2); }
                    return __index9Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_10
            {
                get
                {
                    if ((__mask1 & (byte)4) == 0) { __index10Value = ReadIndex10Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 4); }
                    return __index10Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_11
            {
                get
                {
                    if ((__mask1 & (byte)8) == 0) { __index11Value = ReadIndex11Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 8); }
                    return __index11Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_12
            {
                get
                {
                    if ((__mask1 & (byte)16) == 0) { __index12Value = ReadIndex12Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 16); }
                    return __index12Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_13
            {
                get
                {
                    // Byte 13: 13 / 8 = 1 selects __mask1, and 13 % 8 = 5 gives bit 32, which is
                    // the test made here.
                    if ((__mask1 & (byte)32) == 0) { __index13Value = ReadIndex13Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 32); }
                    return __index13Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_14
            {
                get
                {
                    if ((__mask1 & (byte)64) == 0) { __index14Value = ReadIndex14Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 64); }
                    return __index14Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_15
            {
                get
                {
                    if ((__mask1 & (byte)128) == 0) { __index15Value = ReadIndex15Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 128); }
                    return __index15Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_16
            {
                get
                {
                    // Byte 16 opens __mask2 at bit 1. Reading bytes 16 and 17 leaves __mask2 at 3,
                    // while the other three masks keep their own states.
                    if ((__mask2 & (byte)1) == 0) { __index16Value = ReadIndex16Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 1); }
                    return __index16Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_17
            {
                get
                {
                    if ((__mask2 & (byte)2) == 0) { __index17Value = ReadIndex17Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 2); }
                    return __index17Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_18
            {
                get
                {
                    if ((__mask2 & (byte)4) == 0) { __index18Value = ReadIndex18Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 4); }
                    return __index18Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_19
            {
                get
                {
                    // Byte 19 uses bit 8 of __mask2, because 19 % 8 = 3 and 1 << 3 = 8.
                    if ((__mask2 & (byte)8) == 0) { __index19Value = ReadIndex19Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 8); }
                    return __index19Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_20
            {
                get
                {
                    if ((__mask2 & (byte)16) == 0) { __index20Value = ReadIndex20Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 16); }
                    return __index20Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_21
            {
                get
                {
                    if ((__mask2 & (byte)32) == 0) { __index21Value = ReadIndex21Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 32); }
                    return __index21Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_22
            {
                get
                {
                    if ((__mask2 & (byte)64) == 0) { __index22Value = ReadIndex22Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 64); }
                    return __index22Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_23
            {
                get
                {
                    if ((__mask2 & (byte)128) == 0) { __index23Value = ReadIndex23Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 128); }
                    return __index23Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_24
            {
                get
                {
                    // Byte 24 opens the last mask, __mask3, at bit 1.
                    if ((__mask3 & (byte)1) == 0) { __index24Value = ReadIndex24Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 1); }
                    return __index24Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_25
            {
                get
                {
                    if ((__mask3 & (byte)2) == 0) { __index25Value = ReadIndex25Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 2); }
                    return __index25Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_26
            {
                get
                {
                    if ((__mask3 & (byte)4) == 0) { __index26Value = ReadIndex26Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 4); }
                    return __index26Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_27
            {
                get
                {
                    // Byte 27 uses bit 8 of __mask3, because 27 % 8 = 3. The same bit value
                    // appears in every group; only the mask field tells the groups apart.
                    if ((__mask3 & (byte)8) == 0) { __index27Value = ReadIndex27Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 8); }
                    return __index27Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_28
            {
                get
                {
                    if ((__mask3 & (byte)16) == 0) { __index28Value = ReadIndex28Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 16); }
                    return __index28Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_29
            {
                get
                {
                    if ((__mask3 & (byte)32) == 0) { __index29Value = ReadIndex29Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 32); }
                    return __index29Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_30
            {
                get
                {
                    if ((__mask3 & (byte)64) == 0) { __index30Value = ReadIndex30Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 64); }
                    return __index30Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_31
            {
                get
                {
                    // Byte 31 uses bit 128 of __mask3. Once all 32 bytes have been read, every
                    // mask equals 255 and no getter touches the buffer again.
                    if ((__mask3 & (byte)128) == 0) { __index31Value = ReadIndex31Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth); FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 128); }
                    return __index31Value;
                }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// The same position arithmetic as the Lazy reader: byte i is read at offset + i. The
            /// mask check in the getter only decides whether this method runs.
            /// </summary>
            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // offset + 1; called at most once per object, from the getter of byte 1.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 1, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 2, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 3, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 4, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 5, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 6, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 7, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 8, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 9, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 10, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 11, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 12, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 13, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 14, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 15, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 16, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 17, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 18, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 19, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 20, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 21, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 22, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 23, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 24, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 25, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 26, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 27, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 28, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 29, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 30, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // offset + 31 is the last byte, so the region this reader may read is offset
                // through offset + 31 inclusive.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 31, remainingDepth);
            }

            /// <summary>
            /// Progressive-mode context shared by all instances of this closed type; used for both
            /// the base constructor and DeserializationContext.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Progressive);
        }

        /// <summary>
        /// Reader that copies all 32 bytes into fields inside its constructor and keeps no buffer
        /// reference. Later gets are plain field reads, and the object no longer depends on the
        /// buffer once built. Its setters reject writes.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy StringFixed32")]
        internal sealed class structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_Greedy<TInputBuffer> : FENVAVEL.Echo.DataModels.StringFixed32, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Field i holds byte i as read at offset + i during construction. There are no mask
            /// fields, because every field is filled before the constructor returns.
            /// </summary>
            private byte __index0Value;
            private byte __index1Value;
            private byte __index2Value;
            private byte __index3Value;
            private byte __index4Value;
            private byte __index5Value;
            private byte __index6Value;
            private byte __index7Value;
            private byte __index8Value;
            private byte __index9Value;
            private byte __index10Value;
            private byte __index11Value;
            private byte __index12Value;
            private byte __index13Value;
            private byte __index14Value;
            private byte __index15Value;
            private byte __index16Value;
            private byte __index17Value;
            private byte __index18Value;
            private byte __index19Value;
            private byte __index20Value;
            private byte __index21Value;
            private byte __index22Value;
            private byte __index23Value;
            private byte __index24Value;
            private byte __index25Value;
            private byte __index26Value;
            private byte __index27Value;
            private byte __index28Value;
            private byte __index29Value;
            private byte __index30Value;
            private byte __index31Value;

            /// <summary>
            /// Reads the bytes in order, 0 through 31, before calling OnFlatSharpDeserialized.
            /// buffer, offset and remainingDepth are used only here and are not kept.
            /// </summary>
            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_Greedy(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                // If any of these reads throws, the exception leaves the constructor and no reader
                // reaches the caller. This differs from the Lazy and Progressive readers, where a
                // failure waits for a get.
                __index0Value = ReadIndex0Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index1Value = ReadIndex1Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index2Value = ReadIndex2Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index3Value = ReadIndex3Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index4Value = ReadIndex4Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index5Value = ReadIndex5Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index6Value = ReadIndex6Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index7Value = ReadIndex7Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index8Value = ReadIndex8Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index9Value = ReadIndex9Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index10Value = ReadIndex10Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index11Value = ReadIndex11Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index12Value = ReadIndex12Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index13Value = ReadIndex13Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index14Value = ReadIndex14Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                // Byte 15 is read at offset + 15, the same position the Progressive reader marks
                // with bit 128 of __mask1.
                __index15Value = ReadIndex15Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index16Value = ReadIndex16Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index17Value = ReadIndex17Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index18Value = ReadIndex18Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index19Value = ReadIndex19Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index20Value = ReadIndex20Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index21Value = ReadIndex21Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index22Value = ReadIndex22Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index23Value = ReadIndex23Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index24Value = ReadIndex24Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index25Value = ReadIndex25Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index26Value = ReadIndex26Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index27Value = ReadIndex27Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index28Value = ReadIndex28Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index29Value = ReadIndex29Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index30Value = ReadIndex30Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                // Last byte read; after this line, the object holds every value it will ever
                // return.
                __index31Value = ReadIndex31Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                // Called with every field already set, so the hook sees the final values.
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.StringFixed32);
            FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Null because the buffer was never stored, so the object has no source bytes to point
            /// at.
            /// </summary>
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            /// <summary>
            /// False goes with the null InputBuffer: with no buffer to copy from, the bytes have to
            /// be written out from the fields.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            protected override byte __flatsharp__Buffer_0
            {
                // A plain field read; there is no buffer access after construction.
                get { return __index0Value; }
                // The write is refused, so the values stay exactly as copied from the buffer.
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_1
            {
                // Byte 1 comes straight from the field filled in the constructor's second read.
                get { return __index1Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_2
            {
                get { return __index2Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_3
            {
                get { return __index3Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_4
            {
                get { return __index4Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_5
            {
                get { return __index5Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_6
            {
                get { return __index6Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_7
            {
                get { return __index7Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_8
            {
                get { return __index8Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_9
            {
                get { return __index9Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_10
            {
                get { return __index10Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_11
            {
                get { return __index11Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_12
            {
                get { return __index12Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_13
            {
                get { return __index13Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_14
            {
                get { return __index14Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_15
            {
                get { return __index15Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_16
            {
                get { return __index16Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_17
            {
                get { return __index17Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_18
            {
                get { return __index18Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_19
            {
                get { return __index19Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_20
            {
                get { return __index20Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_21
            {
                get { return __index21Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            /// <summary>
            /// Byte 22, filled in the constructor from offset + 22.
            /// </summary>
            protected override byte __flatsharp__Buffer_22
            {
                get { return __index22Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_23
            {
                get { return __index23Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_24
            {
                get { return __index24Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_25
            {
                get { return __index25Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_26
            {
                get { return __index26Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_27
            {
                get { return __index27Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_28
            {
                get { return __index28Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_29
            {
                get { return __index29Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_30
            {
                get { return __index30Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            protected override byte __flatsharp__Buffer_31
            {
                get { return __index31Value; }
                set { FlatSharp.Internal.FSThrow.NotMutable(); }
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // Read helper with the same body as in the other readers. Here the helpers run
                // only from the constructor, 32 calls per object.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 1, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 2, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 3, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 4, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 5, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 6, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 7, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 8, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // offset + 9; with offset 16, position 25.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 9, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 10, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 11, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 12, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 13, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 14, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 15, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 16, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 17, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 18, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 19, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 20, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 21, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 22, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 23, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 24, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 25, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 26, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 27, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 28, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 29, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 30, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // offset + 31; with offset 0, the constructor's reads cover positions 0 through
                // 31.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 31, remainingDepth);
            }

            /// <summary>
            /// Greedy-mode context, reported through DeserializationContext and passed to the base
            /// constructor.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);
        }

        /// <summary>
        /// Reader like the Greedy one: it copies all 32 bytes in the constructor and drops the
        /// buffer, but its setters overwrite the stored bytes. Changes stay in this object's
        /// fields; the source buffer is never written.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable StringFixed32")]
        internal sealed class structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_GreedyMutable<TInputBuffer> : FENVAVEL.Echo.DataModels.StringFixed32, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Field i starts as byte i read at offset + i and afterwards holds whatever a setter
            /// last stored.
            /// </summary>
            private byte __index0Value;
            private byte __index1Value;
            private byte __index2Value;
            private byte __index3Value;
            private byte __index4Value;
            private byte __index5Value;
            private byte __index6Value;
            private byte __index7Value;
            private byte __index8Value;
            private byte __index9Value;
            private byte __index10Value;
            private byte __index11Value;
            private byte __index12Value;
            private byte __index13Value;
            private byte __index14Value;
            private byte __index15Value;
            private byte __index16Value;
            private byte __index17Value;
            private byte __index18Value;
            private byte __index19Value;
            private byte __index20Value;
            private byte __index21Value;
            private byte __index22Value;
            private byte __index23Value;
            private byte __index24Value;
            private byte __index25Value;
            private byte __index26Value;
            private byte __index27Value;
            private byte __index28Value;
            private byte __index29Value;
            private byte __index30Value;
            private byte __index31Value;

            /// <summary>
            /// Fills all fields in order, 0 through 31, then calls OnFlatSharpDeserialized. No
            /// buffer, offset or depth is kept.
            /// </summary>
            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public structReader_a6ceddf3badd4cc3a3a26230d7f5f8d5_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                // First of 32 reads. A failure at any index aborts construction, and the fields
                // filled so far are lost along with the unfinished object.
                __index0Value = ReadIndex0Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index1Value = ReadIndex1Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index2Value = ReadIndex2Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index3Value = ReadIndex3Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index4Value = ReadIndex4Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index5Value = ReadIndex5Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index6Value = ReadIndex6Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index7Value = ReadIndex7Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index8Value = ReadIndex8Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index9Value = ReadIndex9Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index10Value = ReadIndex10Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index11Value = ReadIndex11Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index12Value = ReadIndex12Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index13Value = ReadIndex13Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index14Value = ReadIndex14Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index15Value = ReadIndex15Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index16Value = ReadIndex16Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index17Value = ReadIndex17Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index18Value = ReadIndex18Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index19Value = ReadIndex19Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index20Value = ReadIndex20Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index21Value = ReadIndex21Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index22Value = ReadIndex22Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index23Value = ReadIndex23Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index24Value = ReadIndex24Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index25Value = ReadIndex25Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index26Value = ReadIndex26Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index27Value = ReadIndex27Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index28Value = ReadIndex28Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index29Value = ReadIndex29Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index30Value = ReadIndex30Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                __index31Value = ReadIndex31Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                // Runs after the fields are filled and before any setter could be called on this
                // object, so the hook sees the buffer's bytes rather than edits.
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.StringFixed32);
            FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Null: after construction, the object has no tie to the source bytes.
            /// </summary>
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            /// <summary>
            /// False because after a setter runs the fields can differ from the source bytes, and
            /// there is no buffer to copy from in any case.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            protected override byte __flatsharp__Buffer_0
            {
                get { return __index0Value; }
                // Stores the new byte directly with no checks, so any value from 0 to 255 is
                // accepted and a later get returns it unchanged.
                set { __index0Value = value; }
            }

            protected override byte __flatsharp__Buffer_1
            {
                get { return __index1Value; }
                // Writing byte 1 leaves the other 31 fields as they were. No flag or mask records
                // which bytes were edited.
                set { __index1Value = value; }
            }

            protected override byte __flatsharp__Buffer_2
            {
                get { return __index2Value; }
                set { __index2Value = value; }
            }

            protected override byte __flatsharp__Buffer_3
            {
                get { return __index3Value; }
                // Byte 3 is set the same way; assigning the value already held is allowed and
                // changes nothing.
                set { __index3Value = value; }
            }

            protected override byte __flatsharp__Buffer_4
            {
                get { return __index4Value; }
                set { __index4Value = value; }
            }

            protected override byte __flatsharp__Buffer_5
            {
                get { return __index5Value; }
                set { __index5Value = value; }
            }

            protected override byte __flatsharp__Buffer_6
            {
                get { return __index6Value; }
                set { __index6Value = value; }
            }

            protected override byte __flatsharp__Buffer_7
            {
                get { return __index7Value; }
                set { __index7Value = value; }
            }

            protected override byte __flatsharp__Buffer_8
            {
                get { return __index8Value; }
                set { __index8Value = value; }
            }

            protected override byte __flatsharp__Buffer_9
            {
                get { return __index9Value; }
                set { __index9Value = value; }
            }

            protected override byte __flatsharp__Buffer_10
            {
                get { return __index10Value; }
                set { __index10Value = value; }
            }

            protected override byte __flatsharp__Buffer_11
            {
                get { return __index11Value; }
                set { __index11Value = value; }
            }

            protected override byte __flatsharp__Buffer_12
            {
                get { return __index12Value; }
                set { __index12Value = value; }
            }

            protected override byte __flatsharp__Buffer_13
            {
                get { return __index13Value; }
                set { __index13Value = value; }
            }

            /// <summary>
            /// Byte 14 can be set at any time after construction; there is no frozen state.
            /// </summary>
            protected override byte __flatsharp__Buffer_14
            {
                get { return __index14Value; }
                set { __index14Value = value; }
            }

            protected override byte __flatsharp__Buffer_15
            {
                get { return __index15Value; }
                set { __index15Value = value; }
            }

            protected override byte __flatsharp__Buffer_16
            {
                get { return __index16Value; }
                set { __index16Value = value; }
            }

            protected override byte __flatsharp__Buffer_17
            {
                get { return __index17Value; }
                set { __index17Value = value; }
            }

            protected override byte __flatsharp__Buffer_18
            {
                get { return __index18Value; }
                set { __index18Value = value; }
            }

            protected override byte __flatsharp__Buffer_19
            {
                get { return __index19Value; }
                set { __index19Value = value; }
            }

            protected override byte __flatsharp__Buffer_20
            {
                get { return __index20Value; }
                set { __index20Value = value; }
            }

            protected override byte __flatsharp__Buffer_21
            {
                get { return __index21Value; }
                set { __index21Value = value; }
            }

            protected override byte __flatsharp__Buffer_22
            {
                get { return __index22Value; }
                set { __index22Value = value; }
            }

            protected override byte __flatsharp__Buffer_23
            {
                get { return __index23Value; }
                set { __index23Value = value; }
            }

            protected override byte __flatsharp__Buffer_24
            {
                get { return __index24Value; }
                set { __index24Value = value; }
            }

            protected override byte __flatsharp__Buffer_25
            {
                get { return __index25Value; }
                set { __index25Value = value; }
            }

            protected override byte __flatsharp__Buffer_26
            {
                get { return __index26Value; }
                set { __index26Value = value; }
            }

            protected override byte __flatsharp__Buffer_27
            {
                get { return __index27Value; }
                set { __index27Value = value; }
            }

            protected override byte __flatsharp__Buffer_28
            {
                get { return __index28Value; }
                set { __index28Value = value; }
            }

            protected override byte __flatsharp__Buffer_29
            {
                get { return __index29Value; }
                set { __index29Value = value; }
            }

            protected override byte __flatsharp__Buffer_30
            {
                get { return __index30Value; }
                set { __index30Value = value; }
            }

            protected override byte __flatsharp__Buffer_31
            {
                get { return __index31Value; }
                // The last setter. With all 32 setters writable, every byte of the struct can be
                // replaced independently of the others.
                set { __index31Value = value; }
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // Read helpers used only by the constructor; setters bypass them entirely.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 1, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 2, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 3, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 4, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 5, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 6, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 7, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 8, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex9Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 9, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex10Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 10, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex11Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // offset + 11; with offset 32, position 43.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 11, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex12Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 12, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 13, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex14Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 14, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 15, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex16Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 16, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex17Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 17, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex18Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 18, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex19Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 19, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex20Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 20, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex21Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 21, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex22Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 22, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex23Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 23, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex24Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 24, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex25Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 25, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex26Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 26, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex27Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 27, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex28Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 28, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex29Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 29, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex30Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 30, remainingDepth);
            }

            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex31Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                // offset + 31 again: the copied range is the same 32 bytes the other three readers
                // cover.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 31, remainingDepth);
            }

            /// <summary>
            /// GreedyMutable-mode context, returned by DeserializationContext; that is how this
            /// object's mode shows through the interface.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.GreedyMutable);
        }
    }
}
