/*
 * Docked pane that hosts a script grid and itself acts as an IControl that consumes drawing data.
 * Each drawing update, once the pane is loaded, sets an orange one-unit border around the host
 * when preview-only scripting is enabled and a transparent zero-width border otherwise. Its
 * Startup and Shutdown do nothing.
 */
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Calrevel.Controls;
using Calrevel.Controls.Grids2;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacyScriptPane.xaml
    /// </summary>
    public partial class LegacyScriptPane : RadPane, IControlDrawingDataUpdateConsumer, IControl
    {
        /// <summary>
        /// Exposes the host so that the router finds the script grid as its child.
        /// </summary>
        public object ControlToUpdate => wfHost;

        public LegacyScriptPane()
        {

            this.Style = (Style)FindResource(typeof(RadPane));

            this.InitializeComponent();

            // Must follow InitializeComponent, which creates wfHost and wfBorder.
            this.wfHost.Child = new ScriptGrid();

            RadDocking.SetSerializationTag(this, typeof(LegacyScriptPane).ToString());
        }

        public void OnDrawingDataUpdate(DrawingData data)
        {
            // Updates that arrive before the pane is loaded are ignored.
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
                    this.wfBorder.BorderBrush = new SolidColorBrush(Colors.Transparent);
                    this.wfBorder.BorderThickness = new Thickness(0);
                }
            }
        }
        /// <summary>
        /// Changes the brush or thickness only when they differ from the current values. For
        /// example, switching from orange at 1 to transparent at 0 replaces both. Only Left is
        /// compared because thickness is always set uniformly.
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

        /// <summary>
        /// IControl members with no work here; the pane acts only through drawing data updates.
        /// </summary>
        public void Startup(SystemManagerClient smc)
        {

        }

        public void Shutdown()
        {

        }
    }
}
