/*
 * Holds one display timing: the requested active size, frame rate and blanking options, plus the
 * horizontal and vertical totals, porches, sync widths and polarities written into an EDID
 * detailed timing block. The constructor fills the block values in one of two ways. When hTotal or
 * vTotal is zero, it builds a VesaCVT12Generator3 from the same size, rate and flags and copies
 * that generator's results. Otherwise it takes the given values unchanged. ToString gives a short
 * resolution and rate label.
 */
namespace FENVAVEL.Edid
{
    [System.Serializable]
    public class DetailedTimingDesc
    {
        #region members

        public int HActive;
        public int VActive;
        public float FrameRate;
        public bool UsedReducedBlanking;
        public bool UsedReducedBlankingVer2;
        public bool Interlaced;
        public bool MarginRqd;

        // the parametres that used for edid timing descriptor block
        public int HTotal;
        public int HFrontPorch;
        public int HSyncWidth;
        public int VTotal;
        /// <summary>
        /// Vertical porch and sync width are floats so the generator's values can be copied without
        /// conversion.
        /// </summary>
        public float VFrontPorch;
        public float VSyncWidth;
        public SyncPolarity VSyncPolType;
        public SyncPolarity HSyncPolType;
        /// <summary>
        /// ToString checks this field to add the "(I)" mark; the constructor assigns Interlaced,
        /// not this field, so it stays false unless set directly.
        /// </summary>
        public bool IsInterlaced;
        /// <summary>
        /// The constructor always overwrites this default with its isCVTSupported argument.
        /// </summary>
        public bool IsCVTSupported = true;
        public bool IsPrefered;
        public EdidDTDStereoViewingMode StereoViewingSupport;
        public bool IsNotSupportBT2020RGB;
        public bool IsNotSupportBT2020YCC;

        #endregion

        #region constructors

        public DetailedTimingDesc(int hActive,
                                  int vActive,
                                  float frameRate,
                                  bool useReducedBlanking = true,
                                  bool useReducedBlankingVer2 = false,
                                  bool isCVTSupported = true,
                                  bool interlaced = false,
                                  int hTotal = 0,
                                  int hFrontPorch = 0,
                                  int hSyncWidth = 0,
                                  SyncPolarity hSyncPol = SyncPolarity.Negative,
                                  int vTotal = 0,
                                  float vFrontPorch = 0,
                                  float vSyncWidth = 0,
                                  SyncPolarity vSyncPol = SyncPolarity.Negative,
                                  EdidDTDStereoViewingMode stereoViewingSupport = EdidDTDStereoViewingMode.NormalDisplay,
                                  bool isPrefered = false,
                                  bool notSupportBt2020RGB = false,
                                  bool notSupportBT2020YCC = false,
                                  bool marginRqd = false)
        {
            // the parameters is calculated by VESA CVT v1.2 and v2.0
            this.HActive = hActive;
            this.VActive = vActive;
            this.FrameRate = frameRate;
            this.UsedReducedBlanking = useReducedBlanking;
            this.UsedReducedBlankingVer2 = useReducedBlankingVer2;
            this.Interlaced = interlaced;
            this.MarginRqd = marginRqd;
            this.IsCVTSupported = isCVTSupported;
            this.IsPrefered = isPrefered;
            this.StereoViewingSupport = stereoViewingSupport;
            this.IsNotSupportBT2020RGB = notSupportBt2020RGB;
            this.IsNotSupportBT2020YCC = notSupportBT2020YCC;

            // A zero in either total makes the constructor compute all eight block values, so any
            // porch, sync or polarity arguments are discarded. For example, hTotal 2200 with
            // vTotal 0 still takes HTotal from the generator.
            if (hTotal == 0 || vTotal == 0) // calculate
            {
                // The generator takes marginRqd before useReducedBlankingVer2, an order that
                // differs from this constructor's parameter list.
                var vesaCvt = new VesaCVT12Generator3(hActive,
                                                      vActive,
                                                      frameRate,
                                                      useReducedBlanking,
                                                      interlaced,
                                                      marginRqd,
                                                      useReducedBlankingVer2);
                this.HTotal = vesaCvt.HTotal;
                this.HFrontPorch = vesaCvt.HFrontPorch;
                this.HSyncWidth = vesaCvt.HSyncWidth;
                this.HSyncPolType = vesaCvt.HSyncPolarity;
                this.VTotal = vesaCvt.VTotal;
                this.VFrontPorch = vesaCvt.VFrontPorch;
                this.VSyncWidth = vesaCvt.VSyncWidth;
                this.VSyncPolType = vesaCvt.VSyncPolarity;
            }
            else // parameters is in EDID feature support DTD
            {
                this.HTotal = hTotal;
                this.HFrontPorch = hFrontPorch;
                this.HSyncWidth = hSyncWidth;
                this.HSyncPolType = hSyncPol;

                this.VTotal = vTotal;
                this.VFrontPorch = vFrontPorch;
                this.VSyncWidth = vSyncWidth;
                this.VSyncPolType = vSyncPol;
            }
        }

        #endregion

        #region public member functions

        /// <summary>
        /// Produces text such as "1920x1080@60". string.Format uses the current culture, so a
        /// fractional rate such as 59.94 may print with a comma as the decimal separator.
        /// </summary>
        public override string ToString()
        {
            if (this.IsInterlaced)
            {
                return string.Format("{0}x{1}@{2} (I)", this.HActive, this.VActive, this.FrameRate);
            }
            else
            {
                return string.Format("{0}x{1}@{2}", this.HActive, this.VActive, this.FrameRate);
            }
        }
    }

    #endregion
}
