/*
 * Docking pane code-behind that applies the RadPane style and tags itself with its type name for
 * serialization. ControlToUpdate exposes the XAML-declared StereoSyncMonitor element.
 */
using System.Windows;

using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    public partial class LegacyStereoSyncPane
    {
        public object ControlToUpdate => this.StereoSyncMonitor;

        public LegacyStereoSyncPane()
        {
            Style = (Style)FindResource(typeof(RadPane));
            InitializeComponent();
            RadDocking.SetSerializationTag(this, typeof(LegacyStereoSyncPane).ToString());
        }
    }
}
