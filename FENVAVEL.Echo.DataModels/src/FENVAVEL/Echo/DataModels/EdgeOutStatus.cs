/*
 * Holds one mutable status record of 87 members, laid out as a FlatSharp table with indices 0 to
 * 86. The members cover encoded and output video format, audio format, thumbnail surface size, a
 * nullable list of ThumbnailCompositeStatus entries, and many video and audio link, FIFO and
 * packet counters. The parameterless constructor gives every member a starting value, the copy
 * constructor builds a new record that Clone returns, and CopyFrom overwrites an existing record
 * in place. Equals walks every member in declaration order, and GetHashCode mixes the same members
 * except that the list adds only its count. The list calls CopyFrom, Clone and SequenceEqualOrNull
 * are not members of IList, so they are extension methods.
 */
using FENVAVEL.Extensions;
using FlatSharp.Attributes;
using System.Text.Json.Serialization;
using System;

namespace FENVAVEL.Echo.DataModels
{
    /// <summary>
    /// BuildSerializer = false tells FlatSharp not to build a stand-alone serializer for this table
    /// type. The type-level fs_forceWrite metadata is passed through as an fbs attribute, while
    /// each member below sets its own ForceWrite flag. The DebuggerTypeProxy names this same type
    /// as its own proxy. A debugger builds a proxy through a constructor that takes the inspected
    /// instance, and the copy constructor provides one, so the watch window shows a freshly built
    /// copy rather than the live object.
    /// </summary>
    [FlatBufferTable(BuildSerializer = false)]
    [FlatBufferMetadata(FlatBufferMetadataKind.FbsAttribute, "fs_forceWrite", "0")]

    [global::System.Diagnostics.DebuggerTypeProxy(typeof(EdgeOutStatus))]
    public class EdgeOutStatus : FENVAVEL.ICloneable<EdgeOutStatus>, global::System.IEquatable<EdgeOutStatus>
    {
        /// <summary>
        /// Implements the ICloneable member by handing this record to the copy constructor, so the
        /// result is a separate object whose members all come from the helper calls there. CopyFrom
        /// is the alternative when an existing instance must be updated and its list object kept
        /// where counts match.
        /// </summary>
        public EdgeOutStatus Clone()
        {
            return new EdgeOutStatus(this);
        }

        /// <summary>
        /// Overwrites every one of the 87 members of this record with the values of other, so
        /// references to this object held elsewhere see the new values without being replaced.
        /// Scalars and enums are plain assignments; only the list takes its own branch. Nothing is
        /// validated and nothing is returned.
        /// </summary>
        public void CopyFrom(EdgeOutStatus other)
        {
            // A null other leaves this record untouched rather than resetting it. Copying a record
            // onto itself is skipped, so the list branch never runs with one list as both source
            // and target.
            if (other == null || ReferenceEquals(this, other))
            {
                return;
            }
            // The order of assignments does not change the result, because the only value read
            // from this record is its own list, which is not assigned before that branch.
            this.Flags = other.Flags;
            this.ChId = other.ChId;
            this.EVideoMode = other.EVideoMode;
            this.EWidth = other.EWidth;
            this.EHeight = other.EHeight;
            this.EDepth = other.EDepth;
            this.EExactFrameRate = other.EExactFrameRate;
            this.EColorspace = other.EColorspace;
            this.EChroma = other.EChroma;
            this.EInterlaceMode = other.EInterlaceMode;
            this.EClock = other.EClock;
            this.EaSampleRate = other.EaSampleRate;
            this.EaSampleMode = other.EaSampleMode;
            this.EaNumChannels = other.EaNumChannels;
            this.VWidth = other.VWidth;
            this.VHeight = other.VHeight;
            this.VDepth = other.VDepth;
            this.VExactFrameRate = other.VExactFrameRate;
            this.VColorspace = other.VColorspace;
            this.VChroma = other.VChroma;
            this.VInterlaceMode = other.VInterlaceMode;
            this.ASampleRate = other.ASampleRate;
            this.APacketTime = other.APacketTime;
            this.ASampleMode = other.ASampleMode;
            this.ANumChannels = other.ANumChannels;
            this.VFailsafeChOutPacketCount = other.VFailsafeChOutPacketCount;
            this.VUnpackerOutPacketCount = other.VUnpackerOutPacketCount;
            this.VUnpackerDroppedCount = other.VUnpackerDroppedCount;
            this.VUnpackerSeqNumErrorCount = other.VUnpackerSeqNumErrorCount;
            this.TWidth = other.TWidth;
            this.THeight = other.THeight;
            // A null list on other sets this record's list to null as well.
            // Only a non-null list is copied or cloned, and it is the only member not assigned
            // directly.
            if (other.MThumbnailCompositesStatus is not null)
            {
                // The existing list is reused only when both lists exist and have the same Count;
                // when the target list is null the left side is null, which never equals an int.
                // Example: target 3 entries and source 3 means CopyFrom on the existing list,
                // which stays the same object. Target 3 and source 5, or target null and source 0,
                // means the property is replaced by a Clone of other's list, so code still holding
                // the old list keeps seeing the old contents.
                if (this.MThumbnailCompositesStatus?.Count == other.MThumbnailCompositesStatus.Count)
                    MThumbnailCompositesStatus.CopyFrom(other.MThumbnailCompositesStatus);
                else
                    this.MThumbnailCompositesStatus = other.MThumbnailCompositesStatus.Clone();
            }
            else
            {
                this.MThumbnailCompositesStatus = null;
            }
            // Indices 32 to 86 follow, in the same order used by Equals, GetHashCode and both
            // constructors, which keeps the five member lists easy to compare line by line.
            this.VChId = other.VChId;
            this.VChEn = other.VChEn;
            this.VPktBufferSize = other.VPktBufferSize;
            this.VLink1StreamDetected = other.VLink1StreamDetected;
            this.VLink0StreamDetected = other.VLink0StreamDetected;
            this.VLinkSkewIsValid = other.VLinkSkewIsValid;
            this.VLink1IsAheadOfLink0 = other.VLink1IsAheadOfLink0;
            this.VEstimatedLinkSkewInNs = other.VEstimatedLinkSkewInNs;
            this.VLink0LatePacketsDetected = other.VLink0LatePacketsDetected;
            this.VLink1LatePacketsDetected = other.VLink1LatePacketsDetected;
            this.VLink0MissingOrOutOfOrderPackets = other.VLink0MissingOrOutOfOrderPackets;
            this.VLink1MissingOrOutOfOrderPackets = other.VLink1MissingOrOutOfOrderPackets;
            this.VLink0LossOfLinkDetected = other.VLink0LossOfLinkDetected;
            this.VLink1LossOfLinkDetected = other.VLink1LossOfLinkDetected;
            this.VFrameRepeatCount = other.VFrameRepeatCount;
            this.VFrameSkipCount = other.VFrameSkipCount;
            this.VFrameWDResetSwitchStreamsCount = other.VFrameWDResetSwitchStreamsCount;
            this.VFrameReadSeqNumOutofOrderErrorCount = other.VFrameReadSeqNumOutofOrderErrorCount;
            this.VExpectedFrameSizePacketCount = other.VExpectedFrameSizePacketCount;
            this.VWriteFrameCount = other.VWriteFrameCount;
            this.VWritePartialFramesCount = other.VWritePartialFramesCount;
            this.VWriteOversizeFramesCount = other.VWriteOversizeFramesCount;
            this.VReadFramesCount = other.VReadFramesCount;
            this.VReadPartialFramesCount = other.VReadPartialFramesCount;
            this.VReadOversizeFramesCount = other.VReadOversizeFramesCount;
            this.VWriteDroppedPacketsFrameCount = other.VWriteDroppedPacketsFrameCount;
            this.VReadOversizePacketsCount = other.VReadOversizePacketsCount;
            this.VFrameRepeatBlankCount = other.VFrameRepeatBlankCount;
            this.VVideoForcedTimingCount = other.VVideoForcedTimingCount;
            this.AFailsafeChOutPacketCount = other.AFailsafeChOutPacketCount;
            this.AChId = other.AChId;
            this.AChEn = other.AChEn;
            this.APktBufferSize = other.APktBufferSize;
            this.ALink1StreamDetected = other.ALink1StreamDetected;
            this.ALink0StreamDetected = other.ALink0StreamDetected;
            this.ALinkSkewIsValid = other.ALinkSkewIsValid;
            this.ALink1IsAheadOfLink0 = other.ALink1IsAheadOfLink0;
            this.AEstimatedLinkSkewInNs = other.AEstimatedLinkSkewInNs;
            this.ALink0LatePacketsDetected = other.ALink0LatePacketsDetected;
            this.ALink1LatePacketsDetected = other.ALink1LatePacketsDetected;
            this.ALink0MissingOrOutOfOrderPackets = other.ALink0MissingOrOutOfOrderPackets;
            this.ALink1MissingOrOutOfOrderPackets = other.ALink1MissingOrOutOfOrderPackets;
            this.ALink0LossOfLinkDetected = other.ALink0LossOfLinkDetected;
            this.ALink1LossOfLinkDetected = other.ALink1LossOfLinkDetected;
            this.APacketCountActual = other.APacketCountActual;
            this.APacketPointerDifference = other.APacketPointerDifference;
            this.AAcceptedPacketCount = other.AAcceptedPacketCount;
            this.ADroppedPacketCount = other.ADroppedPacketCount;
            this.AWDResetCount = other.AWDResetCount;
            this.ASeqNrOffset = other.ASeqNrOffset;
            this.APacketTimeBtwWritesNs = other.APacketTimeBtwWritesNs;
            this.APacketTimeBtwWritesMaxNs = other.APacketTimeBtwWritesMaxNs;
            this.APacketTimeBtwReadsNs = other.APacketTimeBtwReadsNs;
            this.APacketTimeBtwReadsMaxNs = other.APacketTimeBtwReadsMaxNs;
            // Clkspilock is the last member. A member added to the table needs a line here, in
            // Equals, in GetHashCode and in both constructors; without the line here CopyFrom
            // leaves that member at its old value.
            this.Clkspilock = other.Clkspilock;
        }

