/*
 * Groups the color depth, color encoding, vsync serration flag, gamma and the detailed timings a
 * display accepts.
 */
using System.Collections.Generic;

namespace FENVAVEL.Edid
{
    public class DisplayAvailableTimings
    {
        #region public members

        public ColorBitDepth ClrBitDepth;
        public bool IsSerrationInVSyncSupported;
        public ColorEncodingFormat ColorFormat;
        public List<DetailedTimingDesc> DetailedTimingDescriptions;
        public float Gamma = 1.0f;

        #endregion
    }
}
