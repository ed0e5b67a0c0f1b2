/*
 * Gets and sets a display descriptor's serial number text, stored from byte 5 onward, via the
 * inherited readString and writeString helpers.
 */
using System;

namespace FENVAVEL.Edid
{
  [Serializable]
  public class EdidDDProductSerialNumber : EdidDisplayDescriptorData
  {
    public EdidDDProductSerialNumber(ref Byte[] buffer, Int32 address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version) { }

    public String ProductSerialNumber
    {
      get
      {
        return readString(5);
      }
      set
      {
        writeString(value, 5);
      }
    }
  }
}
