/*
 * Runs CommunicationClient against the local MQTT broker at Feed.Broker, with a second client from
 * Feed publishing and reading the raw topics. Payloads on compositor/config/buffer become
 * Block<ConfigType> values on the client's observable, and payloads on
 * compositor/status/<node>/buffer become NodeChanges tuples. The client publishes the refresh rate
 * and config update messages. Each test subscribes or starts its waiting tasks before triggering
 * the traffic, so no message is missed, and Feed.Within bounds every await at five seconds.
 */
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Reactive.Concurrency;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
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
        // The wait is registered before Connect, so the publish caused by setting RefreshRateMs is
        // caught.
        var rate = Feed.Next(feeder, "compositor/config/refresh_rate");
        // The cast picks the IObservable<Block<ConfigType>> that the client implements.
        var layer = ((IObservable<Block<ConfigType>>)client).FirstAsync(b => b.Type == ConfigType.BusControl).ToTask();
        var node = client.NodeChanges.FirstAsync().ToTask();
        Assert.True(client.Connect());
        client.RefreshRateMs = 250;
        // 250 is 0xFA, sent as four little-endian bytes.
        Assert.Equal(new byte[] { 0xFA, 0, 0, 0 }, await rate);

        // This is a Global entry for node 0 and a BusControl entry for node 1 at index 2 with two
        // sub-blocks. Feed fills each entry's words as 1, 2, 3 and so on.
        feeder.Publish("compositor/config/buffer", Feed.ConfigBuffer((ConfigType.Global, 0, 0, 1), (ConfigType.BusControl, 1, 2, 2)), 1, false);
        feeder.Publish("compositor/status/3/buffer", Feed.StatusBuffer(HardwareModel.Tablet, 1), 1, false);

        var block = await Feed.Within(layer);
        Assert.Equal((byte)1, block.NodeId);
        Assert.Equal((ushort)2, block.Index);
        // The block's first word reads 1 because Feed numbers every entry's words from 1.
        Assert.Equal(1, block.Data.ReadUInt16(0));
        // The node id 3 comes from the topic segment; the model and version come from the status
        // buffer.
        Assert.Equal(((byte)3, HardwareModel.Tablet, (ushort)1), await Feed.Within(node));
        feeder.Disconnect();
    }

    [Fact]
    public async Task Disposing_clears_the_retained_refresh_rate_for_later_subscribers()
    {
        var client = new CommunicationClient(Feed.Broker);
        Assert.True(client.Connect());
        client.RefreshRateMs = 250;
        // Disposed explicitly, not by using, so the check below runs after disposal.
        client.Dispose();

        var late = Feed.Connect();
        // The wait is registered before Subscribe, because a retained message is delivered at
        // subscription and would otherwise be missed.
        var rate = Feed.Next(late, "compositor/config/refresh_rate");
        late.Subscribe(["compositor/config/refresh_rate"], [1]);
        // A timeout means nothing was retained for the topic.
        await Assert.ThrowsAsync<TimeoutException>(() => rate);
        late.Disconnect();
    }

    [Fact]
    public async Task Editing_a_field_publishes_its_block_with_the_live_words_as_update_message()
    {
        // A single thread stands in for the main form's UI thread; every view-model access goes
        // through it.
        using var loop = new EventLoopScheduler();
        using var client = new CommunicationClient(Feed.Broker);
        IReadOnlyList<ConfigBlockVM> blocks = [];
        var blocksSeen = new TaskCompletionSource<bool>();
        // As the main form does: blocks are made from the map before its block updates arrive; the
        // wait is subscribed after them, so it ends once they have taken the block in.
        client.ConfigMapChanges.Subscribe(map =>
        {
            blocks = Feed.On(loop, () => ConfigBlockVM.CreateBlocks(loop, map, client, client));
            ((IObservable<Block<ConfigType>>)client).Take(1).Subscribe(_ => blocksSeen.TrySetResult(true));
        });
        Assert.True(client.Connect());
        var feeder = Feed.Connect("compositor/config/updateMsg");
        var update = Feed.Next(feeder, "compositor/config/updateMsg");
        // BusControl for node 1 at index 4 with two sub-blocks. At 11 words each, the block holds
        // 22 words.
        feeder.Publish("compositor/config/buffer", Feed.ConfigBuffer((ConfigType.BusControl, 1, 4, 2)), 1, false);
        await Feed.Within(blocksSeen.Task);

        // Third field of the second entry: word 11 + 2 of the block.
        Feed.On(loop, () => blocks.Single().Fields[11 + 2].ValueToWrite = 77);

        // Parses the update message that editing the field published.
        var message = new ConfigUpdateMessage(await update);
        var packets = 0;
        foreach (var packet in message.Packets)
        {
            packets++;
            Assert.Equal((ushort)ConfigType.BusControl, packet.ConfigType);
            Assert.Equal((1, 4), (packet.FrameID, packet.PortID));
            // Both sub-blocks go in full: 22 words. Word 0 still holds its live value 1, and word
            // 13 carries the edited 77.
            Assert.Equal(22, packet.DataWords);
            Assert.Equal((ushort)1, packet[0]);
            Assert.Equal((ushort)77, packet[13]);
        }

        // Exactly one packet, for the one edited block.
        Assert.Equal(1, packets);
        feeder.Disconnect();
    }

    [Fact]
    public async Task Unknown_blocks_and_status_buffers_are_dropped()
    {
        using var client = new CommunicationClient(Feed.Broker);
        var configs = new List<Block<ConfigType>>();
        var nodes = new List<byte>();
        ((IObservable<Block<ConfigType>>)client).Subscribe(configs.Add);
        // Item1 is the node id.
        client.NodeChanges.Subscribe(n => nodes.Add(n.Item1));
        var goodConfig = ((IObservable<Block<ConfigType>>)client).FirstAsync(b => b.NodeId == 5).ToTask();
        var goodNode = client.NodeChanges.FirstAsync(n => n.Item1 == 5).ToTask();
        Assert.True(client.Connect());
        var feeder = Feed.Connect();

        // An unknown type, and a known one whose data lies past the end of the buffer.
        var bad = Feed.ConfigBuffer(((ConfigType)999, 1, 0, 1), (ConfigType.Global, 1, 0, 1));
        // The Global entry's offset is set to the buffer's length, so its data would start past
        // the end.
        var outside = new ConfigMap(new FENVAVEL.Echo.Hardware.MemoryBuffer(bad))[1];
        outside.Offset = (uint)bad.Length;
        feeder.Publish("compositor/config/buffer", bad, 1, false);
        // A node of 300 does not fit the byte node id that NodeChanges reports.
        feeder.Publish("compositor/status/300/buffer", Feed.StatusBuffer(HardwareModel.Tablet, 1), 1, false);
        var undeclared = Feed.StatusBuffer(HardwareModel.Tablet, 1);
        // Overwrites a byte of the version field that StatusBuffer writes at offset 2, so the
        // version no longer reads 1.
        undeclared[2] = 9;
        feeder.Publish("compositor/status/4/buffer", undeclared, 1, false);
        // The valid node 5 messages go last. Awaiting them and then checking the collected lists
        // shows that every earlier message was dropped.
        feeder.Publish("compositor/config/buffer", Feed.ConfigBuffer((ConfigType.Global, 5, 0, 1)), 1, false);
        feeder.Publish("compositor/status/5/buffer", Feed.StatusBuffer(HardwareModel.Tablet, 1), 1, false);

        await Feed.Within(goodConfig);
        await Feed.Within(goodNode);
        Assert.All(configs, b => Assert.Equal((byte)5, b.NodeId));
        Assert.Equal(new byte[] { 5 }, nodes);
        feeder.Disconnect();
    }

    [Fact]
    public void Without_a_broker_connect_fails_and_rates_below_100_ms_are_refused()
    {
        // Nothing listens there: the broker binds 127.0.0.1 only.
        using var client = new CommunicationClient("10.99.0.1");
        bool? connected = null;
        // On a failed Connect no status value is emitted, so this stays null.
        client.ConnectionStatus.Subscribe(c => connected = c);

        Assert.False(client.Connect());
        Assert.Null(connected);
        // 50 ms is below the 100 ms minimum.
        Assert.Throws<ArgumentOutOfRangeException>(() => client.RefreshRateMs = 50);
    }
}
