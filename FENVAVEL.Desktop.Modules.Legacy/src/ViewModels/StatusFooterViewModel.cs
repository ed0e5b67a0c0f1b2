/*
 * Runs a footer with two status items and one backup/restore item, each a FooterStatusModel
 * exposed through observable collections for binding. The constructor builds the items with
 * placeholder text. Startup stores the SystemManagerClient, resolves the hardware type, removes
 * the still-server item from StatusModels and sets the connection item from the access type. Each
 * drawing-data update re-reads the global backup/restore information and rewrites the backup item
 * only when it differs from the last snapshot. Clicking the connection item raises
 * PropertyInfoClicked with a ServerConnectionInfo.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using FENVAVEL.Desktop.Modules.Legacy.Models;
using FENVAVEL.Desktop.Modules.Legacy.Resources;

using Prism.Commands;
using Prism.Mvvm;

using Calrevel.Common;
using Calrevel.Controls;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Legacy.ViewModels
{
    public class StatusFooterViewModel : BindableBase, IControl, IControlDrawingDataUpdateConsumer, IControlPropertyInfoProvider, IControlClientDataObjectChangedConsumer
    {
        private SystemManagerClient _smc;
        private readonly FooterStatusModel _stillServerStatus;
        private readonly FooterStatusModel _connectionStatus;
        private readonly FooterStatusModel _restoreVapStatus;

        /// <summary>
        /// These three fields hold a snapshot of the backup/restore information last shown. Each
        /// drawing update compares against them, so the footer text changes only when something
        /// changes.
        /// </summary>
        private bool _previousIsBackup = false;
        private string _previousFileName;
        private DateTime _previousDateTime;

        private FENVAVEL.Data.HardwareType  _hardwareType = FENVAVEL.Data.HardwareType.Unknown;

        public StatusFooterViewModel()
        {
            this._stillServerStatus = new FooterStatusModel
            {
                Text = LegacyModuleStringResources.FooterStillServerStatus + " " + LegacyModuleStringResources.FooterUnknown
            };

            this._connectionStatus = new FooterStatusModel
            {
                Text = LegacyModuleStringResources.FooterUnknown ?? "", Command = new DelegateCommand(this.ExecuteConnectionStatusCommand)
            };

            this._restoreVapStatus = new FooterStatusModel();
            // With firstRun true the guard in EvaluateBackupRestoreFooterStatus is always false.
            // The backup item therefore keeps its empty default until the first drawing update.
            this.EvaluateBackupRestoreFooterStatus(true);

            this.StatusModels = new ObservableCollection<FooterStatusModel>
                { this._stillServerStatus, this._connectionStatus };
            this.BackupRestoreStatusModels = new ObservableCollection<FooterStatusModel>
                { this._restoreVapStatus };
        }

        public event PropertyInfoHandler? PropertyInfoClicked;

        private void OnPropertyInfoClicked(InfoBase info)
        {
            // Raises the event with this view model as sender. ExecuteConnectionStatusCommand is
            // its only caller.
            PropertyInfoClicked.FireEvent(this, info);
        }

        public ObservableCollection<FooterStatusModel> StatusModels { get; set; }
        public ObservableCollection<FooterStatusModel> BackupRestoreStatusModels { get; set; }

        public void OnDrawingDataUpdate(DrawingData data)
        {
            this.EvaluateBackupRestoreFooterStatus(false);
        }

        private void EvaluateBackupRestoreFooterStatus(bool firstRun)
        {
            // This branch runs when any tracked value differs from the snapshot, and never on the
            // first run. For example, with a fresh snapshot of (false, null, default) and global
            // values (true, "a.vap", some time), it writes "Last Backup: a.vap @ <time>" with
            // Backup status. A later update with the same values skips it.
            if ((this._previousIsBackup != GlobalSettings.User.BackupRestoreFileInformationModel.IsBackup || this._previousFileName != GlobalSettings.User.BackupRestoreFileInformationModel.FileName || this._previousDateTime != GlobalSettings.User.BackupRestoreFileInformationModel.LastBackupRestoreDateTime) && !firstRun)
            {
                if (string.IsNullOrWhiteSpace(GlobalSettings.User.BackupRestoreFileInformationModel.FileName))
                {
                    // A blank or whitespace-only name shows Error status and leaves the snapshot
                    // untouched. While the name stays blank, every update re-enters this branch
                    // and writes the same text.
                    this._restoreVapStatus.Text = "Last Backup: None";
                    this._restoreVapStatus.Status = FooterStatus.Error;
                }
                else
                {
                    // The snapshot is stored before the text is built, so the next update with
                    // identical values is skipped.
                    this._previousFileName = GlobalSettings.User.BackupRestoreFileInformationModel.FileName;
                    this._previousIsBackup = GlobalSettings.User.BackupRestoreFileInformationModel.IsBackup;
                    this._previousDateTime = GlobalSettings.User.BackupRestoreFileInformationModel.LastBackupRestoreDateTime;

                    // IsBackup picks both the "Backup" or "Restore" wording and the matching
                    // status value.
                    var itemText = this._previousIsBackup ? "Last Backup: " : "Last Restore: ";
                    var itemStatus = GlobalSettings.User.BackupRestoreFileInformationModel.IsBackup
                        ? FooterStatus.Backup
                        : FooterStatus.Restore;

                    this._restoreVapStatus.Text =
                        $"{itemText}{this._previousFileName} @ {GlobalSettings.User.BackupRestoreFileInformationModel.LastBackupRestoreDateTime}";
                    this._restoreVapStatus.Status = itemStatus;
                }
            }
        }

        public void Startup(SystemManagerClient smc)
        {
            this._smc = smc;

            // This runs before the status updates and relies on _smc being set just above.
            this.GetAndUpdateLocalHardwareType();

            this.EvaluatedFooterStatusVisibility();
            this.UpdateServerConnectionStatus(this._smc);
        }

        private void GetAndUpdateLocalHardwareType()
        {
            // This dereferences _smc, so it needs Startup to have run and Shutdown not to have
            // cleared the client.
            this._hardwareType = this._smc.GetHardwareType(this._smc.CurrentAccessType);
            // An Unknown result falls back to Echo_EVLEDEX, so after this runs _hardwareType is never
            // Unknown.
            if (this._hardwareType == FENVAVEL.Data.HardwareType.Unknown)            
                this._hardwareType = FENVAVEL.Data.HardwareType.Echo_EVLEDEX;
        }

        private void EvaluatedFooterStatusVisibility()
        {
            // The membership check means a repeated Startup leaves the collection as it is, with
            // no error.
            if (this.StatusModels?.Any(x => x == this._stillServerStatus) == true)
                this.StatusModels.Remove(this._stillServerStatus);
        }

        private void UpdateServerConnectionStatus(SystemManagerClient smc)
        {
            // Local access shows "not connected" text. Any other access type shows the remoting
            // client's server IP, or an empty string when that is null.
            this._connectionStatus.Text = smc.CurrentAccessType != AccessType.Local
                ? smc.RemotingClient.CurrentServerIP ?? ""
                : LegacyModuleStringResources.FooterNotConnected;
            this._connectionStatus.Status = smc.CurrentAccessType == AccessType.Local
                ? FooterStatus.NotConnected
                : FooterStatus.Connected;
        }

        public void Shutdown()
        {
            // Only the client reference is dropped. The footer items keep their last text and
            // status.
            this._smc = null;
        }

        public void OnDataObjectChanged(DataObjectChangedEventArgs e)
        {
            // Only a change covering all data types re-reads the hardware type. Narrower changes
            // are ignored here.
            if (e.ChangeTypes == DataTypes.All)
                this.GetAndUpdateLocalHardwareType();
        }

        private void ExecuteConnectionStatusCommand()
        {
            // This is the handler for the DelegateCommand attached to the connection item in the
            // constructor.
            OnPropertyInfoClicked(new ServerConnectionInfo());
        }
    }
}
