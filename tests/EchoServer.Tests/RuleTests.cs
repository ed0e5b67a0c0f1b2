/*
 * Runs node discovery, settings persistence, the MQTT server, system data serialization and OSD
 * defaults against real UDP sockets, files and, for MQTT, a local broker. Each test that opens a
 * NodeManager gives it its own pair of broadcast ports through a temp ini. The NodeManager is
 * closed in finally so its sockets are released for the next test.
 */
using System.Net;
using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Compositor;
using FENVAVEL.Echo.Compositor.Network;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.Network;
using FlatSharp;
using Xunit;

namespace EchoServer.Tests;

public class RuleTests
{
    private static string TempIni(string content)
    {
        // A GUID in the name keeps each test's settings file separate.
        var path = Path.Combine(Path.GetTempPath(), $"echo-{Guid.NewGuid():N}.ini");
        File.WriteAllText(path, content);
        return path;
    }

    private static byte[] Serialize<T>(ISerializer<T> serializer, T value) where T : class
    {
        // GetMaxSize is an upper bound; Write returns the bytes actually used, and the slice trims
        // the buffer to that length.
        var buffer = new byte[serializer.GetMaxSize(value)];
        return buffer[..serializer.Write(buffer, value)];
    }

    [Fact]
    public void NodeManagerListsNodesByIdMatchesStatusByAddressAndDropsSilentNodes()
    {
        // With a 600 ms discovery timeout, a node that stops broadcasting is dropped within a few
        // seconds.
        var settings = new SystemSettings(TempIni("[general]\nsystemdata_broadcast_port = 21121\nsystemstatus_broadcast_port = 21122\nnode_discovery_timeout_ms = 600\n"));
        var nodeManager = new NodeManager(settings);
        int listChanges = 0;
        var statusFrom = new List<NodeData>();
        nodeManager.NodeListChanged += () => Interlocked.Increment(ref listChanges);
        nodeManager.SystemStatusReceived += n => { lock (statusFrom) statusFrom.Add(n); };
        try
        {
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            var local = IPAddress.Parse("10.99.0.1");
            // The two nodes are announced from different addresses with 1 and 2 edge inputs, so
            // the counts read back tell them apart.
            Listener.Send(local, 21121, Serialize(SystemData.Serializer, new SystemData(1, 1, 0, 0, first, 0, 226, new Version(1, 0, 0), "a")), IPAddress.Parse("10.99.0.1"));
            Listener.Send(local, 21121, Serialize(SystemData.Serializer, new SystemData(2, 2, 0, 0, second, 0, 226, new Version(1, 0, 0), "b")), IPAddress.Parse("10.99.0.2"));
            // Each new node raises one list change, so two are expected here.
            SpinWait.SpinUntil(() => listChanges == 2, 2000);

            Assert.Equal(2, listChanges);
            Assert.Equal(1, nodeManager.GetNodeDataById(first).SystemData.EdgeInputs.Count);
            Assert.Equal(2, nodeManager.GetNodeDataById(second).SystemData.EdgeInputs.Count);

            var status = new SystemStatus(2, 2, 0, 0, second, new Version(1, 0, 0));
            // Status is sent from the second node's address and must be attached to that node.
            Listener.Send(local, 21122, Serialize(SystemStatus.Serializer, status), IPAddress.Parse("10.99.0.2"));
            SpinWait.SpinUntil(() => statusFrom.Count > 0, 2000);
            // The event hands out the same NodeData instance the manager holds, not a copy.
            Assert.Same(nodeManager.GetNodeDataById(second), Assert.Single(statusFrom));
            Assert.NotNull(nodeManager.GetNodeDataById(second).SystemStatus);

            // No further broadcasts arrive, so both nodes time out in a single third list change.
            SpinWait.SpinUntil(() => listChanges == 3, 3000);
            Assert.Null(nodeManager.GetNodeDataById(first));
            Assert.Null(nodeManager.GetNodeDataById(second));
        }
        finally
        {
            nodeManager.Close();
        }
    }

