/*
 * Reads and writes a 16-byte Uuid struct in FlatBuffer form. Serialize writes a 16-byte slice at a
 * given offset: it zeroes the slice for a null value, or otherwise hands each of the 16 Buffer
 * elements to the byte-level Helpers in the other namespace. GetMaxSize reports that fixed width.
 * Four Parse_ factories each build a different reader subclass of Uuid over an input buffer and an
 * offset. Lazy re-reads a byte on every access, Progressive reads each byte on first access and
 * caches it behind two bit masks, Greedy copies all 16 in its constructor and routes writes to
 * FSThrow.NotMutable, and GreedyMutable copies them too but accepts writes. In every reader,
 * Buffer element i maps to the byte at offset + i.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FENVAVEL.Echo.DataModels;
using FlatSharp;
using FlatSharp.Internal;
namespace FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B
{
    /// <summary>
    /// Holds the static size, write and read entry points for Uuid. The four nested reader classes
    /// are the objects the Parse_ methods hand back to callers.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Gets the maximum length, in bytes, of an FlatBuffer encoding of the given value.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.Uuid? value)
        {
            // The width is fixed at 16 bytes, one per Buffer element, so the value plays no part,
            // null included. Serialize slices exactly 16 bytes as well, so the two numbers have to
            // change together if the struct ever grows.
            return 16;
        }

        /// <summary>
        /// Serializes the given value into the given span.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, global::FENVAVEL.Echo.DataModels.Uuid? value, int offset) where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            // Slicing first bounds-checks the whole 16-byte window before either branch runs. If
            // offset is negative or offset + 16 exceeds span.Length, Span throws
            // ArgumentOutOfRangeException and no byte is written, for a null value as much as a
            // non-null one. For example, with a 20-byte span, offset 4 gives a slice over bytes 4
            // to 19, while offset 5 fails.
            Span<byte> s = span.Slice(offset, 16);
            // The null test happens after slicing, so a bad offset is reported even when there is
            // nothing to write.
            if (value is null)
            {
                // A null Uuid still occupies 16 bytes, all set to zero. The layout around it
                // therefore keeps the same size whether or not a value was given.
                s.Clear();
            }
            else
            {
                // Each call passes the slice s, not the outer span, together with Buffer element i
                // and position i. Positions are therefore relative to the start of the slice:
                // element 0 goes with position 0, and element 15 with position 15.
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[0], 0);
                // Element 1 goes with position 1. value.Buffer is indexed afresh on each of the
                // sixteen calls rather than copied once, and the calls run in index order.
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[1], 1);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[2], 2);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[3], 3);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[4], 4);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[5], 5);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[6], 6);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[7], 7);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[8], 8);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[9], 9);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[10], 10);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[11], 11);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[12], 12);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[13], 13);
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[14], 14);
                // Position 15 is the last one inside the 16-byte slice. Adding an element beyond
                // it would require both the slice length above and GetMaxSize to grow.
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, s, value.Buffer[15], 15);
            }
        }

        /// <summary>
        /// Parses an instance of Uuid.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static structReader_63bb195f011c4b88b7b122df724d799b_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // Only stores its arguments in a new Lazy reader and reads nothing from buffer. Any
            // problem with offset can therefore show up only on a later element read, not at this
            // call.
            return new structReader_63bb195f011c4b88b7b122df724d799b_Lazy<TInputBuffer>(buffer, offset, remainingDepth);
        }

        /// <summary>
        /// Parses an instance of Uuid.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static structReader_63bb195f011c4b88b7b122df724d799b_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // Also reads nothing. The Progressive reader keeps buffer, offset and remainingDepth,
            // and parses each byte the first time its index is requested.
            return new structReader_63bb195f011c4b88b7b122df724d799b_Progressive<TInputBuffer>(buffer, offset, remainingDepth);
        }

        /// <summary>
        /// Parses an instance of Uuid.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static structReader_63bb195f011c4b88b7b122df724d799b_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // Unlike the Lazy and Progressive factories, this one triggers reads of all 16 bytes
            // inside the reader's constructor, so both the cost and any read failure happen during
            // this call.
            return new structReader_63bb195f011c4b88b7b122df724d799b_Greedy<TInputBuffer>(buffer, offset, remainingDepth);
        }

        /// <summary>
        /// Parses an instance of Uuid.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static structReader_63bb195f011c4b88b7b122df724d799b_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // Reads all 16 bytes up front as the Greedy factory does, but the returned reader lets
            // each Buffer element be overwritten afterwards.
            return new structReader_63bb195f011c4b88b7b122df724d799b_GreedyMutable<TInputBuffer>(buffer, offset, remainingDepth);
        }

        /// <summary>
        /// A Uuid that never stores its Buffer elements. Every get goes back to the input buffer at
        /// offset + index, so repeated reads repeat the parse and return whatever the buffer holds
        /// at that moment. The reader keeps the buffer for its whole lifetime and never stores
        /// written values.
        /// </summary>
        [DebuggerDisplay("Lazy Uuid")]
        internal sealed class structReader_63bb195f011c4b88b7b122df724d799b_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.Uuid, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Because this static field lives in a generic class, one context exists per closed
            /// TInputBuffer type, shared by every instance of that type. The base constructor,
            /// DeserializationContext and OnFlatSharpDeserialized all receive this same object.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new(FlatBufferDeserializationOption.Lazy);

            /// <summary>
            /// Kept for the object's lifetime, because each getter reads from it on demand.
            /// </summary>
            private TInputBuffer __buffer;
            /// <summary>
            /// Start of the 16 bytes within __buffer; element i lives at __offset + i.
            /// </summary>
            private int __offset;
            /// <summary>
            /// Passed unchanged to every byte Parse call; this class never alters it.
            /// </summary>
            private short __remainingDepth;

            /// <summary>
            /// The base constructor receives the shared Lazy context and runs before the body. The
            /// body only records the three arguments and performs no reads, so construction costs
            /// the same however many elements are later used.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public structReader_63bb195f011c4b88b7b122df724d799b_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                // Called last, so anything it triggers finds __buffer, __offset and
                // __remainingDepth already set. Moving it above the assignments would let it run
                // while those fields still hold defaults.
                OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports the schema type Uuid rather than this reader class, so code inspecting the
            /// object sees the same type whichever of the four readers built it.
            /// </summary>
            Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.Uuid);

            /// <summary>
            /// Returns the same static context the constructor passed to the base, so every
            /// instance reports the Lazy option.
            /// </summary>
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>
            /// Exposes the buffer the getters read from. The Greedy readers return null here
            /// because they keep no buffer.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => __buffer;

            /// <summary>
            /// Reports true, in line with this reader still holding the buffer it was built over.
            /// The Greedy readers, which hold no buffer, report false.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            /// <summary>
            /// Each get calls ReadIndex0Value afresh with the stored state, so two reads of element
            /// 0 parse twice. The set accessor stores nothing and hands off to FSThrow.NotMutable,
            /// which keeps the Lazy reader's values tied to the buffer.
            /// </summary>
            protected override byte __flatsharp__Buffer_0 { get => ReadIndex0Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// Element 1 resolves to __offset + 1 through ReadIndex1Value, so with __offset = 40 it
            /// reads position 41. The same pattern continues up to element 15.
            /// </summary>
            protected override byte __flatsharp__Buffer_1 { get => ReadIndex1Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_2 { get => ReadIndex2Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_3 { get => ReadIndex3Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_4 { get => ReadIndex4Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_5 { get => ReadIndex5Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_6 { get => ReadIndex6Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_7 { get => ReadIndex7Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// Element 8 lives at __offset + 8. Unlike the Progressive reader, nothing changes at
            /// element 8 here, because nothing is cached and no mask is needed.
            /// </summary>
            protected override byte __flatsharp__Buffer_8 { get => ReadIndex8Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_9 { get => ReadIndex9Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_10 { get => ReadIndex10Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_11 { get => ReadIndex11Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_12 { get => ReadIndex12Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_13 { get => ReadIndex13Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_14 { get => ReadIndex14Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// The last element lives at __offset + 15. With __offset = 40 that is 55, so the
            /// struct spans positions 40 through 55.
            /// </summary>
            protected override byte __flatsharp__Buffer_15 { get => ReadIndex15Value(__buffer, __offset, default, __remainingDepth); [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            /// <summary>
            /// Element 0 sits at offset itself, with no addition. Each ReadIndexNValue below adds
            /// N, so element N always maps to offset + N. The byte comes from the byte-level Parse
            /// helper, with remainingDepth forwarded unchanged.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }

            /// <summary>
            /// Adds 1 to reach the second byte. offset is always the struct start, never the
            /// previous element's position.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 1, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex2Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 2, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex3Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 3, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex4Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 4, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex5Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 5, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex6Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 6, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex7Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 7, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex8Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                // Reads offset + 8, the halfway point of the struct. The Progressive reader
                // switches masks at this index, but this reader needs no such split.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 8, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex9Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 9, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex10Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 10, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex11Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 11, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex12Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 12, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 13, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex14Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 14, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                // Highest position read, offset + 15. The caller's offset must leave 16 bytes from
                // offset onward for every element to be readable.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 15, remainingDepth);
            }
        }

        /// <summary>
        /// Reads each Buffer element from the input buffer on its first access and returns a cached
        /// copy afterwards. Bits in __mask0 and __mask1 tell the two cases apart. Like the Lazy
        /// reader it keeps the buffer and routes writes to FSThrow.NotMutable, but a repeated
        /// access costs a bit test instead of a parse.
        /// </summary>
        [DebuggerDisplay("Progressive Uuid")]
        internal sealed class structReader_63bb195f011c4b88b7b122df724d799b_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.Uuid, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// One context per closed TInputBuffer type, created with the Progressive option and
            /// shared by all instances of that type.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new(FlatBufferDeserializationOption.Progressive);

            /// <summary>
            /// Kept because elements are parsed on first access, possibly long after construction.
            /// </summary>
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            /// <summary>
            /// Bit i, for i from 0 to 7, tells whether the cached field for element i is filled.
            /// All bits start at zero, so nothing counts as cached after construction.
            /// </summary>
            private byte __mask0;
            /// <summary>
            /// Cache for element 0. It means something only once bit 0 of __mask0 is set, because
            /// before that it holds the default 0, which is also a valid byte and cannot by itself
            /// signal unread.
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
            /// Second mask, for elements 8 to 15: element i uses bit i - 8, so element 8 is bit 0
            /// and element 15 is bit 7. A byte holds only eight flags, hence two masks for sixteen
            /// elements.
            /// </summary>
            private byte __mask1;
            /// <summary>
            /// Cache for element 8, guarded by bit 0 of __mask1.
            /// </summary>
            private byte __index8Value;
            private byte __index9Value;
            private byte __index10Value;
            private byte __index11Value;
            private byte __index12Value;
            private byte __index13Value;
            private byte __index14Value;
            /// <summary>
            /// Cache for element 15, guarded by bit 7 of __mask1.
            /// </summary>
            private byte __index15Value;

            /// <summary>
            /// Only records the buffer, offset and depth. The masks and caches keep their default
            /// zeros, so every element starts unread.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public structReader_63bb195f011c4b88b7b122df724d799b_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                // Called after the fields are set, as in the Lazy reader, so it sees a fully
                // initialized object.
                OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports Uuid rather than the reader class, as all four readers do.
            /// </summary>
            Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.Uuid);

            /// <summary>
            /// Returns the shared Progressive context that was also passed to the base constructor.
            /// </summary>
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>
            /// Returns the retained buffer, which any element not yet cached still needs.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => __buffer;

            /// <summary>
            /// True, as for the Lazy reader, since the source buffer is still held.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            /// <summary>
            /// On the first get, __mask0 &amp; 1 is 0, so the getter parses the byte at __offset,
            /// stores it in __index0Value and records bit 1 through CombineMask. A second get finds
            /// the bit set and returns the stored byte without touching __buffer. Writes go to
            /// FSThrow.NotMutable and leave both the cache and the mask as they were.
            /// </summary>
            protected override byte __flatsharp__Buffer_0 { get { if ((__mask0 & (1 << 0)) == 0) { __index0Value = ReadIndex0Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask0, 1 << 0); }; return __index0Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_1 { get { if ((__mask0 & (1 << 1)) == 0) { __index1Value = ReadIndex1Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask0, 1 << 1); }; return __index1Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_2 { get { if ((__mask0 & (1 << 2)) == 0) { __index2Value = ReadIndex2Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask0, 1 << 2); }; return __index2Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_3 { get { if ((__mask0 & (1 << 3)) == 0) { __index3Value = ReadIndex3Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask0, 1 << 3); }; return __index3Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_4 { get { if ((__mask0 & (1 << 4)) == 0) { __index4Value = ReadIndex4Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask0, 1 << 4); }; return __index4Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_5 { get { if ((__mask0 & (1 << 5)) == 0) { __index5Value = ReadIndex5Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask0, 1 << 5); }; return __index5Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_6 { get { if ((__mask0 & (1 << 6)) == 0) { __index6Value = ReadIndex6Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask0, 1 << 6); }; return __index6Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// Element 7 uses 1 &lt;&lt; 7 = 128, the highest bit a byte can hold, which is why
            /// element 8 moves on to __mask1.
            /// </summary>
            protected override byte __flatsharp__Buffer_7 { get { if ((__mask0 & (1 << 7)) == 0) { __index7Value = ReadIndex7Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask0, 1 << 7); }; return __index7Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// Element 8 starts again at bit 0, but of __mask1. Testing bit 0 of __mask0 instead
            /// would tie it to element 0's flag.
            /// </summary>
            protected override byte __flatsharp__Buffer_8 { get { if ((__mask1 & (1 << 0)) == 0) { __index8Value = ReadIndex8Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask1, 1 << 0); }; return __index8Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_9 { get { if ((__mask1 & (1 << 1)) == 0) { __index9Value = ReadIndex9Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask1, 1 << 1); }; return __index9Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// Example: element 10 tests __mask1 &amp; (1 &lt;&lt; 2), that is &amp; 4. With
            /// __mask1 = 0 it parses __offset + 10, stores __index10Value and records the value 4
            /// through CombineMask.
            /// </summary>
            protected override byte __flatsharp__Buffer_10 { get { if ((__mask1 & (1 << 2)) == 0) { __index10Value = ReadIndex10Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask1, 1 << 2); }; return __index10Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_11 { get { if ((__mask1 & (1 << 3)) == 0) { __index11Value = ReadIndex11Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask1, 1 << 3); }; return __index11Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_12 { get { if ((__mask1 & (1 << 4)) == 0) { __index12Value = ReadIndex12Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask1, 1 << 4); }; return __index12Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_13 { get { if ((__mask1 & (1 << 5)) == 0) { __index13Value = ReadIndex13Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask1, 1 << 5); }; return __index13Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_14 { get { if ((__mask1 & (1 << 6)) == 0) { __index14Value = ReadIndex14Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask1, 1 << 6); }; return __index14Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// Element 15 tests 1 &lt;&lt; 7 = 128 in __mask1, the last flag either mask has room
            /// for.
            /// </summary>
            protected override byte __flatsharp__Buffer_15 { get { if ((__mask1 & (1 << 7)) == 0) { __index15Value = ReadIndex15Value(__buffer, __offset, default, __remainingDepth); SerializationHelpers.CombineMask(ref __mask1, 1 << 7); }; return __index15Value; } [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            /// <summary>
            /// Same mapping as the Lazy reader: element 0 at offset and element N at offset + N,
            /// parsed by the byte-level helper with remainingDepth as given.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 1, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex2Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 2, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex3Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 3, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex4Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 4, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex5Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 5, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex6Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 6, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex7Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 7, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex8Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 8, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex9Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 9, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex10Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 10, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex11Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 11, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex12Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 12, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 13, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex14Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 14, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                // Last element, at offset + 15. Only the getters above call these readers, and
                // only while the matching mask bit is clear.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 15, remainingDepth);
            }
        }

        /// <summary>
        /// Copies all 16 bytes into fields inside the constructor and keeps no reference to the
        /// input buffer, so its values do not depend on that buffer afterwards. Gets return the
        /// copied field and sets go to FSThrow.NotMutable.
        /// </summary>
        [DebuggerDisplay("Greedy Uuid")]
        internal sealed class structReader_63bb195f011c4b88b7b122df724d799b_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.Uuid, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Shared Greedy context, one per closed TInputBuffer type.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new(FlatBufferDeserializationOption.Greedy);

            /// <summary>
            /// Holds element 0 as read at construction. No mask is needed, because every field is
            /// filled before the constructor returns.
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

            /// <summary>
            /// buffer, offset and remainingDepth are used only inside this constructor and are
            /// never stored in fields.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public structReader_63bb195f011c4b88b7b122df724d799b_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // Reads run in index order from 0 to 15. If any read throws, the exception leaves
                // the constructor and no reader is returned, so a caller never receives a partly
                // filled Greedy Uuid.
                __index0Value = ReadIndex0Value(buffer, offset, default, remainingDepth);
                // The same offset goes to all sixteen calls, because each ReadIndexNValue adds its
                // own N.
                __index1Value = ReadIndex1Value(buffer, offset, default, remainingDepth);
                __index2Value = ReadIndex2Value(buffer, offset, default, remainingDepth);
                __index3Value = ReadIndex3Value(buffer, offset, default, remainingDepth);
                __index4Value = ReadIndex4Value(buffer, offset, default, remainingDepth);
                __index5Value = ReadIndex5Value(buffer, offset, default, remainingDepth);
                __index6Value = ReadIndex6Value(buffer, offset, default, remainingDepth);
                __index7Value = ReadIndex7Value(buffer, offset, default, remainingDepth);
                __index8Value = ReadIndex8Value(buffer, offset, default, remainingDepth);
                __index9Value = ReadIndex9Value(buffer, offset, default, remainingDepth);
                __index10Value = ReadIndex10Value(buffer, offset, default, remainingDepth);
                __index11Value = ReadIndex11Value(buffer, offset, default, remainingDepth);
                __index12Value = ReadIndex12Value(buffer, offset, default, remainingDepth);
                __index13Value = ReadIndex13Value(buffer, offset, default, remainingDepth);
                __index14Value = ReadIndex14Value(buffer, offset, default, remainingDepth);
                // Element 15, at offset + 15, completes the copy. After this line the reader needs
                // nothing more from the buffer.
                __index15Value = ReadIndex15Value(buffer, offset, default, remainingDepth);

                // Called only after all 16 fields hold their values, so it sees the complete Uuid.
                OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports Uuid, matching the other readers.
            /// </summary>
            Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.Uuid);

            /// <summary>
            /// The same Greedy context that was passed to the base constructor and to
            /// OnFlatSharpDeserialized.
            /// </summary>
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>
            /// Null because the buffer was never kept; the source bytes cannot be reached through
            /// this object.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;

            /// <summary>
            /// False, in line with there being no buffer behind this object; the values exist only
            /// in the fields.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;



            /// <summary>
            /// Gets are plain field reads with no parsing. Writes go to FSThrow.NotMutable and
            /// leave __index0Value as it was read.
            /// </summary>
            protected override byte __flatsharp__Buffer_0 { get => __index0Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_1 { get => __index1Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_2 { get => __index2Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_3 { get => __index3Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_4 { get => __index4Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_5 { get => __index5Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_6 { get => __index6Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_7 { get => __index7Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// Element 8 is stored exactly like element 0; unlike the Progressive reader, there is
            /// no second mask.
            /// </summary>
            protected override byte __flatsharp__Buffer_8 { get => __index8Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_9 { get => __index9Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_10 { get => __index10Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_11 { get => __index11Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_12 { get => __index12Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_13 { get => __index13Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_14 { get => __index14Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            protected override byte __flatsharp__Buffer_15 { get => __index15Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            /// <summary>
            /// Same element-to-offset mapping as the other readers. Here it runs only from the
            /// constructor, once per element.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 1, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex2Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 2, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex3Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 3, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex4Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 4, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex5Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 5, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex6Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 6, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex7Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 7, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex8Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 8, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex9Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 9, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex10Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 10, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex11Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 11, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex12Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 12, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 13, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex14Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 14, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                // Final read at offset + 15, the end of the 16-byte struct.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 15, remainingDepth);
            }
        }

        /// <summary>
        /// Makes the same eager copy as the Greedy reader, but each Buffer element can be changed
        /// afterwards. Changes land only in this object's fields and never in the input buffer,
        /// which the reader does not keep.
        /// </summary>
        [DebuggerDisplay("GreedyMutable Uuid")]
        internal sealed class structReader_63bb195f011c4b88b7b122df724d799b_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.Uuid, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Context created with the GreedyMutable option and shared per closed TInputBuffer
            /// type.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new(FlatBufferDeserializationOption.GreedyMutable);

            /// <summary>
            /// Element 0, first filled from the buffer and then replaceable through the setter.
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

            /// <summary>
            /// Reads the 16 bytes exactly as the Greedy constructor does; the two readers differ
            /// only in their setters.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public structReader_63bb195f011c4b88b7b122df724d799b_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // Same index order, 0 to 15, as the Greedy constructor. A read that throws aborts
                // construction, so no partly filled object escapes.
                __index0Value = ReadIndex0Value(buffer, offset, default, remainingDepth);
                // All sixteen calls receive the same offset, because each reader adds its own
                // index.
                __index1Value = ReadIndex1Value(buffer, offset, default, remainingDepth);
                __index2Value = ReadIndex2Value(buffer, offset, default, remainingDepth);
                __index3Value = ReadIndex3Value(buffer, offset, default, remainingDepth);
                __index4Value = ReadIndex4Value(buffer, offset, default, remainingDepth);
                __index5Value = ReadIndex5Value(buffer, offset, default, remainingDepth);
                __index6Value = ReadIndex6Value(buffer, offset, default, remainingDepth);
                __index7Value = ReadIndex7Value(buffer, offset, default, remainingDepth);
                __index8Value = ReadIndex8Value(buffer, offset, default, remainingDepth);
                __index9Value = ReadIndex9Value(buffer, offset, default, remainingDepth);
                __index10Value = ReadIndex10Value(buffer, offset, default, remainingDepth);
                __index11Value = ReadIndex11Value(buffer, offset, default, remainingDepth);
                __index12Value = ReadIndex12Value(buffer, offset, default, remainingDepth);
                __index13Value = ReadIndex13Value(buffer, offset, default, remainingDepth);
                __index14Value = ReadIndex14Value(buffer, offset, default, remainingDepth);
                __index15Value = ReadIndex15Value(buffer, offset, default, remainingDepth);

                // Runs after every field is filled, so it sees the values read from the buffer and
                // not any later edit.
                OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports Uuid, as the other readers do.
            /// </summary>
            Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.Uuid);

            /// <summary>
            /// Returns the shared GreedyMutable context.
            /// </summary>
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>
            /// Null: once constructed, nothing ties this reader to its source buffer.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;

            /// <summary>
            /// False, as for Greedy. The fields, which may have been edited since construction, are
            /// the only copy of the values.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;



            /// <summary>
            /// The setter simply overwrites __index0Value. For example, setting element 0 to 7
            /// makes later gets return 7, while the bytes in the input buffer stay as they were.
            /// </summary>
            protected override byte __flatsharp__Buffer_0 { get => __index0Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index0Value = value; } }
            protected override byte __flatsharp__Buffer_1 { get => __index1Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index1Value = value; } }
            protected override byte __flatsharp__Buffer_2 { get => __index2Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index2Value = value; } }
            protected override byte __flatsharp__Buffer_3 { get => __index3Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index3Value = value; } }
            protected override byte __flatsharp__Buffer_4 { get => __index4Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index4Value = value; } }
            protected override byte __flatsharp__Buffer_5 { get => __index5Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index5Value = value; } }
            protected override byte __flatsharp__Buffer_6 { get => __index6Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index6Value = value; } }
            protected override byte __flatsharp__Buffer_7 { get => __index7Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index7Value = value; } }
            protected override byte __flatsharp__Buffer_8 { get => __index8Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index8Value = value; } }
            protected override byte __flatsharp__Buffer_9 { get => __index9Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index9Value = value; } }
            protected override byte __flatsharp__Buffer_10 { get => __index10Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index10Value = value; } }
            protected override byte __flatsharp__Buffer_11 { get => __index11Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index11Value = value; } }
            protected override byte __flatsharp__Buffer_12 { get => __index12Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index12Value = value; } }
            protected override byte __flatsharp__Buffer_13 { get => __index13Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index13Value = value; } }
            protected override byte __flatsharp__Buffer_14 { get => __index14Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index14Value = value; } }
            /// <summary>
            /// Element 15 behaves the same way; any value from 0 to 255 is accepted, since the
            /// field is a byte.
            /// </summary>
            protected override byte __flatsharp__Buffer_15 { get => __index15Value; [MethodImpl(MethodImplOptions.AggressiveInlining)] set { __index15Value = value; } }

            /// <summary>
            /// Used only by the constructor. Element N maps to offset + N, as in the other three
            /// readers.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 1, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex2Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 2, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex3Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 3, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex4Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 4, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex5Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 5, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex6Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 6, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex7Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 7, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex8Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 8, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex9Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 9, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex10Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 10, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex11Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 11, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex12Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 12, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 13, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex14Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 14, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                // Final read at offset + 15, the end of the 16-byte struct.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset + 15, remainingDepth);
            }
        }
    }
}
