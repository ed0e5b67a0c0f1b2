using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using FENVAVEL.Data;
using Prism.Commands;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    /// <summary>
    /// ViewModel that handles the input/output connector type selection for
    /// channels (SDI, HDMI, DVI …).
    /// </summary>
    public class SelectInputsOutputsViewModel : BindableBase
    {
        /// <summary>
        /// Both commands are created on first access and then reused, so bindings always see the
        /// same instance.
        /// </summary>
        private ICommand _commitSelectionCommand;
        private ICommand _cancelSelectionCommand;
        private ChannelSelection _selectedConnector;

        public List<ChannelSelection> ConnectorList { get; } = new List<ChannelSelection>();

        /// <summary>Fires when the user commits or cancels the selection.</summary>
        public event EventHandler<bool> RequestClose;

        /// <summary>
        /// Initialise the ViewModel from the device mapping (channel → connector types).
        /// Only channels that have at least one matching type in <paramref name="supportedTypes"/>
        /// are added to the list.
        /// </summary>
        /// <param name="connectorChannelToTypeMapping">
        /// Mapping from channel ID → list of supported connector types.
        /// </param>
        /// <param name="supportedTypes">All connector types currently handled by the desktop.</param>
        public SelectInputsOutputsViewModel(
            Dictionary<int, IEnumerable<ConnectorType>> connectorChannelToTypeMapping,
            ConnectorType supportedTypes = ConnectorType.DVI | ConnectorType.HDMI | ConnectorType.SDI)
        {
            FillConnectorTypeList(connectorChannelToTypeMapping, supportedTypes);
        }

        /// <summary>Populate <see cref="ConnectorList"/> from the given mapping.</summary>
        private void FillConnectorTypeList(
            Dictionary<int, IEnumerable<ConnectorType>> connectorChannelToTypeMapping,
            ConnectorType supportedTypes)
        {
            // Clearing first keeps the list holding only the channels from the current mapping.
            ConnectorList.Clear();
            if (connectorChannelToTypeMapping != null)
            {
                foreach (var mapping in connectorChannelToTypeMapping)
                {
                    // A type is kept when it shares at least one flag bit with supportedTypes, so
                    // with the default DVI | HDMI | SDI an entry set to HDMI passes and a
                    // duplicate HDMI entry is dropped by Distinct.
                    var connectorTypes = mapping.Value
                        .Where(c => (c & supportedTypes) > 0)
                        .Distinct()
                        .ToArray();

                    // Channels with no supported type are left out, so every ChannelSelection in
                    // the list has at least one type.
                    if (connectorTypes.Length == 0) continue;

                    ConnectorList.Add(new ChannelSelection(mapping.Key, connectorTypes));
                }

                // With an empty or null mapping nothing is preselected and SelectedConnector stays
                // null.
                if (ConnectorList.Count > 0)
                    SelectedConnector = ConnectorList[0];
            }
        }

        public ChannelSelection SelectedConnector
        {
            get => _selectedConnector;
            set => SetProperty(ref _selectedConnector, value);
        }

        /// <summary>Commit the selection and request close (user clicked OK).</summary>
        public ICommand CommitSelectionCommand =>
            _commitSelectionCommand ?? (_commitSelectionCommand = new DelegateCommand(() => OnRequestClose(true)));

        /// <summary>Cancel silently (user clicked Cancel).</summary>
        public ICommand CancelSelectionCommand =>
            _cancelSelectionCommand ?? (_cancelSelectionCommand = new DelegateCommand(() => OnRequestClose(false)));

        /// <summary>
        /// The bool carries true for commit and false for cancel, so a listener can tell the two
        /// apart.
        /// </summary>
        protected virtual void OnRequestClose(bool saveRequested)
        {
            RequestClose?.Invoke(this, saveRequested);
        }

        /// <summary>
        /// Pairs a channel number with its available connector types and the currently selected one.
        /// The constructor selects the first available type.
        /// </summary>
        public class ChannelSelection
        {
            public int Channel { get; }
            public ConnectorType[] ConnectorTypes { get; }
            public ConnectorType SelectedConnector { get; set; }

            /// <summary>
            /// As a params array, calling with no types yields an empty array rather than null.
            /// </summary>
            public ChannelSelection(int channel, params ConnectorType[] connectorTypes)
            {
                Channel = channel;
                ConnectorTypes = connectorTypes;
                // Unknown is only reached when the array is empty, which FillConnectorTypeList
                // never passes in.
                SelectedConnector = connectorTypes.Length > 0 ? connectorTypes[0] : ConnectorType.Unknown;
            }
        }
    }
}
