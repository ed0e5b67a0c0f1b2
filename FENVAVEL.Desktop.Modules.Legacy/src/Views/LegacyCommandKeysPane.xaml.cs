/*
 * Docked pane that hosts a paged command key grid and itself acts as an IControl that consumes
 * drawing data. On each drawing update it draws an orange one-unit border around the host when
 * preview-only scripting is enabled, and removes the border otherwise. Its Startup and Shutdown do
 * nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Calrevel.Controls;
using Calrevel.Controls.Grids.CommandKeyGrid;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacyCommandKeysPane.xaml
    /// </summary>
    public partial class LegacyCommandKeysPane : RadPane, IControlDrawingDataUpdateConsumer, IControl
    {
        /// <summary>
        /// Exposes the host, whose child grid the message router picks up; the pane's own IControl
        /// role is separate from this.
        /// </summary>
        public object ControlToUpdate => wfHost;

        public LegacyCommandKeysPane()
        {

            this.Style = (Style)FindResource(typeof(RadPane));

            this.InitializeComponent();

            this.wfHost.Child = new PagedCommandKeyGrid();

            RadDocking.SetSerializationTag(this, typeof(LegacyCommandKeysPane).ToString());
        }


        /// <summary>
        /// IControl members with no work here; the pane reacts only through OnDrawingDataUpdate.
        /// </summary>
        public void Startup(SystemManagerClient smc)
        {

        }

        public void Shutdown()
        {

        }

        public void OnDrawingDataUpdate(DrawingData data)
        {
            // Updates that arrive before the pane is loaded are skipped, and the border keeps its
            // previous look until a later update.
            if (IsLoaded)
            {
                if (data.PreviewOnlyScriptingEnabled)
                {
                    // Orange
                    UpdateBorder(Color.FromRgb(238, 175, 48), 1);
                }
                else
                {
                    UpdateBorder(Colors.Transparent, 0);
                }
            }
        }
        /// <summary>
        /// Replaces the brush or thickness only when they differ. For example, a second orange
        /// update with thickness 1 leaves both unchanged. Only Left is compared because thickness
        /// is always set uniformly.
        /// </summary>
        private void UpdateBorder(Color color, double thickness)
        {
            var currentBrush = this.wfBorder.BorderBrush as SolidColorBrush;
            if (currentBrush == null || currentBrush.Color != color)
            {
                this.wfBorder.BorderBrush = new SolidColorBrush(color);
            }
            if (this.wfBorder.BorderThickness.Left != thickness)
            {
                this.wfBorder.BorderThickness = new Thickness(thickness);
            }
        }
    }
}
