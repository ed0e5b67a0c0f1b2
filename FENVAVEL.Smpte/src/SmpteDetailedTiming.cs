/*
 * Describes fixed video raster timings (active size, blanking, porches, sync widths and
 * polarities, line and field rates, and pixel clock) and holds static tables of progressive
 * formats at 720, 1080 and 2160 active lines. Each table row is built through the positional
 * constructor. That constructor is the only place the get-only RefreshRate can be set; every other
 * value is a public field that callers may overwrite later. FrameRate derives a frames-per-second
 * figure from RefreshRate and ScanType, and ToString labels a timing by its active size and
 * RefreshRate's description. The tables are readonly references, but their elements and the
 * objects in them stay mutable.
 */
using FENVAVEL.Data;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;

namespace FENVAVEL.Smpte
{
	
    /// <summary>
    /// In every table row the blanking splits as HBlank = HFront + HSync + HBack and VBlank =
    /// VFront + VSync + VBack, and each total equals active plus blanking. The class does not check
    /// these sums, so any edit must keep them consistent by hand.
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
        /// Leaves every field at its default and RefreshRate at default(FrameRate). Because
        /// RefreshRate has no setter, an object built this way keeps that value, and FrameRate and
        /// ToString work from it.
        /// </summary>
        public SmpteDetailedTiming()
        { }

