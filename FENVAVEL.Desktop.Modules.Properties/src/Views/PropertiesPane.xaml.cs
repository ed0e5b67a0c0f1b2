/*
 * Code-behind for the Properties pane, a Telerik RadPane whose view model Prism wires up
 * automatically.
 */
using FENVAVEL.Desktop.Constants;
using Prism.Events;
using System.Diagnostics.CodeAnalysis;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Modules.Properties.Views
{
    /// <summary>
    /// Interaction logic for PropertiesPane.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class PropertiesPane : RadPane
    {
        #region Constructors

        public PropertiesPane(IEventAggregator eventAggregator)
        {
            // The implicit RadPane style is looked up and applied before InitializeComponent loads
            // the XAML.
            Style = (System.Windows.Style)FindResource(typeof(RadPane));
            Prism.Mvvm.ViewModelLocator.SetAutoWireViewModel(this, true);
            InitializeComponent();
            // The tag is the full type name, which lets saved dock layouts find this pane again.
            RadDocking.SetSerializationTag(this, typeof(PropertiesPane).ToString());
        }

        #endregion Constructors
    }
}
