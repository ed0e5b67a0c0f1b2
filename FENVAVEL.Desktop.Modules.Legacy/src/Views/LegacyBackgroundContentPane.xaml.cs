/*
 * Docked pane that places a background content grid inside a Windows Forms host and tags itself
 * for docking layout serialization.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Calrevel.Controls.Grids2;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacyBackgroundContentPane.xaml
    /// </summary>
    public partial class LegacyBackgroundContentPane : RadPane
    {

        /// <summary>
        /// The host is returned so that the message router finds the grid as its child.
        /// </summary>
        public object ControlToUpdate => wfHost;

        public LegacyBackgroundContentPane()
        {

            this.Style = (Style)FindResource(typeof(RadPane));

            this.InitializeComponent();

            // The child can be set only after InitializeComponent has created wfHost.
            this.wfHost.Child = new BackgroundContentGrid();

            RadDocking.SetSerializationTag(this, typeof(LegacyBackgroundContentPane).ToString());
        }

    }
}
