using System.Windows;

namespace FENVAVEL.Desktop.Modules.Configuration.Views.DebugAndTest
{
    public partial class ConfigurationDebuggerWindow : Window
    {
        /// <summary>
        /// Only loads the XAML layout with the export-to-Excel checkbox.
        /// </summary>
        public ConfigurationDebuggerWindow()
        {
            InitializeComponent();
        }
    }
}
