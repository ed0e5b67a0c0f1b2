using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Extensions;
using ReactiveUI;

namespace FENVAVEL.Echo.ViewModels;

/// <summary>
/// Mirrors one device status record field by field. Every setter raises a change notification only
/// when the value differs, so calling CopyFrom repeatedly with the same record leaves bindings
/// quiet.
/// </summary>
public class EdgeOutStatusViewModel : ViewModelBase
{
    /// <summary>
    /// Holds the raw flag bits. VidConnected is computed from these bits and has no backing field
    /// of its own.
    /// </summary>
    protected EdgeOutStatusFlagsViewModel _flags;
    protected byte _chId;
    protected VideoModeViewModel _eVideoMode;
    protected ushort _eWidth;
    protected ushort _eHeight;
    protected BitDepthViewModel _eDepth;
    protected float _eExactFrameRate;
    protected ColorspaceViewModel _eColorspace;
    protected ChromaViewModel _eChroma;
    protected InterlaceModeViewModel _eInterlaceMode;
    protected uint _eClock;
    protected SampleRateViewModel _eaSampleRate;
    protected SampleModeViewModel _eaSampleMode;
    protected byte _eaNumChannels;
    protected ushort _vWidth;
    protected ushort _vHeight;
    protected BitDepthViewModel _vDepth;
    protected float _vExactFrameRate;
    protected ColorspaceViewModel _vColorspace;
    protected ChromaViewModel _vChroma;
    protected InterlaceModeViewModel _vInterlaceMode;
    protected SampleRateViewModel _aSampleRate;
    protected PacketTimeViewModel _aPacketTime;
    protected SampleModeViewModel _aSampleMode;
    protected byte _aNumChannels;
    protected uint _vFailsafeChOutPacketCount;
    protected uint _vUnpackerOutPacketCount;
    protected uint _vUnpackerDroppedCount;
    protected uint _vUnpackerSeqNumErrorCount;
    protected ushort _tWidth;
    protected ushort _tHeight;
    /// <summary>
    /// May be null, and so may its entries. CopyFrom, CopyTo and Equals all allow for both.
    /// </summary>
    protected IList<ThumbnailCompositeStatusViewModel> _mThumbnailCompositesStatus;
    protected byte _vChId;
    protected byte _vChEn;
    protected ushort _vPktBufferSize;
    protected byte _vLink1StreamDetected;
    protected byte _vLink0StreamDetected;
    protected byte _vLinkSkewIsValid;
    protected byte _vLink1IsAheadOfLink0;
    protected uint _vEstimatedLinkSkewInNs;
    protected ushort _vLink0LatePacketsDetected;
    protected ushort _vLink1LatePacketsDetected;
    protected ushort _vLink0MissingOrOutOfOrderPackets;
    protected ushort _vLink1MissingOrOutOfOrderPackets;
    protected ushort _vLink0LossOfLinkDetected;
    protected ushort _vLink1LossOfLinkDetected;
    protected ushort _vFrameRepeatCount;
    protected ushort _vFrameSkipCount;
    protected ushort _vFrameWDResetSwitchStreamsCount;
    protected ushort _vFrameReadSeqNumOutofOrderErrorCount;
    protected ushort _vExpectedFrameSizePacketCount;
    protected uint _vWriteFrameCount;
    protected ushort _vWritePartialFramesCount;
    protected ushort _vWriteOversizeFramesCount;
    protected uint _vReadFramesCount;
    protected ushort _vReadPartialFramesCount;
    protected ushort _vReadOversizeFramesCount;
    protected ushort _vWriteDroppedPacketsFrameCount;
    protected ushort _vReadOversizePacketsCount;
    protected ushort _vFrameRepeatBlankCount;
    protected byte _vVideoForcedTimingCount;
    protected uint _aFailsafeChOutPacketCount;
    protected byte _aChId;
    protected byte _aChEn;
    protected ushort _aPktBufferSize;
    protected byte _aLink1StreamDetected;
    protected byte _aLink0StreamDetected;
    protected byte _aLinkSkewIsValid;
    protected byte _aLink1IsAheadOfLink0;
    protected uint _aEstimatedLinkSkewInNs;
    protected ushort _aLink0LatePacketsDetected;
    protected ushort _aLink1LatePacketsDetected;
    protected ushort _aLink0MissingOrOutOfOrderPackets;
    protected ushort _aLink1MissingOrOutOfOrderPackets;
    protected ushort _aLink0LossOfLinkDetected;
    protected ushort _aLink1LossOfLinkDetected;
    protected ushort _aPacketCountActual;
    protected ushort _aPacketPointerDifference;
    protected ushort _aAcceptedPacketCount;
    protected ushort _aDroppedPacketCount;
    protected ushort _aWDResetCount;
    protected ushort _aSeqNrOffset;
    protected uint _aPacketTimeBtwWritesNs;
    protected uint _aPacketTimeBtwWritesMaxNs;
    protected uint _aPacketTimeBtwReadsNs;
    protected uint _aPacketTimeBtwReadsMaxNs;
    protected byte _clkspilock;

    /// <summary>
    /// Initializes a new instance of the <see cref="EdgeOutStatusViewModel"/> class.
    /// </summary>
    public EdgeOutStatusViewModel()
    { }

    /// <summary>
    /// Initializes a new instance of the <see cref="EdgeOutStatusViewModel"/> class.
    /// </summary>
    public EdgeOutStatusViewModel(Echo.DataModels.EdgeOutStatus model)
    {
        // A null model leaves every field at its default, because CopyFrom returns early on null.
        CopyFrom(model);
    }

    /// <summary>
    /// Gets or sets the flags.
    /// </summary>
    public virtual EdgeOutStatusFlagsViewModel Flags
    {
        get => _flags;
        set
        {
            // Skips all notifications when the same flag set is assigned again.
            if (_flags != value)
            {
                // Keeps the previous bits so the setter can check whether the VidConnected bit
                // actually changed.
                var currentFlags = _flags;
                // The field is assigned before any notification is raised, so handlers that read
                // Flags or VidConnected see the new bits.
                _flags = value;

                this.RaisePropertyChanged();
                // VidConnected has its own notification only when its bit flips. Changes to other
                // bits raise Flags alone.
                if (currentFlags.HasFlag(EdgeOutStatusFlagsViewModel.VidConnected) != value.HasFlag(EdgeOutStatusFlagsViewModel.VidConnected))
                {
                    this.RaisePropertyChanged(nameof(VidConnected));
                }

            }
        }
    }

    /// <summary>
    /// Gets or sets the ch id.
    /// </summary>
    public virtual byte ChId
    {
        get => _chId;
        // UpdateProperty is expected to store the value and notify only on a real change. The same
        // pattern applies to every simple property below.
        set => this.UpdateProperty(ref _chId, value);
    }

