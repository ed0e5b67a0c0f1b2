/*
 * Docked pane declared in XAML whose device controller is exposed to the message router.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacyDevicesPane.xaml
    /// </summary>
    public partial class LegacyDevicesPane : RadPane
    {
        /// <summary>
        /// The XAML-defined device controller is what the router walks for controls.
        /// </summary>
        public object ControlToUpdate => DeviceController;


        public LegacyDevicesPane()
        {

            this.Style = (Style)FindResource(typeof(RadPane));

            InitializeComponent();

            RadDocking.SetSerializationTag(this, typeof(LegacyDevicesPane).ToString());
        }

    }
}
