using System.Windows.Controls;
using FENVAVEL.Desktop.Modules.Configuration.ViewModels;

namespace FENVAVEL.Desktop.Modules.Configuration.Views
{
    /// <summary>
    /// Shows the system's resource usage; its view model is the data context (the test functions window refreshes it).
    /// </summary>
    public class SystemResourcePanel : UserControl
    {
        public SystemResourcePanelViewModel ViewModel => DataContext as SystemResourcePanelViewModel;
    }
}
