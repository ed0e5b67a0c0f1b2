/*
 * Handles a dynamic range and mastering InfoFrame. The EOTF is in the low two bits of +3, the
 * descriptor ID is at +4 and the descriptor body starts at +5. Setting StaticMetadataDescID also
 * creates the matching typed descriptor view over the same array.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class CeaInfoFrameDynmicRangeMastering : CeaInfoFrame
    {
        /// <summary>
        /// Stays null until StaticMetadataDescID is set to SMDType1. Reading the ID does not create
        /// it.
        /// </summary>
        public CeaDRMIFStaticMetadataDescriptorType1 StaticMetadataDescriptor1;

        public CeaInfoFrameDynmicRangeMastering(ref byte[] buffer, int address) : base(ref buffer, address)
        {}

        public bool IsDynamicRangeMasteringInfoFrame {
            get { return InfoFrameType == CeaInfoFrameType.DynamicRangeAndMastering && Version == CeaInfoFrameVersion.Version1; }
            // Writes the type and version whatever value is assigned, including false.
            set {
                InfoFrameType = CeaInfoFrameType.DynamicRangeAndMastering;
                Version = CeaInfoFrameVersion.Version1;
            }
        }

        public EOTF Eotf
        {
            get { return (EOTF)(_raw[_startAddress + 3] & 0b0000_0011); }
            set
            {
                // Clears bits 1 to 0 and ORs in the value, so the value must fit in two bits.
                _raw[_startAddress + 3] &= 0b1111_1100;
                _raw[_startAddress + 3] |= (byte) value;
            }
        }

        public StaticMetadataDescriptorType StaticMetadataDescID { 
            // The getter returns the whole byte, while the setter clears and replaces only its low
            // two bits.
            get { return (StaticMetadataDescriptorType)_raw[_startAddress + 4]; } 
            set
            {
                _raw[_startAddress + 4] &= 0b1111_1100;
                _raw[_startAddress + 4] |= (byte)value;

                CreateStaticMetadataDescriptor(value);
            }
        }

        private void CreateStaticMetadataDescriptor(StaticMetadataDescriptorType smdType)
        {
            if (smdType == StaticMetadataDescriptorType.SMDType1)
                StaticMetadataDescriptor1 = new CeaDRMIFStaticMetadataDescriptorType1(ref _raw, _startAddress + 5);
        }

    }

}