    /// <summary>
    /// Gets or sets the e video mode.
    /// </summary>
    public virtual VideoModeViewModel EVideoMode
    {
        get => _eVideoMode;
        set => this.UpdateProperty(ref _eVideoMode, value);
    }

    /// <summary>
    /// Gets or sets the e width.
    /// </summary>
    public virtual ushort EWidth
    {
        get => _eWidth;
        set => this.UpdateProperty(ref _eWidth, value);
    }

    /// <summary>
    /// Gets or sets the e height.
    /// </summary>
    public virtual ushort EHeight
    {
        get => _eHeight;
        set => this.UpdateProperty(ref _eHeight, value);
    }

    /// <summary>
    /// Gets or sets the e depth.
    /// </summary>
    public virtual BitDepthViewModel EDepth
    {
        get => _eDepth;
        set => this.UpdateProperty(ref _eDepth, value);
    }

    /// <summary>
    /// Gets or sets the e exact frame rate.
    /// </summary>
    public virtual float EExactFrameRate
    {
        get => _eExactFrameRate;
        set => this.UpdateProperty(ref _eExactFrameRate, value);
    }

    /// <summary>
    /// Gets or sets the e colorspace.
    /// </summary>
    public virtual ColorspaceViewModel EColorspace
    {
        get => _eColorspace;
        set => this.UpdateProperty(ref _eColorspace, value);
    }

    /// <summary>
    /// Gets or sets the e chroma.
    /// </summary>
    public virtual ChromaViewModel EChroma
    {
        get => _eChroma;
        set => this.UpdateProperty(ref _eChroma, value);
    }

    /// <summary>
    /// Gets or sets the e interlace mode.
    /// </summary>
    public virtual InterlaceModeViewModel EInterlaceMode
    {
        get => _eInterlaceMode;
        set => this.UpdateProperty(ref _eInterlaceMode, value);
    }

    /// <summary>
    /// Gets or sets the e clock.
    /// </summary>
    public virtual uint EClock
    {
        get => _eClock;
        set => this.UpdateProperty(ref _eClock, value);
    }

    /// <summary>
    /// Gets or sets the ea sample rate.
    /// </summary>
    public virtual SampleRateViewModel EaSampleRate
    {
        get => _eaSampleRate;
        set => this.UpdateProperty(ref _eaSampleRate, value);
    }

    /// <summary>
    /// Gets or sets the ea sample mode.
    /// </summary>
    public virtual SampleModeViewModel EaSampleMode
    {
        get => _eaSampleMode;
        set => this.UpdateProperty(ref _eaSampleMode, value);
    }

    /// <summary>
    /// Gets or sets the ea num channels.
    /// </summary>
    public virtual byte EaNumChannels
    {
        get => _eaNumChannels;
        set => this.UpdateProperty(ref _eaNumChannels, value);
    }

    /// <summary>
    /// Gets or sets the v width.
    /// </summary>
    public virtual ushort VWidth
    {
        get => _vWidth;
        set => this.UpdateProperty(ref _vWidth, value);
    }

    /// <summary>
    /// Gets or sets the v height.
    /// </summary>
    public virtual ushort VHeight
    {
        get => _vHeight;
        set => this.UpdateProperty(ref _vHeight, value);
    }

    /// <summary>
    /// Gets or sets the v depth.
    /// </summary>
    public virtual BitDepthViewModel VDepth
    {
        get => _vDepth;
        set => this.UpdateProperty(ref _vDepth, value);
    }

    /// <summary>
    /// Gets or sets the v exact frame rate.
    /// </summary>
    public virtual float VExactFrameRate
    {
        get => _vExactFrameRate;
        set => this.UpdateProperty(ref _vExactFrameRate, value);
    }

    /// <summary>
    /// Gets or sets the v colorspace.
    /// </summary>
    public virtual ColorspaceViewModel VColorspace
    {
        get => _vColorspace;
        set => this.UpdateProperty(ref _vColorspace, value);
    }

    /// <summary>
    /// Gets or sets the v chroma.
    /// </summary>
    public virtual ChromaViewModel VChroma
    {
        get => _vChroma;
        set => this.UpdateProperty(ref _vChroma, value);
    }

    /// <summary>
    /// Gets or sets the v interlace mode.
    /// </summary>
    public virtual InterlaceModeViewModel VInterlaceMode
    {
        get => _vInterlaceMode;
        set => this.UpdateProperty(ref _vInterlaceMode, value);
    }

    /// <summary>
    /// Gets or sets the a sample rate.
    /// </summary>
    public virtual SampleRateViewModel ASampleRate
    {
        get => _aSampleRate;
        set => this.UpdateProperty(ref _aSampleRate, value);
    }

    /// <summary>
    /// Gets or sets the a packet time.
    /// </summary>
    public virtual PacketTimeViewModel APacketTime
    {
        get => _aPacketTime;
        set => this.UpdateProperty(ref _aPacketTime, value);
    }

    /// <summary>
    /// Gets or sets the a sample mode.
    /// </summary>
    public virtual SampleModeViewModel ASampleMode
    {
        get => _aSampleMode;
        set => this.UpdateProperty(ref _aSampleMode, value);
    }

    /// <summary>
    /// Gets or sets the a num channels.
    /// </summary>
    public virtual byte ANumChannels
    {
        get => _aNumChannels;
        set => this.UpdateProperty(ref _aNumChannels, value);
    }

    /// <summary>
    /// Gets or sets the v failsafe ch out packet count.
    /// </summary>
    public virtual uint VFailsafeChOutPacketCount
    {
        get => _vFailsafeChOutPacketCount;
        set => this.UpdateProperty(ref _vFailsafeChOutPacketCount, value);
    }

    /// <summary>
    /// Gets or sets the v unpacker out packet count.
    /// </summary>
    public virtual uint VUnpackerOutPacketCount
    {
        get => _vUnpackerOutPacketCount;
        set => this.UpdateProperty(ref _vUnpackerOutPacketCount, value);
    }

    /// <summary>
    /// Gets or sets the v unpacker dropped count.
    /// </summary>
    public virtual uint VUnpackerDroppedCount
    {
        get => _vUnpackerDroppedCount;
        set => this.UpdateProperty(ref _vUnpackerDroppedCount, value);
    }

    /// <summary>
    /// Gets or sets the v unpacker seq num error count.
    /// </summary>
    public virtual uint VUnpackerSeqNumErrorCount
    {
        get => _vUnpackerSeqNumErrorCount;
        set => this.UpdateProperty(ref _vUnpackerSeqNumErrorCount, value);
    }

    /// <summary>
    /// Gets or sets the t width.
    /// </summary>
    public virtual ushort TWidth
    {
        get => _tWidth;
        set => this.UpdateProperty(ref _tWidth, value);
    }

