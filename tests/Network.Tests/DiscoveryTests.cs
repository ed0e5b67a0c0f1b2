/*
 * Checks node discovery over mDNS, the text round trip of ModelId, and multicast delivery from
 * sender to receiver. The discovery test advertises a service named by a fresh node id with three
 * properties, then waits until NodeDiscovery reports that id and compares the parsed fields.
 */
using System.Net;
using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Network;
using FENVAVEL.Network.Mdns;
using Xunit;

namespace Network.Tests;

public class DiscoveryTests
{
    [Fact]
    public void AdvertisedNodeIsFound()
    {
        Netns.Require();
        var nodeId = Guid.NewGuid();
        // Advertising is limited to interfaces that IsValidCommunicationInterface accepts.
        using var advertiser = new ServiceDiscovery(interfaces => interfaces.Where(NetworkUtils.IsValidCommunicationInterface));
        var profile = new ServiceProfile(nodeId.ToString(), "echo.fenvavel");
        profile.AddProperty("host_name", "node-a");
        profile.AddProperty("model_id", "E4K-KVM-SDI-4X4");
        profile.AddProperty("fw_version", "1.2.3");
        advertiser.Advertise(profile);

        using var discovery = new NodeDiscovery();
        var found = new ManualResetEventSlim();
        // NodesUpdated fires for any change; the event is only set once this node id appears.
        discovery.NodesUpdated += d => { if (d.GetNodeInfo(nodeId) != null) found.Set(); };
        discovery.Start();

        Assert.True(found.Wait(10000));
        var node = discovery.GetNodeInfo(nodeId);
        Assert.Equal("node-a", node.Name);
        Assert.Equal(4, node.ModelId.Inputs);
        // The property text "1.2.3" has to come back as a Version.
        Assert.Equal(new Version(1, 2, 3), node.Version);
    }

    [Fact]
    public void ModelIdWithoutIoInterfaceKeepsItsCountsThroughText()
    {
        // A null IO interface must survive ToString and parsing back without shifting the input,
        // output and revision numbers.
        var parsed = new ModelId(new ModelId("E4K", "KVM", null, 4, 4, 1).ToString());

        Assert.Null(parsed.IOInterface);
        Assert.Equal((4, 4, 1), (parsed.Inputs, parsed.Outputs, parsed.Rev));
    }

    [Fact]
    public async Task MulticastReachesReceiver()
    {
        Netns.Require();
        var group = new IPEndPoint(IPAddress.Parse("239.255.10.1"), 15010);
        using var receiver = new MulticastReceiver(group.Address, group.Port);
        using var sender = new MulticastSender();
        var received = new TaskCompletionSource<byte[]>();
        // TrySetResult keeps any later datagram from throwing once the first one has been taken.
        receiver.MessageReceived += (s, r) => received.TrySetResult(r.Buffer);

        await sender.SendAsync(group, new byte[] { 7, 8, 9 });

        // Waits at most five seconds for the payload to arrive unchanged.
        Assert.Equal(new byte[] { 7, 8, 9 }, await received.Task.WaitAsync(TimeSpan.FromSeconds(5)));
    }
}
