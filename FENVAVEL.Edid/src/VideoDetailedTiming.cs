/*
 * Carries the timing of one video mode as plain settable values, filled either one by one after
 * the empty constructor or all at once through the long one; nothing here derives or checks a
 * value.
 */
using System;

namespace FENVAVEL.Edid
{
    /// <summary>
    /// Plain timing record of one video mode: totals, blanking, porches and syncs, with the line
    /// rate in kHz, the field rate in Hz and the pixel clock in MHz.
    /// </summary>
    [Serializable]
    public class VideoDetailedTiming
    {
        /// <summary>
        /// Leaves every number at zero, both flags false and both polarities at their enum's zero
        /// value, for code that sets the properties afterwards.
        /// </summary>
        public VideoDetailedTiming()
        {
        }

        public VideoDetailedTiming(int hTotal, int hBlank, int vTotal, float vBlank, float hFreqKHz, float vFreqHz, float pixelClockMHz,
                                   int hFront, int hSync, int hBack, SyncPolarity hSyncPolarity,
                                   int vFront, int vSync, int vBack, SyncPolarity vSyncPolarity,
                                   int pixelRepetition, bool interlaced)
        {
            HTotal = hTotal;
            HBlank = hBlank;
            VTotal = vTotal;
            VBlank = vBlank;
            HFreqKHz = hFreqKHz;
            VFreqHz = vFreqHz;
            PixelClockMHz = pixelClockMHz;
            HFront = hFront;
            HSync = hSync;
            HBack = hBack;
            HSyncPolarity = hSyncPolarity;
            VFront = vFront;
            VSync = vSync;
            VBack = vBack;
            VSyncPolarity = vSyncPolarity;
            Interlaced = interlaced;
        }

        /// <summary>
        /// No rule ties the values together, so a caller that needs a consistent mode must keep
        /// them consistent itself; for example, HTotal 2200 at HFreqKHz 67.5 means a PixelClockMHz
        /// of 2200 × 67.5 / 1000 = 148.5.
        /// </summary>
        public int HTotal { get; set; }
        public int HBlank { get; set; }
        public int VTotal { get; set; }
        public float VBlank { get; set; }
        public float HFreqKHz { get; set; }
        public float VFreqHz { get; set; }
        public float PixelClockMHz { get; set; }
        public int HFront { get; set; }
        public int HSync { get; set; }
        public int HBack { get; set; }
        public SyncPolarity HSyncPolarity { get; set; }
        public int VFront { get; set; }
        public int VSync { get; set; }
        public int VBack { get; set; }
        public SyncPolarity VSyncPolarity { get; set; }
        public bool Interlaced { get; set; }
    }
}
