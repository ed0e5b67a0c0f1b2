/*
 * Defines the CEA-861 value sets for CEA extension data: data block tag codes, extended tag codes,
 * InfoFrame types and versions, VIC numbers, colorimetry, HDR metadata and picture-format fields,
 * plus the ICeaDataBlock contract for parsed data blocks. Most values are binary literals sized to
 * the bit field they stand for, so a masked and shifted byte can be cast straight to the enum. The
 * three over/underscan enums put the same two-bit pattern at different bit offsets, so each can be
 * compared with a masked byte without shifting it back.
 */
using FENVAVEL.Edid.CEA;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// Every member except AR_NOAFD has bit 3 set (0b1000), and the low three bits tell them apart;
    /// for example, AR_16_9_Center is 0b1000 | 0b010.
    /// </summary>
    public enum ActiveFormatAspectRatio
    {
        AR_NOAFD = 0b0000,
        AR_SameAsPicture = 0b1000,
        AR_4_3_Center = 0b1001,
        AR_16_9_Center = 0b1010,
        AR_14_9_Center = 0b1011,
    }

    /// <summary>
    /// Only the codes 0 and 1 have a member; any other byte cast to this enum gives an unnamed
    /// value.
    /// </summary>
    public enum AdditionColoritmetryExtension : byte
    {
        DCI_P3_RGB_D65 = 0b00,
        DCI_P3_RGB_Theater = 0b01
    }

    /// <summary>
    /// Members take the default values 0 to 3 by position, and HVBa is 3, which equals VerticalBar
    /// | HorizontalBar (1 | 2).
    /// </summary>
    public enum BarDataPresentType
    {
        NotBar,
        VerticalBar,
        HorizontalBar,
        HVBa,
    }

    /// <summary>
    /// Each member is a single bit, so members can be OR-ed together; the enum has no [Flags]
    /// attribute, so ToString on a combination such as MD0 | MD2 (5) prints "5" rather than the
    /// names.
    /// </summary>
    public enum CeaColorimetryMetadataFlag : byte
    {
        MD0 = 0b0001,
        MD1 = 0b0010,
        MD2 = 0b0100,
        MD3 = 0b1000,
    }

    /// <summary>
    /// All eight three-bit codes, 0 to 7, have a member, so any three-bit value casts to a named
    /// tag.
    /// </summary>
    public enum CeaDBTagCode
    {
        Reserved = 0b000,
        Audio = 0b001,
        Video = 0b010,
        VendorSpecific = 0b011,
        SpeakerAllocation = 0b100,
        VesaDisplayTransferChar = 0b101,
        Reserved1 = 0b110,
        UseExtendedTag = 0b111,
    }

    /// <summary>
    /// The values 0x08 to 0x0C, 0x15 to 0x1F and everything above 0x20 have no member; casting such
    /// a byte gives a value for which Enum.IsDefined returns false.
    /// </summary>
    public enum CeaExtendedTagCode : byte
    {
        VideoCapability = 0x00,
        VendorSpecificVideo = 0x01,
        VesaDisplayDevice = 0x02,
        VesaVideoTimingBlockExtension = 0x03,
        ReservedForHdmiVideo = 0x04,
        Colorimetry = 0x05,
        HDRStaticMetadata = 0x06,
        HDRDynamicMetadata = 0x07,
        VideoFormatPreference = 0x0D,
        YCC420Video = 0x0E,
        YCC420CapabilityMap = 0x0F,
        ReservedForCTAAudioFields = 0x10,
        VendorSpecificAudio = 0x11,
        ReservedForHdmiAudio = 0x12,
        RoomConfiguration = 0x13,
        SpeakerLocation = 0x14,
        InfoFrame = 0x20,
    }

    /// <summary>
    /// All eight three-bit codes have a member, so every three-bit value is named.
    /// </summary>
    public enum CeaInfoFrameType : byte
    {
        Reserved = 0b000,
        VendorSpecificInfo = 0b001,
        AuxillaryVideoInfo = 0b010,
        SourceProductDesc = 0b011,
        Audio = 0b100,
        MPEGSource = 0b101,
        NTSCVBI = 0b110,
        DynamicRangeAndMastering = 0b111,
    }

    public enum CeaInfoFrameVersion : byte
    {
        Version1 = 0x01,
        Version2 = 0x02,
        Version3 = 0x03,
        Version4 = 0x04,
    }

    /// <summary>
    /// From Vic0 up, each member's value equals its number by position, so (byte)CeaVic.Vic16 is
    /// 16; there are 128 of these, running from 0 to 127.
    /// </summary>
    public enum CeaVic : byte
    {
        Vic0,
        Vic1,
        Vic2,
        Vic3,
        Vic4,
        Vic5,
        Vic6,
        Vic7,
        Vic8,
        Vic9,
        Vic10,
        Vic11,
        Vic12,
        Vic13,
        Vic14,
        Vic15,
        Vic16,
        Vic17,
        Vic18,
        Vic19,
        Vic20,
        Vic21,
        Vic22,
        Vic23,
        Vic24,
        Vic25,
        Vic26,
        Vic27,
        Vic28,
        Vic29,
        Vic30,
        Vic31,
        Vic32,
        Vic33,
        Vic34,
        Vic35,
        Vic36,
        Vic37,
        Vic38,
        Vic39,
        Vic40,
        Vic41,
        Vic42,
        Vic43,
        Vic44,
        Vic45,
        Vic46,
        Vic47,
        Vic48,
        Vic49,
        Vic50,
        Vic51,
        Vic52,
        Vic53,
        Vic54,
        Vic55,
        Vic56,
        Vic57,
        Vic58,
        Vic59,
        Vic60,
        Vic61,
        Vic62,
        Vic63,
        Vic64,
        Vic65,
        Vic66,
        Vic67,
        Vic68,
        Vic69,
        Vic70,
        Vic71,
        Vic72,
        Vic73,
        Vic74,
        Vic75,
        Vic76,
        Vic77,
        Vic78,
        Vic79,
        Vic80,
        Vic81,
        Vic82,
        Vic83,
        Vic84,
        Vic85,
        Vic86,
        Vic87,
        Vic88,
        Vic89,
        Vic90,
        Vic91,
        Vic92,
        Vic93,
        Vic94,
        Vic95,
        Vic96,
        Vic97,
        Vic98,
        Vic99,
        Vic100,
        Vic101,
        Vic102,
        Vic103,
        Vic104,
        Vic105,
        Vic106,
        Vic107,
        Vic108,
        Vic109,
        Vic110,
        Vic111,
        Vic112,
        Vic113,
        Vic114,
        Vic115,
        Vic116,
        Vic117,
        Vic118,
        Vic119,
        Vic120,
        Vic121,
        Vic122,
        Vic123,
        Vic124,
        Vic125,
        Vic126,
        Vic127,
        /// <summary>
        /// The numbering restarts here at 193, so the values 128 to 192 have no member; Vic194 to
        /// Vic219 follow by position, which gives 27 members from 193 to 219.
        /// </summary>
        Vic193 = 193,
        Vic194,
        Vic195,
        Vic196,
        Vic197,
        Vic198,
        Vic199,
        Vic200,
        Vic201,
        Vic202,
        Vic203,
        Vic204,
        Vic205,
        Vic206,
        Vic207,
        Vic208,
        Vic209,
        Vic210,
        Vic211,
        Vic212,
        Vic213,
        Vic214,
        Vic215,
        Vic216,
        Vic217,
        Vic218,
        Vic219,
    }

    /// <summary>
    /// Two-bit field; all four codes have a member.
    /// </summary>
    public enum ColorimetryType : byte
    {
        NoData = 0,
        SMPTE170 = 0b01,
        ITU_R_BT709 = 0b10,
        Extended = 0b11,
    }

    public enum EOTF
    {
        SDR_Lum_Range,
        HDR_Lum_Range,
        SMPTE_2084,
        ITU_R_BT_2100,
    }

    public enum ExtendedColorimetryType : byte
    {
        xvYCC601 = 0x00,
        xvYCC709 = 0x01,
        sYCC601 = 0x02,
        AdobeYCC601 = 0x03,
        AdobeRGB = 0x04,
        BT2020cYCC = 0x05,
        BT2020YCC = 0x06,
        BT2020RGB = 0x06,
        DCI_P3 = 0x07,
    }

    public enum HDRDynMetadataType : ushort
    {
        HDR_DM_Normative_Type1 = 0x0001,
        HDR_DM_SEI_Message = 0x0002,
        HDR_DM_SEI_ColorRemapping = 0x0003,
        HDR_DM_Normative_Type4 = 0x0004,
    }

    /// <summary>
    /// DataSizeInBytes is a byte, so it holds 0 to 255, and it is the only member with a setter.
    /// </summary>
    public interface ICeaDataBlock
    {
        bool IsValidate { get; }
        CeaDBTagCode TagCode { get; }
        int StartAddress { get; }
        int BlockLength { get; }
        byte DataSizeInBytes { get; set; }
    }

    public enum ITContentType
    {
        Graphics = 0,
        Photo = 0b01,
        Cinema = 0b10,
        Game = 0b11,
    }

    /// <summary>
    /// These are the VideoOverUnderScan bits shifted left by 2; for example, AlwaysUnderscan is
    /// 0b10 &lt;&lt; 2 = 0b1000, and BothSupport is the OR of the two single-bit members.
    /// </summary>
    public enum ITVideoOverUnderScan
    {
        NotSupport = 0,
        AlwaysOverscan = 0b100,
        AlwaysUnderscan = 0b1000,
        BothSupport = 0b1100,
    }

    public enum MpegFrameType
    {
        Unknown = 0b00,
        IPicture = 0b01,
        BPicture = 0b10,
        PPicture = 0b11,
    }

    public enum NonUniformPictureScaling
    {
        Not_Known = 0,
        ScaledHorizontally = 0b01,
        ScaledVertically = 0b10,
        ScaledBothHV = 0b11,
    }

    /// <summary>
    /// These are the VideoOverUnderScan bits shifted left by 4; for example, AlwaysOverscan is 0b01
    /// &lt;&lt; 4 = 0b10000.
    /// </summary>
    public enum PTVideoOverUnderscan
    {
        NotSupport = 0,
        AlwaysOverscan = 0b10000,
        AlwaysUnderscan = 0b100000,
        BothSupport = 0b110000,
    }

    /// <summary>
    /// Each value is one less than the send count, so the count is value + 1; for example,
    /// Send4Times is 3 and Send10Times is 9.
    /// </summary>
    public enum PixelRepetitionFactor : byte
    {
        NoRepetition = 0,    // No Repetition (current data is sent once)
        Send2Times = 0b01,    // Pixel sent 2 times (same pixel twice)
        Send3Times = 0b10,    // Pixel sent 3 times (same pixel three times)
        Send4Times = 0b11,    // Pixel sent 4 times (same pixel four times)
        Send5Times = 0b100,   // Pixel sent 5 times (same pixel five times)
        Send6Times = 0b101,   // Pixel sent 6 times (same pixel 6 times)
        Send7Times = 0b110,   // Pixel sent 7 times (same pixel 7 times)
        Send8Times = 0b111,   // Pixel sent 8 times (same pixel 8 times)
        Send9Times = 0b1000,  // Pixel sent 9 times (same pixel 9 times)
        Send10Times = 0b1001,  // Pixel sent 10 times (same pixel 10 times)
    }

    public enum RGBQuantizationRange
    {
        Default = 0,
        LimitedRange = 0b01,
        FullRange = 0b10,
        Reserved = 0b11,
    }

    /// <summary>
    /// The codes 0b100 to 0b110 have no member and are not named by a cast; IDC_Defined is the top
    /// three-bit code, 7.
    /// </summary>
    public enum RGBorYCC : byte
    {
        RGB = 0b000,
        YCC422 = 0b001,
        YCC444 = 0b010,
        YCC420 = 0b011,
        IDC_Defined = 0b111,
    }

    public enum ScanInfo
    {
        NotScan = 0,
        OverScan = 0b01,
        Underscan = 0b10,
        Reserved = 0b11,
    }

    /// <summary>
    /// The values run consecutively from 0 to 13, so they fit four bits; 14 and 15 have no member.
    /// </summary>
    public enum SourceInfo
    {
        Unknown = 0,
        DigitalSTB = 0b01,
        DVDPlayer = 0b10,
        DVHS = 0b11,
        HDD_VideoRecorder = 0b100,
        DVC = 0b101,
        DSC = 0b110,
        VideoCD = 0b111,
        Game = 0b1000,
        PC_General = 0b1001,
        BluRayDisc = 0b1010,
        SuperAudioCD = 0b1011,
        HD_DVD = 0b1100,
        PMP = 0b1101,
    }

    public enum StaticMetadataDescriptorType : byte
    {
        SMDType1 = 0x00,
    }

    /// <summary>
    /// This is the unshifted two-bit form that ITVideoOverUnderScan and PTVideoOverUnderscan repeat
    /// at bit offsets 2 and 4.
    /// </summary>
    public enum VideoOverUnderScan
    {
        NotSupport = 0,
        AlwaysOverscan = 0b01,
        AlwaysUnderscan = 0b10,
        BothSupport = 0b11,
    }

    /// <summary>
    /// One-bit field; only 0 and 1 are named.
    /// </summary>
    public enum YCCQuantizationRange
    {
        LimitedRange = 0,
        FullRange = 0b01
    }
}
