/*
 * Sets up a docking pane with the shared RadPane style and a Prism auto-wired view model. It tags
 * the pane with its full type name for docking layout serialization.
 */
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Modules.Configuration.Views
{
    public partial class OpMonConfigurationPane : RadPane
    {
        public OpMonConfigurationPane()
        {
            Style = (System.Windows.Style)FindResource(typeof(RadPane));
            Prism.Mvvm.ViewModelLocator.SetAutoWireViewModel(this, true);

            InitializeComponent();
            // The tag is the full type name, so it stays the same across runs as long as the class
            // is not renamed.
            RadDocking.SetSerializationTag(this, typeof(OpMonConfigurationPane).ToString());
        }
    }

}
