using FENVAVEL.Data;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;

namespace FENVAVEL.Smpte
{
	
    /// <summary>
    /// One fixed broadcast timing: active area, porches, sync, totals, rates and pixel clock. The
    /// fields are public and mutable, so changes to the shared static tables are seen by every
    /// user.
    /// </summary>
    public class SmpteDetailedTiming
    {

		#region Properties


        /// <summary>
        /// The Video Mode
        /// </summary>
        public VideoMode VideoMode;

        /// <summary>
        /// The Horizontal Active Pixels
        /// </summary>
        public int HActive;

        /// <summary>
        /// The Vertical Active Pixels
        /// </summary>
        public int VActive;

        /// <summary>
        /// The Scan type
        /// </summary>
        public VideoScanType ScanType;

        /// <summary>
        /// The aspect ratio
        /// </summary>
        public PictureAspectRatio AspectRatio;

        /// <summary>
        /// The Horizontal Total Pixels
        /// </summary>
        public int HTotal;

        /// <summary>
        /// The Horizontal Blanking
        /// </summary>
        public int HBlank;

        /// <summary>
        /// The Horizontal Frequency in KHz
        /// </summary>
        public float HFreqKHz;

        /// <summary>
        /// The Horizontal Front-Porch
        /// </summary>
        public int HFront;

        /// <summary>
        /// The Horizontal Sync
        /// </summary>
        public int HSync;

        /// <summary>
        /// The Horizontal Back-Porch
        /// </summary>
        public int HBack;

        /// <summary>
        /// The Horizontal Sync polarity (if any)
        /// </summary>
        public SyncPolarity HSyncPolarity;

        /// <summary>
        /// The Vertical Total Pixels
        /// </summary>
        public int VTotal;

        /// <summary>
        /// The Vertical Blanking
        /// </summary>
        public float VBlank;

        /// <summary>
        /// The Vertical Frequency in Hz
        /// </summary>
        public float VFreqHz;

        /// <summary>
        /// The Vertical Front-Porch
        /// </summary>
        public int VFront;

        /// <summary>
        /// The Vertical Sync
        /// </summary>
        public int VSync;

        /// <summary>
        /// The Vertical Back-Porch
        /// </summary>
        public int VBack;

        /// <summary>
        /// The Vertical Sync polarity (if any)
        /// </summary>
        public SyncPolarity VSyncPolarity;

        /// <summary>
        /// The Estimated Pixel Frequency required to drive these timings.
        /// </summary>
        public float PixelFreqMHz;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default. RefreshRate has no setter, so it stays at the default
        /// FrameRate value on an instance built this way.
        /// </summary>
        public SmpteDetailedTiming()
        { }

        /// <summary>
        /// Values are stored as given with no cross-checking. The caller must keep the totals,
        /// blanking and clock consistent with each other.
        /// </summary>
        public SmpteDetailedTiming(VideoMode videoMode, int hActive, int vActive, VideoScanType scanType, FrameRate frameRate, PictureAspectRatio picAR, int hTotal, int hBlank, int hFront, int hSync, int hBack, SyncPolarity hPol, int vTotal, float vBlank, int vFront, int vSync, int vBack, SyncPolarity vPol, float vFreqHz, float hFreqKHz, float pixelFreqMHz)
        {
            VideoMode = videoMode;
            HActive = hActive;
            VActive = vActive;
            ScanType = scanType;
            // RefreshRate is get-only, so this constructor is the only place it can be set.
            RefreshRate = frameRate;
            AspectRatio = picAR;
            HTotal = hTotal;
            HBlank = hBlank;
            HFreqKHz = hFreqKHz;
            HFront = hFront;
            HSync = hSync;
            HBack = hBack;
            HSyncPolarity = hPol;
            VTotal = vTotal;
            VBlank = vBlank;
            VFreqHz = vFreqHz;
            VFront = vFront;
            VSync = vSync;
            VBack = vBack;
            VSyncPolarity = vPol;
            PixelFreqMHz = pixelFreqMHz;
        }

