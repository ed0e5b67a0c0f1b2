/*
 * Starts one echo server per test class from the shipped echo.ini and drives it over loopback UDP.
 * Tests send datagrams to the control port and read the FlatSharp-serialized SystemData and
 * SystemStatus broadcasts through Listener. The fixture's Settings supplies the ports and node id,
 * and its Manager runs from the fixture's constructor until Dispose, so all three tests share one
 * running server and whatever state earlier tests left in it. Each test binds its listener before
 * sending, since a UDP broadcast sent before the bind is never seen.
 */
using System.Net;
using FENVAVEL.Echo.Compositor;
using FENVAVEL.Echo.DataModels;
using FlatSharp;
using Xunit;

namespace EchoServer.Tests;

/// <summary>
/// One server, started from the shipped echo.ini as Program starts it.
/// </summary>
public sealed class ServerFixture : IDisposable
{
    /// <summary>
    /// Resolved against the test output folder, so echo.ini has to be copied there. It is set
    /// before the constructor body runs, so Manager is built from it.
    /// </summary>
    public SystemSettings Settings { get; } = new(Path.Combine(AppContext.BaseDirectory, "echo.ini"));
    public SystemManager Manager { get; }

    public ServerFixture()
    {
        Manager = new SystemManager(Settings);
        Manager.Startup();
    }

    public void Dispose() => Manager.Shutdown();
}

public class ServerTests : IClassFixture<ServerFixture>
{
    private readonly ServerFixture _server;

    public ServerTests(ServerFixture server) => _server = server;

    private static byte[] Serialize(SystemData data)
    {
        // GetMaxSize gives an upper bound and Write returns the bytes actually used, so the slice
        // trims the unused tail: a bound of 300 with 212 written sends 212 bytes.
        var buffer = new byte[SystemData.Serializer.GetMaxSize(data)];
        return buffer[..SystemData.Serializer.Write(buffer, data)];
    }

    /// <summary>
    /// Sent from a fresh ephemeral port each time, so replies are read on the broadcast ports
    /// rather than on this socket.
    /// </summary>
    private void SendToControlPort(byte[] data) => Listener.Send(IPAddress.Loopback, _server.Settings.ServerControlPort, data);

    [Fact]
    public void ClientOnControlPortReceivesSystemDataBroadcast()
    {
        using var listener = new Listener(_server.Settings.SystemDataBroadcastPort);
        SendToControlPort([]); // request only

        // A match of true takes the first datagram that parses.
        var data = listener.WaitFor(SystemData.Serializer.Parse, d => true);

        Assert.Equal(_server.Settings.NodeId, (Guid)data.NodeId);
        Assert.Equal(4, data.EdgeInputs.Count);
        Assert.Equal(4, data.EdgeOutputs.Count);
    }

    [Fact]
    public void ChangedSystemDataIsAppliedAndBroadcastButWrongFirmwareIsRefused()
    {
        using var listener = new Listener(_server.Settings.SystemDataBroadcastPort);
        SendToControlPort([]);
        var data = listener.WaitFor(SystemData.Serializer.Parse, d => true);

        data.VideoTestPatternColor = 0x123456;
        SendToControlPort(Serialize(data));
        // Waiting for the new colour skips broadcasts that were already queued before the change.
        listener.WaitFor(SystemData.Serializer.Parse, d => d.VideoTestPatternColor == 0x123456);

        // The copy keeps every field of the accepted data, so only the firmware version and a
        // colour of its own set it apart; if it were applied, that colour would show in a
        // broadcast.
        var wrongVersion = new SystemData(data) { FirmwareVersion = new VersionInfo(new Version(99, 0, 0)), VideoTestPatternColor = 0x654321 };
        SendToControlPort(Serialize(wrongVersion));
        data.VideoTestPatternColor = 0xABCDEF;
        SendToControlPort(Serialize(data));

        // The server handles datagrams in order: every broadcast up to the valid change lacks the refused one.
        listener.WaitFor(SystemData.Serializer.Parse, d =>
        {
            // Asserting inside the predicate checks every broadcast seen up to the valid change,
            // not just the last one.
            Assert.NotEqual(0x654321u, d.VideoTestPatternColor);
            return d.VideoTestPatternColor == 0xABCDEF;
        });
    }

    [Fact]
    public void SystemStatusBroadcastReflectsConfiguredEdges()
    {
        using var dataListener = new Listener(_server.Settings.SystemDataBroadcastPort);
        using var statusListener = new Listener(_server.Settings.SystemStatusBroadcastPort);
        SendToControlPort([]);
        var data = dataListener.WaitFor(SystemData.Serializer.Parse, d => true);

        data.EdgeInputs[1].TWidth = 640;
        data.EdgeOutputs[2].TWidth = 320;
        SendToControlPort(Serialize(data));

        // Status comes on its own port and may lag the change, so the wait holds until both edited
        // widths appear.
        var status = statusListener.WaitFor(SystemStatus.Serializer.Parse,
            s => s.EdgeInputs.Single(i => i.ChId == 1).TWidth == 640 && s.EdgeOutputs.Single(o => o.ChId == 2).TWidth == 320);
        Assert.Equal(4, status.EdgeInputs.Count);
        Assert.Equal(4, status.EdgeOutputs.Count);
    }
}
