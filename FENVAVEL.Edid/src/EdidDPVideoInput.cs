/*
 * Maps the video input definition byte onto properties whose meaning depends on bit 7, the
 * digital-interface flag. The analog fields (signal level, setup, sync options, serrations) return
 * null when bit 7 is set, and their setters then do nothing. The digital color depth and interface
 * fields are further gated by the EDID version. All access goes through one byte at startAddress
 * in a buffer shared with the caller, so changing bit 7 changes how every other property reads and
 * whether it can be written.
 */
using System;

namespace FENVAVEL.Edid
{
  /// <summary>
  /// Byte 14h of EDID: Video Input Definition - When Video Input Bit 7 = 0  Analog Video Input
  /// </summary>
  [Serializable]
  public class EdidDPVideoInput
  {
    public const int EDID_STARTADDRESS = 0x14;
    /// <summary>
    /// Holds the caller's array by reference. Writes here are seen by every other view built on the
    /// same buffer, such as the display parameters and feature views.
    /// </summary>
    private byte[] raw;
    private int startAddress;
    private EdidVersionRevision _edidVersion;

    /// <summary>
    /// initiate video input address //20
    /// </summary>
    /// <param name="buffer"></param>
    /// <param name="address"></param>
    public EdidDPVideoInput(ref byte[] buffer, int address = EDID_STARTADDRESS, EdidVersionRevision version = EdidVersionRevision.Version_1_3)
    {
      raw = buffer;
      startAddress = address;
      _edidVersion = version;
    }

    /// <summary>
    /// Write-only. Only the color bit depth and interface standard properties consult it.
    /// </summary>
    public EdidVersionRevision EdidVersion
    {
      set { _edidVersion = value; }
    }

    /// <summary>
    /// Bit 7 - Video signal interface is digital
    /// </summary>
    public bool IsVideoSignalInterfaceDigital
    {
      // Bit 7 gates every other property here. Set it before writing analog or digital fields,
      // because setters for the other interface kind are silently skipped.
      get { return ((raw[startAddress] & 0x80) > 0) ? true : false; }
      set
      {
        if (value == true)
          raw[startAddress] |= 0x80;
        else
          raw[startAddress] &= 0x7F;
      }
    }

    /// <summary>
    /// Bit 6 & 5 - Signal Level Standard
    /// </summary>
    public EdidSignalLevelStandard? SignalLevel
    {
      // The two-bit code sits in bits 6–5. Codes 00, 01 and 10 map to the first three levels, and
      // 11 falls through to Signal700_000. Example: byte 0x40 has bit 6 set and bit 5 clear,
      // giving Signal1_400.
      get
      {
        if (IsVideoSignalInterfaceDigital)
          return null;

        bool bit6 = (raw[startAddress] & 0x40) > 0;
        bool bit5 = (raw[startAddress] & 0x20) > 0;

        if (bit6 == false && bit5 == false)
          return EdidSignalLevelStandard.Signal700_300;
        if (bit6 == false && bit5 == true)
          return EdidSignalLevelStandard.Signal714_286;
        if (bit6 == true && bit5 == false)
          return EdidSignalLevelStandard.Signal1_400;

        return EdidSignalLevelStandard.Signal700_000;
      }
      set
      {
        if (IsVideoSignalInterfaceDigital == false)
        {
          // Any value other than the three matched ones, null included, lands in the final branch
          // and sets both bits.
          bool b6, b5;
          if (value == EdidSignalLevelStandard.Signal700_300)
          {
            b6 = false; b5 = false;
          }
          else if (value == EdidSignalLevelStandard.Signal714_286)
          {
            b6 = false; b5 = true;
          }
          else if (value == EdidSignalLevelStandard.Signal1_400)
          {
            b6 = true; b5 = false;
          }
          else
          {
            b6 = true; b5 = true;
          }

          // Each bit is set or cleared on its own, so the other six bits of the byte stay
          // unchanged.
          if (b6 == true)
            raw[startAddress] |= 0x40;
          else
            raw[startAddress] &= 0xBF;

          if (b5 == true)
            raw[startAddress] |= 0x20;
          else
            raw[startAddress] &= 0xDF;

        }
      }
    }

    /* Bit 4 - Blank-to-black setup or pedestal */
    public bool? IsVideoSetupAsBlankToBlackOrPedestal
    {
      get
      {
        if (IsVideoSignalInterfaceDigital)
          return null;

        return ((raw[startAddress] & 0x10) > 0) ? true : false;
      }
      set
      {
        // A null value matches neither branch and leaves bit 4 as it was. The same holds for the
        // nullable sync setters below.
        if (IsVideoSignalInterfaceDigital == false)
        {
          if (value == true)
            raw[startAddress] |= 0x10;
          else if (value == false)
            raw[startAddress] &= 0xEF;
        }
      }
    }

