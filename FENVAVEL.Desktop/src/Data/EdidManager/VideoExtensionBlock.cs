/*
 * Exposes the true-4K detailed timing of an EDID at one selected frame rate as flat read-only
 * values. The constructor loads the rate list from the EDID data, picks the first rate and looks
 * up its timing. Each later change of ExtensionFrameRate repeats the lookup through the EDID's
 * extended data and then notifies listeners. Writing rates back goes the other way: it replaces
 * the extended data's list and touches neither FrameRate4KList nor the cached timing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Desktop.Contracts.Data.EdidManager;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;

namespace FENVAVEL.Desktop.Data.EdidManager
{
    /// <summary>
    /// The 4K timing of an EDID's extension blocks at one frame rate, read from the EDID data.
    /// </summary>
    public class VideoExtensionBlock : IVideoExtensionBlock
    {
        /// <summary>
        /// May be null; every use goes through null-conditional access, so a block built on null
        /// data yields an empty rate list and all-zero timing values.
        /// </summary>
        private readonly EdidData _edidData;
        /// <summary>
        /// Cached result of the last lookup; the Ext* getters only read it, so it changes only when
        /// RefreshExtensionVideoDetailedTiming runs.
        /// </summary>
        private VideoDetailedTiming _timing;
        private float _extensionFrameRate;

        public VideoExtensionBlock(EdidData edidData)
        {
            _edidData = edidData;
            SetPropertiesWithEdidData();
        }

        public event EventHandler<TimingModelEventArgs> ExtensionPropertyChanged;

        /// <summary>
        /// Setting the rate recomputes the timings and raises ExtensionPropertyChanged.
        /// </summary>
        public float ExtensionFrameRate
        {
            get => _extensionFrameRate;
            // There is no equality check, so assigning the current rate again still repeats the
            // lookup and raises the event.
            set
            {
                _extensionFrameRate = value;
                RefreshExtensionVideoDetailedTiming();
                // The event fires only after the refresh, so handlers that read the Ext* values
                // see the timing for the new rate.
                ExtensionPropertyChanged?.FireEvent(this, new TimingModelEventArgs(false));
            }
        }

        // No 4K timing at the rate reads as zeros.
        public int ExtVideoHBack => _timing?.HBack ?? 0;
        public int ExtVideoHBlank => _timing?.HBlank ?? 0;
        public float ExtVideoHFreqKHz => _timing?.HFreqKHz ?? 0;
        public int ExtVideoHFront => _timing?.HFront ?? 0;
        public int ExtVideoHSync => _timing?.HSync ?? 0;
        public SyncPolarity ExtVideoHSyncPolarity => _timing?.HSyncPolarity ?? default;
        public int ExtVideoHTotal => _timing?.HTotal ?? 0;
        public float ExtVideoPixelClockMHz => _timing?.PixelClockMHz ?? 0;
        public int ExtVideoVBack => _timing?.VBack ?? 0;
        public float ExtVideoVBlank => _timing?.VBlank ?? 0;
        public float ExtVideoVFreqHz => _timing?.VFreqHz ?? 0;
        public int ExtVideoVFront => _timing?.VFront ?? 0;
        public int ExtVideoVSync => _timing?.VSync ?? 0;
        public SyncPolarity ExtVideoVSyncPolarity => _timing?.VSyncPolarity ?? default;
        public int ExtVideoVTotal => _timing?.VTotal ?? 0;

        public IList<float> FrameRate4KList { get; set; } = new List<float>();

        /// <summary>
        /// A null EDID or null extended data leaves _timing null.
        /// </summary>
        public void RefreshExtensionVideoDetailedTiming() =>
            _timing = _edidData?.ExtendedData?.VideoDetailedTimingOfTrue4KAt(ExtensionFrameRate);

        /// <summary>
        /// Reloads the 4K rates from the EDID data and takes the first of them as the current rate.
        /// </summary>
        public void SetPropertiesWithEdidData()
        {
            FrameRate4KList = _edidData?.FrameRatesOfTrue4K ?? new List<float>();
            // Writes the field, not the property, so loading raises no ExtensionPropertyChanged.
            // An empty list gives FirstOrDefault's 0 as the rate.
            _extensionFrameRate = FrameRate4KList.FirstOrDefault();
            RefreshExtensionVideoDetailedTiming();
        }

        public void Update4KFrameRateOfEdidData(IList<float> updated4KFrameRates)
        {
            // Does nothing when there is no extended data or no list. ToList stores a fresh list,
            // so later edits to the caller's list do not reach the EDID.
            if (_edidData?.ExtendedData == null || updated4KFrameRates == null) return;
            _edidData.ExtendedData.FrameRatesOfTrue4K = updated4KFrameRates.ToList();
        }

        public object Clone()
        {
            // MemberwiseClone is shallow: the copy shares _edidData and the cached _timing object
            // with the original.
            var copy = (VideoExtensionBlock)MemberwiseClone();
            // The copy gets its own rate list, so adding or removing rates on one instance leaves
            // the other's list alone.
            copy.FrameRate4KList = FrameRate4KList?.ToList();
            // Clearing the event keeps the original's subscribers from hearing rate changes made
            // on the copy.
            copy.ExtensionPropertyChanged = null;
            return copy;
        }
    }
}
