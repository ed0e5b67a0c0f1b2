/*
 * Converts ThumbnailComposite values to and from the FlatBuffers table layout through the
 * FlatSharp runtime. Serialize places the six scalar fields after a 4-byte vtable offset, fills a
 * 16-byte vtable of relative field positions, hands that vtable to the serialization context, and
 * then links the table to it. Each Parse_ entry follows the uoffset at the given position and
 * builds one of four reader subclasses. Lazy reads the buffer on every property access,
 * Progressive reads each field once and caches it behind a bitmask, Greedy copies all fields in
 * its constructor, and GreedyMutable does the same but lets the setters change them. The writer
 * puts each field in vtable slot 4 + 2 × index, and every reader looks up that same index through
 * VTable8.OffsetOf.
 */
using System;
using FlatSharp;
using FlatSharp.Internal;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace FlatSharp.Compiler.Generated.ND09135E3B277834FB7EDBB87F981A59A2F17289C7B31A1C808443F9D1B50D51B
{
    /// <summary>
    /// Static entry points for this table type: a size bound, one serializer, and one Parse_
    /// factory per deserialization mode. Each nested reader class is paired with the factory
    /// directly above it.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Returns the same constant for every value. The argument is never read, so the result
        /// does not vary with field contents.
        /// </summary>
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.ThumbnailComposite value)
        {
            return 38;
        }

        /// <summary>
        /// Writes value as a table. It reserves 18 bytes aligned to 4 and stores at offset a
        /// uoffset to that table. It then lays out the six fields from 4 bytes into the table and
        /// finishes the vtable. Last, it writes the signed table-to-vtable distance into the
        /// table's first 4 bytes. Every field is written even when it holds its default, so every
        /// vtable slot ends up nonzero.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, FENVAVEL.Echo.DataModels.ThumbnailComposite value, int offset, FlatSharp.Internal.SerializationContext context) where TSpanWriter : ISpanWriter
        {
            // Reserves 18 bytes: 4 for the vtable offset, 10 for the fields, and 4 of slack for
            // alignment padding. Slack that goes unused is handed back at the end.
            var objectOffset = context.AllocateSpace(18, 4);
            // Links the caller's slot at offset to the new table. The Parse_ entries reverse this
            // by adding buffer.ReadUOffset(offset) to offset.
            spanWriter.WriteUOffset(span, offset, objectOffset);
            // Fields begin after the 4-byte slot that will later hold the distance to the vtable.
            // That slot is written only once the vtable's final position is known.
            var nextObjectFieldOffset = objectOffset + 4;

            // Two 2-byte header entries plus one 2-byte slot for each of the six fields give 2 + 2
            // + 6 × 2 = 16 bytes. The vtable is built on the stack and copied out by FinishVTable.
            const int vtableSize = 16;
            Span<byte> vtable = stackalloc byte[vtableSize];

            // Each property of value is read once into a local before layout starts, so every
            // getter on value runs exactly one time during serialization.
            byte valueTnId = value.TnId;
            bool valueVisible = value.Visible;
            ushort valueLeft = value.Left;
            ushort valueTop = value.Top;
            ushort valueWidth = value.Width;
            ushort valueHeight = value.Height;
            int offset2 = objectOffset;
            {
                // Pads the write position to 2-byte alignment. The four ushort fields are placed
                // first, so from a 4-aligned table start none of them needs padding.
                nextObjectFieldOffset += SerializationHelpers.GetAlignmentError(nextObjectFieldOffset, 2);
                offset2 = nextObjectFieldOffset;
                nextObjectFieldOffset += 2;
                // Delegates the 2-byte write at offset2 to the scalar helper. The same helper also
                // writes Width, Top and Left, and its Parse counterpart reads them back.
                global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize(spanWriter, span, valueHeight, offset2);
                // Records the field's position relative to the table start in vtable slot 14,
                // which is field index 5 (Height). With a 4-aligned table, Height lands at
                // objectOffset + 4, so 4 is stored. Readers find it through OffsetOf(buffer, 5).
                spanWriter.WriteUShort(vtable, (ushort)(offset2 - objectOffset), 14);
            }
            
            {
                nextObjectFieldOffset += SerializationHelpers.GetAlignmentError(nextObjectFieldOffset, 2);
                offset2 = nextObjectFieldOffset;
                nextObjectFieldOffset += 2;
                // Width takes the next 2 bytes, objectOffset + 6 in the running example, so slot
                // 12 receives 6.
                global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize(spanWriter, span, valueWidth, offset2);
                // Slot 12 corresponds to field index 4, which ReadIndex4Value looks up.
                spanWriter.WriteUShort(vtable, (ushort)(offset2 - objectOffset), 12);
            }
            
            {
                nextObjectFieldOffset += SerializationHelpers.GetAlignmentError(nextObjectFieldOffset, 2);
                offset2 = nextObjectFieldOffset;
                nextObjectFieldOffset += 2;
                // Top follows at objectOffset + 8 in the example.
                global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize(spanWriter, span, valueTop, offset2);
                // Slot 10 is field index 3, so 8 is stored here for a 4-aligned table.
                spanWriter.WriteUShort(vtable, (ushort)(offset2 - objectOffset), 10);
            }
            
            {
                nextObjectFieldOffset += SerializationHelpers.GetAlignmentError(nextObjectFieldOffset, 2);
                offset2 = nextObjectFieldOffset;
                nextObjectFieldOffset += 2;
                // Left is the last 2-byte field, at objectOffset + 10 in the example.
                global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize(spanWriter, span, valueLeft, offset2);
                // Slot 8 is field index 2, which ReadIndex2Value reads back.
                spanWriter.WriteUShort(vtable, (ushort)(offset2 - objectOffset), 8);
            }
            
            {
                // The two 1-byte fields come last, and aligning to 1 needs no padding. In the
                // example, Visible sits at objectOffset + 12 and TnId at objectOffset + 13.
                nextObjectFieldOffset += SerializationHelpers.GetAlignmentError(nextObjectFieldOffset, 1);
                offset2 = nextObjectFieldOffset;
                nextObjectFieldOffset += 1;
                // Visible is written through the one-byte bool helper, whose Parse counterpart
                // ReadIndex1Value calls.
                global::FlatSharp.Compiler.Generated.N1B56312394AAA84E32CA7EDCB7D07A5B2E64E1AF0FB7AF7AC68C941AE6659E72.Helpers.Serialize(spanWriter, span, valueVisible, offset2);
                // Slot 6 is field index 1, so 12 is stored here in the example.
                spanWriter.WriteUShort(vtable, (ushort)(offset2 - objectOffset), 6);
            }
            
            {
                nextObjectFieldOffset += SerializationHelpers.GetAlignmentError(nextObjectFieldOffset, 1);
                offset2 = nextObjectFieldOffset;
                nextObjectFieldOffset += 1;
                // TnId is written through the byte helper, the same one that ReadIndex0Value uses
                // to parse it.
                global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, valueTnId, offset2);
                // Slot 4 is field index 0, the first slot after the two header entries. In the
                // example it receives 13.
                spanWriter.WriteUShort(vtable, (ushort)(offset2 - objectOffset), 4);
            }
            
            {
                // Unwind to cover alignment overage.
                var end = nextObjectFieldOffset - objectOffset;
                // Hands back reserved bytes that were not used. With a 4-aligned objectOffset, end
                // = 4 + 2 + 2 + 2 + 2 + 1 + 1 = 14, so context.Offset moves back by 18 − 14 = 4.
                // Any padding inserted above makes end larger and leaves less to return.
                context.Offset -= (18 - end);

                // Vtable header: slot 0 holds the vtable's own length (16), and slot 2 holds the
                // table length including the 4-byte vtable offset (14 in the example).
                spanWriter.WriteUShort(vtable, (ushort)vtableSize, 0);
                spanWriter.WriteUShort(vtable, (ushort)end, 2);

                // write the vtable out into the stream and get its actual location in the form of an offset to write into the detination span.
                int vtableActualPosition = context.FinishVTable(span, vtable.Slice(0, vtableSize));

                // write the actual offset to the vtable into the destination
                spanWriter.WriteInt(span, objectOffset - vtableActualPosition, objectOffset);
            }
        }

        /// <summary>
        /// Follows the uoffset stored at offset to the table start and wraps the table without
        /// reading any field. All four Parse_ entries do this same dereference, so offset must
        /// point at a uoffset, while each reader constructor receives the table start itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_d986cab4bca747d1be4d92868d341f25_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer => new tableReader_d986cab4bca747d1be4d92868d341f25_Lazy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        /// <summary>
        /// Read-only view that keeps the buffer and table position and parses the buffer again on
        /// each property access. Nothing is cached, so every read reflects the current bytes of the
        /// buffer it holds.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy ThumbnailComposite")]
        internal sealed class tableReader_d986cab4bca747d1be4d92868d341f25_Lazy<TInputBuffer> : FENVAVEL.Echo.DataModels.ThumbnailComposite, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// One context per closed generic type, shared by all its instances. It goes to the
            /// base constructor, to the deserialization hook and to the DeserializationContext
            /// property.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Lazy);

            /// <summary>
            /// Buffer, table start, depth budget and the parsed vtable are kept so that each getter
            /// can locate its field later without further input.
            /// </summary>
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private VTable8 __vtable;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public tableReader_d986cab4bca747d1be4d92868d341f25_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                // Parses the vtable once here, so the getters reuse the stored copy instead of
                // following the table's vtable offset on every access.
                VTable8.Create(buffer, offset, out this.__vtable);
                // The hook runs only after the buffer state is stored, so code inside it can
                // already read properties through the getters.
                OnFlatSharpDeserialized(__CtorContext);
            }
            /// <summary>
            /// Reports the schema type rather than this generated subclass.
            /// </summary>
            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.ThumbnailComposite);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// This reader still refers to the bytes it came from, so it exposes them and reports
            /// that the table can be reserialized by copying memory.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => this.__buffer;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;
            #region Fields
            public override byte TnId
            {
                // Each access parses again from the buffer. No value is kept between calls in this
                // class.
                get => ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                // Assignments throw through FSThrow.NotMutable. All six setters of this class
                // behave the same way.
                set => FSThrow.NotMutable();
            }
            public override bool Visible
            {
                // Same uncached pattern as TnId, using field index 1.
                get => ReadIndex1Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }
            public override ushort Left
            {
                // Left is field index 2, parsed fresh on each read.
                get => ReadIndex2Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }
            public override ushort Top
            {
                get => ReadIndex3Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }
            public override ushort Width
            {
                get => ReadIndex4Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }
            public override ushort Height
            {
                get => ReadIndex5Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FSThrow.NotMutable();
            }
            #endregion
            #region Helpers
            /// <summary>
            /// Looks up field index 0 in the vtable and returns the default 0 when the slot is
            /// zero. Otherwise it parses the byte at the table start plus the stored relative
            /// offset.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                // A zero entry means the vtable records no position for this field, which is the
                // FlatBuffers encoding for an absent field.
                int vtableOffset = vtable.OffsetOf(buffer, 0);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                // Example: for a table starting at 100 whose slot for index 0 holds 13, the byte
                // is read at 113.
                currentOffset = offset + vtableOffset;
                
                // remainingDepth is passed through unchanged, because a scalar has no nested
                // objects to descend into.
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Same lookup for index 1, where an absent Visible reads as false.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static bool ReadIndex1Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 1);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return false;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N1B56312394AAA84E32CA7EDCB7D07A5B2E64E1AF0FB7AF7AC68C941AE6659E72.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Index 2 (Left) is parsed by the 2-byte helper that Serialize used for this field. An
            /// absent value reads as 0.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex2Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 2);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Index 3 (Top) follows the same pattern, with 0 as the default.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 3);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Index 4 (Width) follows the same pattern, with 0 as the default.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 4);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Index 5 (Height) follows the same pattern, with 0 as the default.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex5Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 5);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            #endregion
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_d986cab4bca747d1be4d92868d341f25_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer => new tableReader_d986cab4bca747d1be4d92868d341f25_Progressive<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        /// <summary>
        /// Read-only view that parses each field at most once per instance. The first getter call
        /// reads the buffer, stores the value in its cache field and sets a bit in __mask0. Later
        /// calls return the cached value without touching the buffer again.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive ThumbnailComposite")]
        internal sealed class tableReader_d986cab4bca747d1be4d92868d341f25_Progressive<TInputBuffer> : FENVAVEL.Echo.DataModels.ThumbnailComposite, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Progressive);

            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private VTable8 __vtable;
            #region Value Cache
            /// <summary>
            /// Bit values per field are TnId 1, Visible 2, Left 4, Top 8, Width 16 and Height 32.
            /// After reading TnId and Top the mask is 1 | 8 = 9. The two high bits of the byte are
            /// never used.
            /// </summary>
            private byte __mask0;
            /// <summary>
            /// A cache slot holds nothing meaningful until its bit in __mask0 is set.
            /// </summary>
            private byte __index0Value;
            private bool __index1Value;
            private ushort __index2Value;
            private ushort __index3Value;
            private ushort __index4Value;
            private ushort __index5Value;
            #endregion

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public tableReader_d986cab4bca747d1be4d92868d341f25_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                // The vtable is parsed up front even though fields are read on demand, so each
                // first read needs only one slot lookup.
                VTable8.Create(buffer, offset, out this.__vtable);
                // The hook runs before any field is cached, so reads made inside it fill the cache
                // like any other first access.
                OnFlatSharpDeserialized(__CtorContext);
            }
            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.ThumbnailComposite);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// The buffer is kept for the life of the object, which is why memory-copy
            /// reserialization remains possible.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => this.__buffer;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;
            #region Fields
            public override byte TnId
            {
                get
                {
                    // Tests bit 0. On the first access the value is read and the bit set, so the
                    // buffer is touched once for this field.
                    if ((__mask0 & 1) == 0)
                    {
                        this.__index0Value = ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        // The bit is set only after the value is stored, so a set bit always
                        // refers to a filled cache slot.
                        SerializationHelpers.CombineMask(ref __mask0, (byte)(1 << 0));
                    }
                    return this.__index0Value;
                }
                set => FSThrow.NotMutable();
            }
            public override bool Visible
            {
                get
                {
                    // Bit 2 guards Visible. A cached false is told apart from an unread field by
                    // the mask, not by the value.
                    if ((__mask0 & 2) == 0)
                    {
                        this.__index1Value = ReadIndex1Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        SerializationHelpers.CombineMask(ref __mask0, (byte)(1 << 1));
                    }
                    return this.__index1Value;
                }
                set => FSThrow.NotMutable();
            }
            public override ushort Left
            {
                get
                {
                    // Bit 4 guards Left, so a cached 0 is not read again.
                    if ((__mask0 & 4) == 0)
                    {
                        this.__index2Value = ReadIndex2Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        SerializationHelpers.CombineMask(ref __mask0, (byte)(1 << 2));
                    }
                    return this.__index2Value;
                }
                set => FSThrow.NotMutable();
            }
            public override ushort Top
            {
                get
                {
                    // Bit 8 guards Top.
                    if ((__mask0 & 8) == 0)
                    {
                        this.__index3Value = ReadIndex3Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        SerializationHelpers.CombineMask(ref __mask0, (byte)(1 << 3));
                    }
                    return this.__index3Value;
                }
                set => FSThrow.NotMutable();
            }
            public override ushort Width
            {
                get
                {
                    // Bit 16 guards Width.
                    if ((__mask0 & 16) == 0)
                    {
                        this.__index4Value = ReadIndex4Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        SerializationHelpers.CombineMask(ref __mask0, (byte)(1 << 4));
                    }
                    return this.__index4Value;
                }
                set => FSThrow.NotMutable();
            }
            public override ushort Height
            {
                get
                {
                    // Bit 32 guards Height, the highest bit this class uses.
                    if ((__mask0 & 32) == 0)
                    {
                        this.__index5Value = ReadIndex5Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        SerializationHelpers.CombineMask(ref __mask0, (byte)(1 << 5));
                    }
                    return this.__index5Value;
                }
                set => FSThrow.NotMutable();
            }
            #endregion
            #region Helpers
            /// <summary>
            /// Same vtable lookup as in the lazy reader. A zero slot yields the default without
            /// reading any field bytes.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 0);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                // The stored slot value is relative to the table start, not to the vtable.
                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// An absent Visible reads as false and is cached as such.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static bool ReadIndex1Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 1);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return false;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N1B56312394AAA84E32CA7EDCB7D07A5B2E64E1AF0FB7AF7AC68C941AE6659E72.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Left uses the shared 2-byte parse helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex2Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 2);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Top uses the same 2-byte helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 3);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Width uses the same 2-byte helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 4);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Height uses the same 2-byte helper, with 0 as the default.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex5Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 5);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            #endregion
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_d986cab4bca747d1be4d92868d341f25_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer => new tableReader_d986cab4bca747d1be4d92868d341f25_Greedy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        /// <summary>
        /// Immutable snapshot. The constructor reads all six fields, and afterwards the object
        /// holds no reference to the buffer.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy ThumbnailComposite")]
        internal sealed class tableReader_d986cab4bca747d1be4d92868d341f25_Greedy<TInputBuffer> : FENVAVEL.Echo.DataModels.ThumbnailComposite, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// The context is shared per closed generic type and is reported through
            /// DeserializationContext.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);

            #region Value Cache
            /// <summary>
            /// These fields are filled once by the constructor and are then only read.
            /// </summary>
            private byte __index0Value;
            private bool __index1Value;
            private ushort __index2Value;
            private ushort __index3Value;
            private ushort __index4Value;
            private ushort __index5Value;
            #endregion

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public tableReader_d986cab4bca747d1be4d92868d341f25_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // The vtable is a local here because it is needed only while the constructor reads
                // the fields.
                VTable8.Create(buffer, offset, out var vtable);
                // Fields are read in index order. An exception from any parse leaves the
                // constructor, so no partly filled object is returned.
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, vtable, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, vtable, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, vtable, remainingDepth);
                // The hook runs after all six fields are populated.
                OnFlatSharpDeserialized(__CtorContext);
            }
            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.ThumbnailComposite);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// No buffer is kept, so InputBuffer is null and the object cannot be reserialized by
            /// copying bytes.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;
            #region Fields
            public override byte TnId
            {
                // Getters return values copied in the constructor, so later changes to the buffer
                // do not affect them.
                get => this.__index0Value;
                // The snapshot stays read-only: every setter in this class throws.
                set => FSThrow.NotMutable();
            }
            public override bool Visible
            {
                get => this.__index1Value;
                set => FSThrow.NotMutable();
            }
            public override ushort Left
            {
                get => this.__index2Value;
                set => FSThrow.NotMutable();
            }
            public override ushort Top
            {
                get => this.__index3Value;
                set => FSThrow.NotMutable();
            }
            public override ushort Width
            {
                get => this.__index4Value;
                set => FSThrow.NotMutable();
            }
            public override ushort Height
            {
                get => this.__index5Value;
                set => FSThrow.NotMutable();
            }
            #endregion
            #region Helpers
            /// <summary>
            /// Identical lookup to the other readers. A zero slot gives 0.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 0);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// An absent Visible gives false.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static bool ReadIndex1Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 1);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return false;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N1B56312394AAA84E32CA7EDCB7D07A5B2E64E1AF0FB7AF7AC68C941AE6659E72.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Left defaults to 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex2Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 2);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Top defaults to 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 3);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Width defaults to 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 4);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Height defaults to 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex5Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 5);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            #endregion
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_d986cab4bca747d1be4d92868d341f25_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer => new tableReader_d986cab4bca747d1be4d92868d341f25_GreedyMutable<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        /// <summary>
        /// Same eager read as the Greedy reader, but the setters store into the cache fields, so
        /// the object can be edited after parsing.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable ThumbnailComposite")]
        internal sealed class tableReader_d986cab4bca747d1be4d92868d341f25_GreedyMutable<TInputBuffer> : FENVAVEL.Echo.DataModels.ThumbnailComposite, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.GreedyMutable);

            #region Value Cache
            private byte __index0Value;
            private bool __index1Value;
            private ushort __index2Value;
            private ushort __index3Value;
            private ushort __index4Value;
            private ushort __index5Value;
            #endregion

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public tableReader_d986cab4bca747d1be4d92868d341f25_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // The vtable is only needed during construction, so it is not stored.
                VTable8.Create(buffer, offset, out var vtable);
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, vtable, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, vtable, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, vtable, remainingDepth);
                // The hook sees the values exactly as parsed, before any setter can change them.
                OnFlatSharpDeserialized(__CtorContext);
            }
            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.ThumbnailComposite);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// After construction nothing ties this object to the buffer, so edits cannot be
            /// written back by copying the original bytes.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer => null;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;
            #region Fields
            public override byte TnId
            {
                get => this.__index0Value;
                // Assignment changes only this object. The source buffer is never updated.
                set => this.__index0Value = value;
            }
            public override bool Visible
            {
                get => this.__index1Value;
                // Visible accepts any bool, with no validation.
                set => this.__index1Value = value;
            }
            public override ushort Left
            {
                get => this.__index2Value;
                // Left, Top, Width and Height each accept the full ushort range 0 to 65535.
                set => this.__index2Value = value;
            }
            public override ushort Top
            {
                get => this.__index3Value;
                set => this.__index3Value = value;
            }
            public override ushort Width
            {
                get => this.__index4Value;
                set => this.__index4Value = value;
            }
            public override ushort Height
            {
                get => this.__index5Value;
                set => this.__index5Value = value;
            }
            #endregion
            #region Helpers
            /// <summary>
            /// Same lookup as in the other readers, used here only by the constructor.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex0Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 0);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// An absent Visible starts as false.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static bool ReadIndex1Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 1);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return false;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N1B56312394AAA84E32CA7EDCB7D07A5B2E64E1AF0FB7AF7AC68C941AE6659E72.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Left starts as 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex2Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 2);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Top starts as 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 3);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Width starts as 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 4);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            /// <summary>
            /// Height starts as 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex5Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int currentOffset;
                int vtableOffset = vtable.OffsetOf(buffer, 5);

                // Return the default value if missing.
                if (vtableOffset == 0)
                {
                    return 0;
                }

                currentOffset = offset + vtableOffset;
                
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, currentOffset, remainingDepth);
            }
            #endregion
        }
	
        /// <summary>
        /// Holds one TableFieldContext per field, each labelled with the field's full
        /// type-qualified name. Both flag arguments are false for all six.
        /// </summary>
        private static class tableMetadata_45a6433c9e494305827f0236fef7130d
        {
            public static readonly global::FlatSharp.Internal.TableFieldContext TnId = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.ThumbnailComposite.TnId", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext Visible = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.ThumbnailComposite.Visible", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext Left = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.ThumbnailComposite.Left", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext Top = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.ThumbnailComposite.Top", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext Width = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.ThumbnailComposite.Width", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext Height = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.ThumbnailComposite.Height", false, false);
        }
    }
}