    /// <summary>
    /// Gets or sets the t height.
    /// </summary>
    public virtual ushort THeight
    {
        get => _tHeight;
        set => this.UpdateProperty(ref _tHeight, value);
    }

    /// <summary>
    /// Gets or sets the m thumbnail composites status.
    /// </summary>
    public virtual IList<ThumbnailCompositeStatusViewModel> MThumbnailCompositesStatus
    {
        get => _mThumbnailCompositesStatus;
        set => this.UpdateProperty(ref _mThumbnailCompositesStatus, value);
    }

    /// <summary>
    /// Gets or sets the v ch id.
    /// </summary>
    public virtual byte VChId
    {
        get => _vChId;
        set => this.UpdateProperty(ref _vChId, value);
    }

    /// <summary>
    /// Gets or sets the v ch en.
    /// </summary>
    public virtual byte VChEn
    {
        get => _vChEn;
        set => this.UpdateProperty(ref _vChEn, value);
    }

    /// <summary>
    /// Gets or sets the v pkt buffer size.
    /// </summary>
    public virtual ushort VPktBufferSize
    {
        get => _vPktBufferSize;
        set => this.UpdateProperty(ref _vPktBufferSize, value);
    }

    /// <summary>
    /// Gets or sets the v link1 stream detected.
    /// </summary>
    public virtual byte VLink1StreamDetected
    {
        get => _vLink1StreamDetected;
        set => this.UpdateProperty(ref _vLink1StreamDetected, value);
    }

    /// <summary>
    /// Gets or sets the v link0 stream detected.
    /// </summary>
    public virtual byte VLink0StreamDetected
    {
        get => _vLink0StreamDetected;
        set => this.UpdateProperty(ref _vLink0StreamDetected, value);
    }

    /// <summary>
    /// Gets or sets the v link skew is valid.
    /// </summary>
    public virtual byte VLinkSkewIsValid
    {
        get => _vLinkSkewIsValid;
        set => this.UpdateProperty(ref _vLinkSkewIsValid, value);
    }

    /// <summary>
    /// Gets or sets the v link1 is ahead of link0.
    /// </summary>
    public virtual byte VLink1IsAheadOfLink0
    {
        get => _vLink1IsAheadOfLink0;
        set => this.UpdateProperty(ref _vLink1IsAheadOfLink0, value);
    }

    /// <summary>
    /// Gets or sets the v estimated link skew in ns.
    /// </summary>
    public virtual uint VEstimatedLinkSkewInNs
    {
        get => _vEstimatedLinkSkewInNs;
        set => this.UpdateProperty(ref _vEstimatedLinkSkewInNs, value);
    }

    /// <summary>
    /// Gets or sets the v link0 late packets detected.
    /// </summary>
    public virtual ushort VLink0LatePacketsDetected
    {
        get => _vLink0LatePacketsDetected;
        set => this.UpdateProperty(ref _vLink0LatePacketsDetected, value);
    }

    /// <summary>
    /// Gets or sets the v link1 late packets detected.
    /// </summary>
    public virtual ushort VLink1LatePacketsDetected
    {
        get => _vLink1LatePacketsDetected;
        set => this.UpdateProperty(ref _vLink1LatePacketsDetected, value);
    }

    /// <summary>
    /// Gets or sets the v link0 missing or out of order packets.
    /// </summary>
    public virtual ushort VLink0MissingOrOutOfOrderPackets
    {
        get => _vLink0MissingOrOutOfOrderPackets;
        set => this.UpdateProperty(ref _vLink0MissingOrOutOfOrderPackets, value);
    }

    /// <summary>
    /// Gets or sets the v link1 missing or out of order packets.
    /// </summary>
    public virtual ushort VLink1MissingOrOutOfOrderPackets
    {
        get => _vLink1MissingOrOutOfOrderPackets;
        set => this.UpdateProperty(ref _vLink1MissingOrOutOfOrderPackets, value);
    }

    /// <summary>
    /// Gets or sets the v link0 loss of link detected.
    /// </summary>
    public virtual ushort VLink0LossOfLinkDetected
    {
        get => _vLink0LossOfLinkDetected;
        set => this.UpdateProperty(ref _vLink0LossOfLinkDetected, value);
    }

    /// <summary>
    /// Gets or sets the v link1 loss of link detected.
    /// </summary>
    public virtual ushort VLink1LossOfLinkDetected
    {
        get => _vLink1LossOfLinkDetected;
        set => this.UpdateProperty(ref _vLink1LossOfLinkDetected, value);
    }

    /// <summary>
    /// Gets or sets the v frame repeat count.
    /// </summary>
    public virtual ushort VFrameRepeatCount
    {
        get => _vFrameRepeatCount;
        set => this.UpdateProperty(ref _vFrameRepeatCount, value);
    }

    /// <summary>
    /// Gets or sets the v frame skip count.
    /// </summary>
    public virtual ushort VFrameSkipCount
    {
        get => _vFrameSkipCount;
        set => this.UpdateProperty(ref _vFrameSkipCount, value);
    }

    /// <summary>
    /// Gets or sets the v frame wd reset switch streams count.
    /// </summary>
    public virtual ushort VFrameWDResetSwitchStreamsCount
    {
        get => _vFrameWDResetSwitchStreamsCount;
        set => this.UpdateProperty(ref _vFrameWDResetSwitchStreamsCount, value);
    }

    /// <summary>
    /// Gets or sets the v frame read seq num outof order error count.
    /// </summary>
    public virtual ushort VFrameReadSeqNumOutofOrderErrorCount
    {
        get => _vFrameReadSeqNumOutofOrderErrorCount;
        set => this.UpdateProperty(ref _vFrameReadSeqNumOutofOrderErrorCount, value);
    }

    /// <summary>
    /// Gets or sets the v expected frame size packet count.
    /// </summary>
    public virtual ushort VExpectedFrameSizePacketCount
    {
        get => _vExpectedFrameSizePacketCount;
        set => this.UpdateProperty(ref _vExpectedFrameSizePacketCount, value);
    }

    /// <summary>
    /// Gets or sets the v write frame count.
    /// </summary>
    public virtual uint VWriteFrameCount
    {
        get => _vWriteFrameCount;
        set => this.UpdateProperty(ref _vWriteFrameCount, value);
    }

    /// <summary>
    /// Gets or sets the v write partial frames count.
    /// </summary>
    public virtual ushort VWritePartialFramesCount
    {
        get => _vWritePartialFramesCount;
        set => this.UpdateProperty(ref _vWritePartialFramesCount, value);
    }

    /// <summary>
    /// Gets or sets the v write oversize frames count.
    /// </summary>
    public virtual ushort VWriteOversizeFramesCount
    {
        get => _vWriteOversizeFramesCount;
        set => this.UpdateProperty(ref _vWriteOversizeFramesCount, value);
    }

