/*
 * Hardware support tests, one class per area. ExtractFromXSA reads a zipped XSA, where sysdef.xml
 * names the HW_HANDOFF design file whose MODULE entries are matched by VLNV. ConfigFactory builds
 * a config map for discovered nodes, and packet writes must land at the map offsets in the buffer
 * it fills. Message types are written into byte buffers, parsed back and checked for overflow.
 * Vertical interrupt sources are timed or fed over loopback UDP, and MemoryMappedBuffer slices are
 * checked against the parent view.
 */
using System.Buffers.Binary;
using System.Diagnostics;
using System.IO.Compression;
using System.IO.MemoryMappedFiles;
using System.Net;
using System.Net.Sockets;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Echo.Hardware;
using Xunit;
using ConfigOffsets = FENVAVEL.Echo.Discovery.Offsets.Config;

namespace Hardware.Tests;

public class XsaTests
{
    /// <summary>
    /// This writes a real zip to the temp folder. sysdef.xml points to design.hwh as the hardware
    /// handoff, and design.hwh wraps the given MODULE elements.
    /// </summary>
    private static string MakeXsa(string modules)
    {
        var path = Path.Combine(Path.GetTempPath(), $"hw-{Guid.NewGuid():N}.xsa");
        using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
        {
            using (var w = new StreamWriter(zip.CreateEntry("sysdef.xml").Open()))
                w.Write("<Project><File Type=\"HW_HANDOFF\" Name=\"design.hwh\"/></Project>");
            using (var w = new StreamWriter(zip.CreateEntry("design.hwh").Open()))
                w.Write($"<EDKSYSTEM><MODULES>{modules}</MODULES></EDKSYSTEM>");
        }
        return path;
    }

    /// <summary>
    /// A null base address leaves out the C_BASEADDR parameter, which lets a test produce a core
    /// without one.
    /// </summary>
    private static string Module(string name, string vlnv, string? baseAddr) =>
        $"<MODULE FULLNAME=\"/{name}\" IPTYPE=\"PERIPHERAL\" VLNV=\"{vlnv}\" COREREVISION=\"3\"><PARAMETERS>" +
        (baseAddr == null ? "" : $"<PARAMETER NAME=\"C_BASEADDR\" VALUE=\"{baseAddr}\"/>") +
        $"<PARAMETER NAME=\"Component_Name\" VALUE=\"{name}_0\"/><PARAMETER NAME=\"OTHER\" VALUE=\"x\"/></PARAMETERS></MODULE>";

    [Fact]
    public void FindsCoresByVlnvWithNameAndBaseAddress()
    {
        var xsa = new ExtractFromXSA(MakeXsa(
            Module("gen", CompositorHardwareConstants.VLNV_StreamGenerator, "0xA0010000") +
            Module("dma", CompositorHardwareConstants.VLNV_DMA_PixelBus2DDR, "0xA0020000")));

        var gen = Assert.Single(xsa.Modules[CompositorHardwareConstants.VLNV_StreamGenerator]);
        Assert.Equal("gen_0", gen.Name);
        Assert.Equal("/gen", gen.FullName);
        Assert.Equal(0xA0010000u, gen.BaseAddress);
        // COREREVISION is an attribute of MODULE, yet it ends up in Parameters.
        Assert.Equal("3", gen.Parameters["COREREVISION"]);
        // The OTHER parameter is absent, so Parameters holds only selected entries.
        Assert.False(gen.Parameters.ContainsKey("OTHER"));
        Assert.Equal(0xA0020000u, Assert.Single(xsa.Modules[CompositorHardwareConstants.VLNV_DMA_PixelBus2DDR]).BaseAddress);
    }

    [Fact]
    public void CoreWithoutBaseAddressOrUnknownVlnvIsNotFound()
    {
        var xsa = new ExtractFromXSA(MakeXsa(Module("nobase", "a:b:c:1.0", null)));

        // The module has both an unknown VLNV and no base address, and the test checks only that
        // no entry exists under that VLNV.
        Assert.False(xsa.Modules.ContainsKey("a:b:c:1.0"));
    }
}