        /// <summary>
        /// Returns true only when other is non-null and every member matches this record. Members
        /// are checked in declaration order and the scan stops at the first difference, so order
        /// affects speed but never the result.
        /// </summary>
        public bool Equals(EdgeOutStatus other)
        {
            // A null argument yields false instead of throwing, which also covers Equals(object)
            // when its cast gives null.
            if (other is null)
            {
                return false;
            }
            // The same instance is equal to itself before any member is read, which also holds for
            // a record whose float members are NaN.
            if (ReferenceEquals(this, other))
                return true;
            if (this.Flags != other.Flags)
                return false;
            if (this.ChId != other.ChId)
                return false;
            if (this.EVideoMode != other.EVideoMode)
                return false;
            if (this.EWidth != other.EWidth)
                return false;
            if (this.EHeight != other.EHeight)
                return false;
            if (this.EDepth != other.EDepth)
                return false;
            // Float members use !=, so 0f and -0f count as equal, while two separate records that
            // both hold NaN count as different, because NaN != NaN is true.
            if (this.EExactFrameRate != other.EExactFrameRate)
                return false;
            if (this.EColorspace != other.EColorspace)
                return false;
            if (this.EChroma != other.EChroma)
                return false;
            if (this.EInterlaceMode != other.EInterlaceMode)
                return false;
            if (this.EClock != other.EClock)
                return false;
            if (this.EaSampleRate != other.EaSampleRate)
                return false;
            if (this.EaSampleMode != other.EaSampleMode)
                return false;
            if (this.EaNumChannels != other.EaNumChannels)
                return false;
            if (this.VWidth != other.VWidth)
                return false;
            if (this.VHeight != other.VHeight)
                return false;
            if (this.VDepth != other.VDepth)
                return false;
            if (this.VExactFrameRate != other.VExactFrameRate)
                return false;
            if (this.VColorspace != other.VColorspace)
                return false;
            if (this.VChroma != other.VChroma)
                return false;
            if (this.VInterlaceMode != other.VInterlaceMode)
                return false;
            if (this.ASampleRate != other.ASampleRate)
                return false;
            if (this.APacketTime != other.APacketTime)
                return false;
            if (this.ASampleMode != other.ASampleMode)
                return false;
            if (this.ANumChannels != other.ANumChannels)
                return false;
            if (this.VFailsafeChOutPacketCount != other.VFailsafeChOutPacketCount)
                return false;
            if (this.VUnpackerOutPacketCount != other.VUnpackerOutPacketCount)
                return false;
            if (this.VUnpackerDroppedCount != other.VUnpackerDroppedCount)
                return false;
            if (this.VUnpackerSeqNumErrorCount != other.VUnpackerSeqNumErrorCount)
                return false;
            if (this.TWidth != other.TWidth)
                return false;
            if (this.THeight != other.THeight)
                return false;
            // The list is compared through SequenceEqualOrNull rather than by reference, so two
            // separate list objects can still count as equal. What happens when one or both lists
            // are null is decided inside that extension.
            if (!MThumbnailCompositesStatus.SequenceEqualOrNull(other.MThumbnailCompositesStatus))
                return false;
            if (this.VChId != other.VChId)
                return false;
            if (this.VChEn != other.VChEn)
                return false;
            if (this.VPktBufferSize != other.VPktBufferSize)
                return false;
            // The link indicator members are bytes compared by raw value, so 1 and 2 are different
            // values here even though both are non-zero.
            if (this.VLink1StreamDetected != other.VLink1StreamDetected)
                return false;
            if (this.VLink0StreamDetected != other.VLink0StreamDetected)
                return false;
            if (this.VLinkSkewIsValid != other.VLinkSkewIsValid)
                return false;
            if (this.VLink1IsAheadOfLink0 != other.VLink1IsAheadOfLink0)
                return false;
            if (this.VEstimatedLinkSkewInNs != other.VEstimatedLinkSkewInNs)
                return false;
            if (this.VLink0LatePacketsDetected != other.VLink0LatePacketsDetected)
                return false;
            if (this.VLink1LatePacketsDetected != other.VLink1LatePacketsDetected)
                return false;
            if (this.VLink0MissingOrOutOfOrderPackets != other.VLink0MissingOrOutOfOrderPackets)
                return false;
            if (this.VLink1MissingOrOutOfOrderPackets != other.VLink1MissingOrOutOfOrderPackets)
                return false;
            if (this.VLink0LossOfLinkDetected != other.VLink0LossOfLinkDetected)
                return false;
            if (this.VLink1LossOfLinkDetected != other.VLink1LossOfLinkDetected)
                return false;
            if (this.VFrameRepeatCount != other.VFrameRepeatCount)
                return false;
            if (this.VFrameSkipCount != other.VFrameSkipCount)
                return false;
            if (this.VFrameWDResetSwitchStreamsCount != other.VFrameWDResetSwitchStreamsCount)
                return false;
            if (this.VFrameReadSeqNumOutofOrderErrorCount != other.VFrameReadSeqNumOutofOrderErrorCount)
                return false;
            if (this.VExpectedFrameSizePacketCount != other.VExpectedFrameSizePacketCount)
                return false;
            if (this.VWriteFrameCount != other.VWriteFrameCount)
                return false;
            if (this.VWritePartialFramesCount != other.VWritePartialFramesCount)
                return false;
            if (this.VWriteOversizeFramesCount != other.VWriteOversizeFramesCount)
                return false;
            if (this.VReadFramesCount != other.VReadFramesCount)
                return false;
            if (this.VReadPartialFramesCount != other.VReadPartialFramesCount)
                return false;
            if (this.VReadOversizeFramesCount != other.VReadOversizeFramesCount)
                return false;
            if (this.VWriteDroppedPacketsFrameCount != other.VWriteDroppedPacketsFrameCount)
                return false;
            if (this.VReadOversizePacketsCount != other.VReadOversizePacketsCount)
                return false;
            if (this.VFrameRepeatBlankCount != other.VFrameRepeatBlankCount)
                return false;
            if (this.VVideoForcedTimingCount != other.VVideoForcedTimingCount)
                return false;
            if (this.AFailsafeChOutPacketCount != other.AFailsafeChOutPacketCount)
                return false;
            if (this.AChId != other.AChId)
                return false;
            if (this.AChEn != other.AChEn)
                return false;
            if (this.APktBufferSize != other.APktBufferSize)
                return false;
            if (this.ALink1StreamDetected != other.ALink1StreamDetected)
                return false;
            if (this.ALink0StreamDetected != other.ALink0StreamDetected)
                return false;
            if (this.ALinkSkewIsValid != other.ALinkSkewIsValid)
                return false;
            if (this.ALink1IsAheadOfLink0 != other.ALink1IsAheadOfLink0)
                return false;
            if (this.AEstimatedLinkSkewInNs != other.AEstimatedLinkSkewInNs)
                return false;
            if (this.ALink0LatePacketsDetected != other.ALink0LatePacketsDetected)
                return false;
            if (this.ALink1LatePacketsDetected != other.ALink1LatePacketsDetected)
                return false;
            if (this.ALink0MissingOrOutOfOrderPackets != other.ALink0MissingOrOutOfOrderPackets)
                return false;
            if (this.ALink1MissingOrOutOfOrderPackets != other.ALink1MissingOrOutOfOrderPackets)
                return false;
            if (this.ALink0LossOfLinkDetected != other.ALink0LossOfLinkDetected)
                return false;
            if (this.ALink1LossOfLinkDetected != other.ALink1LossOfLinkDetected)
                return false;
            if (this.APacketCountActual != other.APacketCountActual)
                return false;
            if (this.APacketPointerDifference != other.APacketPointerDifference)
                return false;
            if (this.AAcceptedPacketCount != other.AAcceptedPacketCount)
                return false;
            if (this.ADroppedPacketCount != other.ADroppedPacketCount)
                return false;
            if (this.AWDResetCount != other.AWDResetCount)
                return false;
            if (this.ASeqNrOffset != other.ASeqNrOffset)
                return false;
            if (this.APacketTimeBtwWritesNs != other.APacketTimeBtwWritesNs)
                return false;
            if (this.APacketTimeBtwWritesMaxNs != other.APacketTimeBtwWritesMaxNs)
                return false;
            if (this.APacketTimeBtwReadsNs != other.APacketTimeBtwReadsNs)
                return false;
            if (this.APacketTimeBtwReadsMaxNs != other.APacketTimeBtwReadsMaxNs)
                return false;
            if (this.Clkspilock != other.Clkspilock)
                return false;
            // Reaching this return means all 87 members matched. A member that lacks a check above
            // is ignored by equality.
            return true;
        }

