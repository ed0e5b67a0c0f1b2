/*
 * Docked pane declared in XAML that exposes its simulator control to the message router.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacySimulatorPane.xaml
    /// </summary>
    public partial class LegacySimulatorPane : RadPane
    {
        /// <summary>
        /// The XAML-defined simulator that the router inspects for controls.
        /// </summary>
        public object ControlToUpdate => Simulator;

        public LegacySimulatorPane()
        {

            this.Style = (Style)FindResource(typeof(RadPane));

            InitializeComponent();

            RadDocking.SetSerializationTag(this, typeof(LegacySimulatorPane).ToString());
        }

    }
}
