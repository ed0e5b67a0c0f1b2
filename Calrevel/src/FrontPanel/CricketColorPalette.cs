/*
 * Holds two fixed 16-entry color tables, filled once by the static constructor, and a helper that
 * picks the neighbouring index for a primary color index. A color's index is its position in the
 * Add sequence, so reordering or inserting entries shifts every index after it. The software table
 * gives alpha 255 explicitly; the hardware table uses the RGB-only overload.
 */
using FENVAVEL.Drawing;
using System;
using System.Collections.Generic;

namespace Calrevel.FrontPanel
{
  public static class CricketColorPalette
  {
    static CricketColorPalette()
    {
      // The capacity of 16 matches the sixteen Add calls that follow.
      SoftwareColors = new List<Color>(16);
      SoftwareColors.Add(Color.FromArgb(255, 63, 52, 34));
      SoftwareColors.Add(Color.FromArgb(255, 78, 112, 245));
      SoftwareColors.Add(Color.FromArgb(255, 226, 45, 28));
      SoftwareColors.Add(Color.FromArgb(255, 236, 138, 93));
      SoftwareColors.Add(Color.FromArgb(255, 255, 196, 0));
      SoftwareColors.Add(Color.FromArgb(255, 55, 170, 103));
      SoftwareColors.Add(Color.FromArgb(255, 243, 94, 61));
      SoftwareColors.Add(Color.FromArgb(255, 47, 249, 191));
      SoftwareColors.Add(Color.FromArgb(255, 226, 237, 220));
      SoftwareColors.Add(Color.FromArgb(255, 255, 144, 184));
      SoftwareColors.Add(Color.FromArgb(255, 160, 160, 241));
      SoftwareColors.Add(Color.FromArgb(255, 50, 135, 255));
      SoftwareColors.Add(Color.FromArgb(255, 37, 226, 245));
      SoftwareColors.Add(Color.FromArgb(255, 61, 122, 255));
      SoftwareColors.Add(Color.FromArgb(255, 196, 172, 220));
      SoftwareColors.Add(Color.FromArgb(255, 22, 176, 103));

      // This list must keep its 16 entries, because GetAlternateColor clamps against its Count.
      HardwareColors = new List<Color>(16);
      HardwareColors.Add(Color.FromArgb(0, 0, 0));
      HardwareColors.Add(Color.FromArgb(0, 13, 115));
      HardwareColors.Add(Color.FromArgb(173, 10, 10));
      HardwareColors.Add(Color.FromArgb(233, 71, 0));
      HardwareColors.Add(Color.FromArgb(255, 196, 0));
      HardwareColors.Add(Color.FromArgb(0, 131, 6));
      HardwareColors.Add(Color.FromArgb(180, 30, 0));
      HardwareColors.Add(Color.FromArgb(23, 152, 6));
      HardwareColors.Add(Color.FromArgb(135, 180, 7));
      HardwareColors.Add(Color.FromArgb(175, 18, 21));
      HardwareColors.Add(Color.FromArgb(160, 160, 241));
      HardwareColors.Add(Color.FromArgb(0, 0, 134));
      HardwareColors.Add(Color.FromArgb(4, 192, 199));
      HardwareColors.Add(Color.FromArgb(1, 4, 113));
      HardwareColors.Add(Color.FromArgb(201, 201, 201));           
      HardwareColors.Add(Color.FromArgb(27, 113, 0));
    }

    public static List<Color> HardwareColors { get; private set; }

    public static List<Color> SoftwareColors { get; private set; }

    /// <summary>
    /// Returns the next index, clamped to the last hardware entry: 3 gives 4, and 15 gives 16,
    /// which is not below Count (16) and falls back to 15. Input is not range-checked otherwise, so
    /// -1 gives 0.
    /// </summary>
    public static int GetAlternateColor(int primaryColorIndex)
    {
      int ret = primaryColorIndex + 1;
      if(ret >= HardwareColors.Count)
        ret--;

      return ret;
    }

    /// <summary>
    /// Forwards the Value of the given FrontPanelColors to the integer overload.
    /// </summary>
    public static int GetAlternateColor(FrontPanelColors primaryColor)
    {
      return GetAlternateColor(primaryColor.Value);
    }
  }
}
