/*
 * Writes a MessageHolder table with one union field into a FlatBuffers span and reads it back
 * through four reader classes that differ in when that field is decoded. GetMaxSize gives the
 * upper bound used to size the buffer. Serialize reserves the table, finishes its vtable through
 * the SerializationContext, and passes the reserved union positions to the variant's own Helpers.
 * Each Parse_ method follows the root offset to the table and builds the reader for its mode.
 * Every reader decodes the union from two vtable slots: slot 0 holds the discriminator and slot 1
 * the union offset.
 */
namespace FlatSharp.Compiler.Generated.ND5A6382836E08508061196A6DDA95398DFB82ABB7884FB0595906D4B8E31C216
{
    using System;
    using FlatSharp.Internal;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A helper class to serialize and deserialize FENVAVEL.Echo.DataModels.MessageHolder.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Adds a fixed 24-byte allowance to the variant's own maximum when MessageVariant is set.
        /// A null variant adds nothing, so the bound for an empty holder is 24.
        /// </summary>
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.MessageHolder value)
        {
            int __fs_numBytes = 24;
            if (value.MessageVariant is not null)
            {
                __fs_numBytes += FlatSharp.Compiler.Generated.N9C73090637B03AB31A22634A628437DD5FC66DFB397A3A29EB0D1B20E9AFE27F.Helpers.GetMaxSize(value.MessageVariant);
            }
            return __fs_numBytes;
        }

        /// <summary>
        /// Lays out an 8-byte vtable image. Bytes 0 and 2 hold the vtable and table lengths, and
        /// bytes 4 and 6 hold the discriminator and union positions relative to the table start.
        /// With a variant set, the table uses 9 of the 12 reserved bytes: 4 for the vtable offset,
        /// 4 for the union offset at +4 and 1 for the discriminator at +8.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, FENVAVEL.Echo.DataModels.MessageHolder value, int offset, FlatSharp.Internal.SerializationContext context) where TSpanWriter : ISpanWriter
        {
            // Write Table: FENVAVEL.Echo.DataModels.MessageHolder

            int __fs_inlineOffset = context.AllocateSpace(12, 4);
            // Points the slot at offset to the table's start. When called from Write this slot is
            // position 0, the root offset.
            spanWriter.WriteUOffset(span, offset, __fs_inlineOffset);
            // The first 4 bytes of the table are left for the signed offset to the vtable, written
            // last once the vtable's position is known.
            int __fs_writeIdx = __fs_inlineOffset + 4;
            // A vtable with no field entries is 4 bytes. It grows to 8 only when the union is
            // present, so a null variant yields a vtable holding just the two length entries.
            int __fs_tableLength = 4;
            Span<byte> __fs_vtableTemp = stackalloc byte[8];
            FENVAVEL.Echo.DataModels.MessageVariant? __fs_variantValue = value.MessageVariant;
            // Defaults to the table start so the difference written at vtable byte 6 is 0, the
            // FlatBuffers marker for an absent field.
            int __fs_unionOffset = __fs_inlineOffset;
            if (__fs_variantValue is not null)
            {
                // Aligns the union offset slot to 4. When AllocateSpace returns a 4-aligned start,
                // writeIdx is start+4 and this adds 0.
                __fs_writeIdx += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__fs_writeIdx, 4);
                __fs_unionOffset = __fs_writeIdx;
                __fs_writeIdx += 4;
                __fs_tableLength = 8;
            }
            spanWriter.WriteUShort(__fs_vtableTemp, (ushort)(__fs_unionOffset - __fs_inlineOffset), 6);
            int __fs_discriminatorOffset = __fs_inlineOffset;
            if (__fs_variantValue is not null)
            {
                // Alignment 1 never adds padding, so the discriminator sits directly after the
                // union offset, at start+8.
                __fs_writeIdx += FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__fs_writeIdx, 1);
                __fs_discriminatorOffset = __fs_writeIdx;
                __fs_writeIdx += 1;
            }
            spanWriter.WriteUShort(__fs_vtableTemp, (ushort)(__fs_discriminatorOffset - __fs_inlineOffset), 4);
            // Measured from the table start: 9 when the variant is set, 4 when it is not.
            int __fs_actualTableLength = __fs_writeIdx - __fs_inlineOffset;
            // The vtable header records its own length and the table's used length, not the 12
            // bytes that were reserved.
            spanWriter.WriteUShort(__fs_vtableTemp, (ushort)__fs_tableLength, 0);
            spanWriter.WriteUShort(__fs_vtableTemp, (ushort)__fs_actualTableLength, 2);
            // Returns the reserved but unused trailing bytes to the context: 12 - 9 = 3 with a
            // variant, 12 - 4 = 8 without. No other space is taken between AllocateSpace and this
            // line, so these are the bytes just past the used part of the table.
            context.Offset -= 12 - __fs_actualTableLength;
            // Only the used prefix of the vtable image is passed, 4 or 8 bytes. For an absent
            // variant, the zero entries written at bytes 4 and 6 are dropped by the slice.
            // FinishVTable returns the vtable's position.
            var __fs_vtableStart = context.FinishVTable(span, __fs_vtableTemp.Slice(0, __fs_tableLength));
            // Stores the table's signed offset to its vtable as table start minus vtable start; a
            // reader subtracts this from the table position to find the vtable. This has to wait
            // until FinishVTable has placed the vtable.
            spanWriter.WriteInt(span, __fs_inlineOffset - __fs_vtableStart, __fs_inlineOffset);

            // The discriminator position differs from the table start only when a variant was laid
            // out, so this acts as the non-null check. The variant's Serialize receives both
            // reserved positions as a tuple.
            if (__fs_discriminatorOffset != __fs_inlineOffset)
            {
                (int, int) __fs_unionOffsets = (__fs_discriminatorOffset, __fs_unionOffset);
                FlatSharp.Compiler.Generated.N9C73090637B03AB31A22634A628437DD5FC66DFB397A3A29EB0D1B20E9AFE27F.Helpers.Serialize<TSpanWriter>(spanWriter, span, __fs_variantValue, ref __fs_unionOffsets, context);
            }
        }

        
        /// <summary>
        /// Adds the uoffset stored at __offset, which is relative to its own position, to reach the
        /// table, then wraps the table in the Lazy reader. For example, a stored value of 12 at
        /// offset 0 gives a table at 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_990832c128fb4d84853c88fbb27d53f8_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(
            TInputBuffer __buffer, 
            int __offset,
            short __remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_990832c128fb4d84853c88fbb27d53f8_Lazy<TInputBuffer>(
                __buffer,
                __offset + __buffer.ReadUOffset(__offset),
                __remainingDepth);
        }

        /// <summary>
        /// Resolves the table the same way as Parse_Lazy and returns the Progressive reader, which
        /// keeps the field after its first read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_990832c128fb4d84853c88fbb27d53f8_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(
            TInputBuffer __buffer, 
            int __offset,
            short __remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_990832c128fb4d84853c88fbb27d53f8_Progressive<TInputBuffer>(
                __buffer,
                __offset + __buffer.ReadUOffset(__offset),
                __remainingDepth);
        }

        /// <summary>
        /// Returns the Greedy reader, which decodes the field in its constructor. Any
        /// malformed-union error therefore surfaces in this call rather than on property access.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_990832c128fb4d84853c88fbb27d53f8_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(
            TInputBuffer __buffer, 
            int __offset,
            short __remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_990832c128fb4d84853c88fbb27d53f8_Greedy<TInputBuffer>(
                __buffer,
                __offset + __buffer.ReadUOffset(__offset),
                __remainingDepth);
        }

        /// <summary>
        /// Works as Parse_Greedy does, but the returned reader allows MessageVariant to be
        /// reassigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_990832c128fb4d84853c88fbb27d53f8_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(
            TInputBuffer __buffer, 
            int __offset,
            short __remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_990832c128fb4d84853c88fbb27d53f8_GreedyMutable<TInputBuffer>(
                __buffer,
                __offset + __buffer.ReadUOffset(__offset),
                __remainingDepth);
        }
    
    
        private static class tableMetadata_0de1e220d69a4543838a479f88ad977b
        {
            public static readonly FlatSharp.Internal.TableFieldContext MessageVariant = new FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.MessageHolder.MessageVariant", false, false);
        }
    
        #region Lazy Class
        /// <summary>
        /// Keeps the buffer, table position, depth limit and vtable, and decodes MessageVariant
        /// from the buffer again on every get, with no caching. Any change to the buffer shows up
        /// in later reads. Setting the property goes to FSThrow.NotMutable.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy MessageHolder")]
        internal sealed class tableReader_990832c128fb4d84853c88fbb27d53f8_Lazy<TInputBuffer> : 
            FENVAVEL.Echo.DataModels.MessageHolder,
            FlatSharp.IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {

            /// <summary>
            /// One context per reader kind, shared by all its instances. It is passed to the base
            /// constructor and to OnFlatSharpDeserialized, and returned by DeserializationContext.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatSharp.FlatBufferDeserializationOption.Lazy);
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private FlatSharp.Internal.VTable4 __vtable;
            
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_990832c128fb4d84853c88fbb27d53f8_Lazy(
                TInputBuffer buffer, 
                int offset,
                short remainingDepth): base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                // Reads the table's vtable once, up front. Each later field read finds its slots
                // through this stored vtable.
                FlatSharp.Internal.VTable4.Create(buffer, offset, out this.__vtable);

                // Runs after every field is assigned, so the hook sees a fully initialised reader.
                this.OnFlatSharpDeserialized(__CtorContext);
            }
            
            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType
            {
                get
                {
                    return typeof(FENVAVEL.Echo.DataModels.MessageHolder);
                }
            }
            
            FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext
            {
                get
                {
                    return __CtorContext;
                }
            }
            
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer
            {
                get
                {
                    return this.__buffer;
                }
            }
            
            /// <summary>
            /// True here and in the Progressive reader, both of which keep their source buffer. It
            /// is false in the Greedy readers, whose InputBuffer is default.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy
            {
                get
                {
                    return true;
                }
            }

            public override FENVAVEL.Echo.DataModels.MessageVariant? MessageVariant
            { 
                // Every access calls ReadIndex0Value and parses the variant again from the buffer.
                get => ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth); 
                set => FlatSharp.Internal.FSThrow.NotMutable(); 
            }
 
            /// <summary>
            /// Decodes the union from two vtable slots. Slot 0 holds the discriminator's
            /// table-relative offset and slot 1 the union value's; 0 in either slot means that part
            /// is absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.MessageVariant? ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int __fs_index0_raw_variant = vtable.OffsetOf(buffer, 0);
                int __fs_index0_raw_union = vtable.OffsetOf(buffer, 1);
                bool __fs_variantMissing = __fs_index0_raw_variant == 0;
                bool __fs_unionMissing = __fs_index0_raw_union == 0;

                if (__fs_variantMissing && __fs_unionMissing)
                {
                    // The union value and variant are set to default.
                    return default;
                }

                // Exactly one slot present is malformed data. It is raised through FSThrow as the
                // partially-present error, naming this field.
                if (__fs_variantMissing || __fs_unionMissing)
                {
                    FlatSharp.Internal.FSThrow.InvalidData_UnionOnlyPartiallyPresent("FENVAVEL.Echo.DataModels.MessageHolder.MessageVariant");
                }

                (int variant, int union) __fs_value = (__fs_index0_raw_variant + offset, __fs_index0_raw_union + offset);
                // Both relative offsets are made absolute before being handed on. With the table
                // at 100 and slot values 8 and 4, the discriminator is at 108 and the union offset
                // at 104, matching the layout Serialize writes. remainingDepth is passed
                // unchanged.
                return FlatSharp.Compiler.Generated.N9C73090637B03AB31A22634A628437DD5FC66DFB397A3A29EB0D1B20E9AFE27F.Helpers.Parse_Lazy<TInputBuffer>(
                    buffer,
                    ref __fs_value,
                    remainingDepth);
            }
        }
        #endregion


        #region Progressive Class
        /// <summary>
        /// Reads MessageVariant from the buffer on the first get and keeps the result, so later
        /// gets return the stored value without touching the buffer.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive MessageHolder")]
        internal sealed class tableReader_990832c128fb4d84853c88fbb27d53f8_Progressive<TInputBuffer> : 
            FENVAVEL.Echo.DataModels.MessageHolder,
            FlatSharp.IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {

            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatSharp.FlatBufferDeserializationOption.Progressive);
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private FlatSharp.Internal.VTable4 __vtable;
            /// <summary>
            /// Bit 0b1 marks that __index0Value has been read. This flag, not a null check, is what
            /// prevents rereads, so a null union is cached too.
            /// </summary>
            private byte __mask0;
  
            private FENVAVEL.Echo.DataModels.MessageVariant? __index0Value;



            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_990832c128fb4d84853c88fbb27d53f8_Progressive(
                TInputBuffer buffer, 
                int offset,
                short remainingDepth): base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                FlatSharp.Internal.VTable4.Create(buffer, offset, out this.__vtable);

                this.OnFlatSharpDeserialized(__CtorContext);
            }
            
            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType
            {
                get
                {
                    return typeof(FENVAVEL.Echo.DataModels.MessageHolder);
                }
            }
            
            FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext
            {
                get
                {
                    return __CtorContext;
                }
            }
            
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer
            {
                get
                {
                    return this.__buffer;
                }
            }
            
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy
            {
                get
                {
                    return true;
                }
            }
                    
            public override FENVAVEL.Echo.DataModels.MessageVariant? MessageVariant 
            {
                get
                {
                    if ((this.__mask0 & 0b1) == 0)
                    {
                        this.__index0Value = ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth);
                        // The bit is set only after the read returns, so if the read throws, the
                        // next get tries again.
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 0b1);
                    }
                    return __index0Value;
                } 
                set => FlatSharp.Internal.FSThrow.NotMutable(); 
            }
 
            /// <summary>
            /// Uses the same slot logic as the Lazy reader, but parses the variant in Progressive
            /// mode.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.MessageVariant? ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int __fs_index0_raw_variant = vtable.OffsetOf(buffer, 0);
                int __fs_index0_raw_union = vtable.OffsetOf(buffer, 1);
                bool __fs_variantMissing = __fs_index0_raw_variant == 0;
                bool __fs_unionMissing = __fs_index0_raw_union == 0;

                if (__fs_variantMissing && __fs_unionMissing)
                {
                    // The union value and variant are set to default.
                    return default;
                }

                if (__fs_variantMissing || __fs_unionMissing)
                {
                    FlatSharp.Internal.FSThrow.InvalidData_UnionOnlyPartiallyPresent("FENVAVEL.Echo.DataModels.MessageHolder.MessageVariant");
                }

                (int variant, int union) __fs_value = (__fs_index0_raw_variant + offset, __fs_index0_raw_union + offset);
                return FlatSharp.Compiler.Generated.N9C73090637B03AB31A22634A628437DD5FC66DFB397A3A29EB0D1B20E9AFE27F.Helpers.Parse_Progressive<TInputBuffer>(
                    buffer,
                    ref __fs_value,
                    remainingDepth);
            }
        }
        #endregion


        #region Greedy Class
        /// <summary>
        /// Decodes MessageVariant once in the constructor and holds no reference to the buffer,
        /// offset or vtable afterwards. InputBuffer returns default, and setting the property goes
        /// to FSThrow.NotMutable.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy MessageHolder")]
        internal sealed class tableReader_990832c128fb4d84853c88fbb27d53f8_Greedy<TInputBuffer> : 
            FENVAVEL.Echo.DataModels.MessageHolder,
            FlatSharp.IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {

            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatSharp.FlatBufferDeserializationOption.Greedy);
            
            private FENVAVEL.Echo.DataModels.MessageVariant? __index0Value;
            
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_990832c128fb4d84853c88fbb27d53f8_Greedy(
                TInputBuffer buffer, 
                int offset,
                short remainingDepth) : base(__CtorContext)
            {
                // The vtable is a local here because nothing reads the buffer after the
                // constructor.
                FlatSharp.Internal.VTable4.Create(buffer, offset, out FlatSharp.Internal.VTable4 vtable);

                // A malformed union is reported during construction, before the object is
                // returned.
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                this.OnFlatSharpDeserialized(__CtorContext);
            }
            
            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType
            {
                get
                {
                    return typeof(FENVAVEL.Echo.DataModels.MessageHolder);
                }
            }
            
            FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext
            {
                get
                {
                    return __CtorContext;
                }
            }
            
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer
            {
                get
                {
                    return default;
                }
            }
            
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy
            {
                get
                {
                    return false;
                }
            }
            
            public override FENVAVEL.Echo.DataModels.MessageVariant? MessageVariant 
            {
                get
                {
                    return __index0Value;
                } 
                set => FlatSharp.Internal.FSThrow.NotMutable(); 
            }
 
            /// <summary>
            /// Uses the same slot logic as the other readers, with the variant parsed in Greedy
            /// mode.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.MessageVariant? ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int __fs_index0_raw_variant = vtable.OffsetOf(buffer, 0);
                int __fs_index0_raw_union = vtable.OffsetOf(buffer, 1);
                bool __fs_variantMissing = __fs_index0_raw_variant == 0;
                bool __fs_unionMissing = __fs_index0_raw_union == 0;

                if (__fs_variantMissing && __fs_unionMissing)
                {
                    // The union value and variant are set to default.
                    return default;
                }

                if (__fs_variantMissing || __fs_unionMissing)
                {
                    FlatSharp.Internal.FSThrow.InvalidData_UnionOnlyPartiallyPresent("FENVAVEL.Echo.DataModels.MessageHolder.MessageVariant");
                }

                (int variant, int union) __fs_value = (__fs_index0_raw_variant + offset, __fs_index0_raw_union + offset);
                return FlatSharp.Compiler.Generated.N9C73090637B03AB31A22634A628437DD5FC66DFB397A3A29EB0D1B20E9AFE27F.Helpers.Parse_Greedy<TInputBuffer>(
                    buffer,
                    ref __fs_value,
                    remainingDepth);
            }
        }
        #endregion


        #region GreedyMutable Class
        /// <summary>
        /// Like the Greedy reader, it reads the field in the constructor and keeps no buffer. Its
        /// setter, however, stores a new value, replacing the decoded one; the source buffer is not
        /// changed.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable MessageHolder")]
        internal sealed class tableReader_990832c128fb4d84853c88fbb27d53f8_GreedyMutable<TInputBuffer> : 
            FENVAVEL.Echo.DataModels.MessageHolder,
            FlatSharp.IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {

            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatSharp.FlatBufferDeserializationOption.GreedyMutable);
            
            private FENVAVEL.Echo.DataModels.MessageVariant? __index0Value;
            
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_990832c128fb4d84853c88fbb27d53f8_GreedyMutable(
                TInputBuffer buffer, 
                int offset,
                short remainingDepth) : base(__CtorContext)
            {
                FlatSharp.Internal.VTable4.Create(buffer, offset, out FlatSharp.Internal.VTable4 vtable);

                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                this.OnFlatSharpDeserialized(__CtorContext);
            }
            
            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType
            {
                get
                {
                    return typeof(FENVAVEL.Echo.DataModels.MessageHolder);
                }
            }
            
            FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext
            {
                get
                {
                    return __CtorContext;
                }
            }
            
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer
            {
                get
                {
                    return default;
                }
            }
            
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy
            {
                get
                {
                    return false;
                }
            }

            public override FENVAVEL.Echo.DataModels.MessageVariant? MessageVariant
            { 
                get => __index0Value;
                // Assignment changes only this object. The property is nullable, so null is
                // accepted and means no variant.
                set => __index0Value = value; 
            }
 
            /// <summary>
            /// Decodes as the other readers do, with the variant parsed in GreedyMutable mode.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static FENVAVEL.Echo.DataModels.MessageVariant? ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTable4 vtable, short remainingDepth)
            {
                int __fs_index0_raw_variant = vtable.OffsetOf(buffer, 0);
                int __fs_index0_raw_union = vtable.OffsetOf(buffer, 1);
                bool __fs_variantMissing = __fs_index0_raw_variant == 0;
                bool __fs_unionMissing = __fs_index0_raw_union == 0;

                if (__fs_variantMissing && __fs_unionMissing)
                {
                    // The union value and variant are set to default.
                    return default;
                }

                if (__fs_variantMissing || __fs_unionMissing)
                {
                    FlatSharp.Internal.FSThrow.InvalidData_UnionOnlyPartiallyPresent("FENVAVEL.Echo.DataModels.MessageHolder.MessageVariant");
                }

                (int variant, int union) __fs_value = (__fs_index0_raw_variant + offset, __fs_index0_raw_union + offset);
                return FlatSharp.Compiler.Generated.N9C73090637B03AB31A22634A628437DD5FC66DFB397A3A29EB0D1B20E9AFE27F.Helpers.Parse_GreedyMutable<TInputBuffer>(
                    buffer,
                    ref __fs_value,
                    remainingDepth);
            }
        }
        #endregion
    }
}
