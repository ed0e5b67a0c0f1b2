#nullable enable
#pragma warning disable
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Buffers.Binary;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using FlatSharp;
using FlatSharp.Internal;

namespace FlatSharp.Compiler.Generated.NFC28E01A10DD4DC20E97E0ACA03B5D11ABDF44A6EE9D501772B6588B0E2530A1
{
    internal static class Helpers
    {
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.IsspHexDataHeader value)
        {
            return 21;
        }
        
        internal static void Serialize<TSpanWriter>(
            TSpanWriter spanWriter,
            Span<byte> span,
            FENVAVEL.Echo.DataModels.IsspHexDataHeader value, int offset, SerializationContext context)
            where TSpanWriter : ISpanWriter
        {
            const int ___VT_OFFSET = 11;
            var tableOffset = context.AllocateSpace(___VT_OFFSET, 4);
            spanWriter.WriteUOffset(span, offset, tableOffset);
            var ___currentTableOffset = tableOffset + 4; // skip soffset
            var ___precomputedVtable = 4;
            
            const int vtableSize = 6;
            Span<byte> ___initialVtable = stackalloc byte[vtableSize];

            // numBytes - id: 0
            var field_numBytes = value.NumBytes;
            var ___fieldOffset = tableOffset;
            if (field_numBytes != default(uint))
            {
                ___currentTableOffset += SerializationHelpers.GetAlignmentError(___currentTableOffset, 4); // value type
                
                ___fieldOffset = ___currentTableOffset;
                ___currentTableOffset += 4;
                
                FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize<TSpanWriter>(spanWriter, span, field_numBytes, ___fieldOffset);
                
                ___precomputedVtable = 6;
            }
            
            spanWriter.WriteUShort(___initialVtable, (ushort)(___fieldOffset - tableOffset), 4); // write field
            
            var localLen = ___currentTableOffset - tableOffset;
            context.Offset -= ___VT_OFFSET - localLen;

            // Write vtable
            spanWriter.WriteUShort(___initialVtable, (ushort)___precomputedVtable, 0);
            spanWriter.WriteUShort(___initialVtable, (ushort)localLen, 2);
            
            var vtableOffset = context.FinishVTable(span, ___initialVtable.Slice(0, ___precomputedVtable));
            spanWriter.WriteInt(span, tableOffset - vtableOffset, tableOffset);
        }

        private static class tableMetadata_a4ad424f3f754f9c9553f46b013203c6
        {
            public static readonly TableFieldContext NumBytes = new TableFieldContext("FENVAVEL.Echo.DataModels.IsspHexDataHeader.NumBytes", false, false); // 0
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_0d13b4e87fb64dadbdfc80ca47118778_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_0d13b4e87fb64dadbdfc80ca47118778_Lazy<TInputBuffer>(
                buffer, 
                offset + buffer.ReadUOffset(offset),
                remainingDepth);
        }

