/*
 * Code-behind for a docking pane. It applies the application's RadPane style, lets Prism attach
 * its view model by convention, and registers a layout serialization tag.
 */
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Modules.Configuration.Views
{
    public partial class MultiviewerPane : RadPane
    {
        public MultiviewerPane()
        {
            // The style is set before InitializeComponent. FindResource throws if no RadPane style
            // is found.
            Style = (System.Windows.Style)FindResource(typeof(RadPane));
            Prism.Mvvm.ViewModelLocator.SetAutoWireViewModel(this, true);

            InitializeComponent();
            RadDocking.SetSerializationTag(this, typeof(MultiviewerPane).ToString());
        }
    }

}
