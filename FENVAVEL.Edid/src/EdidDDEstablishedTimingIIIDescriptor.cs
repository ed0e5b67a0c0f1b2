/*
 * Reads and writes an Established Timings III descriptor in the shared buffer: a header and
 * revision byte, then bitmaps in bytes 6 to 11 in which each set bit stands for one
 * EstablishedTimingIII value. Both the getter and the enabling setter require EDID 1.4 or later.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Edid
{
  /// <summary>
  /// Used to provide additional EST-III data beyond that which is provided in the Basic EDID bit map.
  /// </summary>
  [Serializable]
  public class EdidDDEstablishedTimingIIIDescriptor : EdidDisplayDescriptorData
  {
    public EdidDDEstablishedTimingIIIDescriptor(ref Byte[] buffer, Int32 address, EdidVersionRevision version = EdidVersionRevision.Version_1_4) : base(ref buffer, address, version) { }

    public Boolean IsSupported
    {
      get
      {
        if (_edidVersion >= EdidVersionRevision.Version_1_4 && _raw[_startAddress + 3] == (Byte)EdidDDDataTags.EstablishedTimingIII)
          return true;
        else
          return false;
      }
      set
      {
        // Enabling writes bytes 0 to 5, including revision 0x0A. Disabling, or any call on an
        // older version, clears only the tag and the revision byte.
        if (value && _edidVersion >= EdidVersionRevision.Version_1_4)
        {
          _raw[_startAddress + 0] = 0x00;
          _raw[_startAddress + 1] = 0x00;
          _raw[_startAddress + 2] = 0x00;
          _raw[_startAddress + 3] = (Byte)EdidDDDataTags.EstablishedTimingIII;
          _raw[_startAddress + 4] = 0x00;
          _raw[_startAddress + 5] = 0x0A;
        }
        else
        {
          _raw[_startAddress + 3] = (Byte)EdidDDDataTags.Unused11;
          _raw[_startAddress + 5] = 0x00;
        }
      }
    }

    public Byte ReversionNum
    {
      get
      {
        return _raw[_startAddress + 5];
      }
    }

    public List<EstablishedTimingIII> SupportedEstablishedTimingIII
    {
      get
      {
        List<EstablishedTimingIII> lsData = new List<EstablishedTimingIII>();

        // A zero byte is skipped without testing its bits.
        for (Int32 i = 6; i < 12; i++)
        {
          if (_raw[_startAddress + i] > 0x00)
          {
            Int32 restart = 0;
            if (i == 11)
            {
              restart = 4; // not defined timing in byte 11[4-0]
            }

            for (Int32 j = 7; j >= restart; j--)
            {
              if ((_raw[_startAddress + i] & (1 << j)) > 0x00)
              {
                // Bit j of byte i maps to index 8 * (i - 6) + (7 - j). Example: byte 7 bit 5 gives
                // 56 - 5 - 41 = 10. Byte 11 yields indices 40 to 43 from bits 7-4.
                Int32 index = 8 * i - j - 41;
                lsData.Add((EstablishedTimingIII)index);
              }
            }
          }
        }

        return lsData;
      }
      set
      {
        for (Int32 i = 6; i < 11; i++)
          _raw[_startAddress + i] = 0x00;
        // Only the high nibble of byte 11 holds timings, so its low nibble is kept.
        _raw[_startAddress + 11] &= 0x0F;

        foreach (EstablishedTimingIII ets in value)
        {
          // Inverse of the getter: index 10 gives byte 1 + 6 = 7 and offset 2, so bit 7 - 2 = 5.
          Int32 byteNum = (Int32)ets / 8;
          Int32 offset = (Int32)ets % 8;
          // Existing timing bits are cleared above, so only the new list is advertised.
          _raw[_startAddress + byteNum + 6] |= (Byte)(1 << (7 - offset));
        }
      }
    }
  }
}
