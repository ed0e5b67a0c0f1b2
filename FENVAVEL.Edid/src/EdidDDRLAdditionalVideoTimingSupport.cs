/*
 * Base for views over the timing-support bytes of a range-limits descriptor; it keeps the shared
 * buffer reference, its start offset and the EDID version.
 */
using System;

namespace FENVAVEL.Edid
{
  [Serializable]
  public class EdidDDRLAdditionalVideoTimingSupport
  {
    protected Byte[] _raw;
    protected Int32 _startAddress;
    protected EdidVersionRevision _edidVersion = EdidVersionRevision.Version_1_3;

    public EdidDDRLAdditionalVideoTimingSupport(ref Byte[] buffer, Int32 address, EdidVersionRevision version = EdidVersionRevision.Version_1_3)
    {
      _raw = buffer;
      _startAddress = address;
      _edidVersion = version;
    }

    public EdidVersionRevision EdidVersion
    {
      set
      {
        _edidVersion = value;
      }
    }

    protected void DefaultVTSupport()
    {
      // Writes fixed bytes at offsets 1 through 7 from the start.
      _raw[_startAddress + 1] = 0x0A;  // 1 byte

      for (Int32 i = 2; i < 8; i++)
      {
        _raw[_startAddress + i] = 0x20; // 6 byte
      }
    }
  }
}
