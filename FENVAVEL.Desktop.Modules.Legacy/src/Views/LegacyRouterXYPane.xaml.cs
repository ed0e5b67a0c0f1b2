/*
 * Docked pane declared in XAML that exposes its router XY panel to the message router.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacyRouterXYPane.xaml
    /// </summary>
    public partial class LegacyRouterXYPane : RadPane
    {
        /// <summary>
        /// The XAML-defined panel that the router walks for controls.
        /// </summary>
        public object ControlToUpdate => RouterXYPanel;

        public LegacyRouterXYPane()
        {

            this.Style = (Style)FindResource(typeof(RadPane));

            InitializeComponent();

            RadDocking.SetSerializationTag(this, typeof(LegacyRouterXYPane).ToString());
        }

    }
}
