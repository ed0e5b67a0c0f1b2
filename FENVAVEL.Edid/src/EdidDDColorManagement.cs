/*
 * Reads and writes a color management descriptor in place inside a shared EDID byte buffer, with
 * every offset counted from the descriptor's start address. IsSupported recognises or stamps the
 * descriptor by its tag byte at offset 3, and only for EDID 1.4 or later. The six coefficient
 * properties map to consecutive little-endian 16-bit pairs at offsets 6 through 17.
 */
using System;

namespace FENVAVEL.Edid
{
  [Serializable]
  public class EdidDDColorManagement : EdidDisplayDescriptorData
  {
    public EdidDDColorManagement(ref Byte[] buffer, Int32 address, EdidVersionRevision version = EdidVersionRevision.Version_1_4) : base(ref buffer, address, version) { }

    public Boolean IsSupported
    {
      get
      {
        // Both the tag and the version must match, so a 1.3 buffer that carries this tag still
        // reports false.
        if (_raw[_startAddress + 3] == (Byte)EdidDDDataTags.ColorManagement && _edidVersion >= EdidVersionRevision.Version_1_4)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
      set
      {
        // Enabling on a version older than 1.4 falls through to the else branch and marks the
        // descriptor unused. Enabling rewrites header bytes 0 to 5 but leaves the coefficient
        // bytes as they were.
        if (value && _edidVersion >= EdidVersionRevision.Version_1_4)
        {
          _raw[_startAddress] = 0x00;
          _raw[_startAddress + 1] = 0x00;
          _raw[_startAddress + 2] = 0x00;
          _raw[_startAddress + 3] = (Byte)EdidDDDataTags.ColorManagement;
          _raw[_startAddress + 4] = 0x00;
          _raw[_startAddress + 5] = 0x03;
        }
        else
        {
          // Disabling changes only the tag byte and keeps every other byte.
          _raw[_startAddress + 3] = (Byte)EdidDDDataTags.Unused11;
        }
      }
    }

    public UInt16 Red_a3
    {
      get
      {
        // The byte at offset 7 is the high byte. For example, 0x34 at offset 6 and 0x12 at offset
        // 7 give 0x1234.
        UInt16 re = (UInt16)(_raw[_startAddress + 7] << 8);
        re = (UInt16)(re + _raw[_startAddress + 6]);
        return re;
      }
      set
      {
        // The low byte goes to the lower offset, matching the getter, and the other five pairs
        // follow the same layout two bytes apart.
        _raw[_startAddress + 6] = (Byte)(value & 0xFF);
        _raw[_startAddress + 7] = (Byte)((value >> 8) & 0xFF);
      }
    }

    public UInt16 Red_a2
    {
      get
      {
        UInt16 re = 0;
        re = (UInt16)(_raw[_startAddress + 9] << 8);
        re = (UInt16)(re + _raw[_startAddress + 8]);

        return re;
      }
      set
      {
        _raw[_startAddress + 8] = (Byte)(value & 0xFF);
        _raw[_startAddress + 9] = (Byte)((value >> 8) & 0xFF);
      }
    }

    public UInt16 Green_a3
    {
      get
      {
        UInt16 re = (UInt16)(_raw[_startAddress + 11] << 8);
        re = (UInt16)(re + _raw[_startAddress + 10]);
        return re;
      }
      set
      {
        _raw[_startAddress + 10] = (Byte)(value & 0xFF);
        _raw[_startAddress + 11] = (Byte)((value >> 8) & 0xFF);
      }
    }

    public UInt16 Green_a2
    {
      get
      {
        UInt16 re = 0;
        re = (UInt16)(_raw[_startAddress + 13] << 8);
        re = (UInt16)(re + _raw[_startAddress + 12]);
        return re;
      }
      set
      {
        _raw[_startAddress + 12] = (Byte)(value & 0xFF);
        _raw[_startAddress + 13] = (Byte)((value >> 8) & 0xFF);
      }
    }

    public UInt16 Blue_a3
    {
      get
      {
        UInt16 re = (UInt16)(_raw[_startAddress + 15] << 8);
        re = (UInt16)(re + _raw[_startAddress + 14]);
        return re;
      }
      set
      {
        _raw[_startAddress + 14] = (Byte)(value & 0xFF);
        _raw[_startAddress + 15] = (Byte)((value >> 8) & 0xFF);
      }
    }

    public UInt16 Blue_a2
    {
      get
      {
        UInt16 re = 0;
        re = (UInt16)(_raw[_startAddress + 17] << 8);
        re = (UInt16)(re + _raw[_startAddress + 16]);
        return re;
      }
      set
      {
        _raw[_startAddress + 16] = (Byte)(value & 0xFF);
        _raw[_startAddress + 17] = (Byte)((value >> 8) & 0xFF);
      }
    }
  }
}
