/*
 * Docked pane that hosts a paged function key grid built with the Prism event aggregator, and tags
 * itself for docking layout serialization.
 */
using System.Windows;
using Prism.Events;
using Telerik.Windows.Controls;
using Calrevel.Net;
using Calrevel.Controls.Grids.CommandKeyGrid;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacyFunctionKeysPane.xaml
    /// </summary>
    public partial class LegacyFunctionKeysPane : RadPane
    {
        /// <summary>
        /// The router finds the function key grid as this host's Child.
        /// </summary>
        public object ControlToUpdate => wfHost;

        public LegacyFunctionKeysPane(IEventAggregator eventAggregator)
        {

            this.Style = (Style)FindResource(typeof(RadPane));

            this.InitializeComponent();

            // The aggregator is passed straight to the grid; the pane itself keeps no reference.
            this.wfHost.Child = new PagedFunctionKeyGrid(eventAggregator);
            RadDocking.SetSerializationTag(this, typeof(LegacyFunctionKeysPane).ToString());
        }


    }
}
