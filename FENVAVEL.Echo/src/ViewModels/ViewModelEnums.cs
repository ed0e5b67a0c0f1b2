/*
 * Defines the fixed value sets the view models use for video, audio, network, loopback and
 * diagnostic settings. The byte-backed enums each hold one choice, and the ushort-backed Flags
 * enums hold several bits at once. Because these are plain C# enums, a cast from a raw number
 * outside the listed values still succeeds and gives an unnamed value rather than an error.
 */
namespace FENVAVEL.Echo.ViewModels
{
    /// <summary>
    /// Values are the bit depths themselves, so a cast to byte gives 8, 10 or 12 directly.
    /// </summary>
    public enum BitDepthViewModel : byte
    {
        Bit8 = 8,
        Bit10 = 10,
        Bit12 = 12,
    }

    /// <summary>
    /// Ordinal codes from 0 to 2. A zero-initialized field reads as Ss444.
    /// </summary>
    public enum ChromaViewModel : byte
    {
        Ss444 = 0,
        Ss422 = 1,
        Ss420 = 2,
    }

    /// <summary>
    /// RGB is 0, so default(ColorspaceViewModel) is RGB.
    /// </summary>
    public enum ColorspaceViewModel : byte
    {
        RGB = 0,
        BT601 = 1,
        BT709 = 2,
        BT2020 = 3,
    }

    /// <summary>
    /// UserDefined is 0 and is therefore the value of any unset field of this type.
    /// </summary>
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
        /// <summary>
        /// Each flag is a distinct power of two, so they combine without overlap; for example
        /// DisableInternalLoopback | EnableExternalLoopback is 1 + 8 = 9.
        /// </summary>
        DisableInternalLoopback = 1,
        DisableTxAWithInternalLoopback = 2,
        DisableTxBWithInternalLoopback = 4,
        EnableExternalLoopback = 8,
        EnableEdgeInToEdgeOutStreamConfig = 16,
    }

    public enum EdgeInStatusFlagsViewModel : ushort
    {
        None = 0,
        /// <summary>
        /// VidConnected and UsbConnected can be set together, giving 3.
        /// </summary>
        VidConnected = 1,
        UsbConnected = 2,
    }

    public enum EdgeOutFlagsViewModel : ushort
    {
        None = 0,
        /// <summary>
        /// Named bits here start at 2; for example EnableVideoTestPattern |
        /// EnableVideoTestPatternScrollBars is 2 + 8 = 10.
        /// </summary>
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
        /// <summary>
        /// The same name has the value 8 in EdgeOutFlagsViewModel, so a numeric cast between the
        /// two enums does not carry this setting across.
        /// </summary>
        EnableVideoTestPatternScrollBars = 1,
        ResetStatistics = 2,
    }

    /// <summary>
    /// Same codes as the data model's VideoMode, which the view models cast to and from.
    /// </summary>
    public enum VideoModeViewModel : byte
    {
        /// <summary>
        /// Codes are not contiguous, so stepping by one from a mode can land on an unnamed value;
        /// for example 22 is followed by 27.
        /// </summary>
        UNKNOWN = 0,
        VM_640x480_60_P = 22,
        VM_720x480_60_P = 27,
        VM_720x576_50_P = 30,
        VM_800x600_56_P = 33,
        VM_800x600_60_P = 34,
        VM_848x480_60_P = 39,
        VM_1024x768_60_P = 40,
        VM_1280x720_24_P = 46,
        VM_1280x720_25_P = 47,
        VM_1280x720_30_P = 48,
        VM_1280x720_50_P = 49,
        VM_1280x720_60_P = 50,
        VM_1280x768_60_P = 53,
        VM_1280x768_60_P_RB = 54,
        VM_1280x800_60_P = 58,
        VM_1280x800_60_P_RB = 59,
        VM_1280x960_60_P = 63,
        VM_1280x1024_60_P = 66,
        VM_1360x768_60_P = 70,
        VM_1366x768_60_P = 72,
        VM_1366x768_60_P_RB = 73,
        VM_1400x1050_60_P = 74,
        VM_1400x1050_60_P_RB = 75,
        VM_1440x240_60_P = 79,
        VM_1440x900_60_P = 80,
        VM_1440x900_60_P_RB = 81,
        VM_1600x1200_60_P = 85,
        VM_1680x720_50_P = 91,
        VM_1680x720_60_P = 92,
        VM_1680x1050_50_P = 95,
        VM_1680x1050_60_P = 96,
        VM_1680x1050_60_P_RB = 97,
        VM_1792x1344_60_P = 101,
        VM_1856x1392_60_P = 104,
        VM_1920x1080_24_P = 107,
        VM_1920x1080_25_P = 108,
        VM_1920x1080_30_P = 109,
        VM_1920x1080_48_P = 110,
        VM_1920x1080_50_P = 111,
        VM_1920x1080_60_P = 112,
        VM_1920x1200_60_P = 115,
        VM_1920x1200_60_P_RB = 116,
        VM_1920x1440_60_P = 120,
        VM_1920x2160_60_P = 123,
        VM_2048x1080_24_P = 124,
        VM_2048x1080_25_P = 125,
        VM_2048x1080_30_P = 126,
        VM_2048x1080_48_P = 127,
        VM_2048x1080_50_P = 128,
        VM_2048x1080_60_P = 129,
        VM_2560x1080_24_P = 132,
        VM_2560x1080_25_P = 133,
        VM_2560x1080_30_P = 134,
        VM_2560x1080_48_P = 135,
        VM_2560x1080_50_P = 136,
        VM_2560x1080_60_P = 137,
        VM_2560x1600_60_P = 140,
        VM_2560x1600_60_P_RB = 141,
        VM_3840x2160_24_P = 145,
        VM_3840x2160_25_P = 146,
        VM_3840x2160_30_P = 147,
        VM_3840x2160_48_P = 148,
        VM_3840x2160_50_P = 149,
        VM_3840x2160_60_P = 150,
        VM_3840x2160_60_P_RB = 151,
        VM_4096x2160_24_P = 154,
        VM_4096x2160_25_P = 155,
        VM_4096x2160_30_P = 156,
        VM_4096x2160_48_P = 157,
        VM_4096x2160_50_P = 158,
        VM_4096x2160_60_P = 159,
        VM_4096x2160_60_P_RB = 160,
        /// <summary>
        /// The codes from 187 to 191 carry no resolution in their names and sit above every
        /// resolution code.
        /// </summary>
        VM_NUM_SUPPORTED = 187,
        VM_USE_EDID_PREFERRED = 188,
        VM_NO_INPUT = 189,
        VM_NOT_SUPPORTED = 190,
        VM_CUSTOM = 191,
    }

    public enum VideoTestPatternViewModel : byte
    {
        /// <summary>
        /// Ordinal codes from 0 to 3, with ColorField as the zero default.
        /// </summary>
        ColorField = 0,
        Ramp = 1,
        SMPTE = 2,
        OnOff = 3,
    }
}
