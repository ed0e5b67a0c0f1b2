/*
 * Docked pane declared in XAML that exposes its mix effects panel to the message router.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacyMixEffectsPane.xaml
    /// </summary>
    public partial class LegacyMixEffectsPane : RadPane
    {
        /// <summary>
        /// The XAML-defined panel that the router walks for controls.
        /// </summary>
        public object ControlToUpdate => MixEffectsPanel;

        public LegacyMixEffectsPane()
        {
            this.Style = (Style)FindResource(typeof(RadPane));

            InitializeComponent();

            RadDocking.SetSerializationTag(this, typeof(LegacyMixEffectsPane).ToString());
        }
    }
}