        #endregion

        /// <summary>
        /// Output looks like "1920x1080 @ " followed by the rate's description text.
        /// </summary>
        public override string ToString()
        {
            return $"{HActive}x{VActive} @ {RefreshRate.GetDescription()}";
        }

        public bool IsInterlaced => ScanType == VideoScanType.Interlaced;

        /// <summary>
        /// Set only by the full constructor. The interlaced derivation of FrameRate reads this
        /// value.
        /// </summary>
        public FrameRate RefreshRate { get; }

        /// <summary>
        /// Frame rate as a float. For interlaced timings it is derived from the underlying integer
        /// value of RefreshRate, so it depends on how the FrameRate enum numbers its members.
        /// </summary>
        public float FrameRate
        {
            get
            {
                // Progressive timings report RefreshRate unchanged. Only interlaced ones are
                // halved.
                if (IsInterlaced)
                {
                    // Fractional rates add one to the underlying value and divide by 2.002. That
                    // is half the rate scaled by 1000/1001, so it is correct only if the
                    // underlying value is the rounded-up whole rate minus one.
                    if (RefreshRate.IsFractional())
                        return ((((int)RefreshRate) + 1) / 2.002f);

                    // Integer division happens before the float conversion, so an odd underlying
                    // value drops its half.
                    return ((int)RefreshRate / 2);
                }

                return RefreshRate.ToSingle();
            }
        }

        /// <summary>
        /// 720-line timings. Each row keeps HBlank = HFront + HSync + HBack and HTotal = HActive +
        /// HBlank, e.g. 110 + 40 + 220 = 370 and 1280 + 370 = 1650. Vertically, 5 + 5 + 20 = 30 and
        /// 720 + 30 = 750. A row edited in one field breaks these sums.
        /// </summary>
        public static readonly SmpteDetailedTiming[] Smpte296 = new SmpteDetailedTiming[] {
            new SmpteDetailedTiming(VideoMode.TF60, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_60, PictureAspectRatio.R16_9, 1650, 370, 110, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 60, 45, 74.25f),
            new SmpteDetailedTiming(VideoMode.TF5994, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_5994, PictureAspectRatio.R16_9, 1650, 370, 110, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 59.94f, 45, 74.176f),
            new SmpteDetailedTiming(VideoMode.TF50, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_50, PictureAspectRatio.R16_9, 1980, 700, 440, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 50, 37.5f, 74.25f),
            new SmpteDetailedTiming(VideoMode.TF30, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_30, PictureAspectRatio.R16_9, 3300, 2020, 1760, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 30, 22.5f, 74.25f),
            new SmpteDetailedTiming(VideoMode.TF2997, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_2997, PictureAspectRatio.R16_9, 3300, 2020, 1760, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 29.97f, 22.5f, 74.176f),
            new SmpteDetailedTiming(VideoMode.TF25, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_25, PictureAspectRatio.R16_9, 3960, 2680, 2420, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 25, 18.75f, 74.25f),
            new SmpteDetailedTiming(VideoMode.TF24, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_24, PictureAspectRatio.R16_9, 4125, 2845, 2585, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 24, 18, 74.25f),
            new SmpteDetailedTiming(VideoMode.TF2398, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_2397, PictureAspectRatio.R16_9, 4125, 2845, 2585, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 23.98f, 18f, 74.176f),
        };