    /* Bit 3 - Separate Sync H & V signals */
    public bool? IsSeperateSyncHVSignalSupported
    {
      get
      {
        if (IsVideoSignalInterfaceDigital)
          return null;

        return ((raw[startAddress] & 0x08) > 0) ? true : false;
      }
      set
      {
        if (IsVideoSignalInterfaceDigital == false)
        {
          if (value == true)
            raw[startAddress] |= 0x08;
          else if (value == false)
            raw[startAddress] &= 0xF7;

        }
      }
    }

    /* Bit 2 - Composite Sync (on horizontal) */
    public bool? IsCompositeSyncOnHorizonalSupported
    {
      get
      {
        if (IsVideoSignalInterfaceDigital)
          return null;

        return ((raw[startAddress] & 0x04) > 0) ? true : false;
      }
      set
      {
        if (IsVideoSignalInterfaceDigital == false)
        {
          if (value == true)
            raw[startAddress] |= 0x04;
          else if (value == false)
            raw[startAddress] &= 0xFB;
        }
      }
    }

    /* Bit 1 - Composite Sync signal on Green video */
    public bool? IsCompositeSyncSignalOnGreenVideoSupported
    {
      get
      {
        if (IsVideoSignalInterfaceDigital)
          return null;

        return ((raw[startAddress] & 0x02) > 0) ? true : false;
      }
      set
      {
        if (IsVideoSignalInterfaceDigital == false)
        {
          if (value == true)
            raw[startAddress] |= 0x02;
          else if (value == false)
            raw[startAddress] &= 0xFD;

        }
      }
    }

    /* Bit 0 - Serrations on the Vsync pulse */
    public bool? IsSerrationInVSyncSupported
    {
      get
      {
        if (IsVideoSignalInterfaceDigital)
          return null;

        return ((raw[startAddress] & 0x01) > 0) ? true : false;
      }
      set
      {
        if (IsVideoSignalInterfaceDigital == false)
        {
          if (value == true)
            raw[startAddress] |= 0x01;
          else if (value == false)
            raw[startAddress] &= 0xFE;

        }
      }
    }

    /// <summary>
    /// Color Bit Depth - Bits 6 through 4
    /// </summary>
    public ColorBitDepth SupportedColorBitDepth
    {
      get
      {
        // Bits 6–4 hold the depth code only for digital input. The getter reports undefined for
        // analog input or for exactly version 1.3, while the setter requires 1.4 or later.
        // Example: byte 0xA5 read as 1.4 gives (0xA5 & 0x70) >> 4 = 2.
        if ((IsVideoSignalInterfaceDigital == false) || _edidVersion == EdidVersionRevision.Version_1_3)
          return ColorBitDepth.CBD_Undefined;
        else
          return (ColorBitDepth)((byte)((raw[startAddress] & 0x70) >> 4));
      }
      set
      {
        if (IsVideoSignalInterfaceDigital && _edidVersion >= EdidVersionRevision.Version_1_4)
        {
          // 0x8F keeps bit 7 and bits 3–0, clearing the depth field before the new code is ORed
          // in. The code is not masked, so it must fit in three bits.
          raw[startAddress] &= 0x8F;
          raw[startAddress] |= (byte)((byte)value << 4);
        }
      }
    }

    /// <summary>
    /// There is a two-field arrangement for 00000001 to provide future flexibility regarding support for aspect select extensions and basic DVI support 
    /// </summary>
    public DigitalVideoInterfaceStandard SupportedDigitalVideoInterfaceStandard
    {
      get
      {
        // From version 1.4 the low nibble is an interface code, and any value at or above
        // DVIS_Reserved is reported as DVIS_Reserved. Before 1.4 any nonzero nibble reads as
        // DVIS_DVI and zero as undefined, whatever bit 7 says; for example 0x81 under 1.3 gives
        // DVIS_DVI.
        if (_edidVersion >= EdidVersionRevision.Version_1_4)
          if (IsVideoSignalInterfaceDigital == false)
            return DigitalVideoInterfaceStandard.DVIS_Undefined;
          else
          {
            byte bit3To0 = (byte)(raw[startAddress] & 0x0F);
            return (bit3To0 < (byte)DigitalVideoInterfaceStandard.DVIS_Reserved) ? (DigitalVideoInterfaceStandard)bit3To0 : DigitalVideoInterfaceStandard.DVIS_Reserved;
          }
        else

          return ((byte)(raw[startAddress] & 0x0F)) != 0x00 ? DigitalVideoInterfaceStandard.DVIS_DVI : DigitalVideoInterfaceStandard.DVIS_Undefined;
      }

      set
      {
        // Writes only when bit 7 is set and ignores the version. 0xF0 keeps the upper nibble, and
        // the enum value is ORed in unmasked, so it must fit in four bits.
        if (IsVideoSignalInterfaceDigital)
        {
          raw[startAddress] &= 0xF0;
          raw[startAddress] |= (byte)value;
        }
      }
    }

  }
}
