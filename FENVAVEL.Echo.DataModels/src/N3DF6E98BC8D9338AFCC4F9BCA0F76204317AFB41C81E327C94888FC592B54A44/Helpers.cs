/*
 * Writes a HidPacket as a FlatBuffers table and reads it back in four ways. GetMaxSize gives an
 * upper bound for buffer sizing. Serialize writes the scalar fields and HidData's offset slot,
 * builds the vtable on the stack, finishes it, and only then writes the HidData payload. Each
 * Parse_ method follows a uoffset to the table and returns a HidPacket subclass built over the
 * buffer. Lazy re-reads the buffer on every get, Progressive caches each field after its first
 * read, Greedy reads all fields up front and is read-only, and GreedyMutable also reads up front
 * but allows setting fields.
 */
using FENVAVEL.Echo.DataModels;
using FlatSharp;
using FlatSharp.Attributes;
using FlatSharp.Internal;
using System;

#nullable enable
#nullable disable warnings
#pragma warning disable SA1403 // FileMayOnlyContainASingleNamespace
#pragma warning disable SA1649 // File name should match first type name

namespace FlatSharp.Compiler.Generated.N3DF6E98BC8D9338AFCC4F9BCA0F76204317AFB41C81E327C94888FC592B54A44
{
    using global::System.Runtime.CompilerServices;
    using global::FlatSharp;

    /// <summary>
    /// Holds the size, write and read logic for HidPacket; field indexes 0 to 3 are
    /// DestinationPortIndex, Type, SequenceNum and HidData, matching vtable slots at bytes 4, 6, 8
    /// and 10.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Upper bound on the bytes Serialize can need for this value, so callers can size a buffer
        /// before writing.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.HidPacket value)
        {
            // The fixed 30 covers everything but the HidData payload; the scalar fields add
            // nothing more whether present or not.
            int size = 30;
            // A null HidData adds nothing because Serialize writes neither its slot nor its
            // payload.
            if (value.HidData is { } __HidData)
            {
                // The payload bound comes from the HidData helper, which is also the code that
                // writes it at the end of Serialize.
                size += FlatSharp.Compiler.Generated.N0518D85C3F33B46F4FC93A2AEFFEEB623E1E41020DA824F42C6FBFDCE3A6235B.Helpers.GetMaxSize(__HidData);
            }

            return size;
        }

