/*
 * Wraps one display descriptor in the EDID buffer and decides from its header bytes whether it is
 * in use and which kind of payload it carries. The tag byte at offset 3 is normalised by EDID
 * version. The payload property then builds a matching typed view over the same buffer and
 * address, so edits made through that view write straight into this descriptor.
 */
using System;

namespace FENVAVEL.Edid
{
  [Serializable]
  public class EdidDisplayDescriptor : EdidDescriptorBase
  {
    public EdidDisplayDescriptor(ref byte[] buffer, int address, EdidVersionRevision version = EdidVersionRevision.Version_1_3)
      : base(ref buffer, address, version)
    {
    }
    /* byte 3 - datatag */
    public EdidDDDataTags DataTagType
    {
      get
      {
        // Version 1.3 treats tags 0x11–0xF9 as one unused range, and 1.4 or later uses 0x11–0xF6.
        // Tags in the range collapse to Unused11, and any other version returns the raw byte cast
        // to the enum.
        byte b = _raw[_startAddress + 3];
        if (_edidVersion == EdidVersionRevision.Version_1_3)
        {
          if (b >= 0x11 && b <= 0xF9)
            return EdidDDDataTags.Unused11;
          else
            return (EdidDDDataTags)b;
        }
        else if (_edidVersion >= EdidVersionRevision.Version_1_4)
        {
          if (b >= 0x11 && b <= 0xF6)
            return EdidDDDataTags.Unused11;
          else
            return (EdidDDDataTags)b;
        }
        else
          return (EdidDDDataTags)b;
      }
      set
      {
        // Only exact versions 1.4 and 1.3 write; for any other version the tag byte stays
        // unchanged. A tag inside the unused range is stored as 0x11.
        if (_edidVersion == EdidVersionRevision.Version_1_4)
          _raw[_startAddress + 3] = ((byte)value >= 0x11 && (byte)value <= 0xF6) ? (byte)0x11 : (byte)value;
        if (_edidVersion == EdidVersionRevision.Version_1_3)
          _raw[_startAddress + 3] = ((byte)value >= 0x11 && (byte)value <= 0xF9) ? (byte)0x11 : (byte)value;
      }
    }

    public bool IsSupported
    {
      // True only when bytes 0–2 of the descriptor are all zero.
      get { return (_raw[_startAddress] == 0x00 && _raw[_startAddress + 1] == 0x00 && _raw[_startAddress + 2] == 0x00) ? true : false; }
      set
      {
        // Setting true zeroes all three header bytes. Setting false writes 0x01 into byte 0 only,
        // which is enough to make the getter false.
        if (value == true)
        {
          _raw[_startAddress] = 0x00;
          _raw[_startAddress + 1] = 0x00;
          _raw[_startAddress + 2] = 0x00;
        }
        else
          _raw[_startAddress] = 0x01;
      }
    }

    public EdidDisplayDescriptorData DisplayDiscriptor
    {
      // Each check rereads DataTagType. Tags 0x00–0x0F go to the customized descriptor. A tag
      // matching no case falls back to EdidDDUnused, which is built with version 1.3 instead of
      // this instance's version.
      get
      {
        if (DataTagType == EdidDDDataTags.ColorManagement)
          return new EdidDDColorManagement(ref _raw, _startAddress, _edidVersion);
        if (DataTagType == EdidDDDataTags.ColorPoint)
          return new EdidDDColorPoint(ref _raw, _startAddress, _edidVersion);
        if ((byte)DataTagType >= 0x00 && (byte)DataTagType <= 0x0F)
          return new EdidDDCustomizedDescriptor(ref _raw, _startAddress, _edidVersion);
        if (DataTagType == EdidDDDataTags.CVTTimingCodes)
          return new EdidDDCvtCodeDescriptor(ref _raw, _startAddress, _edidVersion);
        if (DataTagType == EdidDDDataTags.DataString)
          return new EdidDDDataString(ref _raw, _startAddress, _edidVersion);
        if (DataTagType == EdidDDDataTags.DummyDescriptor)
          return new EdidDDDummyDescriptor(ref _raw, _startAddress, _edidVersion);
        if (DataTagType == EdidDDDataTags.EstablishedTimingIII)
          return new EdidDDEstablishedTimingIIIDescriptor(ref _raw, _startAddress, _edidVersion);
        if (DataTagType == EdidDDDataTags.ProductName)
          return new EdidDDProductName(ref _raw, _startAddress, _edidVersion);
        if (DataTagType == EdidDDDataTags.RangeLimits)
          return new EdidDDRangeLimits(ref _raw, _startAddress, _edidVersion);
        if (DataTagType == EdidDDDataTags.SerialNumber)
          return new EdidDDProductSerialNumber(ref _raw, _startAddress, _edidVersion);
        if (DataTagType == EdidDDDataTags.StandardTimings)
          return new EdidDDStandardTimingIdentifier(ref _raw, _startAddress, _edidVersion);

        return new EdidDDUnused(ref _raw, _startAddress, EdidVersionRevision.Version_1_3);
      }
    }
  }
}
