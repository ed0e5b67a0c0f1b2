using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using FENVAVEL.Echo.DiagnosticsView;
using FENVAVEL.Echo.DiagnosticsView.ViewModels;
using FENVAVEL.Echo.DiagnosticsView.Views;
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

        Assert.Equal("Input 1", client.SystemData.EdgeInputs[0].Name);
    }
}
