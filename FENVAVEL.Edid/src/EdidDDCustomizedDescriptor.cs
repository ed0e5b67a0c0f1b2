using System;

namespace FENVAVEL.Edid
{
  /// <summary>
  /// Not specified by the VESA standard, therefore anything from (00h) to (0Fh) may be acceptable
  /// for use depending upon the manufacturer. Some suggested items manufactures may want to
  /// implement are DPMS descriptors, performance/capability information, warranty information, or
  /// OEM equipment information.
  /// </summary>
  [Serializable]
  public class EdidDDCustomizedDescriptor : EdidDisplayDescriptorData
  {
    public EdidDDCustomizedDescriptor(ref Byte[] buffer, Int32 address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version) { }

    public Boolean IsSupported
    {
      get
      {
        // Tags 0x00 to 0x0F are manufacturer-defined, so any tag in that range counts. The test
        // has no version condition.
        if (_raw[_startAddress + 3] >= 0x00 &&
            _raw[_startAddress + 3] <= 0x0F)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    public Byte ManufacturerSpecifiedDataTagNum
    {
      get
      {
        return _raw[_startAddress + 3];
      }
      set
      {
        _raw[_startAddress + 3] = value;
      }
    }

    public Byte[] ManufacturerSpecifiedData
    {
      get
      {
        // The payload is always the 13 bytes at offsets 5 to 17. The setter needs a source of at
        // least 13 bytes.
        Byte[] re = new byte[13];
        Array.Copy(_raw, _startAddress + 5, re, 0, 13);
        return re;
      }
      set
      {
        Array.Copy(value, 0, _raw, _startAddress + 5, 13);
      }
    }
  }
}
