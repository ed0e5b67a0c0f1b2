/*
 * Creates one FlatSharp TableFieldContext for each field of the InterfaceStatus100G table, 99 in
 * all, and keeps each in a static readonly field of a private class nested inside Helpers. Every
 * context is built from a fully qualified path and two boolean arguments. The path is
 * FENVAVEL.Echo.DataModels.InterfaceStatus100G plus a dot and the field's own name, and both
 * booleans are false in every entry. The objects are created when the nested class is initialized,
 * and after that each field keeps referring to the same instance. No initializer reads another, so
 * their textual order changes none of the values.
 */
using System.Buffers;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using FlatSharp;

#pragma warning disable

namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    internal static partial class Helpers
    {
        /// <summary>
        /// The class is private and nested, so its fields can be reached only from code inside
        /// Helpers even though each one is declared public. Being static, it has no instances. With
        /// no static constructor, C# lets the runtime run all the field initializers at any point
        /// up to the first access of one of its static fields, and the runtime runs them only once.
        /// All 99 objects are therefore created together at that moment, not one by one as each is
        /// first read.
        /// </summary>
        private static class tableMetadata_ca64a0710cc143d3862a9cc78f23f38f
        {
            /// <summary>
            /// Each field name matches the last segment of its string exactly, as EthInPacketCount
            /// does in FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthInPacketCount. The compiler
            /// ties the C# identifier to nothing in the string, so renaming one leaves the other as
            /// it was, and the two then no longer match.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthInPacketCount = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthInPacketCount", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthOutPacketCount = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthOutPacketCount", false, false);
            /// <summary>
            /// The Ps pair repeats the In and Out shape of the Eth pair above, with the same path
            /// prefix and the same two false flags. Only the leading segment of the name differs,
            /// which keeps the four strings distinct.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext PsInPacketCount = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.PsInPacketCount", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext PsOutPacketCount = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.PsOutPacketCount", false, false);
            /// <summary>
            /// Every entry receives its own new instance even where the boolean arguments are
            /// identical. The name string is the only argument that differs between entries, so two
            /// contexts here can be told apart by reference but never by their flags.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxStatusReg = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxStatusReg", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxStatusReg = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxStatusReg", false, false);
            /// <summary>
            /// EthStatusReg1 carries a numeric suffix, and like EthCycleCount further down it has
            /// no Tx, Rx, In or Out after Eth. Neither its name nor its position gives a direction
            /// for it.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthStatusReg1 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthStatusReg1", false, false);
            /// <summary>
            /// Block lock, lane sync and lane sync error form three consecutive Rx register
            /// entries. The two lane sync names share the prefix EthRxLaneSync, so a prefix match
            /// on that text finds both strings but not EthRxBlockLockReg.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBlockLockReg = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBlockLockReg", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxLaneSyncReg = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxLaneSyncReg", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxLaneSyncErrReg = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxLaneSyncErrReg", false, false);
            /// <summary>
            /// Entries are not grouped strictly by direction: the Rx bad code entry is followed by
            /// a Tx frame error entry. The Tx or Rx in each name, not its place in the list, tells
            /// the direction.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBadCode = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBadCode", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxFrameError = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxFrameError", false, false);
            /// <summary>
            /// The Tx totals come as a pair, total and good. The Rx totals repeat that shape three
            /// entries later, with EthTxBadFcs between the two pairs.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxTotalPackets = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxTotalPackets", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxTotalGoodPackets = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxTotalGoodPackets", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxBadFcs = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxBadFcs", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxTotalPackets = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxTotalPackets", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxTotalGoodPackets = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxTotalGoodPackets", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxOversize = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxOversize", false, false);
            /// <summary>
            /// EthRxBadFcs and EthRxPacketBadFcs are separate entries with separate strings. Both
            /// begin with EthRx and end with BadFcs, so only a match on the whole name, not on its
            /// start or end, selects one of them alone.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBadFcs = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBadFcs", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxPacketBadFcs = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxPacketBadFcs", false, false);
            /// <summary>
            /// Seven entries carry the EthRxRsfec prefix: the corrected and uncorrected pair here,
            /// the four numbered error counts that follow, and EthRxRsfecCwInc, which is declared
            /// last in the class. A search by that prefix has to reach the end of the list to find
            /// all seven.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxRsfecCorrectedCwInc = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxRsfecCorrectedCwInc", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxRsfecUncorrectedCwInc = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxRsfecUncorrectedCwInc", false, false);
            /// <summary>
            /// The error counts are numbered 0 through 3, four entries, each written out as its own
            /// field rather than held in an array. Index 2, for example, is the field
            /// EthRxRsfecErrCount2Inc, whose string also ends in EthRxRsfecErrCount2Inc.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxRsfecErrCount0Inc = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxRsfecErrCount0Inc", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxRsfecErrCount1Inc = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxRsfecErrCount1Inc", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxRsfecErrCount2Inc = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxRsfecErrCount2Inc", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxRsfecErrCount3Inc = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxRsfecErrCount3Inc", false, false);
            /// <summary>
            /// Six bandwidth entries run in the order Tx total, Rx total, Tx max, Tx min, Rx max,
            /// Rx min. The Gbps suffix exists only as text in each name and string; nothing in this
            /// code stores a unit or scale.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxTotalBandwidthGbps = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxTotalBandwidthGbps", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxTotalBandwidthGbps = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxTotalBandwidthGbps", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxMaxBandwidthGbps = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxMaxBandwidthGbps", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxMinBandwidthGbps = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxMinBandwidthGbps", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxMaxBandwidthGbps = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxMaxBandwidthGbps", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxMinBandwidthGbps = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxMinBandwidthGbps", false, false);
            /// <summary>
            /// Three lane Am register entries sit together here: plain error, length error and
            /// repeat error. All three share the EthRxLaneAm prefix, which none of the earlier lane
            /// sync entries use.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxLaneAmErrReg = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxLaneAmErrReg", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxLaneAmLenErrReg = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxLaneAmLenErrReg", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxLaneAmRepeatErrReg = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxLaneAmRepeatErrReg", false, false);
            /// <summary>
            /// EthRxPcslDemuxed spells its segment Pcsl, while the four numbered entries after it
            /// use Pcs. All five strings still start with EthRxPcs, so a prefix match on EthRxPcs
            /// returns this entry together with the numbered registers.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxPcslDemuxed = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxPcslDemuxed", false, false);
            /// <summary>
            /// The lane number registers are numbered 1 through 4, not from 0. Index arithmetic
            /// starting at 0 would look for EthRxPcsLaneNumReg0, which no entry here has, and would
            /// stop before EthRxPcsLaneNumReg4.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxPcsLaneNumReg1 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxPcsLaneNumReg1", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxPcsLaneNumReg2 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxPcsLaneNumReg2", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxPcsLaneNumReg3 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxPcsLaneNumReg3", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxPcsLaneNumReg4 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxPcsLaneNumReg4", false, false);
            /// <summary>
            /// The override register shares the EthRxBip prefix with the twenty numbered error
            /// entries below. A match on EthRxBip therefore finds twenty-one strings, while a match
            /// on EthRxBipErr finds only the twenty.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipOverrideReg = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipOverrideReg", false, false);
            /// <summary>
            /// EthCycleCount sits between the Bip override register and the Bip error block. Along
            /// with EthStatusReg1, it is one of only two names that carry no direction after Eth.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthCycleCount = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthCycleCount", false, false);
            /// <summary>
            /// Bip error entries are numbered 0 through 19, twenty fields declared in ascending
            /// numeric order. Index 13, for example, is EthRxBipErr13, whose string is
            /// FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr13. No array stands behind
            /// them, so a new index means one more declared field with a matching name and string.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr0 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr0", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr1 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr1", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr2 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr2", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr3 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr3", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr4 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr4", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr5 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr5", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr6 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr6", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr7 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr7", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr8 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr8", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr9 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr9", false, false);
            /// <summary>
            /// Declaration follows numeric order, so EthRxBipErr10 comes after EthRxBipErr9. An
            /// ordinal sort of the name strings would instead place EthRxBipErr10 through
            /// EthRxBipErr19 between EthRxBipErr1 and EthRxBipErr2, because the character 1 sorts
            /// before 2.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr10 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr10", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr11 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr11", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr12 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr12", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr13 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr13", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr14 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr14", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr15 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr15", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr16 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr16", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr17 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr17", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr18 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr18", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxBipErr19 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxBipErr19", false, false);
            /// <summary>
            /// The framing error block uses the same indexes, 0 through 19, as the Bip error block.
            /// Each index therefore has exactly one Bip entry and one framing entry, forty fields
            /// across the two blocks.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr0 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr0", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr1 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr1", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr2 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr2", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr3 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr3", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr4 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr4", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr5 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr5", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr6 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr6", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr7 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr7", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr8 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr8", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr9 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr9", false, false);
            /// <summary>
            /// The same numeric-versus-ordinal difference holds here: EthRxFramingErr10 through
            /// EthRxFramingErr19 follow EthRxFramingErr9 in declaration, but as strings they would
            /// sort before EthRxFramingErr2.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr10 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr10", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr11 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr11", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr12 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr12", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr13 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr13", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr14 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr14", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr15 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr15", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr16 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr16", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr17 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr17", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr18 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr18", false, false);
            /// <summary>
            /// EthRxFramingErr19 closes the numbered blocks, and none of the entries that follow
            /// has an index suffix.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFramingErr19 = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFramingErr19", false, false);
            /// <summary>
            /// Ten Tx entries follow in one run: total and good byte counts, large and small
            /// packets, four addressing and tagging kinds, then two pause kinds.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxTotalBytes = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxTotalBytes", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxTotalGoodBytes = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxTotalGoodBytes", false, false);
            /// <summary>
            /// EthTxPacketLarge and EthTxPacketSmall have Rx twins, EthRxPacketLarge and
            /// EthRxPacketSmall, in the Rx run below, so the same suffixes appear under both
            /// directions.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxPacketLarge = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxPacketLarge", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxPacketSmall = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxPacketSmall", false, false);
            /// <summary>
            /// Unicast, Multicast, Broadcast and Vlan entries appear only with the Tx prefix in
            /// this class. The Rx run below has Undersize and Fragment entries at that point
            /// instead.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxUnicast = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxUnicast", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxMulticast = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxMulticast", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxBroadcast = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxBroadcast", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxVlan = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxVlan", false, false);
            /// <summary>
            /// EthTxPause and EthTxUserPause share EthTx at the start and Pause at the end, but
            /// neither is a prefix of the other, so a prefix match on EthTxPause finds only the
            /// first.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxPause = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxPause", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthTxUserPause = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthTxUserPause", false, false);
            /// <summary>
            /// The Rx run of six entries mirrors the opening of the Tx run with total bytes, good
            /// bytes, and large and small packets, then turns to undersize and fragment entries.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxTotalBytes = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxTotalBytes", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxTotalGoodBytes = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxTotalGoodBytes", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxPacketLarge = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxPacketLarge", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxPacketSmall = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxPacketSmall", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxUndersize = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxUndersize", false, false);
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxFragment = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxFragment", false, false);
            /// <summary>
            /// EthRxRsfecCwInc is declared last and apart from the other six EthRxRsfec entries,
            /// bringing the class to 99 contexts. Each initializer stands alone, so adding a field
            /// anywhere in the list changes no existing string or instance.
            /// </summary>
            public static readonly global::FlatSharp.Internal.TableFieldContext EthRxRsfecCwInc = new global::FlatSharp.Internal.TableFieldContext("FENVAVEL.Echo.DataModels.InterfaceStatus100G.EthRxRsfecCwInc", false, false);
        }
    }
}
