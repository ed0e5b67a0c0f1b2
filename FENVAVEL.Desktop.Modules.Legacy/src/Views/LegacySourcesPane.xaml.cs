/*
 * Docking pane code-behind that applies the RadPane style, hosts a SourceContent control inside
 * the XAML-declared wfHost, and tags itself with its type name for layout serialization.
 */
using System.Windows;

using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    public partial class LegacySourcesPane
    {
        public object ControlToUpdate => this.wfHost;

        public LegacySourcesPane()
        {
            Style = (Style)FindResource(typeof(RadPane));
            InitializeComponent();
            this.wfHost.Child = new Calrevel.Controls.Grids2.SourceContent();
            RadDocking.SetSerializationTag(this, typeof(LegacySourcesPane).ToString());
        }
    }
}
