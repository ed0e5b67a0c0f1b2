/*
 * Views a display range limits descriptor inside the shared EDID buffer. Byte 3 is the tag and
 * byte 4 the offset flags, bytes 5 to 8 hold the vertical and horizontal rate limits, and byte 9
 * the pixel clock in 10 MHz steps. Byte 10 is the timing support flag, followed by its extra data.
 * Each rate setter chooses between a plain byte and a byte plus offset flag, and the flags count
 * only for EDID 1.4. VideoTimingSupportFlag selects the EdidDDRLAdditionalVideoTimingSupport
 * subclass that AdditionalVideoTimingSupport returns. Under 1.4 the flag also depends on the
 * continuous-frequency flag of the display features at absolute offset 24. MaxPixelClockMHz
 * consults that subclass when CVT is set.
 */
using System;

namespace FENVAVEL.Edid
{
  /// <summary>
  /// Display range limits, defined by a 18-byte display descriptor block.
  /// 
  /// Provides the monitor's vertical and horizontal rate ranges, the maximum pixel clock and the
  /// optional secondary timing support (default GTF, secondary GTF curve or CVT). With Edid 1.4 the
  /// rate offset flags add 255 to the corresponding minimum or maximum rate.
  /// </summary>
  [Serializable]
  public class EdidDDRangeLimits : EdidDisplayDescriptorData
  {
    /// <summary>
    /// Holds 10, used both as the offset of the timing support flag byte and as the 10 MHz step of
    /// the pixel clock byte.
    /// </summary>
    private const int AdditionalVideoTimingSupportOffset = 10;  // offset to _raw
    #region Constructor

    public EdidDDRangeLimits(ref Byte[] buffer, Int32 address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version) { }
    #endregion

    public Boolean IsSupported
    {
      get
      {
        // There is no version check, so any descriptor with the range-limits tag counts.
        if (_raw[_startAddress + 3] == (Byte)EdidDDDataTags.RangeLimits)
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
        // Enabling writes only header bytes 0 to 3, and the limits and flags keep their old
        // values.
        if (value)
        {
          _raw[_startAddress + 0] = 0x00;
          _raw[_startAddress + 1] = 0x00;
          _raw[_startAddress + 2] = 0x00;
          _raw[_startAddress + 3] = (Byte)EdidDDDataTags.RangeLimits;
        }
        else
        {
          _raw[_startAddress + 3] = (Byte)EdidDDDataTags.Unused11;
        }
      }
    }

    public Boolean IsVMinRateOffset
    {
      get
      {
        // The bit is ignored before EDID 1.4 even when set, although the setters below write it
        // under any version.
        if (((_raw[_startAddress + 4] & 0x01) > 0) && (_edidVersion >= EdidVersionRevision.Version_1_4))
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
        if (value)
        {
          _raw[_startAddress + 4] |= 0x01;
        }
        else
        {
          _raw[_startAddress + 4] &= 0xFE;
        }
      }
    }

    public Boolean IsVMaxRateOffset
    {
      get
      {
        if (((_raw[_startAddress + 4] & 0x02) > 0) && (_edidVersion >= EdidVersionRevision.Version_1_4))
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
        if (value)
        {
          _raw[_startAddress + 4] |= 0x02;
        }
        else
        {
          _raw[_startAddress + 4] &= 0xFD;
        }
      }
    }

    public Boolean IsHMinRateOffset
    {
      get
      {
        if (((_raw[_startAddress + 4] & 0x04) > 0) && (_edidVersion >= EdidVersionRevision.Version_1_4))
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
        if (value)
        {
          _raw[_startAddress + 4] |= 0x04;
        }
        else
        {
          _raw[_startAddress + 4] &= 0xFB;
        }
      }
    }

    public Boolean IsHMaxRateOffset
    {
      get
      {
        if (((_raw[_startAddress + 4] & 0x08) > 0) && (_edidVersion >= EdidVersionRevision.Version_1_4))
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
        if (value)
        {
          _raw[_startAddress + 4] |= 0x08;
        }
        else
        {
          _raw[_startAddress + 4] &= 0xF7;
        }
      }
    }

    public Int32 MinVRefreshRateHz
    {
      get
      {
        // When the flag is set, the stored byte is raised by 255.
        if (!IsVMinRateOffset)
          return _raw[_startAddress + 5];
        return (_raw[_startAddress + 5] + 0x0FF);
      }
      set
      {
        // Values above 255 are stored as value - 255 with the offset flag set, but only under 1.4.
        // Example: 300 Hz stores 45 and reads back as 45 + 255 = 300. A value of 255 or less, or
        // any value under 1.3, goes into the plain byte and clears the flag.
        if (value > 0x0FF && _edidVersion >= EdidVersionRevision.Version_1_4)
        {
          IsVMinRateOffset = true;
          _raw[_startAddress + 5] = (Byte)(value - 0x0FF);
        }
        else
        {
          _raw[_startAddress + 5] = (Byte)value;
          IsVMinRateOffset = false;
        }
      }
    }

