using System;

namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// DisplayID data block viewed in place: byte 0 is the tag, byte 1 the revision (bits 2:0),
    /// byte 2 the payload length, then the payload.
    /// </summary>
    [Serializable]
    public class DIDDataBlock : IDataBlock
    {
        protected byte[] _raw;
        protected int _startAddress;

        public DIDDataBlock(ref byte[] buffer, int address)
        {
            _raw = buffer;
            _startAddress = address;
        }

        public DIDDataBlockTag DBTag
        {
            get => (DIDDataBlockTag)_raw[_startAddress];
            set => _raw[_startAddress] = (byte)value;
        }

        public byte Revision
        {
            get => (byte)(_raw[_startAddress + 1] & 0x07);
            set
            {
                _raw[_startAddress + 1] &= 0xF8;
                _raw[_startAddress + 1] |= (byte)(value & 0x07);
            }
        }

        public byte BytesOfPayload
        {
            get => _raw[_startAddress + 2];
            set => _raw[_startAddress + 2] = value;
        }

        public int StartAddress
        {
            get => _startAddress;
            set => _startAddress = value;
        }

        /// <summary>
        /// The last byte of the payload.
        /// </summary>
        public int EndAddress => _startAddress + 3 + BytesOfPayload - 1;

        public virtual void Parse()
        {
        }

        public virtual void Create()
        {
        }
    }
}
