/*
 * Event data that carries the network status after a change and the status before it, as two
 * public fields filled by the constructor.
 */
using System;
using FENVAVEL.Data.System;

namespace Calrevel.Common
{
    public class NetworkUpdatedEventArgs : EventArgs
    {
        public NetworkStatus CurrentStatus;
        public NetworkStatus PreviousStatus;

        public NetworkUpdatedEventArgs(NetworkStatus currentStatus, NetworkStatus previousStatus)
        {
            CurrentStatus = currentStatus;
            PreviousStatus = previousStatus;
        }
    }
}
