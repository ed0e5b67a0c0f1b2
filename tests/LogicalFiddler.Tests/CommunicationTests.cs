using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.LogicalFiddler.Core;
using Xunit;

namespace LogicalFiddler.Tests;

public class CommunicationTests
{
    [Fact]
    public async Task Buffers_from_the_broker_fill_config_blocks_and_announce_status_nodes()
    {
        using var client = new CommunicationClient(Feed.Broker);
        var feeder = Feed.Connect("compositor/config/refresh_rate");
        var rate = Feed.Next(feeder, "compositor/config/refresh_rate");
        var layer = ((IObservable<Block<ConfigType>>)client).FirstAsync(b => b.Type == ConfigType.BusControl).ToTask();
        var node = client.NodeChanges.FirstAsync().ToTask();
        Assert.True(client.Connect());
        client.RefreshRateMs = 250;
        Assert.Equal(new byte[] { 0xFA, 0, 0, 0 }, await rate);

        feeder.Publish("compositor/config/buffer", Feed.ConfigBuffer((ConfigType.Global, 0, 0, 1), (ConfigType.BusControl, 1, 2, 2)), 1, false);
        feeder.Publish("compositor/status/3/buffer", Feed.StatusBuffer(HardwareModel.Tablet, 1), 1, false);

        var block = await Feed.Within(layer);
        Assert.Equal((byte)1, block.NodeId);
        Assert.Equal((ushort)2, block.Index);
        Assert.Equal(1, block.Data.ReadUInt16(0));
        Assert.Equal(((byte)3, HardwareModel.Tablet, (ushort)1), await Feed.Within(node));
        feeder.Disconnect();
    }
}
