/*
 * Keeps one current connection to a server's ISystemManager and passes that server's remoting
 * events and UDP events on to subscribers. The servers come from a ServerList that is started in
 * Startup. Connections to other frames are opened on demand and kept in a dictionary keyed by
 * address string, under a lock on that dictionary. Connect always drops the current connection
 * first. A timer checks every five seconds that the current connection is still active and raises
 * RemoteConnectionLost when it is not. Shutdown closes the current connection, then every kept
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.FrontPanel;
using Calrevel.QFT;
using Calrevel.SystemManager;
using Calrevel.Elements;

namespace Calrevel.Net
{
    /// <summary>
    /// The client side of the remoting: the list of servers heard on the network, the connection to the current
    /// server's ISystemManager (and to any other frame on request), and that server's events, from the remoting
    /// connection and from its UDP event broadcasts.
    /// </summary>
    public class ClientRemotingInterface
    {
        /// <summary>
        /// Period of the activity check; the first check also comes this long after connecting.
        /// </summary>
        private const int ActivityCheckMs = 5000;
        private readonly ServerList _serverList = new ServerList();
        /// <summary>
        /// Connections to frames other than the current server, keyed by IPAddress.ToString(); the
        /// current connection is never stored here.
        /// </summary>
        private readonly Dictionary<string, RemotedSystemManager> _connections = new Dictionary<string, RemotedSystemManager>();
        /// <summary>
        /// Null while not connected; Remote and CurrentServerIP then return null.
        /// </summary>
        private RemotedSystemManager _current;
        private Timer _activityTimer;

        public event Action ListChanged;
        public event Action RemoteConnectionLost;
        /// <summary>Declared for the client's alert view; the server sends its alerts through GetAlertCache, so nothing raises it here.</summary>
        public event Action<LogEvent> ServerUDPAlertEvent;
        public event Action<RemotedSystemManager, UDPEventArgs> ServerUDPEvent;
        public event DataObjectChangeHandler ServerDataObjectChangedEvent;
        public event FrontPanelRefreshHandler ServerFrontPanelUpdate;
        public event DrawingDataUpdateHandler ServerUDPDrawingUpdate;
        public event ScriptExecutionHandler ServerUDPScriptEvent;
        public event FileChangedHandler ServerUDPFileChangedEvent;

        public string ImageFolder { get; set; }
        public ISystemManager Remote => _current?.RemotedReference;
        public string CurrentServerIP => _current?.Address?.ToString();

        public void Startup()
        {
            // Handlers are attached before the list starts, so the first servers heard already
            // raise ListChanged.
            _serverList.ListChanged += serverList_ListChanged;
            _serverList.EventReceived += serverList_EventReceived;
            _serverList.Startup();
        }

        public void Shutdown()
        {
            Disconnect();
            _serverList.ListChanged -= serverList_ListChanged;
            _serverList.EventReceived -= serverList_EventReceived;
            _serverList.Shutdown();
            lock (_connections)
            {
                foreach (var c in _connections.Values)
                    c.Disconnect();
                _connections.Clear();
            }
        }

        public ServerInfo GetServer(string ipAddress) => _serverList.GetServer(ipAddress);
        public string[] GetIPAddresses(bool includeSlaves) => _serverList.GetIPAddresses(includeSlaves);

        /// <summary>Connects to the server at addr, which becomes the current server whose events are passed on.</summary>
        public bool Connect(IPAddress addr)
        {
            Disconnect();
            // Uses the ServerInfo heard on the network when there is one, otherwise one with only
            // the address set.
            var rsm = new RemotedSystemManager(_serverList.GetServer(addr.ToString()) ?? new ServerInfo { Address = addr });
            // On failure _current stays null, because Disconnect has already cleared it.
            if (!rsm.Connect())
                return false;

            _current = rsm;
            ISystemManager remote = rsm.RemotedReference;
            remote.DataObjectChanged += remote_DataObjectChanged;
            remote.FrontPanelChanged += remote_FrontPanelChanged;
            remote.DrawingDataChanged += remote_DrawingDataChanged;
            remote.ScriptRun += remote_ScriptRun;
            remote.FileChanged += remote_FileChanged;
            // The timer carries this connection as its state, so a late tick after a reconnect is
            // ignored by checkActivity.
            _activityTimer = new Timer(checkActivity, rsm, ActivityCheckMs, ActivityCheckMs);
            return true;
        }

        public void Disconnect()
        {
            var rsm = _current;
            // Cleared before unsubscribing, so checkActivity and serverList_EventReceived stop
            // acting for this connection at once.
            _current = null;
            _activityTimer?.Dispose();
            _activityTimer = null;
            if (rsm == null)
                return;
            // Unsubscribing goes over the remoting link and can throw when the link is gone; the
            // error is logged and the connection is still closed.
            try
            {
                ISystemManager remote = rsm.RemotedReference;
                if (remote != null)
                {
                    remote.DataObjectChanged -= remote_DataObjectChanged;
                    remote.FrontPanelChanged -= remote_FrontPanelChanged;
                    remote.DrawingDataChanged -= remote_DrawingDataChanged;
                    remote.ScriptRun -= remote_ScriptRun;
                    remote.FileChanged -= remote_FileChanged;
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Debug(this, "Unsubscribing from the remote server failed: " + ex.Message);
            }
            rsm.Disconnect();
        }

        /// <summary>The ISystemManager of the frame at frameIP: the current server's, or a connection kept for that frame.</summary>
        public ISystemManager GetSystemMgrRef(IPAddress frameIP)
        {
            // The current server is answered first, without taking the lock.
            if (_current != null && frameIP.Equals(_current.Address))
                return _current.RemotedReference;
            lock (_connections)
            {
                string key = frameIP.ToString();
                // A kept connection is reused only if it is still active and passes the activity
                // check; otherwise a new connection is opened and replaces the entry.
                if (_connections.TryGetValue(key, out var rsm) && rsm.Active && rsm.CheckActivity())
                    return rsm.RemotedReference;
                rsm = new RemotedSystemManager(_serverList.GetServer(key) ?? new ServerInfo { Address = frameIP });
                // Returns null on failure and leaves the dictionary unchanged.
                if (!rsm.Connect())
                    return null;
                _connections[key] = rsm;
                return rsm.RemotedReference;
            }
        }

        /// <returns>the configuration version the local system took, or -1</returns>
        public int SyncRemoteToLocal(ISystemManager local, DataTypes dataTypes)
        {
            var remote = Remote;
            if (remote == null || local == null)
                return -1;
            return local.SetSystemConfiguration(dataTypes, remote.GetSystemConfiguration(dataTypes));
        }

        /// <summary>
        /// Same as SyncRemoteToLocal in the other direction; the result is the version the remote
        /// took.
        /// </summary>
        public int SyncLocalToRemote(ISystemManager local, DataTypes dataTypes)
        {
            var remote = Remote;
            if (remote == null || local == null)
                return -1;
            return remote.SetSystemConfiguration(dataTypes, local.GetSystemConfiguration(dataTypes));
        }

        public bool SyncRemoteToBackupServer(RemoteSyncOptions options, out string errorMsg)
        {
            errorMsg = null;
            var remote = Remote;
            if (remote == null)
            {
                errorMsg = "Not connected to a server";
                return false;
            }
            if (options == null || !IPAddress.TryParse(options.BackupServerIP, out var backupIP))
            {
                errorMsg = "No valid backup server address";
                return false;
            }
            // The backup connection is reused or opened through the same cache as other frames.
            var backup = GetSystemMgrRef(backupIP);
            if (backup == null)
            {
                errorMsg = $"Unable to connect to backup server {backupIP}";
                return false;
            }
            // Returns true once the configuration is handed over, whatever version the backup
            // reports.
            backup.SetSystemConfiguration(options.DataTypes, remote.GetSystemConfiguration(options.DataTypes));
            return true;
        }

        /// <summary>
        /// Runs on a timer thread, so RemoteConnectionLost handlers are called off the caller's
        /// thread, and again on every tick while the connection stays inactive.
        /// </summary>
        private void checkActivity(object state)
        {
            var rsm = (RemotedSystemManager)state;
            if (rsm != _current || rsm.CheckActivity())
                return;
            TraceQueue.Warn(this, $"Connection to remote server {rsm.Address} lost");
            RemoteConnectionLost?.Invoke();
        }

        private void serverList_ListChanged() => ListChanged?.Invoke();

        private void serverList_EventReceived(IPAddress from, ServerEventTypes type, ushort value)
        {
            var rsm = _current;
            // UDP events are passed on only when they come from the current server's address; all
            // others are dropped.
            if (rsm != null && from.Equals(rsm.Address))
                ServerUDPEvent?.Invoke(rsm, new UDPEventArgs(type, value));
        }

        /// <summary>
        /// These handlers pass the remote sender and arguments straight through to the matching
        /// public events.
        /// </summary>
        private void remote_DataObjectChanged(object sender, DataObjectChangedEventArgs e) => ServerDataObjectChangedEvent?.Invoke(sender, e);
        private void remote_FrontPanelChanged(object sender, FrontPanelPresentation display) => ServerFrontPanelUpdate?.Invoke(sender, display);
        private void remote_DrawingDataChanged(object sender, DrawingData e) => ServerUDPDrawingUpdate?.Invoke(sender, e);
        private void remote_ScriptRun(object sender, int scriptID, int cue, bool complete) => ServerUDPScriptEvent?.Invoke(sender, scriptID, cue, complete);
        private void remote_FileChanged(object sender, FileChangedArgs e) => ServerUDPFileChangedEvent?.Invoke(sender, e);
    }
}