        /// <summary>
        /// 1080-line timings. Pixel clock = HTotal × VTotal × rate, e.g. 2200 × 1125 × 60 = 148.5
        /// MHz and 2750 × 1125 × 24 = 74.25 MHz. HFreqKHz = VTotal × rate, e.g. 1125 × 60 = 67.5
        /// kHz.
        /// </summary>
        public static readonly SmpteDetailedTiming[] Smpte274 = new SmpteDetailedTiming[]
        {
            new SmpteDetailedTiming(VideoMode.TF274_60, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_60, PictureAspectRatio.R16_9, 2200, 280, 88, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 60, 67.5f, 148.5f),
            new SmpteDetailedTiming(VideoMode.TF274_5994, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_5994, PictureAspectRatio.R16_9, 2200, 280, 88, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 59.94f, 67.5f, 148.35f),
            new SmpteDetailedTiming(VideoMode.TF274_50, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_50, PictureAspectRatio.R16_9, 2640, 720, 528, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 50f, 56.25f, 148.5f),
            new SmpteDetailedTiming(VideoMode.TF274_30, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_30, PictureAspectRatio.R16_9, 2200, 280, 88, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 30f, 33.75f, 74.25f),
            new SmpteDetailedTiming(VideoMode.TF274_2997, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_2997, PictureAspectRatio.R16_9, 2200, 280, 88, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 29.97f, 33.75f, 74.25f),
            new SmpteDetailedTiming(VideoMode.TF274_25, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_25, PictureAspectRatio.R16_9, 2640, 720, 528, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 25f, 28.125f, 74.25f),
            new SmpteDetailedTiming(VideoMode.TF274_24, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_24, PictureAspectRatio.R16_9, 2750, 830, 638, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 24f, 27f, 74.25f),
            new SmpteDetailedTiming(VideoMode.TF274_2398, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_2397, PictureAspectRatio.R16_9, 2750, 830, 638, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 23.97f, 27f, 74.176f)
        };

        /// <summary>
        /// 2048-wide timings share VTotal 1125 and the vertical porches with the 1080-line table.
        /// HTotal per rate sets the clock, e.g. 2750 × 1125 × 48 = 148.5 MHz.
        /// </summary>
        public static readonly SmpteDetailedTiming[] Smpte2048 = new SmpteDetailedTiming[]
        {
            new SmpteDetailedTiming(VideoMode.TF2048_60, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_60, PictureAspectRatio.R256_135, 2200, 152, 44, 44, 64, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 60, 67.5f, 148.5f),
            new SmpteDetailedTiming(VideoMode.TF2048_5994, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_5994, PictureAspectRatio.R256_135, 2200, 152, 44, 44, 64, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 59.94f, 67.5f, 148.352f),
            new SmpteDetailedTiming(VideoMode.TF2048_50, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_50, PictureAspectRatio.R256_135, 2640, 592, 400, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 50, 56.25f, 148.5f),
            new SmpteDetailedTiming(VideoMode.TF2048_48, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_48, PictureAspectRatio.R256_135, 2750, 702, 510, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 48f, 54f, 148.5f),
            new SmpteDetailedTiming(VideoMode.TF2048_4795, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_47, PictureAspectRatio.R256_135, 2750, 702, 510, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 47.95f, 54f, 148.5f),
            new SmpteDetailedTiming(VideoMode.TF2048_30, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_30, PictureAspectRatio.R256_135, 2200, 152, 44, 44, 64, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 30f, 33.75f, 74.25f),
            new SmpteDetailedTiming(VideoMode.TF2048_2997, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_2997, PictureAspectRatio.R256_135, 2200, 152, 44, 44, 64, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 29.97f, 33.75f, 74.176f),
            new SmpteDetailedTiming(VideoMode.TF2048_25, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_25, PictureAspectRatio.R256_135, 2640, 592, 400, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 25f, 28.125f, 74.25f),
            new SmpteDetailedTiming(VideoMode.TF2048_24, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_24, PictureAspectRatio.R256_135, 2750, 702, 510, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 24f, 27f, 74.25f),
            new SmpteDetailedTiming(VideoMode.TF2048_2398, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_2397, PictureAspectRatio.R256_135, 2750, 702, 510, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 23.98f, 27f, 74.176f)
        };