public class ConfigTests
{
    [Fact]
    public void PacketWrittenThroughPacketAccessLandsAtItsOffsetInTheConfigBuffer()
    {
        var factory = new ConfigFactory();
        // This creates one A1FR_DISPLAY node with node id 1.
        factory.GenerateConfig(new[] { new Discovery(HardwareModel.A1FR_DISPLAY, 1) });

        var global = factory.GetGlobalConfig(ConfigType.Global, 0);
        Assert.Equal(ConfigOffsets.GlobalParameters.GetDefault(ConfigOffsets.GlobalParameters.ViRate), global[ConfigOffsets.GlobalParameters.ViRate]);

        // Layer 1 of node 1 defaults to input 1; the second copy of its block starts COUNT words on.
        var layer = factory.GetRtdPacket(1, LogicalType.A1FRU_OSD_MIXER, ConfigType.Layer, 1);
        Assert.Equal(1, layer[ConfigOffsets.Layer.InputSource]);
        // OffsetPacketAccess adds COUNT to every index, so it reaches the same field in the next
        // copy of the layer block.
        var secondCopy = new OffsetPacketAccess(layer, ConfigOffsets.Layer.COUNT);
        secondCopy[ConfigOffsets.Layer.InputSource] = 7;

        Memory<byte> buffer = new byte[factory.ConfigMapUpdateMessage.Message.Map.TotalSize];
        // The buffer is sized to the map's TotalSize, so GetConfigBuffer can fill it in place.
        Assert.True(factory.GetConfigBuffer(ref buffer));

        uint? offset = null;
        foreach (var entry in factory.ConfigMapUpdateMessage.Message.Map.Entries)
        {
            if (entry.Type == ConfigType.Layer && entry.NodeId == 1 && entry.Index == 1)
                offset = entry.Offset;
        }
        Assert.NotNull(offset);
        // The map offsets are byte offsets and each config word is 16 bits little-endian. The
        // field's byte position is therefore the entry offset plus 2 × (COUNT + InputSource).
        var word = (int)offset!.Value + 2 * (ConfigOffsets.Layer.COUNT + ConfigOffsets.Layer.InputSource);
        Assert.Equal(7, BinaryPrimitives.ReadUInt16LittleEndian(buffer.Span.Slice(word)));
    }

    [Fact]
    public void ConfigBufferShorterThanTheMapIsRefused()
    {
        var factory = new ConfigFactory();
        factory.GenerateConfig(new[] { new Discovery(HardwareModel.A2FR_INPUT, 1) });

        // One byte less than TotalSize is enough for the factory to refuse the buffer and return
        // false.
        Memory<byte> buffer = new byte[factory.ConfigMapUpdateMessage.Message.Map.TotalSize - 1];
        Assert.False(factory.GetConfigBuffer(ref buffer));
    }

    [Fact]
    public void EmptyConfigBufferComesBackFilledWithTheMap()
    {
        var factory = new ConfigFactory();
        factory.GenerateConfig(new[] { new Discovery(HardwareModel.A2FR_INPUT, 1) });

        var buffer = Memory<byte>.Empty;
        // An empty buffer is not refused. The factory supplies a buffer of TotalSize itself.
        Assert.True(factory.GetConfigBuffer(ref buffer));

        var map = factory.ConfigMapUpdateMessage;
        Assert.Equal((int)map.Message.Map.TotalSize, buffer.Length);
        // The first MapSize bytes of the filled buffer equal the map update message's buffer
        // starting at its fourth byte.
        Assert.Equal(map.Buffer.AsSpan(3, map.Message.Map.MapSize).ToArray(), buffer.Span.Slice(0, map.Message.Map.MapSize).ToArray());
    }
}

