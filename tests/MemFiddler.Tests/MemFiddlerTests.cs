/*
 * Drives one running MemFiddler, shared by every test in the class along with its working folder
 * and register contents, through the MQTT broker and its UDP ports. The register tests send
 * protobuf MemIoMessage batches and read the reply on a response topic. The compositor tests write
 * status headers straight into the file-backed map, switch publications on and off with
 * refresh_rate, and push map and config updates over UDP until the written bytes appear in a
 * config buffer. Connect, Request and Until are the shared helpers: subscribe, ask once and wait
 * one second, or poll for up to five seconds.
 */
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Echo.Messages;
using Google.Protobuf;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;
using Xunit;

namespace MemFiddler.Tests;

public class MemFiddlerTests : IClassFixture<MemFiddlerFixture>
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);
    private readonly MemFiddlerFixture _fiddler;

    public MemFiddlerTests(MemFiddlerFixture fiddler) => _fiddler = fiddler;

    [Fact]
    public async Task RegisterWriteThenReadAnswersWrittenBits()
    {
        var request = new MemIoMessage();
        // The full-width write sets 0x12345678, then 0xA replaces bits 4..7 only; the read at the
        // end sees the merged word.
        request.Commands.Add(new Register { IsWrite = true, Address = 0x43C30000, Value = 0x12345678, StartBit = 0, EndBit = 31 });
        request.Commands.Add(new Register { IsWrite = true, Address = 0x43C30000, Value = 0xA, StartBit = 4, EndBit = 7 });
        request.Commands.Add(new Register { IsWrite = false, Address = 0x43C30000 });

        // Request subscribes to the response topic before publishing and fails with
        // TimeoutException if no answer comes within one second.
        var response = MemIoMessage.Parser.ParseFrom(await Request("terra/memPacket", "terra/memPacketResponse", request.ToByteArray()));

        // The reply carries one entry per command, writes included, so the read is at index 2.
        Assert.Equal(3, response.Commands.Count);
        // Bits 4..7 of 0x12345678 hold 0x7; replacing them with 0xA gives 0x123456A8, with the
        // rest of the word unchanged.
        Assert.Equal(0x123456A8u, response.Commands[2].Value);
    }

    [Fact]
    public async Task RefreshRateStartsAndStopsStatusAndConfigPublications()
    {
        // A Tablet status block (model, version 1) heads node 0's slot in each of the four receive pages.
        var header = new byte[] { 0, 0, 1, 0 };
        // Only bytes 0-1 are overwritten with the model, little-endian, so bytes 2-3 keep the
        // version already set in the array.
        BinaryPrimitives.WriteUInt16LittleEndian(header, (ushort)HardwareModel.Tablet);
        // MmapCompositor is in the fixture's working folder; FileShare.ReadWrite lets this handle
        // open while MemFiddler keeps the file open for its map.
        using (var map = new FileStream(Path.Combine(_fiddler.WorkDir, "MmapCompositor"), FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
        {
            // The same four-byte header goes at the start of each page offset listed here.
            foreach (var page in new[] { 0x7FCE0000L, 0x7FD40000L, 0x7FDA0000L, 0x7FE00000L })
            {
                map.Position = page;
                map.Write(header);
            }
        }

        // The publish handler runs on the MQTT client's own thread, so topics are collected in a
        // concurrent queue.
        var received = new ConcurrentQueue<string>();
        var client = Connect("compositor/status/0/buffer", "compositor/config/buffer");
        client.MqttMsgPublishReceived += (_, e) => received.Enqueue(e.Topic);

        // The rate goes out as a four-byte int in host byte order; a nonzero value starts the
        // publications and zero, below, stops them.
        client.Publish("compositor/config/refresh_rate", BitConverter.GetBytes(100));
        // Both topics must arrive before stopping, so the quiet period afterwards means something.
        await Until(() => received.Contains("compositor/status/0/buffer") && received.Contains("compositor/config/buffer"));
        client.Publish("compositor/config/refresh_rate", BitConverter.GetBytes(0));
        // The 300 ms let publications already under way arrive before the queue is cleared; the
        // next 500 ms must then bring nothing.
        await Task.Delay(300);
        received.Clear();
        await Task.Delay(500);
        // The client is disconnected before the assert, so no late message can enter the queue
        // while it is checked.
        client.Disconnect();

        Assert.Empty(received);
    }

    [Fact]
    public async Task ConfigUpdateOverUdpLandsInConfigBuffer()
    {
        // Each published config buffer is kept whole, so Landed can look at its bytes.
        var configBuffers = new ConcurrentQueue<byte[]>();
        var client = Connect("compositor/config/buffer");
        client.MqttMsgPublishReceived += (_, e) => configBuffers.Enqueue(e.Message);
        // Config buffers are only published while the refresh rate is nonzero.
        client.Publish("compositor/config/refresh_rate", BitConverter.GetBytes(100));

        // One map entry: Layer block of node 1, index 0, at offset 64; the config region is 68 bytes.
        var mapBytes = new byte[MapUpdateMessage.BytesRequired(1)];
        // BytesRequired(1) sizes the buffer for exactly one entry, and the message writes its
        // fields straight into mapBytes, which is sent as is.
        var mapMsg = new MapUpdateMessage(1, mapBytes);
        var entry = mapMsg.Map[0];
        entry.Type = ConfigType.Layer;
        entry.NodeId = 1;
        entry.Offset = 64;
        entry.Count = 1;
        // TotalSize must cover the 4-byte Layer data at offset 64, hence 64 + 4 = 68.
        mapMsg.Map.TotalSize = 68;

        // Calrevel tags an update with a VI it heard on 55555; it is applied on the VI after that one,
        // and dropped once it is older than the previous VI, so a late send (a loaded machine) is sent again.
        using var vi = new UdpClient(new IPEndPoint(IPAddress.Any, 55555));
        using var calrevel = new UdpClient();
        // One deadline covers every round, so repeated late sends still end in a failed test.
        var deadline = DateTime.UtcNow + Wait;
        // A buffer counts only if it is at least 68 bytes long and holds the sent payload at the
        // map entry's offset 64.
        bool Landed() => configBuffers.Any(b => b.Length >= 68 && b.AsSpan(64, 4).SequenceEqual(new byte[] { 0xDE, 0xAD, 0xBE, 0xEF }));
        while (!Landed())
        {
            Assert.True(DateTime.UtcNow < deadline, "timed out");
            // The first 8 bytes of a datagram on 55555 are read as the VI count, little-endian;
            // WaitAsync throws if none comes within five seconds.
            var viCount = BinaryPrimitives.ReadUInt64LittleEndian((await vi.ReceiveAsync().WaitAsync(Wait)).Buffer);
            // Room for the config header, an 8-byte packet header and the 4 payload bytes.
            var cfgBytes = new byte[ConfigUpdateMessage.SizeInBytes + 8 + 4];
            // The update is tagged two counts past the VI just heard: hearing 10 tags it 12.
            var cfg = new ConfigUpdateMessage(cfgBytes, true) { ViCount = viCount + 2, FirstUpdateForFrame = true };
            // AllocatePacketSpace(4) carves the packet out of cfgBytes, so the properties set here
            // land in the bytes that are sent.
            var packet = new Packet(cfg.AllocatePacketSpace(4)) { FrameID = 1, PortID = 0, Type = PacketType.RP, Write = true, Size = 2, ConfigType = (ushort)ConfigType.Layer };
            // The payload starts after the packet's first 8 bytes.
            new byte[] { 0xDE, 0xAD, 0xBE, 0xEF }.CopyTo(packet.Raw.Slice(8));
            // Each round sends the map before the config update whose Layer entry it describes.
            calrevel.Send(mapBytes, mapBytes.Length, "127.0.0.1", 55565);
            calrevel.Send(cfgBytes, cfgBytes.Length, "127.0.0.1", 55565);
            // A short pause before the next check, so each round uses a fresh VI count.
            await Task.Delay(200);
        }
        // Publications are switched off again so the next test sharing this MemFiddler starts
        // quiet.
        client.Publish("compositor/config/refresh_rate", BitConverter.GetBytes(0));
        client.Disconnect();
    }

    [Fact]
    public async Task EmptyMapUpdateOverMqttDoesNotStallLaterConfigUpdates()
    {
        var client = Connect("compositor/config/buffer");
        // An empty payload sent with QoS 1 is the map update under test.
        client.Publish("compositor/config/updateMap", [], MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, false);
        client.Disconnect();
        // The pause gives MemFiddler time to take the empty map before the UDP sequence starts.
        await Task.Delay(300);

        // Reruns the UDP config test as is: if the empty map had stalled updates, its deadline
        // would fail.
        await ConfigUpdateOverUdpLandsInConfigBuffer();
    }

    [Fact]
    public async Task MalformedRequestGoesUnansweredAndUnalignedReadKeepsItsValue()
    {
        // Three 0xFF bytes get no reply, so Request's one-second wait ends in TimeoutException.
        var first = Request("echo/fiddler/3/memPacket", "echo/fiddler/3/memPacketResponse", new byte[] { 0xFF, 0xFF, 0xFF });
        await Assert.ThrowsAsync<TimeoutException>(() => first);

        var request = new MemIoMessage();
        // Register 0x43C30010 is set to 7, then read at 0x43C30012, two bytes into the same word.
        request.Commands.Add(new Register { IsWrite = true, Address = 0x43C30010, Value = 7, StartBit = 0, EndBit = 31 });
        // The unaligned read carries 0xBAD in its Value; the test expects that value back
        // unchanged.
        request.Commands.Add(new Register { IsWrite = false, Address = 0x43C30012, Value = 0xBAD });
        request.Commands.Add(new Register { IsWrite = false, Address = 0x43C30010 });
        var response = MemIoMessage.Parser.ParseFrom(await Request("echo/fiddler/3/memPacket", "echo/fiddler/3/memPacketResponse", request.ToByteArray()));

        Assert.Equal(0xBADu, response.Commands[1].Value);
        // A read at the aligned address still returns 7, so the bad read left the register alone.
        Assert.Equal(7u, response.Commands[2].Value);
    }

    /// <summary>
    /// Each connection takes a fresh GUID as client id and subscribes every topic at QoS 1 before
    /// it is returned.
    /// </summary>
    private static MqttClient Connect(params string[] topics)
    {
        var client = new MqttClient("127.0.0.1");
        client.Connect(Guid.NewGuid().ToString());
        client.Subscribe(topics, topics.Select(_ => MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE).ToArray());
        return client;
    }

    /// <summary>
    /// The reply topic is subscribed before the request goes out, so a quick answer is not lost;
    /// TrySetResult ignores any second reply, and finally disconnects even after a timeout.
    /// </summary>
    private static async Task<byte[]> Request(string topic, string responseTopic, byte[] payload)
    {
        var client = Connect(responseTopic);
        var response = new TaskCompletionSource<byte[]>();
        client.MqttMsgPublishReceived += (_, e) => response.TrySetResult(e.Message);
        try
        {
            client.Publish(topic, payload, MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, false);
            return await response.Task.WaitAsync(TimeSpan.FromSeconds(1));
        }
        finally
        {
            client.Disconnect();
        }
    }

    /// <summary>
    /// Polls every 50 ms and fails the test through Assert once five seconds have passed.
    /// </summary>
    private static async Task Until(Func<bool> condition)
    {
        var deadline = DateTime.UtcNow + Wait;
        while (!condition())
        {
            Assert.True(DateTime.UtcNow < deadline, "timed out");
            await Task.Delay(50);
        }
    }
}
