namespace FENVAVEL.Echo.ViewModels
{
    public enum BitDepthViewModel : byte
    {
        Bit8 = 8,
        Bit10 = 10,
        Bit12 = 12,
    }

    public enum ChromaViewModel : byte
    {
        Ss444 = 0,
        Ss422 = 1,
        Ss420 = 2,
    }

    public enum ColorspaceViewModel : byte
    {
        RGB = 0,
        BT601 = 1,
        BT709 = 2,
        BT2020 = 3,
    }

    public enum ConfigModeViewModel : byte
    {
        UserDefined = 0,
        FollowStream = 1,
        EdidPreferred = 2,
    }

    /// <summary>
    /// The Flags enums below are bit sets. Combine values with bitwise OR; None (0) means no bit is
    /// set.
    /// </summary>
    public enum DiagnosticsOutputFlagsViewModel : ushort
    {
        None = 0,
        IsConnected = 1,
    }

    public enum EdgeInFlagsViewModel : ushort
    {
        None = 0,
        DisableInternalLoopback = 1,
        DisableTxAWithInternalLoopback = 2,
        DisableTxBWithInternalLoopback = 4,
        EnableExternalLoopback = 8,
        EnableEdgeInToEdgeOutStreamConfig = 16,
    }

    public enum EdgeInStatusFlagsViewModel : ushort
    {
        None = 0,
        VidConnected = 1,
        UsbConnected = 2,
    }

    public enum EdgeOutFlagsViewModel : ushort
    {
        None = 0,
        EnableVideoTestPattern = 2,
        EnableAudioTestTone = 4,
        EnableVideoTestPatternScrollBars = 8,
        EnableStereoDownMix = 16,
        OsdIsActive = 32,
    }

    public enum EdgeOutStatusFlagsViewModel : ushort
    {
        None = 0,
        VidConnected = 1,
    }

    public enum InterlaceModeViewModel : byte
    {
        Progressive = 0,
        Interlaced = 1,
    }

    /// <summary>
    /// Ordinal codes, not speeds: Gbps100 is 4, not a rate value.
    /// </summary>
    public enum NetSpeedViewModel : byte
    {
        Unknown = 0,
        Mbps10 = 1,
        Mbps100 = 2,
        Gbps1 = 3,
        Gbps100 = 4,
    }

    /// <summary>
    /// Values 0 and 1 are codes, not microseconds.
    /// </summary>
    public enum PacketTimeViewModel : byte
    {
        Us125 = 0,
        Us1000 = 1,
    }

    /// <summary>
    /// Numeric values are the actual bits per sample and kHz, unlike the ordinal-coded enums.
    /// </summary>
    public enum SampleModeViewModel : byte
    {
        Bit16 = 16,
        Bit24 = 24,
    }

    public enum SampleRateViewModel : byte
    {
        Khz44 = 44,
        Khz48 = 48,
    }

    /// <summary>
    /// Both is Left|Right (3).
    /// </summary>
    public enum StereoChannelsViewModel : byte
    {
        None = 0,
        Left = 1,
        Right = 2,
        Both = 3,
    }

    public enum SystemDataFlagsViewModel : ushort
    {
        None = 0,
        EnableVideoTestPatternScrollBars = 1,
        ResetStatistics = 2,
    }
}
