/*
 * Reads and writes colorimetry flags straight in a byte array shared with whoever built the block,
 * so every setter changes that buffer in place. The base classes handle the header byte. This
 * class uses byte +2 for eight one-bit flags and bit 7 of byte +3 for one more. Setting
 * IsColorimetryDataBlock writes a header that passes IsValidate.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class CeaColorimetryDataBlock : CeaExtendedDataBlock
    {
        public CeaColorimetryDataBlock(ref byte[] buffer, int address) : base(ref buffer, address)
        {

        }

        public override bool IsValidate
        {
            get  {
                // A size of 3 counts only the bytes after the header, so a valid block spans start
                // address through +3, which covers every byte the flag properties touch.
                return IsColorimetryDataBlock && DataSizeInBytes == 3;
            }
        }

        public bool IsColorimetryDataBlock
        {
            get {
                return TagCode == CeaDBTagCode.UseExtendedTag && ExtendedTagCode == CeaExtendedTagCode.Colorimetry;

            }
            set {
                // Assigning false changes nothing and does not clear the tag. TagCode and
                // DataSizeInBytes share the header byte, but each masks only its own bits.
                if (value)
                {
                    TagCode = CeaDBTagCode.UseExtendedTag;
                    ExtendedTagCode = CeaExtendedTagCode.Colorimetry;
                    DataSizeInBytes = 3;
                }
            }
        }

        public bool IsXvYCC601
        {
            get  {
               // Each flag is a single bit of byte +2, from bit 0 here to bit 7 in Bt2020RGB, and
               // the getter tests that bit alone.
               return (_raw[_startAddress + 2] & 0x01) > 0;                
            }
            set  {  
                // Setting ORs in the mask and clearing ANDs with its complement, so the other
                // seven flags keep their values.
                if (value)
                    _raw[_startAddress + 2] |= 0x01;
                else
                    _raw[_startAddress + 2] &= 0xfe;
            }
        }

        public bool IsXvYCC709
        {
            get {
                return (_raw[_startAddress + 2] & 0x02) > 0;
            }
            set {
                if (value)
                    _raw[_startAddress + 2] |= 0x02;
                else
                    _raw[_startAddress + 2] &= 0xfd;
            }
        }

        public bool IsSYCC601
        {
            get {
                return (_raw[_startAddress + 2] & 0x04) > 0;
            }
            set {
                // For example, byte 0x05 cleared through 0xfb becomes 0x01, dropping only this
                // flag.
                if (value)
                    _raw[_startAddress + 2] |= 0x04;
                else
                    _raw[_startAddress + 2] &= 0xfb;
            }
        }

        public bool IsAdobeYCC601
        {
            get {
                return (_raw[_startAddress + 2] & 0x08) > 0;
            }
            set
            {
                if (value)
                    _raw[_startAddress + 2] |= 0x08;
                else
                    _raw[_startAddress + 2] &= 0xf7;
            }
        }

        public bool IsAdobeRGB
        {
            get {
                return (_raw[_startAddress + 2] & 0x10) > 0;
            }
            set {
                if (value)
                    _raw[_startAddress + 2] |= 0x10;
                else
                    _raw[_startAddress + 2] &= 0xef;
            }
        }

        public bool Bt2020cYCC
        {
            get {
                return (_raw[_startAddress + 2] & 0x20) > 0;
            }
            set {
                if (value)
                    _raw[_startAddress + 2] |= 0x20;
                else
                    _raw[_startAddress + 2] &= 0xdf;
            }
        }

        public bool Bt2020YCC
        {
            get {
                return (_raw[_startAddress + 2] & 0x40) > 0;
            }
            set
            {
                if (value)
                    _raw[_startAddress + 2] |= 0x40;
                else
                    _raw[_startAddress + 2] &= 0xbf;
            }
        }

        public bool Bt2020RGB
        {
            get  {
                return (_raw[_startAddress + 2] & 0x80) > 0;
            }
            set {
                if (value)
                    _raw[_startAddress + 2] |= 0x80;
                else
                    _raw[_startAddress + 2] &= 0x7f;
            }
        }

        public bool DCI_P3
        {
            get {
                // Only bit 7 of byte +3 is read or written, and its lower seven bits are left
                // untouched. The array must reach start address +3, or the index throws.
                return (_raw[_startAddress + 3] & 0x80) > 0;
            }
            set {
                if (value)
                    _raw[_startAddress + 3] |= 0x80;
                else
                    _raw[_startAddress + 3] &= 0x7f;

            }
        }
    }
}
