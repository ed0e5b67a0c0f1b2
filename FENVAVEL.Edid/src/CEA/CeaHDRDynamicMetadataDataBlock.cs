/*
 * Reads and writes an HDR dynamic metadata data block. After the extended-tag header, the block
 * holds variable-length entries, each starting with its own length byte followed by a 16-bit
 * little-endian type code. The list getter walks the entries by adding each length byte to its
 * position. The setter marks the block type, resets the size and appends one entry per recognised
 * type, growing DataSizeInBytes as it goes.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class CeaHDRDynamicMetadataDataBlock : CeaExtendedDataBlock
    {

        public CeaHDRDynamicMetadataDataBlock(ref byte[] buffer, int address) : base(ref buffer, address)
        {
        }

        public bool IsHDRDynamicMetaBlock
        {
            // Both the general tag and the extended tag must match.
            get { return TagCode == CeaDBTagCode.UseExtendedTag && ExtendedTagCode == CeaExtendedTagCode.HDRDynamicMetadata; }
            set {
                // Assigning false changes nothing in the array.
                if (value)
                {
                    TagCode = CeaDBTagCode.UseExtendedTag;
                    ExtendedTagCode = CeaExtendedTagCode.HDRDynamicMetadata;
                }
            }
        }

        public override bool IsValidate
        {
            get { return IsHDRDynamicMetaBlock && DataSizeInBytes > 0; }
        }

        public List<HDRDynMetadataType> SupportedHDRDynMetadataType
        {
            get
            {
                List<HDRDynMetadataType> dynMetadataTypes = new List<HDRDynMetadataType>();
                // DataSizeInBytes includes the extended tag byte, so one is subtracted. The
                // entries themselves begin at start + 2.
                int blockLength = DataSizeInBytes - 1;
                int index = _startAddress + 2;

                while(index < (_startAddress + 2 + blockLength))
                { 
                    // Besides rejecting malformed data, this guard stops a length of 0 or 1 from
                    // making the walk stall or land inside the same entry.
                    if(_raw[index] < 2)
                        throw new Exception("HDR Dynamic range metadata type wrong.");

                    // The low byte is at index + 1 and the high byte at index + 2. For example,
                    // the entry 04 01 00 00 gives type code 1.
                    HDRDynMetadataType metadataType = (HDRDynMetadataType)((_raw[index + 2] << 8) + _raw[index + 1]); 
                    dynMetadataTypes.Add(metadataType);

                    // Jumps to the next entry using this entry's own length byte.
                    index += _raw[index];
                }

                return dynMetadataTypes;
            }
            set {

                IsHDRDynamicMetaBlock = true;
                // A size of 1 counts the extended tag byte alone, before any entry is added.
                DataSizeInBytes = 1;
                int index = (_startAddress + 2);
                foreach (var dmdata in value)
                {
                    // Type1, Type4 and SEI message entries take 4 bytes with a trailing zero,
                    // while color remapping takes 3. Any other value writes nothing. For example,
                    // Type1 followed by ColorRemapping gives a size of 1 + 4 + 3 = 8.
                    switch(dmdata)
                    {
                        case HDRDynMetadataType.HDR_DM_Normative_Type1:
                            _raw[index] = 4;
                            _raw[index + 1] = (byte)((ushort)dmdata & 0xff);
                            _raw[index + 2] = (byte)(((ushort)dmdata >> 8) & 0xff);
                            _raw[index + 3] = 0;
                            index += 4;
                            DataSizeInBytes += 4;
                            break;
                        case HDRDynMetadataType.HDR_DM_Normative_Type4:
                            _raw[index] = 4;
                            _raw[index + 1] = (byte)((ushort)dmdata & 0xff);
                            _raw[index + 2] = (byte)(((ushort)dmdata >> 8) & 0xff);
                            _raw[index + 3] = 0;
                            index += 4;
                            DataSizeInBytes += 4;
                            break;
                        case HDRDynMetadataType.HDR_DM_SEI_ColorRemapping:
                            _raw[index] = 3;
                            _raw[index + 1] = (byte)((ushort)dmdata & 0xff);
                            _raw[index + 2] = (byte)(((ushort)dmdata >> 8) & 0xff);
                            index += 3;
                            DataSizeInBytes += 3;
                            break;
                        case HDRDynMetadataType.HDR_DM_SEI_Message:
                            _raw[index] = 4;
                            _raw[index + 1] = (byte)((ushort)dmdata & 0xff);
                            _raw[index + 2] = (byte)(((ushort)dmdata >> 8) & 0xff);
                            _raw[index + 3] = 0;
                            index += 4;
                            DataSizeInBytes += 4;
                            break;
                    }
                }

            }
        }

    }
}
