/*
 * Represents a CVT timing code descriptor: a header with the tag at offset 3 and the version at
 * offset 5, followed by four EdidDDCvt3ByteCodes views. The views start at offsets 6, 9, 12 and 15
 * and are all built from the same buffer as this descriptor. Their order is the priority order
 * given by the field names.
 */
using System;

namespace FENVAVEL.Edid
{
  /// <summary>
  /// look details in VESA DMT 1.0 Appendix A
  /// </summary>
  [Serializable]
  public class EdidDDCvtCodeDescriptor : EdidDisplayDescriptorData
  {
    public EdidDDCvt3ByteCodes Cvt3ByteCodeWith1stPriority;
    public EdidDDCvt3ByteCodes Cvt3ByteCodeWith2ndPriority;
    public EdidDDCvt3ByteCodes Cvt3ByteCodeWith3rdPriority;
    public EdidDDCvt3ByteCodes Cvt3ByteCodeWith4thPriority;

    public EdidDDCvtCodeDescriptor(ref Byte[] buffer, Int32 address, EdidVersionRevision version = EdidVersionRevision.Version_1_4) : base(ref buffer, address, version)
    {
      // Each code view is built as EDID 1.4 whatever version this descriptor was given.
      Cvt3ByteCodeWith1stPriority = new EdidDDCvt3ByteCodes(ref buffer, _startAddress + 6, EdidVersionRevision.Version_1_4);
      Cvt3ByteCodeWith2ndPriority = new EdidDDCvt3ByteCodes(ref buffer, _startAddress + 9, EdidVersionRevision.Version_1_4);
      Cvt3ByteCodeWith3rdPriority = new EdidDDCvt3ByteCodes(ref buffer, _startAddress + 12, EdidVersionRevision.Version_1_4);
      Cvt3ByteCodeWith4thPriority = new EdidDDCvt3ByteCodes(ref buffer, _startAddress + 15, EdidVersionRevision.Version_1_4);
    }

    public Boolean IsSupported
    {
      get
      {
        if (_raw[_startAddress + 3] == (Byte)EdidDDDataTags.CVTTimingCodes && _edidVersion >= EdidVersionRevision.Version_1_4)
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
        // On a version older than 1.4, enabling marks the descriptor unused instead. Enabling
        // writes header bytes 0 to 5 and sets version 0x01 through the private setter, the only
        // place that writes it.
        if (value && _edidVersion >= EdidVersionRevision.Version_1_4)
        {
          _raw[_startAddress + 0] = 0x00;
          _raw[_startAddress + 1] = 0x00;
          _raw[_startAddress + 2] = 0x00;
          _raw[_startAddress + 3] = (Byte)EdidDDDataTags.CVTTimingCodes;
          _raw[_startAddress + 4] = 0x00;
          VersionNum = 0x01;
        }
        else
        {
          _raw[_startAddress + 3] = (Byte)EdidDDDataTags.Unused11;
        }
      }
    }

    public Byte VersionNum
    {
      get
      {
        return _raw[_startAddress + 5];
      }
      private set
      {
        _raw[_startAddress + 5] = value;
      }
    }
  }
}
