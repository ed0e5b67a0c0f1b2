/*
 * Writes and reads a four-byte struct whose two ushort fields, Width and Height, sit at byte 0 and
 * byte 2. Each two-byte field is handed to the Serialize and Parse methods of the N0AFFB983…
 * Helpers class. Serialize writes a value into a span. Four reader subclasses of
 * ThumbnailCompositeStatus, each built by its own Parse_ method, expose the same fields over an
 * input buffer. Lazy reads the buffer again on every get, Progressive reads each field once and
 * caches it behind a bit mask, and Greedy and GreedyMutable read both fields in the constructor
 * and keep no buffer.
 */
using System;
using System.Runtime.CompilerServices;

namespace FlatSharp.Compiler.Generated.NC79146A26BCECD7B6F0A515FE36C9F2C1C41B7872018AC3502679022E729BF48
{
    internal static class Helpers
    {
        /// <summary>
        /// Returns the constant 5 without looking at value, so null and non-null values get the
        /// same answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus value) => 5;

        /// <summary>
        /// The caller must leave at least four bytes from offset in span, or Slice throws
        /// ArgumentOutOfRangeException. spanWriter is passed unchanged to both field writers.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus value, int offset) where TSpanWriter : ISpanWriter
        {
            var slice = span.Slice(offset, 4);
            // A null value still takes up its four bytes, which are zeroed, so reading them back
            // gives a Width and Height of 0.
            if (value == null) { slice.Clear(); return; }

            // Offsets here count from slice, not from span. With offset 10, Width goes to span
            // bytes 10–11 and Height, at slice offset 2, goes to bytes 12–13.
            FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, slice, value.Width, 0);
            FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, slice, value.Height, 2);
        }

        
        /// <summary>
        /// Keeps only the buffer, the struct's start offset and the remaining depth. Each Width or
        /// Height get parses the buffer again, so any later change to those bytes shows up in the
        /// next get.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy ThumbnailCompositeStatus")]
        internal sealed class structReader_377b8a2cc36b47909e324a6fde6c452b_Lazy<TInputBuffer> : FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Being static in a generic class, there is one context per closed type. Every
            /// instance shares it, and it goes to both the base constructor and
            /// OnFlatSharpDeserialized.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Lazy);
                
            private TInputBuffer __buffer;
            private int __offset;
            /// <summary>
            /// Passed unchanged to every Parse call made by the getters.
            /// </summary>
            private short __remainingDepth;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public structReader_377b8a2cc36b47909e324a6fde6c452b_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                // Called last, so the hook runs only after the buffer, offset and depth are
                // stored.
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            System.Type IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus);

            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>
            /// Returns the buffer this reader keeps. The greedy readers return null here because
            /// they keep none.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => __buffer;

            /// <summary>
            /// Goes through ReadIndex0Value on every call and caches nothing. The setter calls
            /// FSThrow.NotMutable instead of storing a value.
            /// </summary>
            public override ushort Width { get {
    return ReadIndex0Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth);
} set => FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort Height { get {
    return ReadIndex1Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth);
} set => FlatSharp.Internal.FSThrow.NotMutable(); }

            /// <summary>
            /// Reports true, as the Progressive reader does; both keep __buffer. The greedy
            /// readers, which keep no buffer, report false.
            /// </summary>
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
ushort ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
{
    // Width is read from the two bytes at the struct's start offset.
    return N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset, remainingDepth);
}

[MethodImpl(MethodImplOptions.AggressiveInlining)]
ushort ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
{
    // Height comes two bytes after Width: with offset 100, it is read at 102.
    return N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + 2, remainingDepth);
}
        }

        /// <summary>
        /// offset is the struct's position in buffer. Building the reader parses nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static structReader_377b8a2cc36b47909e324a6fde6c452b_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new structReader_377b8a2cc36b47909e324a6fde6c452b_Lazy<TInputBuffer>(buffer, offset, remainingDepth);
        }
        
        /// <summary>
        /// Works like the lazy reader, but each field is parsed at most once and then kept. __mask0
        /// records which fields are already loaded.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive ThumbnailCompositeStatus")]
        internal sealed class structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer> : FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Progressive);
                
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            /// <summary>
            /// Bit 1 marks Width as loaded and bit 2 marks Height. The mask starts at 0, so nothing
            /// is loaded right after construction.
            /// </summary>
            private byte __mask0;
            private ushort __index0Value;
            private ushort __index1Value;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            System.Type IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus);

            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => __buffer;

            public override ushort Width { get {
    // Example: with __mask0 at 0, the first Width get parses and sets bit 1 (mask 1). A Height get
    // then sets bit 2 (mask 3). After that, both gets return the cached fields.
    if ((__mask0 & (1)) == 0)
    {
        __index0Value = ReadIndex0Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth);
        // CombineMask gets bit 1, the same bit tested above, so later gets skip the buffer.
        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 1);
    }
    return this.__index0Value;
} set => FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort Height { get {
    // Bit 2 is separate from bit 1, so reading Height never loads Width and the reverse.
    if ((__mask0 & (2)) == 0)
    {
        __index1Value = ReadIndex1Value(__buffer, __offset, default(FlatSharp.Internal.VTable4), __remainingDepth);
        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 2);
    }
    return this.__index1Value;
} set => FlatSharp.Internal.FSThrow.NotMutable(); }

            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
