// Stand-in for Telerik UI for WPF (not served): RadWindow's parameterless OnClosed, run after the window closed (the configuration module's panes override it).
namespace Telerik.Windows.Controls
{
    public partial class RadWindow
    {
        protected virtual void OnClosed()
        {
        }
    }
}