        /// <summary>
        /// 2160-line timings double the 1080-line figures. Examples: HTotal 4400 against 2200,
        /// VTotal 2250 against 1125, and a clock of 4400 × 2250 × 60 = 594 MHz.
        /// </summary>
        public static readonly SmpteDetailedTiming[] SmpteUHD = new SmpteDetailedTiming[]
        {
            new SmpteDetailedTiming(VideoMode.TF4320_60, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_60, PictureAspectRatio.R16_9, 4400, 560, 176, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 60, 135F, 594f),
            new SmpteDetailedTiming(VideoMode.TF4320_5994, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_5994, PictureAspectRatio.R16_9, 4400, 560, 176, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 59.94f, 135f, 593.406f),
            new SmpteDetailedTiming(VideoMode.TF4320_50, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_50, PictureAspectRatio.R16_9, 5280, 1440, 1056, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 50f, 112.5f, 594f),
            new SmpteDetailedTiming(VideoMode.TF4320_30, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_30, PictureAspectRatio.R16_9, 4400, 560, 176, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 30f, 67.5f, 297f),
            new SmpteDetailedTiming(VideoMode.TF4320_2997, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_2997, PictureAspectRatio.R16_9, 4400, 560, 176, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 29.97f, 67.5f, 296.703f),
            new SmpteDetailedTiming(VideoMode.TF4320_25, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_25, PictureAspectRatio.R16_9, 5280, 1440, 1056, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 25f, 56.25f, 297f),
            new SmpteDetailedTiming(VideoMode.TF4320_24, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_24, PictureAspectRatio.R16_9, 5500, 1660, 1276, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 24f, 54f, 297f),
            new SmpteDetailedTiming(VideoMode.TF4320_2398, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_2397, PictureAspectRatio.R16_9, 5500, 1660, 1276, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 23.98f, 54f, 296.703f),
        };

        /// <summary>
        /// 4096-wide timings. Blanking stays consistent with the totals, e.g. 88 + 88 + 128 = 304
        /// and 4096 + 304 = 4400. At 50 Hz, 800 + 88 + 296 = 1184 and 4096 + 1184 = 5280.
        /// </summary>
        public static readonly SmpteDetailedTiming[] Smpte4K = new SmpteDetailedTiming[]
        {
            new SmpteDetailedTiming(VideoMode.TF4096_60, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_60, PictureAspectRatio.R256_135, 4400, 304, 88, 88, 128, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 60f, 135f, 594f),
            new SmpteDetailedTiming(VideoMode.TF4096_5994, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_5994, PictureAspectRatio.R256_135, 4400, 304, 88, 88, 128, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 59.94f, 135f, 593.41f),
            new SmpteDetailedTiming(VideoMode.TF4096_50, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_50, PictureAspectRatio.R256_135, 5280, 1184, 800, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 50, 112.5f, 594f),
            new SmpteDetailedTiming(VideoMode.TF4096_48, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_48, PictureAspectRatio.R256_135, 5500, 1404, 1020, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 48f, 108f, 594f),
            new SmpteDetailedTiming(VideoMode.TF4096_4795, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_47, PictureAspectRatio.R256_135, 5500, 1404, 1020, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 47.95f, 108f, 593.406f),
            new SmpteDetailedTiming(VideoMode.TF4096_30, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_30, PictureAspectRatio.R256_135, 4400, 304, 88, 88, 128, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 30F, 67.5f, 297f),
            new SmpteDetailedTiming(VideoMode.TF4096_2997, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_2997, PictureAspectRatio.R256_135, 4400, 304, 88, 88, 128, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 29.97f, 67.5f, 296.703f),
            new SmpteDetailedTiming(VideoMode.TF4096_25, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_25, PictureAspectRatio.R256_135, 5280, 1184, 800, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 25f, 56.25f, 297f),
            new SmpteDetailedTiming(VideoMode.TF4096_24, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_24, PictureAspectRatio.R256_135, 5500, 1404, 1020, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 24f, 54f, 297f),
            new SmpteDetailedTiming(VideoMode.TF4096_2398, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FPS_2397, PictureAspectRatio.R256_135, 5500, 1404, 1020, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 23.98f, 54f, 296.703f),
        };
    }
}
