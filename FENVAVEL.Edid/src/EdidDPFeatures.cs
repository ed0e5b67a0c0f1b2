/*
 * Exposes the feature-support byte of a base EDID block as typed properties that read and write
 * bits directly in a shared byte array. Each property masks one bit or a two-bit field at
 * _startAddress, so changes land in the caller's buffer at once. The meaning of bits 4–3 depends
 * on two things: the digital-interface bit, read from byte 20 of the same buffer, and the stored
 * EDID version. Depending on these, the field reads as a color type or as a color encoding format.
 */
using System;

namespace FENVAVEL.Edid
{
  [Serializable]
  public class EdidDPFeatures
  {
    public const int EDID_STARTADDRESS = 24;
    /// <summary>
    /// Holds the caller's array by reference, not a copy, so every setter here mutates that array
    /// in place.
    /// </summary>
    private byte[] _raw;
    private int _startAddress;
    private EdidVersionRevision _edidVersion;

    public EdidDPFeatures(ref byte[] buffer, int address = EDID_STARTADDRESS, EdidVersionRevision version = EdidVersionRevision.Version_1_3)
    {
      _raw = buffer;
      _startAddress = address;
      _edidVersion = version;
    }

    /// <summary>
    /// Write-only. It changes how the color-field and continuous-frequency properties gate their
    /// access, and it does not touch the buffer.
    /// </summary>
    public EdidVersionRevision EdidVersion
    {
      set { _edidVersion = value; }
    }

    public bool IsStandbySupported
    {
      get { return ((_raw[_startAddress] & 0x80) > 0) ? true : false; }
      set
      {
        if (value == true)
          _raw[_startAddress] |= 0x80;
        else
          _raw[_startAddress] &= 0x7F;
      }
    }

    public bool IsSuspendSupported
    {
      get { return ((_raw[_startAddress] & 0x40) > 0) ? true : false; }
      set
      {
        if (value == true)
          _raw[_startAddress] |= 0x40;
        else
          _raw[_startAddress] &= 0xBF;
      }
    }

    public bool IsActiveOffSupported
    {
      get { return ((_raw[_startAddress] & 0x20) > 0) ? true : false; }
      set
      {
        if (value == true)
          _raw[_startAddress] |= 0x20;
        else
          _raw[_startAddress] &= 0xDF;
      }
    }

    /// <summary>
    /// Builds a new view on every access, always at byte 20 of the buffer whatever _startAddress
    /// is, and with the default version. Only its bit 7 is consulted here.
    /// </summary>
    private EdidDPVideoInput DPVideoInput
    {
      get { return new EdidDPVideoInput(ref _raw, EdidDisplayParameters.START_ADDRESS); }
    }

    /// <summary>
    /// Bits 4–3 read as a color type. EDID_STARTADDRESS is 24, i.e. 0x18, so the getter's mask
    /// selects exactly those two bits. Example: feature byte 0x0A gives (0x0A &amp; 0x18) &gt;&gt;
    /// 3 = 1.
    /// </summary>
    public DisplayColorType? DisplayColorTypeSupported
    {
      get
      {
        if (DPVideoInput.IsVideoSignalInterfaceDigital)// undefined
          return null;
        else
          return (DisplayColorType)((_raw[_startAddress] & EDID_STARTADDRESS) >> 3);
      }
      set
      {
        if (DPVideoInput.IsVideoSignalInterfaceDigital == false)// undefined
        {
          // Clears bits 4–3 first so the OR below does not merge with the old value. The value is
          // not masked, so only 0–3 stay within those two bits, and assigning null throws at the
          // nullable cast.
          _raw[_startAddress] &= 0xE7;
          _raw[_startAddress] |= (byte)((byte)value << 3);
        }
      }
    }

    /// <summary>
    /// Uses the same bits 4–3 as DisplayColorTypeSupported, but only for a digital interface and
    /// version 1.4 or later. Otherwise the getter returns null and the setter does nothing.
    /// </summary>
    public ColorEncodingFormat? SupportedColorEncodingFormat
    {
      get
      {
        if (DPVideoInput.IsVideoSignalInterfaceDigital == false || _edidVersion <= EdidVersionRevision.Version_1_3)// if not supported 
          return null;
        else
          return (ColorEncodingFormat)((_raw[_startAddress] & EDID_STARTADDRESS) >> 3);
      }
      set
      {
        if (DPVideoInput.IsVideoSignalInterfaceDigital && _edidVersion >= EdidVersionRevision.Version_1_4)
        {
          _raw[_startAddress] &= 0xE7;
          _raw[_startAddress] |= (byte)((byte)value << 3);
        }
      }
    }

    public bool IssRGBStandardDefaultColorSpace
    {
      get { return ((_raw[_startAddress] & 0x04) > 0) ? true : false; }
      set
      {
        if (value == true)
          _raw[_startAddress] |= 0x04;
        else
          _raw[_startAddress] &= 0xFB;
      }
    }

    public bool IsPreferredTimingModeSpecified
    {
      get { return ((_raw[_startAddress] & 0x02) > 0) ? true : false; }
      set
      {
        if (value == true)
          _raw[_startAddress] |= 0x02;
        else
          _raw[_startAddress] &= 0xFD;
      }
    }

    /// <summary>
    /// The getter reads bit 0 at any version, while the setter only writes for version 1.3 or
    /// later.
    /// </summary>
    public bool IsDisplayContinuousFrequency /*for analog only, default should be set to zero for digital*/
    {
      get { return ((_raw[_startAddress] & 0x01) > 0) ? true : false; }
      set
      {
        if (_edidVersion >= EdidVersionRevision.Version_1_3)
        {
          if (value == true)
            _raw[_startAddress] |= 0x01;
          else
            _raw[_startAddress] &= 0xFE;
        }
      }
    }

  }
}
