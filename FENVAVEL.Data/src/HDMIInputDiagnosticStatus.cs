/*
 * Serializable, read-only set of eight boolean flags describing an HDMI input's state, filled
 * positionally by the constructor.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public class HDMIInputDiagnosticStatus
    {
        public bool Power5v_Filtered { get; }
        public bool HotplugConnected { get; }
        public bool RxModeHdmi { get; }
        public bool VideoLocked_Filtered { get; }
        public bool FourtiethMode { get; }
        public bool TransceiverLocked { get; }
        public bool RxReady { get; }
        public bool PllLocked { get; }

        /// <summary>
        /// Parameters map one-to-one onto the properties in declaration order; transceivedLocked
        /// fills TransceiverLocked, and the underscore properties take parameters without
        /// underscores. Because every argument is a bool, swapping two at a call site still
        /// compiles.
        /// </summary>
        public HDMIInputDiagnosticStatus(bool power5vFiltered, bool hotplugConnected, bool rxModeHdmi,
            bool videoLockedFiltered, bool fourtiethMode, bool transceivedLocked, bool rxReady, bool pllLocked)
        {
            Power5v_Filtered = power5vFiltered;
            HotplugConnected = hotplugConnected;
            RxModeHdmi = rxModeHdmi;
            VideoLocked_Filtered = videoLockedFiltered;
            FourtiethMode = fourtiethMode;
            TransceiverLocked = transceivedLocked;
            RxReady = rxReady;
            PllLocked = pllLocked;
        }
    }
}