        /// <summary>
        /// Routes object comparison to the typed overload. The expression obj as EdgeOutStatus
        /// gives null for a null argument or one of another type, and the typed Equals turns that
        /// into false. An instance of a derived type passes the cast and is compared only on these
        /// members.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as EdgeOutStatus);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Starts from a default HashCode and adds members in the same order as Equals, so the
            // result depends on order as well as values. HashCode is seeded per process, so these
            // numbers must not be stored or compared across runs.
            HashCode hashCode = default;
            hashCode.Add(this.Flags);
            hashCode.Add(this.ChId);
            hashCode.Add(this.EVideoMode);
            hashCode.Add(this.EWidth);
            hashCode.Add(this.EHeight);
            hashCode.Add(this.EDepth);
            hashCode.Add(this.EExactFrameRate);
            hashCode.Add(this.EColorspace);
            hashCode.Add(this.EChroma);
            hashCode.Add(this.EInterlaceMode);
            hashCode.Add(this.EClock);
            hashCode.Add(this.EaSampleRate);
            hashCode.Add(this.EaSampleMode);
            hashCode.Add(this.EaNumChannels);
            hashCode.Add(this.VWidth);
            hashCode.Add(this.VHeight);
            hashCode.Add(this.VDepth);
            hashCode.Add(this.VExactFrameRate);
            hashCode.Add(this.VColorspace);
            hashCode.Add(this.VChroma);
            hashCode.Add(this.VInterlaceMode);
            hashCode.Add(this.ASampleRate);
            hashCode.Add(this.APacketTime);
            hashCode.Add(this.ASampleMode);
            hashCode.Add(this.ANumChannels);
            hashCode.Add(this.VFailsafeChOutPacketCount);
            hashCode.Add(this.VUnpackerOutPacketCount);
            hashCode.Add(this.VUnpackerDroppedCount);
            hashCode.Add(this.VUnpackerSeqNumErrorCount);
            hashCode.Add(this.TWidth);
            hashCode.Add(this.THeight);
            // The list adds only its Count, and a null list adds 0. A null list, an empty list and
            // two equal-length lists with different entries therefore all contribute the same
            // value here.
            hashCode.Add(this.MThumbnailCompositesStatus?.Count ?? 0);
            hashCode.Add(this.VChId);
            hashCode.Add(this.VChEn);
            hashCode.Add(this.VPktBufferSize);
            hashCode.Add(this.VLink1StreamDetected);
            hashCode.Add(this.VLink0StreamDetected);
            hashCode.Add(this.VLinkSkewIsValid);
            hashCode.Add(this.VLink1IsAheadOfLink0);
            hashCode.Add(this.VEstimatedLinkSkewInNs);
            hashCode.Add(this.VLink0LatePacketsDetected);
            hashCode.Add(this.VLink1LatePacketsDetected);
            hashCode.Add(this.VLink0MissingOrOutOfOrderPackets);
            hashCode.Add(this.VLink1MissingOrOutOfOrderPackets);
            hashCode.Add(this.VLink0LossOfLinkDetected);
            hashCode.Add(this.VLink1LossOfLinkDetected);
            hashCode.Add(this.VFrameRepeatCount);
            hashCode.Add(this.VFrameSkipCount);
            hashCode.Add(this.VFrameWDResetSwitchStreamsCount);
            hashCode.Add(this.VFrameReadSeqNumOutofOrderErrorCount);
            hashCode.Add(this.VExpectedFrameSizePacketCount);
            hashCode.Add(this.VWriteFrameCount);
            hashCode.Add(this.VWritePartialFramesCount);
            hashCode.Add(this.VWriteOversizeFramesCount);
            hashCode.Add(this.VReadFramesCount);
            hashCode.Add(this.VReadPartialFramesCount);
            hashCode.Add(this.VReadOversizeFramesCount);
            hashCode.Add(this.VWriteDroppedPacketsFrameCount);
            hashCode.Add(this.VReadOversizePacketsCount);
            hashCode.Add(this.VFrameRepeatBlankCount);
            hashCode.Add(this.VVideoForcedTimingCount);
            hashCode.Add(this.AFailsafeChOutPacketCount);
            hashCode.Add(this.AChId);
            hashCode.Add(this.AChEn);
            hashCode.Add(this.APktBufferSize);
            hashCode.Add(this.ALink1StreamDetected);
            hashCode.Add(this.ALink0StreamDetected);
            hashCode.Add(this.ALinkSkewIsValid);
            hashCode.Add(this.ALink1IsAheadOfLink0);
            hashCode.Add(this.AEstimatedLinkSkewInNs);
            hashCode.Add(this.ALink0LatePacketsDetected);
            hashCode.Add(this.ALink1LatePacketsDetected);
            hashCode.Add(this.ALink0MissingOrOutOfOrderPackets);
            hashCode.Add(this.ALink1MissingOrOutOfOrderPackets);
            hashCode.Add(this.ALink0LossOfLinkDetected);
            hashCode.Add(this.ALink1LossOfLinkDetected);
            hashCode.Add(this.APacketCountActual);
            hashCode.Add(this.APacketPointerDifference);
            hashCode.Add(this.AAcceptedPacketCount);
            hashCode.Add(this.ADroppedPacketCount);
            hashCode.Add(this.AWDResetCount);
            hashCode.Add(this.ASeqNrOffset);
            hashCode.Add(this.APacketTimeBtwWritesNs);
            hashCode.Add(this.APacketTimeBtwWritesMaxNs);
            hashCode.Add(this.APacketTimeBtwReadsNs);
            hashCode.Add(this.APacketTimeBtwReadsMaxNs);
            hashCode.Add(this.Clkspilock);
            // Every property has a public setter, so this result changes whenever a member
            // changes. A record used as a dictionary key or set entry must not be modified while
            // it is stored.
            return hashCode.ToHashCode();
        }

