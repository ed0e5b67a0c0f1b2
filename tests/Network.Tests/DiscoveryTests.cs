/*
 * Tests node discovery over mDNS, the text form of ModelId, multicast send and receive, and which
 * address the interface multicast manager binds. The tests that open real sockets call
 * Netns.Require first, and the two that work only on objects skip it. FakeInterface lists unicast
 * addresses in a chosen order, so the reflection-based test can check which one the manager picks.
 * In that test the manager is built through Activator and read through reflection, so its type and
 * field are found by name.
 */
using System.Net;
using System.Net.NetworkInformation;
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
        // The advertiser is given a filter that keeps only the interfaces
        // NetworkUtils.IsValidCommunicationInterface accepts.
        using var advertiser = new ServiceDiscovery(interfaces => interfaces.Where(NetworkUtils.IsValidCommunicationInterface));
        var profile = new ServiceProfile(nodeId.ToString(), "echo.fenvavel");
        profile.AddProperty("host_name", "node-a");
        profile.AddProperty("model_id", "E4K-KVM-SDI-4X4");
        profile.AddProperty("fw_version", "1.2.3");
        advertiser.Advertise(profile);

        using var discovery = new NodeDiscovery();
        // The handler can run many times before this node shows up, so it checks for the node on
        // each update, and calling Set more than once does no harm.
        var found = new ManualResetEventSlim();
        // The handler is subscribed before Start so that no update raised at start-up is missed.
        discovery.NodesUpdated += d => { if (d.GetNodeInfo(nodeId) != null) found.Set(); };
        discovery.Start();

        // Wait returns false after 10000 ms, which fails the test instead of letting it hang.
        Assert.True(found.Wait(10000));
        var node = discovery.GetNodeInfo(nodeId);
        Assert.Equal("node-a", node.Name);
        Assert.Equal(4, node.ModelId.Inputs);
        Assert.Equal(new Version(1, 2, 3), node.Version);
    }

    [Fact]
    public void ModelIdWithoutIoInterfaceKeepsItsCountsThroughText()
    {
        // This is a round trip: a ModelId with a null IO interface is turned into text by ToString
        // and parsed back through the string constructor.
        var parsed = new ModelId(new ModelId("E4K", "KVM", null, 4, 4, 1).ToString());

        Assert.Null(parsed.IOInterface);
        // Comparing tuples checks all three counts in one assertion.
        Assert.Equal((4, 4, 1), (parsed.Inputs, parsed.Outputs, parsed.Rev));
    }

    [Fact]
    public async Task MulticastReachesReceiver()
    {
        Netns.Require();
        var group = new IPEndPoint(IPAddress.Parse("239.255.10.1"), 15010);
        using var receiver = new MulticastReceiver(group.Address, group.Port);
        using var sender = new MulticastSender();
        // TrySetResult keeps only the first buffer, and later calls from repeated events do not
        // throw.
        var received = new TaskCompletionSource<byte[]>();
        // The receiver is created and subscribed before anything is sent, so the datagram cannot
        // arrive unobserved.
        receiver.MessageReceived += (s, r) => received.TrySetResult(r.Buffer);

        await sender.SendAsync(group, new byte[] { 7, 8, 9 });

        // WaitAsync throws TimeoutException after 5 seconds if nothing arrives.
        Assert.Equal(new byte[] { 7, 8, 9 }, await received.Task.WaitAsync(TimeSpan.FromSeconds(5)));
    }

    [Fact]
    public void InterfaceWhoseFirstGlobalAddressIsIPv6BindsItsIPv4Address()
    {
        // The type is looked up by full name in the assembly that holds EssenceMulticastManager,
        // and a null result would throw on use.
        var type = typeof(EssenceMulticastManager).Assembly.GetType("FENVAVEL.Echo.Network.InterfaceEssenceMulticastManager")!;

        // The IPv6 address comes first and loopback IPv4 second, so the manager has to skip the
        // first address to pass the assertion.
        using var manager = (IDisposable)Activator.CreateInstance(type, new FakeInterface(IPAddress.Parse("2001:db8::1"), IPAddress.Loopback))!;

        // GetField with no binding flags finds only a public instance field named EndPoint.
        Assert.Equal(IPAddress.Loopback, ((IPEndPoint)type.GetField("EndPoint")!.GetValue(manager)!).Address);
    }
}

/// <summary>
/// An interface that is up and lists the given unicast addresses in this order.
/// </summary>
internal sealed class FakeInterface(params IPAddress[] addresses) : NetworkInterface
{
    public override string Name => "fake0";
    public override OperationalStatus OperationalStatus => OperationalStatus.Up;
    /// <summary>
    /// Each call wraps the same address array in a new Properties object.
    /// </summary>
    public override IPInterfaceProperties GetIPProperties() => new Properties(addresses);

    private sealed class Properties(IPAddress[] addresses) : IPInterfaceProperties
    {
        /// <summary>
        /// Each address is wrapped in the order given, which is the order the manager sees.
        /// </summary>
        public override UnicastIPAddressInformationCollection UnicastAddresses => new Unicasts(addresses.Select(a => (UnicastIPAddressInformation)new Unicast(a)).ToList());
        public override bool IsDnsEnabled => false;
        public override string DnsSuffix => "";
        public override bool IsDynamicDnsEnabled => false;
        /// <summary>
        /// The members the tests do not reach throw NotSupportedException, so any unexpected use
        /// shows up as an exception.
        /// </summary>
        public override MulticastIPAddressInformationCollection MulticastAddresses => throw new NotSupportedException();
        public override IPAddressInformationCollection AnycastAddresses => throw new NotSupportedException();
        public override IPAddressCollection DnsAddresses => throw new NotSupportedException();
        public override GatewayIPAddressInformationCollection GatewayAddresses => throw new NotSupportedException();
        public override IPAddressCollection DhcpServerAddresses => throw new NotSupportedException();
        public override IPAddressCollection WinsServersAddresses => throw new NotSupportedException();
        public override IPv4InterfaceProperties GetIPv4Properties() => throw new NotSupportedException();
        public override IPv6InterfaceProperties GetIPv6Properties() => throw new NotSupportedException();
    }

    /// <summary>
    /// Only Count and enumeration are overridden; every other member comes from the base
    /// collection.
    /// </summary>
    private sealed class Unicasts(List<UnicastIPAddressInformation> items) : UnicastIPAddressInformationCollection
    {
        public override int Count => items.Count;
        public override IEnumerator<UnicastIPAddressInformation> GetEnumerator() => items.GetEnumerator();
    }

    private sealed class Unicast(IPAddress address) : UnicastIPAddressInformation
    {
        public override IPAddress Address => address;
        public override bool IsDnsEligible => false;
        public override bool IsTransient => false;
        public override long AddressPreferredLifetime => 0;
        public override long AddressValidLifetime => 0;
        public override long DhcpLeaseLifetime => 0;
        public override DuplicateAddressDetectionState DuplicateAddressDetectionState => DuplicateAddressDetectionState.Preferred;
        /// <summary>
        /// Every address reports IPAddress.Any as its mask, IPv6 ones included.
        /// </summary>
        public override IPAddress IPv4Mask => IPAddress.Any;
        public override PrefixOrigin PrefixOrigin => PrefixOrigin.Manual;
        public override SuffixOrigin SuffixOrigin => SuffixOrigin.Manual;
    }
}
