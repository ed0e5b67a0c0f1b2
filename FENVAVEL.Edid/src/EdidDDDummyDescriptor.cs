/*
 * Reads and sets the dummy-descriptor tag of one 18-byte display descriptor in the shared EDID
 * buffer, with no EDID version check.
 */
using System;

namespace FENVAVEL.Edid
{
  /// <summary>
  /// The same values must appear in bytes 02-04 and bytes 12-17.
  /// An all-zero digital descriptor is not allowed.
  /// </summary>
  [Serializable]
  public class EdidDDDummyDescriptor : EdidDisplayDescriptorData
  {
    public EdidDDDummyDescriptor(ref Byte[] buffer, Int32 address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version) { }

    public Boolean IsSupported
    {
      get
      {
        // Only the tag byte is tested, not whether the other bytes are zero.
        if (_raw[_startAddress + 3] == (Byte)EdidDDDataTags.DummyDescriptor)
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
        // Enabling zeroes bytes 0 to 17 except the tag at byte 3, while disabling rewrites only
        // the tag and leaves the other bytes as they were.
        if (value)
        {
          _raw[_startAddress + 0] = 0x00;
          _raw[_startAddress + 1] = 0x00;
          _raw[_startAddress + 2] = 0x00;
          _raw[_startAddress + 3] = (Byte)EdidDDDataTags.DummyDescriptor;

          for (Int32 i = 4; i < 18; i++)  // dumy flag
          {
            _raw[_startAddress + i] = 0x00;
          }
        }
        else
        {
          _raw[_startAddress + 3] = (Byte)EdidDDDataTags.Unused11;
        }
      }
    }
  }
}
