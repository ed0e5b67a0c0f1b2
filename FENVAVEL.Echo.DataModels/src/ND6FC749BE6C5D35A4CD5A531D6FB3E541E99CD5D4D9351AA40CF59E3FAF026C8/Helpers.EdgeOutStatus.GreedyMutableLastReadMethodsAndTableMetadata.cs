/*
 * Reads five fields of a FlatBuffer table, at vtable indices 82 through 86, for a greedy mutable
 * reader of EdgeOutStatus, and holds one named field context for each table field. Each read
 * method asks the vtable where its field sits relative to the table start. If the vtable reports
 * no entry, the method returns zero; otherwise it adds the table offset and hands that absolute
 * position to a Parse helper in another generated namespace. Indices 82 to 85 yield uint values
 * through one helper and index 86 yields a byte through another. The metadata class stands apart
 * from the reader: it only builds TableFieldContext instances at type initialization and touches
 * no buffer or offset.
 */
namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8
{
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Runtime.CompilerServices;
using global::System.Threading;
using global::FlatSharp;
using global::FlatSharp.Internal;
/// <summary>
/// Helper classes declared for source code generation when serializing / parsing
/// tables and structs.
/// </summary>
    
        #nullable disable

            internal static partial class Helpers
            {
                
                internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_GreedyMutable<TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeOutStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
                {
                    
                    /// <summary>
                    /// Returns the uint stored in the field at vtable index 82 of the table that
                    /// begins at offset in buffer, or 0 when the table has no entry for that index.
                    /// AggressiveInlining only asks the JIT to fold this small method into its
                    /// caller. The JIT may ignore it, and removing it changes timing but never the
                    /// value read. The method is private and static, so it is called only from code
                    /// in this reader class and keeps no state between calls.
                    /// </summary>
                    [MethodImpl(MethodImplOptions.AggressiveInlining)]
                    private static uint ReadIndex82Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
                    {
                        // In the FlatBuffers format, the vtable slot for a field holds the field's
                        // distance in bytes from the table start, and 0 means the field was not
                        // written. A table written with fewer fields has a shorter vtable, and a
                        // lookup past its end also reports 0, so data from an older writer reads
                        // as absent rather than failing.
                        int fieldOffset = vtable.OffsetOf<TInputBuffer>(buffer, 82);
                        // A real field can never sit at distance 0, because the first bytes of
                        // every table hold the offset to its vtable. Zero is therefore free to
                        // mean absence, and the check lets the method skip the buffer read
                        // entirely.
                        if (fieldOffset == 0)
                        {
                            // The default for an absent field is 0. A present field that holds 0
                            // also decodes to 0, so a caller cannot tell the two cases apart from
                            // the returned value alone.
                            return 0;
                        }
                        
                        // The vtable distance is relative to the table, so it is added to the
                        // table's absolute offset to find the field. For example, a table at
                        // offset 200 with a slot value of 12 has this field at 212, and Parse
                        // starts reading there.
                        int localOffset = offset + fieldOffset;
                        
                        // Decoding is delegated to the Parse helper of a separate generated
                        // namespace, which receives the absolute position and the same
                        // remainingDepth this method was given. This step adds no depth of its
                        // own, and all byte-level reading of the value happens in that helper.
                        return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, localOffset, remainingDepth);
                    }
                    
                    /// <summary>
                    /// Follows the same steps as the index 82 reader, using slot 83 and the same
                    /// uint Parse helper. Only the index handed to OffsetOf differs, so a wrong
                    /// index here would silently read a neighbouring field's bytes instead of
                    /// raising an error.
                    /// </summary>
                    [MethodImpl(MethodImplOptions.AggressiveInlining)]
                    private static uint ReadIndex83Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
                    {
                        // The number 83 is the only link between this reader and its field's
                        // position in the table. It has to match the index the writer assigned to
                        // the same field, or the read lands on different data.
                        int fieldOffset = vtable.OffsetOf<TInputBuffer>(buffer, 83);
                        if (fieldOffset == 0)
                        {
                            return 0;
                        }
                        
                        int localOffset = offset + fieldOffset;
                        
                        return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, localOffset, remainingDepth);
                    }
                    
                    /// <summary>
                    /// Reads slot 84 with the same lookup, zero default and offset arithmetic as
                    /// the two readers above. It returns 0 both when the field was never written
                    /// and when the vtable is too short to contain slot 84.
                    /// </summary>
                    [MethodImpl(MethodImplOptions.AggressiveInlining)]
                    private static uint ReadIndex84Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
                    {
                        // Lookup for slot 84: a zero result from the vtable means the table
                        // carries no value for this index.
                        int fieldOffset = vtable.OffsetOf<TInputBuffer>(buffer, 84);
                        if (fieldOffset == 0)
                        {
                            return 0;
                        }
                        
                        int localOffset = offset + fieldOffset;
                        
                        // The result is taken straight from the shared uint helper. No conversion
                        // or check is applied between that call and the caller.
                        return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, localOffset, remainingDepth);
                    }
                    
                    /// <summary>
                    /// Slot 85 uses the same pattern again. Like the others, it returns a plain
                    /// default of 0 rather than a flag, so presence is not reported to the caller.
                    /// </summary>
                    [MethodImpl(MethodImplOptions.AggressiveInlining)]
                    private static uint ReadIndex85Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
                    {
                        // Slot 85 lookup; a zero distance sends control to the default branch
                        // below without reading the buffer.
                        int fieldOffset = vtable.OffsetOf<TInputBuffer>(buffer, 85);
                        if (fieldOffset == 0)
                        {
                            return 0;
                        }
                        
                        int localOffset = offset + fieldOffset;
                        
                        // For a table at offset 500 whose slot 85 holds 40, this call parses the
                        // uint at position 540.
                        return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, localOffset, remainingDepth);
                    }
                    
                    /// <summary>
                    /// Reads slot 86 as a byte rather than a uint, through the Parse helper of a
                    /// different generated namespace. The vtable lookup, the zero default and the
                    /// offset sum follow the same rules as the four uint readers.
                    /// </summary>
                    [MethodImpl(MethodImplOptions.AggressiveInlining)]
                    private static byte ReadIndex86Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
                    {
                        int fieldOffset = vtable.OffsetOf<TInputBuffer>(buffer, 86);
                        if (fieldOffset == 0)
                        {
                            // The literal 0 converts implicitly to byte because it is a constant
                            // within the byte range, so no cast is needed for this default.
                            return 0;
                        }
                        
                        int localOffset = offset + fieldOffset;
                        
                        // Only the helper namespace and the byte return type differ from the uint
                        // readers. The position passed in is computed the same way, as table
                        // offset plus vtable distance.
                        return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, localOffset, remainingDepth);
                    }
                    
                    /// <summary>
                    /// A static field in a generic class exists once per type argument, so each
                    /// closed TInputBuffer type gets its own context. All of them are fixed to the
                    /// GreedyMutable option, and readonly keeps the reference from being replaced
                    /// once the type initializer has set it.
                    /// </summary>
                    private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.GreedyMutable);
                }
            }
        internal static partial class Helpers
        {
        /// <summary>
        /// Holds one TableFieldContext per EdgeOutStatus field, 87 in all, each labelled with the
        /// field's full dotted path. Because the class is private and nested, only code inside
        /// Helpers can reach it. Its fields are all built by the type initializer, which the
        /// runtime runs once, before any of them is first read.
        /// </summary>
        private static class tableMetadata_c0630d4171574e5b9c37359023f474cf
        {
            /// <summary>
            /// Every context in this class is built with the same two false arguments. The string
            /// is the only thing tying a context to its field by name, and nothing here checks it
            /// against the real member, so a renamed field keeps its old label unless the string is
            /// edited too.
            /// </summary>
            public static readonly TableFieldContext Flags = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.Flags", false, false);
            public static readonly TableFieldContext ChId = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ChId", false, false);
            public static readonly TableFieldContext EVideoMode = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.EVideoMode", false, false);
            public static readonly TableFieldContext EWidth = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.EWidth", false, false);
            public static readonly TableFieldContext EHeight = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.EHeight", false, false);
            public static readonly TableFieldContext EDepth = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.EDepth", false, false);
            public static readonly TableFieldContext EExactFrameRate = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.EExactFrameRate", false, false);
            public static readonly TableFieldContext EColorspace = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.EColorspace", false, false);
            public static readonly TableFieldContext EChroma = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.EChroma", false, false);
            public static readonly TableFieldContext EInterlaceMode = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.EInterlaceMode", false, false);
            public static readonly TableFieldContext EClock = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.EClock", false, false);
            public static readonly TableFieldContext EaSampleRate = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.EaSampleRate", false, false);
            public static readonly TableFieldContext EaSampleMode = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.EaSampleMode", false, false);
            public static readonly TableFieldContext EaNumChannels = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.EaNumChannels", false, false);
            public static readonly TableFieldContext VWidth = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VWidth", false, false);
            public static readonly TableFieldContext VHeight = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VHeight", false, false);
            public static readonly TableFieldContext VDepth = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VDepth", false, false);
            public static readonly TableFieldContext VExactFrameRate = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VExactFrameRate", false, false);
            public static readonly TableFieldContext VColorspace = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VColorspace", false, false);
            public static readonly TableFieldContext VChroma = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VChroma", false, false);
            public static readonly TableFieldContext VInterlaceMode = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VInterlaceMode", false, false);
            public static readonly TableFieldContext ASampleRate = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ASampleRate", false, false);
            public static readonly TableFieldContext APacketTime = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.APacketTime", false, false);
            public static readonly TableFieldContext ASampleMode = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ASampleMode", false, false);
            public static readonly TableFieldContext ANumChannels = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ANumChannels", false, false);
            /// <summary>
            /// The counters from here onward follow the same form as the format fields above.
            /// Grouping in this class follows declaration order only, and no context refers to any
            /// other.
            /// </summary>
            public static readonly TableFieldContext VFailsafeChOutPacketCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VFailsafeChOutPacketCount", false, false);
            public static readonly TableFieldContext VUnpackerOutPacketCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VUnpackerOutPacketCount", false, false);
            public static readonly TableFieldContext VUnpackerDroppedCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VUnpackerDroppedCount", false, false);
            public static readonly TableFieldContext VUnpackerSeqNumErrorCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VUnpackerSeqNumErrorCount", false, false);
            public static readonly TableFieldContext TWidth = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.TWidth", false, false);
            public static readonly TableFieldContext THeight = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.THeight", false, false);
            /// <summary>
            /// This field is built exactly like the scalar fields around it, with the same two
            /// false arguments and a full-path name.
            /// </summary>
            public static readonly TableFieldContext MThumbnailCompositesStatus = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.MThumbnailCompositesStatus", false, false);
            public static readonly TableFieldContext VChId = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VChId", false, false);
            public static readonly TableFieldContext VChEn = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VChEn", false, false);
            public static readonly TableFieldContext VPktBufferSize = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VPktBufferSize", false, false);
            public static readonly TableFieldContext VLink1StreamDetected = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VLink1StreamDetected", false, false);
            public static readonly TableFieldContext VLink0StreamDetected = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VLink0StreamDetected", false, false);
            public static readonly TableFieldContext VLinkSkewIsValid = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VLinkSkewIsValid", false, false);
            public static readonly TableFieldContext VLink1IsAheadOfLink0 = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VLink1IsAheadOfLink0", false, false);
            /// <summary>
            /// Names ending in Ns are labels only; no unit conversion happens in this class, which
            /// stores just the name string and the two flags.
            /// </summary>
            public static readonly TableFieldContext VEstimatedLinkSkewInNs = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VEstimatedLinkSkewInNs", false, false);
            public static readonly TableFieldContext VLink0LatePacketsDetected = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VLink0LatePacketsDetected", false, false);
            public static readonly TableFieldContext VLink1LatePacketsDetected = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VLink1LatePacketsDetected", false, false);
            public static readonly TableFieldContext VLink0MissingOrOutOfOrderPackets = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VLink0MissingOrOutOfOrderPackets", false, false);
            public static readonly TableFieldContext VLink1MissingOrOutOfOrderPackets = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VLink1MissingOrOutOfOrderPackets", false, false);
            public static readonly TableFieldContext VLink0LossOfLinkDetected = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VLink0LossOfLinkDetected", false, false);
            public static readonly TableFieldContext VLink1LossOfLinkDetected = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VLink1LossOfLinkDetected", false, false);
            public static readonly TableFieldContext VFrameRepeatCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VFrameRepeatCount", false, false);
            public static readonly TableFieldContext VFrameSkipCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VFrameSkipCount", false, false);
            public static readonly TableFieldContext VFrameWDResetSwitchStreamsCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VFrameWDResetSwitchStreamsCount", false, false);
            public static readonly TableFieldContext VFrameReadSeqNumOutofOrderErrorCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VFrameReadSeqNumOutofOrderErrorCount", false, false);
            public static readonly TableFieldContext VExpectedFrameSizePacketCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VExpectedFrameSizePacketCount", false, false);
            public static readonly TableFieldContext VWriteFrameCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VWriteFrameCount", false, false);
            public static readonly TableFieldContext VWritePartialFramesCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VWritePartialFramesCount", false, false);
            public static readonly TableFieldContext VWriteOversizeFramesCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VWriteOversizeFramesCount", false, false);
            public static readonly TableFieldContext VReadFramesCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VReadFramesCount", false, false);
            public static readonly TableFieldContext VReadPartialFramesCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VReadPartialFramesCount", false, false);
            public static readonly TableFieldContext VReadOversizeFramesCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VReadOversizeFramesCount", false, false);
            public static readonly TableFieldContext VWriteDroppedPacketsFrameCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VWriteDroppedPacketsFrameCount", false, false);
            public static readonly TableFieldContext VReadOversizePacketsCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VReadOversizePacketsCount", false, false);
            public static readonly TableFieldContext VFrameRepeatBlankCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VFrameRepeatBlankCount", false, false);
            public static readonly TableFieldContext VVideoForcedTimingCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.VVideoForcedTimingCount", false, false);
            /// <summary>
            /// The A-prefixed block mirrors the V-prefixed block above it name for name. Each
            /// context is still a separate object, so a change to one block does not carry over to
            /// the other.
            /// </summary>
            public static readonly TableFieldContext AFailsafeChOutPacketCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.AFailsafeChOutPacketCount", false, false);
            public static readonly TableFieldContext AChId = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.AChId", false, false);
            public static readonly TableFieldContext AChEn = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.AChEn", false, false);
            public static readonly TableFieldContext APktBufferSize = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.APktBufferSize", false, false);
            public static readonly TableFieldContext ALink1StreamDetected = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ALink1StreamDetected", false, false);
            public static readonly TableFieldContext ALink0StreamDetected = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ALink0StreamDetected", false, false);
            public static readonly TableFieldContext ALinkSkewIsValid = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ALinkSkewIsValid", false, false);
            public static readonly TableFieldContext ALink1IsAheadOfLink0 = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ALink1IsAheadOfLink0", false, false);
            public static readonly TableFieldContext AEstimatedLinkSkewInNs = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.AEstimatedLinkSkewInNs", false, false);
            public static readonly TableFieldContext ALink0LatePacketsDetected = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ALink0LatePacketsDetected", false, false);
            public static readonly TableFieldContext ALink1LatePacketsDetected = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ALink1LatePacketsDetected", false, false);
            public static readonly TableFieldContext ALink0MissingOrOutOfOrderPackets = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ALink0MissingOrOutOfOrderPackets", false, false);
            public static readonly TableFieldContext ALink1MissingOrOutOfOrderPackets = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ALink1MissingOrOutOfOrderPackets", false, false);
            public static readonly TableFieldContext ALink0LossOfLinkDetected = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ALink0LossOfLinkDetected", false, false);
            public static readonly TableFieldContext ALink1LossOfLinkDetected = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ALink1LossOfLinkDetected", false, false);
            /// <summary>
            /// From here the names leave the mirrored pattern, but construction stays identical:
            /// one readonly static field, one string and two false flags per field.
            /// </summary>
            public static readonly TableFieldContext APacketCountActual = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.APacketCountActual", false, false);
            public static readonly TableFieldContext APacketPointerDifference = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.APacketPointerDifference", false, false);
            public static readonly TableFieldContext AAcceptedPacketCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.AAcceptedPacketCount", false, false);
            public static readonly TableFieldContext ADroppedPacketCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ADroppedPacketCount", false, false);
            public static readonly TableFieldContext AWDResetCount = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.AWDResetCount", false, false);
            public static readonly TableFieldContext ASeqNrOffset = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.ASeqNrOffset", false, false);
            public static readonly TableFieldContext APacketTimeBtwWritesNs = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.APacketTimeBtwWritesNs", false, false);
            public static readonly TableFieldContext APacketTimeBtwWritesMaxNs = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.APacketTimeBtwWritesMaxNs", false, false);
            public static readonly TableFieldContext APacketTimeBtwReadsNs = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.APacketTimeBtwReadsNs", false, false);
            public static readonly TableFieldContext APacketTimeBtwReadsMaxNs = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.APacketTimeBtwReadsMaxNs", false, false);
            /// <summary>
            /// This is the last context in the class. There is no list, array or loop, so each
            /// context exists only as its own named field and has to be referenced by that name.
            /// </summary>
            public static readonly TableFieldContext Clkspilock = new TableFieldContext("FENVAVEL.Echo.DataModels.EdgeOutStatus.Clkspilock", false, false);
        }
        }
        #nullable restore
}