    /// <summary>
    /// Gets or sets the v read frames count.
    /// </summary>
    public virtual uint VReadFramesCount
    {
        get => _vReadFramesCount;
        set => this.UpdateProperty(ref _vReadFramesCount, value);
    }

    /// <summary>
    /// Gets or sets the v read partial frames count.
    /// </summary>
    public virtual ushort VReadPartialFramesCount
    {
        get => _vReadPartialFramesCount;
        set => this.UpdateProperty(ref _vReadPartialFramesCount, value);
    }

    /// <summary>
    /// Gets or sets the v read oversize frames count.
    /// </summary>
    public virtual ushort VReadOversizeFramesCount
    {
        get => _vReadOversizeFramesCount;
        set => this.UpdateProperty(ref _vReadOversizeFramesCount, value);
    }

    /// <summary>
    /// Gets or sets the v write dropped packets frame count.
    /// </summary>
    public virtual ushort VWriteDroppedPacketsFrameCount
    {
        get => _vWriteDroppedPacketsFrameCount;
        set => this.UpdateProperty(ref _vWriteDroppedPacketsFrameCount, value);
    }

    /// <summary>
    /// Gets or sets the v read oversize packets count.
    /// </summary>
    public virtual ushort VReadOversizePacketsCount
    {
        get => _vReadOversizePacketsCount;
        set => this.UpdateProperty(ref _vReadOversizePacketsCount, value);
    }

    /// <summary>
    /// Gets or sets the v frame repeat blank count.
    /// </summary>
    public virtual ushort VFrameRepeatBlankCount
    {
        get => _vFrameRepeatBlankCount;
        set => this.UpdateProperty(ref _vFrameRepeatBlankCount, value);
    }

    /// <summary>
    /// Gets or sets the v video forced timing count.
    /// </summary>
    public virtual byte VVideoForcedTimingCount
    {
        get => _vVideoForcedTimingCount;
        set => this.UpdateProperty(ref _vVideoForcedTimingCount, value);
    }

    /// <summary>
    /// Gets or sets the a failsafe ch out packet count.
    /// </summary>
    public virtual uint AFailsafeChOutPacketCount
    {
        get => _aFailsafeChOutPacketCount;
        set => this.UpdateProperty(ref _aFailsafeChOutPacketCount, value);
    }

    /// <summary>
    /// Gets or sets the a ch id.
    /// </summary>
    public virtual byte AChId
    {
        get => _aChId;
        set => this.UpdateProperty(ref _aChId, value);
    }

    /// <summary>
    /// Gets or sets the a ch en.
    /// </summary>
    public virtual byte AChEn
    {
        get => _aChEn;
        set => this.UpdateProperty(ref _aChEn, value);
    }

    /// <summary>
    /// Gets or sets the a pkt buffer size.
    /// </summary>
    public virtual ushort APktBufferSize
    {
        get => _aPktBufferSize;
        set => this.UpdateProperty(ref _aPktBufferSize, value);
    }

    /// <summary>
    /// Gets or sets the a link1 stream detected.
    /// </summary>
    public virtual byte ALink1StreamDetected
    {
        get => _aLink1StreamDetected;
        set => this.UpdateProperty(ref _aLink1StreamDetected, value);
    }

    /// <summary>
    /// Gets or sets the a link0 stream detected.
    /// </summary>
    public virtual byte ALink0StreamDetected
    {
        get => _aLink0StreamDetected;
        set => this.UpdateProperty(ref _aLink0StreamDetected, value);
    }

    /// <summary>
    /// Gets or sets the a link skew is valid.
    /// </summary>
    public virtual byte ALinkSkewIsValid
    {
        get => _aLinkSkewIsValid;
        set => this.UpdateProperty(ref _aLinkSkewIsValid, value);
    }

    /// <summary>
    /// Gets or sets the a link1 is ahead of link0.
    /// </summary>
    public virtual byte ALink1IsAheadOfLink0
    {
        get => _aLink1IsAheadOfLink0;
        set => this.UpdateProperty(ref _aLink1IsAheadOfLink0, value);
    }

    /// <summary>
    /// Gets or sets the a estimated link skew in ns.
    /// </summary>
    public virtual uint AEstimatedLinkSkewInNs
    {
        get => _aEstimatedLinkSkewInNs;
        set => this.UpdateProperty(ref _aEstimatedLinkSkewInNs, value);
    }

    /// <summary>
    /// Gets or sets the a link0 late packets detected.
    /// </summary>
    public virtual ushort ALink0LatePacketsDetected
    {
        get => _aLink0LatePacketsDetected;
        set => this.UpdateProperty(ref _aLink0LatePacketsDetected, value);
    }

    /// <summary>
    /// Gets or sets the a link1 late packets detected.
    /// </summary>
    public virtual ushort ALink1LatePacketsDetected
    {
        get => _aLink1LatePacketsDetected;
        set => this.UpdateProperty(ref _aLink1LatePacketsDetected, value);
    }

    /// <summary>
    /// Gets or sets the a link0 missing or out of order packets.
    /// </summary>
    public virtual ushort ALink0MissingOrOutOfOrderPackets
    {
        get => _aLink0MissingOrOutOfOrderPackets;
        set => this.UpdateProperty(ref _aLink0MissingOrOutOfOrderPackets, value);
    }

    /// <summary>
    /// Gets or sets the a link1 missing or out of order packets.
    /// </summary>
    public virtual ushort ALink1MissingOrOutOfOrderPackets
    {
        get => _aLink1MissingOrOutOfOrderPackets;
        set => this.UpdateProperty(ref _aLink1MissingOrOutOfOrderPackets, value);
    }

    /// <summary>
    /// Gets or sets the a link0 loss of link detected.
    /// </summary>
    public virtual ushort ALink0LossOfLinkDetected
    {
        get => _aLink0LossOfLinkDetected;
        set => this.UpdateProperty(ref _aLink0LossOfLinkDetected, value);
    }

    /// <summary>
    /// Gets or sets the a link1 loss of link detected.
    /// </summary>
    public virtual ushort ALink1LossOfLinkDetected
    {
        get => _aLink1LossOfLinkDetected;
        set => this.UpdateProperty(ref _aLink1LossOfLinkDetected, value);
    }

    /// <summary>
    /// Gets or sets the a packet count actual.
    /// </summary>
    public virtual ushort APacketCountActual
    {
        get => _aPacketCountActual;
        set => this.UpdateProperty(ref _aPacketCountActual, value);
    }

    /// <summary>
    /// Gets or sets the a packet pointer difference.
    /// </summary>
    public virtual ushort APacketPointerDifference
    {
        get => _aPacketPointerDifference;
        set => this.UpdateProperty(ref _aPacketPointerDifference, value);
    }