        [DebuggerDisplay("Lazy IsspHexDataHeader")]
        internal sealed class tableReader_0d13b4e87fb64dadbdfc80ca47118778_Lazy<TInputBuffer> : FENVAVEL.Echo.DataModels.IsspHexDataHeader, IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Lazy);

            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private VTable4 __vtable;
        
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SetsRequiredMembers]
            public tableReader_0d13b4e87fb64dadbdfc80ca47118778_Lazy(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
        
                VTable4.Create(buffer, offset, out __vtable);
                this.OnFlatSharpDeserialized(__CtorContext);
            }
        
            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.IsspHexDataHeader);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
        
            IInputBuffer? IFlatBufferDeserializedObject.InputBuffer => __buffer;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;
            public override uint NumBytes
            { 
                get => ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth); 
                set => FSThrow.NotMutable();
            }
        
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex0Value(
                TInputBuffer buffer,
                int offset,
                VTable4 vtable,
                short remainingDepth)
            {
                uint value;
                int readOffset = vtable.OffsetOf(buffer, 0);
                if (readOffset == 0)
                {
                    return 0u;
                }
            
                var fieldOffset = offset + readOffset;
                value = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);

                return value;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_0d13b4e87fb64dadbdfc80ca47118778_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_0d13b4e87fb64dadbdfc80ca47118778_Progressive<TInputBuffer>(
                buffer, 
                offset + buffer.ReadUOffset(offset),
                remainingDepth);
        }

        [DebuggerDisplay("Progressive IsspHexDataHeader")]
        internal sealed class tableReader_0d13b4e87fb64dadbdfc80ca47118778_Progressive<TInputBuffer> : FENVAVEL.Echo.DataModels.IsspHexDataHeader, IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Progressive);

            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private VTable4 __vtable;
            private byte __mask0;
            private uint __index0Value;
        
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SetsRequiredMembers]
            public tableReader_0d13b4e87fb64dadbdfc80ca47118778_Progressive(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
        
                VTable4.Create(buffer, offset, out __vtable);
                this.OnFlatSharpDeserialized(__CtorContext);
            }
        
            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.IsspHexDataHeader);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
        
            IInputBuffer? IFlatBufferDeserializedObject.InputBuffer => __buffer;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;
            public override uint NumBytes
            { 
                get{
                    if ((__mask0 & 0x1) == 0)
                    {
                        __index0Value = ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth);
                        SerializationHelpers.CombineMask(ref __mask0, 0x1);
                    }
                    return __index0Value;
                }
                set => FSThrow.NotMutable();
            }
        
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex0Value(
                TInputBuffer buffer,
                int offset,
                VTable4 vtable,
                short remainingDepth)
            {
                uint value;
                int readOffset = vtable.OffsetOf(buffer, 0);
                if (readOffset == 0)
                {
                    return 0u;
                }
            
                var fieldOffset = offset + readOffset;
                value = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);

                return value;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_0d13b4e87fb64dadbdfc80ca47118778_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_0d13b4e87fb64dadbdfc80ca47118778_Greedy<TInputBuffer>(
                buffer, 
                offset + buffer.ReadUOffset(offset),
                remainingDepth);
        }

        [DebuggerDisplay("Greedy IsspHexDataHeader")]
        internal sealed class tableReader_0d13b4e87fb64dadbdfc80ca47118778_Greedy<TInputBuffer> : FENVAVEL.Echo.DataModels.IsspHexDataHeader, IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);

            private uint __index0Value;
        
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SetsRequiredMembers]
            public tableReader_0d13b4e87fb64dadbdfc80ca47118778_Greedy(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                VTable4.Create(buffer, offset, out var __vtable);
                __index0Value = ReadIndex0Value(buffer, offset, __vtable, remainingDepth);
                this.OnFlatSharpDeserialized(__CtorContext);
            }
        
            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.IsspHexDataHeader);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
        
            IInputBuffer? IFlatBufferDeserializedObject.InputBuffer => null;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;
            public override uint NumBytes
            { 
                get => __index0Value; 
                set => FSThrow.NotMutable();
            }
        
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex0Value(
                TInputBuffer buffer,
                int offset,
                VTable4 vtable,
                short remainingDepth)
            {
                uint value;
                int readOffset = vtable.OffsetOf(buffer, 0);
                if (readOffset == 0)
                {
                    return 0u;
                }
            
                var fieldOffset = offset + readOffset;
                value = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);

                return value;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static tableReader_0d13b4e87fb64dadbdfc80ca47118778_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_0d13b4e87fb64dadbdfc80ca47118778_GreedyMutable<TInputBuffer>(
                buffer, 
                offset + buffer.ReadUOffset(offset),
                remainingDepth);
        }

        [DebuggerDisplay("GreedyMutable IsspHexDataHeader")]
        internal sealed class tableReader_0d13b4e87fb64dadbdfc80ca47118778_GreedyMutable<TInputBuffer> : FENVAVEL.Echo.DataModels.IsspHexDataHeader, IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.GreedyMutable);

            private uint __index0Value;
        
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SetsRequiredMembers]
            public tableReader_0d13b4e87fb64dadbdfc80ca47118778_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                VTable4.Create(buffer, offset, out var __vtable);
                __index0Value = ReadIndex0Value(buffer, offset, __vtable, remainingDepth);
                this.OnFlatSharpDeserialized(__CtorContext);
            }
        
            Type IFlatBufferDeserializedObject.TableOrStructType => typeof(FENVAVEL.Echo.DataModels.IsspHexDataHeader);
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
        
            IInputBuffer? IFlatBufferDeserializedObject.InputBuffer => null;
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;
            public override uint NumBytes
            { 
                get => __index0Value; 
                set => __index0Value = value;
            }
        
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex0Value(
                TInputBuffer buffer,
                int offset,
                VTable4 vtable,
                short remainingDepth)
            {
                uint value;
                int readOffset = vtable.OffsetOf(buffer, 0);
                if (readOffset == 0)
                {
                    return 0u;
                }
            
                var fieldOffset = offset + readOffset;
                value = FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);

                return value;
            }
        }

    }

}

