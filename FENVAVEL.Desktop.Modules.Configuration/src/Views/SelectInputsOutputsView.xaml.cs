using System.Collections.Generic;
using System.Windows;
using Telerik.Windows.Controls;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Modules.Configuration.ViewModels;

namespace FENVAVEL.Desktop.Modules.Configuration.Views
{
    public partial class SelectInputsOutputsView : RadWindow
    {
        private readonly SelectInputsOutputsViewModel viewModel;

        public ConnectorType SelectedConnectorType
        {
            get
            {
                // With no connector selected, callers get Unknown rather than null.
                return viewModel.SelectedConnector?.SelectedConnector ?? ConnectorType.Unknown;
            }
        }

        public int SelectedChannelID
        {
            get
            {
                // -1 signals that no channel was selected.
                return viewModel.SelectedConnector?.Channel ?? -1;
            }
        }

        /// <summary>
        /// By default only DVI, HDMI and SDI flags are offered. The dictionary maps a channel to its
        /// connector types.
        /// </summary>
        public SelectInputsOutputsView(Dictionary<int, IEnumerable<ConnectorType>> inputConnectorTypes, ConnectorType supportedTypes = ConnectorType.DVI | ConnectorType.HDMI | ConnectorType.SDI)
        {
            // The base RadWindow style is set explicitly because the derived type would not
            // receive it implicitly.
            Style = (System.Windows.Style)FindResource(typeof(RadWindow));

            InitializeComponent();

            viewModel = new SelectInputsOutputsViewModel(inputConnectorTypes, supportedTypes);
            DataContext = viewModel;

            viewModel.RequestClose += ViewModelOnRequestClose;
        }

        private void ViewModelOnRequestClose(object sender, bool saveRequested)
        {
            // Setting DialogResult closes a window shown with ShowDialog, which is then what
            // ShowDialog returns. It throws if the window was not shown modally.
            DialogResult = saveRequested;
            Close();
        }
    }
}
