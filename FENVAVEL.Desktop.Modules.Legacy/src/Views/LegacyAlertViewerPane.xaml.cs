/*
 * Docked pane hosting the alert viewer. The constructor sets the pane style, builds the XAML,
 * copies the user's flash setting into the viewer and starts it with the system manager client,
 * then keeps that setting in sync through a PropertyChanged subscription.
 */
using System.ComponentModel;
using System.Windows;
using Telerik.Windows.Controls;
using Calrevel.Controls;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Legacy.Views
{
    /// <summary>
    /// Interaction logic for LegacyAlertViewerPane.xaml
    /// </summary>
    public partial class LegacyAlertViewerPane : RadPane
    {
        /// <summary>
        /// The object handed to the message router so that it can find the viewer's controls.
        /// </summary>
        public object ControlToUpdate => AlertViewer;

        public LegacyAlertViewerPane(SystemManagerClient smc)
        {

            // The style is applied before InitializeComponent; FindResource throws if no RadPane
            // style resource is found.
            this.Style = (Style)FindResource(typeof(RadPane));

            InitializeComponent();


            if (AlertViewer != null)
            {
                GlobalSettings.User.PropertyChanged +=
                    new PropertyChangedEventHandler(User_PropertyChanged);
                AlertViewer.FlashAlertsTabOnEventLevel =
                    GlobalSettings.User.FlashAlertsTabOnEventLevel;
                // Runs only after the flash setting is copied, so the viewer starts with the
                // user's current value.
                AlertViewer.AfterInitializationStartUp(smc);
            }

            // The type name serves as a stable tag for saving and restoring the docking layout.
            RadDocking.SetSerializationTag(this, typeof(LegacyAlertViewerPane).ToString());
        }

        private void User_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (AlertViewer != null)
            {
                // Every other user property change is ignored.
                if (e.PropertyName == nameof(Calrevel.Controls.Settings.Settings.User.FlashAlertsTabOnEventLevel))
                    AlertViewer.FlashAlertsTabOnEventLevel = GlobalSettings.User.FlashAlertsTabOnEventLevel;
            }
        }
    }
}
