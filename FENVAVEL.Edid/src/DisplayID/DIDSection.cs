/*
 * Wraps one DisplayID section inside a shared byte buffer and reads and writes its header, data
 * blocks and checksum in place. A section has four header bytes (version and revision nibbles,
 * payload size, product type, extension count), then SectionSize payload bytes, then one checksum
 * byte at EndAddress. Parse walks the payload block by block and stores a typed wrapper for each
 * recognized tag in a public field, so those fields mean something only after Parse has run. The
 * 4K queries check the detailed type I, short type IV and CEA blocks in that order, and every
 * method that edits bytes recomputes the checksum afterward.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDSection : IDIDSection
    {
        /// <summary>
        /// Used as the base in generateChecksum: 256 minus the wrapped byte sum gives the checksum.
        /// </summary>
        public const int MaxBytesInSection = 256;
        /// <summary>
        /// Length budget for AddDBDetailedTimingTypeI and FillSectionWithZero; FillSectionWithZero
        /// stops before offset 127, so the last of these 128 bytes is never cleared.
        /// </summary>
        public const int FixedLengthOfSection = 128;
        private int _startAddress;
        /// <summary>
        /// This is the caller's array, not a copy, so every property reads and writes the shared
        /// bytes directly at offsets from _startAddress.
        /// </summary>
        private byte[] _raw;
        /// <summary>
        /// Counts the recognized data blocks found by the latest Parse; it is reset to zero before
        /// each walk.
        /// </summary>
        private int _numActiveBlocks;

        // Blocks within a DisplayID Section

        public DIDDBProductIdent ProductIdDB;        // one time
        public DIDDBDisplayParam DisplayParamDB;     // one time
        public DIDDBColorCharacteristics ColorCharactDB; // one time 
        /// <summary>
        /// Each field holds the wrapper for the last block with that tag that Parse saw, so a later
        /// block with the same tag replaces an earlier one; Parse sets all of them to null first.
        /// </summary>
        public DIDDBDetailedTimingTypeI DetailedTimingTypeIDB; // multi
        public DIDDBDetailedTimingTypeII DetailedTimingTypeIIDB;
        public DIDDBShortTimingTypeIII ShortTimingTypeIIIDB; // multi
        public DIDDBShortTimingTypeIV ShortTimingTypeIVDB; // multi
        public DIDDBVesaStandardTiming VesaStandardTimingDB;
        public DIDDBCeaStandardTiming CeaStanardTimingDB; // multi
        public DIDDBRangeLimits VideTimingRangeLimitsDB;
        public DIDDBProductSerialNum ProductSerialNumDB;
        public DIDDBGeneralASCIIString GeneralASCIIStringDB;
        public DIDDBDisplayDevice DisplayDeviceDB;
        public DIDDBInterfacePowerSequencing InterfacePowerSequencingDB;
        public DIDDBDisplayInterface DisplayInterfaceDB; // multi
        public DIDDBStereoDisplayInterface StereoDisplayInterfaceDB;
        public DIDDBVendorSpecific VendorSpecificDB; // multi
        public DIDDBTransferCharacteristics TransferCharacteristicsDB;

        /// <summary>
        /// Stores the buffer and offset without reading or checking them; call Parse before using
        /// the block fields.
        /// </summary>
        public DIDSection(ref byte[] buffer, int address)
        {
            _raw = buffer;
            _startAddress = address;
        }

        public byte Version
        {
            // Version is the high nibble of header byte 0 and Revision is the low nibble, so 0x12
            // reads as version 1, revision 2.
            get => (byte)((_raw[_startAddress] >> 4) & 0x0F);
            set
            {
                // The old high nibble is cleared first so the OR cannot mix old and new bits; the
                // cast to byte drops any bits of value above the low four.
                _raw[_startAddress] &= 0x0F;
                _raw[_startAddress] |= (byte)(value << 4);
            }
        }
        public byte Revision
        {
            get => (byte)(_raw[_startAddress] & 0x0F);
            set
            {
                // Keeps the version nibble and stores only the low four bits of value.
                _raw[_startAddress] &= 0xF0;
                _raw[_startAddress] |= (byte)(value & 0x0F);
            }
        }

        public byte SectionSize
        {
            // Counts payload bytes only; the four header bytes and the checksum byte are excluded,
            // which is why other offsets add 4.
            get => (_raw[_startAddress + 1]);
            set => _raw[_startAddress + 1] = value;
        }

        public virtual DisplayProductTypeId DisplayProductType
        {
            get => (DisplayProductTypeId)_raw[_startAddress + 2];
            set => _raw[_startAddress + 2] = (byte)value;
        }

        public virtual byte ExtensionCount
        {
            get => (_raw[_startAddress + 3]);
            set => _raw[_startAddress + 3] = value;
        }

        public byte Checksum
        {
            // The checksum byte comes right after the payload, so its position moves with
            // SectionSize, and SectionSize must be set before Checksum is written. With the
            // section at offset 1 and SectionSize 121, it sits at offset 126.
            get => _raw[_startAddress + SectionSize + 4];
            set => _raw[_startAddress + SectionSize + 4] = value;
        }

        public bool IsValidate
        {
            // EndAddress is checked against the buffer length first so that reading Checksum stays
            // inside the array; the stored byte is then compared with a fresh sum over the header
            // and payload.
            get => EndAddress < _raw.Length && (generateChecksum(_raw, _startAddress, _startAddress + SectionSize + 4) == Checksum);
        }

        public int StartAddress { get => _startAddress; set => _startAddress = value; }
        public int EndAddress { get => _startAddress + SectionSize + 4; }

        public bool HasTrue4K
        {
            get
            {
                // True when any of the three timing blocks reports it; a block that Parse did not
                // find is null and is skipped.
                if (DetailedTimingTypeIDB != null && DetailedTimingTypeIDB.HasTrue4K)
                {
                    return true;
                }

                if (ShortTimingTypeIVDB != null && ShortTimingTypeIVDB.HasTrue4K)
                {
                    return true;
                }

                if (CeaStanardTimingDB != null && CeaStanardTimingDB.HasTrue4K)
                {
                    return true;
                }
                return false;
            }

            set
            {
                // Setting overwrites 127 bytes from the section start with bytes copied from index
                // 129 of one of two sample arrays, chosen by value. The checksum is then
                // recomputed with whatever SectionSize those bytes carry. The block fields are not
                // refreshed, so Parse must run again to see the new content.
                if (value)
                {
                    Array.Copy(EdidSample.Edid_4K_DID_LargeRL, 129, _raw, _startAddress, 127);
                    UpdateChecksum();
                }
                else
                {
                    Array.Copy(EdidSample.Edid_HD_DID_LargeRL, 129, _raw, _startAddress, 127);
                    UpdateChecksum();
                }

            }

        }
        List<float> _frameRatesOfTrue4K;
        public List<float> FrameRatesOfTrue4K
        {
            get
            {
                // Built on the first read from the same three blocks; later reads return that same
                // list without rescanning the buffer.
                if (_frameRatesOfTrue4K == null)
                {
                    _frameRatesOfTrue4K = new List<float>();

                    if (DetailedTimingTypeIDB != null && DetailedTimingTypeIDB.HasTrue4K)
                    {
                        _frameRatesOfTrue4K.AddRange(DetailedTimingTypeIDB.FrameRatesOfTrue4K);
                    }

                    if (ShortTimingTypeIVDB != null && ShortTimingTypeIVDB.HasTrue4K)
                    {
                        _frameRatesOfTrue4K.AddRange(ShortTimingTypeIVDB.FrameRatesOfTrue4K);
                    }

                    if (CeaStanardTimingDB != null && CeaStanardTimingDB.HasTrue4K)
                    {
                        _frameRatesOfTrue4K.AddRange(CeaStanardTimingDB.FrameRatesOfTrue4K);
                    }
                }

                return _frameRatesOfTrue4K;
            }
        }

        public VideoDetailedTiming PreferredVideoDetailedTiming
        {
            get
            {
                if (DetailedTimingTypeIDB != null && DetailedTimingTypeIDB.HasTrue4K)
                {
                    return DetailedTimingTypeIDB.PreferredDetailedTimingOfTrue4K;
                }

                return null;
            }
        }

        public bool Parse()
        {
            // Clears every block field so that a failed or shorter walk leaves no wrapper from an
            // earlier parse.
            ProductIdDB = null; DisplayParamDB = null; ColorCharactDB = null;
            DetailedTimingTypeIDB = null; DetailedTimingTypeIIDB = null; ShortTimingTypeIIIDB = null;
            ShortTimingTypeIVDB = null; VesaStandardTimingDB = null; CeaStanardTimingDB = null;
            VideTimingRangeLimitsDB = null; ProductSerialNumDB = null; GeneralASCIIStringDB = null;
            DisplayDeviceDB = null; InterfacePowerSequencingDB = null; DisplayInterfaceDB = null;
            StereoDisplayInterfaceDB = null; VendorSpecificDB = null; TransferCharacteristicsDB = null;

            // Rejects an empty section, a negative start, or a checksum position outside the
            // buffer before any block is read.
            if (SectionSize == 0 || _startAddress < 0 || EndAddress >= _raw.Length)
            {
                return false;
            }

            _numActiveBlocks = 0;
            byte checkSum;
            int address = _startAddress + 4;
            // Walks from the first payload byte up to the checksum position. Each pass reads a
            // 3-byte block header (tag, a second byte, payload length) and then moves past the
            // header and payload.
            while (address < _startAddress + 4 + SectionSize)
            {
                // Each data block (header and payload) has to lie within the section
                if (address + 3 > EndAddress || address + 3 + _raw[address + 2] > EndAddress)
                {
                    return false;
                }

                // Extract the data block tags
                var tag = (DIDDataBlockTag)_raw[address];
                // Each recognized tag creates a typed wrapper over the same buffer and adds to the
                // count; the address then advances by the payload length the wrapper reports plus
                // 3 header bytes. For example, a block at offset 5 with a 12-byte payload moves
                // the walk to offset 20.
                switch (tag)
                {
                    case DIDDataBlockTag.CEAStandardTiming:          // 9.7.1.4 
                        CeaStanardTimingDB = new DIDDBCeaStandardTiming(ref _raw, address);
                        _numActiveBlocks++;
                        address += (CeaStanardTimingDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.ColorCharacteristics:       // 9.2.9
                        ColorCharactDB = new DIDDBColorCharacteristics(ref _raw, address);
                        _numActiveBlocks++;
                        address += (ColorCharactDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.DetailedTimingI:            // 9.7.1.1
                        DetailedTimingTypeIDB = new DIDDBDetailedTimingTypeI(ref _raw, address);
                        _numActiveBlocks++;
                        address += (DetailedTimingTypeIDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.DetailedTimingII:           // 9.7.1.2
                        DetailedTimingTypeIIDB = new DIDDBDetailedTimingTypeII(ref _raw, address);
                        _numActiveBlocks++;
                        address += (DetailedTimingTypeIIDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.DisplayDevice:              // 9.2.15
                        DisplayDeviceDB = new DIDDBDisplayDevice(ref _raw, address);
                        _numActiveBlocks++;
                        address += (DisplayDeviceDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.DisplayInterface:           // 9.5.1
                        DisplayInterfaceDB = new DIDDBDisplayInterface(ref _raw, address);
                        _numActiveBlocks++;
                        address += (DisplayInterfaceDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.DisplayParameters:          // 9.2.2
                        DisplayParamDB = new DIDDBDisplayParam(ref _raw, address);
                        _numActiveBlocks++;
                        address += (DisplayParamDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.GeneralASCIIString:         // 9.8.1
                        GeneralASCIIStringDB = new DIDDBGeneralASCIIString(ref _raw, address);
                        _numActiveBlocks++;
                        address += (GeneralASCIIStringDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.InterfacePowerSequencing:   // 9.6.3
                        InterfacePowerSequencingDB = new DIDDBInterfacePowerSequencing(ref _raw, address);
                        _numActiveBlocks++;
                        // As in the other cases, the 3 header bytes are added to the payload.
                        address += (InterfacePowerSequencingDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.ProductId:                  // 9.2.1
                        ProductIdDB = new DIDDBProductIdent(ref _raw, address);
                        _numActiveBlocks++;
                        address += (ProductIdDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.ProductSerialNum:           // 9.2.12
                        ProductSerialNumDB = new DIDDBProductSerialNum(ref _raw, address);
                        _numActiveBlocks++;
                        address += (ProductSerialNumDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.ShortTimingIII:             // 9.7.1.3
                        ShortTimingTypeIIIDB = new DIDDBShortTimingTypeIII(ref _raw, address);
                        _numActiveBlocks++;
                        address += (ShortTimingTypeIIIDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.ShortTimingIV:              // 9.7.1.5
                        ShortTimingTypeIVDB = new DIDDBShortTimingTypeIV(ref _raw, address);
                        _numActiveBlocks++;
                        address += (ShortTimingTypeIVDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.StereoDisplayInterface:     // 9.5.2
                        StereoDisplayInterfaceDB = new DIDDBStereoDisplayInterface(ref _raw, address);
                        _numActiveBlocks++;
                        address += (StereoDisplayInterfaceDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.TransferCharacteristics:    // 9.2.10
                        TransferCharacteristicsDB = new DIDDBTransferCharacteristics(ref _raw, address);
                        _numActiveBlocks++;
                        address += (TransferCharacteristicsDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.VendorSpecific:             // 9.4.1
                        VendorSpecificDB = new DIDDBVendorSpecific(ref _raw, address);
                        _numActiveBlocks++;
                        address += (VendorSpecificDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.VesaStandardTiming:         // 9.7.1.3
                        VesaStandardTimingDB = new DIDDBVesaStandardTiming(ref _raw, address);
                        _numActiveBlocks++;
                        address += (VesaStandardTimingDB.BytesOfPayload + 3);
                        break;
                    case DIDDataBlockTag.VideoTimingRangeLimits:     // 9.2.13
                        VideTimingRangeLimitsDB = new DIDDBRangeLimits(ref _raw, address);
                        _numActiveBlocks++;
                        address += (VideTimingRangeLimitsDB.BytesOfPayload + 3);
                        break;
                    default:
                        var dataBlock = new DIDDataBlock(ref _raw, address); // unidentified Extension data block
                        // An unknown tag is skipped only when its second header byte is 0 and its
                        // payload length is nonzero; any other case ends parsing with false.
                        if (address > (EndAddress - 3) || _raw[address + 1] != 0 || _raw[address + 2] == 0)
                        {
                            return false;
                        }

                        address += (dataBlock.BytesOfPayload + 3);
                        break;
                }
            }

            // After the walk the address normally equals EndAddress, the checksum byte, and the
            // byte stored there is compared with the sum over the header and payload.
            if (address < 0 || address >= _raw.Length)
            {
                return false;
            }

            checkSum = generateChecksum(_raw, _startAddress, _startAddress + SectionSize + 4);
            if (_raw[address] == checkSum)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public IDetailedTimingDescriptor PreferredDetailedTimingWithHighestResolution()
        {
            return DetailedTimingTypeIDB?.PreferredDetailedTimingWithHighestResolution();
        }

        public VideoDetailedTiming VideoDetailedTimingOfTrue4KAt(float frameRate)
        {
            if (DetailedTimingTypeIDB != null && DetailedTimingTypeIDB.HasTrue4K)
            {
                var timing = DetailedTimingTypeIDB.VideoDetailedTimingOfTrue4KAt(frameRate);
                if (timing != null)
                {
                    return timing;
                }
            }

            if (ShortTimingTypeIVDB != null && ShortTimingTypeIVDB.HasTrue4K)
            {
                var timing = ShortTimingTypeIVDB.VideoDetailedTimingOfTrue4KAt(frameRate);
                if (timing != null)
                {
                    return timing;
                }
            }

            if (CeaStanardTimingDB != null && CeaStanardTimingDB.HasTrue4K)
            {
                // The CEA block takes a whole-number rate; adding 0.1 before truncating maps 59.94
                // to 60 and 23.976 to 24.
                var timing = CeaStanardTimingDB.VideoDetailedTimingOfTrue4KAt((int)(frameRate + 0.1f));
                if (timing != null)
                {
                    return timing;
                }
            }

            return null;
        }

        public bool ReplacePreferredDetailedTiming(DIDDetailedTimingDescriptorTypeI preferred)
        {
            if (DetailedTimingTypeIDB != null && DetailedTimingTypeIDB.HasDetailedTimingTypeI)
            {
                var res = DetailedTimingTypeIDB.ReplacePreferredDetailedTiming(preferred);
                UpdateChecksum();
                return res;
            }
            else
            {
                return AddDBDetailedTimingTypeI(preferred);
            }
        }

        public bool AddDBDetailedTimingTypeI(DIDDetailedTimingDescriptorTypeI dt)
        {
            // Appending 20 bytes must still leave room for the checksum and the trailing byte
            // within 128 bytes. SectionSize 102 fits (102 + 4 + 20 = 126), but SectionSize 110
            // gives 134, so the payload is wiped first.
            if (SectionSize + 4 + 20 > FixedLengthOfSection - 1 - 1)   // add 20, leave checksum and '0' trailing byte
            {
                // start a new DID section
                FillSectionWithZero();
            }

            // The new descriptor starts at the current checksum position, right after the existing
            // payload, and the checksum is rewritten after SectionSize grows.
            var dtDesc = new DIDDetailedTimingDescriptorTypeI(ref _raw, _startAddress + SectionSize + 4);
            dtDesc.Clone(dt);

            // The header is rewritten to version 1, revision 2 and
            // DisplayProductTypeId.Repeater_Translator, whatever it held before.
            Version = 1;
            Revision = 2;
            DisplayProductType = DisplayProductTypeId.Repeater_Translator;
            SectionSize += 20;
            UpdateChecksum();
            // Returns whether reparsing the enlarged section succeeds; the reparse also refreshes
            // the block fields.
            return Parse();
        }

        private void FillSectionWithZero()
        {
            // Zeroes offsets 4 through 126 from the section start and leaves the four header bytes
            // and offset 127 as they were.
            for (int index = 4; index < DIDSection.FixedLengthOfSection - 1; index++)
            {
                _raw[index + _startAddress] = 0;
            }

            SectionSize = 0;
        }

        public void UpdateChecksum()
        {
            Checksum = generateChecksum(_raw, _startAddress, _startAddress + SectionSize + 4);
        }

        protected byte generateChecksum(byte[] buffer, int startIndex, int addressOfChecksum)
        {
            // Throws ArgumentException for a null buffer or an end index beyond the buffer length.
            if (buffer == null || addressOfChecksum > buffer.Length)
            {
                throw new ArgumentException("Buffer either null to too small to generate a checksum");
            }

            byte checkSum = 0;
            // Adds the bytes from startIndex up to, but not including, addressOfChecksum, letting
            // the byte sum wrap; 256 minus that sum makes the range plus the checksum add up to 0
            // mod 256. A sum of 0x30 gives 0xD0, and a sum of 0 gives 256, which casts to 0.
            for (int index = startIndex; index < addressOfChecksum; index++)
            {
                checkSum += buffer[index];
            }
            return (byte)(MaxBytesInSection - checkSum);
        }
    }
}
