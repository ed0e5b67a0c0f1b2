using System.Net;
using FENVAVEL.Sys.Network;
using Xunit;

namespace Sys.Tests;

public class NetworkAndMessageTests
{
    [Fact]
    public void NetworkStatusMgr_ListsThisMachinesAdaptersWithLoopback()
    {
        var loopback = Assert.Single(NetworkStatusMgr.AvailableNetworkAdapters, a => IPAddress.Loopback.Equals(a.IPv4Address));

        Assert.Same(loopback, NetworkStatusMgr.GetAdapterByName(loopback.Name));
        Assert.DoesNotContain("127.0.0.1", NetworkStatusMgr.GetLocalIPAddressList());
    }
}
