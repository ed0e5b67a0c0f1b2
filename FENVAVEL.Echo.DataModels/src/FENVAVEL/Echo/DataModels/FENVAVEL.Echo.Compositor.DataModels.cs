#pragma warning disable CS1591

namespace FENVAVEL.Echo.DataModels
{
    /// <exclude />
    [FlatSharp.Attributes.FlatBufferTable(BuildSerializer = true)]
    [FlatSharp.Attributes.FlatBufferMetadata(FlatSharp.Attributes.FlatBufferMetadataKind.FbsAttribute, "fs_serializer", "0")]
    [System.Diagnostics.DebuggerTypeProxy("FENVAVEL.Echo.DataModels.MessageHolder")]
    public class MessageHolder : FlatSharp.IFlatBufferSerializable<MessageHolder>
    {
        public MessageHolder()
        {
            // Starts empty; a holder serialized without a variant carries no message.
            this.MessageVariant = default(MessageVariant?);
        }

        /// <summary>
        /// FlatSharp calls this constructor while deserializing; it leaves MessageVariant unset so
        /// the generated serializer can supply the field from the buffer.
        /// </summary>
        protected MessageHolder(FlatSharp.FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// Copy constructor: produces a deep clone of the held variant, so changing the copy does
        /// not change the source.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        public MessageHolder(MessageHolder source)
        {
            // Throws if source is null; a null MessageVariant clones to null.
            this.MessageVariant = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MessageVariant);
        }

