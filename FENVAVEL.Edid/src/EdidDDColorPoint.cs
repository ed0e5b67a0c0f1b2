/*
 * Maps a color point descriptor, which holds two white points each with an index, x and y
 * chromaticity and gamma, onto the shared EDID buffer. Each chromaticity code is split over two
 * bytes: its upper eight bits sit in their own byte. Its lowest two bits share a byte with the
 * partner coordinate: offset 6 for the first point and offset 11 for the second. getValue and
 * setValue join and split this layout. Gamma is one byte holding gamma times 100 minus 100.
 */
using System;

namespace FENVAVEL.Edid
{
  /// <summary>
  /// Describes additional white point chromaticity coordinates and the display's gamma values.
  /// Up to two color point data blocks are held in this descriptor.
  /// </summary>
  [Serializable]
  public class EdidDDColorPoint : EdidDisplayDescriptorData
  {
    public EdidDDColorPoint(ref Byte[] buffer, Int32 address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version) { }

    public Boolean IsSupported
    {
      get
      {
        // EDID 1.3 or later is required in addition to the tag.
        if (_raw[_startAddress + 3] == (Byte)EdidDDDataTags.ColorPoint && _edidVersion >= EdidVersionRevision.Version_1_3)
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
        // Enabling writes header bytes 0 to 3 and byte 15 whatever the version; the other bytes
        // are kept.
        if (value)
        {
          _raw[_startAddress] = 0x00;
          _raw[_startAddress + 1] = 0x00;
          _raw[_startAddress + 2] = 0x00;
          _raw[_startAddress + 3] = (Byte)EdidDDDataTags.ColorPoint;
          _raw[_startAddress + 15] = 0x0A;
        }
        else
        {
          _raw[_startAddress + 3] = (Byte)EdidDDDataTags.Unused11;
        }
      }
    }

    public Int32 White1_Index
    {
      get
      {
        return _raw[_startAddress + 5];
      }
      set
      {
        _raw[_startAddress + 5] = (Byte)value;
      }
    }

    public Single White1_X
    {
      get
      {
        // X uses bits 3-2 of the shared byte at offset 6 and Y uses bits 1-0 of that same byte, so
        // each write must leave the other pair untouched.
        return (getValue(7, 6, 2));
      }
      set
      {
        setValue(value, 7, 6, 2);
      }
    }

    public Single White1_Y
    {
      get
      {
        return (getValue(8, 6, 0));
      }
      set
      {
        setValue(value, 8, 6, 0);
      }
    }

    public Single Gamma1
    {
      get
      {
        // Example: a stored 120 reads back as (120 + 100) / 100 = 2.2, and one byte spans gamma
        // 1.00 to 3.55.
        return ((Single)(_raw[_startAddress + 9] + 100) / 100);
      }
      set
      {
        _raw[_startAddress + 9] = (Byte)(value * 100 - 100);
      }
    }

    public Int32 White2_Index
    {
      get
      {
        return _raw[_startAddress + 10];
      }
      set
      {
        _raw[_startAddress + 10] = (Byte)value;
      }
    }

    public Single White2_X
    {
      get
      {
        return (getValue(12, 11, 2));
      }
      set
      {
        setValue(value, 12, 11, 2);
      }
    }

    public Single White2_Y
    {
      get
      {
        return (getValue(13, 11, 0));
      }
      set
      {
        setValue(value, 13, 11, 0);
      }
    }

    public Single Gamma2
    {
      get
      {
        return ((Single)(_raw[_startAddress + 14] + 100) / 100);
      }
      set
      {
        _raw[_startAddress + 14] = (Byte)(value * 100 - 100);
      }
    }

    protected void setValue(Single source, Int32 highByteOffset, Int32 lowByteOffset, Int32 lowByteBitOffset)
    {
      // Both the source and a slightly raised copy are encoded and decoded back, and the code
      // whose decoded value lies nearer the source is kept.
      UInt16 convertedValue = EdidChromaticity.Convert(source);
      UInt16 convertedValue_a = EdidChromaticity.Convert(source + 0.0005F);  // small change for 5 digit part
      Single convertedValueAsFloat = EdidChromaticity.Convert(convertedValue);
      Single convertedValue_aAsFloat = EdidChromaticity.Convert(convertedValue_a);

      if (Math.Abs(convertedValueAsFloat - source) > Math.Abs(convertedValue_aAsFloat - source))
        convertedValue = convertedValue_a;

      // set low bite
      Byte lowByteMask = (Byte)(0x03 << lowByteBitOffset);      // clear bits
      // Example with lowByteBitOffset 2 and code 0x2A5: mask 0x0C clears bits 3-2, and 0x2A5 &
      // 0x03 = 1 becomes 0x04. The high byte gets 0x2A5 >> 2 = 0xA9. Only bits 9-0 of the code are
      // kept.
      _raw[_startAddress + lowByteOffset] &= (Byte)(~lowByteMask);
      _raw[_startAddress + lowByteOffset] |= (Byte)((convertedValue & 0x03) << lowByteBitOffset);
      // set high byte
      _raw[_startAddress + highByteOffset] = (Byte)(convertedValue >> 2);
    }

    protected Single getValue(Int32 highByteOffset, Int32 lowByteOffset, Int32 lowByteBitOffset)
    {
      Byte highByte = _raw[_startAddress + highByteOffset];
      Byte lowByte = _raw[_startAddress + lowByteOffset];
      // Rebuilds the split code by shifting the high byte left by two and adding the two bits
      // found at lowByteBitOffset. For example, 0xA9 and bits 01 give 0x2A5, which is then
      // converted back to a float.
      return (EdidChromaticity.Convert((UInt16)(0X0000 | (highByte << 2) | ((lowByte >> lowByteBitOffset) & 0x03))));
    }
  }
}
