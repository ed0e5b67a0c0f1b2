/*
 * Writes and reads a FlatBuffers table whose only field is the byte Placeholder, with the byte's
 * own encoding done by another Helpers class. Serialize reserves the table, writes the byte only
 * when it is not 0, then hands a vtable to the context and links the table to it. The four Parse
 * methods resolve a forward offset and build one of four reader classes. Lazy reads the buffer on
 * every get, Progressive reads once and caches, and Greedy and GreedyMutable read in the
 * constructor and drop the buffer. Every reader returns 0 for an absent field, which matches the
 * writer skipping 0, and only GreedyMutable accepts writes.
 */
#pragma warning disable SA1649 // File name '' doesn't match first type name
namespace FlatSharp.Compiler.Generated.N85300348C81EE5CD6B998B76DDAADAE6B4A9B7E4C9F12173C2B9262DEA64D392
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using global::FlatSharp;
    using global::FlatSharp.Internal;

    internal static class Helpers
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G value)
        {
            // Table (soffset and inline fields, each with worst-case padding), vtable, and alignment slack.
            int size = 15;

            return size;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, global::FENVAVEL.Echo.DataModels.InterfaceStatus1G value, int offset, SerializationContext context) where TSpanWriter : ISpanWriter
        {
            // Reserves 5 bytes aligned to 4: four for the soffset that links the table to its
            // vtable, and one for the byte field.
            int tableOffset = context.AllocateSpace(5, 4);
            // The caller's slot at offset gets a forward reference to the table, which the Parse
            // methods resolve by adding it to the slot position.
            spanWriter.WriteUOffset(span, offset, tableOffset);
            // Fields start right after the soffset. With the table at 100, the byte goes at 104.
            int currOffset = tableOffset + 4;
            // vOffset is the vtable size in bytes: 4 for the two header ushorts, growing to 6 once
            // field 0 needs a slot.
            int vOffset = 4;
            // Holds the header and one 2-byte slot. Only the first vOffset bytes are passed on at
            // the end.
            Span<byte> __vtableBuffer = stackalloc byte[6];
            var __Placeholder = value.Placeholder;
            // Starting at tableOffset makes the slot value below come out as 0 when the field is
            // skipped, which readers take as absent.
            int __PlaceholderOffset = tableOffset;
            // A value of 0 is not written at all. Readers return 0 for an absent field, so it
            // still round-trips.
            if (__Placeholder != default)
            {
                // For 1-byte alignment this adds 0, so the byte sits directly after the soffset.
                currOffset += SerializationHelpers.GetAlignmentError(currOffset, 1);
                __PlaceholderOffset = currOffset;
                currOffset += 1;
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, __Placeholder, __PlaceholderOffset);
                if (6 > vOffset)
                {
                    vOffset = 6;
                }
            }
            // The slot is relative to the table start: a byte at 104 in a table at 100 gives 4,
            // and a skipped field gives 0.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__PlaceholderOffset - tableOffset), 4);
            // This is 5 when the byte was written and 4 when it was skipped.
            int __length = currOffset - tableOffset;

            // Returns reserved space that went unused. A skipped field gives back 5 - 4 = 1 byte,
            // and a written one gives back 0.
            context.Offset -= 5 - __length;
            spanWriter.WriteUShort(__vtableBuffer, (ushort)vOffset, 0);
            spanWriter.WriteUShort(__vtableBuffer, (ushort)__length, 2);

            // When the field was skipped the slice is only the 4-byte header, so the vtable has no
            // slot for field 0. FinishVTable returns where the vtable ended up.
            int __finalVtableOffset = context.FinishVTable(span, __vtableBuffer[..vOffset]);
            // The soffset is the table position minus the vtable position. A vtable at 92 under a
            // table at 100 stores 8.
            spanWriter.WriteInt(span, tableOffset - __finalVtableOffset, tableOffset);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_88f9056a89e045dab736a3608b2b867c_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // A slot at 0 holding 12 places the table at 12. The other three Parse methods resolve
            // it the same way.
            return new tableReader_88f9056a89e045dab736a3608b2b867c_Lazy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_88f9056a89e045dab736a3608b2b867c_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_88f9056a89e045dab736a3608b2b867c_Greedy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_88f9056a89e045dab736a3608b2b867c_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_88f9056a89e045dab736a3608b2b867c_GreedyMutable<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        [System.Diagnostics.DebuggerDisplay("Lazy InterfaceStatus1G")]
        internal sealed class tableReader_88f9056a89e045dab736a3608b2b867c_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus1G, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// The Lazy reader keeps the buffer, position and vtable, and none of them change after
            /// construction.
            /// </summary>
            private readonly TInputBuffer __buffer;
            private readonly int __offset;
            private readonly short __remainingDepth;
            private readonly VTable4 __vtable;

            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_88f9056a89e045dab736a3608b2b867c_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // The vtable is read once here and reused by every later field read.
                VTable4.Create(buffer, offset, out var __vt);
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                __vtable = __vt;
                // This runs after all fields are set, so the hook sees a fully built reader.
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => __buffer;
            /// <summary>
            /// True because this reader keeps its source buffer.
            /// </summary>
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            public override byte Placeholder
            {
                // Nothing is cached, so each get reads the buffer again.
                get => ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                // OffsetOf gives the field's distance from the table start. A result of 0 means
                // the field is absent, as when the writer skipped a 0 value.
                int __index = vtable.OffsetOf(buffer, 0);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            /// <summary>
            /// One static context is shared by all instances. It is passed to the base constructor
            /// and reported through DeserializationContext.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Lazy);
        }

        [System.Diagnostics.DebuggerDisplay("Progressive InterfaceStatus1G")]
        internal sealed class tableReader_88f9056a89e045dab736a3608b2b867c_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus1G, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private readonly TInputBuffer __buffer;
            private readonly int __offset;
            private readonly short __remainingDepth;
            private readonly VTable4 __vtable;
            /// <summary>
            /// Bit 0 records whether Placeholder has already been read from the buffer.
            /// </summary>
            private ulong __mask0;

            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_88f9056a89e045dab736a3608b2b867c_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                VTable4.Create(buffer, offset, out var __vt);
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                __vtable = __vt;
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => __buffer;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            private byte __index0Value;
            public override byte Placeholder
            {
                get
                {
                    // The mask bit decides, not the cached value, so a field that read as 0 is not
                    // read again.
                    if ((__mask0 & (1UL << 0)) == 0)
                    {
                        __index0Value = ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        __mask0 |= 1UL << 0;
                    }

                    return __index0Value;
                }
                set => FSThrow.NotMutable();
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 0);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Progressive);
        }

        [System.Diagnostics.DebuggerDisplay("Greedy InterfaceStatus1G")]
        internal sealed class tableReader_88f9056a89e045dab736a3608b2b867c_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus1G, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {

            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_88f9056a89e045dab736a3608b2b867c_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                VTable4.Create(buffer, offset, out var __vt);
                // The field is read here, so the buffer is not needed afterwards and any read
                // error surfaces at construction.
                this.__index0Value = ReadIndex0Value(buffer, offset, __vt, remainingDepth);
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Null because no buffer is kept, which is also why CanSerializeWithMemoryCopy is
            /// false.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            /// <summary>
            /// Readonly, so the value fixed in the constructor is the only one this reader ever
            /// returns.
            /// </summary>
            private readonly byte __index0Value;
            public override byte Placeholder
            {
                get => this.__index0Value;
                set => FSThrow.NotMutable();
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 0);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);
        }

        [System.Diagnostics.DebuggerDisplay("GreedyMutable InterfaceStatus1G")]
        internal sealed class tableReader_88f9056a89e045dab736a3608b2b867c_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus1G, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {

            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_88f9056a89e045dab736a3608b2b867c_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                VTable4.Create(buffer, offset, out var __vt);
                this.__index0Value = ReadIndex0Value(buffer, offset, __vt, remainingDepth);
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            /// <summary>
            /// Not readonly, because the setter below replaces it.
            /// </summary>
            private byte __index0Value;
            public override byte Placeholder
            {
                get => this.__index0Value;
                // This changes only the in-memory copy, never the buffer it was read from.
                set => this.__index0Value = value;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int __index = vtable.OffsetOf(buffer, 0);
                if (__index == 0) return default;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, offset + __index, remainingDepth);
            }

            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.GreedyMutable);
        }
    }
}
