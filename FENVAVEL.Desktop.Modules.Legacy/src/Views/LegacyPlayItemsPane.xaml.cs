/*
 * Docked pane that hosts play item content inside a Windows Forms host and tags itself for docking
 * layout serialization.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Calrevel.Net;
using Calrevel.Controls.Grids2.ContentGrids;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacyPlayItemsPane.xaml
    /// </summary>
    public partial class LegacyPlayItemsPane : RadPane
    {

        /// <summary>
        /// The router reaches the play item content through this host's Child.
        /// </summary>
        public object ControlToUpdate => wfHost;

        public LegacyPlayItemsPane()
        {

            this.Style = (Style)FindResource(typeof(RadPane));

            this.InitializeComponent();

            // Must follow InitializeComponent, which creates wfHost.
            this.wfHost.Child = new PlayItemContent();

            RadDocking.SetSerializationTag(this, typeof(LegacyPlayItemsPane).ToString());
        }

    }
}
