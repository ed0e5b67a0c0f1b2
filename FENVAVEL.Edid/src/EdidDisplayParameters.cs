/*
 * Groups the basic display parameters block. From the start address, byte 0 is the video input
 * definition, bytes 1–2 the screen size or aspect ratio, byte 3 the gamma and byte 4 the feature
 * support. Each child view shares the same buffer.
 */
using System;

namespace FENVAVEL.Edid
{
  [Serializable]
  public class EdidDisplayParameters
  {
    public const int START_ADDRESS = 20;
    private byte[] _raw;
    private int _startAddress;
    private EdidVersionRevision _edidVersion;

    public EdidDPVideoInput VideoInput;
    public EdidDPHVScreenSizeOrAspectRatio ScreenSizeOrAspectRatio;

    public EdidDPFeatures DisplayFeatures;

    public EdidDisplayParameters(ref byte[] buffer, int startReadIndex = START_ADDRESS, EdidVersionRevision version = EdidVersionRevision.Version_1_3)
    {
      _raw = buffer;
      _startAddress = startReadIndex;
      _edidVersion = version;

      VideoInput = new EdidDPVideoInput(ref _raw, _startAddress, _edidVersion);
      ScreenSizeOrAspectRatio = new EdidDPHVScreenSizeOrAspectRatio(ref _raw, _startAddress + 1, _edidVersion);
      DisplayFeatures = new EdidDPFeatures(ref _raw, _startAddress + 4, _edidVersion);
    }

    /// <summary>
    /// Pushes the version to the three child views only; this object's own _edidVersion is not
    /// updated.
    /// </summary>
    public EdidVersionRevision EdidVersion
    {
      set
      {
        VideoInput.EdidVersion = value;
        ScreenSizeOrAspectRatio.EdidVersion = value;
        DisplayFeatures.EdidVersion = value;
      }
    }

    /// <summary>
    /// The stored byte is gamma × 100 − 100, so 2.2 is stored as 120 and read back as (120 + 100) /
    /// 100 = 2.2. The 1.0–3.54 range keeps the byte within 0–254, and out-of-range values are
    /// ignored.
    /// </summary>
    public float Gamma
    {
      get { return (_raw[_startAddress + 3] + 100) / 100.0f; }
      set
      {
        if (value >= 1.0 && value <= 3.54)
          _raw[_startAddress + 3] = (byte)(value * 100 - 100);
      }
    }

  }
}
