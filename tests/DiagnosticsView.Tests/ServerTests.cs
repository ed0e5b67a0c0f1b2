/*
 * Drives the diagnostics window headless against an Echo server started in-process. The
 * constructor shows the window, starts the server and connects through ConnectionViewModel
 * commands, and Dispose undoes this in reverse order. Tests read the server's UDP SystemData
 * broadcasts, send SystemData to its control port as another client would, and type into the
 * view's text boxes, so that an edit travels from the view to the server and back out in a
 * broadcast. The helpers poll for up to ten seconds.
 */
using System.Net;
using System.Net.Sockets;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Controls.Primitives;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.DiagnosticsView;
using FENVAVEL.Echo.DiagnosticsView.ViewModels;
using FENVAVEL.Echo.DiagnosticsView.Views;
using FENVAVEL.Echo.Network;
using FENVAVEL.Echo.View.Controls;
using Xunit;

namespace DiagnosticsView.Tests;

/// <summary>
/// The window's server simulator button starts the Echo server in-process; the window connects to
/// it on 127.0.0.1 and shows and edits its data. Each test disconnects and stops the server again.
/// </summary>
public class ServerTests : IDisposable
{
    private readonly MainWindow _window = new();
    private readonly ConnectionViewModel _connection;

    public ServerTests()
    {
        _window.Show();
        // The view model is taken from the single ConnectionView in the visual tree, so the window
        // must already be shown.
        _connection = (ConnectionViewModel)_window.GetVisualDescendants().OfType<ConnectionView>().Single().DataContext!;
        _connection.ServerCommand.Execute().Subscribe();
        _connection.NodeIpAddress = "127.0.0.1";
        _connection.ConnectCommand.Execute().Subscribe();
        Assert.True(Program.EchoClient.IsConnected);
    }

    public void Dispose()
    {
        // ConnectCommand toggles the connection, so it is run only while connected, and
        // ServerCommand then stops the simulator it started.
        if (_connection.IsClientConnected)
            _connection.ConnectCommand.Execute().Subscribe();
        _connection.ServerCommand.Execute().Subscribe();
        _window.Close();
    }

    private static void WaitUntil(Func<bool> condition)
    {
        var end = DateTime.UtcNow.AddSeconds(10);
        while (!condition() && DateTime.UtcNow < end)
        {
            // RunJobs processes queued UI work so client updates reach the bound controls while
            // this thread waits; the final assert fails the test if the condition never held.
            Dispatcher.UIThread.RunJobs();
            Thread.Sleep(50);
        }
        Assert.True(condition());
    }

    /// <summary>
    /// The next SystemData the server broadcasts that matches.
    /// </summary>
    private static SystemData WaitForServerData(Func<SystemData, bool> match)
    {
        using var udp = new UdpClient(AddressFamily.InterNetwork);
        // ReuseAddress lets this socket bind the broadcast port even if another socket in the
        // process already holds it.
        udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        udp.Client.Bind(new IPEndPoint(IPAddress.Any, Program.SystemSettings.SystemDataBroadcastPort));
        udp.Client.ReceiveTimeout = 10000;
        var end = DateTime.UtcNow.AddSeconds(10);
        // Non-matching broadcasts are skipped; a Receive that gets nothing for 10 seconds throws a
        // SocketException before the TimeoutException below is reached.
        while (DateTime.UtcNow < end)
        {
            IPEndPoint from = null;
            var data = SystemData.Serializer.Parse(udp.Receive(ref from));
            if (match(data))
                return data;
        }
        throw new TimeoutException("The server broadcast no matching SystemData.");
    }

    /// <summary>
    /// What another client sends the server.
    /// </summary>
    private static void SendToServer(SystemData data)
    {
        // The serialized data must fit in 16384 bytes, and Write's return value is the number of
        // bytes sent.
        var buffer = new byte[16384];
        using var udp = new UdpClient(AddressFamily.InterNetwork);
        udp.Send(buffer, SystemData.Serializer.Write(buffer, data), new IPEndPoint(IPAddress.Loopback, Program.SystemSettings.ServerControlPort));
    }

