using System.Windows;

namespace FENVAVEL.Desktop.Modules.Configuration.Views.DebugAndTest
{
    public partial class ConfigurationDebuggerWindow : Window
    {
        /// <summary>
        /// Takes its view model from the view model locator.
        /// </summary>
        public ConfigurationDebuggerWindow()
        {
            Prism.Mvvm.ViewModelLocator.SetAutoWireViewModel(this, true);
            InitializeComponent();
        }
    }
}