        /// <summary>
        /// Writes the table at space taken from context and stores a uoffset to it at offset.
        /// Fields go in reverse index order into the table, each slot's position goes into a
        /// 12-byte stack vtable, and the vtable is trimmed and finished before HidData's payload is
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, global::FENVAVEL.Echo.DataModels.HidPacket value, int offset, SerializationContext context) where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            // Reserves 14 bytes at 4-byte alignment for the worst case; the unused tail is handed
            // back once the real length is known.
            int tableOffset = context.AllocateSpace(14, 4);
            // Points the caller's uoffset slot at the new table, so the reference is in place
            // before the table's own contents.
            spanWriter.WriteUOffset(span, offset, tableOffset);
            // The first 4 bytes of the table hold the signed offset to its vtable, filled in at
            // the end, so field data starts after them.
            int currOffset = tableOffset + 4;
            // Vtable length in bytes: 4 for the two header ushorts plus 2 per slot up to the
            // highest field written. With only Type set it ends at 8, covering slots 4 and 6; with
            // HidData set it is 12.
            int vOffset = 4;
            // 12 bytes fit the 4-byte header plus one 2-byte slot for each of the 4 fields.
            Span<byte> __vtableBuffer = stackalloc byte[12];
            // Field values are read once into locals so each getter runs only once here, even on a
            // lazy source.
            var __DestinationPortIndex = value.DestinationPortIndex;
            var __Type = value.Type;
            var __SequenceNum = value.SequenceNum;
            var __HidData = value.HidData;
            // A field left at tableOffset gets slot value 0, which the readers treat as not
            // present.
            int __HidDataOffset = tableOffset;
            // HidData takes only its 4-byte uoffset slot here; the bytes it points to are written
            // after the table is finished.
            if (__HidData is not null)
            {
                // Pads currOffset up to 4-byte alignment; right after the 4-byte header of a
                // 4-aligned table this adds 0.
                currOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currOffset, 4);
                __HidDataOffset = currOffset;
                currOffset += 4;
                // HidData is the highest index and is handled first, so when present it sets the
                // full 12-byte vtable and the later guards leave it.
                vOffset = 12;
            }
            // Stores HidData's position relative to the table start in vtable slot 10, or 0 when
            // absent.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__HidDataOffset - tableOffset), 10);
            int __SequenceNumOffset = tableOffset;
            // A SequenceNum of 0 is not stored; the reader returns the default when the slot is 0,
            // so the value read back is the same.
            if (__SequenceNum != default)
            {
                currOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currOffset, 1);
                __SequenceNumOffset = currOffset;
                currOffset += 1;
                // One-byte values are written straight into their slot, unlike HidData, which
                // needs its own space.
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, __SequenceNum, __SequenceNumOffset);
              // Only grows vOffset: if HidData already set 12 this leaves it; if not, slot 8 is
              // the highest written and the vtable ends at 10.
              if (10 > vOffset)
              {
                vOffset = 10;
              }
            }
            // Slot 8 holds SequenceNum's table-relative position, or 0 when it was skipped.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__SequenceNumOffset - tableOffset), 8);
            int __TypeOffset = tableOffset;
            // A default Type is not stored; readers then return HidDeviceType.Mouse for the
            // missing slot.
            if (__Type != default)
            {
                currOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currOffset, 1);
                __TypeOffset = currOffset;
                currOffset += 1;
                FlatSharp.Compiler.Generated.NAB0C781F01E0C49CDC8B02CD06CDE474034703B89E0A0BB95E0C50104F47A7C4.Helpers.Serialize<TSpanWriter>(spanWriter, span, __Type, __TypeOffset);
              // Raises the vtable end to 8 only when no higher-index field was written, so slot 6
              // is included.
              if (8 > vOffset)
              {
                vOffset = 8;
              }
            }
            // Slot 6 holds Type's table-relative position, or 0 when absent.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__TypeOffset - tableOffset), 6);
            int __DestinationPortIndexOffset = tableOffset;
            // A DestinationPortIndex of 0 is left out like the other scalars, and the reader
            // returns 0 for it.
            if (__DestinationPortIndex != default)
            {
                currOffset += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(currOffset, 1);
                __DestinationPortIndexOffset = currOffset;
                currOffset += 1;
                FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, __DestinationPortIndex, __DestinationPortIndexOffset);
              // Slot 4 is the lowest, so this only matters when DestinationPortIndex is the sole
              // field written.
              if (6 > vOffset)
              {
                vOffset = 6;
              }
            }
            // Slot 4 holds DestinationPortIndex's position; any trailing slots above vOffset are
            // dropped when the vtable is trimmed.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)(__DestinationPortIndexOffset - tableOffset), 4);
            // Bytes the table really uses. With all fields set on a 4-aligned table: 4 header + 4
            // uoffset + 3 single bytes = 11, so 3 of the 14 reserved bytes are returned; with none
            // set it is 4 and 10 are returned.
            int __length = currOffset - tableOffset;

            // Update the context offset, don't need the extra bytes for alignment.
            context.Offset -= 14 - __length;
            // Write the remaining vtable metadata
            spanWriter.WriteUShort(__vtableBuffer, (ushort)vOffset, 0); 
            // Header byte 2 takes the table length; byte 0, written just before, takes the trimmed
            // vtable length.
            spanWriter.WriteUShort(__vtableBuffer, (ushort)__length, 2);

            // Try to find a matching vtable.
            int __finalVtableOffset = context.FinishVTable(span, __vtableBuffer[..vOffset]);
            // The table's first 4 bytes get tableOffset minus the vtable's final position; for a
            // table at 100 and a vtable at 120 that stores -20.
            spanWriter.WriteInt(span, tableOffset - __finalVtableOffset, tableOffset);

            // An offset moved off tableOffset means HidData was non-null and has a uoffset slot
            // waiting to be filled.
            if (__HidDataOffset != tableOffset)
            {
                // Writes the payload in new space from context and points the slot at it; this
                // runs after the table and vtable are complete, so their positions are already
                // fixed.
                FlatSharp.Compiler.Generated.N0518D85C3F33B46F4FC93A2AEFFEEB623E1E41020DA824F42C6FBFDCE3A6235B.Helpers.Serialize<TSpanWriter>(spanWriter, span, __HidData, __HidDataOffset, context);
            }
        }

        /// <summary>
        /// offset points to a uoffset; adding the value stored there gives the table start, where
        /// the Lazy reader is built.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_2aa8fe92459c400e90d06f10ffc25c52_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // remainingDepth is carried into the reader so nested HidData parsing receives the
            // same limit.
            return new tableReader_2aa8fe92459c400e90d06f10ffc25c52_Lazy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Same uoffset step as Parse_Lazy, returning the Progressive reader that caches fields
        /// after their first read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Same uoffset step, returning a reader that copies every field in its constructor and
        /// rejects setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_2aa8fe92459c400e90d06f10ffc25c52_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_2aa8fe92459c400e90d06f10ffc25c52_Greedy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Same uoffset step, returning a reader that copies every field in its constructor and
        /// lets callers overwrite them.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_2aa8fe92459c400e90d06f10ffc25c52_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_2aa8fe92459c400e90d06f10ffc25c52_GreedyMutable<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// HidPacket over the buffer that reads the buffer on every property get and never caches
        /// values; every setter throws.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy HidPacket")]
        internal sealed class tableReader_2aa8fe92459c400e90d06f10ffc25c52_Lazy<TInputBuffer>
        : global::FENVAVEL.Echo.DataModels.HidPacket,
         FlatSharp.IFlatBufferDeserializedObject
        where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// The buffer is kept for the object's lifetime because every get reads from it.
            /// </summary>
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            /// <summary>
            /// The table's vtable is read once in the constructor, so each get skips that lookup.
            /// </summary>
            private VTable4 __vtable;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_2aa8fe92459c400e90d06f10ffc25c52_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                   
                // Reads the vtable at the table start before any field access depends on it.
                VTable4.Create(buffer, offset, out var __temp);
                __vtable = __temp;
                // Runs the deserialization hook with the Lazy context once fields are reachable.
                OnFlatSharpDeserialized(__CtorContext);
            }
            
            Type FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.HidPacket);
            FlatBufferDeserializationContext FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            FlatSharp.IInputBuffer FlatSharp.IFlatBufferDeserializedObject.InputBuffer => __buffer;
            /// <summary>
            /// The source bytes are kept, which is why this reader reports that it can be
            /// serialized by copying them.
            /// </summary>
            bool FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            public override byte DestinationPortIndex
            {
                // Parses from the buffer again on each call, so repeated reads cost a parse each
                // time.
                get => ReadIndex0Value(this.__buffer, this.__offset, __vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }
            public override global::FENVAVEL.Echo.DataModels.HidDeviceType Type
            {
                get => ReadIndex1Value(this.__buffer, this.__offset, __vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }
            public override byte SequenceNum
            {
                get => ReadIndex2Value(this.__buffer, this.__offset, __vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }
            public override global::System.Memory<byte>? HidData
            {
                // Each get runs a fresh Parse_Lazy, so two reads give two separately parsed
                // results over the same bytes.
                get => ReadIndex3Value(this.__buffer, this.__offset, __vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }

           /// <summary>
           /// Reads field 0: a vtable offset of 0 means it was not written, so 0 is returned;
           /// otherwise the byte sits at table start plus that offset.
           /// </summary>
           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 0);
              if (__index == 0) return default;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, remainingDepth);
           }

           /// <summary>
           /// For field 1, a missing slot gives HidDeviceType.Mouse, which Serialize relies on when
           /// it skips a default Type.
           /// </summary>
           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static global::FENVAVEL.Echo.DataModels.HidDeviceType ReadIndex1Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 1);
              if (__index == 0) return global::FENVAVEL.Echo.DataModels.HidDeviceType.Mouse;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.NAB0C781F01E0C49CDC8B02CD06CDE474034703B89E0A0BB95E0C50104F47A7C4.Helpers.Parse(buffer, __offset, remainingDepth);
           }

           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static byte ReadIndex2Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 2);
              if (__index == 0) return default;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, remainingDepth);
           }

           /// <summary>
           /// Parses HidData lazily at the offset from slot 3 and passes the field's metadata
           /// context along; a missing slot returns null.
           /// </summary>
           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static global::System.Memory<byte>? ReadIndex3Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 3);
              if (__index == 0) return default;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.N0518D85C3F33B46F4FC93A2AEFFEEB623E1E41020DA824F42C6FBFDCE3A6235B.Helpers.Parse_Lazy(buffer, __offset, remainingDepth, tableMetadata_9f0b8008152b4977a091d63fb6222515.HidData);
           }

            /// <summary>
            /// One shared context marks all these readers as Lazy; it is given to the base
            /// constructor and the hook.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Lazy);
        }

        /// <summary>
        /// HidPacket over the buffer that reads each field on first get and returns the stored copy
        /// afterwards; setters throw.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive HidPacket")]
        internal sealed class tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive<TInputBuffer>
         : global::FENVAVEL.Echo.DataModels.HidPacket
        , FlatSharp.IFlatBufferDeserializedObject
          where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// The buffer stays referenced because fields not yet read still come from it.
            /// </summary>
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private VTable4 __vtable;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_2aa8fe92459c400e90d06f10ffc25c52_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                   
                // The vtable is read once here and reused by every later first-time field read.
                VTable4.Create(buffer, offset, out var __temp);
                __vtable = __temp;
                // The hook runs before any field is read, so it sees the cache empty.
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.HidPacket);
            FlatBufferDeserializationContext FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            FlatSharp.IInputBuffer FlatSharp.IFlatBufferDeserializedObject.InputBuffer => __buffer;
            /// <summary>
            /// The buffer is held, so the source bytes can be copied when serializing.
            /// </summary>
            bool FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            /// <summary>
            /// Bit flags for the four cached fields: 0b1 DestinationPortIndex, 0b10 Type, 0b100
            /// SequenceNum, 0b1000 HidData; reading Type sets 0b10 and later reads return
            /// __index1Value.
            /// </summary>
            private byte __mask0;
            private byte __index0Value;
            public override byte DestinationPortIndex
            {
                get
                {
                    // A clear bit means the field has not been read yet, so it is parsed and
                    // stored once.
                    if ((__mask0 & 0b1) == 0)
                    {
                        __index0Value = ReadIndex0Value(this.__buffer, this.__offset, __vtable, this.__remainingDepth);
                        __mask0 |= 0b1;
                    }

                    return __index0Value;
                }
                set => FSThrow.NotMutable();
            }

            /// <summary>
            /// Cached Type, valid only while bit 0b10 of __mask0 is set.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.HidDeviceType __index1Value;
            public override global::FENVAVEL.Echo.DataModels.HidDeviceType Type
            {
                get
                {
                    if ((__mask0 & 0b10) == 0)
                    {
                        __index1Value = ReadIndex1Value(this.__buffer, this.__offset, __vtable, this.__remainingDepth);
                        __mask0 |= 0b10;
                    }

                    return __index1Value;
                }
                set => FSThrow.NotMutable();
            }

            /// <summary>
            /// Cached SequenceNum, valid only while bit 0b100 of __mask0 is set.
            /// </summary>
            private byte __index2Value;
            public override byte SequenceNum
            {
                get
                {
                    if ((__mask0 & 0b100) == 0)
                    {
                        __index2Value = ReadIndex2Value(this.__buffer, this.__offset, __vtable, this.__remainingDepth);
                        __mask0 |= 0b100;
                    }

                    return __index2Value;
                }
                set => FSThrow.NotMutable();
            }

            /// <summary>
            /// Cached HidData; after bit 0b1000 is set, each get returns this stored result,
            /// including null for a missing slot.
            /// </summary>
            private global::System.Memory<byte>? __index3Value;
            public override global::System.Memory<byte>? HidData
            {
                get
                {
                    // A missing HidData still sets the bit, so the null result is cached and the
                    // vtable is not checked again.
                    if ((__mask0 & 0b1000) == 0)
                    {
                        __index3Value = ReadIndex3Value(this.__buffer, this.__offset, __vtable, this.__remainingDepth);
                        __mask0 |= 0b1000;
                    }

                    return __index3Value;
                }
                set => FSThrow.NotMutable();
            }

           /// <summary>
           /// Same slot lookup as the other readers; a 0 offset gives 0 without touching the field
           /// bytes.
           /// </summary>
           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 0);
              if (__index == 0) return default;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, remainingDepth);
           }

           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static global::FENVAVEL.Echo.DataModels.HidDeviceType ReadIndex1Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 1);
              if (__index == 0) return global::FENVAVEL.Echo.DataModels.HidDeviceType.Mouse;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.NAB0C781F01E0C49CDC8B02CD06CDE474034703B89E0A0BB95E0C50104F47A7C4.Helpers.Parse(buffer, __offset, remainingDepth);
           }

           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static byte ReadIndex2Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 2);
              if (__index == 0) return default;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, remainingDepth);
           }

           /// <summary>
           /// Uses Parse_Progressive for HidData so the nested value follows the same
           /// read-on-demand mode.
           /// </summary>
           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static global::System.Memory<byte>? ReadIndex3Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 3);
              if (__index == 0) return default;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.N0518D85C3F33B46F4FC93A2AEFFEEB623E1E41020DA824F42C6FBFDCE3A6235B.Helpers.Parse_Progressive(buffer, __offset, remainingDepth, tableMetadata_9f0b8008152b4977a091d63fb6222515.HidData);
           }

            /// <summary>
            /// Shared context that marks these readers as Progressive.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Progressive);
        }

        /// <summary>
        /// HidPacket whose four fields are copied out of the buffer in the constructor; the buffer
        /// is not kept and setters throw.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy HidPacket")]
        internal sealed class tableReader_2aa8fe92459c400e90d06f10ffc25c52_Greedy<TInputBuffer>
        : global::FENVAVEL.Echo.DataModels.HidPacket,
         FlatSharp.IFlatBufferDeserializedObject
          where TInputBuffer : IInputBuffer
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_2aa8fe92459c400e90d06f10ffc25c52_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                
                // The vtable is a local here because nothing reads the buffer after construction.
                VTable4.Create(buffer, offset, out var __vtable);
                // Fields are read in index order and all finish before the hook runs, so it sees a
                // fully filled object.
                this.__index0Value = ReadIndex0Value(buffer, offset, __vtable, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, __vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, __vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, __vtable, remainingDepth);
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.HidPacket);
            FlatBufferDeserializationContext FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// No buffer is retained, so none is exposed and copy-based serialization is reported
            /// as unavailable.
            /// </summary>
            FlatSharp.IInputBuffer FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            bool FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            /// <summary>
            /// readonly, because all values are fixed in the constructor.
            /// </summary>
            private readonly byte __index0Value;

            public override byte DestinationPortIndex
            {
                get => this.__index0Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            private readonly global::FENVAVEL.Echo.DataModels.HidDeviceType __index1Value;

            public override global::FENVAVEL.Echo.DataModels.HidDeviceType Type
            {
                get => this.__index1Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            private readonly byte __index2Value;

            public override byte SequenceNum
            {
                get => this.__index2Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

            private readonly global::System.Memory<byte>? __index3Value;

            public override global::System.Memory<byte>? HidData
            {
                get => this.__index3Value;
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }

           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 0);
              if (__index == 0) return default;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, remainingDepth);
           }

           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static global::FENVAVEL.Echo.DataModels.HidDeviceType ReadIndex1Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 1);
              if (__index == 0) return global::FENVAVEL.Echo.DataModels.HidDeviceType.Mouse;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.NAB0C781F01E0C49CDC8B02CD06CDE474034703B89E0A0BB95E0C50104F47A7C4.Helpers.Parse(buffer, __offset, remainingDepth);
           }

           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static byte ReadIndex2Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 2);
              if (__index == 0) return default;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, remainingDepth);
           }

           /// <summary>
           /// HidData is parsed with Parse_Greedy so the nested value is also copied out instead of
           /// pointing into the buffer.
           /// </summary>
           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static global::System.Memory<byte>? ReadIndex3Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 3);
              if (__index == 0) return default;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.N0518D85C3F33B46F4FC93A2AEFFEEB623E1E41020DA824F42C6FBFDCE3A6235B.Helpers.Parse_Greedy(buffer, __offset, remainingDepth, tableMetadata_9f0b8008152b4977a091d63fb6222515.HidData);
           }
            /// <summary>
            /// Shared context that marks these readers as Greedy.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);
        }

        /// <summary>
        /// Like the Greedy reader, all fields are copied in the constructor and the buffer is
        /// dropped, but each setter replaces the stored value.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable HidPacket")]
        internal sealed class tableReader_2aa8fe92459c400e90d06f10ffc25c52_GreedyMutable<TInputBuffer>
        : global::FENVAVEL.Echo.DataModels.HidPacket,
         FlatSharp.IFlatBufferDeserializedObject
          where TInputBuffer : IInputBuffer
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_2aa8fe92459c400e90d06f10ffc25c52_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                
                // Every field is read here once; afterwards the properties work only on the stored
                // copies.
                VTable4.Create(buffer, offset, out var __vtable);
                this.__index0Value = ReadIndex0Value(buffer, offset, __vtable, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, __vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, __vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, __vtable, remainingDepth);
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.HidPacket);
            FlatBufferDeserializationContext FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            FlatSharp.IInputBuffer FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            /// <summary>
            /// Values may have changed through setters, so copying the source bytes is reported as
            /// unavailable.
            /// </summary>
            bool FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            /// <summary>
            /// Not readonly, because the setter below writes it.
            /// </summary>
            private byte __index0Value;

            public override byte DestinationPortIndex
            {
                get => this.__index0Value;
                // Only changes this object; the source buffer is never written back.
                set => this.__index0Value = value;
            }

            private global::FENVAVEL.Echo.DataModels.HidDeviceType __index1Value;

            public override global::FENVAVEL.Echo.DataModels.HidDeviceType Type
            {
                get => this.__index1Value;
                set => this.__index1Value = value;
            }

            private byte __index2Value;

            public override byte SequenceNum
            {
                get => this.__index2Value;
                set => this.__index2Value = value;
            }

            private global::System.Memory<byte>? __index3Value;

            public override global::System.Memory<byte>? HidData
            {
                get => this.__index3Value;
                set => this.__index3Value = value;
            }

           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 0);
              if (__index == 0) return default;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, remainingDepth);
           }

           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static global::FENVAVEL.Echo.DataModels.HidDeviceType ReadIndex1Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 1);
              if (__index == 0) return global::FENVAVEL.Echo.DataModels.HidDeviceType.Mouse;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.NAB0C781F01E0C49CDC8B02CD06CDE474034703B89E0A0BB95E0C50104F47A7C4.Helpers.Parse(buffer, __offset, remainingDepth);
           }

           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static byte ReadIndex2Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 2);
              if (__index == 0) return default;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, remainingDepth);
           }

           /// <summary>
           /// Parses HidData with Parse_GreedyMutable so the nested value can be changed too.
           /// </summary>
           [MethodImpl(MethodImplOptions.AggressiveInlining)]
           private static global::System.Memory<byte>? ReadIndex3Value(TInputBuffer buffer, int offset, VTable4 vtable, short remainingDepth)
           {
              int __index = vtable.OffsetOf(buffer, 3);
              if (__index == 0) return default;
              int __offset = offset + __index;
              return FlatSharp.Compiler.Generated.N0518D85C3F33B46F4FC93A2AEFFEEB623E1E41020DA824F42C6FBFDCE3A6235B.Helpers.Parse_GreedyMutable(buffer, __offset, remainingDepth, tableMetadata_9f0b8008152b4977a091d63fb6222515.HidData);
           }
            /// <summary>
            /// Shared context that marks these readers as GreedyMutable.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.GreedyMutable);
        }
        /// <summary>
        /// Per-field context objects named by full field path; in this code only HidData's is
        /// passed on, into the nested parse calls.
        /// </summary>
        private static class tableMetadata_9f0b8008152b4977a091d63fb6222515
        {
            public static readonly FlatSharp.Internal.TableFieldContext DestinationPortIndex = new("FENVAVEL.Echo.DataModels.HidPacket.DestinationPortIndex", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext Type = new("FENVAVEL.Echo.DataModels.HidPacket.Type", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext SequenceNum = new("FENVAVEL.Echo.DataModels.HidPacket.SequenceNum", false, false);
            /// <summary>
            /// Passed to each HidData Parse_ call so the nested parser knows which field it is
            /// reading.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext HidData = new("FENVAVEL.Echo.DataModels.HidPacket.HidData", false, false);
        }
    }
}