namespace FlatSharp.Compiler.Generated.N201C5474BC27197CB4537C621F8A35088C3AF732CEEA80C55F4A69376E45616E
{
    internal static class Helpers
    {
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.MessageVariant value)
        {
            int maxSize = 0;
            const int primaryTableSize = 7;
            var index = value.Discriminator;
            switch ((int)index)
            {
            
            case 1:
                maxSize = primaryTableSize + FlatSharp.Compiler.Generated.N1D677A1A1612373784A13D4116DB74643ABB6C3EAD7BA85A8301929FF18382BF.Helpers.GetMaxSize(value.Item1);
                break;
            
            case 2:
                maxSize = primaryTableSize + FlatSharp.Compiler.Generated.NFC28E01A10DD4DC20E97E0ACA03B5D11ABDF44A6EE9D501772B6588B0E2530A1.Helpers.GetMaxSize(value.Item2);
                break;
            
            default:
                FSThrow.InvalidOperation_InvalidUnionDiscriminator<FENVAVEL.Echo.DataModels.MessageVariant>(index);
                break;
            }

            return maxSize;
        }

        internal static void Serialize<TSpanWriter>(
            TSpanWriter spanWriter,
            Span<byte> span,
            FENVAVEL.Echo.DataModels.MessageVariant value, ref (int discriminator, int data) offset, SerializationContext context)
            where TSpanWriter : ISpanWriter
        {
            var index = value.Discriminator;
            spanWriter.WriteByte(span, index, offset.discriminator);
            switch ((int)index)
            {
            
            case 1:
                var item1Offset = offset.data;
                FlatSharp.Compiler.Generated.N1D677A1A1612373784A13D4116DB74643ABB6C3EAD7BA85A8301929FF18382BF.Helpers.Serialize(spanWriter, span, value.Item1, item1Offset, context);
                break;
            
            case 2:
                var item2Offset = offset.data;
                FlatSharp.Compiler.Generated.NFC28E01A10DD4DC20E97E0ACA03B5D11ABDF44A6EE9D501772B6588B0E2530A1.Helpers.Serialize(spanWriter, span, value.Item2, item2Offset, context);
                break;
            
            default:
                FSThrow.InvalidOperation_InvalidUnionDiscriminator<FENVAVEL.Echo.DataModels.MessageVariant>(index);
                break;
            }
        }

        internal static FENVAVEL.Echo.DataModels.MessageVariant Parse_Lazy<TInputBuffer>(TInputBuffer buffer, ref (int discriminator, int data) offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            var index = buffer.ReadByte(offset.discriminator);
            switch ((int)index)
            {
                
                case 1:
                    var Item1 = FlatSharp.Compiler.Generated.N1D677A1A1612373784A13D4116DB74643ABB6C3EAD7BA85A8301929FF18382BF.Helpers.Parse_Lazy(buffer, offset.data, remainingDepth);
                    return new FENVAVEL.Echo.DataModels.MessageVariant(Item1);
                
                case 2:
                    var Item2 = FlatSharp.Compiler.Generated.NFC28E01A10DD4DC20E97E0ACA03B5D11ABDF44A6EE9D501772B6588B0E2530A1.Helpers.Parse_Lazy(buffer, offset.data, remainingDepth);
                    return new FENVAVEL.Echo.DataModels.MessageVariant(Item2);
                
                default:
                    FSThrow.InvalidOperation_InvalidUnionDiscriminator<FENVAVEL.Echo.DataModels.MessageVariant>(index);
                    return default;
            }
        }

