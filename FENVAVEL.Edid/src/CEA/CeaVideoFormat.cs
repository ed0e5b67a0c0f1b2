using System;
using System.Linq;

namespace FENVAVEL.Edid.CEA
{
    [Serializable()]
    public class CeaVideoFormat
    {
        public int HActive;
        public int VActive;
        public VideoScanType ScanType;
        public int FrameRate;
        public PictureAspectRatio PictureAR;


        public CeaVideoFormat(int hActive, int vActive, VideoScanType scanType, int frameRate, PictureAspectRatio picAR)
        {
            HActive = hActive;
            VActive = vActive;
            ScanType = scanType;
            FrameRate = frameRate;
            PictureAR = picAR;
        }

        /// <summary>
        /// frame rate may be real like 59.94Hz or ideal number
        /// In CEA-861B DTDs had been used to support ideal number as a ‘framerate’, while CEA-861-D could clarify a real number framerate
        /// from the function a real frame rate precise to 3 decimals could be derived
        /// _ref CEA_861_F-2013
        /// </summary>
        /// <returns>field rate is the real number framerate</returns>
        public float FieldRate
        {
            get
            {
                // Rates not divisible by 6 are taken as exact; others are scaled by 1000/1001-style
                // 0.1%, e.g. 30 gives 29.97.
                if (FrameRate % 6 != 0) { return this.FrameRate; }
                else { return (float)(FrameRate - FrameRate * 0.001); }
            }
        }

        public CeaVideoFormat GetDefaultVideoFormat(CeaVic vic)
        {
            return CeaDefaultVideoFormats.CeaDefaultVicAndVideoFormat[vic];
        }

        public VideoDetailedTiming[] GetDefaultVideoDetailedTiming(CeaVic vic)
        {
            return CeaDefaultVideoFormats.CeaDefaultVicAndDetailedTimings[vic];
        }

        public override string ToString()
        {
            // Example output: 1920_1080_60_P_ followed by the aspect ratio name.
            return string.Format("{0}_{1}_{2}_{3}_{4}", HActive, VActive, FrameRate, ScanType == VideoScanType.Interlaced ? "I" : "P", PictureAR.ToString());
        }
    }
}
