/*
 * Loads the application's XAML and, once the framework is ready, supplies the root view that
 * matches the lifetime the platform provided.
 */
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using FENVAVEL.Echo.DiagnosticsView.Views;

namespace FENVAVEL.Echo.DiagnosticsView
{
    public class App : Application
    {
        public override void Initialize()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public override void OnFrameworkInitializationCompleted()
        {
            // A classic desktop lifetime gets a window and a single-view lifetime gets a view; any
            // other lifetime gets neither before base initialization continues.
            if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime mainWindow)
            {
                mainWindow.MainWindow = new MainWindow();
            }
            else if (ApplicationLifetime is ISingleViewApplicationLifetime mainView)
            {
                mainView.MainView = new MainView();
            }
            base.OnFrameworkInitializationCompleted();
        }
    }
}
