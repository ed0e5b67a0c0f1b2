/*
 * Reads an InterfaceStatus100G table out of a FlatBuffer all at once. The generic reader class
 * derives from the schema type. Its constructor resolves the table's vtable once, reads 99 field
 * slots (indices 0 through 98) in order into private backing fields, and then runs the
 * post-deserialization hook with the same shared context it gave the base constructor. After
 * construction, the IFlatBufferDeserializedObject members report a null buffer and refuse
 * byte-copy reserialization. The property overrides only get and set the backing fields, so any
 * change stays in memory. Callers must finish construction before reading properties, because the
 * fields are populated only inside the constructor.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::FlatSharp;
using global::FlatSharp.Attributes;
using global::FlatSharp.Internal;

#pragma warning disable

namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    internal static partial class Helpers
    {

        #region Table Readers
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus100G, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// SetsRequiredMembers tells the C# compiler that this constructor satisfies every
            /// required member of the base type, so callers need no object initializer.
            /// AggressiveInlining is only a hint to the JIT. The offset argument must point at the
            /// start of the table, not at the vtable, because the vtable is located from it. The
            /// remainingDepth argument is passed through unchanged to every read.
            /// </summary>
            [MethodImplAttribute(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_304020ce3d6d4620a4247fd9e38bec0b_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(global::FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_GreedyMutable<TInputBuffer>.__CtorContext)
            {
                // The vtable is created once and reused by all 99 reads. This avoids re-reading
                // the table's vtable pointer from the buffer for each field.
                VTableGeneric vtable;
                // In the FlatBuffers format, a table begins with a signed offset to its vtable.
                // The vtable then holds a 2-byte vtable length, a 2-byte table length and one
                // 2-byte slot per field index. For example, field 26's slot sits at byte 4 + 2×26
                // = 56 of the vtable. A zero slot, or a slot beyond the vtable's length, marks the
                // field as absent.
                VTableGeneric.Create(buffer, offset, out vtable);
                // Fields are read in index order 0 to 98. Each result goes into its own backing
                // field, and all reads share the same buffer, offset, vtable and depth. Because
                // everything is read here, later property access never touches the buffer. It also
                // means construction cost grows with the total field count, not with how many
                // properties a caller actually uses.
                __index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                __index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                __index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                __index3Value = ReadIndex3Value(buffer, offset, vtable, remainingDepth);
                __index4Value = ReadIndex4Value(buffer, offset, vtable, remainingDepth);
                __index5Value = ReadIndex5Value(buffer, offset, vtable, remainingDepth);
                // Index 6 backs EthStatusReg1, a byte property. Backing fields have different
                // widths (byte, ushort, uint, float), so each ReadIndexN call is matched to the
                // type of its own field.
                __index6Value = ReadIndex6Value(buffer, offset, vtable, remainingDepth);
                __index7Value = ReadIndex7Value(buffer, offset, vtable, remainingDepth);
                __index8Value = ReadIndex8Value(buffer, offset, vtable, remainingDepth);
                __index9Value = ReadIndex9Value(buffer, offset, vtable, remainingDepth);
                __index10Value = ReadIndex10Value(buffer, offset, vtable, remainingDepth);
                __index11Value = ReadIndex11Value(buffer, offset, vtable, remainingDepth);
                __index12Value = ReadIndex12Value(buffer, offset, vtable, remainingDepth);
                __index13Value = ReadIndex13Value(buffer, offset, vtable, remainingDepth);
                __index14Value = ReadIndex14Value(buffer, offset, vtable, remainingDepth);
                __index15Value = ReadIndex15Value(buffer, offset, vtable, remainingDepth);
                __index16Value = ReadIndex16Value(buffer, offset, vtable, remainingDepth);
                __index17Value = ReadIndex17Value(buffer, offset, vtable, remainingDepth);
                __index18Value = ReadIndex18Value(buffer, offset, vtable, remainingDepth);
                __index19Value = ReadIndex19Value(buffer, offset, vtable, remainingDepth);
                __index20Value = ReadIndex20Value(buffer, offset, vtable, remainingDepth);
                __index21Value = ReadIndex21Value(buffer, offset, vtable, remainingDepth);
                __index22Value = ReadIndex22Value(buffer, offset, vtable, remainingDepth);
                __index23Value = ReadIndex23Value(buffer, offset, vtable, remainingDepth);
                __index24Value = ReadIndex24Value(buffer, offset, vtable, remainingDepth);
                __index25Value = ReadIndex25Value(buffer, offset, vtable, remainingDepth);
                // Indices 26 to 31 back the float bandwidth properties, read here in the same pass
                // as the integer counters.
                __index26Value = ReadIndex26Value(buffer, offset, vtable, remainingDepth);
                __index27Value = ReadIndex27Value(buffer, offset, vtable, remainingDepth);
                __index28Value = ReadIndex28Value(buffer, offset, vtable, remainingDepth);
                __index29Value = ReadIndex29Value(buffer, offset, vtable, remainingDepth);
                __index30Value = ReadIndex30Value(buffer, offset, vtable, remainingDepth);
                __index31Value = ReadIndex31Value(buffer, offset, vtable, remainingDepth);
                __index32Value = ReadIndex32Value(buffer, offset, vtable, remainingDepth);
                __index33Value = ReadIndex33Value(buffer, offset, vtable, remainingDepth);
                __index34Value = ReadIndex34Value(buffer, offset, vtable, remainingDepth);
                __index35Value = ReadIndex35Value(buffer, offset, vtable, remainingDepth);
                __index36Value = ReadIndex36Value(buffer, offset, vtable, remainingDepth);
                __index37Value = ReadIndex37Value(buffer, offset, vtable, remainingDepth);
                __index38Value = ReadIndex38Value(buffer, offset, vtable, remainingDepth);
                __index39Value = ReadIndex39Value(buffer, offset, vtable, remainingDepth);
                __index40Value = ReadIndex40Value(buffer, offset, vtable, remainingDepth);
                __index41Value = ReadIndex41Value(buffer, offset, vtable, remainingDepth);
                __index42Value = ReadIndex42Value(buffer, offset, vtable, remainingDepth);
                __index43Value = ReadIndex43Value(buffer, offset, vtable, remainingDepth);
                __index44Value = ReadIndex44Value(buffer, offset, vtable, remainingDepth);
                __index45Value = ReadIndex45Value(buffer, offset, vtable, remainingDepth);
                __index46Value = ReadIndex46Value(buffer, offset, vtable, remainingDepth);
                __index47Value = ReadIndex47Value(buffer, offset, vtable, remainingDepth);
                // Indices 42 to 61 back the twenty EthRxBipErr properties, numbered 0 to 19. Each
                // property's suffix is its index minus 42; for example, EthRxBipErr7 maps to 42 +
                // 7 = 49.
                __index48Value = ReadIndex48Value(buffer, offset, vtable, remainingDepth);
                __index49Value = ReadIndex49Value(buffer, offset, vtable, remainingDepth);
                __index50Value = ReadIndex50Value(buffer, offset, vtable, remainingDepth);
                __index51Value = ReadIndex51Value(buffer, offset, vtable, remainingDepth);
                __index52Value = ReadIndex52Value(buffer, offset, vtable, remainingDepth);
                __index53Value = ReadIndex53Value(buffer, offset, vtable, remainingDepth);
                __index54Value = ReadIndex54Value(buffer, offset, vtable, remainingDepth);
                __index55Value = ReadIndex55Value(buffer, offset, vtable, remainingDepth);
                __index56Value = ReadIndex56Value(buffer, offset, vtable, remainingDepth);
                __index57Value = ReadIndex57Value(buffer, offset, vtable, remainingDepth);
                __index58Value = ReadIndex58Value(buffer, offset, vtable, remainingDepth);
                __index59Value = ReadIndex59Value(buffer, offset, vtable, remainingDepth);
                __index60Value = ReadIndex60Value(buffer, offset, vtable, remainingDepth);
                __index61Value = ReadIndex61Value(buffer, offset, vtable, remainingDepth);
                __index62Value = ReadIndex62Value(buffer, offset, vtable, remainingDepth);
                __index63Value = ReadIndex63Value(buffer, offset, vtable, remainingDepth);
                __index64Value = ReadIndex64Value(buffer, offset, vtable, remainingDepth);
                __index65Value = ReadIndex65Value(buffer, offset, vtable, remainingDepth);
                __index66Value = ReadIndex66Value(buffer, offset, vtable, remainingDepth);
                __index67Value = ReadIndex67Value(buffer, offset, vtable, remainingDepth);
                __index68Value = ReadIndex68Value(buffer, offset, vtable, remainingDepth);
                __index69Value = ReadIndex69Value(buffer, offset, vtable, remainingDepth);
                // Indices 62 to 71 back EthRxFramingErr0 through EthRxFramingErr9, so each suffix
                // equals its index minus 62.
                __index70Value = ReadIndex70Value(buffer, offset, vtable, remainingDepth);
                __index71Value = ReadIndex71Value(buffer, offset, vtable, remainingDepth);
                __index72Value = ReadIndex72Value(buffer, offset, vtable, remainingDepth);
                __index73Value = ReadIndex73Value(buffer, offset, vtable, remainingDepth);
                __index74Value = ReadIndex74Value(buffer, offset, vtable, remainingDepth);
                __index75Value = ReadIndex75Value(buffer, offset, vtable, remainingDepth);
                __index76Value = ReadIndex76Value(buffer, offset, vtable, remainingDepth);
                __index77Value = ReadIndex77Value(buffer, offset, vtable, remainingDepth);
                __index78Value = ReadIndex78Value(buffer, offset, vtable, remainingDepth);
                __index79Value = ReadIndex79Value(buffer, offset, vtable, remainingDepth);
                __index80Value = ReadIndex80Value(buffer, offset, vtable, remainingDepth);
                __index81Value = ReadIndex81Value(buffer, offset, vtable, remainingDepth);
                __index82Value = ReadIndex82Value(buffer, offset, vtable, remainingDepth);
                __index83Value = ReadIndex83Value(buffer, offset, vtable, remainingDepth);
                __index84Value = ReadIndex84Value(buffer, offset, vtable, remainingDepth);
                __index85Value = ReadIndex85Value(buffer, offset, vtable, remainingDepth);
                __index86Value = ReadIndex86Value(buffer, offset, vtable, remainingDepth);
                __index87Value = ReadIndex87Value(buffer, offset, vtable, remainingDepth);
                __index88Value = ReadIndex88Value(buffer, offset, vtable, remainingDepth);
                __index89Value = ReadIndex89Value(buffer, offset, vtable, remainingDepth);
                __index90Value = ReadIndex90Value(buffer, offset, vtable, remainingDepth);
                __index91Value = ReadIndex91Value(buffer, offset, vtable, remainingDepth);
                __index92Value = ReadIndex92Value(buffer, offset, vtable, remainingDepth);
                __index93Value = ReadIndex93Value(buffer, offset, vtable, remainingDepth);
                __index94Value = ReadIndex94Value(buffer, offset, vtable, remainingDepth);
                __index95Value = ReadIndex95Value(buffer, offset, vtable, remainingDepth);
                __index96Value = ReadIndex96Value(buffer, offset, vtable, remainingDepth);
                __index97Value = ReadIndex97Value(buffer, offset, vtable, remainingDepth);
                // Index 98 is the last read. If a field is added to the schema, it needs another
                // read here before the hook call.
                __index98Value = ReadIndex98Value(buffer, offset, vtable, remainingDepth);
                // The hook runs only after every backing field is assigned, so it sees a fully
                // populated object. It receives the same __CtorContext instance as the base
                // constructor.
                OnFlatSharpDeserialized(global::FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_GreedyMutable<TInputBuffer>.__CtorContext);
            }

            /// <summary>
            /// This reports the schema base type rather than the generated reader type. Code that
            /// inspects the object by type therefore sees InterfaceStatus100G.
            /// </summary>
            global::System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.InterfaceStatus100G);
            /// <summary>
            /// This returns the static construction context, the same value that both the base
            /// constructor and the hook received, not a per-instance copy made here.
            /// </summary>
            FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => global::FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_GreedyMutable<TInputBuffer>.__CtorContext;
            /// <summary>
            /// The value is null because the constructor stores no buffer. Once the object is
            /// built, every value lives in the backing fields, and the source buffer can be reused
            /// or released.
            /// </summary>
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            /// <summary>
            /// Without a retained buffer, the original bytes cannot be copied back out.
            /// Reserializing this object therefore has to write each field anew.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy { get => false; }

            /// <summary>
            /// Each override below maps one property to one backing field by index, with no
            /// validation or buffer access. A set takes effect immediately for later gets and is
            /// not written back to any FlatBuffer.
            /// </summary>
            public override uint EthInPacketCount { get => __index0Value; set => __index0Value = value; }
            public override uint EthOutPacketCount { get => __index1Value; set => __index1Value = value; }
            public override uint PsInPacketCount { get => __index2Value; set => __index2Value = value; }
            public override uint PsOutPacketCount { get => __index3Value; set => __index3Value = value; }
            /// <summary>
            /// This is a byte-wide register value, so it holds only 0 to 255. Wider values cannot
            /// be assigned without an explicit cast, which keeps only the low 8 bits.
            /// </summary>
            public override byte EthTxStatusReg { get => __index4Value; set => __index4Value = value; }
            /// <summary>
            /// This ushort field holds 0 to 65535. It is the only 16-bit field among the properties
            /// here.
            /// </summary>
            public override ushort EthRxStatusReg { get => __index5Value; set => __index5Value = value; }
            public override byte EthStatusReg1 { get => __index6Value; set => __index6Value = value; }
            public override uint EthRxBlockLockReg { get => __index7Value; set => __index7Value = value; }
            public override uint EthRxLaneSyncReg { get => __index8Value; set => __index8Value = value; }
            public override uint EthRxLaneSyncErrReg { get => __index9Value; set => __index9Value = value; }
            /// <summary>
            /// This is a byte rather than a uint counter, so it holds at most 255.
            /// </summary>
            public override byte EthRxBadCode { get => __index10Value; set => __index10Value = value; }
            /// <summary>
            /// The uint counters from index 11 onward range from 0 to 4294967295. The setter does
            /// no overflow check; a caller adding 1 to 4294967295 in C#'s default unchecked context
            /// stores 0.
            /// </summary>
            public override uint EthTxFrameError { get => __index11Value; set => __index11Value = value; }
            public override uint EthTxTotalPackets { get => __index12Value; set => __index12Value = value; }
            public override uint EthTxTotalGoodPackets { get => __index13Value; set => __index13Value = value; }
            public override uint EthTxBadFcs { get => __index14Value; set => __index14Value = value; }
            public override uint EthRxTotalPackets { get => __index15Value; set => __index15Value = value; }
            public override uint EthRxTotalGoodPackets { get => __index16Value; set => __index16Value = value; }
            public override uint EthRxOversize { get => __index17Value; set => __index17Value = value; }
            public override uint EthRxBadFcs { get => __index18Value; set => __index18Value = value; }
            public override uint EthRxPacketBadFcs { get => __index19Value; set => __index19Value = value; }
            /// <summary>
            /// Indices 20 to 25 are uint counters with an Inc suffix. The setter stores whatever it
            /// is given, with no accumulation or delta logic.
            /// </summary>
            public override uint EthRxRsfecCorrectedCwInc { get => __index20Value; set => __index20Value = value; }
            public override uint EthRxRsfecUncorrectedCwInc { get => __index21Value; set => __index21Value = value; }
            public override uint EthRxRsfecErrCount0Inc { get => __index22Value; set => __index22Value = value; }
            public override uint EthRxRsfecErrCount1Inc { get => __index23Value; set => __index23Value = value; }
            public override uint EthRxRsfecErrCount2Inc { get => __index24Value; set => __index24Value = value; }
            public override uint EthRxRsfecErrCount3Inc { get => __index25Value; set => __index25Value = value; }
            /// <summary>
            /// Bandwidth values are single-precision floats, which carry about seven significant
            /// decimal digits. For example, 100.0000001 is stored as 100.
            /// </summary>
            public override float EthTxTotalBandwidthGbps { get => __index26Value; set => __index26Value = value; }
            public override float EthRxTotalBandwidthGbps { get => __index27Value; set => __index27Value = value; }
            public override float EthTxMaxBandwidthGbps { get => __index28Value; set => __index28Value = value; }
            /// <summary>
            /// The minimum and maximum bandwidth fields are independent floats. Nothing here
            /// enforces min ≤ max, and any float, including NaN, is accepted.
            /// </summary>
            public override float EthTxMinBandwidthGbps { get => __index29Value; set => __index29Value = value; }
            public override float EthRxMaxBandwidthGbps { get => __index30Value; set => __index30Value = value; }
            public override float EthRxMinBandwidthGbps { get => __index31Value; set => __index31Value = value; }
            /// <summary>
            /// Indices 32 to 40 are uint register snapshots, read and written as whole 32-bit
            /// values with no bit masking applied.
            /// </summary>
            public override uint EthRxLaneAmErrReg { get => __index32Value; set => __index32Value = value; }
            public override uint EthRxLaneAmLenErrReg { get => __index33Value; set => __index33Value = value; }
            public override uint EthRxLaneAmRepeatErrReg { get => __index34Value; set => __index34Value = value; }
            public override uint EthRxPcslDemuxed { get => __index35Value; set => __index35Value = value; }
            public override uint EthRxPcsLaneNumReg1 { get => __index36Value; set => __index36Value = value; }
            public override uint EthRxPcsLaneNumReg2 { get => __index37Value; set => __index37Value = value; }
            public override uint EthRxPcsLaneNumReg3 { get => __index38Value; set => __index38Value = value; }
            public override uint EthRxPcsLaneNumReg4 { get => __index39Value; set => __index39Value = value; }
            public override uint EthRxBipOverrideReg { get => __index40Value; set => __index40Value = value; }
            /// <summary>
            /// Index 41 sits between the lane-number registers and the BIP error block, so the BIP
            /// error properties start at index 42.
            /// </summary>
            public override uint EthCycleCount { get => __index41Value; set => __index41Value = value; }
            /// <summary>
            /// The BIP error properties continue contiguously from index 42 to 61. Inserting a
            /// field in this range would shift every later index, both in the constructor and in
            /// these mappings.
            /// </summary>
            public override uint EthRxBipErr0 { get => __index42Value; set => __index42Value = value; }
            public override uint EthRxBipErr1 { get => __index43Value; set => __index43Value = value; }
            public override uint EthRxBipErr2 { get => __index44Value; set => __index44Value = value; }
            public override uint EthRxBipErr3 { get => __index45Value; set => __index45Value = value; }
            public override uint EthRxBipErr4 { get => __index46Value; set => __index46Value = value; }
            public override uint EthRxBipErr5 { get => __index47Value; set => __index47Value = value; }
            public override uint EthRxBipErr6 { get => __index48Value; set => __index48Value = value; }
            public override uint EthRxBipErr7 { get => __index49Value; set => __index49Value = value; }
            public override uint EthRxBipErr8 { get => __index50Value; set => __index50Value = value; }
            public override uint EthRxBipErr9 { get => __index51Value; set => __index51Value = value; }
            public override uint EthRxBipErr10 { get => __index52Value; set => __index52Value = value; }
            public override uint EthRxBipErr11 { get => __index53Value; set => __index53Value = value; }
            public override uint EthRxBipErr12 { get => __index54Value; set => __index54Value = value; }
            public override uint EthRxBipErr13 { get => __index55Value; set => __index55Value = value; }
            public override uint EthRxBipErr14 { get => __index56Value; set => __index56Value = value; }
            public override uint EthRxBipErr15 { get => __index57Value; set => __index57Value = value; }
            public override uint EthRxBipErr16 { get => __index58Value; set => __index58Value = value; }
            public override uint EthRxBipErr17 { get => __index59Value; set => __index59Value = value; }
            public override uint EthRxBipErr18 { get => __index60Value; set => __index60Value = value; }
            public override uint EthRxBipErr19 { get => __index61Value; set => __index61Value = value; }
            /// <summary>
            /// The framing-error properties use indices 62 to 71, directly after the last BIP error
            /// at 61.
            /// </summary>
            public override uint EthRxFramingErr0 { get => __index62Value; set => __index62Value = value; }
            public override uint EthRxFramingErr1 { get => __index63Value; set => __index63Value = value; }
            public override uint EthRxFramingErr2 { get => __index64Value; set => __index64Value = value; }
            public override uint EthRxFramingErr3 { get => __index65Value; set => __index65Value = value; }
            public override uint EthRxFramingErr4 { get => __index66Value; set => __index66Value = value; }
            public override uint EthRxFramingErr5 { get => __index67Value; set => __index67Value = value; }
            public override uint EthRxFramingErr6 { get => __index68Value; set => __index68Value = value; }
            public override uint EthRxFramingErr7 { get => __index69Value; set => __index69Value = value; }
            public override uint EthRxFramingErr8 { get => __index70Value; set => __index70Value = value; }
            /// <summary>
            /// This is the highest index exposed as a property here, and like the others it reads
            /// and writes its backing field directly.
            /// </summary>
            public override uint EthRxFramingErr9 { get => __index71Value; set => __index71Value = value; }
        }

        #endregion
    }
}

#pragma warning restore
