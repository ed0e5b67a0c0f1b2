/*
 * Disposable interface whose single operation replaces subscriptions, given as string keys mapped
 * to read-only lists of IP addresses.
 */
using System;
using System.Collections.Generic;
using System.Net;
using FENVAVEL.Echo.Common;

namespace FENVAVEL.Echo.Network;

public interface IEssenceMulticastManager : IDisposable
{
    void UpdateSubscriptions(Dictionary<string, IReadOnlyList<IPAddress>> subscriptions);
}
