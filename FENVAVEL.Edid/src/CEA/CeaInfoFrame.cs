/*
 * Provides the common InfoFrame header over a shared byte array: type at the start offset, version
 * at +1 and payload length at +2. Derived frame types read their payload from +3 onward. Every
 * setter writes straight into the array.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    public class CeaInfoFrame
    {
        protected byte[] _raw;
        protected int _startAddress;

        public CeaInfoFrame(ref byte[] buffer, int address)
        {   
            _raw = buffer;
            _startAddress = address;
        }

        public CeaInfoFrameType InfoFrameType {
            get { return (CeaInfoFrameType)_raw[_startAddress]; }
            set { _raw[_startAddress] = (byte)value; }
        }

        public CeaInfoFrameVersion Version {
            get { return (CeaInfoFrameVersion)_raw[_startAddress + 1]; }
            set { _raw[_startAddress + 1] = (byte)value; }
        }

        public byte Length
        {
            get { return _raw[_startAddress + 2]; }
            set { _raw[_startAddress + 2] = value; }
        }
    }
}