    /// <summary>
    /// Gets or sets the a accepted packet count.
    /// </summary>
    public virtual ushort AAcceptedPacketCount
    {
        get => _aAcceptedPacketCount;
        set => this.UpdateProperty(ref _aAcceptedPacketCount, value);
    }

    /// <summary>
    /// Gets or sets the a dropped packet count.
    /// </summary>
    public virtual ushort ADroppedPacketCount
    {
        get => _aDroppedPacketCount;
        set => this.UpdateProperty(ref _aDroppedPacketCount, value);
    }

    /// <summary>
    /// Gets or sets the a wd reset count.
    /// </summary>
    public virtual ushort AWDResetCount
    {
        get => _aWDResetCount;
        set => this.UpdateProperty(ref _aWDResetCount, value);
    }

    /// <summary>
    /// Gets or sets the a seq nr offset.
    /// </summary>
    public virtual ushort ASeqNrOffset
    {
        get => _aSeqNrOffset;
        set => this.UpdateProperty(ref _aSeqNrOffset, value);
    }

    /// <summary>
    /// Gets or sets the a packet time btw writes ns.
    /// </summary>
    public virtual uint APacketTimeBtwWritesNs
    {
        get => _aPacketTimeBtwWritesNs;
        set => this.UpdateProperty(ref _aPacketTimeBtwWritesNs, value);
    }

    /// <summary>
    /// Gets or sets the a packet time btw writes max ns.
    /// </summary>
    public virtual uint APacketTimeBtwWritesMaxNs
    {
        get => _aPacketTimeBtwWritesMaxNs;
        set => this.UpdateProperty(ref _aPacketTimeBtwWritesMaxNs, value);
    }

    /// <summary>
    /// Gets or sets the a packet time btw reads ns.
    /// </summary>
    public virtual uint APacketTimeBtwReadsNs
    {
        get => _aPacketTimeBtwReadsNs;
        set => this.UpdateProperty(ref _aPacketTimeBtwReadsNs, value);
    }

    /// <summary>
    /// Gets or sets the a packet time btw reads max ns.
    /// </summary>
    public virtual uint APacketTimeBtwReadsMaxNs
    {
        get => _aPacketTimeBtwReadsMaxNs;
        set => this.UpdateProperty(ref _aPacketTimeBtwReadsMaxNs, value);
    }

    /// <summary>
    /// Gets or sets the clkspilock.
    /// </summary>
    public virtual byte Clkspilock
    {
        get => _clkspilock;
        set => this.UpdateProperty(ref _clkspilock, value);
    }

    /// <summary>
    /// Gets or sets the vidConnected.
    /// </summary>
    public virtual bool VidConnected
    {
        // Computed from Flags on every read, so it always agrees with the current bit set.
        get => Flags.HasFlag(EdgeOutStatusFlagsViewModel.VidConnected);
        // Writes through the Flags setter rather than the field, so both the Flags and the
        // VidConnected notifications fire. Assigning the current value changes nothing and raises
        // nothing.
        set => Flags = Flags.SetFlag(EdgeOutStatusFlagsViewModel.VidConnected, value);
    }

