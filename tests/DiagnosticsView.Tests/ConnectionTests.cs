using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Input.Raw;
using Avalonia.Threading;
using Avalonia.VisualTree;
using FENVAVEL.Echo.Compositor;
using FENVAVEL.Echo.Compositor.Network;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.DiagnosticsView;
using FENVAVEL.Echo.DiagnosticsView.ViewModels;
using FENVAVEL.Echo.DiagnosticsView.Views;
using FENVAVEL.Echo.LinuxFramebuffer.Input;
using FENVAVEL.Echo.Network;
using FENVAVEL.Echo.View;
using Xunit;

namespace DiagnosticsView.Tests;

public class ConnectionTests
{
    [AvaloniaFact]
    public void NodeThatNeverAnswersIsDisconnectedAfterTheTimeout()
    {
        var window = new MainWindow();
        window.Show();
        // The connection view model is found through the shown window's visual tree, not
        // constructed, so the test drives the same instance the UI binds to.
        var vm = (ConnectionViewModel)window.GetVisualDescendants().OfType<ConnectionView>().Single().DataContext!;

        vm.NodeIpAddress = "127.0.0.1";
        vm.ConnectCommand.Execute().Subscribe();

        Assert.False(Program.EchoClient.IsConnected);
        Assert.Equal("Connect", vm.ConnectButtonText);
        window.Close();
    }

    /// <summary>
    /// A node that never answers stays connected with keepAlive; an edit is still waiting to be sent
    /// when the user disconnects.
    /// </summary>
    [AvaloniaFact]
    public void DisconnectWhileAnEditIsPendingPutsBackTheDefaults()
    {
        var client = new EchoClient(Program.SystemSettings, false);
        client.Connect("127.0.0.1", true);

        client.ApplyChanges(() => client.SystemData.EdgeInputs[0].Name = "Camera 9");
        client.Close();

        // Closing before the edit is sent rolls the input's name back to its default rather than
        // leaving the unsent value.
        Assert.Equal("Input 1", client.SystemData.EdgeInputs[0].Name);
    }

    /// <summary>
    /// Over MQTT with keepAlive, the node's broker (here on 127.0.0.2) is reached only after Connect
    /// has returned; an edit made then must still be sent.
    /// </summary>
    [AvaloniaFact]
    public void EditMadeAfterTheLinkCameUpLaterIsSent()
    {
        var ini = Path.Combine(Path.GetTempPath(), "diagnosticsview-tests-mqtt-echo.ini");
        // A short discovery timeout keeps the wait for the missing broker brief.
        File.WriteAllText(ini, "[general]\nmodel_id = E4K-EVLEDEX-HDMI-4x4-Rev1\nnode_discovery_timeout_ms = 300\nclient_bidirectional_Connection = True\n");
        var conf = Path.Combine(Path.GetTempPath(), "diagnosticsview-tests-mosquitto.conf");
        File.WriteAllText(conf, "listener 1883 127.0.0.2\nallow_anonymous true\nlog_dest none\n");
        var client = new EchoClient(new SystemSettings(ini), true);
        client.Connect("127.0.0.2", true);
        // The broker starts only after this, so the link can come up only later, through
        // keepAlive.
        Assert.False(client.IsConnected);

        using var broker = Process.Start("mosquitto", $"-c {conf}");
        using var node = new EchoMqttConnection();
        byte[]? sent = null;
        try
        {
            var end = DateTime.UtcNow.AddSeconds(10);
            // Polls for up to ten seconds while the client reconnects in the background.
            while (!client.IsConnected && DateTime.UtcNow < end)
                Thread.Sleep(100);
            Assert.True(client.IsConnected);
            // The subscription is registered before connecting so the node sees the first
            // published edit.
            node.Subscribe(EchoMqttServer.SystemDataSetTopic);
            node.MessageReceived += (topic, message) => sent = message;
            node.Connect("127.0.0.2");

            client.ApplyChanges(() => client.SystemData.EdgeInputs[0].Name = "Camera 9");

            end = DateTime.UtcNow.AddSeconds(5);
            while (sent == null && DateTime.UtcNow < end)
                Thread.Sleep(100);
            Assert.NotNull(sent);
            // The captured payload is parsed back as system data to prove it carries the new name.
            Assert.Equal("Camera 9", SystemData.Serializer.Parse(sent).EdgeInputs[0].Name.ToString());
        }
        finally
        {
            client.Close();
            // Runs in finally so a failed assertion does not leave mosquitto holding port 1883.
            broker.Kill();
        }
    }

    /// <summary>
    /// Gives the input backend a 1920 by 1080 screen to map reports onto.
    /// </summary>
    private class Screen : IScreenInfoProvider
    {
        public Size ScaledSize => new(1920, 1080);
    }

    /// <summary>
    /// A mouse report (type 0, sequence number, buttons, X, Y, wheel) with one wheel notch up. (Delta
    /// is read by reflection: it is Avalonia's unstable API, which this project does not open.)
    /// </summary>
    [AvaloniaFact]
    public void OneRemoteWheelNotchScrollsOneNotch()
    {
        var window = new Window();
        window.Show();
        // The backend listens for UDP reports on port 15769, the port the test sends to.
        var backend = new NetworkInputBackend(0, 15769, "Diagnostics");
        RawMouseWheelEventArgs? wheel = null;
        // ??= keeps only the first wheel event, ignoring later or non-wheel events.
        backend.Initialize(new Screen(), e => wheel ??= e as RawMouseWheelEventArgs);
        backend.SetInputRoot(window);

        using var udp = new UdpClient(AddressFamily.InterNetwork);
        // Type 0, sequence 1, no buttons, X 0, Y 0, wheel +1.
        udp.Send(new byte[] { 0, 1, 0, 0, 0, 1 }, 6, new IPEndPoint(IPAddress.Loopback, 15769));
        var end = DateTime.UtcNow.AddSeconds(5);
        while (wheel == null && DateTime.UtcNow < end)
        {
            // The headless test has no running message loop, so queued UI jobs are pumped by hand.
            Dispatcher.UIThread.RunJobs();
            Thread.Sleep(50);
        }

        Assert.NotNull(wheel);
        // One notch up arrives as a vertical delta of exactly 1.
        Assert.Equal(new Vector(0, 1), typeof(RawMouseWheelEventArgs).GetProperty("Delta")!.GetValue(wheel));
        window.Close();
    }
}
