using System.ComponentModel;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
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
        {
            DataContext = CreateViewModel();
            // The desktop connects after the window opens: the edge and thumbnail view models are
            // built again when the node's data brings other edge or subscription lists.
            PropertyChangedEventHandler rebuild = (_, e) =>
            {
                if (e.PropertyName is nameof(SystemDataViewModel.EdgeInputs) or nameof(SystemDataViewModel.EdgeOutputs) or nameof(SystemDataViewModel.ThumbnailSubscriptions))
                    Dispatcher.UIThread.Post(() => DataContext = CreateViewModel());
            };
            Program.EchoClient.SystemData.PropertyChanged += rebuild;
            Closed += (_, _) => Program.EchoClient.SystemData.PropertyChanged -= rebuild;
        }

        AvaloniaXamlLoader.Load(this);
    }

    internal static EchoViewModel CreateViewModel()
        => new EchoViewModel(Program.SystemSettings, Program.EchoClient.SystemData, Program.EchoClient.SystemStatus,
            new OsdVM(false), Program.EchoClient.ApplyChanges);
}
