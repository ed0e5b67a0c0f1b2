/*
 * Wraps an EdidData buffer and presents its preferred detailed timing as pixel-level properties.
 * The preferred timing is chosen lazily, either the first 18-byte descriptor or the data's
 * highest-resolution preferred timing, and then cached. A VesaCVT12Generator3 is built from that
 * timing by InitCVTGenerator or SetPreferredDetailedTiming. Most getters read the descriptor first
 * and fall back to the generator, but HTotalPixels, VTotalPixels and HRefreshRateKHz read the
 * generator first. Setters write into the descriptor and recompute the checksum, while the size,
 * rate, interlace and blanking-version setters regenerate the whole timing through CVT.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Logging;

namespace FENVAVEL.Edid
{
    /// <summary>
    /// Edid class: wraps edid data and its preferred detailed timing
    /// </summary>
    [Serializable]
    public class Edid : IEdid
    {
        #region private read-only member

        /// <summary>
        /// Static, so every instance logs through one shared queue.
        /// </summary>
        private static readonly TraceQueue Log = new TraceQueue(typeof (Edid));

        #endregion

        #region private members

        private readonly EdidData _edidData;
        /// <summary>
        /// Stays null until InitCVTGenerator finds a preferred timing or SetPreferredDetailedTiming
        /// creates it; many getters use null here to choose their fallback.
        /// </summary>
        private VesaCVT12Generator3 _cvtGenerator;
        /// <summary>
        /// Written by the Interlaced setter and SetPreferredDetailedTiming, and passed to the
        /// generator; the Interlaced getter reads the descriptor instead.
        /// </summary>
        private bool _interlaced;
        /// <summary>
        /// Only SetPreferredDetailedTiming assigns this, and it defaults that argument to false, so
        /// the property setters that call it reset margins to false.
        /// </summary>
        private bool _marginRqd;
        /// <summary>
        /// Cache for the PreferredDetailedTiming getter; SetDefaultEdid clears it, and
        /// SetPreferredDetailedTiming replaces it for sizes above 4095.
        /// </summary>
        private IDetailedTimingDescriptor _preferredDetailedTiming;
        /// <summary>
        /// Used by HActivePixels only when there is no preferred descriptor.
        /// </summary>
        private int _hActive = 1920;
        private int _vActive = 1080;
        /// <summary>
        /// A negative value means the rate has not been read yet; the PreferredFrameRate getter
        /// then replaces it with the descriptor's rate.
        /// </summary>
        private float _frameRate = -60f;
        /// <summary>
        /// Returned by UsededReducedBlanking only when no preferred descriptor exists.
        /// </summary>
        private bool _reducedBlank = true;
        private bool _reducedBlankVer2 = true;

        #endregion

        #region constructors

        /// <summary>
        /// InitCVTGenerator must run after _edidData is assigned, because selecting the preferred
        /// timing reads it.
        /// </summary>
        public Edid()
        {
            _edidData = new EdidData();
            InitCVTGenerator();
        }

        public Edid(byte[] buffer)
        {
            _edidData = new EdidData(buffer);
            InitCVTGenerator();
        }

        public Edid(EdidData edidData)
        {
            _edidData = edidData;
            InitCVTGenerator();
        }

        #endregion

        #region function the encapsulate

        /// <summary>
        /// Reading PreferredDetailedTiming here also triggers and caches the preferred-timing
        /// selection. Reduced blanking is always passed as true, whatever the descriptor's own
        /// flag, and the rate comes from PreferredFrameRate, which caches _frameRate as a side
        /// effect.
        /// </summary>
        public void InitCVTGenerator()
        {
            if (_edidData == null || this.PreferredDetailedTiming == null)
            {
                return;
            }
            _cvtGenerator = new VesaCVT12Generator3(this.HActivePixels,
                                                    this.VActivePixels,
                                                    this.PreferredFrameRate,
                                                    true,
                                                    this.Interlaced,
                                                    this._marginRqd,
                                                    this.UsedReduceBlankingVer2);
        }

        /// <summary>
        /// The generator status and the data's parse result are merged with EdidResult's +
        /// operator; without a generator only a warning result is returned.
        /// </summary>
        public EdidResult CheckEdidParameterStatus()
        {
            if (this._cvtGenerator == null)
            {
                return new EdidResult(false, "Warning: Not call CVT generator.");
            }

            return this._cvtGenerator.StatusCheck() + _edidData.Result;
        }

        #endregion

        #region properties

        /// <summary>
        /// Runs the selection once and caches it. Descriptor 0 is marked Preferred, then compared
        /// with the data's highest-resolution preferred timing by the larger of width and height.
        /// For example, 1920x1080 against 3840x2160 gives 1920 &lt; 3840, so the sharper timing
        /// wins; a tie keeps descriptor 0.
        /// </summary>
        private IDetailedTimingDescriptor PreferredDetailedTiming
        {
            get
            {
                if (this._preferredDetailedTiming == null)
                {
                    // The explicit cast requires descriptor 0 to be an
                    // EdidDetailedTimingDescriptor or null; any other descriptor type throws
                    // InvalidCastException.
                    var edt18_0 = (EdidDetailedTimingDescriptor) _edidData.Get18ByteDescriptor(0);

                    if (edt18_0 != null)
                    {
                        edt18_0.Preferred = true;
                    }

                    IDetailedTimingDescriptor sharpest = this._edidData.PreferredDetailedTimingWithHighestResolution();

                    if (edt18_0 != null && sharpest != null)
                    {
                        if (Math.Max(edt18_0.HActive, edt18_0.VActive) >= Math.Max(sharpest.HActive, sharpest.VActive))
                        {
                            this._preferredDetailedTiming = edt18_0;
                        }
                        else
                        {
                            this._preferredDetailedTiming = sharpest;
                        }
                    }
                    else if (edt18_0 == null && sharpest != null)
                    {
                        this._preferredDetailedTiming = sharpest;
                    }
                    else
                        // in the worst situation, it's just only one detailed timing descriptor block
                    {
                        // If both candidates are null the cache stays null, so the next read
                        // repeats the lookup.
                        this._preferredDetailedTiming = edt18_0;
                    }
                }

                return this._preferredDetailedTiming;
            }
        }

        public EdidData EdidData
        {
            get { return _edidData; }
        }

        /// <summary>
        /// The generator reports MHz, which is scaled to Hz here; the setter does nothing when
        /// there is no preferred descriptor.
        /// </summary>
        public int PixelClockFreqHz
        {
            get
            {
                if (PreferredDetailedTiming != null)
                {
                    return PreferredDetailedTiming.PixelClockFrequencyHz;
                }
                else if (_cvtGenerator != null)
                {
                    return (int) (_cvtGenerator.ActualPixelFrequency*1e6f);
                }

                return 0;
            }
            set
            {
                if (PreferredDetailedTiming != null)
                {
                    PreferredDetailedTiming.PixelClockFrequencyHz = value;
                    _edidData.UpdateChecksum();
                }
            }
        }

        public int HActivePixels
        {
            get { return this.PreferredDetailedTiming == null ? _hActive : this.PreferredDetailedTiming.HActive; }
            // Regenerates the whole timing through CVT with reduced blanking forced on. If
            // SetPreferredDetailedTiming rejects the request, only _hActive changes, and that
            // value is seen only while no descriptor exists.
            set
            {
                _hActive = value;
                SetPreferredDetailedTiming(value, VActivePixels, PreferredFrameRate, true, Interlaced, UsedReduceBlankingVer2);
            }
        }

        /// <summary>
        /// The setter changes only the descriptor, not the generator, so HTotalPixels, which reads
        /// the generator first, can disagree afterwards.
        /// </summary>
        public int HBlankPixels
        {
            get { return this.PreferredDetailedTiming == null ? (_cvtGenerator == null ? 0 : _cvtGenerator.HBlanking) : this.PreferredDetailedTiming.HBlank; }
            set
            {
                if (this.PreferredDetailedTiming != null)
                {
                    this.PreferredDetailedTiming.HBlank = value;
                    this._edidData.UpdateChecksum();
                }
            }
        }

        public int HFrontPorchPixels
        {
            get { return this.PreferredDetailedTiming == null ? (_cvtGenerator == null ? 0 : _cvtGenerator.HFrontPorch) : this.PreferredDetailedTiming.HFrontPorch; }
            set
            {
                if (this.PreferredDetailedTiming != null)
                {
                    this.PreferredDetailedTiming.HFrontPorch = value;
                    this._edidData.UpdateChecksum();
                }
            }
        }

        public int HSyncWidthPixels
        {
            get { return this.PreferredDetailedTiming == null ? (_cvtGenerator == null ? 0 : _cvtGenerator.HSyncWidth) : this.PreferredDetailedTiming.HSyncWidth; }
            set
            {
                if (this.PreferredDetailedTiming != null)
                {
                    this.PreferredDetailedTiming.HSyncWidth = value;
                    this._edidData.UpdateChecksum();
                }
            }
        }

        /// <summary>
        /// Generator first; with only a descriptor, HTotal is active plus blank, for example 1920 +
        /// 280 = 2200.
        /// </summary>
        public int HTotalPixels
        {
            get
            {
                if (_cvtGenerator != null)
                {
                    return _cvtGenerator.HTotal;
                }
                else if (PreferredDetailedTiming != null)
                {
                    return PreferredDetailedTiming.HActive + PreferredDetailedTiming.HBlank;
                }
                return 0;
            }
        }

        public SyncPolarity HPolarity
        {
            get { return this.PreferredDetailedTiming == null ? (_cvtGenerator == null ? SyncPolarity.Positive : _cvtGenerator.HSyncPolarity) : PreferredDetailedTiming.HSyncPolarity; }
            set
            {
                if (this.PreferredDetailedTiming != null)
                {
                    this.PreferredDetailedTiming.HSyncPolarity = value;
                    this._edidData.UpdateChecksum();
                }
            }
        }

        /// <summary>
        /// The generator branch rounds to three decimals: 67.4996 + 0.0005 = 67.5001, times 1000 is
        /// 67500.1, truncated to 67500, divided by 1000 gives 67.5. The descriptor branch divides
        /// pixel clock in Hz by total pixels, for example 148500000 / 2200 = 67500 Hz, truncates to
        /// whole Hz and then converts to kHz.
        /// </summary>
        public float HRefreshRateKHz
        {
            get
            {
                if (_cvtGenerator != null)
                {
                    return (float) Math.Truncate((_cvtGenerator.ActualHFrequency + 0.0005f)*1000)/1000;
                }
                else if (PreferredDetailedTiming != null)
                {
                    return (float) Math.Truncate(PixelClockFreqHz/(float) HTotalPixels + 0.0005f)/1000;
                }
                return 0;
            }
        }

        public int VActivePixels
        {
            get { return this.PreferredDetailedTiming != null ? this.PreferredDetailedTiming.VActive : _vActive; }
            set
            {
                _vActive = value;
                SetPreferredDetailedTiming(HActivePixels, value, PreferredFrameRate, true, Interlaced, UsedReduceBlankingVer2);
            }
        }

        public int VBlankPixels
        {
            get { return this.PreferredDetailedTiming == null ? (_cvtGenerator == null ? 0 : _cvtGenerator.VBlanking) : this.PreferredDetailedTiming.VBlank; }
            set
            {
                if (this.PreferredDetailedTiming != null)
                {
                    this.PreferredDetailedTiming.VBlank = value;
                    this._edidData.UpdateChecksum();
                }
            }
        }

        /// <summary>
        /// The int cast truncates any fractional vertical front porch from the generator.
        /// </summary>
        public int VFrontPorchPixels
        {
            get
            {
                return
                    (int)
                    (this.PreferredDetailedTiming == null
                         ? (_cvtGenerator == null ? 0 : _cvtGenerator.VFrontPorch)
                         : this.PreferredDetailedTiming.VFrontPorch);
            }
            set
            {
                if (this.PreferredDetailedTiming != null)
                {
                    this.PreferredDetailedTiming.VFrontPorch = value;
                    this._edidData.UpdateChecksum();
                }
            }
        }

        public int VSyncWidthPixels
        {
            get
            {
                return
                    (int)
                    (this.PreferredDetailedTiming == null
                         ? (_cvtGenerator == null ? 0 : _cvtGenerator.VSyncWidth)
                         : this.PreferredDetailedTiming.VSyncWidth);
            }
            set
            {
                if (this.PreferredDetailedTiming != null)
                {
                    this.PreferredDetailedTiming.VSyncWidth = value;
                    this._edidData.UpdateChecksum();
                }
            }
        }

        /// <summary>
        /// For interlaced descriptor timings the total is rebuilt from two fields. For example,
        /// VActive 1080 and VBlank 22 give 2 * (22 + 540 + 0.5) = 1125.
        /// </summary>
        public int VTotalPixels
        {
            get
            {
                if (_cvtGenerator != null)
                {
                    return _cvtGenerator.VTotal;
                }
                else if (PreferredDetailedTiming != null)
                {
                    return !Interlaced
                               ? PreferredDetailedTiming.VActive + PreferredDetailedTiming.VBlank
                               : (int) (2*(VBlankPixels + Math.Truncate(VActivePixels/2f) + 0.5));
                }
                return 0;
            }
        }

        public SyncPolarity VPolarity
        {
            get { return this.PreferredDetailedTiming == null ? (_cvtGenerator == null ? SyncPolarity.Negative : _cvtGenerator.VSyncPolarity) : PreferredDetailedTiming.VSyncPolarity; }
            set
            {
                if (this.PreferredDetailedTiming != null)
                {
                    this.PreferredDetailedTiming.VSyncPolarity = value;
                    this._edidData.UpdateChecksum();
                }
            }
        }

        /// <summary>
        /// Converts kHz to Hz per line and divides by lines per frame, truncated to three decimals.
        /// For example, 67.5 kHz with 1125 lines gives 67500000 / 1125 = 60000, which becomes 60.
        /// Without a descriptor it returns a fixed 60.
        /// </summary>
        public float VRefreshRateHz
        {
            get
            {
                if (this.PreferredDetailedTiming != null)
                {
                    return (float) Math.Truncate(1000000*this.HRefreshRateKHz/this.VTotalPixels)/1000;
                }

                return 60;
            }
        }

        public bool IsValidEdid()
        {
            return (_edidData != null) && _edidData.IsValidEdidData;
        }

        public bool UsededReducedBlanking
        {
            get { return PreferredDetailedTiming == null ? _reducedBlank : PreferredDetailedTiming.UsedReducedBlanking; }
        }

        public bool UsedReduceBlankingVer2
        {
            get { return PreferredDetailedTiming == null ? _reducedBlankVer2 : PreferredDetailedTiming.UsedReducedBlankingVer2; }
            set
            {
                _reducedBlankVer2 = value;
                SetPreferredDetailedTiming(HActivePixels, VActivePixels, PreferredFrameRate, true, Interlaced, value);
            }
        }

        /// <summary>
        /// Without a descriptor this is always false, even after the setter stored true in
        /// _interlaced.
        /// </summary>
        public bool Interlaced
        {
            get { return PreferredDetailedTiming == null ? false : PreferredDetailedTiming.Interlaced; }
            set
            {
                _interlaced = value;
                SetPreferredDetailedTiming(HActivePixels, VActivePixels, PreferredFrameRate, true, value, UsedReduceBlankingVer2);
            }
        }

        /// <summary>
        /// When no descriptor exists the first read caches 0, which is not negative, so later reads
        /// never look again. The setter keeps the new value even if SetPreferredDetailedTiming
        /// rejects it.
        /// </summary>
        public float PreferredFrameRate
        {
            get
            {
                if (_frameRate < 0)
                {
                    _frameRate = PreferredDetailedTiming == null ? 0 : PreferredDetailedTiming.FrameRate;
                }
                return _frameRate;
            }
            set
            {
                _frameRate = value;
                SetPreferredDetailedTiming(HActivePixels, VActivePixels, value, true, Interlaced, UsedReduceBlankingVer2);
            }
        }

        /// <summary>
        /// The setter accepts only 24, 25, 30, 48, 50 and 60 and silently ignores any other rate;
        /// the getter returns 0 unless the data has a true 4K timing.
        /// </summary>
        public int FrameRateOfFirstTrue4KInCeaExt1
        {
            get { return HasTrue4K ? _edidData.FrameRateOfTrue4KSVDInCeaExt1 : 0; }

            set
            {
                switch (value)
                {
                    case 24:
                    case 25:
                    case 30:
                    case 48:
                    case 50:
                    case 60:
                        _edidData.FrameRateOfTrue4KSVDInCeaExt1 = value;
                        break;

                    default:
                        break;
                }
            }
        }

        public VideoDetailedTiming DTOfFirstTrue4KSVD
        {
            get { return _edidData == null ? null : _edidData.DTOfFirstTrue4KSVD; }
        }

        public bool HasCeaExtension
        {
            get { return _edidData != null && _edidData.HasCeaExtension; }
        }

        public bool HasDIDExtension
        {
            get { return _edidData != null && _edidData.HasDIDExtension; }
        }

        public List<float> FrameRatesOfTrue4K
        {
            get { return _edidData == null ? null : _edidData.FrameRatesOfTrue4K; }
        }

        public bool HasTrue4K
        {
            get { return _edidData != null && _edidData.HasTrue4K; }
            set
            {
                if (_edidData != null)
                {
                    _edidData.HasTrue4K = value;
                }
            }
        }

        /// <summary>
        /// These color-format setters write only on change and do not recompute the checksum here.
        /// </summary>
        public bool IsYCC444Supported
        {
            get { return _edidData != null && _edidData.IsYCC444Supported; }
            set
            {
                if (_edidData != null && _edidData.IsYCC444Supported != value)
                {
                    _edidData.IsYCC444Supported = value;
                }
            }
        }

        public bool IsYCC422Supported
        {
            get { return _edidData != null && _edidData.IsYCC422Supported; }
            set
            {
                if (_edidData != null && _edidData.IsYCC422Supported != value)
                {
                    _edidData.IsYCC422Supported = value;
                }
            }
        }

        public bool IsYCC420Supported
        {
            get { return _edidData != null && _edidData.IsCeaYCC420Supported; }
            set
            {
                if (_edidData != null && _edidData.IsCeaYCC420Supported != value)
                {
                    _edidData.IsCeaYCC420Supported = value;
                }
            }
        }

        #endregion

        #region edid data functions

        public VideoDetailedTiming VideoDetailedTimingOfTrue4KAt(float frameRate)
        {
            return _edidData == null ? null : _edidData.VideoDetailedTimingOfTrue4KAt(frameRate);
        }

        public void SetSupportedColorBitDepth(ColorBitDepth bitDepth)
        {
            if (_edidData != null)
            {
                _edidData.SetSupportedColorBitDepth(bitDepth);
            }
        }

        public void AppendExtensionBlock(EdidExtensionTag blockTag = EdidExtensionTag.CEA_EXT)
        {
            Log.Info("Append a new edid {0} extension block", new object[] {blockTag.ToString()});
            _edidData.AppendExtensionBlock(blockTag);
        }

        public void RemoveLastExtensionBlock()
        {
            Log.Info("Remove the last extension block from edid data.");
            _edidData.RemoveLastExtensionBlock();
        }

        #endregion

        #region public member functions

        /// <summary>
        /// The bytes are loaded into _edidData before validation, so on failure the data is already
        /// replaced while the old cached timing and generator remain. On success the cache, the -60
        /// rate sentinel and the generator are reset, so everything is rebuilt from the new data.
        /// </summary>
        public bool SetDefaultEdid(byte[] buffer)
        {
            _edidData.FromByteArray(buffer);
            if (!_edidData.IsValidEdidData)
            {
                Log.Warn("This {0} bytes array is not valid EDID data.", new object[] {buffer.Length});
                return false;
            }
            _preferredDetailedTiming = null;
            _frameRate = -60f;
            _cvtGenerator = null;
            InitCVTGenerator();
            return true;
        }

        public void SetEdidVersion(EdidVersionRevision ver)
        {
            this._edidData.EdidVersion = ver;
            this._edidData.UpdateChecksum();
        }

        public void SetSerialNumber(int serialNum)
        {
            Log.Trace("Update EDID serial number {0}", new object[] {serialNum});
            _edidData.VendorInformation.SerialNumber = serialNum;
            _edidData.UpdateChecksum();
        }

        /// <summary>
        /// Rejects a zero size, any rate below 1, more than one extended data block, or a cache
        /// that is still empty; constructors fill the cache through InitCVTGenerator. Only then are
        /// the fields stored and the generator created or recalculated.
        /// </summary>
        public bool SetPreferredDetailedTiming(int hActiveResolution, int vActiveResolution, float frameRate, bool useReducedBlanking = true, bool interlaced = false, bool useReducedBlankingVer2 = true, bool marginRqd = false)
        {
            Log.Trace("Update edid preferred video timing block" +
                      " with hActive = {0}, vActive = {1}, frame rate = {2}, {3} reduced blanking",
                      new object[]
                          {
                              hActiveResolution, vActiveResolution, frameRate,
                              useReducedBlanking ? "with" : "without"
                          });

            if (hActiveResolution == 0 || vActiveResolution == 0 || frameRate < 1)
            {
                return false;
            }

            if (this._edidData.NumOfExtendedDataBlocksDefined > 1 || _preferredDetailedTiming == null)
            {
                return false;
            }

            _hActive = hActiveResolution;
            _vActive = vActiveResolution;
            _frameRate = frameRate;
            _reducedBlankVer2 = useReducedBlankingVer2;
            _interlaced = interlaced;
            _marginRqd = marginRqd;

            if (_cvtGenerator == null)
            {
                _cvtGenerator = new VesaCVT12Generator3(_hActive, _vActive, _frameRate, useReducedBlanking, _interlaced, _marginRqd, _reducedBlankVer2);
            }
            else
            {
                _cvtGenerator.Recaculate(_hActive, _vActive, _frameRate, useReducedBlanking, _interlaced, _marginRqd, _reducedBlankVer2);
            }

            // 4095 is the largest active count a 12-bit field of a standard 18-byte descriptor can
            // hold. Larger sizes, such as 5120x2880, are moved into a DisplayID extension, and the
            // target descriptor is taken from there.
            if (Math.Max(_hActive, _vActive) > 4095)
            {
                _edidData.ModifyOrAddDIDFactoryExtension();
                _preferredDetailedTiming = _edidData.PreferredDetailedTimingWithHighestResolution();
            }

            // update the detailed timing description based on the edid standard
            if (_preferredDetailedTiming == null)
            {
                return false;
            }

            // The DisplayID section checksums are updated before the base block checksum, so the
            // outer sum covers the already corrected inner bytes.
            UpdateEdidDetailedTimingDescBlock(_cvtGenerator, ref _preferredDetailedTiming);

            // update the checksum bytes
            _edidData.ExtendedData?.UpdateDIDSectionChecksums();

            _edidData.UpdateChecksum();
            return true;
        }

        /// <summary>
        /// A length difference answers true without parsing; otherwise the bytes are parsed and
        /// compared with EdidData.Equals.
        /// </summary>
        public bool IsNeededToUpdateEdid(byte[] buffer)
        {
            if (buffer.Length != _edidData.Raw.Length)
            {
                return true;
            }

            var temp = new EdidData(buffer);
            return !_edidData.Equals(temp);
        }

        /// <summary>
        /// Pixel clock is scaled from MHz to Hz, and vertical porch and sync width are truncated to
        /// int when copied into the descriptor.
        /// </summary>
        private void UpdateEdidDetailedTimingDescBlock(VesaCVT12Generator3 generator, ref IDetailedTimingDescriptor desc)
        {
            desc.PixelClockFrequencyHz = (int) (generator.ActualPixelFrequency*1e6);
            desc.HActive = generator.HActive;
            desc.HBlank = generator.HBlanking;
            desc.HSyncWidth = generator.HSyncWidth;
            desc.HFrontPorch = generator.HFrontPorch;
            desc.HSyncPolarity = generator.HSyncPolarity;

            desc.VActive = generator.VActive;
            desc.VBlank = generator.VBlanking;
            desc.VSyncPolarity = generator.VSyncPolarity;
            desc.VFrontPorch = (int) generator.VFrontPorch;
            desc.VSyncWidth = (int) generator.VSyncWidth;
            desc.Interlaced = generator.Interlaced;
            desc.FrameRate = generator.FrameRate;
        }

        #endregion

        #region descriptor setters

        /// <summary>
        /// These setters change the passed EdidData at the given descriptor index rather than this
        /// instance's data, recompute its checksum and return the same object so calls can be
        /// chained; the cast throws if that descriptor is not a detailed timing.
        /// </summary>
        public EdidData SetPixelClockFreqHz(EdidData edid, int freq, int index = 0)
        {
            ((EdidDetailedTimingDescriptor) edid.Get18ByteDescriptor(index)).PixelClockFrequencyHz = freq;
            edid.UpdateChecksum();
            return edid;
        }

        public EdidData SetHActivePixels(EdidData edid, int hActive, int index = 0)
        {
            ((EdidDetailedTimingDescriptor) edid.Get18ByteDescriptor(index)).HActive = hActive;
            edid.UpdateChecksum();
            return edid;
        }

        public EdidData SetHFrontPorchPixels(EdidData edid, int hFront, int index = 0)
        {
            ((EdidDetailedTimingDescriptor) edid.Get18ByteDescriptor(index)).HFrontPorch = hFront;
            edid.UpdateChecksum();
            return edid;
        }

        public EdidData SetHSyncWidthPixels(EdidData edid, int hSync, int index = 0)
        {
            ((EdidDetailedTimingDescriptor) edid.Get18ByteDescriptor(index)).HSyncWidth = hSync;
            edid.UpdateChecksum();
            return edid;
        }

        public EdidData SetHDigitalSeparateSync(EdidData edid, SyncPolarity polarity, int index = 0)
        {
            ((EdidDetailedTimingDescriptor) edid.Get18ByteDescriptor(index)).HSyncPolarity = polarity;
            edid.UpdateChecksum();
            return edid;
        }

        public EdidData SetVActivePixels(EdidData edid, int vActive, int index = 0)
        {
            ((EdidDetailedTimingDescriptor) edid.Get18ByteDescriptor(index)).VActive = vActive;
            edid.UpdateChecksum();
            return edid;
        }

        public EdidData SetVFrontPorchPixels(EdidData edid, int vFront, int index = 0)
        {
            ((EdidDetailedTimingDescriptor) edid.Get18ByteDescriptor(index)).VFrontPorch = vFront;
            edid.UpdateChecksum();
            return edid;
        }

        public EdidData SetVSyncWidthPixels(EdidData edid, int vSync, int index = 0)
        {
            ((EdidDetailedTimingDescriptor) edid.Get18ByteDescriptor(index)).VSyncWidth = vSync;
            edid.UpdateChecksum();
            return edid;
        }

        public EdidData SetVDigitalSeparateSync(EdidData edid, SyncPolarity polarity, int index = 0)
        {
            ((EdidDetailedTimingDescriptor) edid.Get18ByteDescriptor(index)).VSyncPolarity = polarity;
            edid.UpdateChecksum();
            return edid;
        }

        #endregion

        /// <summary>
        /// Delegates to EdidHelper and leaves this instance unchanged.
        /// </summary>
        public DisplayAvailableTimings ParseAvailbleTimingFromOuput(byte[] edidBytes)
        {
            return EdidHelper.ParseMonitorEdid(edidBytes);
        }
    }
}