public class MessageTests
{
    [Fact]
    public void ConfigUpdateMessageRoundTrips()
    {
        var holder = ConfigUpdateMessage.CreateHolder(2 * (8 + 6));
        var msg = holder.Message;
        msg.FirstUpdateForFrame = true;
        msg.ViCount = 1234;
        // This packet has 3 data words, so index 2 is its last word.
        var first = new ConfigPacket(msg, 3) { ConfigType = (ushort)ConfigType.Output, FrameID = 2, PortID = 1 };
        first[2] = 0xBEEF;
        // DataChanged is cleared here so that the assert below proves the write through RTDPacket
        // set it again.
        msg.DataChanged = false;
        new RTDPacket(msg, 1) { ConfigType = (ushort)ConfigType.Layer }[0] = 9;
        Assert.True(msg.DataChanged);

        // Only the first TotalSize bytes are handed to the parser, so it must find both packets
        // from the message's own lengths.
        var parsed = new ConfigUpdateMessage(holder.Buffer.AsMemory(0, msg.TotalSize));
        Assert.True(parsed.FirstUpdateForFrame);
        Assert.False(parsed.LastUpdateForFrame);
        Assert.Equal(1234ul, parsed.ViCount);
        var packets = new List<(PacketType, ushort, byte, byte, int, ushort)>();
        foreach (var p in parsed.Packets)
            packets.Add((p.Type, p.ConfigType, p.FrameID, p.PortID, p.DataWords, p[p.DataWords - 1]));
        // A ConfigPacket is read back as UpdateDeviceMemoryRequest and an RTDPacket as Event.
        // FrameID and PortID were never set on the second packet, so they read 0.
        Assert.Equal(new[]
        {
            (PacketType.UpdateDeviceMemoryRequest, (ushort)ConfigType.Output, (byte)2, (byte)1, 3, (ushort)0xBEEF),
            (PacketType.Event, (ushort)ConfigType.Layer, (byte)0, (byte)0, 1, (ushort)9),
        }, packets);
    }

    [Fact]
    public void StatusRequestMessageRoundTripsThroughSetBuffer()
    {
        // The holder has room for two chunks, which is why the third AddChunk below throws.
        var holder = StatusRequestMessage.CreateHolder(2);
        holder.Message.AddChunk(1, 16, 8);
        holder.Message.AddChunk(4, 300, 2);

        // The message starts with an empty buffer, and SetBuffer must then parse the version and
        // chunks from the new bytes.
        var parsed = new StatusRequestMessage(Array.Empty<byte>().AsMemory());
        parsed.SetBuffer(holder.Buffer);
        Assert.Equal(StatusRequestMessage.Id, holder.Buffer[0]);
        Assert.Equal(StatusRequestMessage.CurrentMajorVersion, parsed.VersionMajor);
        var chunks = new List<(byte, ushort, ushort)>();
        foreach (var c in parsed.Chunks)
            chunks.Add((c.NodeIdx, c.Offset, c.Length));
        Assert.Equal(new[] { ((byte)1, (ushort)16, (ushort)8), ((byte)4, (ushort)300, (ushort)2) }, chunks);
        Assert.ThrowsAny<ArgumentOutOfRangeException>(() => holder.Message.AddChunk(5, 0, 1));
    }

    [Fact]
    public void StatusResponseMessageChunksDataAndRefusesOverflow()
    {
        // The buffer is exactly the header plus two chunk headers plus 4 + 2 data bytes. After
        // chunks a and b TotalSize equals its length, so AddChunk(1) has no room.
        var buffer = new byte[StatusResponseMessage.SizeInBytes + 2 * StatusChunk.SizeInBytes + 6];
        var msg = new StatusResponseMessage(buffer, true);
        var a = msg.AddChunk(4);
        a.NodeIdx = 2;
        a.Offset = 100;
        a.Data[3] = 0xAA;
        var b = msg.AddChunk(2);
        b.NodeIdx = 3;
        b.Data[0] = 0x55;
        Assert.Equal(buffer.Length, msg.TotalSize);
        Assert.ThrowsAny<ArgumentOutOfRangeException>(() => msg.AddChunk(1));

        var parsed = new StatusResponseMessage(buffer);
        Assert.Equal(StatusResponseMessage.CurrentMajorVersion, parsed.VersionMajor);
        var chunks = new List<(byte, ushort, byte[])>();
        foreach (var c in parsed.Chunks)
            chunks.Add((c.NodeIdx, c.Offset, c.Data.ToArray()));
        Assert.Equal(2, chunks.Count);
        Assert.Equal((byte)2, chunks[0].Item1);
        Assert.Equal((ushort)100, chunks[0].Item2);
        // The buffer is new, so data bytes never written read as 0.
        Assert.Equal(new byte[] { 0, 0, 0, 0xAA }, chunks[0].Item3);
        Assert.Equal(new byte[] { 0x55, 0 }, chunks[1].Item3);

        msg.Clear(true);
        // Clear(true) drops every chunk, and the size returns to the bare header.
        Assert.Equal(StatusResponseMessage.SizeInBytes, msg.TotalSize);
    }

