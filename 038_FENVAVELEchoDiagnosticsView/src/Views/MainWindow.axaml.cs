using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using FENVAVEL.Echo.ViewModels;

namespace FENVAVEL.Echo.DiagnosticsView.Views;

/// <summary>
/// Desktop window: the connection bar over the configuration tabs, which show the client's data.
/// </summary>
public class MainWindow : Window
{
    public MainWindow()
    {
        if (!Design.IsDesignMode)
            DataContext = CreateViewModel();

        AvaloniaXamlLoader.Load(this);
    }

    internal static EchoViewModel CreateViewModel()
        => new EchoViewModel(Program.SystemSettings, Program.EchoClient.SystemData, Program.EchoClient.SystemStatus,
            new OsdVM(false), Program.EchoClient.ApplyChanges);
}
