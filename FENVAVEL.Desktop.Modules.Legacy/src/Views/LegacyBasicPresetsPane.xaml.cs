/*
 * Docked pane that hosts a filtered basic preset list in a Windows Forms host, with a docking
 * serialization tag taken from its type name.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Calrevel.Controls;
using Calrevel.Controls.Grids2;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacyBasicPresetsPane.xaml
    /// </summary>
    public partial class LegacyBasicPresetsPane : RadPane
    {

        /// <summary>
        /// The message router reaches the preset list through this host's Child.
        /// </summary>
        public object ControlToUpdate => wfHost;

        public LegacyBasicPresetsPane()
        {

            this.Style = (Style)FindResource(typeof(RadPane));

            this.InitializeComponent();

            // Must follow InitializeComponent, which creates wfHost.
            this.wfHost.Child = new BasicPresetListFiltered();

            RadDocking.SetSerializationTag(this, typeof(LegacyBasicPresetsPane).ToString());
        }

    }
}
