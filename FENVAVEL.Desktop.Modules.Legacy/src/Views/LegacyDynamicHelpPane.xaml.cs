/*
 * Docked pane declared in XAML that exposes its dynamic help control to the message router.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacyDynamicHelpPane.xaml
    /// </summary>
    public partial class LegacyDynamicHelpPane : RadPane
    {

        /// <summary>
        /// The XAML-defined help control that the router inspects.
        /// </summary>
        public object ControlToUpdate => DynamicHelp;

        public LegacyDynamicHelpPane()
        {

            this.Style = (Style)FindResource(typeof(RadPane));

            InitializeComponent();

            RadDocking.SetSerializationTag(this, typeof(LegacyDynamicHelpPane).ToString());
        }

    }
}