ushort ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
{
    return N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset, remainingDepth);
}

[MethodImpl(MethodImplOptions.AggressiveInlining)]
ushort ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
{
    return N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + 2, remainingDepth);
}
        }

        /// <summary>
        /// No field is read until its first get.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new structReader_377b8a2cc36b47909e324a6fde6c452b_Progressive<TInputBuffer>(buffer, offset, remainingDepth);
        }
        
        /// <summary>
        /// Reads both fields in the constructor and keeps no reference to the buffer or the offset,
        /// so the values cannot change through the buffer afterwards.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy ThumbnailCompositeStatus")]
        internal sealed class structReader_377b8a2cc36b47909e324a6fde6c452b_Greedy<TInputBuffer> : FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);
                
            private ushort __index0Value;
            private ushort __index1Value;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public structReader_377b8a2cc36b47909e324a6fde6c452b_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // Both reads happen before OnFlatSharpDeserialized, so the hook sees loaded
                // values. Any exception from Parse comes out of the constructor, not out of a
                // later get.
                this.__index0Value = ReadIndex0Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            System.Type IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus);

            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            /// <summary>
            /// Null because this reader stores no buffer.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;

            /// <summary>
            /// The setters call FSThrow.NotMutable, so the values parsed in the constructor are
            /// final.
            /// </summary>
            public override ushort Width { get => this.__index0Value; set => FlatSharp.Internal.FSThrow.NotMutable(); }
            public override ushort Height { get => this.__index1Value; set => FlatSharp.Internal.FSThrow.NotMutable(); }

            /// <summary>
            /// Reports false, as GreedyMutable does; neither keeps the source buffer.
            /// </summary>
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
ushort ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
{
    return N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset, remainingDepth);
}

[MethodImpl(MethodImplOptions.AggressiveInlining)]
ushort ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
{
    return N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + 2, remainingDepth);
}
        }

        /// <summary>
        /// Parses both fields at once, before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static structReader_377b8a2cc36b47909e324a6fde6c452b_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new structReader_377b8a2cc36b47909e324a6fde6c452b_Greedy<TInputBuffer>(buffer, offset, remainingDepth);
        }
        
        /// <summary>
        /// Reads both fields up front like the greedy reader, but its setters write the backing
        /// fields. Changes live only in this object and never reach the input buffer.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable ThumbnailCompositeStatus")]
        internal sealed class structReader_377b8a2cc36b47909e324a6fde6c452b_GreedyMutable<TInputBuffer> : FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.GreedyMutable);
                
            private ushort __index0Value;
            private ushort __index1Value;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public structReader_377b8a2cc36b47909e324a6fde6c452b_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // Reads in the same order as the greedy reader, before the hook runs.
                this.__index0Value = ReadIndex0Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, default(FlatSharp.Internal.VTable4), remainingDepth);
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            System.Type IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus);

            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;

            /// <summary>
            /// Setting Width changes only __index0Value. The parsed buffer is left as it was.
            /// </summary>
            public override ushort Width { get => this.__index0Value; set => this.__index0Value = value; }
            public override ushort Height { get => this.__index1Value; set => this.__index1Value = value; }

            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
ushort ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
{
    return N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset, remainingDepth);
}

[MethodImpl(MethodImplOptions.AggressiveInlining)]
ushort ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
{
    return N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset + 2, remainingDepth);
}
        }

        /// <summary>
        /// Returns an editable copy of the struct at offset that no longer depends on the buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static structReader_377b8a2cc36b47909e324a6fde6c452b_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new structReader_377b8a2cc36b47909e324a6fde6c452b_GreedyMutable<TInputBuffer>(buffer, offset, remainingDepth);
        }
    }
}