    public Int32 MaxVRefreshRateHz
    {
      get
      {
        if (!IsVMaxRateOffset)
          return _raw[_startAddress + 6];
        // Uses the same encoding as the minimum, with byte 6 and flag bit 1.
        return (_raw[_startAddress + 6] + 0x0FF);
      }
      set
      {
        if (value > 0x0FF && _edidVersion >= EdidVersionRevision.Version_1_4)
        {
          _raw[_startAddress + 6] = (Byte)(value - 0x0FF);
          IsVMaxRateOffset = true;
        }
        else
        {
          _raw[_startAddress + 6] = (Byte)value;
          IsVMaxRateOffset = false;
        }
      }
    }

    public Int32 MinHRefreshRateKHz
    {
      get
      {
        if (!IsHMinRateOffset)
          return _raw[_startAddress + 7];
        // Uses the same encoding with byte 7 and flag bit 2.
        return (_raw[_startAddress + 7] + 0x0FF);
      }
      set
      {
        if (value > 0x0FF && _edidVersion >= EdidVersionRevision.Version_1_4)
        {
          IsHMinRateOffset = true;
          _raw[_startAddress + 7] = (Byte)(value - 0x0FF);
        }
        else
        {
          _raw[_startAddress + 7] = (Byte)value;
          IsHMinRateOffset = false;
        }
      }
    }

    public Int32 MaxHRefreshRateKHz
    {
      get
      {
        if (!IsHMaxRateOffset)
          return _raw[_startAddress + 8];
        // Uses the same encoding with byte 8 and flag bit 3.
        return (_raw[_startAddress + 8] + 0x0FF);
      }
      set
      {
        if (value > 0x0FF && _edidVersion >= EdidVersionRevision.Version_1_4)
        {
          _raw[_startAddress + 8] = (Byte)(value - 0x0FF);
          IsHMaxRateOffset = true;
        }
        else
        {
          _raw[_startAddress + 8] = (Byte)value;
          IsHMaxRateOffset = false;
        }
      }
    }

    public Int32 MaxPixelClockMHzRndUpTo10
    {
      get
      {
        // Byte 9 counts 10 MHz steps, so a stored 17 reads as 170.
        return _raw[_startAddress + 9] * AdditionalVideoTimingSupportOffset;
      }
      set
      {
        // Rounds up to the next multiple of 10. Example: 165 truncates to 160, which is below 165,
        // so 170 is stored as 17; an exact 160 stays 160.
        Int32 pixelClk = (value / AdditionalVideoTimingSupportOffset) * AdditionalVideoTimingSupportOffset;
        if (value > pixelClk)
        {
          pixelClk += AdditionalVideoTimingSupportOffset;
        }

        _raw[_startAddress + 9] = (Byte)(pixelClk / AdditionalVideoTimingSupportOffset);
      }
    }

    public Single MaxPixelClockMHz
    {
      get
      {
        // With CVT set, the CVT block holds how far the true clock lies below the rounded value,
        // and that amount is subtracted here.
        if (VideoTimingSupportFlag == DDRLVideoTimingSupportFlags.CVTSupported)
        {
          // additionalSeting is EdidDDRLCvtSupport
          EdidDDRLCvtSupport additionalSetting = (EdidDDRLCvtSupport)AdditionalVideoTimingSupport;
          return MaxPixelClockMHzRndUpTo10 - additionalSetting.AdditionalPixelClkPrecision;
        }
        else
        {
          return MaxPixelClockMHzRndUpTo10;
        }
      }
      set
      {
        if (VideoTimingSupportFlag == DDRLVideoTimingSupportFlags.CVTSupported)
        {
          // additionalSeting is EdidDDRLCvtSupport
          EdidDDRLCvtSupport additionalSetting = (EdidDDRLCvtSupport)AdditionalVideoTimingSupport;
          // Example: 162.25 is raised to 163, which the rounded setter stores as 170, so the
          // precision written is 170 - 162.25 = 7.75. The flag must already be CVTSupported when
          // this runs, or the precision is not written.
          this.MaxPixelClockMHzRndUpTo10 = (Int32)Math.Ceiling(value);
          additionalSetting.AdditionalPixelClkPrecision = this.MaxPixelClockMHzRndUpTo10 - value;
        }
        else
        {
          // The fraction is truncated first, and the result is then rounded up to the next 10 MHz
          // step.
          this.MaxPixelClockMHzRndUpTo10 = (Int32)value;
        }
      }
    }

