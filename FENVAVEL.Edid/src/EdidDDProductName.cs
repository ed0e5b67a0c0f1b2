/*
 * Gets and sets the product name text of a display descriptor, starting at byte 5, through the
 * inherited string helpers.
 */
using System;

namespace FENVAVEL.Edid
{
  [Serializable]
  public class EdidDDProductName : EdidDisplayDescriptorData
  {
    public EdidDDProductName(ref Byte[] buffer, Int32 address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version) { }

    public String ProductName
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
