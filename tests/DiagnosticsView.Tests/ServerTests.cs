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
using FENVAVEL.Echo.View.Controls;
using Xunit;

namespace DiagnosticsView.Tests;

/// <summary>
/// The window's server simulator button starts the Echo server in-process; the window connects to
/// it on 127.0.0.1 and shows and edits its data.
/// </summary>
public class ServerTests
{
    private static (MainWindow, ConnectionViewModel) OpenAndConnect()
    {
        var window = new MainWindow();
        window.Show();
        var vm = (ConnectionViewModel)window.GetVisualDescendants().OfType<ConnectionView>().Single().DataContext!;
        if (!vm.IsServerRunning)
            vm.ServerCommand.Execute().Subscribe();
        vm.NodeIpAddress = "127.0.0.1";
        if (!vm.IsClientConnected)
            vm.ConnectCommand.Execute().Subscribe();
        Assert.True(Program.EchoClient.IsConnected);
        return (window, vm);
    }

    private static void WaitUntil(Func<bool> condition)
    {
        var end = DateTime.UtcNow.AddSeconds(10);
        while (!condition() && DateTime.UtcNow < end)
        {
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
        udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        udp.Client.Bind(new IPEndPoint(IPAddress.Any, Program.SystemSettings.SystemDataBroadcastPort));
        udp.Client.ReceiveTimeout = 10000;
        var end = DateTime.UtcNow.AddSeconds(10);
        while (DateTime.UtcNow < end)
        {
            IPEndPoint from = null;
            var data = SystemData.Serializer.Parse(udp.Receive(ref from));
            if (match(data))
                return data;
        }
        throw new TimeoutException("The server broadcast no matching SystemData.");
    }

    [AvaloniaFact]
    public void EdgesViewShowsServerEdgesAndAnEditReachesTheServer()
    {
        var (window, _) = OpenAndConnect();
        var server = WaitForServerData(d => true);
        var nameBox = window.GetVisualDescendants().OfType<EdgeInPropertiesView>().First().GetVisualDescendants().OfType<TextBoxEx>().First();
        WaitUntil(() => nameBox.Text == server.EdgeInputs[0].Name.ToString());

        nameBox.Text = "Camera 7";
        nameBox.RaiseEvent(new KeyEventArgs { RoutedEvent = InputElement.KeyDownEvent, Key = Key.Enter });

        WaitForServerData(d => d.EdgeInputs[0].Name.ToString() == "Camera 7");
        window.Close();
    }

    [AvaloniaFact]
    public void ThumbnailsViewShowsASubscriptionTheServerGets()
    {
        var (window, _) = OpenAndConnect();
        var data = WaitForServerData(d => true);
        data.ThumbnailSubscriptions = [new ThumbnailSubscription { MulticastIp = data.EdgeInputs[1].TMulticastIp }];
        var buffer = new byte[16384];
        using (var udp = new UdpClient(AddressFamily.InterNetwork))
            udp.Send(buffer, SystemData.Serializer.Write(buffer, data), new IPEndPoint(IPAddress.Loopback, Program.SystemSettings.ServerControlPort));
        WaitForServerData(d => d.ThumbnailSubscriptions.Count == 1);

        window.GetVisualDescendants().OfType<ToggleButton>().Single(b => (string)b.Content! == "Thumbnails").IsChecked = true;
        WaitUntil(() => window.GetVisualDescendants().OfType<ThumbnailSubscriptionView>().Count() == 1);
        window.Close();
    }

    [AvaloniaFact]
    public void StatusViewShowsTheBroadcastStatus()
    {
        var (window, _) = OpenAndConnect();
        var status = window.GetVisualDescendants().OfType<ToggleButton>().Single(b => (string)b.Content! == "System Status");
        status.IsChecked = true;
        Dispatcher.UIThread.RunJobs();

        var device = window.GetVisualDescendants().OfType<SystemStatusView>().Single();
        var vm = (StatusViewModel)device.DataContext!;
        WaitUntil(() => vm.SystemStatus.DeviceStatus != null && vm.Device.Any(r => r.Values[0] != null && !Equals(r.Values[0], 0)));
        window.Close();
    }
}
