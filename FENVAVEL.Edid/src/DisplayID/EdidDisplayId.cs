/*
 * Declares the DisplayID-side value sets as byte-backed enums for aspect ratio, stereo support,
 * data block tags, timing algorithm and product type. It also declares two interfaces for section
 * and data-block classes; each has a settable start address, a read-only end address and a Parse
 * step.
 */
using FENVAVEL.Edid.DisplayID;
using System;
using FENVAVEL.Edid.CEA;

namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// All eight three-bit codes, 0 to 7, have a member.
    /// </summary>
    public enum DIDAspectRatio : byte
    {
        AR_1_1 = 0,
        AR_5_4 = 0b1,
        AR_4_3 = 0b10,
        AR_15_9 = 0b11,
        AR_16_9 = 0b100,
        AR_16_10 = 0b101,
        AR_64_27 = 0b110,
        AR_256_135 = 0b111
    }

    /// <summary>
    /// Two-bit field; all four codes are named.
    /// </summary>
    public enum DIDDTD3DStereoSupportFlag : byte
    {
        NoStereo = 0b00,
        Stereo = 0b01,
        DependingUser = 0b10,
        Reserved = 0b11,
    }

    /// <summary>
    /// Only 0x00 to 0x11, 0x7F, 0x80 and 0x81 are named; a tag byte between 0x12 and 0x7E casts to
    /// an unnamed value.
    /// </summary>
    public enum DIDDataBlockTag : byte
    {
        ProductId = 0,
        DisplayParameters = 0x01,
        ColorCharacteristics = 0x02,
        DetailedTimingI = 0x03,
        DetailedTimingII = 0x04,
        ShortTimingIII = 0x05,
        ShortTimingIV = 0x06,
        VesaStandardTiming = 0x07,
        CEAStandardTiming = 0x08,
        VideoTimingRangeLimits = 0x09,
        ProductSerialNum = 0x0A,
        GeneralASCIIString = 0x0B,
        DisplayDevice = 0x0C,
        InterfacePowerSequencing = 0x0D,
        TransferCharacteristics = 0x0E,
        DisplayInterface = 0x0F,
        StereoDisplayInterface = 0x10,
        ReservedForVesa = 0x11,
        VendorSpecific = 0x7F,
        Reserved = 0x80,
        ReservedForCEA = 0x81,
    }

    public enum DIDTimingAlgorithm : byte
    {
        VESA_CVT_Standard_Blanking = 0,
        VESA_CVT_Reduced_Blanking = 1,
        Reserved = 3,
    }

    /// <summary>
    /// The values run from 0 to 7 and are written in binary, with Reserved at 7.
    /// </summary>
    public enum DisplayProductTypeId : byte
    {
        Extension = 0,
        TestStructure = 0b000001,
        DisplayPanel_LCD_PDP = 0b000010,
        StandaloneDisplay = 0b000011,
        TVReceiver = 0b000100,
        Repeater_Translator = 0b000101,
        DirectDriverMonitor = 0b000110,
        Reserved = 0b00111,
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal and only code in the same assembly
    /// can implement or use it; Parse here returns a bool, while the data-block Parse returns
    /// nothing.
    /// </summary>
    interface IDIDSection
    {
        byte Version { get; set; }
        byte Revision { get; set; }
        byte SectionSize { get; set; }
        int StartAddress { get; set; }
        int EndAddress { get; }
        FENVAVEL.Edid.DisplayID.DisplayProductTypeId DisplayProductType { get; set; }
        byte ExtensionCount { get; set; }
        byte Checksum { get; set; }

        bool Parse();
        void UpdateChecksum();
    }

    /// <summary>
    /// Also internal; callers set StartAddress, while EndAddress has only a getter.
    /// </summary>
    interface IDataBlock
    {
        DIDDataBlockTag DBTag { get; }
        byte Revision { get; set; }
        byte BytesOfPayload { get; set; }
        void Parse();
        void Create();
        int StartAddress { get; set; }
        int EndAddress { get; }
    }
}