    /// <summary>
    /// Returns a value that indicates whether the current instance equals a specified one.
    /// </summary>
    public virtual bool Equals(Echo.DataModels.EdgeOutStatus model)
    {
        // A null record never counts as equal.
        if (model is null)
        {
            return false;
        }

        // Enums are compared by their numeric value, because the view model and the data model use
        // different enum types. This relies on both types using the same numbering.
        if ((ushort)Flags != (int)model.Flags) { return false; }
        if (ChId != model.ChId) { return false; }
        // Same numeric comparison for each enum-typed field. It assumes the view-model enum values
        // map one to one onto the record's values.
        if ((byte)EVideoMode != (int)model.EVideoMode) { return false; }
        if (EWidth != model.EWidth) { return false; }
        if (EHeight != model.EHeight) { return false; }
        if ((byte)EDepth != (int)model.EDepth) { return false; }
        // Frame rates are compared exactly, with no tolerance. A value that has been through a
        // rounding conversion will count as a difference.
        if (EExactFrameRate != model.EExactFrameRate) { return false; }
        if ((byte)EColorspace != (int)model.EColorspace) { return false; }
        if ((byte)EChroma != (int)model.EChroma) { return false; }
        if ((byte)EInterlaceMode != (int)model.EInterlaceMode) { return false; }
        if (EClock != model.EClock) { return false; }
        if ((byte)EaSampleRate != (int)model.EaSampleRate) { return false; }
        if ((byte)EaSampleMode != (int)model.EaSampleMode) { return false; }
        if (EaNumChannels != model.EaNumChannels) { return false; }
        if (VWidth != model.VWidth) { return false; }
        if (VHeight != model.VHeight) { return false; }
        if ((byte)VDepth != (int)model.VDepth) { return false; }
        if (VExactFrameRate != model.VExactFrameRate) { return false; }
        if ((byte)VColorspace != (int)model.VColorspace) { return false; }
        if ((byte)VChroma != (int)model.VChroma) { return false; }
        if ((byte)VInterlaceMode != (int)model.VInterlaceMode) { return false; }
        if ((byte)ASampleRate != (int)model.ASampleRate) { return false; }
        if ((byte)APacketTime != (int)model.APacketTime) { return false; }
        if ((byte)ASampleMode != (int)model.ASampleMode) { return false; }
        if (ANumChannels != model.ANumChannels) { return false; }
        if (VFailsafeChOutPacketCount != model.VFailsafeChOutPacketCount) { return false; }
        if (VUnpackerOutPacketCount != model.VUnpackerOutPacketCount) { return false; }
        if (VUnpackerDroppedCount != model.VUnpackerDroppedCount) { return false; }
        if (VUnpackerSeqNumErrorCount != model.VUnpackerSeqNumErrorCount) { return false; }
        if (TWidth != model.TWidth) { return false; }
        if (THeight != model.THeight) { return false; }
        // A null list gives a null Count, so the counts match only when both lists are null or
        // both have the same length. Two null lists are equal, and a null and an empty list are
        // not. Entries are then compared pairwise by position through the item view model's
        // Equals.
        if (MThumbnailCompositesStatus?.Count != model.MThumbnailCompositesStatus?.Count || Enumerable.Range(0, MThumbnailCompositesStatus?.Count ?? 0).Any(i => !(MThumbnailCompositesStatus[i]?.Equals(model.MThumbnailCompositesStatus[i]) ?? model.MThumbnailCompositesStatus[i] is null))) { return false; }
        if (VChId != model.VChId) { return false; }
        if (VChEn != model.VChEn) { return false; }
        if (VPktBufferSize != model.VPktBufferSize) { return false; }
        if (VLink1StreamDetected != model.VLink1StreamDetected) { return false; }
        if (VLink0StreamDetected != model.VLink0StreamDetected) { return false; }
        if (VLinkSkewIsValid != model.VLinkSkewIsValid) { return false; }
        if (VLink1IsAheadOfLink0 != model.VLink1IsAheadOfLink0) { return false; }
        if (VEstimatedLinkSkewInNs != model.VEstimatedLinkSkewInNs) { return false; }
        if (VLink0LatePacketsDetected != model.VLink0LatePacketsDetected) { return false; }
        if (VLink1LatePacketsDetected != model.VLink1LatePacketsDetected) { return false; }
        if (VLink0MissingOrOutOfOrderPackets != model.VLink0MissingOrOutOfOrderPackets) { return false; }
        if (VLink1MissingOrOutOfOrderPackets != model.VLink1MissingOrOutOfOrderPackets) { return false; }
        if (VLink0LossOfLinkDetected != model.VLink0LossOfLinkDetected) { return false; }
        if (VLink1LossOfLinkDetected != model.VLink1LossOfLinkDetected) { return false; }
        if (VFrameRepeatCount != model.VFrameRepeatCount) { return false; }
        if (VFrameSkipCount != model.VFrameSkipCount) { return false; }
        if (VFrameWDResetSwitchStreamsCount != model.VFrameWDResetSwitchStreamsCount) { return false; }
        if (VFrameReadSeqNumOutofOrderErrorCount != model.VFrameReadSeqNumOutofOrderErrorCount) { return false; }
        if (VExpectedFrameSizePacketCount != model.VExpectedFrameSizePacketCount) { return false; }
        if (VWriteFrameCount != model.VWriteFrameCount) { return false; }
        if (VWritePartialFramesCount != model.VWritePartialFramesCount) { return false; }
        if (VWriteOversizeFramesCount != model.VWriteOversizeFramesCount) { return false; }
        if (VReadFramesCount != model.VReadFramesCount) { return false; }
        if (VReadPartialFramesCount != model.VReadPartialFramesCount) { return false; }
        if (VReadOversizeFramesCount != model.VReadOversizeFramesCount) { return false; }
        if (VWriteDroppedPacketsFrameCount != model.VWriteDroppedPacketsFrameCount) { return false; }
        if (VReadOversizePacketsCount != model.VReadOversizePacketsCount) { return false; }
        if (VFrameRepeatBlankCount != model.VFrameRepeatBlankCount) { return false; }
        if (VVideoForcedTimingCount != model.VVideoForcedTimingCount) { return false; }
        if (AFailsafeChOutPacketCount != model.AFailsafeChOutPacketCount) { return false; }
        if (AChId != model.AChId) { return false; }
        if (AChEn != model.AChEn) { return false; }
        if (APktBufferSize != model.APktBufferSize) { return false; }
        if (ALink1StreamDetected != model.ALink1StreamDetected) { return false; }
        if (ALink0StreamDetected != model.ALink0StreamDetected) { return false; }
        if (ALinkSkewIsValid != model.ALinkSkewIsValid) { return false; }
        if (ALink1IsAheadOfLink0 != model.ALink1IsAheadOfLink0) { return false; }
        if (AEstimatedLinkSkewInNs != model.AEstimatedLinkSkewInNs) { return false; }
        if (ALink0LatePacketsDetected != model.ALink0LatePacketsDetected) { return false; }
        if (ALink1LatePacketsDetected != model.ALink1LatePacketsDetected) { return false; }
        if (ALink0MissingOrOutOfOrderPackets != model.ALink0MissingOrOutOfOrderPackets) { return false; }
        if (ALink1MissingOrOutOfOrderPackets != model.ALink1MissingOrOutOfOrderPackets) { return false; }
        if (ALink0LossOfLinkDetected != model.ALink0LossOfLinkDetected) { return false; }
        if (ALink1LossOfLinkDetected != model.ALink1LossOfLinkDetected) { return false; }
        if (APacketCountActual != model.APacketCountActual) { return false; }
        if (APacketPointerDifference != model.APacketPointerDifference) { return false; }
        if (AAcceptedPacketCount != model.AAcceptedPacketCount) { return false; }
        if (ADroppedPacketCount != model.ADroppedPacketCount) { return false; }
        if (AWDResetCount != model.AWDResetCount) { return false; }
        if (ASeqNrOffset != model.ASeqNrOffset) { return false; }
        if (APacketTimeBtwWritesNs != model.APacketTimeBtwWritesNs) { return false; }
        if (APacketTimeBtwWritesMaxNs != model.APacketTimeBtwWritesMaxNs) { return false; }
        if (APacketTimeBtwReadsNs != model.APacketTimeBtwReadsNs) { return false; }
        if (APacketTimeBtwReadsMaxNs != model.APacketTimeBtwReadsMaxNs) { return false; }
        if (Clkspilock != model.Clkspilock) { return false; }

        // Reached only when every field, including each thumbnail entry, matches.
        return true;
    }