        /// <summary>
        /// The body is empty and the class shows no static fields, so no static state is set up
        /// here.
        /// </summary>
        static EdgeOutStatus()
        {
        }

        /// <summary>
        /// Gives every member an explicit starting value: counters, sizes and channel numbers start
        /// at 0 and the list starts at null. Use this constructor for a record built in code,
        /// because the protected context constructor assigns nothing.
        /// </summary>
        public EdgeOutStatus()
        {
            this.Flags = EdgeOutStatusFlags.None;
            this.ChId = 0;
            this.EVideoMode = VideoMode.UNKNOWN;
            this.EWidth = 0;
            this.EHeight = 0;
            this.EDepth = BitDepth.Unknown;
            this.EExactFrameRate = 0f;
            // Colorspace, chroma and interlace start at RGB, Ss444 and Progressive in both the E
            // and V groups. A fresh record therefore cannot be told apart from one that reported
            // exactly those settings. Depth, video mode, sample rate and sample mode start at
            // their Unknown or UNKNOWN members instead.
            this.EColorspace = Colorspace.RGB;
            this.EChroma = Chroma.Ss444;
            this.EInterlaceMode = InterlaceMode.Progressive;
            this.EClock = 0U;
            this.EaSampleRate = SampleRate.Unknown;
            this.EaSampleMode = SampleMode.Unknown;
            this.EaNumChannels = 0;
            this.VWidth = 0;
            this.VHeight = 0;
            this.VDepth = BitDepth.Unknown;
            this.VExactFrameRate = 0f;
            this.VColorspace = Colorspace.RGB;
            this.VChroma = Chroma.Ss444;
            this.VInterlaceMode = InterlaceMode.Progressive;
            this.ASampleRate = SampleRate.Unknown;
            // APacketTime starts at Us125 rather than at an Unknown member, unlike the sample rate
            // and sample mode assigned beside it.
            this.APacketTime = PacketTime.Us125;
            this.ASampleMode = SampleMode.Unknown;
            this.ANumChannels = 0;
            this.VFailsafeChOutPacketCount = 0U;
            this.VUnpackerOutPacketCount = 0U;
            this.VUnpackerDroppedCount = 0U;
            this.VUnpackerSeqNumErrorCount = 0U;
            this.TWidth = 0;
            this.THeight = 0;
            // Here default means null because the property is a reference type, so code reading a
            // fresh record must allow for a missing list.
            this.MThumbnailCompositesStatus = default;
            this.VChId = 0;
            this.VChEn = 0;
            this.VPktBufferSize = 0;
            this.VLink1StreamDetected = 0;
            this.VLink0StreamDetected = 0;
            this.VLinkSkewIsValid = 0;
            this.VLink1IsAheadOfLink0 = 0;
            this.VEstimatedLinkSkewInNs = 0U;
            this.VLink0LatePacketsDetected = 0;
            this.VLink1LatePacketsDetected = 0;
            this.VLink0MissingOrOutOfOrderPackets = 0;
            this.VLink1MissingOrOutOfOrderPackets = 0;
            this.VLink0LossOfLinkDetected = 0;
            this.VLink1LossOfLinkDetected = 0;
            this.VFrameRepeatCount = 0;
            this.VFrameSkipCount = 0;
            this.VFrameWDResetSwitchStreamsCount = 0;
            this.VFrameReadSeqNumOutofOrderErrorCount = 0;
            this.VExpectedFrameSizePacketCount = 0;
            this.VWriteFrameCount = 0U;
            this.VWritePartialFramesCount = 0;
            this.VWriteOversizeFramesCount = 0;
            this.VReadFramesCount = 0U;
            this.VReadPartialFramesCount = 0;
            this.VReadOversizeFramesCount = 0;
            this.VWriteDroppedPacketsFrameCount = 0;
            this.VReadOversizePacketsCount = 0;
            this.VFrameRepeatBlankCount = 0;
            this.VVideoForcedTimingCount = 0;
            this.AFailsafeChOutPacketCount = 0U;
            this.AChId = 0;
            this.AChEn = 0;
            this.APktBufferSize = 0;
            this.ALink1StreamDetected = 0;
            this.ALink0StreamDetected = 0;
            this.ALinkSkewIsValid = 0;
            this.ALink1IsAheadOfLink0 = 0;
            this.AEstimatedLinkSkewInNs = 0U;
            this.ALink0LatePacketsDetected = 0;
            this.ALink1LatePacketsDetected = 0;
            this.ALink0MissingOrOutOfOrderPackets = 0;
            this.ALink1MissingOrOutOfOrderPackets = 0;
            this.ALink0LossOfLinkDetected = 0;
            this.ALink1LossOfLinkDetected = 0;
            this.APacketCountActual = 0;
            this.APacketPointerDifference = 0;
            this.AAcceptedPacketCount = 0;
            this.ADroppedPacketCount = 0;
            this.AWDResetCount = 0;
            this.ASeqNrOffset = 0;
            this.APacketTimeBtwWritesNs = 0U;
            this.APacketTimeBtwWritesMaxNs = 0U;
            this.APacketTimeBtwReadsNs = 0U;
            this.APacketTimeBtwReadsMaxNs = 0U;
            this.Clkspilock = 0;
        }

