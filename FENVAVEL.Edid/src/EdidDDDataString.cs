/*
 * Exposes a display descriptor's text field, from byte 5 on, as a string through the inherited
 * readString and writeString helpers.
 */
using System;

namespace FENVAVEL.Edid
{
  [Serializable]
  public class EdidDDDataString : EdidDisplayDescriptorData
  {
    public EdidDDDataString(ref Byte[] buffer, Int32 address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version) { }

    public String DataString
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
