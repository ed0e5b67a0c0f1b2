/*
 * Holds static lookup tables that turn a CEA video identification code (cast to CeaVic from its
 * integer number) into a video format, into one or more detailed timings, and into the allowed
 * pixel repetition factors. Three queries filter the format table by active width. The format
 * table covers codes 0–127 and 193–219. Code 0 maps to an all-zero format, and codes 128–192 have
 * no entry, so the dictionary indexer throws for them. The timing table is a flat array that the
 * VIC-to-timing dictionary reads by position, so inserting or removing a row shifts every later
 * index it uses.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// CEA default video format.
    /// Table 79 – Digital Short Video Descriptor: Format Description for VIC [R]
    /// VIC: Video Identification Code.
    /// </summary>
    public class CeaDefaultVideoFormats
    {
        /// <summary>
        /// CEA default VIC and video formats.
        /// </summary>
        public static readonly Dictionary<CeaVic, CeaVideoFormat> CeaDefaultVicAndVideoFormat
            = new Dictionary<CeaVic, CeaVideoFormat>
            {
                #region CEA Video Identification Code (VIC) Format
                {(CeaVic) 0, new CeaVideoFormat(0, 0, VideoScanType.Progressive, 0, PictureAspectRatio.AR_4_3)},
                {(CeaVic) 1, new CeaVideoFormat(640, 480, VideoScanType.Progressive, 60, PictureAspectRatio.AR_4_3)},
                {(CeaVic) 2, new CeaVideoFormat(720, 480, VideoScanType.Progressive, 60, PictureAspectRatio.AR_4_3)},
                {(CeaVic) 3, new CeaVideoFormat(720, 480, VideoScanType.Progressive, 60, PictureAspectRatio.AR_16_9)},
                {(CeaVic) 4, new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 60, PictureAspectRatio.AR_16_9)},
                {(CeaVic) 5, new CeaVideoFormat(1920, 1080, VideoScanType.Interlaced, 60, PictureAspectRatio.AR_16_9)},
                {(CeaVic) 6, new CeaVideoFormat(1440, 480, VideoScanType.Interlaced, 60, PictureAspectRatio.AR_4_3)},
                {
                    (CeaVic) 7, new CeaVideoFormat(1440, 480, VideoScanType.Interlaced, 60, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 8, new CeaVideoFormat(1440, 240, VideoScanType.Progressive, 60, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 9, new CeaVideoFormat(1440, 240, VideoScanType.Progressive, 60, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 10,
                    new CeaVideoFormat(2880, 480, VideoScanType.Interlaced, 60, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 11,
                    new CeaVideoFormat(2880, 480, VideoScanType.Interlaced, 60, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 12,
                    new CeaVideoFormat(2880, 240, VideoScanType.Progressive, 60, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 13,
                    new CeaVideoFormat(2880, 240, VideoScanType.Progressive, 60, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 14,
                    new CeaVideoFormat(1440, 480, VideoScanType.Progressive, 60, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 15,
                    new CeaVideoFormat(1440, 480, VideoScanType.Progressive, 60, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 16,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 60, PictureAspectRatio.AR_16_9)
                },
                {(CeaVic) 17, new CeaVideoFormat(720, 576, VideoScanType.Progressive, 50, PictureAspectRatio.AR_4_3)},
                {
                    (CeaVic) 18, new CeaVideoFormat(720, 576, VideoScanType.Progressive, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 19, new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 20,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Interlaced, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 21, new CeaVideoFormat(1440, 576, VideoScanType.Interlaced, 50, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 22,
                    new CeaVideoFormat(1440, 576, VideoScanType.Interlaced, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 23, new CeaVideoFormat(1440, 288, VideoScanType.Progressive, 50, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 24,
                    new CeaVideoFormat(1440, 288, VideoScanType.Progressive, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 25,
                    new CeaVideoFormat(2880, 576, VideoScanType.Interlaced, 50, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 26,
                    new CeaVideoFormat(2880, 576, VideoScanType.Interlaced, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 27,
                    new CeaVideoFormat(2880, 288, VideoScanType.Progressive, 50, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 28,
                    new CeaVideoFormat(2880, 288, VideoScanType.Progressive, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 29,
                    new CeaVideoFormat(1440, 576, VideoScanType.Progressive, 50, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 30,
                    new CeaVideoFormat(1440, 576, VideoScanType.Progressive, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 31,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 32,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 24, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 33,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 25, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 34,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 30, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 35,
                    new CeaVideoFormat(2880, 480, VideoScanType.Progressive, 60, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 36,
                    new CeaVideoFormat(2880, 480, VideoScanType.Progressive, 60, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 37,
                    new CeaVideoFormat(2880, 576, VideoScanType.Progressive, 50, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 38,
                    new CeaVideoFormat(2880, 576, VideoScanType.Progressive, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 39,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Interlaced, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 40,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Interlaced, 100, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 41,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 100, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 42,
                    new CeaVideoFormat(720, 576, VideoScanType.Progressive, 100, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 43,
                    new CeaVideoFormat(720, 576, VideoScanType.Progressive, 100, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 44,
                    new CeaVideoFormat(1440, 576, VideoScanType.Interlaced, 100, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 45, new CeaVideoFormat(1440, 576, VideoScanType.Interlaced, 100, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 46,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Interlaced, 120, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 47,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 120, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 48,
                    new CeaVideoFormat(720, 480, VideoScanType.Progressive, 120, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 49,
                    new CeaVideoFormat(720, 480, VideoScanType.Progressive, 120, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 50,
                    new CeaVideoFormat(1440, 480, VideoScanType.Interlaced, 120, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 51,
                    new CeaVideoFormat(1440, 480, VideoScanType.Interlaced, 120, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 52,
                    new CeaVideoFormat(720, 576, VideoScanType.Progressive, 200, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 53,
                    new CeaVideoFormat(720, 576, VideoScanType.Progressive, 200, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 54,
                    new CeaVideoFormat(1440, 576, VideoScanType.Interlaced, 200, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 55,
                    new CeaVideoFormat(1440, 576, VideoScanType.Interlaced, 200, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 56,
                    new CeaVideoFormat(720, 480, VideoScanType.Progressive, 240, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 57,
                    new CeaVideoFormat(720, 480, VideoScanType.Progressive, 240, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 58,
                    new CeaVideoFormat(1440, 480, VideoScanType.Interlaced, 240, PictureAspectRatio.AR_4_3)
                },
                {
                    (CeaVic) 59,
                    new CeaVideoFormat(1440, 480, VideoScanType.Interlaced, 240, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 60,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 24, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 61,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 25, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 62,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 30, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 63,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 120, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 64,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 100, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 65,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 24, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 66,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 25, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 67,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 30, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 68,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 50, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 69,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 60, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 70,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 100, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 71,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 120, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 72,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 24, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 73,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 25, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 74,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 30, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 75,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 50, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 76,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 60, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 77,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 100, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 78,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 120, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 79,
                    new CeaVideoFormat(1680, 720, VideoScanType.Progressive, 24, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 80,
                    new CeaVideoFormat(1680, 720, VideoScanType.Progressive, 25, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 81,
                    new CeaVideoFormat(1680, 720, VideoScanType.Progressive, 30, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 82,
                    new CeaVideoFormat(1680, 720, VideoScanType.Progressive, 50, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 83,
                    new CeaVideoFormat(1680, 720, VideoScanType.Progressive, 60, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 84,
                    new CeaVideoFormat(1680, 720, VideoScanType.Progressive, 100, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 85,
                    new CeaVideoFormat(1680, 720, VideoScanType.Progressive, 120, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 86,
                    new CeaVideoFormat(2560, 1080, VideoScanType.Progressive, 24, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 87,
                    new CeaVideoFormat(2560, 1080, VideoScanType.Progressive, 25, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 88,
                    new CeaVideoFormat(2560, 1080, VideoScanType.Progressive, 30, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 89,
                    new CeaVideoFormat(2560, 1080, VideoScanType.Progressive, 50, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 90,
                    new CeaVideoFormat(2560, 1080, VideoScanType.Progressive, 60, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 91,
                    new CeaVideoFormat(2560, 1080, VideoScanType.Progressive, 100, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 92,
                    new CeaVideoFormat(2560, 1080, VideoScanType.Progressive, 120, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 93,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 24, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 94,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 25, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 95,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 30, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 96,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 97,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 60, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 98,
                    new CeaVideoFormat(4096, 2160, VideoScanType.Progressive, 24, PictureAspectRatio.AR_256_135)
                },
                {
                    (CeaVic) 99,
                    new CeaVideoFormat(4096, 2160, VideoScanType.Progressive, 25, PictureAspectRatio.AR_256_135)
                },
                {
                    (CeaVic) 100,
                    new CeaVideoFormat(4096, 2160, VideoScanType.Progressive, 30, PictureAspectRatio.AR_256_135)
                },
                {
                    (CeaVic) 101,
                    new CeaVideoFormat(4096, 2160, VideoScanType.Progressive, 50, PictureAspectRatio.AR_256_135)
                },
                {
                    (CeaVic) 102,
                    new CeaVideoFormat(4096, 2160, VideoScanType.Progressive, 60, PictureAspectRatio.AR_256_135)
                },
                {
                    (CeaVic) 103,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 24, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 104,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 25, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 105,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 30, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 106,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 50, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 107,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 60, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 108,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 48, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 109,
                    new CeaVideoFormat(1280, 720, VideoScanType.Progressive, 48, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 110,
                    new CeaVideoFormat(1680, 720, VideoScanType.Progressive, 48, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 111,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 48, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 112,
                    new CeaVideoFormat(1920, 1080, VideoScanType.Progressive, 48, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 113,
                    new CeaVideoFormat(2560, 1080, VideoScanType.Progressive, 48, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 114,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 48, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 115,
                    new CeaVideoFormat(4096, 2160, VideoScanType.Progressive, 48, PictureAspectRatio.AR_256_135)
                },
                {
                    (CeaVic) 116,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 48, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 117,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 100, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 118,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 120, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 119,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 100, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 120,
                    new CeaVideoFormat(3840, 2160, VideoScanType.Progressive, 120, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 121,
                    new CeaVideoFormat(5120, 2160, VideoScanType.Progressive, 24, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 122,
                    new CeaVideoFormat(5120, 2160, VideoScanType.Progressive, 25, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 123,
                    new CeaVideoFormat(5120, 2160, VideoScanType.Progressive, 30, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 124,
                    new CeaVideoFormat(5120, 2160, VideoScanType.Progressive, 48, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 125,
                    new CeaVideoFormat(5120, 2160, VideoScanType.Progressive, 50, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 126,
                    new CeaVideoFormat(5120, 2160, VideoScanType.Progressive, 60, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 127,
                    new CeaVideoFormat(5120, 2160, VideoScanType.Progressive, 100, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 193,
                    new CeaVideoFormat(5120, 2160, VideoScanType.Progressive, 120, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 194,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 24, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 195,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 25, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 196,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 30, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 197,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 48, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 198,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 50, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 199,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 60, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 200,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 100, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 201,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 120, PictureAspectRatio.AR_16_9)
                },
                {
                    (CeaVic) 202,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 24, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 203,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 25, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 204,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 30, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 205,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 48, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 206,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 50, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 207,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 60, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 208,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 100, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 209,
                    new CeaVideoFormat(7680, 4320, VideoScanType.Progressive, 120, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 210,
                    new CeaVideoFormat(10240, 4320, VideoScanType.Progressive, 24, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 211,
                    new CeaVideoFormat(10240, 4320, VideoScanType.Progressive, 25, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 212,
                    new CeaVideoFormat(10240, 4320, VideoScanType.Progressive, 30, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 213,
                    new CeaVideoFormat(10240, 4320, VideoScanType.Progressive, 48, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 214,
                    new CeaVideoFormat(10240, 4320, VideoScanType.Progressive, 50, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 215,
                    new CeaVideoFormat(10240, 4320, VideoScanType.Progressive, 60, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 216,
                    new CeaVideoFormat(10240, 4320, VideoScanType.Progressive, 100, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 217,
                    new CeaVideoFormat(10240, 4320, VideoScanType.Progressive, 120, PictureAspectRatio.AR_64_27)
                },
                {
                    (CeaVic) 218,
                    new CeaVideoFormat(4096, 2160, VideoScanType.Progressive, 100, PictureAspectRatio.AR_256_135)
                },
                {
                    (CeaVic) 219,
                    new CeaVideoFormat(4096, 2160, VideoScanType.Progressive, 120, PictureAspectRatio.AR_256_135)
                }
                #endregion
            };

        /// <summary>
        /// Short aliases that keep each timing row on one line. They must stay declared above
        /// CeaDefaultVideoDetailedTimings, because static field initializers run in textual order.
        /// If they were moved below, the array would read them before assignment, and every row
        /// would get the enum's default value. For the same reason, the timing array must stay
        /// above CeaDefaultVicAndDetailedTimings, which indexes into it while it initializes and
        /// would otherwise index a null array. Several codes share one row (60 and 65 both use
        /// index 0), so editing a row changes every code that points to it.
        /// </summary>
        private static readonly SyncPolarity P = SyncPolarity.Positive;
        /// <summary>
        /// N is used by the standard-definition rows, for example indices 36–47, 58–59 and 62–68;
        /// index 50 passes P as one SyncPolarity argument and N as the other. Each row keeps its
        /// numbers consistent. The 2nd equals the sum of the 8th, 9th and 10th (index 36: 12 + 64 +
        /// 68 = 144). The 7th divided by the 1st gives the 5th (27 / 864 = 0.03125, written 31.25).
        /// The 5th divided by the 3rd gives the 6th (31250 / 625 = 50). Rows ending in true store
        /// twice that quotient (index 38: 28125 / 1125 = 25, stored as 50).
        /// </summary>
        private static readonly SyncPolarity N = SyncPolarity.Negative;

        /// <summary>
        /// CEA default video detailed timings.
        /// </summary>
        public static readonly VideoDetailedTiming[] CeaDefaultVideoDetailedTimings =
        {
            // ---------- 24/25/30/48 Hz ---------- //
            /* index (0) */
            new VideoDetailedTiming(3300, 2020, 750, 30f, 18f, 24f, 59.4f, 1760, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (1) */
            new VideoDetailedTiming(3960, 2680, 750, 30f, 18.75f, 25f, 74.25f, 2420, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (2) */
            new VideoDetailedTiming(3300, 2020, 750, 30f, 22.5f, 30f, 74.25f, 1760, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (3) */
            new VideoDetailedTiming(2500, 1220, 750, 30f, 36f, 48f, 90f, 960, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (4) */
            new VideoDetailedTiming(2750, 830, 1125, 45f, 27f, 24f, 74.25f, 638, 44, 148, P, 4, 5, 36, P, 1, false),
            /* index (5) */
            new VideoDetailedTiming(2640, 720, 1125, 45f, 28.125f, 25f, 74.25f, 528, 44, 148, P, 4, 5, 36, P, 1, false),
            /* index (6) */
            new VideoDetailedTiming(2200, 280, 1125, 45f, 33.75f, 30f, 74.25f, 88, 44, 148, P, 4, 5, 36, P, 1, false),
            /* index (7) */
            new VideoDetailedTiming(2750, 830, 1125, 45f, 54f, 48f, 148.5f, 638, 44, 148, P, 4, 5, 36, P, 1, false),
            /* index (8) */
            new VideoDetailedTiming(3300, 1620, 750, 30f, 18f, 24f, 59.4f, 1360, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (9) */
            new VideoDetailedTiming(3168, 1488, 750, 30f, 18.75f, 25f, 59.4f, 1228, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (10) */
            new VideoDetailedTiming(2640, 960, 750, 30f, 22.5f, 30f, 59.4f, 700, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (11) */
            new VideoDetailedTiming(2750, 1070, 750, 30f, 36f, 48f, 99f, 810, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (12) */
            new VideoDetailedTiming(3750, 1190, 1100, 20f, 26.4f, 24f, 99f, 998, 44, 148, P, 4, 5, 11, P, 1, false),
            /* index (13) */
            new VideoDetailedTiming(3200, 640, 1125, 45f, 28.125f, 25f, 90f, 448, 44, 148, P, 4, 5, 36, P, 1, false),
            /* index (14) */
            new VideoDetailedTiming(3520, 960, 1125, 45f, 33.75f, 30f, 118.8f, 768, 44, 148, P, 4, 5, 36, P, 1, false),
            /* index (15) */
            new VideoDetailedTiming(3750, 1190, 1100, 20f, 52.8f, 48f, 198f, 998, 44, 148, P, 4, 5, 11, P, 1, false),
            /* index (16) */
            new VideoDetailedTiming(5500, 1660, 2250, 90f, 54f, 24f, 297f, 1276, 88, 296, P, 8, 10, 72, P, 1, false),
            /* index (17) */
            new VideoDetailedTiming(5280, 1440, 2250, 90f, 56.25f, 25f, 297f, 1056, 88, 296, P, 8, 10, 72, P, 1, false),
            /* index (18) */
            new VideoDetailedTiming(4400, 560, 2250, 90f, 67.5f, 30f, 297f, 176, 88, 296, P, 8, 10, 72, P, 1, false),
            /* index (19) */
            new VideoDetailedTiming(5500, 1660, 2250, 90f, 108f, 48f, 594f, 1276, 88, 296, P, 8, 10, 72, P, 1, false),
            /* index (20) */
            new VideoDetailedTiming(5500, 1404, 2250, 90f, 54f, 24f, 297f, 1020, 88, 296, P, 8, 10, 72, P, 1, false),
            /* index (21) */
            new VideoDetailedTiming(5280, 1184, 2250, 90f, 56.25f, 25f, 297f, 968, 88, 128, P, 8, 10, 72, P, 1, false),
            /* index (22) */
            new VideoDetailedTiming(4400, 304, 2250, 90f, 67.5f, 30f, 297f, 88, 88, 128, P, 8, 10, 72, P, 1, false),
            /* index (23) */
            new VideoDetailedTiming(5500, 1404, 2250, 90f, 108f, 48f, 594f, 1020, 88, 296, P, 8, 10, 72, P, 1, false),
            /* index (24) */
            new VideoDetailedTiming(7500, 2380, 2200, 40f, 52.8f, 24f, 396f, 1996, 88, 296, P, 8, 10, 22, P, 1, false),
            /* index (25) */
            new VideoDetailedTiming(7200, 2080, 2200, 40f, 55f, 25f, 396f, 1696, 88, 296, P, 8, 10, 22, P, 1, false),
            /* index (26) */
            new VideoDetailedTiming(6000, 880, 2200, 40f, 66f, 30f, 396f, 664, 88, 128, P, 8, 10, 22, P, 1, false),
            /* index (27) */
            new VideoDetailedTiming(6250, 1130, 2475, 315f, 118.8f, 48f, 742.5f, 746, 88, 296, P, 8, 10, 297, P, 1, false),
            /* index (28) */
            new VideoDetailedTiming(11000, 3320, 4500, 180f, 108f, 24f, 1188f, 2552, 176, 592, P, 16, 20, 144, P, 1, false),
            /* index (29) */
            new VideoDetailedTiming(10800, 3120, 4400, 80f, 110f, 25f, 1188f, 2352, 176, 592, P, 16, 20, 44, P, 1, false),
            /* index (30) */
            new VideoDetailedTiming(9000, 1320, 4400, 80f, 132f, 30f, 1188f, 552, 176, 592, P, 16, 20, 44, P, 1, false),
            /* index (31) */
            new VideoDetailedTiming(11000, 3320, 4500, 180f, 216f, 48f, 2376f, 2552, 176, 592, P, 16, 20, 144, P, 1, false),
            /* index (32) */
            new VideoDetailedTiming(12500, 2260, 4950, 630f, 118.8f, 24f, 1485f, 1492, 176, 592, P, 16, 20, 594, P, 1, false),
            /* index (33) */
            new VideoDetailedTiming(13500, 3260, 4400, 80f, 110f, 25f, 1485f, 2492, 176, 592, P, 16, 20, 44, P, 1, false),
            /* index (34) */
            new VideoDetailedTiming(11000, 760, 4500, 180f, 135f, 30f, 1485f, 288, 176, 296, P, 16, 20, 144, P, 1, false),
            /* index (35) */
            new VideoDetailedTiming(12500, 2260, 4950, 630f, 237.6f, 48f, 2970f, 1492, 176, 592, P, 16, 20, 594, P, 1, false),
            // ---------- 50 Hz ---------- //
            /* index (36) */
            new VideoDetailedTiming(864, 144, 625, 49f, 31.25f, 50f, 27f, 12, 64, 68, N, 5, 5, 39, N, 1, false),
            /* index (37) */
            new VideoDetailedTiming(1980, 700, 750, 30f, 37.5f, 50f, 74.25f, 440, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (38) */
            new VideoDetailedTiming(2640, 720, 1125, 22.5f, 28.125f, 50f, 74.25f, 528, 44, 148, P, 2, 5, 15, P, 1, true),
            /* index (39) */
            new VideoDetailedTiming(1728, 288, 625, 24.5f, 15.625f, 50f, 27f, 24, 126, 138, N, 2, 3, 19, N, 1, true),
            /* index (40) */
            new VideoDetailedTiming(1728, 288, 312, 24f, 15.625f, 50.08f, 27f, 24, 126, 138, N, 2, 3, 19, N, 1, false),
            /* index (41) */
            new VideoDetailedTiming(1728, 288, 313, 25f, 15.625f, 49.92f, 27f, 24, 126, 138, N, 3, 3, 19, N, 1, false),
            /* index (42) */
            new VideoDetailedTiming(1728, 288, 314, 26f, 15.625f, 49.761f, 27f, 24, 126, 138, N, 4, 3, 19, N, 1, false),
            /* index (43) */
            new VideoDetailedTiming(3456, 576, 625, 24.5f, 15.625f, 50f, 54f, 48, 252, 276, N, 2, 3, 19, N, 1, true),
            /* index (44) */
            new VideoDetailedTiming(3456, 576, 312, 24f, 15.625f, 50.08f, 54f, 48, 252, 276, N, 2, 3, 19, N, 1, false),
            /* index (45) */
            new VideoDetailedTiming(3456, 576, 313, 25f, 15.625f, 49.92f, 54f, 48, 252, 276, N, 3, 3, 19, N, 1, false),
            /* index (46) */
            new VideoDetailedTiming(3456, 576, 314, 26f, 15.625f, 49.761f, 54f, 48, 252, 276, N, 4, 3, 19, N, 1, false),
            /* index (47) */
            new VideoDetailedTiming(1728, 288, 625, 49f, 31.25f, 50f, 54f, 24, 128, 136, N, 5, 5, 39, N, 1, false),
            /* index (48) */
            new VideoDetailedTiming(2640, 720, 1125, 45f, 56.25f, 50f, 148.5f, 528, 44, 148, P, 4, 5, 36, P, 1, false),
            /* index (49) */
            new VideoDetailedTiming(3456, 576, 625, 49f, 31.25f, 50f, 108f, 48, 256, 272, N, 5, 5, 39, N, 1, false),
            /* index (50) */
            new VideoDetailedTiming(2304, 384, 1250, 85f, 31.25f, 50f, 72f, 32, 168, 184, P, 23, 5, 57, N, 1, true),
            /* index (51) */
            new VideoDetailedTiming(2200, 520, 750, 30f, 37.5f, 50f, 82.5f, 260, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (52) */
            new VideoDetailedTiming(3300, 740, 1125, 45f, 56.25f, 50f, 185.625f, 548, 44, 148, P, 4, 5, 36, P, 1, false),
            /* index (53) */
            new VideoDetailedTiming(5280, 1440, 2250, 90f, 112.5f, 50f, 594f, 1056, 88, 296, P, 8, 10, 72, P, 1, false),
            /* index (54) */
            new VideoDetailedTiming(5280, 1184, 2250, 90f, 112.5f, 50f, 594f, 968, 88, 128, P, 8, 10, 72, P, 1, false),
            /* index (55) */
            new VideoDetailedTiming(6600, 1480, 2250, 90f, 112.5f, 50f, 742.5f, 1096, 88, 296, P, 8, 10, 72, P, 1, false),
            /* index (56) */
            new VideoDetailedTiming(10800, 3120, 4400, 80f, 220f, 50f, 2376f, 2352, 176, 592, P, 16, 20, 44, P, 1, false),
            /* index (57) */
            new VideoDetailedTiming(13500, 3260, 4400, 80f, 220f, 50f, 2970f, 2492, 176, 592, P, 16, 20, 44, P, 1, false),
            // ---------- 59.94/60 Hz ---------- //
            /* index (58) */
            new VideoDetailedTiming(800, 160, 525, 45f, 31.469f, 59.94f, 25.175f, 16, 96, 48, N, 10, 2, 33, N, 1, false),
            /* index (59) */
            new VideoDetailedTiming(858, 138, 525, 45f, 31.469f, 59.94f, 27f, 16, 62, 60, N, 9, 6, 30, N, 7, false),
            /* index (60) */
            new VideoDetailedTiming(1650, 370, 750, 30f, 45f, 60f, 74.25f, 110, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (61) */
            new VideoDetailedTiming(2200, 280, 1125, 22.5f, 33.75f, 60f, 74.25f, 88, 44, 148, P, 2, 5, 15, P, 1, true),
            /* index (62) */
            new VideoDetailedTiming(1716, 276, 525, 22.5f, 15.734f, 59.94f, 27f, 38, 124, 114, N, 4, 3, 15, N, 4, true),
            /* index (63) */
            new VideoDetailedTiming(1716, 276, 262, 22f, 15.734f, 60.054f, 27f, 38, 124, 114, N, 4, 3, 15, N, 4, false),
            /* index (64) */
            new VideoDetailedTiming(1716, 276, 263, 23f, 15.734f, 59.826f, 27f, 38, 124, 114, N, 5, 3, 15, N, 4, false),
            /* index (65) */
            new VideoDetailedTiming(3432, 552, 525, 22.5f, 15.734f, 59.94f, 54f, 76, 248, 228, N, 4, 3, 15, N, 4, true),
            /* index (66) */
            new VideoDetailedTiming(3432, 552, 262, 22f, 15.734f, 60.054f, 54f, 76, 248, 228, N, 4, 3, 15, N, 4, false),
            /* index (67) */
            new VideoDetailedTiming(3432, 552, 263, 23f, 15.734f, 59.826f, 54f, 76, 248, 228, N, 5, 3, 15, N, 4, false),
            /* index (68) */
            new VideoDetailedTiming(1716, 276, 525, 45f, 31.469f, 59.94f, 54f, 32, 124, 120, N, 9, 6, 30, N, 7, false),
            /* index (69) */
            new VideoDetailedTiming(2200, 280, 1125, 45f, 67.5f, 60f, 148.5f, 88, 44, 148, P, 4, 5, 36, P, 1, false),
            /* index (70) */
            new VideoDetailedTiming(3432, 552, 525, 45f, 31.469f, 59.94f, 108f, 64, 248, 240, N, 9, 6, 30, N, 7, false),
            /* index (71) */
            new VideoDetailedTiming(2200, 520, 750, 30f, 45f, 60f, 99f, 260, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (72) */
            new VideoDetailedTiming(3000, 440, 1100, 20f, 66f, 60f, 198f, 248, 44, 148, P, 4, 5, 11, P, 1, false),
            /* index (73) */
            new VideoDetailedTiming(4400, 560, 2250, 90f, 135f, 60f, 594f, 176, 88, 296, P, 8, 10, 72, P, 1, false),
            /* index (74) */
            new VideoDetailedTiming(4400, 304, 2250, 90f, 135f, 60f, 594f, 88, 88, 128, P, 8, 10, 72, P, 1, false),
            /* index (75) */
            new VideoDetailedTiming(5500, 380, 2250, 90f, 135f, 60f, 742.5f, 164, 88, 128, P, 8, 10, 72, P, 1, false),
            /* index (76) */
            new VideoDetailedTiming(9000, 1320, 4400, 80f, 264f, 60f, 2376f, 552, 176, 592, P, 16, 20, 44, P, 1, false),
            /* index (77) */
            new VideoDetailedTiming(11000, 760, 4500, 180f, 270f, 60f, 2970f, 288, 176, 296, P, 16, 20, 144, P, 1, false),
            // ---------- 100 Hz ---------- //
            /* index (78) */
            new VideoDetailedTiming(2640, 720, 1125, 22.5f, 56.25f, 100f, 148.5f, 528, 44, 148, P, 2, 5, 15, P, 1, true),
            /* index (79) */
            new VideoDetailedTiming(1980, 700, 750, 30f, 75f, 100f, 148.5f, 440, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (80) */
            new VideoDetailedTiming(864, 144, 625, 49f, 62.5f, 100f, 54f, 12, 64, 68, N, 5, 5, 39, N, 1, false),
            /* index (81) */
            new VideoDetailedTiming(1728, 288, 625, 24.5f, 31.25f, 100f, 54f, 24, 126, 138, N, 2, 3, 19, N, 1, true),
            /* index (82) */
            new VideoDetailedTiming(2640, 720, 1125, 45f, 112.5f, 100f, 297f, 528, 44, 148, P, 4, 5, 36, P, 1, false),
            /* index (83) */
            new VideoDetailedTiming(2000, 320, 825, 105f, 82.5f, 100f, 165f, 60, 40, 220, P, 5, 5, 95, P, 1, false),
            /* index (84) */
            new VideoDetailedTiming(2970, 410, 1250, 170f, 125f, 100f, 371.25f, 218, 44, 148, P, 4, 5, 161, P, 1, false),
            /* index (85) */
            new VideoDetailedTiming(5280, 1440, 2250, 90f, 225f, 100f, 1188f, 1056, 88, 296, P, 8, 10, 72, P, 1, false),
            /* index (86) */
            new VideoDetailedTiming(6600, 1480, 2250, 90f, 225f, 100f, 1485f, 1096, 88, 296, P, 8, 10, 72, P, 1, false),
            /* index (87) */
            new VideoDetailedTiming(10560, 2880, 4500, 180f, 450f, 100f, 4752f, 2112, 176, 592, P, 16, 20, 144, P, 1, false),
            /* index (88) */
            new VideoDetailedTiming(13200, 2960, 4500, 180f, 450f, 100f, 5940f, 2192, 176, 592, P, 16, 20, 144, P, 1, false),
            /* index (89) */
            new VideoDetailedTiming(5280, 1184, 2250, 90f, 225f, 100f, 1188f, 800, 88, 296, P, 8, 10, 72, P, 1, false),
            // ---------- 119.88/120 Hz ---------- //
            /* index (90) */
            new VideoDetailedTiming(2200, 280, 1125, 22.5f, 67.5f, 120f, 148.5f, 88, 44, 148, P, 2, 5, 15, P, 1, true),
            /* index (91) */
            new VideoDetailedTiming(1650, 370, 750, 30f, 90f, 120f, 148.5f, 110, 40, 220, P, 5, 5, 20, P, 1, false),
            /* index (92) */
            new VideoDetailedTiming(858, 138, 525, 45f, 62.937f, 119.88f, 54f, 16, 62, 60, N, 9, 6, 30, N, 7, false),
            /* index (93) */
            new VideoDetailedTiming(1716, 276, 525, 22.5f, 31.469f, 119.88f, 54f, 38, 124, 114, N, 4, 3, 15, N, 4, true),
            /* index (94) */
            new VideoDetailedTiming(2200, 280, 1125, 45f, 135f, 120f, 297f, 88, 44, 148, P, 4, 5, 36, P, 1, false),
            /* index (95) */
            new VideoDetailedTiming(2000, 320, 825, 105f, 99f, 120f, 198f, 60, 40, 220, P, 5, 5, 95, P, 1, false),
            /* index (96) */
            new VideoDetailedTiming(3300, 740, 1250, 170f, 150f, 120f, 495f, 548, 44, 148, P, 4, 5, 161, P, 1, false),
            /* index (97) */
            new VideoDetailedTiming(4400, 560, 2250, 90f, 270f, 120f, 1188f, 176, 88, 296, P, 8, 10, 72, P, 1, false),
            /* index (98) */
            new VideoDetailedTiming(5500, 380, 2250, 90f, 270f, 120f, 1485f, 164, 88, 128, P, 8, 10, 72, P, 1, false),
            /* index (99) */
            new VideoDetailedTiming(8800, 1120, 4500, 180f, 540f, 120f, 4752f, 352, 176, 592, P, 16, 20, 144, P, 1, false),
            /* index (100) */
            new VideoDetailedTiming(11000, 760, 4500, 180f, 540f, 120f, 5940f, 288, 176, 296, P, 16, 20, 144, P, 1, false),
            /* index (101) */
            new VideoDetailedTiming(4400, 304, 2250, 90f, 270f, 120f, 1188f, 88, 88, 128, P, 8, 10, 72, P, 1, false),
            // ---------- 200 Hz ---------- //
            /* index (102) */
            new VideoDetailedTiming(864, 144, 625, 49f, 125f, 200f, 108f, 12, 64, 68, N, 5, 5, 39, N, 1, false),
            /* index (103) */
            new VideoDetailedTiming(1728, 288, 625, 24.5f, 62.5f, 200f, 108f, 24, 126, 138, N, 2, 3, 19, N, 1, true),
            // ---------- 239.76/240 Hz ---------- //
            /* index (104) */
            new VideoDetailedTiming(858, 138, 525, 45f, 125.874f, 239.76f, 108f, 16, 62, 60, N, 9, 6, 30, N, 7, false),
            /* index (105) */
            new VideoDetailedTiming(1716, 276, 525, 22.5f, 62.937f, 239.763f, 108f, 38, 124, 114, N, 4, 3, 15, N, 4, true)
        };

        /// <summary>
        /// CEA default VIC and video timings.
        /// </summary>
        public static readonly Dictionary<CeaVic, VideoDetailedTiming[]> CeaDefaultVicAndDetailedTimings =
            new Dictionary<CeaVic, VideoDetailedTiming[]>()
            {
                // 24/25/30/48 Hz
                {(CeaVic) 60, new[] {CeaDefaultVideoDetailedTimings[0]}},
                {(CeaVic) 65, new[] {CeaDefaultVideoDetailedTimings[0]}},
                {(CeaVic) 61, new[] {CeaDefaultVideoDetailedTimings[1]}},
                {(CeaVic) 66, new[] {CeaDefaultVideoDetailedTimings[1]}},
                {(CeaVic) 62, new[] {CeaDefaultVideoDetailedTimings[2]}},
                {(CeaVic) 67, new[] {CeaDefaultVideoDetailedTimings[2]}},
                {(CeaVic) 108, new[] {CeaDefaultVideoDetailedTimings[3]}},
                {(CeaVic) 109, new[] {CeaDefaultVideoDetailedTimings[3]}},
                {(CeaVic) 32, new[] {CeaDefaultVideoDetailedTimings[4]}},
                {(CeaVic) 72, new[] {CeaDefaultVideoDetailedTimings[4]}},
                {(CeaVic) 33, new[] {CeaDefaultVideoDetailedTimings[5]}},
                {(CeaVic) 73, new[] {CeaDefaultVideoDetailedTimings[5]}},
                {(CeaVic) 34, new[] {CeaDefaultVideoDetailedTimings[6]}},
                {(CeaVic) 74, new[] {CeaDefaultVideoDetailedTimings[6]}},
                {(CeaVic) 111, new[] {CeaDefaultVideoDetailedTimings[7]}},
                {(CeaVic) 112, new[] {CeaDefaultVideoDetailedTimings[7]}},
                {(CeaVic) 79, new[] {CeaDefaultVideoDetailedTimings[8]}},
                {(CeaVic) 80, new[] {CeaDefaultVideoDetailedTimings[9]}},
                {(CeaVic) 81, new[] {CeaDefaultVideoDetailedTimings[10]}},
                {(CeaVic) 110, new[] {CeaDefaultVideoDetailedTimings[11]}},
                {(CeaVic) 86, new[] {CeaDefaultVideoDetailedTimings[12]}},
                {(CeaVic) 87, new[] {CeaDefaultVideoDetailedTimings[13]}},
                {(CeaVic) 88, new[] {CeaDefaultVideoDetailedTimings[14]}},
                {(CeaVic) 113, new[] {CeaDefaultVideoDetailedTimings[15]}},
                {(CeaVic) 93, new[] {CeaDefaultVideoDetailedTimings[16]}},
                {(CeaVic) 103, new[] {CeaDefaultVideoDetailedTimings[16]}},
                {(CeaVic) 94, new[] {CeaDefaultVideoDetailedTimings[17]}},
                {(CeaVic) 104, new[] {CeaDefaultVideoDetailedTimings[17]}},
                {(CeaVic) 95, new[] {CeaDefaultVideoDetailedTimings[18]}},
                {(CeaVic) 105, new[] {CeaDefaultVideoDetailedTimings[18]}},
                {(CeaVic) 114, new[] {CeaDefaultVideoDetailedTimings[19]}},
                {(CeaVic) 116, new[] {CeaDefaultVideoDetailedTimings[19]}},
                {(CeaVic) 98, new[] {CeaDefaultVideoDetailedTimings[20]}},
                {(CeaVic) 99, new[] {CeaDefaultVideoDetailedTimings[21]}},
                {(CeaVic) 100, new[] {CeaDefaultVideoDetailedTimings[22]}},
                {(CeaVic) 115, new[] {CeaDefaultVideoDetailedTimings[23]}},
                {(CeaVic) 121, new[] {CeaDefaultVideoDetailedTimings[24]}},
                {(CeaVic) 122, new[] {CeaDefaultVideoDetailedTimings[25]}},
                {(CeaVic) 123, new[] {CeaDefaultVideoDetailedTimings[26]}},
                {(CeaVic) 124, new[] {CeaDefaultVideoDetailedTimings[27]}},
                {(CeaVic) 194, new[] {CeaDefaultVideoDetailedTimings[28]}},
                {(CeaVic) 202, new[] {CeaDefaultVideoDetailedTimings[28]}},
                {(CeaVic) 195, new[] {CeaDefaultVideoDetailedTimings[29]}},
                {(CeaVic) 203, new[] {CeaDefaultVideoDetailedTimings[29]}},
                {(CeaVic) 196, new[] {CeaDefaultVideoDetailedTimings[30]}},
                {(CeaVic) 204, new[] {CeaDefaultVideoDetailedTimings[30]}},
                {(CeaVic) 197, new[] {CeaDefaultVideoDetailedTimings[31]}},
                {(CeaVic) 205, new[] {CeaDefaultVideoDetailedTimings[31]}},
                {(CeaVic) 210, new[] {CeaDefaultVideoDetailedTimings[32]}},
                {(CeaVic) 211, new[] {CeaDefaultVideoDetailedTimings[33]}},
                {(CeaVic) 212, new[] {CeaDefaultVideoDetailedTimings[34]}},
                {(CeaVic) 213, new[] {CeaDefaultVideoDetailedTimings[35]}},

                // 50 Hz
                {(CeaVic) 17, new[] {CeaDefaultVideoDetailedTimings[36]}},
                {(CeaVic) 18, new[] {CeaDefaultVideoDetailedTimings[36]}},
                {(CeaVic) 19, new[] {CeaDefaultVideoDetailedTimings[37]}},
                {(CeaVic) 68, new[] {CeaDefaultVideoDetailedTimings[37]}},
                {(CeaVic) 20, new[] {CeaDefaultVideoDetailedTimings[38]}},
                {(CeaVic) 21, new[] {CeaDefaultVideoDetailedTimings[39]}},
                {(CeaVic) 22, new[] {CeaDefaultVideoDetailedTimings[39]}},
                {
                    (CeaVic) 23,
                    new[]
                    {
                        CeaDefaultVideoDetailedTimings[40], CeaDefaultVideoDetailedTimings[41],
                        CeaDefaultVideoDetailedTimings[42]
                    }
                },
                {
                    (CeaVic) 24,
                    new[]
                    {
                        CeaDefaultVideoDetailedTimings[40], CeaDefaultVideoDetailedTimings[41],
                        CeaDefaultVideoDetailedTimings[42]
                    }
                },
                {(CeaVic) 25, new[] {CeaDefaultVideoDetailedTimings[43]}},
                {(CeaVic) 26, new[] {CeaDefaultVideoDetailedTimings[43]}},
                {
                    (CeaVic) 27,
                    new[]
                    {
                        CeaDefaultVideoDetailedTimings[44], CeaDefaultVideoDetailedTimings[45],
                        CeaDefaultVideoDetailedTimings[46]
                    }
                },
                {
                    (CeaVic) 28,
                    new[]
                    {
                        CeaDefaultVideoDetailedTimings[44], CeaDefaultVideoDetailedTimings[45],
                        CeaDefaultVideoDetailedTimings[46]
                    }
                },
                {(CeaVic) 29, new[] {CeaDefaultVideoDetailedTimings[47]}},
                {(CeaVic) 30, new[] {CeaDefaultVideoDetailedTimings[47]}},
                {(CeaVic) 31, new[] {CeaDefaultVideoDetailedTimings[48]}},
                {(CeaVic) 75, new[] {CeaDefaultVideoDetailedTimings[48]}},
                {(CeaVic) 37, new[] {CeaDefaultVideoDetailedTimings[49]}},
                {(CeaVic) 38, new[] {CeaDefaultVideoDetailedTimings[49]}},
                {(CeaVic) 39, new[] {CeaDefaultVideoDetailedTimings[50]}},
                {(CeaVic) 82, new[] {CeaDefaultVideoDetailedTimings[51]}},
                {(CeaVic) 89, new[] {CeaDefaultVideoDetailedTimings[52]}},
                {(CeaVic) 96, new[] {CeaDefaultVideoDetailedTimings[53]}},
                {(CeaVic) 106, new[] {CeaDefaultVideoDetailedTimings[53]}},
                {(CeaVic) 101, new[] {CeaDefaultVideoDetailedTimings[54]}},
                {(CeaVic) 125, new[] {CeaDefaultVideoDetailedTimings[55]}},
                {(CeaVic) 198, new[] {CeaDefaultVideoDetailedTimings[56]}},
                {(CeaVic) 206, new[] {CeaDefaultVideoDetailedTimings[56]}},
                {(CeaVic) 214, new[] {CeaDefaultVideoDetailedTimings[57]}},

                // 59.94/60 Hz
                {(CeaVic) 1, new[] {CeaDefaultVideoDetailedTimings[58]}},
                {(CeaVic) 2, new[] {CeaDefaultVideoDetailedTimings[59]}},
                {(CeaVic) 3, new[] {CeaDefaultVideoDetailedTimings[59]}},
                {(CeaVic) 4, new[] {CeaDefaultVideoDetailedTimings[60]}},
                {(CeaVic) 69, new[] {CeaDefaultVideoDetailedTimings[60]}},
                {(CeaVic) 5, new[] {CeaDefaultVideoDetailedTimings[61]}},
                {(CeaVic) 6, new[] {CeaDefaultVideoDetailedTimings[62]}},
                {(CeaVic) 7, new[] {CeaDefaultVideoDetailedTimings[62]}},
                {(CeaVic) 8, new[] {CeaDefaultVideoDetailedTimings[63], CeaDefaultVideoDetailedTimings[64]}},
                {(CeaVic) 9, new[] {CeaDefaultVideoDetailedTimings[63], CeaDefaultVideoDetailedTimings[64]}},
                {(CeaVic) 10, new[] {CeaDefaultVideoDetailedTimings[65]}},
                {(CeaVic) 11, new[] {CeaDefaultVideoDetailedTimings[65]}},
                {(CeaVic) 12, new[] {CeaDefaultVideoDetailedTimings[66], CeaDefaultVideoDetailedTimings[67]}},
                {(CeaVic) 13, new[] {CeaDefaultVideoDetailedTimings[66], CeaDefaultVideoDetailedTimings[67]}},
                {(CeaVic) 14, new[] {CeaDefaultVideoDetailedTimings[68]}},
                {(CeaVic) 15, new[] {CeaDefaultVideoDetailedTimings[68]}},
                {(CeaVic) 16, new[] {CeaDefaultVideoDetailedTimings[69]}},
                {(CeaVic) 76, new[] {CeaDefaultVideoDetailedTimings[69]}},
                {(CeaVic) 35, new[] {CeaDefaultVideoDetailedTimings[70]}},
                {(CeaVic) 36, new[] {CeaDefaultVideoDetailedTimings[70]}},
                {(CeaVic) 83, new[] {CeaDefaultVideoDetailedTimings[71]}},
                {(CeaVic) 90, new[] {CeaDefaultVideoDetailedTimings[72]}},
                {(CeaVic) 97, new[] {CeaDefaultVideoDetailedTimings[73]}},
                {(CeaVic) 107, new[] {CeaDefaultVideoDetailedTimings[73]}},
                {(CeaVic) 102, new[] {CeaDefaultVideoDetailedTimings[74]}},
                {(CeaVic) 126, new[] {CeaDefaultVideoDetailedTimings[75]}},
                {(CeaVic) 199, new[] {CeaDefaultVideoDetailedTimings[76]}},
                {(CeaVic) 207, new[] {CeaDefaultVideoDetailedTimings[76]}},
                {(CeaVic) 215, new[] {CeaDefaultVideoDetailedTimings[77]}},

                // 100 Hz
                {(CeaVic) 40, new[] {CeaDefaultVideoDetailedTimings[78]}},
                {(CeaVic) 41, new[] {CeaDefaultVideoDetailedTimings[79]}},
                {(CeaVic) 70, new[] {CeaDefaultVideoDetailedTimings[79]}},
                {(CeaVic) 42, new[] {CeaDefaultVideoDetailedTimings[80]}},
                {(CeaVic) 43, new[] {CeaDefaultVideoDetailedTimings[80]}},
                {(CeaVic) 44, new[] {CeaDefaultVideoDetailedTimings[81]}},
                {(CeaVic) 45, new[] {CeaDefaultVideoDetailedTimings[81]}},
                {(CeaVic) 64, new[] {CeaDefaultVideoDetailedTimings[82]}},
                {(CeaVic) 77, new[] {CeaDefaultVideoDetailedTimings[82]}},
                {(CeaVic) 84, new[] {CeaDefaultVideoDetailedTimings[83]}},
                {(CeaVic) 91, new[] {CeaDefaultVideoDetailedTimings[84]}},
                {(CeaVic) 117, new[] {CeaDefaultVideoDetailedTimings[85]}},
                {(CeaVic) 119, new[] {CeaDefaultVideoDetailedTimings[85]}},
                {(CeaVic) 127, new[] {CeaDefaultVideoDetailedTimings[86]}},
                {(CeaVic) 200, new[] {CeaDefaultVideoDetailedTimings[87]}},
                {(CeaVic) 208, new[] {CeaDefaultVideoDetailedTimings[87]}},
                {(CeaVic) 216, new[] {CeaDefaultVideoDetailedTimings[88]}},
                {(CeaVic) 218, new[] {CeaDefaultVideoDetailedTimings[89]}},

                // 119.88/120 Hz
                {(CeaVic) 46, new[] {CeaDefaultVideoDetailedTimings[90]}},
                {(CeaVic) 47, new[] {CeaDefaultVideoDetailedTimings[91]}},
                {(CeaVic) 71, new[] {CeaDefaultVideoDetailedTimings[91]}},
                {(CeaVic) 48, new[] {CeaDefaultVideoDetailedTimings[92]}},
                {(CeaVic) 49, new[] {CeaDefaultVideoDetailedTimings[92]}},
                {(CeaVic) 50, new[] {CeaDefaultVideoDetailedTimings[93]}},
                {(CeaVic) 51, new[] {CeaDefaultVideoDetailedTimings[93]}},
                {(CeaVic) 63, new[] {CeaDefaultVideoDetailedTimings[94]}},
                {(CeaVic) 78, new[] {CeaDefaultVideoDetailedTimings[94]}},
                {(CeaVic) 85, new[] {CeaDefaultVideoDetailedTimings[95]}},
                {(CeaVic) 92, new[] {CeaDefaultVideoDetailedTimings[96]}},
                {(CeaVic) 118, new[] {CeaDefaultVideoDetailedTimings[97]}},
                {(CeaVic) 120, new[] {CeaDefaultVideoDetailedTimings[97]}},
                {(CeaVic) 193, new[] {CeaDefaultVideoDetailedTimings[98]}},
                {(CeaVic) 201, new[] {CeaDefaultVideoDetailedTimings[99]}},
                {(CeaVic) 209, new[] {CeaDefaultVideoDetailedTimings[99]}},
                {(CeaVic) 217, new[] {CeaDefaultVideoDetailedTimings[100]}},
                {(CeaVic) 219, new[] {CeaDefaultVideoDetailedTimings[101]}},

                // 200 Hz
                {(CeaVic) 52, new[] {CeaDefaultVideoDetailedTimings[102]}},
                {(CeaVic) 53, new[] {CeaDefaultVideoDetailedTimings[102]}},
                {(CeaVic) 54, new[] {CeaDefaultVideoDetailedTimings[103]}},
                {(CeaVic) 55, new[] {CeaDefaultVideoDetailedTimings[103]}},

                // 239.76/240 Hz
                {(CeaVic) 56, new[] {CeaDefaultVideoDetailedTimings[104]}},
                {(CeaVic) 57, new[] {CeaDefaultVideoDetailedTimings[104]}},
                {(CeaVic) 58, new[] {CeaDefaultVideoDetailedTimings[105]}},
                {(CeaVic) 59, new[] {CeaDefaultVideoDetailedTimings[105]}}
            };

        /// <summary>
        /// CEA valid pixel repetition factor values.
        /// </summary>
        public static readonly Dictionary<CeaVic, ValidPixelRepeat> CeaDefualtValidPixelRepeatValues
            = new Dictionary<CeaVic, ValidPixelRepeat>()
            {
                {(CeaVic) 1, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 2, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 3, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 4, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 5, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 6, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 7, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 8, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 9, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {
                    (CeaVic) 10, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times,
                        PixelRepetitionFactor.Send3Times,
                        PixelRepetitionFactor.Send4Times,
                        PixelRepetitionFactor.Send5Times,
                        PixelRepetitionFactor.Send6Times,
                        PixelRepetitionFactor.Send7Times,
                        PixelRepetitionFactor.Send8Times,
                        PixelRepetitionFactor.Send9Times,
                        PixelRepetitionFactor.Send10Times
                    }, true)
                },
                {
                    (CeaVic) 11, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times,
                        PixelRepetitionFactor.Send3Times,
                        PixelRepetitionFactor.Send4Times,
                        PixelRepetitionFactor.Send5Times,
                        PixelRepetitionFactor.Send6Times,
                        PixelRepetitionFactor.Send7Times,
                        PixelRepetitionFactor.Send8Times,
                        PixelRepetitionFactor.Send9Times,
                        PixelRepetitionFactor.Send10Times
                    }, true)
                },
                {
                    (CeaVic) 12, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times,
                        PixelRepetitionFactor.Send3Times,
                        PixelRepetitionFactor.Send4Times,
                        PixelRepetitionFactor.Send5Times,
                        PixelRepetitionFactor.Send6Times,
                        PixelRepetitionFactor.Send7Times,
                        PixelRepetitionFactor.Send8Times,
                        PixelRepetitionFactor.Send9Times,
                        PixelRepetitionFactor.Send10Times
                    }, true)
                },
                {
                    (CeaVic) 13, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times,
                        PixelRepetitionFactor.Send3Times,
                        PixelRepetitionFactor.Send4Times,
                        PixelRepetitionFactor.Send5Times,
                        PixelRepetitionFactor.Send6Times,
                        PixelRepetitionFactor.Send7Times,
                        PixelRepetitionFactor.Send8Times,
                        PixelRepetitionFactor.Send9Times,
                        PixelRepetitionFactor.Send10Times
                    }, true)
                },
                {
                    (CeaVic) 14, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times
                    }, true)
                },
                {
                    (CeaVic) 15, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times
                    }, true)
                },
                {(CeaVic) 16, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 17, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 18, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 19, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 20, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 21, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 22, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 23, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 24, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {
                    (CeaVic) 25, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times,
                        PixelRepetitionFactor.Send3Times,
                        PixelRepetitionFactor.Send4Times,
                        PixelRepetitionFactor.Send5Times,
                        PixelRepetitionFactor.Send6Times,
                        PixelRepetitionFactor.Send7Times,
                        PixelRepetitionFactor.Send8Times,
                        PixelRepetitionFactor.Send9Times,
                        PixelRepetitionFactor.Send10Times
                    }, true)
                },
                {
                    (CeaVic) 26, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times,
                        PixelRepetitionFactor.Send3Times,
                        PixelRepetitionFactor.Send4Times,
                        PixelRepetitionFactor.Send5Times,
                        PixelRepetitionFactor.Send6Times,
                        PixelRepetitionFactor.Send7Times,
                        PixelRepetitionFactor.Send8Times,
                        PixelRepetitionFactor.Send9Times,
                        PixelRepetitionFactor.Send10Times
                    }, true)
                },
                {
                    (CeaVic) 27, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times,
                        PixelRepetitionFactor.Send3Times,
                        PixelRepetitionFactor.Send4Times,
                        PixelRepetitionFactor.Send5Times,
                        PixelRepetitionFactor.Send6Times,
                        PixelRepetitionFactor.Send7Times,
                        PixelRepetitionFactor.Send8Times,
                        PixelRepetitionFactor.Send9Times,
                        PixelRepetitionFactor.Send10Times
                    }, true)
                },
                {
                    (CeaVic) 28, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times,
                        PixelRepetitionFactor.Send3Times,
                        PixelRepetitionFactor.Send4Times,
                        PixelRepetitionFactor.Send5Times,
                        PixelRepetitionFactor.Send6Times,
                        PixelRepetitionFactor.Send7Times,
                        PixelRepetitionFactor.Send8Times,
                        PixelRepetitionFactor.Send9Times,
                        PixelRepetitionFactor.Send10Times
                    }, true)
                },
                {
                    (CeaVic) 29, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times
                    }, true)
                },
                {
                    (CeaVic) 30, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times
                    }, true)
                },
                {(CeaVic) 31, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 32, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 33, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 34, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {
                    (CeaVic) 35, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times,
                        PixelRepetitionFactor.Send4Times
                    }, true)
                },
                {
                    (CeaVic) 36, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times,
                        PixelRepetitionFactor.Send4Times
                    }, true)
                },
                {
                    (CeaVic) 37, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times,
                        PixelRepetitionFactor.Send4Times
                    }, true)
                },
                {
                    (CeaVic) 38, new ValidPixelRepeat(new[]
                    {
                        PixelRepetitionFactor.NoRepetition,
                        PixelRepetitionFactor.Send2Times,
                        PixelRepetitionFactor.Send4Times
                    }, true)
                },
                {(CeaVic) 39, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 40, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 41, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 42, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 43, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 44, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 45, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 46, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 47, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 48, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 49, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 50, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 51, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 52, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 53, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 54, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 55, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 56, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 57, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 58, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 59, new ValidPixelRepeat(new[] {PixelRepetitionFactor.Send2Times}, false)},
                {(CeaVic) 60, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 61, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 62, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 63, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 64, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 65, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 66, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 67, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 68, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 69, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 70, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 71, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 72, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 73, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 74, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 75, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 76, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 77, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 78, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 79, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 80, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 81, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 82, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 83, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 84, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 85, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 86, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 87, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 88, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 89, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 90, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 91, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 92, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 93, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 94, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 95, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 96, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 97, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 98, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 99, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 100, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 101, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 102, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 103, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 104, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 105, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 106, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 107, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},

                {(CeaVic) 108, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 109, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 110, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 111, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 112, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 113, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 114, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 115, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 116, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 117, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 118, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 119, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 120, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 121, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 122, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 123, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 124, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 125, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 126, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 127, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},

                {(CeaVic) 193, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 194, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 195, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 196, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 197, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 198, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 199, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 200, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 201, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 202, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 203, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 204, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 205, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 206, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 207, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 208, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 209, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 210, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 211, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 212, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 213, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 214, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 215, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 216, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 217, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 218, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
                {(CeaVic) 219, new ValidPixelRepeat(new PixelRepetitionFactor[1], false)},
            };

        /// <summary>
        /// Collects the codes whose format has an HActive of exactly 4096. Each call scans the
        /// whole format table and returns a new list, so callers may modify the list without
        /// touching the table. If HActive carries the first constructor argument, the table as
        /// written yields eight codes: 98–102, 115, 218 and 219. Codes that are 3840 wide, such as
        /// 93–97, are not included; VicOf4K returns those.
        /// </summary>
        public static List<CeaVic> AllVicsOfTrue4K()
        {
            // Where filters the key/value pairs, Select keeps only the key, and ToList runs the
            // query at once. The list therefore reflects the dictionary's contents at call time.
            // The field is static readonly, so its reference cannot change, but its entries can,
            // and any entry added later with width 4096 would appear here too. Nothing is cached,
            // and the list is empty when no entry matches.
            return CeaDefaultVicAndVideoFormat.Where(x => x.Value.HActive.Equals(4096)).Select(x => x.Key).ToList();
        }

        /// <summary>
        /// Returns the matching formats themselves instead of their codes, using the same 4096
        /// filter as AllVicsOfTrue4K. Both methods enumerate the same dictionary with the same
        /// predicate. As long as the dictionary is not modified between the two calls, the lists
        /// line up position by position: the n-th format belongs to the n-th code.
        /// </summary>
        public static List<CeaVideoFormat> AllVideoFormatOfTrue4K()
        {
            // ToList runs the query at once. If HActive carries the first constructor argument,
            // the table as written yields eight formats, all progressive with AR_256_135, at rates
            // 24, 25, 30, 50, 60, 48, 100 and 120 in enumeration order.
            return CeaDefaultVicAndVideoFormat.Where(x => x.Value.HActive.Equals(4096)).Select(x => x.Value).ToList();
        }

        /// <summary>
        /// Collects the codes whose format has an HActive of exactly 3840. The 4096-wide codes from
        /// AllVicsOfTrue4K are excluded, so a caller wanting both widths must combine the two
        /// results. If HActive carries the first constructor argument, the table as written yields
        /// sixteen codes: 93–97, 103–107, 114, 116 and 117–120. These mix AR_16_9 and AR_64_27
        /// entries.
        /// </summary>
        public static List<CeaVic> VicOf4K()
        {
            // Uses the same scan, filter and project steps as the other two queries, with no
            // caching. Each call returns a fresh list, which is empty when nothing matches.
            // Equality is exact, so a format of any other width, however close to 3840, is not
            // matched.
            return CeaDefaultVicAndVideoFormat.Where(x => x.Value.HActive.Equals(3840)).Select(x => x.Key).ToList();
        }
    }
}