        /// <summary>
        /// Constructor that is invoked during deserialization. Using this constructor causes the deserializer to skip steps normally taken to create
        /// a new object for deserialization; instead, dependency injection will happen later, and object initializer calls will be skipped. 
        /// Therefore, using this constructor requires a subsequent call to <see cref="OnFlatSharpDeserialized(FlatBufferDeserializationContext)" />.
        /// </summary>
        /// <remarks>It is not recommended that consumers call this constructor directly, unless they need to create an uninitialized
        /// copy for some reason.</remarks>
        protected EdgeOutStatus(global::FlatSharp.FlatBufferDeserializationContext context) : base()
        {
        }

        /// <summary>
        /// SetsRequiredMembers tells the compiler that this constructor sets all required members,
        /// so callers need no object initializer. Unlike CopyFrom, source is read without a null
        /// check, so passing null throws NullReferenceException at the first member access. Each of
        /// the 87 members is passed through a Clone overload of the same helper class, chosen by
        /// the member's type.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        public EdgeOutStatus(EdgeOutStatus source)
        {
            this.Flags = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Flags);
            this.ChId = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ChId);
            this.EVideoMode = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EVideoMode);
            this.EWidth = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EWidth);
            this.EHeight = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EHeight);
            this.EDepth = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EDepth);
            this.EExactFrameRate = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EExactFrameRate);
            this.EColorspace = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EColorspace);
            this.EChroma = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EChroma);
            this.EInterlaceMode = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EInterlaceMode);
            this.EClock = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EClock);
            this.EaSampleRate = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EaSampleRate);
            this.EaSampleMode = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EaSampleMode);
            this.EaNumChannels = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EaNumChannels);
            this.VWidth = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VWidth);
            this.VHeight = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VHeight);
            this.VDepth = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VDepth);
            this.VExactFrameRate = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VExactFrameRate);
            this.VColorspace = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VColorspace);
            this.VChroma = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VChroma);
            this.VInterlaceMode = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VInterlaceMode);
            this.ASampleRate = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ASampleRate);
            this.APacketTime = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.APacketTime);
            this.ASampleMode = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ASampleMode);
            this.ANumChannels = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ANumChannels);
            this.VFailsafeChOutPacketCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VFailsafeChOutPacketCount);
            this.VUnpackerOutPacketCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VUnpackerOutPacketCount);
            this.VUnpackerDroppedCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VUnpackerDroppedCount);
            this.VUnpackerSeqNumErrorCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VUnpackerSeqNumErrorCount);
            this.TWidth = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.TWidth);
            this.THeight = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.THeight);
            // The list is the only reference member passed to the helper, and the new record takes
            // whatever that overload returns. CopyFrom, by contrast, works on the list through the
            // list extension methods and may keep the target's own list object.
            this.MThumbnailCompositesStatus = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MThumbnailCompositesStatus);
            this.VChId = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VChId);
            this.VChEn = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VChEn);
            this.VPktBufferSize = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VPktBufferSize);
            this.VLink1StreamDetected = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VLink1StreamDetected);
            this.VLink0StreamDetected = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VLink0StreamDetected);
            this.VLinkSkewIsValid = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VLinkSkewIsValid);
            this.VLink1IsAheadOfLink0 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VLink1IsAheadOfLink0);
            this.VEstimatedLinkSkewInNs = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VEstimatedLinkSkewInNs);
            this.VLink0LatePacketsDetected = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VLink0LatePacketsDetected);
            this.VLink1LatePacketsDetected = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VLink1LatePacketsDetected);
            this.VLink0MissingOrOutOfOrderPackets = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VLink0MissingOrOutOfOrderPackets);
            this.VLink1MissingOrOutOfOrderPackets = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VLink1MissingOrOutOfOrderPackets);
            this.VLink0LossOfLinkDetected = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VLink0LossOfLinkDetected);
            this.VLink1LossOfLinkDetected = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VLink1LossOfLinkDetected);
            this.VFrameRepeatCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VFrameRepeatCount);
            this.VFrameSkipCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VFrameSkipCount);
            this.VFrameWDResetSwitchStreamsCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VFrameWDResetSwitchStreamsCount);
            this.VFrameReadSeqNumOutofOrderErrorCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VFrameReadSeqNumOutofOrderErrorCount);
            this.VExpectedFrameSizePacketCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VExpectedFrameSizePacketCount);
            this.VWriteFrameCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VWriteFrameCount);
            this.VWritePartialFramesCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VWritePartialFramesCount);
            this.VWriteOversizeFramesCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VWriteOversizeFramesCount);
            this.VReadFramesCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VReadFramesCount);
            this.VReadPartialFramesCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VReadPartialFramesCount);
            this.VReadOversizeFramesCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VReadOversizeFramesCount);
            this.VWriteDroppedPacketsFrameCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VWriteDroppedPacketsFrameCount);
            this.VReadOversizePacketsCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VReadOversizePacketsCount);
            this.VFrameRepeatBlankCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VFrameRepeatBlankCount);
            this.VVideoForcedTimingCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VVideoForcedTimingCount);
            this.AFailsafeChOutPacketCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.AFailsafeChOutPacketCount);
            this.AChId = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.AChId);
            this.AChEn = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.AChEn);
            this.APktBufferSize = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.APktBufferSize);
            this.ALink1StreamDetected = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ALink1StreamDetected);
            this.ALink0StreamDetected = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ALink0StreamDetected);
            this.ALinkSkewIsValid = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ALinkSkewIsValid);
            this.ALink1IsAheadOfLink0 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ALink1IsAheadOfLink0);
            this.AEstimatedLinkSkewInNs = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.AEstimatedLinkSkewInNs);
            this.ALink0LatePacketsDetected = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ALink0LatePacketsDetected);
            this.ALink1LatePacketsDetected = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ALink1LatePacketsDetected);
            this.ALink0MissingOrOutOfOrderPackets = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ALink0MissingOrOutOfOrderPackets);
            this.ALink1MissingOrOutOfOrderPackets = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ALink1MissingOrOutOfOrderPackets);
            this.ALink0LossOfLinkDetected = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ALink0LossOfLinkDetected);
            this.ALink1LossOfLinkDetected = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ALink1LossOfLinkDetected);
            this.APacketCountActual = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.APacketCountActual);
            this.APacketPointerDifference = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.APacketPointerDifference);
            this.AAcceptedPacketCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.AAcceptedPacketCount);
            this.ADroppedPacketCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ADroppedPacketCount);
            this.AWDResetCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.AWDResetCount);
            this.ASeqNrOffset = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ASeqNrOffset);
            this.APacketTimeBtwWritesNs = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.APacketTimeBtwWritesNs);
            this.APacketTimeBtwWritesMaxNs = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.APacketTimeBtwWritesMaxNs);
            this.APacketTimeBtwReadsNs = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.APacketTimeBtwReadsNs);
            this.APacketTimeBtwReadsMaxNs = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.APacketTimeBtwReadsMaxNs);
            this.Clkspilock = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Clkspilock);
        }

        /// <summary>
        /// Invoked after deserialization occurs.
        /// </summary>
        protected void OnFlatSharpDeserialized(global::FlatSharp.FlatBufferDeserializationContext context)
        {
        }
        
        /// <summary>
        /// Index 0 of the table. Indices run without gaps from 0 to 86 in declaration order, and
        /// each index fixes the member's slot in serialized data, so renumbering or reusing one
        /// makes new buffers disagree with ones already written. ForceWrite = true writes the value
        /// even when it equals the default. Every member sets it except the list at index 31.
        /// </summary>
        [FlatBufferItem(0, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.EdgeOutStatusFlags Flags
        {
            // Starts as EdgeOutStatusFlags.None. Equals and GetHashCode treat the whole enum value
            // as one unit, so any difference in its value makes two records unequal.
            get;
            set;
        }

        /// <summary>Channel ID</summary>
        [FlatBufferItem(1, ForceWrite = true)]
        public virtual byte ChId
        {
            // A byte, so channel numbers range from 0 to 255. It is separate from VChId and AChId,
            // and Equals checks all three independently.
            get;
            set;
        }

        /// <summary>VideoMode Encoded</summary>
        [FlatBufferItem(2, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.VideoMode EVideoMode
        {
            // Starts at VideoMode.UNKNOWN, the only E-group enum whose default is spelled in
            // capitals.
            get;
            set;
        }

        /// <summary>Encoded video Width</summary>
        [FlatBufferItem(3, ForceWrite = true)]
        public virtual ushort EWidth
        {
            // A ushort, so widths from 0 to 65535 fit. Width and height both start at 0, so a
            // fresh record reports a 0 by 0 encoded size until both are set.
            get;
            set;
        }

        /// <summary>Encoded video Height</summary>
        [FlatBufferItem(4, ForceWrite = true)]
        public virtual ushort EHeight
        {
            // Same ushort range and 0 default as EWidth.
            get;
            set;
        }

        /// <summary>Encoded video Bit Depth</summary>
        [FlatBufferItem(5, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.BitDepth EDepth
        {
            // Starts at BitDepth.Unknown, like VDepth.
            get;
            set;
        }

        /// <summary>Encoded Frame rate</summary>
        [FlatBufferItem(6, ForceWrite = true)]
        public virtual float EExactFrameRate
        {
            // A float starting at 0f. It is compared with != in Equals, so the NaN and
            // negative-zero cases noted there apply.
            get;
            set;
        }

        /// <summary>Encoded video Colorspace</summary>
        [FlatBufferItem(7, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.Colorspace EColorspace
        {
            // Starts at Colorspace.RGB, the same default as VColorspace.
            get;
            set;
        }

        /// <summary>Encoded video Chroma subsampling</summary>
        [FlatBufferItem(8, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.Chroma EChroma
        {
            // Starts at Chroma.Ss444, the same default as VChroma.
            get;
            set;
        }

        /// <summary>Encoded video Interlace mode</summary>
        [FlatBufferItem(9, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.InterlaceMode EInterlaceMode
        {
            // Starts at InterlaceMode.Progressive, the same default as VInterlaceMode.
            get;
            set;
        }

        /// <summary>Video clock frequency in Hz</summary>
        [FlatBufferItem(10, ForceWrite = true)]
        public virtual uint EClock
        {
            // A uint, so values up to 4,294,967,295 fit; read as the Hz stated above, that caps
            // the clock at about 4.29 GHz.
            get;
            set;
        }

        /// <summary>Video Sample rate</summary>
        [FlatBufferItem(11, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.SampleRate EaSampleRate
        {
            // Starts at SampleRate.Unknown and is kept apart from ASampleRate at index 21, so the
            // two can differ.
            get;
            set;
        }

        /// <summary>Video Sample mode</summary>
        [FlatBufferItem(12, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.SampleMode EaSampleMode
        {
            // Starts at SampleMode.Unknown and is kept apart from ASampleMode at index 23.
            get;
            set;
        }

        /// <summary>I2S Stream Channel Count</summary>
        [FlatBufferItem(13, ForceWrite = true)]
        public virtual byte EaNumChannels
        {
            // A byte, so channel counts from 0 to 255 fit; it starts at 0.
            get;
            set;
        }

        /// <summary>Video Width</summary>
        [FlatBufferItem(14, ForceWrite = true)]
        public virtual ushort VWidth
        {
            // The V group repeats the E group's width, height, depth, rate, colorspace, chroma and
            // interlace. Equals compares each pair independently, with no rule tying the two
            // groups together.
            get;
            set;
        }

        /// <summary>Video Height</summary>
        [FlatBufferItem(15, ForceWrite = true)]
        public virtual ushort VHeight
        {
            // Same ushort range and 0 default as VWidth.
            get;
            set;
        }

        /// <summary>Video Bit Depth</summary>
        [FlatBufferItem(16, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.BitDepth VDepth
        {
            // Starts at BitDepth.Unknown.
            get;
            set;
        }

        /// <summary>Frame rate</summary>
        [FlatBufferItem(17, ForceWrite = true)]
        public virtual float VExactFrameRate
        {
            // A float starting at 0f, with the same != behaviour in Equals as EExactFrameRate.
            get;
            set;
        }

        /// <summary>Video Colorspace</summary>
        [FlatBufferItem(18, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.Colorspace VColorspace
        {
            // Starts at Colorspace.RGB.
            get;
            set;
        }

        /// <summary>Video Chroma subsampling</summary>
        [FlatBufferItem(19, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.Chroma VChroma
        {
            // Starts at Chroma.Ss444.
            get;
            set;
        }

        /// <summary>Video Interlace mode</summary>
        [FlatBufferItem(20, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.InterlaceMode VInterlaceMode
        {
            // Starts at InterlaceMode.Progressive.
            get;
            set;
        }

        /// <summary>Audio Sample rate</summary>
        [FlatBufferItem(21, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.SampleRate ASampleRate
        {
            // Starts at SampleRate.Unknown.
            get;
            set;
        }

        /// <summary>Audio Sample packet time</summary>
        [FlatBufferItem(22, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.PacketTime APacketTime
        {
            // Starts at PacketTime.Us125, not at an Unknown member.
            get;
            set;
        }

        /// <summary>Audio Sample mode</summary>
        [FlatBufferItem(23, ForceWrite = true)]
        public virtual FENVAVEL.Echo.DataModels.SampleMode ASampleMode
        {
            // Starts at SampleMode.Unknown.
            get;
            set;
        }

        /// <summary>Audio Stream Channel Count</summary>
        [FlatBufferItem(24, ForceWrite = true)]
        public virtual byte ANumChannels
        {
            // A byte holding 0 to 255, starting at 0.
            get;
            set;
        }

        /// <summary>Count of Video packets sent to the failsafe FIFO because the main FIFO was full or blocked</summary>
        [FlatBufferItem(25, ForceWrite = true)]
        public virtual uint VFailsafeChOutPacketCount
        {
            // The four unpacker and failsafe counters at indices 25 to 28 are uint, holding 0 to
            // 4,294,967,295, and start at 0.
            get;
            set;
        }

        /// <summary>Output channel packet count unpacked and can write to the the output FIFO</summary>
        [FlatBufferItem(26, ForceWrite = true)]
        public virtual uint VUnpackerOutPacketCount
        {
            // A uint counter starting at 0.
            get;
            set;
        }

        /// <summary>Total number of video packets dropped inside unpacker</summary>
        [FlatBufferItem(27, ForceWrite = true)]
        public virtual uint VUnpackerDroppedCount
        {
            // A uint counter starting at 0.
            get;
            set;
        }

        /// <summary>Total number of sequence number errors inside unpacker</summary>
        [FlatBufferItem(28, ForceWrite = true)]
        public virtual uint VUnpackerSeqNumErrorCount
        {
            // A uint counter starting at 0.
            get;
            set;
        }

        /// <summary>Allocated vram surface width for the thumbnail. Different thumbnails could have different kinds, even though we ask for the same width and height.</summary>
        [FlatBufferItem(29, ForceWrite = true)]
        public virtual ushort TWidth
        {
            // A ushort starting at 0, with THeight at index 30 as its partner.
            get;
            set;
        }

        /// <summary>Allocated vram surface height for the thumbnail.</summary>
        [FlatBufferItem(30, ForceWrite = true)]
        public virtual ushort THeight
        {
            // A ushort starting at 0.
            get;
            set;
        }

        /// <summary>EdgeOut ThumbnailCompositeStatus FlatBufferTable array</summary>
        [FlatBufferItem(31)]
        public virtual global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus>? MThumbnailCompositesStatus
        {
            // The only nullable member and the only one without ForceWrite. It starts at null and
            // keeps its list object in CopyFrom only when the counts match. It adds just its Count
            // to the hash, and it is compared through SequenceEqualOrNull rather than !=.
            get;
            set;
        }

        /// <summary>Video channel ID From Audio/Video stream</summary>
        [FlatBufferItem(32, ForceWrite = true)]
        public virtual byte VChId
        {
            // A byte starting at 0, compared separately from ChId and AChId.
            get;
            set;
        }

        /// <summary>Video channel ID From Audio/Video stream</summary>
        [FlatBufferItem(33, ForceWrite = true)]
        public virtual byte VChEn
        {
            // A byte starting at 0. It is a separate member from VChId, and Equals checks each.
            get;
            set;
        }

        /// <summary>Video Packet buffer Size</summary>
        [FlatBufferItem(34, ForceWrite = true)]
        public virtual ushort VPktBufferSize
        {
            // A ushort, so 0 to 65535 fits; it starts at 0.
            get;
            set;
        }

        /// <summary>Video Indicates link 1 stream is outputing data</summary>
        [FlatBufferItem(35, ForceWrite = true)]
        public virtual byte VLink1StreamDetected
        {
            // The indicators at indices 35 to 38 are bytes starting at 0. Equals and the hash use
            // the raw byte, so any two different non-zero values count as different.
            get;
            set;
        }

        /// <summary>Video Indicates link 0 stream is outputing data</summary>
        [FlatBufferItem(36, ForceWrite = true)]
        public virtual byte VLink0StreamDetected
        {
            // A byte indicator starting at 0.
            get;
            set;
        }

        /// <summary>Video Indicates estimated link skew is within tolerance</summary>
        [FlatBufferItem(37, ForceWrite = true)]
        public virtual byte VLinkSkewIsValid
        {
            // A byte indicator starting at 0.
            get;
            set;
        }

        /// <summary>Video Indicates Link 1 stream is ahead of Link 0 by more than link threshold</summary>
        [FlatBufferItem(38, ForceWrite = true)]
        public virtual byte VLink1IsAheadOfLink0
        {
            // A byte indicator starting at 0.
            get;
            set;
        }

        /// <summary>Video Estimated skew ins/4 intervals of the transmitter clock (transmitter can be 250ps or 1/2 of a Link 1 clock) </summary>
        [FlatBufferItem(39, ForceWrite = true)]
        public virtual uint VEstimatedLinkSkewInNs
        {
            // A uint starting at 0, holding values up to 4,294,967,295.
            get;
            set;
        }

        /// <summary>Video Link 0: Count of Link 1 too early / late dropped packets detected from last end of field count</summary>
        [FlatBufferItem(40, ForceWrite = true)]
        public virtual ushort VLink0LatePacketsDetected
        {
            // The link counters at indices 40 to 45 are ushort, so each holds 0 to 65535, and all
            // start at 0.
            get;
            set;
        }

        /// <summary>Video Link 1: Count of Link 1 too early / late dropped packets detected from last end of field count</summary>
        [FlatBufferItem(41, ForceWrite = true)]
        public virtual ushort VLink1LatePacketsDetected
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video Link 0: Count of Link 1 missed and out of order packets detected from last end of field count</summary>
        [FlatBufferItem(42, ForceWrite = true)]
        public virtual ushort VLink0MissingOrOutOfOrderPackets
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video Link 1: Count of Link 1 missed and out of order packets detected from last end of field count</summary>
        [FlatBufferItem(43, ForceWrite = true)]
        public virtual ushort VLink1MissingOrOutOfOrderPackets
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video Link 0: Count of loss after last end of field </summary>
        [FlatBufferItem(44, ForceWrite = true)]
        public virtual ushort VLink0LossOfLinkDetected
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video Link 1: Count of loss after last end of field </summary>
        [FlatBufferItem(45, ForceWrite = true)]
        public virtual ushort VLink1LossOfLinkDetected
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video GXF Failsafe got a end of file for read and it just repeated the last valid frame instead of a blank frame</summary>
        [FlatBufferItem(46, ForceWrite = true)]
        public virtual ushort VFrameRepeatCount
        {
            // The frame counters from index 46 to 59 are ushort, except VWriteFrameCount and
            // VReadFramesCount, which are uint.
            get;
            set;
        }

        /// <summary>Video Last Fifo frame counter has not increased, requesting repeat of the last read frame from video unpacker failsafe buffer (more debug for EdegeHW troubleshooting more for Failsafe IP is locked)</summary>
        [FlatBufferItem(47, ForceWrite = true)]
        public virtual ushort VFrameSkipCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video Unpacker switching stream/blanking due to WD link failure in frame by frame mode, delay_cnt is reached</summary>
        [FlatBufferItem(48, ForceWrite = true)]
        public virtual ushort VFrameWDResetSwitchStreamsCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Sequence # error check for current frame read IE: read: 0=>1=>2=>3......last read size of the frame must equal first read seq # size of current frame, if not flag error end frame</summary>
        [FlatBufferItem(49, ForceWrite = true)]
        public virtual ushort VFrameReadSeqNumOutofOrderErrorCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video header frame size packet count from the register write that indicates the number of packets for the frame size and other parameters</summary>
        [FlatBufferItem(50, ForceWrite = true)]
        public virtual ushort VExpectedFrameSizePacketCount
        {
            // A ushort starting at 0, holding 0 to 65535.
            get;
            set;
        }

        /// <summary>Video Output channel packet count to the old CORE FIFO in the case of failsafe for video</summary>
        [FlatBufferItem(51, ForceWrite = true)]
        public virtual uint VWriteFrameCount
        {
            // A uint, so its range is wider than the ushort frame counters around it; it starts at
            // 0U.
            get;
            set;
        }

        /// <summary>Video VIRT is waiting on the lock condition to overwrite the last valid frame with a blank frame</summary>
        [FlatBufferItem(52, ForceWrite = true)]
        public virtual ushort VWritePartialFramesCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video upper software FIFO levels for blanking has been reached</summary>
        [FlatBufferItem(53, ForceWrite = true)]
        public virtual ushort VWriteOversizeFramesCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video Input channel packet count from SWH to vIRT for the new/valid frame</summary>
        [FlatBufferItem(54, ForceWrite = true)]
        public virtual uint VReadFramesCount
        {
            // A uint like VWriteFrameCount, starting at 0U.
            get;
            set;
        }

        /// <summary>Video full SW FIFO and packets from SW still coming in from the new/valid frame from SW Head</summary>
        [FlatBufferItem(55, ForceWrite = true)]
        public virtual ushort VReadPartialFramesCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video SW blanked and masked the packets coming in from the HW head and flushed it out</summary>
        [FlatBufferItem(56, ForceWrite = true)]
        public virtual ushort VReadOversizeFramesCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video Full HW FIFO and the HW was dropping packets for the frame</summary>
        [FlatBufferItem(57, ForceWrite = true)]
        public virtual ushort VWriteDroppedPacketsFrameCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video SW blanked and the HW attempted to cut the frame short</summary>
        [FlatBufferItem(58, ForceWrite = true)]
        public virtual ushort VReadOversizePacketsCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video Frame repeat due to Failsafe is empty and repeats the sample rate frame already counted in blank since frame is flushed out from the SW if the SW watchdog timer is hit</summary>
        [FlatBufferItem(59, ForceWrite = true)]
        public virtual ushort VFrameRepeatBlankCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Video Forced Timing Mode</summary>
        [FlatBufferItem(60, ForceWrite = true)]
        public virtual byte VVideoForcedTimingCount
        {
            // A byte, so this member holds only 0 to 255, a narrower range than the ushort and
            // uint counters before it.
            get;
            set;
        }

        /// <summary>Count of Audio packets sent to the failsafe FIFO because the main FIFO was full or blocked</summary>
        [FlatBufferItem(61, ForceWrite = true)]
        public virtual uint AFailsafeChOutPacketCount
        {
            // The first audio member. It is a uint counter starting at 0U, matching
            // VFailsafeChOutPacketCount at index 25.
            get;
            set;
        }

        /// <summary>Audio Channel ID From packet.</summary>
        [FlatBufferItem(62, ForceWrite = true)]
        public virtual byte AChId
        {
            // A byte starting at 0, compared independently of ChId and VChId.
            get;
            set;
        }

        /// <summary>Audio Channel ID locally generated for channelized packet.</summary>
        [FlatBufferItem(63, ForceWrite = true)]
        public virtual byte AChEn
        {
            // A byte starting at 0, a separate member from AChId.
            get;
            set;
        }

        /// <summary>Size of packet buffer in clk_a ticks</summary>
        [FlatBufferItem(64, ForceWrite = true)]
        public virtual ushort APktBufferSize
        {
            // A ushort starting at 0, so 0 to 65535 ticks fit.
            get;
            set;
        }

        /// <summary>Audio Indicates link 1 stream is outputing data</summary>
        [FlatBufferItem(65, ForceWrite = true)]
        public virtual byte ALink1StreamDetected
        {
            // The audio indicators at indices 65 to 68 mirror the video ones at 35 to 38: raw
            // bytes starting at 0, compared by value.
            get;
            set;
        }

        /// <summary>Audio Indicates link 0 stream is outputing data</summary>
        [FlatBufferItem(66, ForceWrite = true)]
        public virtual byte ALink0StreamDetected
        {
            // A byte indicator starting at 0.
            get;
            set;
        }

        /// <summary>Audio Indicates estimated link skew is within tolerance</summary>
        [FlatBufferItem(67, ForceWrite = true)]
        public virtual byte ALinkSkewIsValid
        {
            // A byte indicator starting at 0.
            get;
            set;
        }

        /// <summary>Audio Link 1 is ahead of Link 0 by more than link threshold</summary>
        [FlatBufferItem(68, ForceWrite = true)]
        public virtual byte ALink1IsAheadOfLink0
        {
            // A byte indicator starting at 0.
            get;
            set;
        }

        /// <summary>Audio Estimated skew in ns</summary>
        [FlatBufferItem(69, ForceWrite = true)]
        public virtual uint AEstimatedLinkSkewInNs
        {
            // A uint starting at 0, the audio counterpart of VEstimatedLinkSkewInNs.
            get;
            set;
        }

        /// <summary>Audio Count of Link 0 too eary / late dropped packets detected from last end of field count</summary>
        [FlatBufferItem(70, ForceWrite = true)]
        public virtual ushort ALink0LatePacketsDetected
        {
            // The audio link counters at indices 70 to 75 are ushort, holding 0 to 65535, and
            // start at 0.
            get;
            set;
        }

        /// <summary>Audio Count of Link 1 too eary / late dropped packets detected from last end of field count</summary>
        [FlatBufferItem(71, ForceWrite = true)]
        public virtual ushort ALink1LatePacketsDetected
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Audio Count of Link 0 missed and out of order packets detected from last end of field count</summary>
        [FlatBufferItem(72, ForceWrite = true)]
        public virtual ushort ALink0MissingOrOutOfOrderPackets
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Audio Count of Link 1 missed and out of order packets detected from last end of field count</summary>
        [FlatBufferItem(73, ForceWrite = true)]
        public virtual ushort ALink1MissingOrOutOfOrderPackets
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Audio Count of Link 0 loss after last end of field</summary>
        [FlatBufferItem(74, ForceWrite = true)]
        public virtual ushort ALink0LossOfLinkDetected
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Audio Count of Link 1 loss after last end of field</summary>
        [FlatBufferItem(75, ForceWrite = true)]
        public virtual ushort ALink1LossOfLinkDetected
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Audio Debug count that increments on every packet read</summary>
        [FlatBufferItem(76, ForceWrite = true)]
        public virtual ushort APacketCountActual
        {
            // A ushort, so the value it carries is limited to 0 to 65535 whatever the source count
            // reaches.
            get;
            set;
        }

        /// <summary>Audio Published number of buffered packets</summary>
        [FlatBufferItem(77, ForceWrite = true)]
        public virtual ushort APacketPointerDifference
        {
            // A ushort starting at 0.
            get;
            set;
        }

        /// <summary>Audio Accepted Packet Count</summary>
        [FlatBufferItem(78, ForceWrite = true)]
        public virtual ushort AAcceptedPacketCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Audio Dropped Packet Count</summary>
        [FlatBufferItem(79, ForceWrite = true)]
        public virtual ushort ADroppedPacketCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Audio WD Reset Count</summary>
        [FlatBufferItem(80, ForceWrite = true)]
        public virtual ushort AWDResetCount
        {
            // A ushort counter starting at 0.
            get;
            set;
        }

        /// <summary>Audio Sequence number offset</summary>
        [FlatBufferItem(81, ForceWrite = true)]
        public virtual ushort ASeqNrOffset
        {
            // A ushort starting at 0.
            get;
            set;
        }

        /// <summary>Audio time between last two writes to fifo (in ns)</summary>
        [FlatBufferItem(82, ForceWrite = true)]
        public virtual uint APacketTimeBtwWritesNs
        {
            // The four timing members at indices 82 to 85 are uint nanoseconds, so the largest
            // value, 4,294,967,295 ns, is about 4.29 seconds; all start at 0U.
            get;
            set;
        }

        /// <summary>Audio max time between writes to fifo since last reset (in ns)</summary>
        [FlatBufferItem(83, ForceWrite = true)]
        public virtual uint APacketTimeBtwWritesMaxNs
        {
            // A uint in nanoseconds, starting at 0U.
            get;
            set;
        }

        /// <summary>Audio time between reads from fifo (in ns)</summary>
        [FlatBufferItem(84, ForceWrite = true)]
        public virtual uint APacketTimeBtwReadsNs
        {
            // A uint in nanoseconds, starting at 0U.
            get;
            set;
        }

        /// <summary>Audio max time between reads from fifo since last reset (in ns)</summary>
        [FlatBufferItem(85, ForceWrite = true)]
        public virtual uint APacketTimeBtwReadsMaxNs
        {
            // A uint in nanoseconds, starting at 0U.
            get;
            set;
        }

        /// <summary>TRUE if the clock spi interface is initialized and locked</summary>
        [FlatBufferItem(86, ForceWrite = true)]
        public virtual byte Clkspilock
        {
            // The last member, at index 86. It is a byte rather than a bool, so Equals and the
            // hash compare the raw value, where 1 and any other non-zero value differ; it starts
            // at 0.
            get;
            set;
        }
    }
}
