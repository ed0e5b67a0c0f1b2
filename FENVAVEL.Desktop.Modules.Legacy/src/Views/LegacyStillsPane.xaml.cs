/*
 * Docking pane code-behind that applies the RadPane resource style, places a StillContent control
 * in the Windows Forms host wfHost, exposes that host as ControlToUpdate, and tags itself for
 * layout serialization.
 */
using System.Windows;
using System.Windows.Forms.Integration;

using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    public partial class LegacyStillsPane
    {
        public object ControlToUpdate => this.wfHost;

        public LegacyStillsPane()
        {
            Style = (Style)FindResource(typeof(RadPane));
            InitializeComponent();
            this.wfHost.Child = new Calrevel.Controls.Grids2.StillContent();
            RadDocking.SetSerializationTag(this, typeof(LegacyStillsPane).ToString());
        }
    }
}