    /// <summary>
    /// Copies values from the specified object.
    /// </summary>
    public virtual void CopyFrom(Echo.DataModels.EdgeOutStatus model)
    {
        // A null record leaves the current values and bindings untouched.
        if (model is null)
        {
            return;
        }

        // Goes through the Flags setter, so a change in the connection bit also notifies
        // VidConnected.
        Flags = (EdgeOutStatusFlagsViewModel)model.Flags;
        ChId = model.ChId;
        EVideoMode = (VideoModeViewModel)model.EVideoMode;
        EWidth = model.EWidth;
        EHeight = model.EHeight;
        EDepth = (BitDepthViewModel)model.EDepth;
        EExactFrameRate = model.EExactFrameRate;
        EColorspace = (ColorspaceViewModel)model.EColorspace;
        EChroma = (ChromaViewModel)model.EChroma;
        EInterlaceMode = (InterlaceModeViewModel)model.EInterlaceMode;
        EClock = model.EClock;
        EaSampleRate = (SampleRateViewModel)model.EaSampleRate;
        EaSampleMode = (SampleModeViewModel)model.EaSampleMode;
        EaNumChannels = model.EaNumChannels;
        VWidth = model.VWidth;
        VHeight = model.VHeight;
        VDepth = (BitDepthViewModel)model.VDepth;
        VExactFrameRate = model.VExactFrameRate;
        VColorspace = (ColorspaceViewModel)model.VColorspace;
        VChroma = (ChromaViewModel)model.VChroma;
        VInterlaceMode = (InterlaceModeViewModel)model.VInterlaceMode;
        ASampleRate = (SampleRateViewModel)model.ASampleRate;
        APacketTime = (PacketTimeViewModel)model.APacketTime;
        ASampleMode = (SampleModeViewModel)model.ASampleMode;
        ANumChannels = model.ANumChannels;
        VFailsafeChOutPacketCount = model.VFailsafeChOutPacketCount;
        VUnpackerOutPacketCount = model.VUnpackerOutPacketCount;
        VUnpackerDroppedCount = model.VUnpackerDroppedCount;
        VUnpackerSeqNumErrorCount = model.VUnpackerSeqNumErrorCount;
        TWidth = model.TWidth;
        THeight = model.THeight;
        // A null list in the record keeps the existing view-model list as it is rather than
        // clearing it.
        if (model.MThumbnailCompositesStatus is not null)
        {
            // When the lengths match, the existing item view models are updated in place. Their
            // identity is kept, so controls bound to individual items stay attached.
            if (_mThumbnailCompositesStatus?.Count == model.MThumbnailCompositesStatus.Count)
            {
                // Null entries on the view-model side are skipped and stay null, even if the
                // record now has a value at that position.
                Enumerable.Range(0, _mThumbnailCompositesStatus?.Count ?? 0).ForEach(i => _mThumbnailCompositesStatus[i]?.CopyFrom(model.MThumbnailCompositesStatus[i]));
            }
            else
            {
                // When the length differs, for example 2 entries becoming 3, the whole list is
                // rebuilt and assigned through the setter. The list notification fires once, and
                // items bound before this point are no longer part of the list.
                MThumbnailCompositesStatus = model.MThumbnailCompositesStatus.Select(x =>
                {
                    // Null entries keep their position, so index i still corresponds to record
                    // entry i.
                    if (x is null)
                    {
                        return null;
                    }

                    return new ThumbnailCompositeStatusViewModel(x);
                }).ToArray();
            }
        }

        // The fields after the list are copied even when the list was skipped.
        VChId = model.VChId;
        VChEn = model.VChEn;
        VPktBufferSize = model.VPktBufferSize;
        VLink1StreamDetected = model.VLink1StreamDetected;
        VLink0StreamDetected = model.VLink0StreamDetected;
        VLinkSkewIsValid = model.VLinkSkewIsValid;
        VLink1IsAheadOfLink0 = model.VLink1IsAheadOfLink0;
        VEstimatedLinkSkewInNs = model.VEstimatedLinkSkewInNs;
        VLink0LatePacketsDetected = model.VLink0LatePacketsDetected;
        VLink1LatePacketsDetected = model.VLink1LatePacketsDetected;
        VLink0MissingOrOutOfOrderPackets = model.VLink0MissingOrOutOfOrderPackets;
        VLink1MissingOrOutOfOrderPackets = model.VLink1MissingOrOutOfOrderPackets;
        VLink0LossOfLinkDetected = model.VLink0LossOfLinkDetected;
        VLink1LossOfLinkDetected = model.VLink1LossOfLinkDetected;
        VFrameRepeatCount = model.VFrameRepeatCount;
        VFrameSkipCount = model.VFrameSkipCount;
        VFrameWDResetSwitchStreamsCount = model.VFrameWDResetSwitchStreamsCount;
        VFrameReadSeqNumOutofOrderErrorCount = model.VFrameReadSeqNumOutofOrderErrorCount;
        VExpectedFrameSizePacketCount = model.VExpectedFrameSizePacketCount;
        VWriteFrameCount = model.VWriteFrameCount;
        VWritePartialFramesCount = model.VWritePartialFramesCount;
        VWriteOversizeFramesCount = model.VWriteOversizeFramesCount;
        VReadFramesCount = model.VReadFramesCount;
        VReadPartialFramesCount = model.VReadPartialFramesCount;
        VReadOversizeFramesCount = model.VReadOversizeFramesCount;
        VWriteDroppedPacketsFrameCount = model.VWriteDroppedPacketsFrameCount;
        VReadOversizePacketsCount = model.VReadOversizePacketsCount;
        VFrameRepeatBlankCount = model.VFrameRepeatBlankCount;
        VVideoForcedTimingCount = model.VVideoForcedTimingCount;
        AFailsafeChOutPacketCount = model.AFailsafeChOutPacketCount;
        AChId = model.AChId;
        AChEn = model.AChEn;
        APktBufferSize = model.APktBufferSize;
        ALink1StreamDetected = model.ALink1StreamDetected;
        ALink0StreamDetected = model.ALink0StreamDetected;
        ALinkSkewIsValid = model.ALinkSkewIsValid;
        ALink1IsAheadOfLink0 = model.ALink1IsAheadOfLink0;
        AEstimatedLinkSkewInNs = model.AEstimatedLinkSkewInNs;
        ALink0LatePacketsDetected = model.ALink0LatePacketsDetected;
        ALink1LatePacketsDetected = model.ALink1LatePacketsDetected;
        ALink0MissingOrOutOfOrderPackets = model.ALink0MissingOrOutOfOrderPackets;
        ALink1MissingOrOutOfOrderPackets = model.ALink1MissingOrOutOfOrderPackets;
        ALink0LossOfLinkDetected = model.ALink0LossOfLinkDetected;
        ALink1LossOfLinkDetected = model.ALink1LossOfLinkDetected;
        APacketCountActual = model.APacketCountActual;
        APacketPointerDifference = model.APacketPointerDifference;
        AAcceptedPacketCount = model.AAcceptedPacketCount;
        ADroppedPacketCount = model.ADroppedPacketCount;
        AWDResetCount = model.AWDResetCount;
        ASeqNrOffset = model.ASeqNrOffset;
        APacketTimeBtwWritesNs = model.APacketTimeBtwWritesNs;
        APacketTimeBtwWritesMaxNs = model.APacketTimeBtwWritesMaxNs;
        APacketTimeBtwReadsNs = model.APacketTimeBtwReadsNs;
        APacketTimeBtwReadsMaxNs = model.APacketTimeBtwReadsMaxNs;
        Clkspilock = model.Clkspilock;
    }