        protected void OnFlatSharpDeserialized(FlatSharp.FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// Field index 0 is the wire identity of the variant; renumbering it breaks compatibility
        /// with buffers already written or peers still reading the old layout.
        /// </summary>
        [FlatSharp.Attributes.FlatBufferItem(0)]
        
        public virtual MessageVariant? MessageVariant { get; set; }


        /// <summary>
        /// Static serializer for this type, used through the IFlatBufferSerializable interface
        /// members below.
        /// </summary>
        public static FlatSharp.ISerializer<MessageHolder> Serializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<MessageHolder>(new FlatSharp.Compiler.Generated.ND5A6382836E08508061196A6DDA95398DFB82ABB7884FB0595906D4B8E31C216.Serializer(), FlatSharp.FlatBufferDeserializationOption.GreedyMutable);

        FlatSharp.ISerializer FlatSharp.IFlatBufferSerializable.Serializer => ((FlatSharp.IFlatBufferSerializable<MessageHolder>)this).Serializer;

        FlatSharp.ISerializer<MessageHolder> FlatSharp.IFlatBufferSerializable<MessageHolder>.Serializer => Serializer;
        /// <summary>
        /// The lazy, greedy, greedy-mutable and progressive serializers differ in when and how
        /// deserialized data is read from the buffer and whether it can be changed afterwards.
        /// </summary>
        static FlatSharp.ISerializer<MessageHolder> FlatSharp.IFlatBufferSerializable<MessageHolder>.LazySerializer { get; }
        static FlatSharp.ISerializer<MessageHolder> FlatSharp.IFlatBufferSerializable<MessageHolder>.GreedySerializer { get; }
        static FlatSharp.ISerializer<MessageHolder> FlatSharp.IFlatBufferSerializable<MessageHolder>.GreedyMutableSerializer { get; }
        static FlatSharp.ISerializer<MessageHolder> FlatSharp.IFlatBufferSerializable<MessageHolder>.ProgressiveSerializer { get; }
    }
    /// <summary>
    /// The numeric value matches the number of bits per component, so 10 means ten bits; 0 means
    /// unknown.
    /// </summary>
    [FlatSharp.Attributes.FlatBufferEnum(typeof(byte))]
    public enum BitDepth : byte
    {
        Unknown = 0,
        Bit8 = 8,
        Bit10 = 10,
        Bit12 = 12,
    }
    /// <summary>
    ///  Transmission network channel types for use with TxStreamChan
    /// </summary>
    public enum ChannelType : byte
    {
        /// <summary>
        /// blind low bit-rate encoding channel for loop through
        /// </summary>
        EdgeIn = 0,
        /// <summary>
        /// blind low bit-rate decoding channel for loop through
        /// </summary>
        EdgeOut = 1,
        /// <summary>
        /// lossless high bit-rate video channel
        /// </summary>
        Video = 2,
        /// <summary>
        /// audio channel
        /// </summary>
        Audio = 3,
        /// <summary>
        /// data to run TCP, UDP, via internal comm API, not appearing on the Tx connector
        /// </summary>
        Data = 4,
        /// <summary>
        /// input thumbnail channel that can merge with EDGE, or DATA, or it will flow through uncompressed to VIDEO output
        /// </summary>
        ThumbnailInput = 5,
        /// <summary>
        /// second audio channel
        /// </summary>
        Audio2 = 6,
        /// <summary>
        /// keyboard, video and mouse data on an isolatetd channel
        /// </summary>
        Kvm = 7,
        /// <summary>
        /// locally generated (e.g. decoder output) visually lossy video thumbnail, typically not on a RX connector
        /// </summary>
        ThumbnailOutput = 8,
        /// <summary>
        /// Video transformation commands Tx/Rx
        /// </summary>
        Osd = 9,
    }
    /// <summary>
    /// Stored as one byte; the values are wire codes, so reordering or renumbering breaks peers.
    /// </summary>
    [FlatSharp.Attributes.FlatBufferEnum(typeof(byte))]
    public enum Chroma : byte
    {
        /// <summary>
        /// 4:4:4 keeps full chroma resolution, 4:2:2 halves it horizontally, 4:2:0 halves it in
        /// both directions.
        /// </summary>
        Ss444 = 0,
        Ss422 = 1,
        Ss420 = 2,
    }
    [FlatSharp.Attributes.FlatBufferEnum(typeof(byte))]
    public enum Colorspace : byte
    {
        RGB = 0,
        BT601 = 1,
        BT709 = 2,
        BT2020 = 3,
    }
    /// <summary>
    /// Selects where the output video settings come from: the user, the incoming stream, or the
    /// display's EDID preferred mode.
    /// </summary>
    [FlatSharp.Attributes.FlatBufferEnum(typeof(byte))]
    public enum ConfigMode : byte
    {
        UserDefined = 0,
        FollowStream = 1,
        EdidPreferred = 2,
    }
    /// <summary>
    /// Flags for DiagnosticsOutput Status report updates
    /// </summary>
    [FlatSharp.Attributes.FlatBufferEnum(typeof(global::System.UInt16))]
    public enum DiagnosticsOutputFlags : ushort
    {
        /// <summary>
        /// No note flags
        /// </summary>
        None = 0,
        /// <summary>
        /// Is connected. 
        /// </summary>
        IsConnected = 1,
    }
    /// <summary>
    /// Shared Flags used to toggle features or indicate settings/status in a bitmask
    /// </summary>
    [FlatSharp.Attributes.FlatBufferEnum(typeof(global::System.UInt16))]
    public enum EdgeInFlags : ushort
    {
        /// <summary>
        /// Each value is a separate bit, so flags can be combined with bitwise OR; any new flag
        /// needs an unused power of two.
        /// </summary>
        None = 0,
        /// <summary>
        /// physically disable both internal loopback transceivers: when unplugging/storing a unit, usually do this too  
        /// </summary>
        DisableInternalLoopback = 1,
        /// <summary>
        /// emulate removal of tx cable with loopback: important to do for audio testing loopback or testing before installation
        /// </summary>
        DisableTxAWithInternalLoopback = 2,
        /// <summary>
        /// Same behaviour as DisableTxAWithInternalLoopback, applied to the second transmitter.
        /// </summary>
        DisableTxBWithInternalLoopback = 4,
        /// <summary>
        /// enables internal transceiver loopback, this should synchronize output with input
        /// </summary>
        EnableExternalLoopback = 8,
        /// <summary>
        /// connects the various HDMI pipelines acting as a sink (EDGE-IN) and source (EDGE-OUT), doesn't check hotplug
        /// </summary>
        EnableEdgeInToEdgeOutStreamConfig = 16,
    }
    /// <summary>
    /// Flags for EdgeInStatus Status report updates
    /// </summary>
    [FlatSharp.Attributes.FlatBufferEnum(typeof(global::System.UInt16))]
    public enum EdgeInStatusFlags : ushort
    {
        /// <summary>
        /// No flags
        /// </summary>
        None = 0,
        /// <summary>
        /// Video input connected 
        /// </summary>
        VidConnected = 1,
        /// <summary>
        /// USB input connected
        /// </summary>
        UsbConnected = 2,
    }
    /// <summary>
    /// Shared Flags used to toggle features or indicate settings/status in a bitmask
    /// </summary>
    [FlatSharp.Attributes.FlatBufferEnum(typeof(global::System.UInt16))]
    public enum EdgeOutFlags : ushort
    {
        /// <summary>
        /// No flags
        /// </summary>
        None = 0,
        /// <summary>
        /// Bit value 1 is not assigned in this enum; the defined flags begin at 2.
        /// </summary>
        EnableVideoTestPattern = 2,
        EnableAudioTestTone = 4,
        EnableVideoTestPatternScrollBars = 8,
        /// <summary>
        /// Mixes the audio down to stereo on the output.
        /// </summary>
        EnableStereoDownMix = 16,
        /// <summary>
        /// On-screen display is active
        /// </summary>
        OsdIsActive = 32,
    }
    /// <summary>
    /// Flags for EdgeOutStatus Status report updates
    /// </summary>
    [FlatSharp.Attributes.FlatBufferEnum(typeof(global::System.UInt16))]
    public enum EdgeOutStatusFlags : ushort
    {
        /// <summary>
        /// No note flags
        /// </summary>
        None = 0,
        /// <summary>
        /// HDMI output is connected. 
        /// </summary>
        VidConnected = 1,
    }
    /// <summary>
    /// Byte-sized wire code; anything that is neither a mouse nor a keyboard is reported as Other.
    /// </summary>
    [FlatSharp.Attributes.FlatBufferEnum(typeof(byte))]
    public enum HidDeviceType : byte
    {
        Mouse = 0,
        Keyboard = 1,
        Other = 2,
    }
    [FlatSharp.Attributes.FlatBufferEnum(typeof(byte))]
    public enum InterlaceMode : byte
    {
        /// <summary>
        /// Unknown comes after the two known modes, so here 0 means progressive and not unknown.
        /// </summary>
        Progressive = 0,
        Interlaced = 1,
        Unknown = 2,
    }
    /// <summary>
    /// Ordinal codes, not speeds: Gbps1 is 3, not 1000. There is no code for 10 Gbps; the step
    /// after Gbps1 is Gbps100.
    /// </summary>
    [FlatSharp.Attributes.FlatBufferEnum(typeof(byte))]
    public enum NetSpeed : byte
    {
        Unknown = 0,
        Mbps10 = 1,
        Mbps100 = 2,
        Gbps1 = 3,
        Gbps100 = 4,
    }