    [Fact]
    public void SettingsSaveAndLoadRoundTrip()
    {
        var path = TempIni("[general]\nmodel_id = E4K-EVLEDEX-HDMI-2x3\n");
        var settings = new SystemSettings(path)
        {
            ServerControlPort = 12345,
            EnableNetworkDataPublish = true,
            EnableOsd = Channels.A | Channels.C,
            OsdScaling = new[] { 0.5, 1.0, 1.5, 2.0 },
        };
        settings.NodeId = Guid.Parse("11111111-2222-3333-4444-555555555555");
        // The values are set away from their defaults, so loading the saved file must restore each
        // of them.
        settings.Save();

        var loaded = new SystemSettings(path);
        Assert.Equal(12345, loaded.ServerControlPort);
        Assert.True(loaded.EnableNetworkDataPublish);
        Assert.Equal(Channels.A | Channels.C, loaded.EnableOsd);
        Assert.Equal(new[] { 0.5, 1.0, 1.5, 2.0 }, loaded.OsdScaling);
        Assert.Equal(settings.NodeId, loaded.NodeId);
        // The model string sets the model's two inputs and three outputs.
        Assert.Equal((2, 3), (loaded.ModelId.Inputs, loaded.ModelId.Outputs));
        Assert.Equal(11121, loaded.SystemDataBroadcastPort); // default for a key never written
    }

    [Fact]
    public void MqttServerSubscribesAndReceivesPublishesThroughBroker()
    {
        using var server = new EchoMqttServer();
        var received = new List<string>();
        var data = new List<NetworkDataEventArgs>();
        // The subscription is made before Start, so it must be taken up once the server connects.
        server.Subscribe(MqttTopics.SystemSettingsGet);
        server.MessageReceived += (topic, _) => { lock (received) received.Add(topic); };
        server.DataReceived += (_, e) => { lock (data) data.Add(e); };
        server.Start();
        Assert.True(SpinWait.SpinUntil(() => server.IsConnected, 5000), "No MQTT broker on 127.0.0.1:1883 (start mosquitto)");

        using var client = new EchoMqttConnection();
        client.Connect(EchoMqttServer.BrokerAddress);
        client.Send(MqttTopics.SystemSettingsGet, [1]);
        // This topic is surfaced as a typed EdgeOut data event, while the settings topic shows up
        // only as a raw message.
        client.Send(EchoMqttServer.EdgeOutSetTopic, [1, 2, 3]);

        Assert.True(SpinWait.SpinUntil(() => data.Count > 0 && received.Contains(MqttTopics.SystemSettingsGet), 5000));
        var e = Assert.Single(data);
        Assert.Equal(DataType.EdgeOut, e.DataType);
        Assert.Equal(new byte[] { 1, 2, 3 }, e.Data);
    }

    [Fact]
    public void SerializedSystemDataKeepsItsContentWhenTheNextChangeHasTheSameLength()
    {
        var settings = new SystemSettings(TempIni("[general]\nsystemdata_broadcast_port = 21131\nsystemstatus_broadcast_port = 21132\n"));
        var nodeManager = new NodeManager(settings);
        try
        {
            var manager = new SystemDataManager(settings, nodeManager, []);
            // Both system data ports are set in the ini here as well, so this test's NodeManager
            // does not share ports with the one above.
            var data = manager.GetSystemData();
            data.VideoTestPatternColor = 0x123456;
            manager.ApplySystemData(data, SystemDataManager.SystemDataSource.System);
            var beingSent = manager.GetSerializedSystemData();

            var tick = Environment.TickCount64;
            // Waits for the tick counter to move so the second apply gets a new timestamp.
            SpinWait.SpinUntil(() => Environment.TickCount64 != tick); // a change gets a new timestamp
            data.VideoTestPatternColor = 0x654321;
            manager.ApplySystemData(data, SystemDataManager.SystemDataSource.System);
            // Same length but different content, which is the case where a reused buffer would
            // change the earlier bytes.
            Assert.Equal(beingSent.Length, manager.GetSerializedSystemData().Length);

            // The first serialized array still holds the first colour after the second apply.
            Assert.Equal(0x123456u, SystemData.Serializer.Parse(beingSent).VideoTestPatternColor);
        }
        finally
        {
            nodeManager.Close();
        }
    }

    [Fact]
    public void OutputsWithOsdEnabledShowTheirOsdGraphicsAndOthersHideThem()
    {
        var settings = new SystemSettings(TempIni("[general]\nmodel_id = E4K-EVLEDEX-HDMI-2x3\nsystemdata_broadcast_port = 21141\nsystemstatus_broadcast_port = 21142\n"))
        {
            EnableOsd = Channels.A | Channels.C,
        };
        var nodeManager = new NodeManager(settings);
        try
        {
            var outputs = new SystemDataManager(settings, nodeManager, []).GetSystemData().EdgeOutputs;

            // OSD is enabled on channels A and C, so outputs 0 and 2 get full opacity and output 1
            // gets none.
            Assert.Equal(new byte[] { 255, 0, 255 }, outputs.Select(o => o.MOsdGraphicsOpacity).ToArray());
        }
        finally
        {
            nodeManager.Close();
        }
    }
}
