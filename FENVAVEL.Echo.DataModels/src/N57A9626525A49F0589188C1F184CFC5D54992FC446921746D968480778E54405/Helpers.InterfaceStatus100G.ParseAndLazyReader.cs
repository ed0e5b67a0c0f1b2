/*
 * Turns a position in a FlatBuffers input buffer into an InterfaceStatus100G object that reads its
 * values from that buffer. Each Parse_ helper resolves the stored relative offset to the table's
 * absolute start and passes that start, the buffer and a remaining-depth count to the reader class
 * named by its suffix. The Lazy reader keeps only the buffer, the table position, the depth and
 * the table's vtable. Each of its 77 property getters reads one vtable slot from the buffer on
 * every access, with slots 0 through 76 in declaration order. Every setter rejects writes, so
 * nothing set through this object can diverge from the buffer.
 */
using System;
using FlatSharp.Internal;

namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    internal static partial class Helpers
    {
        /// <summary>
        /// Resolves the reference at offset and builds a Lazy reader; AggressiveInlining asks the
        /// JIT to fold this thin wrapper into its caller. The other three Parse_ helpers take the
        /// same steps and differ only in the reader class they construct.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_304020ce3d6d4620a4247fd9e38bec0b_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // offset points at a FlatBuffers uoffset, an unsigned distance counted forward from
            // its own position, so adding the two gives the table start. For example, with offset
            // 8 and a stored value of 24, the reader is built at 32. The reader never sees the
            // referencing slot, only the table itself.
            return new global::FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Lazy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Same resolution as Parse_Lazy, but builds the Progressive reader; which reading strategy
        /// applies is decided by the helper the caller picks, not by anything in the data.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // remainingDepth is passed through untouched; these helpers do no depth arithmetic
            // themselves and leave it to the reader they create.
            return new global::FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Builds the Greedy reader from the same resolved position; like the other helpers it
        /// reads exactly one 32-bit uoffset itself before handing off.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_304020ce3d6d4620a4247fd9e38bec0b_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new global::FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Greedy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Returns the concrete generic reader type rather than InterfaceStatus100G, so
        /// TInputBuffer stays known to the caller without a cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_304020ce3d6d4620a4247fd9e38bec0b_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new global::FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_GreedyMutable<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Lazy parser for FENVAVEL.Echo.DataModels.InterfaceStatus100G.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("Lazy InterfaceStatus100G")]
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus100G, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// The buffer the table lives in, kept for the object's whole life. Getters go back to
            /// it on every read, so later changes to its bytes show up in later property values.
            /// None of these four fields is reassigned after the constructor.
            /// </summary>
            private TInputBuffer __buffer;
            /// <summary>
            /// Absolute start of the table, already resolved by Parse_Lazy; every getter passes it
            /// so that field positions taken from the vtable can be counted from it.
            /// </summary>
            private int __offset;
            /// <summary>
            /// Depth count received from the caller; this class never decrements it and hands it
            /// unchanged to every field read.
            /// </summary>
            private short __remainingDepth;
            /// <summary>
            /// The table's vtable, filled once in the constructor and kept here so getters use it
            /// instead of locating the vtable again on each access.
            /// </summary>
            private global::FlatSharp.Internal.VTableGeneric __vtable;

            /// <summary>
            /// SetsRequiredMembers tells the C# compiler that this constructor satisfies any
            /// required members of InterfaceStatus100G, so the reader can be created without an
            /// object initializer even though its values come from the buffer.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_304020ce3d6d4620a4247fd9e38bec0b_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // These three fields are set first because the hook at the end of the constructor
                // may read properties, and every getter uses them.
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                // In the FlatBuffers layout a table begins with a signed offset to its vtable, so
                // this follows that link from offset and fills __vtable. It must run before the
                // hook below, or getters called there would see __vtable at its default value.
                global::FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out this.__vtable);
                // Runs last, once the object can answer every property read, and receives the same
                // context that was passed to the base constructor.
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports the schema table type rather than this reader class, so code that inspects a
            /// deserialized object sees InterfaceStatus100G.
            /// </summary>
            global::System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.InterfaceStatus100G);
            /// <summary>
            /// Returns the same context object given to the base constructor and to
            /// OnFlatSharpDeserialized, so all three agree.
            /// </summary>
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Exposes the source buffer through the non-generic interface; if TInputBuffer is a
            /// value type, this conversion boxes it.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => __buffer;
            /// <summary>
            /// True because every setter in this class rejects writes, so the table's values cannot
            /// diverge from the bytes at __offset and can be copied as they stand.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            
            /// <summary>
            /// Reads vtable slot 0 on each access with no caching. In the FlatBuffers format, a
            /// slot that is absent or zero means the field was not written, and it reads as its
            /// schema default.
            /// </summary>
            public override uint EthInPacketCount
            {
                get => ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                // Every setter in this class goes through FSThrow.NotMutable and raises
                // FlatSharp's not-mutable exception instead of storing anything; this reader has
                // no backing field to write to.
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthOutPacketCount
            {
                get => ReadIndex1Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint PsInPacketCount
            {
                get => ReadIndex2Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint PsOutPacketCount
            {
                get => ReadIndex3Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            /// <summary>
            /// A byte field takes one byte in the table, so unlike the 4-byte little-endian uint
            /// fields around it there is no byte order to decode; it reads slot 4.
            /// </summary>
            public override byte EthTxStatusReg
            {
                get => ReadIndex4Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            /// <summary>
            /// ushort is a 2-byte little-endian scalar, read from slot 5, with a range of 0 to
            /// 65535.
            /// </summary>
            public override ushort EthRxStatusReg
            {
                get => ReadIndex5Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            /// <summary>
            /// Slot numbers follow declaration order, not type, so this byte at slot 6 sits between
            /// the ushort at slot 5 and the uint at slot 7 in the vtable. Their physical order
            /// inside the table data can differ, because the vtable records each position.
            /// </summary>
            public override byte EthStatusReg1
            {
                get => ReadIndex6Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBlockLockReg
            {
                get => ReadIndex7Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxLaneSyncReg
            {
                get => ReadIndex8Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxLaneSyncErrReg
            {
                get => ReadIndex9Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override byte EthRxBadCode
            {
                get => ReadIndex10Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthTxFrameError
            {
                get => ReadIndex11Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            /// <summary>
            /// Getters are independent: reading EthTxTotalPackets and then EthTxTotalGoodPackets
            /// makes two separate buffer reads, and no value is cached between them.
            /// </summary>
            public override uint EthTxTotalPackets
            {
                get => ReadIndex12Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthTxTotalGoodPackets
            {
                get => ReadIndex13Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthTxBadFcs
            {
                get => ReadIndex14Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxTotalPackets
            {
                get => ReadIndex15Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxTotalGoodPackets
            {
                get => ReadIndex16Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxOversize
            {
                get => ReadIndex17Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBadFcs
            {
                get => ReadIndex18Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxPacketBadFcs
            {
                get => ReadIndex19Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            /// <summary>
            /// Slots 20 to 25 form a run of uint counters read exactly like slot 0; each 4-byte
            /// value spans 0 to 4294967295.
            /// </summary>
            public override uint EthRxRsfecCorrectedCwInc
            {
                get => ReadIndex20Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxRsfecUncorrectedCwInc
            {
                get => ReadIndex21Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxRsfecErrCount0Inc
            {
                get => ReadIndex22Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxRsfecErrCount1Inc
            {
                get => ReadIndex23Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxRsfecErrCount2Inc
            {
                get => ReadIndex24Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxRsfecErrCount3Inc
            {
                get => ReadIndex25Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            /// <summary>
            /// The float fields in slots 26 to 31 are 4-byte IEEE 754 single-precision values
            /// stored little-endian, so a reader gets NaN or infinity if those bit patterns were
            /// written.
            /// </summary>
            public override float EthTxTotalBandwidthGbps
            {
                get => ReadIndex26Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override float EthRxTotalBandwidthGbps
            {
                get => ReadIndex27Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override float EthTxMaxBandwidthGbps
            {
                get => ReadIndex28Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override float EthTxMinBandwidthGbps
            {
                get => ReadIndex29Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override float EthRxMaxBandwidthGbps
            {
                get => ReadIndex30Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override float EthRxMinBandwidthGbps
            {
                get => ReadIndex31Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            /// <summary>
            /// Slot 32 begins the second half of the field list; in the FlatBuffers vtable layout,
            /// slot N's 2-byte entry sits at 4 + 2·N bytes, here 4 + 64 = 68.
            /// </summary>
            public override uint EthRxLaneAmErrReg
            {
                get => ReadIndex32Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxLaneAmLenErrReg
            {
                get => ReadIndex33Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxLaneAmRepeatErrReg
            {
                get => ReadIndex34Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxPcslDemuxed
            {
                get => ReadIndex35Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            /// <summary>
            /// EthRxPcsLaneNumReg1 through EthRxPcsLaneNumReg4 use slots 36 to 39, so each name's
            /// suffix is its slot minus 35.
            /// </summary>
            public override uint EthRxPcsLaneNumReg1
            {
                get => ReadIndex36Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxPcsLaneNumReg2
            {
                get => ReadIndex37Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxPcsLaneNumReg3
            {
                get => ReadIndex38Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxPcsLaneNumReg4
            {
                get => ReadIndex39Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipOverrideReg
            {
                get => ReadIndex40Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            /// <summary>
            /// Slot 41. Reordering these property declarations would not change any slot, because
            /// each getter names its own ReadIndex helper explicitly.
            /// </summary>
            public override uint EthCycleCount
            {
                get => ReadIndex41Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            /// <summary>
            /// EthRxBipErr0 through EthRxBipErr19 take the twenty consecutive slots 42 to 61, so
            /// the number in each name is its slot minus 42; EthRxBipErr0 reads slot 42.
            /// </summary>
            public override uint EthRxBipErr0
            {
                get => ReadIndex42Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr1
            {
                get => ReadIndex43Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr2
            {
                get => ReadIndex44Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr3
            {
                get => ReadIndex45Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr4
            {
                get => ReadIndex46Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr5
            {
                get => ReadIndex47Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr6
            {
                get => ReadIndex48Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr7
            {
                get => ReadIndex49Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr8
            {
                get => ReadIndex50Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr9
            {
                get => ReadIndex51Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr10
            {
                get => ReadIndex52Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr11
            {
                get => ReadIndex53Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr12
            {
                get => ReadIndex54Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr13
            {
                get => ReadIndex55Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr14
            {
                get => ReadIndex56Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr15
            {
                get => ReadIndex57Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr16
            {
                get => ReadIndex58Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr17
            {
                get => ReadIndex59Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr18
            {
                get => ReadIndex60Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxBipErr19
            {
                get => ReadIndex61Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            /// <summary>
            /// EthRxFramingErr0 through EthRxFramingErr14 take slots 62 to 76, so the name's number
            /// plus 62 gives the slot; EthRxFramingErr9, for example, reads slot 71.
            /// </summary>
            public override uint EthRxFramingErr0
            {
                get => ReadIndex62Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr1
            {
                get => ReadIndex63Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr2
            {
                get => ReadIndex64Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr3
            {
                get => ReadIndex65Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr4
            {
                get => ReadIndex66Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr5
            {
                get => ReadIndex67Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr6
            {
                get => ReadIndex68Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr7
            {
                get => ReadIndex69Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr8
            {
                get => ReadIndex70Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr9
            {
                get => ReadIndex71Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr10
            {
                get => ReadIndex72Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr11
            {
                get => ReadIndex73Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr12
            {
                get => ReadIndex74Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            public override uint EthRxFramingErr13
            {
                get => ReadIndex75Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                        
            /// <summary>
            /// Slot 76 is the highest index read, so the vtable needs 4 + 2·77 = 158 bytes to cover
            /// all 77 fields. Under the FlatBuffers format, a shorter vtable leaves the trailing
            /// fields at their defaults.
            /// </summary>
            public override uint EthRxFramingErr14
            {
                // Like every getter, this passes all four stored fields; since none changes after
                // construction, repeated reads of one slot return the same value unless the buffer
                // bytes themselves change.
                get => ReadIndex76Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                set => FlatSharp.Internal.FSThrow.NotMutable();
            }
                    }
    }
}
