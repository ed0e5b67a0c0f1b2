/*
 * Writes and reads the HidPackets table, whose single field Packets is a list of HidPacket handled
 * by the NA0674C1CCE810E2BB0BA9066FD0BCDBE647869FDF595B9A58D5FDE5DB51F567A helpers. Serialize lays
 * out the table inline, fills in a vtable and hands it to the context with FinishVTable, and only
 * after that serializes the list into the slot it reserved. Each Parse_ method follows the uoffset
 * at the given position to the table start and wraps it in one of four nested reader classes.
 * These classes differ in when Packets is read, whether the result is cached and whether it can be
 * set. The single TableFieldContext in tableMetadata goes with every read of the list.
 */
#pragma warning disable SA1649 // File name '' doesn't match first type name
namespace FlatSharp.Compiler.Generated.N1D677A1A1612373784A13D4116DB74643ABB6C3EAD7BA85A8301929FF18382BF
{
    using global::System.Runtime.CompilerServices;
    using global::FlatSharp.Internal;

    internal static class Helpers
    {
        /// <summary>
        /// Upper bound on the bytes Serialize may use: a fixed 21, plus the list helper's own bound
        /// when Packets is not null. A null list adds nothing, which matches Serialize writing no
        /// list in that case.
        /// </summary>
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.HidPackets value)
        {
            int bytes = 21;

            var item0 = value.Packets;
            if (item0 != null)
            {
                bytes += global::FlatSharp.Compiler.Generated.NA0674C1CCE810E2BB0BA9066FD0BCDBE647869FDF595B9A58D5FDE5DB51F567A.Helpers.GetMaxSize(item0);
            }

            return bytes;
        }

        /// <summary>
        /// Writes the table for value, stores a uoffset to it at offset, finishes the vtable and
        /// then writes the list.
        /// </summary>
        internal static void Serialize<TSpanWriter>(
            TSpanWriter spanWriter,
            global::System.Span<byte> span,
            global::FENVAVEL.Echo.DataModels.HidPackets value,
            int offset,
            global::FlatSharp.Internal.SerializationContext context) where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            // Allocate some stuff up front.
            int vtableOffset = context.AllocateSpace(11, 4);
            // The uoffset at offset points at the table start, which is the start of the 11 bytes
            // just allocated. Those bytes cover the 4-byte vtable soffset, alignment padding
            // before the field slot, and the 4-byte slot for the list's uoffset.
            spanWriter.WriteUOffset(span, offset, vtableOffset);

            // current moves forward from just past the soffset. Despite its name, vtableOffset
            // holds the table start. item0__offset holds the vtable's byte length, which is 4
            // while only the header is present.
            int current = vtableOffset + 4;
            int item0__offset = 4;
            // Six bytes are enough for this vtable: the vtable length and the table length as
            // ushorts at 0 and 2, and the Packets field offset at 4.
            global::System.Span<byte> vtableSpan = stackalloc byte[6];
            
            var item0 = value.Packets;
            int item0__fieldOffset = vtableOffset;
            // Only a non-null list gets a slot, padded to 4-byte alignment, and only then does the
            // vtable grow to 6 bytes. For a null list item0__fieldOffset stays equal to the table
            // start, and later steps rely on that to tell the two cases apart.
            if (item0 != null)
            {
                current += SerializationHelpers.GetAlignmentError(current, 4);
                item0__fieldOffset = current;
                current += 4;
                item0__offset = 6;
            }

            // Stores the field offset relative to the table start. For a null list this is 0,
            // which ReadIndex0Value treats as an absent field. Example: with an aligned start the
            // slot sits right after the soffset, so 4 is written.
            spanWriter.WriteUShort(vtableSpan, (ushort)(item0__fieldOffset - vtableOffset), 4);

            // Despite its name, vtableLength is the table's inline length: 8 with a list and an
            // aligned start, 4 without a list. context.Offset is moved back by the unused part of
            // the 11 reserved bytes, 3 or 7 in those two cases.
            int vtableLength = current - vtableOffset;
            context.Offset -= 11 - vtableLength;

            // The header is written only now that the table length is known. Offset 0 holds the
            // vtable size (4 or 6) and offset 2 holds the table size.
            spanWriter.WriteUShort(vtableSpan, (ushort)item0__offset, 0);
            spanWriter.WriteUShort(vtableSpan, (ushort)vtableLength, 2);

            // Only the used part of vtableSpan is passed, 4 bytes when the list is null.
            // FinishVTable returns the vtable's final position, and the soffset written at the
            // table start is the table start minus that position, so a reader subtracts it from
            // the table start to find the vtable.
            int actualVtableOffset = context.FinishVTable(span, vtableSpan[..item0__offset]);
            spanWriter.WriteInt(span, vtableOffset - actualVtableOffset, vtableOffset);

