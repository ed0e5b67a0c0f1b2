/*
 * Docked pane declared in XAML that exposes its router patch control to the message router.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacyRouterPatchPane.xaml
    /// </summary>
    public partial class LegacyRouterPatchPane : RadPane
    {
        /// <summary>
        /// The XAML-defined control that the router inspects.
        /// </summary>
        public object ControlToUpdate => RouterPatch;

        public LegacyRouterPatchPane()
        {

            this.Style = (Style)FindResource(typeof(RadPane));

            InitializeComponent();

            RadDocking.SetSerializationTag(this, typeof(LegacyRouterPatchPane).ToString());
        }

    }
}
