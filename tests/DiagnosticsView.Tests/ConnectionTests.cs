using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using FENVAVEL.Echo.DiagnosticsView;
using FENVAVEL.Echo.DiagnosticsView.ViewModels;
using FENVAVEL.Echo.DiagnosticsView.Views;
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
}
