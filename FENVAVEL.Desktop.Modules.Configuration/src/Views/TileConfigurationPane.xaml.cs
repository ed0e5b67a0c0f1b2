/*
 * A docking pane that applies the RadPane style from resources, gets its view model through the
 * Prism locator, sorts the OutputsCB combo box by Id in ascending order, and tags itself with its
 * type name so RadDocking can save and restore its layout.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Modules.Configuration.Views {
    public partial class TileConfigurationPane : RadPane
    {
        public TileConfigurationPane()
        {
            Style = (System.Windows.Style)FindResource(typeof(RadPane));
            Prism.Mvvm.ViewModelLocator.SetAutoWireViewModel(this, true);
            InitializeComponent();
            // Runs after InitializeComponent, because named elements exist only then; the cast
            // throws if the element is missing or of another type.
            RadComboBox comboBox = (RadComboBox)FindName("OutputsCB");
            comboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription
            {
                PropertyName = "Id",
                Direction = ListSortDirection.Ascending
            });
            // define unique serialization tag
            RadDocking.SetSerializationTag(this, typeof(TileConfigurationPane).ToString());
        }
    }
}
