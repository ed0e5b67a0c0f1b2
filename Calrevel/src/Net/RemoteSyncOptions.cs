using Calrevel.Common;

namespace Calrevel.Net
{
    /// <summary>
    /// What SyncRemoteToBackupServer copies from the connected server, and to which server.
    /// </summary>
    public class RemoteSyncOptions
    {
        public string BackupServerIP { get; set; }
        public DataTypes DataTypes { get; set; } = DataTypes.All;
    }
}
