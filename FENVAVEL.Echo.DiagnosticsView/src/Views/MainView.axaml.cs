using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace FENVAVEL.Echo.DiagnosticsView.Views;

/// <summary>
/// Single view of the device's display: the diagnostics pages over the client's data.
/// </summary>
public class MainView : UserControl
{
    public MainView()
    {
        if (!Design.IsDesignMode)
            DataContext = MainWindow.CreateViewModel();

        AvaloniaXamlLoader.Load(this);
    }
}
