/*
 * Exposes the timing values of a video extension block as read-only properties. It adds a settable
 * ExtensionFrameRate and a list of 4K frame rates, and signals changes through
 * ExtensionPropertyChanged.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Edid;

namespace FENVAVEL.Desktop.Contracts.Data.EdidManager
{
    /// <summary>
    /// This is the non-generic ICloneable, so a clone comes back as object and must be cast.
    /// </summary>
    public interface IVideoExtensionBlock : ICloneable
    {
        event EventHandler<TimingModelEventArgs> ExtensionPropertyChanged;

        float ExtensionFrameRate { get; set; }

        int ExtVideoHBack { get; }
        int ExtVideoHBlank { get; }
        float ExtVideoHFreqKHz { get; }
        int ExtVideoHFront { get; }
        int ExtVideoHSync { get; }
        SyncPolarity ExtVideoHSyncPolarity { get; }
        int ExtVideoHTotal { get; }
        float ExtVideoPixelClockMHz { get; }
        int ExtVideoVBack { get; }
        float ExtVideoVBlank { get; }
        float ExtVideoVFreqHz { get; }
        int ExtVideoVFront { get; }
        int ExtVideoVSync { get; }
        SyncPolarity ExtVideoVSyncPolarity { get; }
        int ExtVideoVTotal { get; }
        IList<float> FrameRate4KList
        {
            get; set;
        }

        /// <summary>
        /// The ExtVideo values have no setters, so these methods are the way this contract offers
        /// to refresh them or fill them from EDID data.
        /// </summary>
        void RefreshExtensionVideoDetailedTiming();
        void SetPropertiesWithEdidData();

        void Update4KFrameRateOfEdidData(IList<float> updated4KFrameRates);
    }
}