    private EdidDPFeatures DisplayFeature
    {
      get
      {
        // Each access builds a new features view at absolute offset 24 of the buffer, not relative
        // to this descriptor's start.
        return new EdidDPFeatures(ref _raw, 24, _edidVersion);
      }
    }

    public DDRLVideoTimingSupportFlags VideoTimingSupportFlag
    {
      get
      {
        Byte dataValue = _raw[_startAddress + AdditionalVideoTimingSupportOffset];

        if (_edidVersion >= EdidVersionRevision.Version_1_4)
        {
          // Under 1.4 the GTF and CVT codes count only when the display reports continuous
          // frequency; otherwise they fall through and read as Reserved.
          switch (dataValue)
          {
            case (Byte)DDRLVideoTimingSupportFlags.DefaultGTF:
            case (Byte)DDRLVideoTimingSupportFlags.SecondaryGTF:
            case (Byte)DDRLVideoTimingSupportFlags.CVTSupported:
              if (DisplayFeature.IsDisplayContinuousFrequency)
              {
                return (DDRLVideoTimingSupportFlags)dataValue;
              }
              break;
          }

          if (dataValue == (Byte)DDRLVideoTimingSupportFlags.RangeLimitsOnly)
          {
            return DDRLVideoTimingSupportFlags.RangeLimitsOnly;
          }
          else
          {
            return DDRLVideoTimingSupportFlags.Reserved;
          }
        }
        else if (_edidVersion == EdidVersionRevision.Version_1_3)
        {
          // For EDID 1.3 only the two GTF codes are recognised, and every other code, including
          // CVT and range-only, reads as Reserved.
          if (dataValue == (Byte)DDRLVideoTimingSupportFlags.DefaultGTF ||
            dataValue == (Byte)DDRLVideoTimingSupportFlags.SecondaryGTF)
          {
            return (DDRLVideoTimingSupportFlags)dataValue;
          }
          else
          {
            return DDRLVideoTimingSupportFlags.Reserved;
          }
        }
        // Any other version always reads as Reserved.
        return DDRLVideoTimingSupportFlags.Reserved;
      }
      set
      {
        if (_edidVersion >= EdidVersionRevision.Version_1_4)
        {
          // Under 1.4 any value is written as given. The GTF and CVT codes also set the
          // continuous-frequency flag, without which the getter would report them as Reserved.
          _raw[_startAddress + AdditionalVideoTimingSupportOffset] = (Byte)value;
          switch (value)
          {
            case DDRLVideoTimingSupportFlags.DefaultGTF:
            case DDRLVideoTimingSupportFlags.SecondaryGTF:
            case DDRLVideoTimingSupportFlags.CVTSupported:
              DisplayFeature.IsDisplayContinuousFrequency = true;
              break;
          }
        }
        if (_edidVersion == EdidVersionRevision.Version_1_3)
        {
          if (value == DDRLVideoTimingSupportFlags.DefaultGTF ||
            value == DDRLVideoTimingSupportFlags.SecondaryGTF)
          {
            _raw[_startAddress + AdditionalVideoTimingSupportOffset] = (Byte)value;
          }
          else
          {
            // Under 1.3, codes other than the GTF ones are written as 0xFF. For any other version
            // nothing is written.
            _raw[_startAddress + AdditionalVideoTimingSupportOffset] = 0xFF;
          }
        }
      }
    }

    public EdidDDRLAdditionalVideoTimingSupport AdditionalVideoTimingSupport
    {
      get
      {
        // Each view starts at the flag byte itself, so offsets inside it count from byte 10 of
        // this descriptor.
        if (VideoTimingSupportFlag == DDRLVideoTimingSupportFlags.DefaultGTF)
        {
          return new EdidDDRLDefaultGTFParameter(ref _raw, _startAddress + AdditionalVideoTimingSupportOffset, _edidVersion);
        }
        else if (VideoTimingSupportFlag == DDRLVideoTimingSupportFlags.RangeLimitsOnly)
        {
          return new EdidDDRLRangeLimitOnly(ref _raw, _startAddress + AdditionalVideoTimingSupportOffset, _edidVersion);
        }
        else if (VideoTimingSupportFlag == DDRLVideoTimingSupportFlags.SecondaryGTF)
        {
          return new EdidDDRLGTFSecondaryCurveBlock(ref _raw, _startAddress + AdditionalVideoTimingSupportOffset, _edidVersion);
        }
        else if (VideoTimingSupportFlag == DDRLVideoTimingSupportFlags.CVTSupported)
        {
          return new EdidDDRLCvtSupport(ref _raw, _startAddress + AdditionalVideoTimingSupportOffset, _edidVersion);
        }

        // Reserved yields null, so callers must check the flag before using or casting the result,
        // as MaxPixelClockMHz does.
        return null;
      }
    }
  }
}