        internal static FENVAVEL.Echo.DataModels.MessageVariant Parse_Progressive<TInputBuffer>(TInputBuffer buffer, ref (int discriminator, int data) offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            var index = buffer.ReadByte(offset.discriminator);
            switch ((int)index)
            {
                
                case 1:
                    var Item1 = FlatSharp.Compiler.Generated.N1D677A1A1612373784A13D4116DB74643ABB6C3EAD7BA85A8301929FF18382BF.Helpers.Parse_Progressive(buffer, offset.data, remainingDepth);
                    return new FENVAVEL.Echo.DataModels.MessageVariant(Item1);
                
                case 2:
                    var Item2 = FlatSharp.Compiler.Generated.NFC28E01A10DD4DC20E97E0ACA03B5D11ABDF44A6EE9D501772B6588B0E2530A1.Helpers.Parse_Progressive(buffer, offset.data, remainingDepth);
                    return new FENVAVEL.Echo.DataModels.MessageVariant(Item2);
                
                default:
                    FSThrow.InvalidOperation_InvalidUnionDiscriminator<FENVAVEL.Echo.DataModels.MessageVariant>(index);
                    return default;
            }
        }

        internal static FENVAVEL.Echo.DataModels.MessageVariant Parse_Greedy<TInputBuffer>(TInputBuffer buffer, ref (int discriminator, int data) offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            var index = buffer.ReadByte(offset.discriminator);
            switch ((int)index)
            {
                
                case 1:
                    var Item1 = FlatSharp.Compiler.Generated.N1D677A1A1612373784A13D4116DB74643ABB6C3EAD7BA85A8301929FF18382BF.Helpers.Parse_Greedy(buffer, offset.data, remainingDepth);
                    return new FENVAVEL.Echo.DataModels.MessageVariant(Item1);
                
                case 2:
                    var Item2 = FlatSharp.Compiler.Generated.NFC28E01A10DD4DC20E97E0ACA03B5D11ABDF44A6EE9D501772B6588B0E2530A1.Helpers.Parse_Greedy(buffer, offset.data, remainingDepth);
                    return new FENVAVEL.Echo.DataModels.MessageVariant(Item2);
                
                default:
                    FSThrow.InvalidOperation_InvalidUnionDiscriminator<FENVAVEL.Echo.DataModels.MessageVariant>(index);
                    return default;
            }
        }

        internal static FENVAVEL.Echo.DataModels.MessageVariant Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, ref (int discriminator, int data) offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            var index = buffer.ReadByte(offset.discriminator);
            switch ((int)index)
            {
                
                case 1:
                    var Item1 = FlatSharp.Compiler.Generated.N1D677A1A1612373784A13D4116DB74643ABB6C3EAD7BA85A8301929FF18382BF.Helpers.Parse_GreedyMutable(buffer, offset.data, remainingDepth);
                    return new FENVAVEL.Echo.DataModels.MessageVariant(Item1);
                
                case 2:
                    var Item2 = FlatSharp.Compiler.Generated.NFC28E01A10DD4DC20E97E0ACA03B5D11ABDF44A6EE9D501772B6588B0E2530A1.Helpers.Parse_GreedyMutable(buffer, offset.data, remainingDepth);
                    return new FENVAVEL.Echo.DataModels.MessageVariant(Item2);
                
                default:
                    FSThrow.InvalidOperation_InvalidUnionDiscriminator<FENVAVEL.Echo.DataModels.MessageVariant>(index);
                    return default;
            }
        }
    }

}
