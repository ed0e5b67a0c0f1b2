/*
 * Provides field-level access to an auxiliary video InfoFrame payload. Bytes +3, +4, +5 and +7
 * each pack several enumerated bit fields, byte +6 carries the video code, bytes +8 to +15 hold
 * four 16-bit little-endian bar positions, and the upper nibble of +16 holds the colorimetry
 * extension. Each multi-bit setter first clears its field's bits and then ORs in the shifted
 * value, leaving neighbouring fields unchanged. Apart from the aspect ratio setter, none check the
 * value, so callers must pass values that fit the field's width.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class CeaInfoFrameAuxVideo : CeaInfoFrame
    {
        public CeaInfoFrameAuxVideo(ref byte[] buffer, int address) : base(ref buffer, address)
        {
        }

        public bool IsAviInfoFrame {
            get {
                // The expected length depends on the version already stored: version 4 needs 0x0e
                // and every other version needs 0x0d. The setter does not write a version, so set
                // Version before marking the frame.
                if(Version == CeaInfoFrameVersion.Version4)
                    return InfoFrameType == CeaInfoFrameType.AuxillaryVideoInfo && Length == 0x0e;
                else
                    return InfoFrameType == CeaInfoFrameType.AuxillaryVideoInfo && Length == 0x0d;
            }
            set {
                if(value)
                {
                    InfoFrameType = CeaInfoFrameType.AuxillaryVideoInfo;
                    if(Version == CeaInfoFrameVersion.Version4)
                        Length = 0x0e;
                    else
                        Length = 0x0d;
                }
            }
        }

        //Output RGB or YCC color format
        public RGBorYCC Y { 
            // Bits 7 to 5 of byte +3. For example, 0x40 gives 2.
            get { return  (RGBorYCC)((_raw[_startAddress + 3] & 0b1110_0000) >> 5); } 
            set {
                byte y = (byte)value;
                // Clearing bits 7 to 5 first lets the OR replace the old value instead of merging
                // with it.
                _raw[_startAddress+3] &= 0b0001_1111;
                _raw[_startAddress + 3] |= (byte)(y << 5) ;
            }}

        //Active Format Information Present
        public bool IsActiveFormatInfoPresent {
            get { return (_raw[_startAddress + 3] & 0b0001_0000) > 0; }
            set
            {
                if (value)
                    _raw[_startAddress + 3] |= 0b0001_0000;
                else
                    _raw[_startAddress + 3] &= 0b1110_1111;
            }
        }

        //Bar information
        public BarDataPresentType B {
            // Bits 3 to 2 of byte +3.
            get { return (BarDataPresentType)((_raw[_startAddress + 3] & 0b0000_1100) >> 2); }
            set {
                byte b = (byte)value;
                _raw[_startAddress + 3] &= 0b1111_0011;
                _raw[_startAddress + 3] |= (byte)(b << 2);
            }}

        //Scan information
        public ScanInfo S { 
            // Bits 1 to 0 of byte +3, used without a shift.
            get { return (ScanInfo)(_raw[_startAddress + 3] & 0b0000_0011); }
            set
            {
                byte b = (byte)value;
                _raw[_startAddress + 3] &= 0b1111_1100;
                _raw[_startAddress + 3] |= b;
            }
        }

        //Picture aspect ratio
        public PictureAspectRatio M { 
            get { return (PictureAspectRatio)((_raw[_startAddress + 4] & 0b0011_0000) >> 4); }
            set {
                // Values at or above PictureAspectRatio.Invalid are ignored, leaving bits 5 to 4
                // of byte +4 untouched.
                if(value < PictureAspectRatio.Invalid)
                {
                    byte m = (byte)value;
                    _raw[_startAddress + 4] &= 0b1100_1111;
                    _raw[_startAddress + 4] |= (byte)(m << 4);
                }
            }
        }

        //Colorimetry
        public ColorimetryType C {
            // Bits 7 to 6 of byte +4. The aspect ratio uses bits 5 to 4 and the active format uses
            // bits 3 to 0 of the same byte.
            get { return (ColorimetryType)((_raw[_startAddress + 4] & 0b1100_0000) >> 6); }
            set
            {
                byte m = (byte)value;
                _raw[_startAddress + 4] &= 0b0011_1111;
                _raw[_startAddress + 4] |= (byte)(m << 6);
            }
        }


        //Active Format Aspect Ratio
        public ActiveFormatAspectRatio R {
            get { return (ActiveFormatAspectRatio)(_raw[_startAddress + 4] & 0b0000_1111); }
            set
            {
                byte r = (byte)value;
                _raw[_startAddress + 4] &= 0b1111_0000;
                _raw[_startAddress + 4] |= r;
            }
        }

        //IT content
        public bool ITC
        {
            // Bit 7 of byte +5. That byte also holds EC in bits 6 to 4, Q in bits 3 to 2 and SC in
            // bits 1 to 0.
            get { return (_raw[_startAddress + 5] & 0b1000_0000) > 0; }
            set
            {
                if (value)
                    _raw[_startAddress + 5] |= 0b1000_0000;
                else
                    _raw[_startAddress + 5] &= 0b0111_1111;
            }
        }


        //Extended Coloritmetry
        public ExtendedColorimetryType EC
        {
            get { return (ExtendedColorimetryType)((_raw[_startAddress + 5] & 0b0111_0000)>> 4); }
            set {
                byte y = (byte)value;
                _raw[_startAddress + 5] &= 0b1000_1111;
                _raw[_startAddress + 5] |= (byte)(y << 4);
            }
        }

        //RGB Quantization Range
        public RGBQuantizationRange Q
        {
            get { return (RGBQuantizationRange)((_raw[_startAddress + 5] & 0b0000_1100) >> 2); }
            set
            {
                byte y = (byte)value;
                _raw[_startAddress + 5] &= 0b1111_0011;
                _raw[_startAddress + 5] |= (byte)(y << 2);
            }
        }

        //Non-uniform Picture Scaling
        public NonUniformPictureScaling SC
        {
            get { return (NonUniformPictureScaling)(_raw[_startAddress + 5] & 0b0000_0011); }
            set
            {
                byte y = (byte)value;
                _raw[_startAddress + 5] &= 0b1111_1100;
                _raw[_startAddress + 5] |= y;
            }
        }

        //IT Content type
        public ITContentType CN {
            // Bits 5 to 4 of byte +7, which it shares with YQ in bits 7 to 6 and PR in bits 3 to
            // 0.
            get { return (ITContentType)((_raw[_startAddress + 7] & 0b0011_0000) >> 4); }
            set { 
                byte y = (byte)value;
                _raw[_startAddress + 7] &= 0b1100_1111;
                _raw[_startAddress + 7] |= (byte)(y << 4);
            }}

        public CeaVicNativePair VIC_Native
        {
            get
            {
                // A new short video descriptor view over byte +6 is made on every get and set, so
                // nothing is cached between calls.
                CeaShortVideoDescriptor svd = new CeaShortVideoDescriptor(ref _raw, _startAddress + 6);
                return svd.Vic_Native;
            }
            set
            {
                CeaShortVideoDescriptor svd = new CeaShortVideoDescriptor(ref _raw, _startAddress + 6);
                svd.Vic_Native = value;
            }
        }

        //YCC Quantization Range
        public YCCQuantizationRange YQ {
            get { return (YCCQuantizationRange)((_raw[_startAddress + 7] & 0b1100_0000)>> 6); }
            set {
                byte y = (byte)value;
                _raw[_startAddress + 7] &= 0b0011_1111;
                _raw[_startAddress + 7] |= (byte)(y << 6);
            }
        }

        //Pixel Repetition factor
        public PixelRepetitionFactor PR {
            get { return (PixelRepetitionFactor)(_raw[_startAddress + 7] & 0b0000_1111) ; }
            set
            {
                byte y = (byte)value;
                _raw[_startAddress + 7] &= 0b1111_0000;
                _raw[_startAddress + 7] |= y;
            }
        }

        //End of Top Bar
        public UInt16 ETB {
            // The low byte is at +8. For example, 0xE0 and 0x01 give 480. The other three bars use
            // the same layout at +10, +12 and +14.
            get { return (UInt16)((_raw[_startAddress + 9] << 8) + _raw[_startAddress + 8]); }
            set
            {
                _raw[_startAddress + 8] = (byte)(value & 0xff);
                _raw[_startAddress + 9] = (byte)((value >> 8) & 0xff);
            }
        }

        //Start of Bottom Bar
        public UInt16 SBB {
            get { return (UInt16)((_raw[_startAddress + 11] << 8) + _raw[_startAddress + 10]); }
            set
            {
                _raw[_startAddress + 10] = (byte)(value & 0xff);
                _raw[_startAddress + 11] = (byte)((value >> 8) & 0xff);
            }
        }

        //End of left bar
        public UInt16 ELB { 
            get { return (UInt16) ((_raw[_startAddress + 13] << 8) + _raw[_startAddress + 12]); }
            set
            {
                _raw[_startAddress + 12] = (byte)(value & 0xff);
                _raw[_startAddress + 13] = (byte)((value >> 8) & 0xff);
            }

        }

        //Start of Right Bar
        public UInt16 SRB
        {
            get { return (UInt16)((_raw[_startAddress + 15] << 8) + _raw[_startAddress + 14]); }
            set
            {
                _raw[_startAddress + 14] = (byte)(value & 0xff);
                _raw[_startAddress + 15] = (byte)((value >> 8) & 0xff);
            }
        }

        //Additional Colorimetry Extension
        public AdditionColoritmetryExtension ACE {
            // Shifting right by 4 drops the lower nibble, so 0x35 gives 3. The setter keeps the
            // lower nibble and replaces only the upper one.
            get { return (AdditionColoritmetryExtension)(((_raw[_startAddress + 16] >> 4)) & 0xff); } 
            set
            {
                byte y = (byte)value;
                _raw[_startAddress + 16] &= 0b0000_1111;
                _raw[_startAddress + 16] |= (byte)(y << 4);
            }
        }

    }
}
