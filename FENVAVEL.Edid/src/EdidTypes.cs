/*
 * Holds the shared EDID value sets: base-block byte offsets, display descriptor tags, established
 * and standard timing tables, color depth and encoding, sync and stereo settings, and file
 * formats. IDetailedTimingDescriptor and IEdid describe a timing in each direction as active,
 * blank, front porch and sync width, with the total, back porch and refresh rates exposed
 * read-only. IEdid also offers per-field setters that take an EdidData and a descriptor index and
 * return an EdidData. A second namespace block adds VideoFormatPreference, a CEA preference entry
 * that compares by value.
 */
using FENVAVEL.Edid.CEA;
using FENVAVEL.Edid.DisplayID;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace FENVAVEL.Edid
{
    public enum BlockRelatedToDetailedTiming
    {
        CEA,
        DMT,
        DIDTypeI,
        DIDTypeII,
        DIDTypeIII,
        DIDTpyeIV,
    }

    /// <summary>
    /// Three-bit codes from 0 to 7; the last three members are aliases that share values with
    /// CBD_Undefined, CDB_8_Bits and CDB_Reserved, so Enum.ToString on those values may return
    /// either name.
    /// </summary>
    public enum ColorBitDepth : byte
    {
        CBD_Undefined = 0b000,
        CBD_6_Bits = 0b001,
        CDB_8_Bits = 0b010,
        CDB_10_Bits = 0b011,
        CDB_12_Bits = 0b100,
        CDB_14_Bits = 0b101,
        CDB_16_Bits = 0b110,
        CDB_Reserved = 0b111,
        Undefined = CBD_Undefined,
        ColorBitDepth8 = CDB_8_Bits,
        Reserved = CDB_Reserved,
    }

    /// <summary>
    /// The first nine members take 0 to 8 by position; the aliases map to the combined formats, so
    /// YCrCb444 equals RGB_444_YCrCb_444 (1) and YCrCb422 equals RGB_444_YCrCb_422 (2).
    /// </summary>
    public enum ColorEncodingFormat
    {
        RGB_444,
        RGB_444_YCrCb_444,
        RGB_444_YCrCb_422,
        RGB_444_YCrCb_444_YCrCb_422,
        RGB_444_YCrCb_444_YCrCb_422_YCrCb_420,
        YCrCb_444_YCrCb_422_YCrCb_420,
        YCrCb_444_YCrCb_422,
        YCrCb_422_YCrCb_420,
        YCrCb_420,
        RGB444 = RGB_444,
        YCrCb444 = RGB_444_YCrCb_444,
        YCrCb422 = RGB_444_YCrCb_422,
    }

    public enum DisplayColorType
    {
        Monochrome,
        Color_RGB,
        Color_NonRGB,
        Undefined,
    }

    /// <summary>
    /// The named values are 0, 1, 2, 4 and 255; 3 and 5 to 254 have no member.
    /// </summary>
    public enum DDRLVideoTimingSupportFlags : byte
    {
        DefaultGTF = 0b00,
        RangeLimitsOnly = 0b01,
        SecondaryGTF = 0b10,
        CVTSupported = 0b100,
        Reserved = 255,
    }

    /// <summary>
    /// Consecutive codes 0 to 6.
    /// </summary>
    public enum DigitalVideoInterfaceStandard : byte
    {
        DVIS_Undefined = 0X00,
        DVIS_DVI = 0X01,
        DVIS_HDMI_a = 0X02,
        DVIS_HDMI_b = 0X03,
        DVIS_MDDI = 0X04,
        DVIS_DisplayPort = 0X05,
        DVIS_Reserved = 0X06,
    }

    public enum Edid18ByteDescriporType
    {
        DisplayDescriptor,
        DetailedTimeDescripter,
    }

    /// <summary>
    /// Only the first four members fit a two-bit field (0 to 3); the following members continue by
    /// position, so AR_15x9 is 4, CVTRBVer2 5, Reserved 6 and AR_Custom 7.
    /// </summary>
    public enum EdidAspectRatio : byte
    {
        AR_4x3 = 0b00,
        AR_16x9 = 0b01,
        AR_16x10 = 0b10,
        AR_5x4 = 0b11,
        AR_15x9,
        CVTRBVer2,
        Reserved,
        AR_Custom,
    }

    /// <summary>
    /// Byte offsets into the 128-byte base block, running from 0x00 to 0x7F.
    /// </summary>
    public enum EdidBaseStructureAndAddress : byte
    {
        //Fixed Header
        Header = 0X00,
        /// <summary>
        /// The header takes the eight bytes from 0x00 to 0x07 before this offset.
        /// </summary>
        VendorProductId = 0x08,
        //Version & Revision
        Version = 0X12,
        Revision = 0x13,
        //Basic display parameters
        BasicDisplayParameters = 0X14,
        //Color chracteristics
        //color space
        ColorCharacteristics = 0X19,
        //established timing
        EstablishedTimings = 0X23,
        //Standard timing modes
        StandardTimings = 0X26,
        //Descriptor blocks
        DataBlock0 = 0x36,
        /// <summary>
        /// The descriptor slots are 18 (0x12) bytes apart: 0x36, 0x48, 0x5A and 0x6C.
        /// </summary>
        DataBlock1 = 0x48,
        DataBlock2 = 0x5A,
        DataBlock3 = 0x6C,
        /// <summary>
        /// The last descriptor ends here: 0x6C + 18 = 0x7E.
        /// </summary>
        ExtensionBlockCount = 0x7E,
        /// <summary>
        /// 0x7F is the final byte of the block; the established timings take 0x23 to 0x25 and the
        /// standard timings take 16 bytes, from 0x26 to 0x35.
        /// </summary>
        Checksum = 0x7F,
    }

    /// <summary>
    /// The tag values 0x00 to 0x11 and 0xF6 to 0xFF are named; values from 0x12 to 0xF5 cast to
    /// unnamed members.
    /// </summary>
    public enum EdidDDDataTags : byte
    {
        Custom00 = 0X00,
        Custom01 = 0x01,
        Custom02 = 0X02,
        Custom03 = 0X03,
        Custom04 = 0X04,
        Custom05 = 0X05,
        Custom06 = 0X06,
        Custom07 = 0X07,
        Custom08 = 0X08,
        Custom09 = 0X09,
        Custom0A = 0X0A,
        Custom0B = 0X0B,
        Custom0C = 0X0C,
        Custom0D = 0X0D,
        Custom0E = 0X0E,
        Custom0F = 0X0F,
        DummyDescriptor = 0X10,
        Unused11 = 0x11,
        UnusedF6 = 0xF6,
        EstablishedTimingIII = 0xF7,
        CVTTimingCodes = 0xF8,
        ColorManagement = 0xF9,
        StandardTimings = 0xFA,
        ColorPoint = 0xFB,
        ProductName = 0xFC,
        RangeLimits = 0xFD,
        DataString = 0xFE,
        SerialNumber = 0XFF,
    }

    /// <summary>
    /// The four states are separate values (0 to 3), not bit flags, so one value cannot say both
    /// standard and reduced blanking.
    /// </summary>
    public enum EdidDDRLCVTBlanking
    {
        StandardCVTBlankingNotSupported,
        StandardCVTBlankingSupported,
        ReducedCVTBlankingNotSupported,
        ReducedCVTBlaningSupported,
    }

    public enum EdidDDRLDisplayScaling
    {
        HShrink,
        HStretch,
        VShrink,
        VStretch,
    }

    public enum EdidDTDStereoViewingMode
    {
        NormalDisplay,
        FieldSequential_RightImageOn1,
        FieldSequential_LeftImageOn1,
        Interleaved2Way_RightImageOnEvenLines,   // Display left or right channel on every pair of lines as Z table
        Interleaved2Way_LeftImageOnEvenLines,    // Display left or right channel on every pair of lines as Z table
        Interleaved4Way,
        SideBySideInterleaved
    }

    public enum EdidDTDSyncSignalType
    {
        AnalogComposite,
        BipolarAnalogComposite,
        DigitalComposite,
        DigitalSeperate,
    }

    /// <summary>
    /// 17 members numbered 0 to 16 by position; inserting one renumbers every member after it.
    /// </summary>
    public enum EdidEstablishedTimingTable
    {
        ET720x400_70Hz,
        ET720x400_88Hz,
        ET640x480_60Hz,
        ET640x480_67Hz,
        ET640x480_72Hz,
        ET640x480_75Hz,
        ET800x600_56Hz,
        ET800x600_60Hz,
        ET800x600_72Hz,
        ET800x600_75Hz,
        ET832x624_75Hz,
        ET1024x768i_87Hz,
        ET1024x768_60Hz,
        ET1024x768_70Hz,
        ET1024x768_75Hz,
        ET1280x1024_75Hz,
        ET1152x870_75Hz,
    }

    public enum EdidExtensionTag : byte
    {
        CEA_EXT = 0x02,
        VTB_EXT = 0x10,
        DI_EXT = 0x40,
        LS_EXT = 0x50,
        DPVL_EXT = 0x60,
        DisplayID_Ext = 0x70,
        EXT_Block_Map = 0xf0,
        Manufacturer = 0xff
    }

    public enum EdidFileFormat
    {
        Binary,
        PhoenixEditor,
        HexString,
    }

    public enum EdidSignalLevelStandard
    {
        Signal700_300,
        Signal714_286,
        Signal1_400,
        Signal700_000,
    }

    public enum EdidStructureRequirements
    {
        Mandatory,
        BestToHave,
        Recommended,
        Optional,
        NotApplicable,
    }

    /// <summary>
    /// Several names share a value: FactoryDefault and Firmware equal Factory (1), while UserStore,
    /// External, Output and Default all equal User (2); Default is therefore 2, not Unspecified.
    /// </summary>
    public enum EdidUsage
    {
        Unspecified,
        Factory,
        User,
        All = 0XFF,
        UsageUnknown = Unspecified,
        FactoryDefault = Factory,
        Firmware = Factory,
        UserStore = User,
        External = User,
        Output = User,
        Default = User,
    }

    /// <summary>
    /// Ver1R4 is an alias for Version_1_4, whose value is 3.
    /// </summary>
    public enum EdidVersionRevision
    {
        Version_Undefined,
        Version_1_2,
        Version_1_3,
        Version_1_4,
        Ver1R4 = Version_1_4,
    }

    public enum EdidVerticalRates
    {
        VR_50Hz,
        VR_60Hz,
        VR_75Hz,
        VR_85Hz,
    }

    /// <summary>
    /// 44 members numbered 0 to 43 by position, so their order fixes their values.
    /// </summary>
    public enum EstablishedTimingIII
    {
        ET_640x350_85Hz,
        ET_640x400_85Hz,
        ET_720x400_85Hz,
        ET_640x480_85Hz,
        ET_848x480_60Hz,
        ET_800x600_85Hz,
        ET_1024X768_85Hz,
        ET_1152x864_75Hz,
        ET_1280X768_60Hz_RB,
        ET_1280x768_60Hz,
        ET_1280x768_75Hz,
        ET_1280x768_85Hz,
        ET_1280x960_60Hz,
        ET_1280x960_85Hz,
        ET_1280x1024_60Hz,
        ET_1280x1024_85Hz,
        ET_1360x768_60Hz,
        ET_1440x900_60Hz_RB,
        ET_1440x900_60Hz,
        ET_1440x900_75Hz,
        ET_1440x900_85Hz,
        ET_1400x1050_60Hz_RB,
        ET_1400x1050_60Hz,
        ET_1400x1050_75Hz,
        ET_1400x1050_85Hz,
        ET_1680x1050_60Hz_RB,
        ET_1680x1050_60Hz,
        ET_1680x1050_75Hz,
        ET_1680x1050_85Hz,
        ET_1600x1200_60Hz,
        ET_1600x1200_65Hz,
        ET_1600x1200_70Hz,
        ET_1600x1200_75Hz,
        ET_1600x1200_85Hz,
        ET_1792x1344_60Hz,
        ET_1792x1344_75Hz,
        ET_1856x1392_60Hz,
        ET_1856x1392_75Hz,
        ET_1920x1200_60Hz_RB,
        ET_1920x1200_60Hz,
        ET_1920x1200_75Hz,
        ET_1920x1200_85Hz,
        ET_1920x1440_60Hz,
        ET_1920x1440_75Hz,
    }

    /// <summary>
    /// The porches, widths, active sizes and flags have setters, while the totals, back porches,
    /// horizontal and vertical rates and both reduced-blanking flags have only getters.
    /// </summary>
    public interface IDetailedTimingDescriptor
    {
        int PixelClockFrequencyHz { get; set; }

        float HRefreshRateKHz { get; }

        float VRefreshRateHz { get; }

        float FrameRate { get; set; }

        int HActive { get; set; }
        int HTotal { get; }
        int HBlank { get; set; }
        int HSyncWidth { get; set; }
        int HFrontPorch { get; set; }
        int HBackPorch { get; }
        SyncPolarity HSyncPolarity { get; set; }

        int VActive { get; set; }
        int VTotal { get; }
        int VBlank { get; set; }
        int VSyncWidth { get; set; }
        int VFrontPorch { get; set; }
        int VBackPorch { get; }
        SyncPolarity VSyncPolarity { get; set; }


        bool Preferred { get; set; }

        bool Interlaced { get; set; }
        bool UsedReducedBlanking { get; }
        bool UsedReducedBlankingVer2 { get; }
    }

    /// <summary>
    /// Each per-field setter takes an index that defaults to 0, so a call without it addresses the
    /// first descriptor.
    /// </summary>
    public interface IEdid
    {
        EdidData EdidData { get; }
        int PixelClockFreqHz { get; set; }
        int HActivePixels { get; set; }
        int HBlankPixels { get; set; }
        int HFrontPorchPixels { get; set; }
        int HSyncWidthPixels { get; set; }
        int HTotalPixels { get; }
        SyncPolarity HPolarity { get; set; }
        float HRefreshRateKHz { get; }

        int VActivePixels { get; set; }
        int VBlankPixels { get; set; }
        int VFrontPorchPixels { get; set; }
        int VSyncWidthPixels { get; set; }
        int VTotalPixels { get; }
        SyncPolarity VPolarity { get; set; }
        float VRefreshRateHz { get; }

        bool UsedReduceBlankingVer2 { get; set; }
        float PreferredFrameRate { get; set; }

        bool Interlaced { get; set; }
        bool HasCeaExtension { get; }
        bool HasDIDExtension { get; }
        bool HasTrue4K { get; set; }
        bool IsYCC444Supported { get; set; }
        bool IsYCC422Supported { get; set; }
        bool IsYCC420Supported { get; set; }
        List<float> FrameRatesOfTrue4K { get; }
        int FrameRateOfFirstTrue4KInCeaExt1 { get; set; }

        DisplayAvailableTimings ParseAvailbleTimingFromOuput(byte[] edidBytes);
        VideoDetailedTiming VideoDetailedTimingOfTrue4KAt(float frameRate);
        bool SetDefaultEdid(byte[] buffer);
        bool IsValidEdid();
        void SetEdidVersion(EdidVersionRevision ver);
        void SetSerialNumber(int serialNum);
        /// <summary>
        /// With the defaults, a call that gives only resolution and frame rate asks for
        /// progressive, no-margin timing with reducedBlanking and reducedBlankingVer2 both true.
        /// </summary>
        bool SetPreferredDetailedTiming(int hActiveResolution, int vActiveResolution, float frameRate,
            bool useReducedBlanking = true, bool interlaced = false, bool marginRqd = false, bool useReducedBlankingVer2 = true);
        bool IsNeededToUpdateEdid(byte[] buffer);
        EdidResult CheckEdidParameterStatus();
        void SetSupportedColorBitDepth(ColorBitDepth bitDepth);
        void AppendExtensionBlock(EdidExtensionTag blockTag = EdidExtensionTag.CEA_EXT);
        void RemoveLastExtensionBlock();
        VideoDetailedTiming DTOfFirstTrue4KSVD { get; }


        EdidData SetPixelClockFreqHz(EdidData edid, int freq, int index = 0);
        EdidData SetHActivePixels(EdidData edid, int hActive, int index = 0);
        EdidData SetHFrontPorchPixels(EdidData edid, int hFront, int index = 0);
        EdidData SetHSyncWidthPixels(EdidData edid, int hSync, int index = 0);
        EdidData SetHDigitalSeparateSync(EdidData edid, SyncPolarity polarity, int index = 0);

        EdidData SetVActivePixels(EdidData edid, int vActive, int index = 0);
        EdidData SetVFrontPorchPixels(EdidData edid, int vFront, int index = 0);
        EdidData SetVSyncWidthPixels(EdidData edid, int vSync, int index = 0);
        EdidData SetVDigitalSeparateSync(EdidData edid, SyncPolarity polarity, int index = 0);
    }

    /// <summary>
    /// Internal interface; FillZeroBetween takes a start and an end address, as StartAddress does.
    /// </summary>
    interface IEdidExtensionBlock
    {
        int StartAddress { get; set; }
        int EndAddress { get; }
        bool Parse();
        void Create();
        void FillZeroBetween(int start, int end);
    }

    public enum PictureAspectRatio
    {
        AR_No,
        AR_4_3,
        AR_16_9,
        AR_64_27,
        AR_256_135,
        /// <summary>
        /// The AVI M field has two bits and code 3 is reserved, so values from 3 up are not stored.
        /// </summary>
        Invalid = 3,
    }

    /// <summary>
    /// Byte values 0 to 5 by position; the two reduced-blanking rates come after all four
    /// standard-blanking ones.
    /// </summary>
    public enum VerticalRateAndBlankingStyle : byte
    {
        VR_50Hz_StandardBlanking,
        VR_60Hz_StandardBlanking,
        VR_75Hz_StandardBlanking,
        VR_85Hz_StandardBlanking,
        VR_60Hz_ReducedBlanking,
        VR_50Hz_ReducedBlanking,
    }

    /// <summary>
    /// Each numeric value is the integer part of the rate, so FR_59_94 is 59 and FR_119_88 is 119,
    /// and no two members share a value; the exact rate is only in the Description text, which has
    /// to be read through reflection.
    /// </summary>
    public enum VerticalRefreshRate
    {
        [Description("23.98 Hz")]
        FR_23_98 = 23,
        [Description("24 Hz")]
        FR_24 = 24,
        [Description("25 Hz")]
        FR_25 = 25,
        [Description("29.97 Hz")]
        FR_29_97 = 29,
        [Description("30 Hz")]
        FR_30 = 30,
        [Description("47.95 Hz")]
        FR_47_95 = 47,
        [Description("48 Hz")]
        FR_48 = 48,
        [Description("50 Hz")]
        FR_50 = 50,
        [Description("59.94 Hz")]
        FR_59_94 = 59,
        [Description("60 Hz")]
        FR_60 = 60,
        [Description("96 Hz")]
        FR_96 = 96,
        [Description("100 Hz")]
        FR_100 = 100,
        [Description("119.88 Hz")]
        FR_119_88 = 119,
        [Description("120 Hz")]
        FR_120 = 120,

    }

    public enum VideoScanType
    {
        Progressive,
        Interlaced,
    }

    /// <summary>
    /// Positive is 0, so default(SyncPolarity) and any unassigned field of this type read as
    /// Positive, not Unknown.
    /// </summary>
    public enum SyncPolarity
    {
        Positive,
        Negative,
        Unknown,
    }
}

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// One preference entry that names either a VIC or a DTD position, never both at construction;
    /// equality and hashing use all three fields.
    /// </summary>
    [Serializable]
    public class VideoFormatPreference
    {
        /// <summary>
        /// Ordinal of this preference; the constructor does not check its range.
        /// </summary>
        public byte NthPreference;
        /// <summary>
        /// Vic0 counts as "no VIC" in the constructor check.
        /// </summary>
        public CeaVic VicPrefered;
        /// <summary>
        /// Zero counts as "no DTD" in the constructor check.
        /// </summary>
        public byte KthDtdPrefered;

        /// <summary>
        /// For example, (1, Vic16, 0) and (1, Vic0, 2) are accepted, and (1, Vic16, 2) throws;
        /// writing to the public fields afterwards skips this check.
        /// </summary>
        public VideoFormatPreference(byte nthPrefer, CeaVic vicPrefered, byte kthDtd)
        {
            if ((byte)vicPrefered > 0 && kthDtd > 0)
            {
                throw new ArgumentException("Cannot prefer VIC and DTD at same time.");
            }

            NthPreference = nthPrefer;
            VicPrefered = vicPrefered;
            KthDtdPrefered = kthDtd;
        }

        /// <summary>
        /// A derived type passes the cast, and any other type yields null, which returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            VideoFormatPreference prefer = obj as VideoFormatPreference;
            if (prefer == null)
            {
                return false;
            }

            return NthPreference == prefer.NthPreference &&
                VicPrefered == prefer.VicPrefered &&
                KthDtdPrefered == prefer.KthDtdPrefered;
        }

        /// <summary>
        /// The class does not implement IEquatable&lt;T&gt;, so generic collections call
        /// Equals(object); both overloads compare the same three fields.
        /// </summary>
        public bool Equals(VideoFormatPreference prefer)
        {
            if (prefer == null)
            {
                return false;
            }

            return NthPreference == prefer.NthPreference &&
                VicPrefered == prefer.VicPrefered &&
                KthDtdPrefered == prefer.KthDtdPrefered;
        }

        /// <summary>
        /// XOR of three bytes gives 0 to 255; for example, (1, Vic16, 0) hashes to 1 ^ 16 ^ 0 = 17.
        /// Unequal entries can collide, since (1, Vic2, 3) and (3, Vic2, 1) both give 0, and the
        /// public fields must stay unchanged while an entry is a key in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            return NthPreference ^ (byte)VicPrefered ^ KthDtdPrefered;
        }
    }
}
