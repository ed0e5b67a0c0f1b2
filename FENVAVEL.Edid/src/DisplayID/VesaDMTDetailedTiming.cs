/*
 * Holds one VESA DMT mode's active size, frame rate, scan type and blanking flag with its detailed
 * timing, and builds a readable label from them.
 */
namespace FENVAVEL.Edid.DisplayID
{
  public class VesaDMTDetailedTiming
  {
    public VesaDMTDetailedTiming(int hActive, int vActive, float frameRate, bool interlaceded, bool usedReducedBlanking, VideoDetailedTiming detailedTiming)
    {
      HActive = hActive;
      VActive = vActive;
      FrameRate = frameRate;
      Interlaced = interlaceded;
      UsedReducedBlanking = usedReducedBlanking;
      DetailedTiming = detailedTiming;
    }

    public string Name
    {
      get 
      {
        // The frame rate always shows two decimals; for example 1920, 1080 and 60 progressive give
        // "1920x1080 at 60.00 Hz (Prog)" plus trailing spaces when reduced blanking is off.
        return string.Format("{0}x{1} at {2:0.00} Hz ({3}) {4}", HActive, VActive, FrameRate, Interlaced ? "Interlac" : "Prog", UsedReducedBlanking ? "Reduced Blacking" : " ");
      }
    }
    public int HActive;
    public int VActive;
    public float FrameRate;
    public bool Interlaced;
    public bool UsedReducedBlanking;
    public VideoDetailedTiming DetailedTiming;
  }
}
