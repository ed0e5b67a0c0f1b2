/*
 * Loads the connection view's markup and gives it a fresh ConnectionViewModel, except in the
 * designer.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using FENVAVEL.Echo.DiagnosticsView.ViewModels;

namespace FENVAVEL.Echo.DiagnosticsView.Views;

public class ConnectionView : UserControl
{
    public ConnectionView() => this.InitializeComponent();

    private void InitializeComponent()
    {
        if (!Design.IsDesignMode)
            DataContext = new ConnectionViewModel();

        AvaloniaXamlLoader.Load(this);
    }
}