    [FlatSharp.Attributes.FlatBufferEnum(typeof(byte))]
    public enum PacketTime : byte
    {
        /// <summary>
        /// Audio packet interval: 0 means 125 microseconds and 1 means 1000 microseconds.
        /// </summary>
        Us125 = 0,
        Us1000 = 1,
    }
    [FlatSharp.Attributes.FlatBufferEnum(typeof(byte))]
    public enum SampleMode : byte
    {
        Unknown = 0,
        /// <summary>
        /// The value matches the bit width of each sample; 0 means unknown.
        /// </summary>
        Bit16 = 16,
        Bit24 = 24,
    }
    [FlatSharp.Attributes.FlatBufferEnum(typeof(byte))]
    public enum SampleRate : byte
    {
        Unknown = 0,
        /// <summary>
        /// The value is the rate in whole kHz, so 44 stands for 44.1 kHz and 48 for 48 kHz.
        /// </summary>
        Khz44 = 44,
        Khz48 = 48,
    }
    [FlatSharp.Attributes.FlatBufferEnum(typeof(byte))]
    public enum StereoChannels : byte
    {
        /// <summary>
        /// Bit 0 selects left and bit 1 right, so Both is the two combined: 1 | 2 = 3.
        /// </summary>
        None = 0,
        Left = 1,
        Right = 2,
        Both = 3,
    }
    /// <summary>
    /// Shared Flags used to toggle features or indicate settings/status in a bitmask
    /// </summary>
    [FlatSharp.Attributes.FlatBufferEnum(typeof(global::System.UInt16))]
    public enum SystemDataFlags : ushort
    {
        /// <summary>
        /// Bit flags; EnableVideoTestPatternScrollBars has bit value 1 here but 8 in EdgeOutFlags,
        /// so the two enums cannot be cast into each other.
        /// </summary>
        None = 0,
        EnableVideoTestPatternScrollBars = 1,
        /// <summary>
        /// A request flag that resets the collected statistics.
        /// </summary>
        ResetStatistics = 2,
    }
    /// <summary>
    /// 	Video mode types for use with the video input pipe
    /// </summary>
    [FlatSharp.Attributes.FlatBufferEnum(typeof(global::System.Byte))]
    public enum VideoMode : byte
    {
        /// <summary>
        /// The codes are sparse table indices, not a count; each name encodes width x height @
        /// refresh rate, with P for progressive and RB for reduced blanking.
        /// </summary>
        UNKNOWN = 0,
        VM_640x480_60_P = 22,// 22      Single  640x480@60Hz-p 
        VM_720x480_60_P = 27,// 27,    Single     720x480@60Hz-p 
        VM_720x576_50_P = 30,// 30      Single  720x576@50Hz-p 
        VM_800x600_56_P = 33,// 33      Single  800x600@56Hz-p 
        VM_800x600_60_P = 34,// 34      Single  800x600@60Hz-p 
        VM_848x480_60_P = 39,// 39      Single  848x480@60Hz-p 
        VM_1024x768_60_P = 40,// 40      Single  1024x768@60Hz-p 
        VM_1280x720_24_P = 46,// 46      Single  1280x720@24Hz-p 
        VM_1280x720_25_P = 47,// 47      Single  1280x720@25Hz-p 
        VM_1280x720_30_P = 48,// 48      Single  1280x720@30Hz-p 
        VM_1280x720_50_P = 49,// 49      Single  1280x720@50Hz-p 
        VM_1280x720_60_P = 50,// 50      Single  1280x720@60Hz-p 
        VM_1280x768_60_P = 53,// 53      Single  1280x768@60Hz-p 
        VM_1280x768_60_P_RB = 54,// 54      Single  1280x768@60Hz-p Reduced Blanking 
        VM_1280x800_60_P = 58,// 58      Single  1280x800@60Hz-p 
        VM_1280x800_60_P_RB = 59,// 59      Single  1280x800@60Hz-p Reduced Blanking 
        VM_1280x960_60_P = 63,// 63      Single  1280x960@60Hz-p 
        VM_1280x1024_60_P = 66,// 66      Single  1280x1024@60Hz-p 
        VM_1360x768_60_P = 70,// 70      Single  1360x768@60Hz-p 
        VM_1366x768_60_P = 72,// 72      Single  1366x768@60Hz-p 
        VM_1366x768_60_P_RB = 73,// 73      Single  1366x768@60Hz-p Reduced Blanking 
        VM_1400x1050_60_P = 74,// 74      Single  1400x1050@60Hz-p 
        VM_1400x1050_60_P_RB = 75,// 75      Single  1400x1050@60Hz-p Reduced Blanking 
        VM_1440x240_60_P = 79,// 79      Single  1440x240@60Hz-p 
        VM_1440x900_60_P = 80,// 80      Single  1440x900@60Hz-p 
        VM_1440x900_60_P_RB = 81,// 81      Single  1440x900@60Hz-p Reduced Blanking 
        VM_1600x1200_60_P = 85,// 85      Single  1600x1200@60Hz-p 
        VM_1680x720_50_P = 91,// 91      Single  1680x720@50Hz-p 
        VM_1680x720_60_P = 92,// 92      Single  1680x720@60Hz-p 
        VM_1680x1050_50_P = 95,// 95      Single  1680x1050@50Hz-p 
        VM_1680x1050_60_P = 96,// 96      Single  1680x1050@60Hz-p 
        VM_1680x1050_60_P_RB = 97,// 97      Single  1680x1050@60Hz-p Reduced Blanking 
        VM_1792x1344_60_P = 101,// 101     Single  1792x1344@60Hz-p 
        VM_1856x1392_60_P = 104,// 104     Single  1856x1392@60Hz-p 
        VM_1920x1080_24_P = 107,// 107     Single  1920x1080@24Hz-p 
        VM_1920x1080_25_P = 108,// 108     Single  1920x1080@25Hz-p 
        VM_1920x1080_30_P = 109,// 109     Single  1920x1080@30Hz-p 
        VM_1920x1080_48_P = 110,// 110     Single  1920x1080@48Hz-p 
        VM_1920x1080_50_P = 111,// 111     Single  1920x1080@50Hz-p 
        VM_1920x1080_60_P = 112,// 112     Single  1920x1080@60Hz-p 
        VM_1920x1200_60_P = 115,// 115     Single  1920x1200@60Hz-p 
        VM_1920x1200_60_P_RB = 116,// 116     Single  1920x1200@60Hz-p Reduced Blanking 
        VM_1920x1440_60_P = 120,// 120     Single  1920x1440@60Hz-p 
        VM_1920x2160_60_P = 123,// 123     Single  1920x2160@60Hz-p 
        VM_2048x1080_24_P = 124,// 124     Single  2048x1080@24Hz-p 
        VM_2048x1080_25_P = 125,// 125     Single  2048x1080@25Hz-p 
        VM_2048x1080_30_P = 126,// 126     Single  2048x1080@30Hz-p 
        VM_2048x1080_48_P = 127,// 127     Single  2048x1080@48Hz-p 
        VM_2048x1080_50_P = 128,// 128     Single  2048x1080@50Hz-p 
        VM_2048x1080_60_P = 129,// 129     Single  2048x1080@60Hz-p 
        VM_2560x1080_24_P = 132,// 132     Single  2560x1080@24Hz-p 
        VM_2560x1080_25_P = 133,// 133     Single  2560x1080@25Hz-p 
        VM_2560x1080_30_P = 134,// 134     Single  2560x1080@30Hz-p 
        VM_2560x1080_48_P = 135,// 135     Single  2560x1080@48Hz-p 
        VM_2560x1080_50_P = 136,// 136     Single  2560x1080@50Hz-p 
        VM_2560x1080_60_P = 137,// 137     Single  2560x1080@60Hz-p 
        VM_2560x1600_60_P = 140,// 140     Single  2560x1600@60Hz-p 
        VM_2560x1600_60_P_RB = 141,// 141     Single  2560x1600@60Hz-p Reduced Blanking 
        VM_3840x2160_24_P = 145,// 145     Single  3840x2160@24Hz-p 
        VM_3840x2160_25_P = 146,// 146     Single  3840x2160@25Hz-p 
        VM_3840x2160_30_P = 147,// 147     Single  3840x2160@30Hz-p 
        VM_3840x2160_48_P = 148,// 148     Single  3840x2160@48Hz-p 
        VM_3840x2160_50_P = 149,// 149     Single  3840x2160@50Hz-p 
        VM_3840x2160_60_P = 150,// 150     Single  3840x2160@60Hz-p 
        VM_3840x2160_60_P_RB = 151,// 151     Single  3840x2160@60Hz-p Reduced Blanking 
        VM_4096x2160_24_P = 154,// 154     Single  4096x2160@24Hz-p 
        VM_4096x2160_25_P = 155,// 155     Single  4096x2160@25Hz-p 
        VM_4096x2160_30_P = 156,// 156     Single  4096x2160@30Hz-p 
        VM_4096x2160_48_P = 157,// 157     Single  4096x2160@48Hz-p 
        VM_4096x2160_50_P = 158,// 158     Single  4096x2160@50Hz-p 
        VM_4096x2160_60_P = 159,// 159     Single  4096x2160@60Hz-p 
        VM_4096x2160_60_P_RB = 160,// 160     Single  4096x2160@60Hz-p Reduced Blanking 
        /// <summary>
        /// Codes from 187 onwards are special markers, not real video modes, so they are kept
        /// outside the range of resolution entries.
        /// </summary>
        VM_NUM_SUPPORTED = 187,
        /// <summary>
        /// Resolve the mode from the sink's EDID preferred timing instead of a fixed entry.
        /// </summary>
        VM_USE_EDID_PREFERRED = 188,
        /// <summary>
        /// No input signal detected.
        /// </summary>
        VM_NO_INPUT = 189,
        VM_NOT_SUPPORTED = 190,
        /// <summary>
        /// Timing that is not in this table.
        /// </summary>
        VM_CUSTOM = 191,
    }
    [FlatSharp.Attributes.FlatBufferEnum(typeof(byte))]
    public enum VideoTestPattern : byte
    {
        /// <summary>
        /// Test pattern codes; which pattern is shown depends on this value once the EdgeOutFlags
        /// test pattern flag is set.
        /// </summary>
        ColorField = 0,
        Ramp = 1,
        SMPTE = 2,
        OnOff = 3,
    }
}
#pragma warning restore CS1591