    [Fact]
    public void UnknownHardwareModelInStatusBufferIsRejected()
    {
        var status = new byte[16];
        // The first 16-bit little-endian value is read as the hardware model, and 0xFFFE matches
        // no model.
        BinaryPrimitives.WriteUInt16LittleEndian(status, 0xFFFE);
        Assert.Throws<ArgumentException>(() => Discovery.Create(status));
    }
}

public class VerticalInterruptTests
{
    [Fact]
    public void SimulatedVerticalInterruptTicksAtSixtyHertz()
    {
        var vi = new SimulatedVerticalInterrupt();
        var events = 0;
        vi.VerticalInterrupt += _ => Interlocked.Increment(ref events);
        var watch = Stopwatch.StartNew();
        vi.Startup();
        Thread.Sleep(1000);
        vi.Shutdown();
        var seconds = watch.Elapsed.TotalSeconds;
        var ticks = vi.ProcessingViCount;

        // The ratio compares the ticks counted with 60 per elapsed second. For example, 60 ticks
        // in 1.0 s gives 1.0.
        var ratio = ticks / (seconds * 60);
        // A loaded machine (the whole suite runs in parallel) slows the ticks; a wrong rate is far off either way.
        Assert.InRange(ratio, 0.25, 1.4);
        // Ticks that arrive while handlers run merge into one event; Startup may add one at start.
        Assert.InRange(Volatile.Read(ref events), (int)ticks / 2, (int)ticks + 1);
    }

    [Fact]
    public void UdpVerticalInterruptAlreadyQueuedIsNotLost()
    {
        var vi = new UdpBroadcastRxVerticalInterrupt(new IPEndPoint(IPAddress.Loopback, 55575), 55576);
        var seen = new List<ulong>();
        using var first = new ManualResetEventSlim();
        using var release = new ManualResetEventSlim();
        vi.VerticalInterrupt += n =>
        {
            lock (seen) seen.Add(n);
            first.Set();
            // The handler blocks until release is set, so the next datagram arrives while this
            // handler is still running.
            release.Wait(5000);
        };
        using var sender = new UdpClient();
        // Each datagram is the 8-byte VI counter in the machine's byte order, sent to the port the
        // receiver listens on.
        void Send(ulong n) => sender.Send(BitConverter.GetBytes(n), 8, new IPEndPoint(IPAddress.Loopback, 55575));

        vi.Startup();
        Send(1);
        Assert.True(first.Wait(5000));
        // VI 2 waits in the socket while the handler of VI 1 still runs.
        Send(2);
        Thread.Sleep(200);
        release.Set();
        // SpinUntil waits up to 2 seconds for the second event. If it never comes, the Equal below
        // fails instead of the test hanging.
        SpinWait.SpinUntil(() => { lock (seen) return seen.Count == 2; }, 2000);
        vi.Shutdown();

        Assert.Equal(new ulong[] { 1, 2 }, seen);
    }
}

public class MappedBufferTests
{
    [Fact]
    public void SliceOfAViewPastTheFileStartReachesTheSameBytes()
    {
        using var file = MemoryMappedFile.CreateNew(null, 0x30000);
        // The view covers 0x100 bytes starting at 0x10000 in the file, so slices must add their
        // offset to that base rather than to the file start.
        var buffer = new MemoryMappedBuffer(file, 0x10000, 0x100);

        Assert.True(buffer.TrySlice(0x10, out var tail));
        ((MemoryMappedBuffer)tail).Write(0, 0xA5A5A5A5u);
        Assert.True(buffer.TrySlice(0x20, 4, out var word));
        ((MemoryMappedBuffer)word).Write(0, 0x5A5A5A5Au);

        // Reading the parent at 0x10 and 0x20 sees both writes, so each slice reached the same
        // bytes the parent maps.
        Assert.Equal(0xA5A5A5A5u, buffer.ReadUInt32(0x10));
        Assert.Equal(0x5A5A5A5Au, buffer.ReadUInt32(0x20));
    }
}