        /// <summary>
        /// Parameter order differs from field order. frameRate sits fifth, the vertical block comes
        /// before the rates, and the three rates close the list as vertical Hz, then horizontal
        /// kHz, then pixel MHz. A row ending "60, 45, 74.25f" therefore means 60 Hz, 45 kHz and
        /// 74.25 MHz. Values are stored as given, with no check that they agree.
        /// </summary>
        public SmpteDetailedTiming(VideoMode videoMode, int hActive, int vActive, VideoScanType scanType, FrameRate frameRate, PictureAspectRatio picAR, int hTotal, int hBlank, int hFront, int hSync, int hBack, SyncPolarity hPol, int vTotal, float vBlank, int vFront, int vSync, int vBack, SyncPolarity vPol, float vFreqHz, float hFreqKHz, float pixelFreqMHz)
        {
            VideoMode = videoMode;
            HActive = hActive;
            VActive = vActive;
            ScanType = scanType;
            // This is the only assignment point for the get-only RefreshRate, so an object
            // initializer cannot set it.
            RefreshRate = frameRate;
            AspectRatio = picAR;
            HTotal = hTotal;
            HBlank = hBlank;
            // Fed from the second-to-last argument, not from its position among the horizontal
            // parameters.
            HFreqKHz = hFreqKHz;
            HFront = hFront;
            HSync = hSync;
            HBack = hBack;
            HSyncPolarity = hPol;
            VTotal = vTotal;
            // VBlank is stored as a float, while the other line counts are ints.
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
        /// Combines active size with RefreshRate's description. A 1280x720 row renders as "1280x720
        /// @ " followed by whatever GetDescription returns for its enum value.
        /// </summary>
        public override string ToString()
        {
            return $"{HActive}x{VActive} @ {RefreshRate.GetDescription()}";
        }

        /// <summary>
        /// Only the Interlaced scan type counts. Every row in the static tables is Progressive, so
        /// this is false for all of them.
        /// </summary>
        public bool IsInterlaced => ScanType == VideoScanType.Interlaced;

        /// <summary>
        /// This is the only member that is a property rather than a writable field. ToString and
        /// FrameRate read it.
        /// </summary>
        public FrameRate RefreshRate { get; }

        /// <summary>
        /// This property's name hides the FrameRate enum inside the class. For that reason the
        /// static tables write the enum members with their full FENVAVEL.Data qualifier.
        /// </summary>
        public float FrameRate
        {
            get
            {
                // Interlaced timings treat RefreshRate as a field rate and halve it to get frames.
                if (IsInterlaced)
                {
                    // Uses the enum's integer value as the rate. An underlying value of 59 would
                    // give (59 + 1) / 2.002 ≈ 29.97, which rounds up to the whole rate before
                    // dividing by twice 1.001.
                    if (RefreshRate.IsFractional())
                        return ((((int)RefreshRate) + 1) / 2.002f);

                    // Integer division happens before the conversion to float, so the result is a
                    // whole number. For example, an underlying value of 50 gives 25.
                    return ((int)RefreshRate / 2);
                }

                // Progressive timings return RefreshRate.ToSingle() with no halving.
                return RefreshRate.ToSingle();
            }
        }

        /// <summary>
        /// 1280x720 rows share 750 total lines (720 + 5 + 5 + 20), and only the horizontal front
        /// porch grows as the rate drops. At 60p: 1650 × 750 × 60 = 74.25 MHz, and 74.25 MHz / 1650
        /// = 45 kHz. At 50p: HTotal 1980 with front porch 440 keeps the same 74.25 MHz clock at
        /// 37.5 kHz. The 59.94, 29.97 and 23.98 rows reuse their whole-rate raster with the clock
        /// divided by 1.001 (74.176 MHz).
        /// </summary>
        public static readonly SmpteDetailedTiming[] Smpte296 = new SmpteDetailedTiming[] {
            new SmpteDetailedTiming(VideoMode.VM_1280x720_60_P, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_60, PictureAspectRatio.AR_16_9, 1650, 370, 110, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 60, 45, 74.25f),
            new SmpteDetailedTiming(VideoMode.VM_1280x720_59_P, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_59_94, PictureAspectRatio.AR_16_9, 1650, 370, 110, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 59.94f, 45, 74.176f),
            new SmpteDetailedTiming(VideoMode.VM_1280x720_50_P, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_50, PictureAspectRatio.AR_16_9, 1980, 700, 440, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 50, 37.5f, 74.25f),
            new SmpteDetailedTiming(VideoMode.VM_1280x720_30_P, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_30, PictureAspectRatio.AR_16_9, 3300, 2020, 1760, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 30, 22.5f, 74.25f),
            new SmpteDetailedTiming(VideoMode.VM_1280x720_29_P, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_29_97, PictureAspectRatio.AR_16_9, 3300, 2020, 1760, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 29.97f, 22.5f, 74.176f),
            new SmpteDetailedTiming(VideoMode.VM_1280x720_25_P, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_25, PictureAspectRatio.AR_16_9, 3960, 2680, 2420, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 25, 18.75f, 74.25f),
            new SmpteDetailedTiming(VideoMode.VM_1280x720_24_P, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_24, PictureAspectRatio.AR_16_9, 4125, 2845, 2585, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 24, 18, 74.25f),
            new SmpteDetailedTiming(VideoMode.VM_1280x720_23_P, 1280, 720, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_23_98, PictureAspectRatio.AR_16_9, 4125, 2845, 2585, 40, 220, SyncPolarity.Positive, 750, 30f, 5, 5, 20, SyncPolarity.Positive, 23.98f, 18f, 74.176f),
        };

        /// <summary>
        /// 1920x1080 rows use 1125 total lines (1080 + 4 + 5 + 36) with sync 44 and back porch 148.
        /// At 60p: 2200 × 1125 × 60 = 148.5 MHz at 67.5 kHz. At 50p: HTotal 2640 leaves 720
        /// blanking (528 + 44 + 148). At 24p: HTotal 2750 leaves 830 (638 + 44 + 148). The 30p, 25p
        /// and 24p rows run at half the clock, 74.25 MHz.
        /// </summary>
        public static readonly SmpteDetailedTiming[] Smpte274 = new SmpteDetailedTiming[]
        {
            new SmpteDetailedTiming(VideoMode.VM_1920x1080_60_P, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_60, PictureAspectRatio.AR_16_9, 2200, 280, 88, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 60, 67.5f, 148.5f),
            new SmpteDetailedTiming(VideoMode.VM_1920x1080_59_P, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_59_94, PictureAspectRatio.AR_16_9, 2200, 280, 88, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 59.94f, 67.5f, 148.35f),
            new SmpteDetailedTiming(VideoMode.VM_1920x1080_50_P, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_50, PictureAspectRatio.AR_16_9, 2640, 720, 528, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 50f, 56.25f, 148.5f),
            new SmpteDetailedTiming(VideoMode.VM_1920x1080_30_P, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_30, PictureAspectRatio.AR_16_9, 2200, 280, 88, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 30f, 33.75f, 74.25f),
            new SmpteDetailedTiming(VideoMode.VM_1920x1080_29_P, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_29_97, PictureAspectRatio.AR_16_9, 2200, 280, 88, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 29.97f, 33.75f, 74.176f),
            new SmpteDetailedTiming(VideoMode.VM_1920x1080_25_P, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_25, PictureAspectRatio.AR_16_9, 2640, 720, 528, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 25f, 28.125f, 74.25f),
            new SmpteDetailedTiming(VideoMode.VM_1920x1080_24_P, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_24, PictureAspectRatio.AR_16_9, 2750, 830, 638, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 24f, 27f, 74.25f),
            new SmpteDetailedTiming(VideoMode.VM_1920x1080_23_P, 1920, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_23_98, PictureAspectRatio.AR_16_9, 2750, 830, 638, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 23.97f, 27f, 74.176f)
        };

        /// <summary>
        /// 2048x1080 rows keep the 1080-line vertical raster but have narrower horizontal blanking.
        /// At 60p and 30p: 2200 − 2048 = 152 = 44 + 44 + 64. At 50p: 2640 − 2048 = 592 = 400 + 44 +
        /// 148. At 48p: 2750 × 1125 × 48 = 148.5 MHz at 54 kHz, with 702 = 510 + 44 + 148 blanking.
        /// </summary>
        public static readonly SmpteDetailedTiming[] Smpte2048 = new SmpteDetailedTiming[]
        {
            new SmpteDetailedTiming(VideoMode.VM_2048x1080_60_P, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_60, PictureAspectRatio.AR_256_135, 2200, 152, 44, 44, 64, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 60, 67.5f, 148.5f),
            new SmpteDetailedTiming(VideoMode.VM_2048x1080_59_P, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_59_94, PictureAspectRatio.AR_256_135, 2200, 152, 44, 44, 64, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 59.94f, 67.5f, 148.352f),
            new SmpteDetailedTiming(VideoMode.VM_2048x1080_50_P, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_50, PictureAspectRatio.AR_256_135, 2640, 592, 400, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 50, 56.25f, 148.5f),
            new SmpteDetailedTiming(VideoMode.VM_2048x1080_48_P, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_48, PictureAspectRatio.AR_256_135, 2750, 702, 510, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 48f, 54f, 148.5f),
            new SmpteDetailedTiming(VideoMode.VM_2048x1080_47_P, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_47_95, PictureAspectRatio.AR_256_135, 2750, 702, 510, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 47.95f, 54f, 148.352f),
            new SmpteDetailedTiming(VideoMode.VM_2048x1080_30_P, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_30, PictureAspectRatio.AR_256_135, 2200, 152, 44, 44, 64, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 30f, 33.75f, 74.25f),
            new SmpteDetailedTiming(VideoMode.VM_2048x1080_29_P, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_29_97, PictureAspectRatio.AR_256_135, 2200, 152, 44, 44, 64, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 29.97f, 33.75f, 74.176f),
            new SmpteDetailedTiming(VideoMode.VM_2048x1080_25_P, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_25, PictureAspectRatio.AR_256_135, 2640, 592, 400, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 25f, 28.125f, 74.25f),
            new SmpteDetailedTiming(VideoMode.VM_2048x1080_24_P, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_24, PictureAspectRatio.AR_256_135, 2750, 702, 510, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 24f, 27f, 74.25f),
            new SmpteDetailedTiming(VideoMode.VM_2048x1080_23_P, 2048, 1080, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_23_98, PictureAspectRatio.AR_256_135, 2750, 702, 510, 44, 148, SyncPolarity.Positive, 1125, 45f, 4, 5, 36, SyncPolarity.Positive, 23.98f, 27f, 74.176f)
        };

        /// <summary>
        /// 3840x2160 rows use 2250 total lines (2160 + 8 + 10 + 72), double the 1080 raster. At
        /// 60p: 4400 × 2250 × 60 = 594 MHz at 135 kHz, with 560 = 176 + 88 + 296. At 50p and 25p:
        /// HTotal 5280 gives 1440 blanking. At 24p: HTotal 5500 gives 1660 (1276 + 88 + 296) at 297
        /// MHz.
        /// </summary>
        public static readonly SmpteDetailedTiming[] SmpteUHD = new SmpteDetailedTiming[]
        {
            new SmpteDetailedTiming(VideoMode.VM_3840x2160_60_P, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_60, PictureAspectRatio.AR_16_9, 4400, 560, 176, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 60, 135F, 594f),
            new SmpteDetailedTiming(VideoMode.VM_3840x2160_59_P, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_59_94, PictureAspectRatio.AR_16_9, 4400, 560, 176, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 59.94f, 135f, 593.406f),
            new SmpteDetailedTiming(VideoMode.VM_3840x2160_50_P, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_50, PictureAspectRatio.AR_16_9, 5280, 1440, 1056, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 50f, 112.5f, 594f),
            new SmpteDetailedTiming(VideoMode.VM_3840x2160_30_P, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_30, PictureAspectRatio.AR_16_9, 4400, 560, 176, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 30f, 67.5f, 297f),
            new SmpteDetailedTiming(VideoMode.VM_3840x2160_29_P, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_29_97, PictureAspectRatio.AR_16_9, 4400, 560, 176, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 29.97f, 67.5f, 296.703f),
            new SmpteDetailedTiming(VideoMode.VM_3840x2160_25_P, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_25, PictureAspectRatio.AR_16_9, 5280, 1440, 1056, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 25f, 56.25f, 297f),
            new SmpteDetailedTiming(VideoMode.VM_3840x2160_24_P, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_24, PictureAspectRatio.AR_16_9, 5500, 1660, 1276, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 24f, 54f, 297f),
            new SmpteDetailedTiming(VideoMode.VM_3840x2160_23_P, 3840, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_23_98, PictureAspectRatio.AR_16_9, 5500, 1660, 1276, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 23.98f, 54f, 296.703f),
        };

        /// <summary>
        /// 4096x2160 rows share the 2160-line vertical raster. At 60p and 30p: 4400 − 4096 = 304 =
        /// 88 + 88 + 128. At 50p: 5280 − 4096 = 1184 = 800 + 88 + 296. At 48p: 5500 × 2250 × 48 =
        /// 594 MHz at 108 kHz, with 1404 = 1020 + 88 + 296 blanking.
        /// </summary>
        public static readonly SmpteDetailedTiming[] Smpte4K = new SmpteDetailedTiming[]
        {
            new SmpteDetailedTiming(VideoMode.VM_4096x2160_60_P, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_60, PictureAspectRatio.AR_256_135, 4400, 304, 88, 88, 128, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 60f, 135f, 594f),
            new SmpteDetailedTiming(VideoMode.VM_4096x2160_59_P, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_59_94, PictureAspectRatio.AR_256_135, 4400, 304, 88, 88, 128, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 59.94f, 135f, 593.41f),
            new SmpteDetailedTiming(VideoMode.VM_4096x2160_50_P, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_50, PictureAspectRatio.AR_256_135, 5280, 1184, 800, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 50, 112.5f, 594f),
            new SmpteDetailedTiming(VideoMode.VM_4096x2160_48_P, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_48, PictureAspectRatio.AR_256_135, 5500, 1404, 1020, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 48f, 108f, 594f),
            new SmpteDetailedTiming(VideoMode.VM_4096x2160_47_P, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_47_95, PictureAspectRatio.AR_256_135, 5500, 1404, 1020, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 47.95f, 108f, 593.406f),
            new SmpteDetailedTiming(VideoMode.VM_4096x2160_30_P, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_30, PictureAspectRatio.AR_256_135, 4400, 304, 88, 88, 128, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 30F, 67.5f, 297f),
            new SmpteDetailedTiming(VideoMode.VM_4096x2160_29_P, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_29_97, PictureAspectRatio.AR_256_135, 4400, 304, 88, 88, 128, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 29.97f, 67.5f, 296.703f),
            new SmpteDetailedTiming(VideoMode.VM_4096x2160_25_P, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_25, PictureAspectRatio.AR_256_135, 5280, 1184, 800, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 25f, 56.25f, 297f),
            new SmpteDetailedTiming(VideoMode.VM_4096x2160_24_P, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_24, PictureAspectRatio.AR_256_135, 5500, 1404, 1020, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 24f, 54f, 297f),
            new SmpteDetailedTiming(VideoMode.VM_4096x2160_23_P, 4096, 2160, VideoScanType.Progressive, FENVAVEL.Data.FrameRate.FR_23_98, PictureAspectRatio.AR_256_135, 5500, 1404, 1020, 88, 296, SyncPolarity.Positive, 2250, 90f, 8, 10, 72, SyncPolarity.Positive, 23.98f, 54f, 296.703f),
        };
    }
}
