/*
 * Wraps a data block header inside a caller's byte array, keeping the array reference and a start
 * offset rather than a copy, so writes change the shared buffer. The header byte packs a tag in
 * bits 5 to 7 and a length in bits 0 to 4.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class CeaDataBlock : ICeaDataBlock
    {
        protected int _startAddress;
        protected byte[] _raw;

        public CeaDataBlock(ref byte[] buffer, int address)
        {
            _startAddress = address;
            _raw = buffer;
        }

        public CeaDBTagCode TagCode
        {
            get {
                // For example, header 0x63 gives tag 3 here and size 3 in DataSizeInBytes.
                return (CeaDBTagCode)(_raw[_startAddress] >> 5);
            }
            set {
                // Zero and Reserved1 are dropped silently, and other tags keep the five length
                // bits.
                if (value == 0 || value == CeaDBTagCode.Reserved1)
                    return;
                byte d = (byte)(((byte)value) << 5);
                _raw[_startAddress] &= 0x1f;
                _raw[_startAddress] |= d;

            }
        }


        public int StartAddress
        {
            get {
                return _startAddress;
            }
        }

        public int BlockLength
        {
            get {
                // Adds one byte for the header itself.
                return DataSizeInBytes + 1;
            }
        }

        public byte DataSizeInBytes
        {
            get {
                return (byte)(_raw[_startAddress] & 0x1f);
            }
            set {
                if (value > 31)
                    throw new ArgumentOutOfRangeException("CEA Data block length out of range");
                _raw[_startAddress] &= 0xe0;
                _raw[_startAddress] |= value;
            }
        }

        public virtual bool IsValidate { get => true; }
    }
}
