/*
 * Groups uptime, a NetworkStatus snapshot and temperature readings into one tuple. ToString nests
 * each part's own text, and a null part prints as empty.
 */
using System;

namespace FENVAVEL.Data.System;

public class SystemStatus(TimeSpan uptime, NetworkStatus networkStatus, SystemTemperatures temperatures) : Tuple<TimeSpan, NetworkStatus, SystemTemperatures>(uptime, networkStatus, temperatures)
{
    public TimeSpan Uptime => Item1;

    public NetworkStatus NetworkStatus => Item2;

    public SystemTemperatures Temperatures => Item3;

    public override string ToString()
    {
        return $"Uptime:{Uptime} NetworkStatus:{NetworkStatus} Temperatures:{Temperatures}";
    }
}