    private static void Enter(TextBoxEx box, string text)
    {
        box.Text = text;
        box.RaiseEvent(new KeyEventArgs { RoutedEvent = InputElement.KeyDownEvent, Key = Key.Enter });
    }

    [AvaloniaFact]
    public void EdgesViewShowsServerEdgesAndAnEditReachesTheServer()
    {
        var server = WaitForServerData(d => true);
        var nameBox = _window.GetVisualDescendants().OfType<EdgeInPropertiesView>().First().GetVisualDescendants().OfType<TextBoxEx>().First();
        WaitUntil(() => nameBox.Text == server.EdgeInputs[0].Name.ToString());

        Enter(nameBox, "Camera 7");

        WaitForServerData(d => d.EdgeInputs[0].Name.ToString() == "Camera 7");
    }

    /// <summary>
    /// A subscription another client makes reaches the view as a new list, whose items are edited.
    /// </summary>
    [AvaloniaFact]
    public void ThumbnailSubscriptionTheServerGetsShowsAndItsEditReachesTheServer()
    {
        var data = WaitForServerData(d => true);
        data.ThumbnailSubscriptions = [new ThumbnailSubscription { MulticastIp = data.EdgeInputs[1].TMulticastIp }];
        SendToServer(data);
        // Seeing one subscription broadcast confirms the server took the other client's data
        // before the view is opened.
        WaitForServerData(d => d.ThumbnailSubscriptions.Count == 1);

        _window.GetVisualDescendants().OfType<ToggleButton>().Single(b => (string)b.Content! == "Thumbnails").IsChecked = true;
        WaitUntil(() => _window.GetVisualDescendants().OfType<ThumbnailSubscriptionView>().Count() == 1);
        var ipBox = _window.GetVisualDescendants().OfType<ThumbnailSubscriptionView>().Single().GetVisualDescendants().OfType<TextBoxEx>().Single();
        // The third input's multicast address replaces the second's, so the final wait passes only
        // once the edited subscription reaches the server.
        Enter(ipBox, data.EdgeInputs[2].TMulticastIp.ToIPAddress().ToString());

        WaitForServerData(d => d.ThumbnailSubscriptions.Count == 1 && d.ThumbnailSubscriptions[0].MulticastIp == data.EdgeInputs[2].TMulticastIp);
    }

    [AvaloniaFact]
    public void StatusViewShowsTheBroadcastStatus()
    {
        var status = _window.GetVisualDescendants().OfType<ToggleButton>().Single(b => (string)b.Content! == "System Status");
        status.IsChecked = true;
        Dispatcher.UIThread.RunJobs();

        var device = _window.GetVisualDescendants().OfType<SystemStatusView>().Single();
        var vm = (StatusViewModel)device.DataContext!;
        // Passes once device status has arrived and some device row's first value is neither null
        // nor zero.
        WaitUntil(() => vm.SystemStatus.DeviceStatus != null && vm.Device.Any(r => r.Values[0] != null && !Equals(r.Values[0], 0)));
    }

    /// <summary>
    /// Disconnect right after the node's data came in puts back the defaults (the throttle on
    /// incoming data must not drop them).
    /// </summary>
    [AvaloniaFact]
    public void DisconnectRightAfterTheNodesDataClearsIt()
    {
        var data = WaitForServerData(d => true);
        data.EdgeInputs[0].Name = new StringFixed32("Camera 8");
        SendToServer(data);
        WaitUntil(() => Program.EchoClient.SystemData.EdgeInputs[0].Name == "Camera 8");

        _connection.ConnectCommand.Execute().Subscribe();

        // These are asserted with no wait, so the button text and the default name "Input 1" must
        // already be back.
        Assert.Equal("Connect", _connection.ConnectButtonText);
        Assert.Equal("Input 1", Program.EchoClient.SystemData.EdgeInputs[0].Name);
    }
}
