/*
 * Builds a read-only, fully loaded object for an InterfaceStatus100G table from a serialized
 * FlatBuffer. The constructor decodes the table's vtable once at the given offset, then calls a
 * ReadIndexNValue helper for each slot and stores each result in a matching __indexNValue field
 * before it runs the OnFlatSharpDeserialized hook. Every overridden property getter then returns
 * its cached field, so the buffer is not touched after construction. Every setter calls
 * FSThrow.NotMutable instead of storing anything. Because nothing is read lazily, the
 * IFlatBufferDeserializedObject members report no input buffer and rule out serializing by memory
 * copy.
 */
#pragma warning disable CS1591
#pragma warning restore SA1649

namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    using global::System.Buffers;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Contains methods for accessing data from serialized FlatBuffers.
    /// </summary>
    internal static partial class Helpers
    {
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus100G, global::FlatSharp.IFlatBufferDeserializedObject
            where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// The constructor does all of the decoding work. The buffer, the table offset and the
            /// depth budget all come from the caller, and __CtorContext is passed to the base
            /// constructor. SetsRequiredMembers tells the C# compiler that this constructor
            /// satisfies any required members of the base type, so callers can create the reader
            /// without an object initializer. AggressiveInlining is only a hint to the JIT; the
            /// result is the same without it.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_304020ce3d6d4620a4247fd9e38bec0b_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base (__CtorContext)
            {
                // The vtable is decoded once here and the same instance is handed to every
                // ReadIndexNValue call below. Each field read can then look up its slot without
                // parsing the table header again. If this line came after any read, that read
                // would see an unassigned vtable, which C# rejects for an out variable.
                global::FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out var vtable);

                // Each read gets the same four arguments: the buffer, the table's start offset,
                // the shared vtable and the unchanged remainingDepth. Each returns a decoded value
                // that is copied into its own field. The field number matches the helper number,
                // so slot 0 goes to __index0Value, and that field is what EthInPacketCount
                // returns.
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                // The depth budget is passed on as received, not reduced, to every helper. Any
                // limit on nesting is therefore enforced inside the helpers or the code they call,
                // not here.
                this.__index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, vtable, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, vtable, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, vtable, remainingDepth);
                this.__index6Value = ReadIndex6Value(buffer, offset, vtable, remainingDepth);
                this.__index7Value = ReadIndex7Value(buffer, offset, vtable, remainingDepth);
                this.__index8Value = ReadIndex8Value(buffer, offset, vtable, remainingDepth);
                this.__index9Value = ReadIndex9Value(buffer, offset, vtable, remainingDepth);
                this.__index10Value = ReadIndex10Value(buffer, offset, vtable, remainingDepth);
                this.__index11Value = ReadIndex11Value(buffer, offset, vtable, remainingDepth);
                this.__index12Value = ReadIndex12Value(buffer, offset, vtable, remainingDepth);
                this.__index13Value = ReadIndex13Value(buffer, offset, vtable, remainingDepth);
                this.__index14Value = ReadIndex14Value(buffer, offset, vtable, remainingDepth);
                this.__index15Value = ReadIndex15Value(buffer, offset, vtable, remainingDepth);
                this.__index16Value = ReadIndex16Value(buffer, offset, vtable, remainingDepth);
                this.__index17Value = ReadIndex17Value(buffer, offset, vtable, remainingDepth);
                this.__index18Value = ReadIndex18Value(buffer, offset, vtable, remainingDepth);
                this.__index19Value = ReadIndex19Value(buffer, offset, vtable, remainingDepth);
                this.__index20Value = ReadIndex20Value(buffer, offset, vtable, remainingDepth);
                this.__index21Value = ReadIndex21Value(buffer, offset, vtable, remainingDepth);
                this.__index22Value = ReadIndex22Value(buffer, offset, vtable, remainingDepth);
                this.__index23Value = ReadIndex23Value(buffer, offset, vtable, remainingDepth);
                this.__index24Value = ReadIndex24Value(buffer, offset, vtable, remainingDepth);
                this.__index25Value = ReadIndex25Value(buffer, offset, vtable, remainingDepth);
                this.__index26Value = ReadIndex26Value(buffer, offset, vtable, remainingDepth);
                this.__index27Value = ReadIndex27Value(buffer, offset, vtable, remainingDepth);
                this.__index28Value = ReadIndex28Value(buffer, offset, vtable, remainingDepth);
                this.__index29Value = ReadIndex29Value(buffer, offset, vtable, remainingDepth);
                this.__index30Value = ReadIndex30Value(buffer, offset, vtable, remainingDepth);
                this.__index31Value = ReadIndex31Value(buffer, offset, vtable, remainingDepth);
                // The readers for slots 32 onward feed the lane, alignment-marker, PCS and
                // BIP-error properties further down. They follow the same pattern of one helper
                // call into one field, with matching numbers on both sides.
                this.__index32Value = ReadIndex32Value(buffer, offset, vtable, remainingDepth);
                this.__index33Value = ReadIndex33Value(buffer, offset, vtable, remainingDepth);
                this.__index34Value = ReadIndex34Value(buffer, offset, vtable, remainingDepth);
                this.__index35Value = ReadIndex35Value(buffer, offset, vtable, remainingDepth);
                this.__index36Value = ReadIndex36Value(buffer, offset, vtable, remainingDepth);
                this.__index37Value = ReadIndex37Value(buffer, offset, vtable, remainingDepth);
                this.__index38Value = ReadIndex38Value(buffer, offset, vtable, remainingDepth);
                this.__index39Value = ReadIndex39Value(buffer, offset, vtable, remainingDepth);
                this.__index40Value = ReadIndex40Value(buffer, offset, vtable, remainingDepth);
                this.__index41Value = ReadIndex41Value(buffer, offset, vtable, remainingDepth);
                this.__index42Value = ReadIndex42Value(buffer, offset, vtable, remainingDepth);
                this.__index43Value = ReadIndex43Value(buffer, offset, vtable, remainingDepth);
                this.__index44Value = ReadIndex44Value(buffer, offset, vtable, remainingDepth);
                this.__index45Value = ReadIndex45Value(buffer, offset, vtable, remainingDepth);
                this.__index46Value = ReadIndex46Value(buffer, offset, vtable, remainingDepth);
                this.__index47Value = ReadIndex47Value(buffer, offset, vtable, remainingDepth);
                this.__index48Value = ReadIndex48Value(buffer, offset, vtable, remainingDepth);
                this.__index49Value = ReadIndex49Value(buffer, offset, vtable, remainingDepth);
                this.__index50Value = ReadIndex50Value(buffer, offset, vtable, remainingDepth);
                this.__index51Value = ReadIndex51Value(buffer, offset, vtable, remainingDepth);
                this.__index52Value = ReadIndex52Value(buffer, offset, vtable, remainingDepth);
                this.__index53Value = ReadIndex53Value(buffer, offset, vtable, remainingDepth);
                this.__index54Value = ReadIndex54Value(buffer, offset, vtable, remainingDepth);
                this.__index55Value = ReadIndex55Value(buffer, offset, vtable, remainingDepth);
                this.__index56Value = ReadIndex56Value(buffer, offset, vtable, remainingDepth);
                this.__index57Value = ReadIndex57Value(buffer, offset, vtable, remainingDepth);
                this.__index58Value = ReadIndex58Value(buffer, offset, vtable, remainingDepth);
                this.__index59Value = ReadIndex59Value(buffer, offset, vtable, remainingDepth);
                this.__index60Value = ReadIndex60Value(buffer, offset, vtable, remainingDepth);
                this.__index61Value = ReadIndex61Value(buffer, offset, vtable, remainingDepth);
                this.__index62Value = ReadIndex62Value(buffer, offset, vtable, remainingDepth);
                this.__index63Value = ReadIndex63Value(buffer, offset, vtable, remainingDepth);
                this.__index64Value = ReadIndex64Value(buffer, offset, vtable, remainingDepth);
                this.__index65Value = ReadIndex65Value(buffer, offset, vtable, remainingDepth);
                this.__index66Value = ReadIndex66Value(buffer, offset, vtable, remainingDepth);
                this.__index67Value = ReadIndex67Value(buffer, offset, vtable, remainingDepth);
                this.__index68Value = ReadIndex68Value(buffer, offset, vtable, remainingDepth);
                this.__index69Value = ReadIndex69Value(buffer, offset, vtable, remainingDepth);
                this.__index70Value = ReadIndex70Value(buffer, offset, vtable, remainingDepth);
                this.__index71Value = ReadIndex71Value(buffer, offset, vtable, remainingDepth);
                this.__index72Value = ReadIndex72Value(buffer, offset, vtable, remainingDepth);
                this.__index73Value = ReadIndex73Value(buffer, offset, vtable, remainingDepth);
                this.__index74Value = ReadIndex74Value(buffer, offset, vtable, remainingDepth);
                this.__index75Value = ReadIndex75Value(buffer, offset, vtable, remainingDepth);
                this.__index76Value = ReadIndex76Value(buffer, offset, vtable, remainingDepth);
                this.__index77Value = ReadIndex77Value(buffer, offset, vtable, remainingDepth);
                this.__index78Value = ReadIndex78Value(buffer, offset, vtable, remainingDepth);
                this.__index79Value = ReadIndex79Value(buffer, offset, vtable, remainingDepth);
                this.__index80Value = ReadIndex80Value(buffer, offset, vtable, remainingDepth);
                this.__index81Value = ReadIndex81Value(buffer, offset, vtable, remainingDepth);
                this.__index82Value = ReadIndex82Value(buffer, offset, vtable, remainingDepth);
                this.__index83Value = ReadIndex83Value(buffer, offset, vtable, remainingDepth);
                this.__index84Value = ReadIndex84Value(buffer, offset, vtable, remainingDepth);
                this.__index85Value = ReadIndex85Value(buffer, offset, vtable, remainingDepth);
                this.__index86Value = ReadIndex86Value(buffer, offset, vtable, remainingDepth);
                this.__index87Value = ReadIndex87Value(buffer, offset, vtable, remainingDepth);
                this.__index88Value = ReadIndex88Value(buffer, offset, vtable, remainingDepth);
                this.__index89Value = ReadIndex89Value(buffer, offset, vtable, remainingDepth);
                this.__index90Value = ReadIndex90Value(buffer, offset, vtable, remainingDepth);
                this.__index91Value = ReadIndex91Value(buffer, offset, vtable, remainingDepth);
                this.__index92Value = ReadIndex92Value(buffer, offset, vtable, remainingDepth);
                this.__index93Value = ReadIndex93Value(buffer, offset, vtable, remainingDepth);
                this.__index94Value = ReadIndex94Value(buffer, offset, vtable, remainingDepth);
                this.__index95Value = ReadIndex95Value(buffer, offset, vtable, remainingDepth);
                this.__index96Value = ReadIndex96Value(buffer, offset, vtable, remainingDepth);
                this.__index97Value = ReadIndex97Value(buffer, offset, vtable, remainingDepth);
                // This is the last slot read by the constructor. Every __indexNValue field from 0
                // to 98 has been assigned once the line finishes, which is the state the hook
                // below relies on.
                this.__index98Value = ReadIndex98Value(buffer, offset, vtable, remainingDepth);

                // The hook runs only after every field has been filled. Code inside it can
                // therefore read any property and get the decoded value rather than a default.
                // Moving this call above the reads would expose zeroed fields to the hook.
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// The type reported here is the public base table type, not this generic reader class.
            /// Callers that inspect the object see the schema type no matter which buffer type was
            /// used to read it.
            /// </summary>
            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.InterfaceStatus100G);
            /// <summary>
            /// The same __CtorContext that went to the base constructor and to
            /// OnFlatSharpDeserialized is reported here, so all three share one context object.
            /// </summary>
            FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Null is returned because the constructor copies every value into fields and keeps no
            /// reference to the buffer. After construction there is no buffer behind this object to
            /// hand out.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            /// <summary>
            /// False is returned because there is no retained input buffer whose bytes could be
            /// copied directly. Any serialization of this object has to go through its property
            /// values instead.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;
            /// <summary>
            /// Slot 0 is a uint. The getter only loads the field that the constructor filled, so
            /// repeated reads cost the same and always return the value decoded at construction.
            /// </summary>
            public override uint EthInPacketCount
            {
                get
                 {
                     return this.__index0Value;
                 }

                // The setter never writes __index0Value. The value stays whatever the buffer held,
                // and the write is routed to FSThrow.NotMutable instead. The same pattern holds
                // for every setter in this class.
                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Slots 1 to 3 follow the same uint pattern as slot 0. Each getter returns the field
            /// whose number equals the slot: EthOutPacketCount reads 1, PsInPacketCount reads 2 and
            /// PsOutPacketCount reads 3.
            /// </summary>
            public override uint EthOutPacketCount
            {
                get
                 {
                     return this.__index1Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint PsInPacketCount
            {
                get
                 {
                     return this.__index2Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint PsOutPacketCount
            {
                get
                 {
                     return this.__index3Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Slot 4 is a byte rather than a uint, so its value range is 0 to 255. The getter
            /// returns the stored byte with no widening or masking.
            /// </summary>
            public override byte EthTxStatusReg
            {
                get
                 {
                     return this.__index4Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Slot 5 is a ushort, so its range is 0 to 65535. It sits between two byte slots,
            /// which shows that field widths here are not uniform and each property's type must
            /// match its slot.
            /// </summary>
            public override ushort EthRxStatusReg
            {
                get
                 {
                     return this.__index5Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Slot 6 is another byte field. Like slot 4, it is returned unchanged from its cached
            /// field.
            /// </summary>
            public override byte EthStatusReg1
            {
                get
                 {
                     return this.__index6Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Slots 7 to 9 return to uint. They are read back from __index7Value, __index8Value
            /// and __index9Value in the same order as the properties are declared.
            /// </summary>
            public override uint EthRxBlockLockReg
            {
                get
                 {
                     return this.__index7Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxLaneSyncReg
            {
                get
                 {
                     return this.__index8Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxLaneSyncErrReg
            {
                get
                 {
                     return this.__index9Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Slot 10 is the third byte-typed field, between uint slots 9 and 11. Changing this
            /// property's type would require the matching field and reader to change with it.
            /// </summary>
            public override byte EthRxBadCode
            {
                get
                 {
                     return this.__index10Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// From slot 11 through slot 25 every property is a uint. Each getter returns the field
            /// numbered the same as its slot.
            /// </summary>
            public override uint EthTxFrameError
            {
                get
                 {
                     return this.__index11Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthTxTotalPackets
            {
                get
                 {
                     return this.__index12Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthTxTotalGoodPackets
            {
                get
                 {
                     return this.__index13Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthTxBadFcs
            {
                get
                 {
                     return this.__index14Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxTotalPackets
            {
                get
                 {
                     return this.__index15Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxTotalGoodPackets
            {
                get
                 {
                     return this.__index16Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxOversize
            {
                get
                 {
                     return this.__index17Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBadFcs
            {
                get
                 {
                     return this.__index18Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxPacketBadFcs
            {
                get
                 {
                     return this.__index19Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxRsfecCorrectedCwInc
            {
                get
                 {
                     return this.__index20Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxRsfecUncorrectedCwInc
            {
                get
                 {
                     return this.__index21Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// The four RS-FEC error counters map to consecutive slots, with the field number equal
            /// to 22 plus the counter suffix. For example, EthRxRsfecErrCount3Inc is 22 + 3 = 25,
            /// which matches the __index25Value it returns.
            /// </summary>
            public override uint EthRxRsfecErrCount0Inc
            {
                get
                 {
                     return this.__index22Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxRsfecErrCount1Inc
            {
                get
                 {
                     return this.__index23Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxRsfecErrCount2Inc
            {
                get
                 {
                     return this.__index24Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxRsfecErrCount3Inc
            {
                get
                 {
                     return this.__index25Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Slots 26 to 31 are floats, and the getter returns them exactly as decoded. No unit
            /// conversion or rounding happens here, so any scaling implied by the Gbps name has to
            /// be present in the stored value.
            /// </summary>
            public override float EthTxTotalBandwidthGbps
            {
                get
                 {
                     return this.__index26Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override float EthRxTotalBandwidthGbps
            {
                get
                 {
                     return this.__index27Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override float EthTxMaxBandwidthGbps
            {
                get
                 {
                     return this.__index28Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// The float getters do no checks, so NaN or infinity values decoded from the buffer
            /// are returned as they are.
            /// </summary>
            public override float EthTxMinBandwidthGbps
            {
                get
                 {
                     return this.__index29Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override float EthRxMaxBandwidthGbps
            {
                get
                 {
                     return this.__index30Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override float EthRxMinBandwidthGbps
            {
                get
                 {
                     return this.__index31Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Slot 32 starts a run of uint fields that lasts through slot 60. Like the earlier
            /// integer slots, it is returned without conversion.
            /// </summary>
            public override uint EthRxLaneAmErrReg
            {
                get
                 {
                     return this.__index32Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxLaneAmLenErrReg
            {
                get
                 {
                     return this.__index33Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxLaneAmRepeatErrReg
            {
                get
                 {
                     return this.__index34Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxPcslDemuxed
            {
                get
                 {
                     return this.__index35Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// The four lane-number registers use slots 36 to 39, and the field number is 35 plus
            /// the register suffix. For example, EthRxPcsLaneNumReg4 is 35 + 4 = 39, which matches
            /// __index39Value.
            /// </summary>
            public override uint EthRxPcsLaneNumReg1
            {
                get
                 {
                     return this.__index36Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxPcsLaneNumReg2
            {
                get
                 {
                     return this.__index37Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxPcsLaneNumReg3
            {
                get
                 {
                     return this.__index38Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxPcsLaneNumReg4
            {
                get
                 {
                     return this.__index39Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipOverrideReg
            {
                get
                 {
                     return this.__index40Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Slot 41 sits between the BIP override register at slot 40 and the BIP error run that
            /// starts at slot 42. This keeps the one-slot-per-property sequence unbroken.
            /// </summary>
            public override uint EthCycleCount
            {
                get
                 {
                     return this.__index41Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// The BIP error counters are numbered from 0, and the field number equals 42 plus the
            /// suffix. For example, EthRxBipErr0 is 42 + 0 = 42, and EthRxBipErr9 is 42 + 9 = 51.
            /// </summary>
            public override uint EthRxBipErr0
            {
                get
                 {
                     return this.__index42Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr1
            {
                get
                 {
                     return this.__index43Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr2
            {
                get
                 {
                     return this.__index44Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr3
            {
                get
                 {
                     return this.__index45Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr4
            {
                get
                 {
                     return this.__index46Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr5
            {
                get
                 {
                     return this.__index47Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr6
            {
                get
                 {
                     return this.__index48Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr7
            {
                get
                 {
                     return this.__index49Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr8
            {
                get
                 {
                     return this.__index50Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// The mapping holds across the two-digit suffixes as well: EthRxBipErr10 is 42 + 10 =
            /// 52. So no suffix shares or skips a field.
            /// </summary>
            public override uint EthRxBipErr9
            {
                get
                 {
                     return this.__index51Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr10
            {
                get
                 {
                     return this.__index52Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr11
            {
                get
                 {
                     return this.__index53Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr12
            {
                get
                 {
                     return this.__index54Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr13
            {
                get
                 {
                     return this.__index55Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr14
            {
                get
                 {
                     return this.__index56Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr15
            {
                get
                 {
                     return this.__index57Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr16
            {
                get
                 {
                     return this.__index58Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            public override uint EthRxBipErr17
            {
                get
                 {
                     return this.__index59Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// EthRxBipErr18 is 42 + 18 = 60, the highest slot that a property in this class
            /// returns. Its setter, like every setter here, leaves __index60Value unchanged.
            /// </summary>
            public override uint EthRxBipErr18
            {
                get
                 {
                     return this.__index60Value;
                 }

                set
                {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
        }
    }
}
