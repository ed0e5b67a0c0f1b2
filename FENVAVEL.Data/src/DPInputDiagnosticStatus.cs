/*
 * Serializable, read-only snapshot of a DisplayPort input's state: hotplug and video-lock flags,
 * the receive lane count and a DisplayPortRxLinkRate.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public class DPInputDiagnosticStatus
    {
        public bool HotplugConnected { get; }
        public bool VideoLocked { get; }
        /// <summary>
        /// Plain int; the constructor does no range check.
        /// </summary>
        public int RxLaneCount { get; }
        public DisplayPortRxLinkRate LinkRate { get; }

        public DPInputDiagnosticStatus(bool hotplugConnected, bool videoLocked, int rxLaneCount, DisplayPortRxLinkRate linkRate)
        {
            HotplugConnected = hotplugConnected;
            VideoLocked = videoLocked;
            RxLaneCount = rxLaneCount;
            LinkRate = linkRate;
        }
    }
}