            // The list is written last, and only when a slot was reserved; the list helper gets
            // the slot position as its offset.
            if (item0__fieldOffset != vtableOffset)
            {
                global::FlatSharp.Compiler.Generated.NA0674C1CCE810E2BB0BA9066FD0BCDBE647869FDF595B9A58D5FDE5DB51F567A.Helpers.Serialize(
                    spanWriter,
                    span,
                    item0,
                    item0__fieldOffset,
                    context);
            }
        }

        /// <summary>
        /// Adds the uoffset read at offset to offset to get the table start. All four Parse_
        /// methods begin with this step and differ only in the reader they return, which receives
        /// remainingDepth unchanged and later passes it to the list parser.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static Helpers.tableReader_55a594590fde4d5a90ddbdcbc9e53aba_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth) where TInputBuffer : IInputBuffer
        {
            int tableStart = offset + buffer.ReadUOffset(offset);
            return new Helpers.tableReader_55a594590fde4d5a90ddbdcbc9e53aba_Lazy<TInputBuffer>(buffer, tableStart, remainingDepth);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static Helpers.tableReader_55a594590fde4d5a90ddbdcbc9e53aba_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth) where TInputBuffer : IInputBuffer
        {
            int tableStart = offset + buffer.ReadUOffset(offset);
            return new Helpers.tableReader_55a594590fde4d5a90ddbdcbc9e53aba_Progressive<TInputBuffer>(buffer, tableStart, remainingDepth);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static Helpers.tableReader_55a594590fde4d5a90ddbdcbc9e53aba_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth) where TInputBuffer : IInputBuffer
        {
            int tableStart = offset + buffer.ReadUOffset(offset);
            return new Helpers.tableReader_55a594590fde4d5a90ddbdcbc9e53aba_Greedy<TInputBuffer>(buffer, tableStart, remainingDepth);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static Helpers.tableReader_55a594590fde4d5a90ddbdcbc9e53aba_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth) where TInputBuffer : IInputBuffer
        {
            int tableStart = offset + buffer.ReadUOffset(offset);
            return new Helpers.tableReader_55a594590fde4d5a90ddbdcbc9e53aba_GreedyMutable<TInputBuffer>(buffer, tableStart, remainingDepth);
        }

        /// <summary>
        /// Keeps the buffer, table start, depth and vtable, and reads Packets from the buffer again
        /// on every get with no caching. Setting Packets throws through FSThrow.NotMutable. Because
        /// it still refers to the buffer, it exposes the buffer as InputBuffer and reports
        /// CanSerializeWithMemoryCopy as true.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Lazy HidPackets")]
        internal sealed class tableReader_55a594590fde4d5a90ddbdcbc9e53aba_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.HidPackets, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private VTable4 __vtable;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_55a594590fde4d5a90ddbdcbc9e53aba_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                // The vtable is read once here and reused by every later read of Packets.
                VTable4.Create(buffer, offset, out this.__vtable);
                // Runs after every field of the reader has been set.
                this.OnFlatSharpDeserialized(__CtorContext);
            }


            global::System.Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.HidPackets);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => __buffer;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> Packets { get => ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, __remainingDepth); set => FSThrow.NotMutable(); }

            /// <summary>
            /// Looks up field 0 in the vtable. An offset of 0 means the field was not written and
            /// gives null. Otherwise the field's absolute position, named vtableOffset here, is the
            /// table start plus the field offset, for example 100 + 4 = 104, and that position is
            /// passed to the list parser.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int vtableOffset;
                
                int fieldOffset = vtable.OffsetOf(buffer, 0);
                if (fieldOffset == 0)
                {
                    return null;
                }

                vtableOffset = offset + fieldOffset;

                return global::FlatSharp.Compiler.Generated.NA0674C1CCE810E2BB0BA9066FD0BCDBE647869FDF595B9A58D5FDE5DB51F567A.Helpers.Parse_Lazy(
                    buffer,
                    vtableOffset,
                    remainingDepth,
                    Helpers.tableMetadata_e1138bde3c3247e292bd92430e0693e3.Packets);
            }
            
            /// <summary>
            /// Shared by all instances of this reader. It is passed to the base constructor and to
            /// OnFlatSharpDeserialized, and returned as DeserializationContext.
            /// </summary>
            private static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new global::FlatSharp.FlatBufferDeserializationContext(global::FlatSharp.FlatBufferDeserializationOption.Lazy);
        }

        /// <summary>
        /// Works like the Lazy reader but keeps Packets after the first get, with bit 1 of __mask0
        /// marking that the read has happened.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Progressive HidPackets")]
        internal sealed class tableReader_55a594590fde4d5a90ddbdcbc9e53aba_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.HidPackets, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private VTable4 __vtable;

            private byte __mask0;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> __index0Value;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_55a594590fde4d5a90ddbdcbc9e53aba_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                VTable4.Create(buffer, offset, out this.__vtable);
                this.OnFlatSharpDeserialized(__CtorContext);
            }


            global::System.Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.HidPackets);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => __buffer;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> Packets { get {
                    // The mask bit, not a null check, records that the read has happened. A null
                    // result for an absent field is therefore cached as well, and the buffer is
                    // not read again.
                    if ((this.__mask0 & 1) == 0)
                    {
                        this.__index0Value = ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, __remainingDepth);
                        SerializationHelpers.CombineMask(ref this.__mask0, 1);
                    }

                    return this.__index0Value;
                } set => FSThrow.NotMutable();
            }


            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int vtableOffset;
                
                int fieldOffset = vtable.OffsetOf(buffer, 0);
                if (fieldOffset == 0)
                {
                    return null;
                }

                vtableOffset = offset + fieldOffset;

                return global::FlatSharp.Compiler.Generated.NA0674C1CCE810E2BB0BA9066FD0BCDBE647869FDF595B9A58D5FDE5DB51F567A.Helpers.Parse_Progressive(
                    buffer,
                    vtableOffset,
                    remainingDepth,
                    Helpers.tableMetadata_e1138bde3c3247e292bd92430e0693e3.Packets);
            }
            
            private static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new global::FlatSharp.FlatBufferDeserializationContext(global::FlatSharp.FlatBufferDeserializationOption.Progressive);
        }

        /// <summary>
        /// Reads Packets once in the constructor through the Greedy list parser and keeps no
        /// buffer, offset or vtable, so InputBuffer is null and CanSerializeWithMemoryCopy is
        /// false. Setting Packets throws through FSThrow.NotMutable.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Greedy HidPackets")]
        internal sealed class tableReader_55a594590fde4d5a90ddbdcbc9e53aba_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.HidPackets, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> __index0Value;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_55a594590fde4d5a90ddbdcbc9e53aba_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                VTable4.Create(buffer, offset, out var vtable);
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                this.OnFlatSharpDeserialized(__CtorContext);
            }


            global::System.Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.HidPackets);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> Packets { get => this.__index0Value; set => FSThrow.NotMutable(); }

            
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int vtableOffset;
                
                int fieldOffset = vtable.OffsetOf(buffer, 0);
                if (fieldOffset == 0)
                {
                    return null;
                }

                vtableOffset = offset + fieldOffset;

                return global::FlatSharp.Compiler.Generated.NA0674C1CCE810E2BB0BA9066FD0BCDBE647869FDF595B9A58D5FDE5DB51F567A.Helpers.Parse_Greedy(
                    buffer,
                    vtableOffset,
                    remainingDepth,
                    Helpers.tableMetadata_e1138bde3c3247e292bd92430e0693e3.Packets);
            }
            
            private static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new global::FlatSharp.FlatBufferDeserializationContext(global::FlatSharp.FlatBufferDeserializationOption.Greedy);
        }

        /// <summary>
        /// Same as the Greedy reader, but it reads through the GreedyMutable list parser, and its
        /// setter stores a replacement list directly.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("GreedyMutable HidPackets")]
        internal sealed class tableReader_55a594590fde4d5a90ddbdcbc9e53aba_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.HidPackets, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> __index0Value;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_55a594590fde4d5a90ddbdcbc9e53aba_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                VTable4.Create(buffer, offset, out var vtable);
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                this.OnFlatSharpDeserialized(__CtorContext);
            }


            global::System.Type IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.HidPackets);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> Packets { get => this.__index0Value; set => this.__index0Value = value; }

            
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.HidPacket> ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
            {
                int vtableOffset;
                
                int fieldOffset = vtable.OffsetOf(buffer, 0);
                if (fieldOffset == 0)
                {
                    return null;
                }

                vtableOffset = offset + fieldOffset;

                return global::FlatSharp.Compiler.Generated.NA0674C1CCE810E2BB0BA9066FD0BCDBE647869FDF595B9A58D5FDE5DB51F567A.Helpers.Parse_GreedyMutable(
                    buffer,
                    vtableOffset,
                    remainingDepth,
                    Helpers.tableMetadata_e1138bde3c3247e292bd92430e0693e3.Packets);
            }
            
            private static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new global::FlatSharp.FlatBufferDeserializationContext(global::FlatSharp.FlatBufferDeserializationOption.GreedyMutable);
        }

        /// <summary>
        /// Holds the field context passed with every parse of Packets, built once with the field's
        /// full name.
        /// </summary>
        private static class tableMetadata_e1138bde3c3247e292bd92430e0693e3
        {
            public static readonly FlatSharp.Internal.TableFieldContext Packets = new FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.HidPackets.Packets", false, false);
        }
    }
}
#pragma warning restore SA1649 // File name '' doesn't match first type name