    /// <summary>
    /// Copies values to the specified object.
    /// </summary>
    public virtual void CopyTo(Echo.DataModels.EdgeOutStatus model)
    {
        // A null target is ignored, and nothing is written.
        if (model is null)
        {
            return;
        }

        // Assigns the view-model flag type to the record's flag field. The shown code relies on a
        // conversion between the two types.
        model.Flags = (DataModels.EdgeOutStatusFlags)Flags;
        model.ChId = ChId;
        model.EVideoMode = (DataModels.VideoMode)EVideoMode;
        model.EWidth = EWidth;
        model.EHeight = EHeight;
        model.EDepth = (DataModels.BitDepth)EDepth;
        model.EExactFrameRate = EExactFrameRate;
        model.EColorspace = (DataModels.Colorspace)EColorspace;
        model.EChroma = (DataModels.Chroma)EChroma;
        model.EInterlaceMode = (DataModels.InterlaceMode)EInterlaceMode;
        model.EClock = EClock;
        model.EaSampleRate = (DataModels.SampleRate)EaSampleRate;
        model.EaSampleMode = (DataModels.SampleMode)EaSampleMode;
        model.EaNumChannels = EaNumChannels;
        model.VWidth = VWidth;
        model.VHeight = VHeight;
        model.VDepth = (DataModels.BitDepth)VDepth;
        model.VExactFrameRate = VExactFrameRate;
        model.VColorspace = (DataModels.Colorspace)VColorspace;
        model.VChroma = (DataModels.Chroma)VChroma;
        model.VInterlaceMode = (DataModels.InterlaceMode)VInterlaceMode;
        model.ASampleRate = (DataModels.SampleRate)ASampleRate;
        model.APacketTime = (DataModels.PacketTime)APacketTime;
        model.ASampleMode = (DataModels.SampleMode)ASampleMode;
        model.ANumChannels = ANumChannels;
        model.VFailsafeChOutPacketCount = VFailsafeChOutPacketCount;
        model.VUnpackerOutPacketCount = VUnpackerOutPacketCount;
        model.VUnpackerDroppedCount = VUnpackerDroppedCount;
        model.VUnpackerSeqNumErrorCount = VUnpackerSeqNumErrorCount;
        model.TWidth = TWidth;
        model.THeight = THeight;
        // A null view-model list leaves the record's list as it is, matching the rule in CopyFrom.
        if (_mThumbnailCompositesStatus is not null)
        {
            // The lengths match only if the record's list is present and the same size. In that
            // case the existing record items are written in place.
            if (_mThumbnailCompositesStatus.Count == model.MThumbnailCompositesStatus?.Count)
            {
                // Null view-model entries leave the matching record entry unchanged.
                Enumerable.Range(0, _mThumbnailCompositesStatus.Count).ForEach(i => _mThumbnailCompositesStatus[i]?.CopyTo(model.MThumbnailCompositesStatus[i]));
            }
            else
            {
                // Any other length, or a null list in the record, replaces the record's list with
                // a new array of the same length as the view-model list.
                model.MThumbnailCompositesStatus = _mThumbnailCompositesStatus.Select(x =>
                {
                    // A null view-model entry becomes a null record entry at the same index.
                    if (x is null)
                    {
                        return null;
                    }

                    // A fresh record item is filled from the view model, so the new array shares
                    // no item objects with the view model.
                    var item = new Echo.DataModels.ThumbnailCompositeStatus();
                    x.CopyTo(item);
                    return item;
                }).ToArray();
            }
        }

        // The remaining fields are written whatever happened with the list.
        model.VChId = VChId;
        model.VChEn = VChEn;
        model.VPktBufferSize = VPktBufferSize;
        model.VLink1StreamDetected = VLink1StreamDetected;
        model.VLink0StreamDetected = VLink0StreamDetected;
        model.VLinkSkewIsValid = VLinkSkewIsValid;
        model.VLink1IsAheadOfLink0 = VLink1IsAheadOfLink0;
        model.VEstimatedLinkSkewInNs = VEstimatedLinkSkewInNs;
        model.VLink0LatePacketsDetected = VLink0LatePacketsDetected;
        model.VLink1LatePacketsDetected = VLink1LatePacketsDetected;
        model.VLink0MissingOrOutOfOrderPackets = VLink0MissingOrOutOfOrderPackets;
        model.VLink1MissingOrOutOfOrderPackets = VLink1MissingOrOutOfOrderPackets;
        model.VLink0LossOfLinkDetected = VLink0LossOfLinkDetected;
        model.VLink1LossOfLinkDetected = VLink1LossOfLinkDetected;
        model.VFrameRepeatCount = VFrameRepeatCount;
        model.VFrameSkipCount = VFrameSkipCount;
        model.VFrameWDResetSwitchStreamsCount = VFrameWDResetSwitchStreamsCount;
        model.VFrameReadSeqNumOutofOrderErrorCount = VFrameReadSeqNumOutofOrderErrorCount;
        model.VExpectedFrameSizePacketCount = VExpectedFrameSizePacketCount;
        model.VWriteFrameCount = VWriteFrameCount;
        model.VWritePartialFramesCount = VWritePartialFramesCount;
        model.VWriteOversizeFramesCount = VWriteOversizeFramesCount;
        model.VReadFramesCount = VReadFramesCount;
        model.VReadPartialFramesCount = VReadPartialFramesCount;
        model.VReadOversizeFramesCount = VReadOversizeFramesCount;
        model.VWriteDroppedPacketsFrameCount = VWriteDroppedPacketsFrameCount;
        model.VReadOversizePacketsCount = VReadOversizePacketsCount;
        model.VFrameRepeatBlankCount = VFrameRepeatBlankCount;
        model.VVideoForcedTimingCount = VVideoForcedTimingCount;
        model.AFailsafeChOutPacketCount = AFailsafeChOutPacketCount;
        model.AChId = AChId;
        model.AChEn = AChEn;
        model.APktBufferSize = APktBufferSize;
        model.ALink1StreamDetected = ALink1StreamDetected;
        model.ALink0StreamDetected = ALink0StreamDetected;
        model.ALinkSkewIsValid = ALinkSkewIsValid;
        model.ALink1IsAheadOfLink0 = ALink1IsAheadOfLink0;
        model.AEstimatedLinkSkewInNs = AEstimatedLinkSkewInNs;
        model.ALink0LatePacketsDetected = ALink0LatePacketsDetected;
        model.ALink1LatePacketsDetected = ALink1LatePacketsDetected;
        model.ALink0MissingOrOutOfOrderPackets = ALink0MissingOrOutOfOrderPackets;
        model.ALink1MissingOrOutOfOrderPackets = ALink1MissingOrOutOfOrderPackets;
        model.ALink0LossOfLinkDetected = ALink0LossOfLinkDetected;
        model.ALink1LossOfLinkDetected = ALink1LossOfLinkDetected;
        model.APacketCountActual = APacketCountActual;
        model.APacketPointerDifference = APacketPointerDifference;
        model.AAcceptedPacketCount = AAcceptedPacketCount;
        model.ADroppedPacketCount = ADroppedPacketCount;
        model.AWDResetCount = AWDResetCount;
        model.ASeqNrOffset = ASeqNrOffset;
        model.APacketTimeBtwWritesNs = APacketTimeBtwWritesNs;
        model.APacketTimeBtwWritesMaxNs = APacketTimeBtwWritesMaxNs;
        model.APacketTimeBtwReadsNs = APacketTimeBtwReadsNs;
        model.APacketTimeBtwReadsMaxNs = APacketTimeBtwReadsMaxNs;
        model.Clkspilock = Clkspilock;
    }
}
