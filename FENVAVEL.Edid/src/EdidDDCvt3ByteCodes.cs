/*
 * Decodes and encodes one 3-byte CVT timing code in place, with offsets 0 to 2 counted from the
 * code's own start in the shared buffer. Byte 0 and the high nibble of byte 1 form a 12-bit line
 * count, and bits 3-2 of byte 1 hold the aspect ratio. In byte 2, bits 6-5 hold the preferred
 * vertical rate and bits 4-0 the supported rate and blanking styles. AddressableHRsolution derives
 * a width from the line count and aspect ratio, so it tracks whatever those two fields hold.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Edid
{
  /// <summary>
  /// look details in VESA DMT 1.0 Appendix A
  /// </summary>
  [Serializable]
  public class EdidDDCvt3ByteCodes : EdidDisplayDescriptorData
  {
    public EdidDDCvt3ByteCodes(ref Byte[] buffer, Int32 address, EdidVersionRevision version = EdidVersionRevision.Version_1_4) : base(ref buffer, address, version) { }

    public UInt16 AddressableLinesPerField
    {
      get
      {
        // The 12-bit field stores lines / 2 - 1. Example: byte 0 = 0x1B with high nibble 2 gives
        // 0x21B = 539, so (539 + 1) * 2 = 1080 lines.
        return (UInt16)((((_raw[_startAddress + 1] & 0xF0) << 4) + _raw[_startAddress + 0] + 1) * 2);
      }
      set
      {
        // An odd count loses its last line, so 1081 encodes like 1080. Zero gives -1, whose low 12
        // bits are all ones, so it reads back as 8192.
        Int32 lines = value / 2 - 1;

        _raw[_startAddress + 0] = (Byte)(lines & 0xFF);
        // The high nibble is cleared before the new bits are ORed in.
        _raw[_startAddress + 1] &= 0x0F;
        // Bits 11-8 of the count move to bits 7-4 of byte 1. The low nibble, which holds the
        // aspect ratio bits, is kept.
        _raw[_startAddress + 1] |= (Byte)((lines & 0x0F00) >> 4);
      }
    }

    public EdidAspectRatio AspectRatio
    {
      get
      {
        // Codes 00, 01 and 10 give 4:3, 16:9 and 16:10, and code 11 decodes as 15:9.
        Int32 type = (_raw[_startAddress + 1] & 0x0C) >> 2;
        if (type == 0x00)
        {
          return EdidAspectRatio.AR_4x3;
        }
        else if (type == 0x01)
        {
          return EdidAspectRatio.AR_16x9;
        }
        else if (type == 0x02)
        {
          return EdidAspectRatio.AR_16x10;
        }
        else
        {
          return EdidAspectRatio.AR_15x9;
        }
      }
      set
      {
        // AR_4x3 (0x00) is default, since this don't need to change
        Byte arBit = 0x00;
        // Any value other than 16:9, 16:10 or 15:9, including 5:4, is encoded as 00 and reads back
        // as 4:3.
        if (value == EdidAspectRatio.AR_16x9)
        {
          arBit = 0x04;
        }
        else if (value == EdidAspectRatio.AR_16x10)
        {
          arBit = 0x08;
        }
        else if (value == EdidAspectRatio.AR_15x9)
        {
          arBit = 0x0C;
        }

        // 0xF3 = 1111 0011
        _raw[_startAddress + 1] &= 0xF3;
        _raw[_startAddress + 1] |= arBit;
      }
    }

    public Int32 AddressableHRsolution
    {
      get
      {
        // Rounds the width down to a multiple of 8. Example: 1080 lines at 16:9 give 1080 *
        // 1.77778 = 1920.0024, and 1920.0024 / 8 floored is 240, so the width is 1920.
        return (Int32)(8 * Math.Floor(AddressableLinesPerField * AspectRatioToFloat(AspectRatio) / 8.0F));
      }
    }

    private Single AspectRatioToFloat(EdidAspectRatio ar)
    {
      if (ar == EdidAspectRatio.AR_15x9)
      {
        return 1.66667F;
      }
      else if (ar == EdidAspectRatio.AR_16x10)
      {
        return 1.6F;
      }
      else if (ar == EdidAspectRatio.AR_16x9)
      {
        return 1.77778F;
      }
      else if (ar == EdidAspectRatio.AR_4x3)
      {
        return 1.33334F;
      }
      else if (ar == EdidAspectRatio.AR_5x4)
      {
        return 1.25F;
      }
      // An unmatched ratio yields 0, which makes the derived width 0.
      return 0.0F;
    }

    public EdidVerticalRates PreferredVerticalRate
    {
      get
      {
        // Bits 6-5 of byte 2 decode as 00 for 50 Hz, 01 for 60 Hz, 10 for 75 Hz and 11 for 85 Hz.
        Int32 type = (_raw[_startAddress + 2] & 0x60) >> 5;
        if (type == 0x00)
        {
          return EdidVerticalRates.VR_50Hz;
        }
        else if (type == 0x01)
        {
          return EdidVerticalRates.VR_60Hz;
        }
        else if (type == 0x02)
        {
          return EdidVerticalRates.VR_75Hz;
        }
        else
        {
          return EdidVerticalRates.VR_85Hz;
        }
      }
      set
      {
        // default is reduce blank timing 50Hz, don't need to change
        Byte vrBit = 0x00;
        // Any value other than 60, 75 or 85 Hz is encoded as 00, which reads back as 50 Hz.
        if (value == EdidVerticalRates.VR_60Hz)
        {
          vrBit = 0x20;
        }
        else if (value == EdidVerticalRates.VR_75Hz)
        {
          vrBit = 0x40;
        }
        else if (value == EdidVerticalRates.VR_85Hz)
        {
          vrBit = 0x60;
        }

        // 0x9F = 1001 1111
        _raw[_startAddress + 2] &= 0x9F;
        _raw[_startAddress + 2] |= vrBit;
      }
    }

    public List<VerticalRateAndBlankingStyle> SupportedVRateAndBlankingStyles
    {
      get
      {
        List<VerticalRateAndBlankingStyle> lsData = new List<VerticalRateAndBlankingStyle>();

        // Each of bits 4 down to 0 adds one style in that order, so the list holds zero to five
        // entries.
        Byte dataOfTheThirdByte = _raw[_startAddress + 2];
        if ((dataOfTheThirdByte & 0x10) == 0x10)
        {
          lsData.Add(VerticalRateAndBlankingStyle.VR_50Hz_ReducedBlanking);
        }

        if ((dataOfTheThirdByte & 0x08) == 0x08)
        {
          lsData.Add(VerticalRateAndBlankingStyle.VR_60Hz_StandardBlanking);
        }

        if ((dataOfTheThirdByte & 0x04) == 0x04)
        {
          lsData.Add(VerticalRateAndBlankingStyle.VR_75Hz_StandardBlanking);
        }

        if ((dataOfTheThirdByte & 0x02) == 0x02)
        {
          lsData.Add(VerticalRateAndBlankingStyle.VR_85Hz_StandardBlanking);
        }

        if ((dataOfTheThirdByte & 0x01) == 0x01)
        {
          lsData.Add(VerticalRateAndBlankingStyle.VR_60Hz_ReducedBlanking);
        }

        return lsData;
      }
      set
      {
        // Only the preferred-rate bits 6-5 are kept, so bit 7 and the five style bits are cleared
        // before the new list is ORed in. An empty list leaves no style set, and duplicates have
        // no extra effect.
        _raw[_startAddress + 2] &= 0x60;

        foreach (VerticalRateAndBlankingStyle eVRBS in value)
        {
          if (eVRBS == VerticalRateAndBlankingStyle.VR_50Hz_ReducedBlanking)
          {
            _raw[_startAddress + 2] |= 0x10;
          }
          else if (eVRBS == VerticalRateAndBlankingStyle.VR_60Hz_StandardBlanking)
          {
            _raw[_startAddress + 2] |= 0x08;
          }
          else if (eVRBS == VerticalRateAndBlankingStyle.VR_75Hz_StandardBlanking)
          {
            _raw[_startAddress + 2] |= 0x04;
          }
          else if (eVRBS == VerticalRateAndBlankingStyle.VR_85Hz_StandardBlanking)
          {
            _raw[_startAddress + 2] |= 0x02;
          }
          else
          {
            // Any style not matched above sets bit 0, not only 60 Hz reduced blanking.
            _raw[_startAddress + 2] |= 0x01;
          }
        }
      }
    }
  }
}
