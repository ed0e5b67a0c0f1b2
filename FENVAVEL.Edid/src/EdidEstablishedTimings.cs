/*
 * Reads and writes the established-timing support bits of an EDID block, and describes each timing
 * as a timing descriptor. Each EdidEstablishedTimingTable value is treated as a bit position
 * counted from the start address: value / 8 picks the byte and bitMask picks the bit, highest bit
 * first. The descriptor builder does not use the buffer and returns fixed values per timing.
 */
using System;

namespace FENVAVEL.Edid
{
  [Serializable]
  public class EdidEstablishedTimings
  {
    /// <summary>
    /// Default first byte of the bitmap. With 17 mask entries, the bitmap covers bytes 35 and 36
    /// plus the top bit of byte 37.
    /// </summary>
    public const int START_ADDRESS = 35;
    private byte[] _raw;
    /// <summary>
    /// Index of the first bitmap byte within _raw. The buffer is the caller's array, so setters
    /// change it in place.
    /// </summary>
    private int _startIndex;

    public EdidEstablishedTimings(ref byte[] buffer, int startReadIndex = START_ADDRESS)
    {
      _raw = buffer;
      _startIndex = startReadIndex;
    }

    /// <summary>
    /// Example: an enum value of 10 gives index 1 and mask bitMask[10] = 0x20, which is bit 5 of
    /// byte 36 with the default start. Values above 16 run past bitMask and throw
    /// IndexOutOfRangeException.
    /// </summary>
    public bool GetSupportedEstablishedTiming(EdidEstablishedTimingTable et)
    {
      int index = ((int)et) / 8;
      return (_raw[_startIndex + index] & bitMask[(int)et]) > 0 ? true : false;
    }
    public void SetSupportedEstablishedTiming(EdidEstablishedTimingTable et, bool value)
    {
      int index = ((int)et) / 8;

      // Passes the array element by ref, so setBits changes that byte in the buffer directly and
      // leaves its other seven bits intact.
      setBits(ref _raw[_startIndex + index], bitMask[(int)et], value);
    }



    /// <summary>
    /// Returns a descriptor with only the resolution, refresh rate and four boolean flags filled
    /// in. The first two flags are always false, the later numeric fields zero, both polarities
    /// negative and the stereo mode normal display. Only the ET1024x768i_87Hz entry sets the fourth
    /// flag. The third flag is set for the 60–75 Hz 1024x768 entries, 1280x1024, 640x480 at 72 and
    /// 75 Hz, and all 800x600 entries.
    /// </summary>
    public DetailedTimingDesc GetEstablishedTimingParam(EdidEstablishedTimingTable et)
    {
      switch (et)
      {
        case EdidEstablishedTimingTable.ET1024x768i_87Hz:
          return new DetailedTimingDesc(1024, 768, 87f, false, false, false, true, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET1024x768_60Hz:
          return new DetailedTimingDesc(1024, 768, 60f, false, false, true, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET1024x768_70Hz:
          return new DetailedTimingDesc(1024, 768, 70f, false, false, true, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET1024x768_75Hz:
          return new DetailedTimingDesc(1024, 768, 75f, false, false, true, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET1152x870_75Hz:
          return new DetailedTimingDesc(1152, 870, 75f, false, false, false, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET1280x1024_75Hz:
          return new DetailedTimingDesc(1280, 1024, 75f, false, false, true, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET640x480_60Hz:
          return new DetailedTimingDesc(640, 480, 60f, false, false, false, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET640x480_67Hz:
          return new DetailedTimingDesc(640, 480, 67f, false, false, false, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET640x480_72Hz:
          return new DetailedTimingDesc(640, 480, 72f, false, false, true, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET640x480_75Hz:
          return new DetailedTimingDesc(640, 480, 75f, false, false, true, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET720x400_70Hz:
          return new DetailedTimingDesc(720, 400, 70f, false, false, false, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET720x400_88Hz:
          return new DetailedTimingDesc(720, 400, 88f, false, false, false, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET800x600_56Hz:
          return new DetailedTimingDesc(800, 600, 56f, false, false, true, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET800x600_60Hz:
          return new DetailedTimingDesc(800, 600, 60f, false, false, true, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET800x600_72Hz:
          return new DetailedTimingDesc(800, 600, 72f, false, false, true, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET800x600_75Hz:
          return new DetailedTimingDesc(800, 600, 75f, false, false, true, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        case EdidEstablishedTimingTable.ET832x624_75Hz:
          return new DetailedTimingDesc(832, 624, 75f, false, false, false, false, 0, 0, 0, SyncPolarity.Negative, 0, 0, 0, SyncPolarity.Negative,
                                        EdidDTDStereoViewingMode.NormalDisplay, false, false, false, false);
        // Any other value yields null rather than throwing.
        default:
          return null;
      }
    }

    /// <summary>
    /// One mask per enum value, most significant bit first within each byte; the 17th entry is bit
    /// 7 of the third byte.
    /// </summary>
    public static readonly byte[] bitMask = { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01,
                                             0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01,
                                             0x80 };
    /// <summary>
    /// Clears the masked bit first, then sets it only when requested, so the result never depends
    /// on the bit's previous state. Example: value 0xFF with mask 0x20 and set false gives 0xDF.
    /// </summary>
    protected void setBits(ref byte value, byte bitMask, bool set)
    {
      /* first clear selected bit*/
      value &= (byte)~(bitMask);
      if (set)
        value |= bitMask;
    }
  }
}
