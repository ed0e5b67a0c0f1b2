#pragma warning disable

#nullable enable
namespace FlatSharp.Compiler.Generated.NDD2F714C7ED0412ABC8F77781D5AC20BF7612E4B98339CCEDDBB1BAE0D594734
{
    internal static class Helpers
    {
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.DeviceStatus value)
        {
            int state = 146;
            var _prop1 = value.FpgaVersion;
            if (_prop1 is not null) state += global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.GetMaxSize(_prop1);
            var _prop2 = value.Rpu0Version;
            if (_prop2 is not null) state += global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.GetMaxSize(_prop2);
            return state;
        }

        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, global::System.Span<byte> span, global::FENVAVEL.Echo.DataModels.DeviceStatus value, int offset, global::FlatSharp.Internal.SerializationContext context)
            where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            var actualOffset = context.AllocateSpace(106, 4);
            global::FlatSharp.Internal.SpanWriterExtensions.WriteUOffset(spanWriter, span, offset, actualOffset);
            var start = actualOffset + 4;
            int vtableSize = 36;
            global::System.Span<byte> __vtable = stackalloc byte[36];

            var _prop1 = value.FpgaVersion;
            var _prop2 = value.Rpu0Version;
            var _prop3 = value.SysMonPLTemperatureCurrent;
            var _prop4 = value.SysMonPLTemperatureMaxMeasured;
            var _prop5 = value.ThumbnailStatus;
            var _prop6 = value.MaxNumThumbnails;
            var _prop7 = value.R5OverrunCount;
            var _prop8 = value.A53OverrunCount;
            var _prop9 = value.LoopTime;
            var _prop10 = value.LoopTimeFsync2SysData;
            var _prop11 = value.LoopTimeSysData;
            var _prop12 = value.LoopTimeSysStatus;
            var _prop13 = value.MaxLoopTime;
            var _prop14 = value.MaxloopTimeFsync2SysData;
            var _prop15 = value.MaxloopTimeSysData;
            var _prop16 = value.MaxloopTimeSysStatus;
            var _actualOffset17 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
            _actualOffset17 = start;
            start += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, _prop16, _actualOffset17);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset17 - actualOffset), 34);
            var _actualOffset15 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
            _actualOffset15 = start;
            start += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, _prop15, _actualOffset15);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset15 - actualOffset), 32);
            var _actualOffset13 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
            _actualOffset13 = start;
            start += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, _prop14, _actualOffset13);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset13 - actualOffset), 30);
            var _actualOffset12 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
            _actualOffset12 = start;
            start += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, _prop13, _actualOffset12);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset12 - actualOffset), 28);
            var _actualOffset11 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
            _actualOffset11 = start;
            start += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, _prop12, _actualOffset11);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset11 - actualOffset), 26);
            var _actualOffset10 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
            _actualOffset10 = start;
            start += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, _prop11, _actualOffset10);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset10 - actualOffset), 24);
            var _actualOffset9 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
            _actualOffset9 = start;
            start += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, _prop10, _actualOffset9);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset9 - actualOffset), 22);
            var _actualOffset8 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
            _actualOffset8 = start;
            start += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, _prop9, _actualOffset8);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset8 - actualOffset), 20);
            var _actualOffset7 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
            _actualOffset7 = start;
            start += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, _prop8, _actualOffset7);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset7 - actualOffset), 18);
            var _actualOffset6 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
            _actualOffset6 = start;
            start += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, _prop7, _actualOffset6);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset6 - actualOffset), 16);
            var _actualOffset5 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
            _actualOffset5 = start;
            start += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, _prop4, _actualOffset5);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset5 - actualOffset), 10);
            var _actualOffset4 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
            _actualOffset4 = start;
            start += 4;
            global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, _prop3, _actualOffset4);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset4 - actualOffset), 8);
            var _actualOffset3 = actualOffset;
            if (_prop2 is not null)
            {
                start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
                _actualOffset3 = start;
                start += 4;
            }
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset3 - actualOffset), 6);
            var _actualOffset2 = actualOffset;
            if (_prop1 is not null)
            {
                start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 4);
                _actualOffset2 = start;
                start += 4;
            }
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset2 - actualOffset), 4);
            var _actualOffset5_1 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 2);
            _actualOffset5_1 = start;
            start += 2;
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize(spanWriter, span, _prop5, _actualOffset5_1);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset5_1 - actualOffset), 12);
            var _actualOffset6_1 = actualOffset;
            start += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(start, 1);
            _actualOffset6_1 = start;
            start++;
            global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, _prop6, _actualOffset6_1);
            spanWriter.WriteUShort(__vtable, (ushort)(_actualOffset6_1 - actualOffset), 14);

            var vtableActualSize = start - actualOffset;
            context.Offset -= 106 - vtableActualSize; // hack to support FlatSharp's bad API, reduce size to actual.
            spanWriter.WriteUShort(__vtable, (ushort)vtableSize, 0);
            spanWriter.WriteUShort(__vtable, (ushort)vtableActualSize, 2);
            var vtableOffset = context.FinishVTable(span, __vtable.Slice(0, vtableSize));

            spanWriter.WriteInt(span, actualOffset - vtableOffset, actualOffset);

            if (_actualOffset3 != actualOffset) global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Serialize(spanWriter, span, _prop2, _actualOffset3, context);
            if (_actualOffset2 != actualOffset) global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Serialize(spanWriter, span, _prop1, _actualOffset2, context);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_a00460dc83e94388b9f87aa51730f8fb_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth)
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            return new tableReader_a00460dc83e94388b9f87aa51730f8fb_Lazy<TInputBuffer>(buffer, offset + global::FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset), remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_a00460dc83e94388b9f87aa51730f8fb_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth)
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            return new tableReader_a00460dc83e94388b9f87aa51730f8fb_Progressive<TInputBuffer>(buffer, offset + global::FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset), remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_a00460dc83e94388b9f87aa51730f8fb_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth)
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            return new tableReader_a00460dc83e94388b9f87aa51730f8fb_Greedy<TInputBuffer>(buffer, offset + global::FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset), remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_a00460dc83e94388b9f87aa51730f8fb_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth)
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            return new tableReader_a00460dc83e94388b9f87aa51730f8fb_GreedyMutable<TInputBuffer>(buffer, offset + global::FlatSharp.Internal.InputBufferExtensions.ReadUOffset(buffer, offset), remainingDepth);
        }

        [global::System.Diagnostics.DebuggerDisplay("Lazy DeviceStatus")]
        internal sealed class tableReader_a00460dc83e94388b9f87aa51730f8fb_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.DeviceStatus, global::FlatSharp.IFlatBufferDeserializedObject
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            private static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new global::FlatSharp.FlatBufferDeserializationContext(global::FlatSharp.FlatBufferDeserializationOption.Lazy);

            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private global::FlatSharp.Internal.VTableGeneric __vtable;

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_a00460dc83e94388b9f87aa51730f8fb_Lazy(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                global::FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out this.__vtable);
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            global::System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.DeviceStatus);

            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => this.__buffer;

            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            public override global::FENVAVEL.Echo.DataModels.VersionInfo FpgaVersion { get => ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override global::FENVAVEL.Echo.DataModels.VersionInfo Rpu0Version { get => ReadIndex1Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint SysMonPLTemperatureCurrent { get => ReadIndex2Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint SysMonPLTemperatureMaxMeasured { get => ReadIndex3Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override ushort ThumbnailStatus { get => ReadIndex4Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override byte MaxNumThumbnails { get => ReadIndex5Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint R5OverrunCount { get => ReadIndex6Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint A53OverrunCount { get => ReadIndex7Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint LoopTime { get => ReadIndex8Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint LoopTimeFsync2SysData { get => ReadIndex9Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint LoopTimeSysData { get => ReadIndex10Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint LoopTimeSysStatus { get => ReadIndex11Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint MaxLoopTime { get => ReadIndex12Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint MaxloopTimeFsync2SysData { get => ReadIndex13Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint MaxloopTimeSysData { get => ReadIndex14Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint MaxloopTimeSysStatus { get => ReadIndex15Value(__buffer, __offset, __vtable, __remainingDepth); set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VersionInfo ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 0);
                if (___vtabs == 0)
                {
                    return default(global::FENVAVEL.Echo.DataModels.VersionInfo);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Parse_Lazy(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VersionInfo ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 1);
                if (___vtabs == 0)
                {
                    return default(global::FENVAVEL.Echo.DataModels.VersionInfo);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Parse_Lazy(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 2);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 3);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 4);
                if (___vtabs == 0)
                {
                    return default(ushort);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 5);
                if (___vtabs == 0)
                {
                    return default(byte);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 6);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 7);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 8);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 9);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 10);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 11);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 12);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 13);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 14);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 15);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }
        }

        [global::System.Diagnostics.DebuggerDisplay("Progressive DeviceStatus")]
        internal sealed class tableReader_a00460dc83e94388b9f87aa51730f8fb_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.DeviceStatus, global::FlatSharp.IFlatBufferDeserializedObject
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            private static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new global::FlatSharp.FlatBufferDeserializationContext(global::FlatSharp.FlatBufferDeserializationOption.Progressive);

            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private global::FlatSharp.Internal.VTableGeneric __vtable;
            private byte __mask0;

            private global::FENVAVEL.Echo.DataModels.VersionInfo __index0Value;
            private global::FENVAVEL.Echo.DataModels.VersionInfo __index1Value;
            private uint __index2Value;
            private uint __index3Value;
            private ushort __index4Value;
            private byte __index5Value;
            private uint __index6Value;
            private uint __index7Value;
            private byte __mask1;

            private uint __index8Value;
            private uint __index9Value;
            private uint __index10Value;
            private uint __index11Value;
            private uint __index12Value;
            private uint __index13Value;
            private uint __index14Value;
            private uint __index15Value;

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_a00460dc83e94388b9f87aa51730f8fb_Progressive(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                global::FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out this.__vtable);
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            global::System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.DeviceStatus);

            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => this.__buffer;

            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            public override global::FENVAVEL.Echo.DataModels.VersionInfo FpgaVersion
            {
                get
                {
                    unchecked
                    {
                        if ((__mask0 & (1u << 0)) == 0)
                        {
                            __index0Value = ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (byte)(1u << 0));
                        }

                        return __index0Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override global::FENVAVEL.Echo.DataModels.VersionInfo Rpu0Version
            {
                get
                {
                    unchecked
                    {
                        if ((__mask0 & (1u << 1)) == 0)
                        {
                            __index1Value = ReadIndex1Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (byte)(1u << 1));
                        }

                        return __index1Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override uint SysMonPLTemperatureCurrent
            {
                get
                {
                    unchecked
                    {
                        if ((__mask0 & (1u << 2)) == 0)
                        {
                            __index2Value = ReadIndex2Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (byte)(1u << 2));
                        }

                        return __index2Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override uint SysMonPLTemperatureMaxMeasured
            {
                get
                {
                    unchecked
                    {
                        if ((__mask0 & (1u << 3)) == 0)
                        {
                            __index3Value = ReadIndex3Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (byte)(1u << 3));
                        }

                        return __index3Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override ushort ThumbnailStatus
            {
                get
                {
                    unchecked
                    {
                        if ((__mask0 & (1u << 4)) == 0)
                        {
                            __index4Value = ReadIndex4Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (byte)(1u << 4));
                        }

                        return __index4Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override byte MaxNumThumbnails
            {
                get
                {
                    unchecked
                    {
                        if ((__mask0 & (1u << 5)) == 0)
                        {
                            __index5Value = ReadIndex5Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (byte)(1u << 5));
                        }

                        return __index5Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override uint R5OverrunCount
            {
                get
                {
                    unchecked
                    {
                        if ((__mask0 & (1u << 6)) == 0)
                        {
                            __index6Value = ReadIndex6Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (byte)(1u << 6));
                        }

                        return __index6Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override uint A53OverrunCount
            {
                get
                {
                    unchecked
                    {
                        if ((__mask0 & (1u << 7)) == 0)
                        {
                            __index7Value = ReadIndex7Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, (byte)(1u << 7));
                        }

                        return __index7Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override uint LoopTime
            {
                get
                {
                    unchecked
                    {
                        if ((__mask1 & (1u << 0)) == 0)
                        {
                            __index8Value = ReadIndex8Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, (byte)(1u << 0));
                        }

                        return __index8Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override uint LoopTimeFsync2SysData
            {
                get
                {
                    unchecked
                    {
                        if ((__mask1 & (1u << 1)) == 0)
                        {
                            __index9Value = ReadIndex9Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, (byte)(1u << 1));
                        }

                        return __index9Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override uint LoopTimeSysData
            {
                get
                {
                    unchecked
                    {
                        if ((__mask1 & (1u << 2)) == 0)
                        {
                            __index10Value = ReadIndex10Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, (byte)(1u << 2));
                        }

                        return __index10Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override uint LoopTimeSysStatus
            {
                get
                {
                    unchecked
                    {
                        if ((__mask1 & (1u << 3)) == 0)
                        {
                            __index11Value = ReadIndex11Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, (byte)(1u << 3));
                        }

                        return __index11Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override uint MaxLoopTime
            {
                get
                {
                    unchecked
                    {
                        if ((__mask1 & (1u << 4)) == 0)
                        {
                            __index12Value = ReadIndex12Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, (byte)(1u << 4));
                        }

                        return __index12Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override uint MaxloopTimeFsync2SysData
            {
                get
                {
                    unchecked
                    {
                        if ((__mask1 & (1u << 5)) == 0)
                        {
                            __index13Value = ReadIndex13Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, (byte)(1u << 5));
                        }

                        return __index13Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override uint MaxloopTimeSysData
            {
                get
                {
                    unchecked
                    {
                        if ((__mask1 & (1u << 6)) == 0)
                        {
                            __index14Value = ReadIndex14Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, (byte)(1u << 6));
                        }

                        return __index14Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            public override uint MaxloopTimeSysStatus
            {
                get
                {
                    unchecked
                    {
                        if ((__mask1 & (1u << 7)) == 0)
                        {
                            __index15Value = ReadIndex15Value(__buffer, __offset, __vtable, __remainingDepth);
                            global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, (byte)(1u << 7));
                        }

                        return __index15Value;
                    }
                }

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VersionInfo ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 0);
                if (___vtabs == 0)
                {
                    return default(global::FENVAVEL.Echo.DataModels.VersionInfo);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Parse_Progressive(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VersionInfo ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 1);
                if (___vtabs == 0)
                {
                    return default(global::FENVAVEL.Echo.DataModels.VersionInfo);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Parse_Progressive(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 2);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 3);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 4);
                if (___vtabs == 0)
                {
                    return default(ushort);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 5);
                if (___vtabs == 0)
                {
                    return default(byte);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 6);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 7);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 8);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 9);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 10);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 11);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 12);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 13);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 14);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 15);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }
        }

        [global::System.Diagnostics.DebuggerDisplay("Greedy DeviceStatus")]
        internal sealed class tableReader_a00460dc83e94388b9f87aa51730f8fb_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.DeviceStatus, global::FlatSharp.IFlatBufferDeserializedObject
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            private static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new global::FlatSharp.FlatBufferDeserializationContext(global::FlatSharp.FlatBufferDeserializationOption.Greedy);

            private global::FENVAVEL.Echo.DataModels.VersionInfo __index0Value;
            private global::FENVAVEL.Echo.DataModels.VersionInfo __index1Value;
            private uint __index2Value;
            private uint __index3Value;
            private ushort __index4Value;
            private byte __index5Value;
            private uint __index6Value;
            private uint __index7Value;
            private uint __index8Value;
            private uint __index9Value;
            private uint __index10Value;
            private uint __index11Value;
            private uint __index12Value;
            private uint __index13Value;
            private uint __index14Value;
            private uint __index15Value;

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_a00460dc83e94388b9f87aa51730f8fb_Greedy(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                global::FlatSharp.Internal.VTableGeneric __vtable;
                global::FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out __vtable);
                this.__index0Value = ReadIndex0Value(buffer, offset, __vtable, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, __vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, __vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, __vtable, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, __vtable, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, __vtable, remainingDepth);
                this.__index6Value = ReadIndex6Value(buffer, offset, __vtable, remainingDepth);
                this.__index7Value = ReadIndex7Value(buffer, offset, __vtable, remainingDepth);
                this.__index8Value = ReadIndex8Value(buffer, offset, __vtable, remainingDepth);
                this.__index9Value = ReadIndex9Value(buffer, offset, __vtable, remainingDepth);
                this.__index10Value = ReadIndex10Value(buffer, offset, __vtable, remainingDepth);
                this.__index11Value = ReadIndex11Value(buffer, offset, __vtable, remainingDepth);
                this.__index12Value = ReadIndex12Value(buffer, offset, __vtable, remainingDepth);
                this.__index13Value = ReadIndex13Value(buffer, offset, __vtable, remainingDepth);
                this.__index14Value = ReadIndex14Value(buffer, offset, __vtable, remainingDepth);
                this.__index15Value = ReadIndex15Value(buffer, offset, __vtable, remainingDepth);
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            global::System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.DeviceStatus);

            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;

            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            public override global::FENVAVEL.Echo.DataModels.VersionInfo FpgaVersion { get => __index0Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override global::FENVAVEL.Echo.DataModels.VersionInfo Rpu0Version { get => __index1Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint SysMonPLTemperatureCurrent { get => __index2Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint SysMonPLTemperatureMaxMeasured { get => __index3Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override ushort ThumbnailStatus { get => __index4Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override byte MaxNumThumbnails { get => __index5Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint R5OverrunCount { get => __index6Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint A53OverrunCount { get => __index7Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint LoopTime { get => __index8Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint LoopTimeFsync2SysData { get => __index9Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint LoopTimeSysData { get => __index10Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint LoopTimeSysStatus { get => __index11Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint MaxLoopTime { get => __index12Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint MaxloopTimeFsync2SysData { get => __index13Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint MaxloopTimeSysData { get => __index14Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            public override uint MaxloopTimeSysStatus { get => __index15Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VersionInfo ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 0);
                if (___vtabs == 0)
                {
                    return default(global::FENVAVEL.Echo.DataModels.VersionInfo);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Parse_Greedy(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VersionInfo ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 1);
                if (___vtabs == 0)
                {
                    return default(global::FENVAVEL.Echo.DataModels.VersionInfo);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Parse_Greedy(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 2);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 3);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 4);
                if (___vtabs == 0)
                {
                    return default(ushort);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 5);
                if (___vtabs == 0)
                {
                    return default(byte);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 6);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 7);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 8);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 9);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 10);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 11);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 12);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 13);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 14);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 15);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }
        }

        [global::System.Diagnostics.DebuggerDisplay("GreedyMutable DeviceStatus")]
        internal sealed class tableReader_a00460dc83e94388b9f87aa51730f8fb_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.DeviceStatus, global::FlatSharp.IFlatBufferDeserializedObject
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            private static readonly global::FlatSharp.FlatBufferDeserializationContext __CtorContext = new global::FlatSharp.FlatBufferDeserializationContext(global::FlatSharp.FlatBufferDeserializationOption.GreedyMutable);

            private global::FENVAVEL.Echo.DataModels.VersionInfo __index0Value;
            private global::FENVAVEL.Echo.DataModels.VersionInfo __index1Value;
            private uint __index2Value;
            private uint __index3Value;
            private ushort __index4Value;
            private byte __index5Value;
            private uint __index6Value;
            private uint __index7Value;
            private uint __index8Value;
            private uint __index9Value;
            private uint __index10Value;
            private uint __index11Value;
            private uint __index12Value;
            private uint __index13Value;
            private uint __index14Value;
            private uint __index15Value;

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_a00460dc83e94388b9f87aa51730f8fb_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth)
                : base(__CtorContext)
            {
                global::FlatSharp.Internal.VTableGeneric __vtable;
                global::FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out __vtable);
                this.__index0Value = ReadIndex0Value(buffer, offset, __vtable, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, __vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, __vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, __vtable, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, __vtable, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, __vtable, remainingDepth);
                this.__index6Value = ReadIndex6Value(buffer, offset, __vtable, remainingDepth);
                this.__index7Value = ReadIndex7Value(buffer, offset, __vtable, remainingDepth);
                this.__index8Value = ReadIndex8Value(buffer, offset, __vtable, remainingDepth);
                this.__index9Value = ReadIndex9Value(buffer, offset, __vtable, remainingDepth);
                this.__index10Value = ReadIndex10Value(buffer, offset, __vtable, remainingDepth);
                this.__index11Value = ReadIndex11Value(buffer, offset, __vtable, remainingDepth);
                this.__index12Value = ReadIndex12Value(buffer, offset, __vtable, remainingDepth);
                this.__index13Value = ReadIndex13Value(buffer, offset, __vtable, remainingDepth);
                this.__index14Value = ReadIndex14Value(buffer, offset, __vtable, remainingDepth);
                this.__index15Value = ReadIndex15Value(buffer, offset, __vtable, remainingDepth);
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            global::System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.DeviceStatus);

            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;

            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;

            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;

            public override global::FENVAVEL.Echo.DataModels.VersionInfo FpgaVersion { get => __index0Value; set => __index0Value = value; }

            public override global::FENVAVEL.Echo.DataModels.VersionInfo Rpu0Version { get => __index1Value; set => __index1Value = value; }

            public override uint SysMonPLTemperatureCurrent { get => __index2Value; set => __index2Value = value; }

            public override uint SysMonPLTemperatureMaxMeasured { get => __index3Value; set => __index3Value = value; }

            public override ushort ThumbnailStatus { get => __index4Value; set => __index4Value = value; }

            public override byte MaxNumThumbnails { get => __index5Value; set => __index5Value = value; }

            public override uint R5OverrunCount { get => __index6Value; set => __index6Value = value; }

            public override uint A53OverrunCount { get => __index7Value; set => __index7Value = value; }

            public override uint LoopTime { get => __index8Value; set => __index8Value = value; }

            public override uint LoopTimeFsync2SysData { get => __index9Value; set => __index9Value = value; }

            public override uint LoopTimeSysData { get => __index10Value; set => __index10Value = value; }

            public override uint LoopTimeSysStatus { get => __index11Value; set => __index11Value = value; }

            public override uint MaxLoopTime { get => __index12Value; set => __index12Value = value; }

            public override uint MaxloopTimeFsync2SysData { get => __index13Value; set => __index13Value = value; }

            public override uint MaxloopTimeSysData { get => __index14Value; set => __index14Value = value; }

            public override uint MaxloopTimeSysStatus { get => __index15Value; set => __index15Value = value; }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VersionInfo ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 0);
                if (___vtabs == 0)
                {
                    return default(global::FENVAVEL.Echo.DataModels.VersionInfo);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Parse_GreedyMutable(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VersionInfo ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 1);
                if (___vtabs == 0)
                {
                    return default(global::FENVAVEL.Echo.DataModels.VersionInfo);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Parse_GreedyMutable(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 2);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 3);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 4);
                if (___vtabs == 0)
                {
                    return default(ushort);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 5);
                if (___vtabs == 0)
                {
                    return default(byte);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 6);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 7);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 8);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 9);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 10);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 11);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 12);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 13);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 14);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vt_offset;
                int ___vtabs = vtable.OffsetOf(buffer, 15);
                if (___vtabs == 0)
                {
                    return default(uint);
                }

                vt_offset = offset + ___vtabs;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, vt_offset, remainingDepth);
            }
        }

        private static class tableMetadata_ec582d0e7be2403fa4cd8564564550fc
        {
            public static readonly global::FlatSharp.Internal.TableFieldContext FpgaVersion = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.FpgaVersion", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext Rpu0Version = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.Rpu0Version", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext SysMonPLTemperatureCurrent = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.SysMonPLTemperatureCurrent", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext SysMonPLTemperatureMaxMeasured = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.SysMonPLTemperatureMaxMeasured", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext ThumbnailStatus = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.ThumbnailStatus", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext MaxNumThumbnails = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.MaxNumThumbnails", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext R5OverrunCount = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.R5OverrunCount", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext A53OverrunCount = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.A53OverrunCount", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext LoopTime = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.LoopTime", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext LoopTimeFsync2SysData = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.LoopTimeFsync2SysData", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext LoopTimeSysData = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.LoopTimeSysData", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext LoopTimeSysStatus = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.LoopTimeSysStatus", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext MaxLoopTime = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.MaxLoopTime", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext MaxloopTimeFsync2SysData = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.MaxloopTimeFsync2SysData", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext MaxloopTimeSysData = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.MaxloopTimeSysData", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext MaxloopTimeSysStatus = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.DeviceStatus.MaxloopTimeSysStatus", false, false);
        }
    }
}

#nullable restore
#pragma warning restore
