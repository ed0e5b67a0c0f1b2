/*
 * Docking pane code-behind that applies the RadPane resource style, places a SystemLayoutGrid in
 * the Windows Forms host wfHost, exposes that host as ControlToUpdate, and sets its type name as
 * serialization tag.
 */
using System.Windows;
using System.Windows.Forms.Integration;

using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    public partial class LegacySystemLayoutPane
    {
        public object ControlToUpdate => this.wfHost;

        public LegacySystemLayoutPane()
        {
            Style = (Style)FindResource(typeof(RadPane));
            InitializeComponent();
            this.wfHost.Child = new Calrevel.Controls.Grids2.SystemLayoutGrid();
            RadDocking.SetSerializationTag(this, typeof(LegacySystemLayoutPane).ToString());
        }
    }
}
