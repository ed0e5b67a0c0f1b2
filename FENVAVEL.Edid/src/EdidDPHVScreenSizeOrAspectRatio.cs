using System;

namespace FENVAVEL.Edid
{
  /// <summary>
  /// Bytes 21 and 22 hold the width and height in centimeters; in 1.4 a zero in one of them turns
  /// the other into an aspect ratio.
  /// </summary>
  [Serializable]
  public class EdidDPHVScreenSizeOrAspectRatio
  {
    public const int EDID_STARTADDRESS = 21;
    private byte[] _raw;
    private int _startAddress;
    private EdidVersionRevision _edidVersion;

    public EdidDPHVScreenSizeOrAspectRatio(ref byte[] buffer, int address = EDID_STARTADDRESS, EdidVersionRevision version = EdidVersionRevision.Version_1_3)
    {
      _raw = buffer;
      _startAddress = address;
      _edidVersion = version;
    }

    public EdidVersionRevision EdidVersion
    {
      set { _edidVersion = value; }
    }

    /// <summary>
    /// default maximum horizontal image size, in centimeters (for example, 30 cm/ 70 cm for an LCD panel)
    /// </summary>
    public int MaxHorizontalSizeInCM
    {
      get { return _raw[_startAddress]; }
      // The cast keeps only the low 8 bits, so values above 255 wrap around.
      set { _raw[_startAddress] = (byte)value; }
    }

    /// <summary>
    /// default maximum vertical image size, in centimeters (for example, 30 cm/ 70 cm for an LCD panel)
    /// </summary>
    public int MaxVerticalSizeInCM
    {
      get { return _raw[_startAddress + 1]; }
      set { _raw[_startAddress + 1] = (byte)value; }
    }

    public bool IsAspectRatioAvailable
    {
      // Returns true only for 1.4, and only when one of the two sizes is zero.
      get { return ((MaxVerticalSizeInCM == 0 || MaxHorizontalSizeInCM == 0) && _edidVersion == EdidVersionRevision.Version_1_4); }//if one of this components is undefined edid version 1  sizes in cm to aspect ration
    }

    public float? AspectRatioPortrait
    {
      get
      {
        if (_edidVersion < EdidVersionRevision.Version_1_4)
          return null;

        // A width of zero means byte 22 is a portrait ratio, equal to 100 / (byte + 99); for
        // example 0x4F gives 100/178, about 0.56. In any other case the result is 0.
        return (_raw[_startAddress] == 0x00) ? ((100.0f / (_raw[_startAddress + 1] + 99f))) : 0.0f;
      }
      set
      {
        if (value >= 0.28f && value <= 0.99f && _edidVersion >= EdidVersionRevision.Version_1_4)
        {
          _raw[_startAddress] = 0x00;
          // The inverse of the getter, truncated; for example 0.5625 gives 100/0.5625 - 99, which
          // is 78.8, stored as 78.
          _raw[_startAddress + 1] = (byte)(100 / value.GetValueOrDefault() - 99);
        }
      }
    }

    public float? AspectRatioLandscape
    {
      get
      {
        if (_edidVersion < EdidVersionRevision.Version_1_4)
          return null;

        // A height of zero means byte 21 is a landscape ratio, equal to (byte + 99) / 100; for
        // example 79 gives 1.78.
        return (_raw[_startAddress + 1] == 0x00) ? ((_raw[_startAddress] + 99f) / 100.0f) : 0.0f;
      }
      set
      {
        if (value >= 1.0 && value <= 3.54 && _edidVersion >= EdidVersionRevision.Version_1_4)
        {
          // Subtracting 98.9999 instead of 99 moves the result up a little so truncation does not
          // drop a value such as 1.78 by one; for example 1.78 gives 79.
          _raw[_startAddress] = (byte)(value.GetValueOrDefault() * 100 - 98.9999f);
          _raw[_startAddress + 1] = 0x00;
        }
      }
    }
  }
}
