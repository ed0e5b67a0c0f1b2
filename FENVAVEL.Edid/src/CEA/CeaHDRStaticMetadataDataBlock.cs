/*
 * Encodes an HDR static metadata data block. The byte at +2 holds one flag bit per supported
 * transfer function, +3 holds the supported descriptor types, and +4, +5 and +6 hold optional
 * luminance codes whose presence depends on DataSizeInBytes. Luminance getters return 0 when the
 * block is too short to hold their byte. Their setters write the code and grow the size only when
 * needed. The minimum luminance is derived from the maximum, so the maximum must be set first.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class CeaHDRStaticMetadataDataBlock : CeaExtendedDataBlock
    {
        public CeaHDRStaticMetadataDataBlock(ref byte[] buffer, int address) : base(ref buffer, address)
        {}


        public bool IsHDRStaticMetaBlock
        {
            get { return TagCode == CeaDBTagCode.UseExtendedTag && ExtendedTagCode == CeaExtendedTagCode.HDRStaticMetadata; }
            set { 
                if(value)
                {
                    TagCode = CeaDBTagCode.UseExtendedTag;
                    ExtendedTagCode = CeaExtendedTagCode.HDRStaticMetadata;
                    // A size of 3 covers the extended tag and the two flag bytes.
                    this.DataSizeInBytes = 3;
                }
            }
        }

        public override bool IsValidate
        {
            get { return IsHDRStaticMetaBlock && DataSizeInBytes > (2); }
        }

        /// <summary>
        /// The four transfer function flags are bits 0 to 3 of byte +2. Each setter sets or clears
        /// only its own bit.
        /// </summary>
        public bool IsETSDRLumRangeSupported {
            get { return (_raw[_startAddress + 2] & 0b0000_0001) > 0 ; }
            set {
                if (value)
                    _raw[_startAddress + 2] |= 0b0000_0001;
                else
                    _raw[_startAddress + 2] &= 0b1111_1110;
            }
        }

        public bool IsETHDRLumRangeSupported
        {
            get { return (_raw[_startAddress + 2] & 0b0000_0010) > 0; }
            set
            {
                if (value)
                    _raw[_startAddress + 2] |= 0b0000_0010;
                else
                    _raw[_startAddress + 2] &= 0b1111_1101;
            }
        }

        public bool IsETSmpte2084Supported
        {
            get { return (_raw[_startAddress + 2] & 0b0000_0100) > 0; }
            set
            {
                if (value)
                    _raw[_startAddress + 2] |= 0b0000_0100;
                else
                    _raw[_startAddress + 2] &= 0b1111_1011;
            }
        }

        public bool IsETITU_R_BT_2100Supported
        {
            get { return (_raw[_startAddress + 2] & 0b0000_1000) > 0; }
            set
            {
                if (value)
                    _raw[_startAddress + 2] |= 0b0000_1000;
                else
                    _raw[_startAddress + 2] &= 0b1111_0111;
            }
        }

        public bool IsStaticMetadataType1Supported { 
            get { return (_raw[_startAddress + 3] & 0b0000_0001) > 0; }
            set {
                if (value)
                    _raw[_startAddress + 3] |= 0b0000_0001;
                else
                    _raw[_startAddress + 3] &= 0b1111_1110;
            }
        }

        public double DesiredContentMaxLum { 
            get {
                if (DataSizeInBytes <= 3)
                    return 0;

                // Decodes as 50 × 2^(code / 32). For example, code 96 gives 50 × 8 = 400.
                return 50 * Math.Pow(2, (double)_raw[_startAddress+4] / 32);
            } 
            set {
                // Values of 50 or less are ignored, because the logarithm would be zero or
                // negative. For example, 400 gives 32 × log2(8) = 96, while 1000 gives 138.3,
                // which truncates to 138 and reads back as about 994.
                if(value > 50)
                {
                    _raw[_startAddress + 4] = (byte)(32 * Math.Log(value/50, 2));
                    // The size only ever grows, so setting this never hides a later byte that is
                    // already present.
                    if(DataSizeInBytes < 4)
                        DataSizeInBytes = 4;
                }
            }}

        public double DesiredContentMaxFrameAvgLum { 
            get {
                if (DataSizeInBytes <= 4)
                    return 0;

                return 50 * Math.Pow(2, (double)_raw[_startAddress + 5] / 32);
            }
            set {
                if (value > 50)
                {
                    _raw[_startAddress + 5] = (byte)(32 * Math.Log(value / 50, 2));
                    if(DataSizeInBytes < 5)
                        DataSizeInBytes = 5;
                }
            }
        }

        public double DesiredContentMinLum
        {
            get {
                if (DataSizeInBytes <= 5)
                    return 0;

                // Computed as max × (code / 255)² / 100. For example, with a max of 400, code 255
                // gives 4 and code 0 gives 0.
                return DesiredContentMaxLum * Math.Pow((double)_raw[_startAddress + 6] / 255, 2) / 100; 

            }
            set {
                // Written only when the value is positive, a max is already stored and the value
                // is below 1% of the max; otherwise the call does nothing. For example, max 400
                // and value 1 give 255 × √0.25 = 127.5, stored as 127.
                if (value > 0 && DesiredContentMaxLum > 0 && ((value / DesiredContentMaxLum) < 0.01))
                {
                    _raw[_startAddress + 6] = (byte)(255 * Math.Sqrt(100 * value / DesiredContentMaxLum));
                    if(DataSizeInBytes < 6)
                        DataSizeInBytes = 6;
                }
            }
        }
    }
}
