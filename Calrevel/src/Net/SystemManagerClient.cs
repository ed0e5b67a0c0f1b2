using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using FENVAVEL;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Data;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Drawing;
using FENVAVEL.Edid;
using FENVAVEL.Serialization;
using FENVAVEL.Sys.Network;
using QFTClient = FENVAVEL.Echo.Network.QFTClient;
using FileProgressDelegate = FENVAVEL.Echo.Network.FileProgressDelegate;
using ReplicationDirection = FENVAVEL.Echo.Network.ReplicationDirection;
using Calrevel.BasicPresets;
using Calrevel.Common;
using Calrevel.FrontPanel;
using Calrevel.Hardware.Diagnostics;
using Calrevel.CommandKeys;
using Calrevel.FunctionKeys;
using Calrevel.IO;
using Calrevel.QFT;
using Calrevel.Common.Tiling;
using Calrevel.Elements;
using Calrevel.Licensing;
using Calrevel.Edids;
using Calrevel.SystemManager;
using Calrevel.Peripherals.MachineControl;

namespace Calrevel.Net
{
    /// <summary>
    /// Holds one local SystemMgr and at most one remote ISystemManager at a time. Whether
    /// _remoteSystemMgr is non-null is the only test for IsConnected, and every remote branch in
    /// the class depends on it. Many members are virtual, including Init, Shutdown, the On* raisers
    /// and many proxy getters, so a derived client can change how data is fetched or how events are
    /// raised.
    /// </summary>
    public class SystemManagerClient
    {
        #region Protected Members

        /// <summary>
        /// Captured once in the constructor from the creating thread. Invoke and
        /// OnLocalDataObjectChanged post their work through it with ?.Post. If the client is built
        /// on a thread whose SynchronizationContext is null, those events are never raised,
        /// although the synchronous events still fire.
        /// </summary>
        protected SynchronizationContext _syncContext;

        /// <summary>
        /// True if 
        /// (1) we are running a virtual (local) server as the current system manager 
        /// and 
        /// (2) STARTUP has STARTED other services running (i.e. THE VIRTUAL SERVER IS RUNNING)
        /// </summary>
        private bool _virtualServerIsRunning = false;
        /// <summary>
        /// Public file-transfer connection to the current server. It is created in Init, connected
        /// in ConnectToServer, reconnected on demand by ConnectQFT and closed on disconnect. Only
        /// Shutdown sets it to null. ToRemotePath and ToLocalPath read the server's OS platform
        /// from it, so path conversion depends on it existing.
        /// </summary>
        public QFTClient qftClient;
        /// <summary>
        /// Created in Init and started against the server address in ConnectToServer and
        /// ConnectUDP. It is shut down on disconnect but kept for reuse. Within this class it is
        /// used only by ServerRestart.
        /// </summary>
        private ClientUdpInterface udpClient;
        /// <summary>
        /// Backing snapshot for the DrawingData property. It is refreshed from the accessed side on
        /// Init and on every server change. Incoming drawing updates overwrite it only when they
        /// come from the side currently accessed.
        /// </summary>
        protected DrawingData localDrawingData;

        /// <summary>
        /// ID of the script currently shown. It is -1 after ResetSystemMgrState or
        /// DisconnectFromServer, and -1 is also what a ScriptModified UDP event carrying
        /// ushort.MaxValue maps to. SetScriptView and DisconnectFromServer write the field directly
        /// so that they skip the side effects of the ViewScriptID setter.
        /// </summary>
        private int _viewScriptID;
        /// <summary>
        /// Attempt count for SendFile, GetFile, GetFileList, GetFileModifiedTime and FileDelete.
        /// After a failed send or receive attempt, the QFT connection is closed and the thread
        /// sleeps 100 ms before the next try. The whole loop runs while _fileLock is held, so other
        /// transfers wait for it.
        /// </summary>
        private const int MAX_FILE_RETRY = 3;

        #endregion

        #region EventHandlers

        /// <summary>
        /// Called when the list of servers changes.
        /// </summary>
        public event Action ServerListChanged;

        /// <summary>
        /// Called when the current server has changed.
        /// </summary>
        public event Action CurrentServerChanged;

        /// <summary>
        /// Called when the one of the objects in either the local server 
        /// or the remote server has been changed.
        /// </summary>
        public event DataObjectChangeHandler DataObjectChanged;

        /// <summary>
        /// Called when the one of the objects in either the local server
        /// has changed.
        /// </summary>
        public event DataObjectChangeHandler LocalDataObjectChanged;

        /// <summary>
        /// Called when the the output parameters have changed.
        /// </summary>
        public event Action OutputConfigLoaded;

        /// <summary>
        /// Called when the OutputConfigLoaded has been called 
        /// on the Local system.
        /// </summary>
        public event Action LocalOutputConfigLoaded;

        /// <summary>
        /// Called each time user diagnostics have been refreshed via a call
        /// to RunUserDiagnosticsNow.
        /// </summary>
        public event UserDiagnosticUpdateHandler LocalUserDiagnosticsRefreshed;

        /// <summary>
        /// Called when a still is loaded on the local server.
        /// </summary>
        public event Action LocalStillLoaded;

        /// <summary>
        /// Called when drawing has updated on the local server.
        /// </summary>
        public event DrawingDataUpdateHandler LocalDrawingUpdate;

        /// <summary>
        /// Called when the front panel event has fired on the local server.
        /// </summary>
        public event FrontPanelRefreshHandler LocalFrontPanelUpdate;

        /// <summary>
        /// Called when the local source selected has changed.
        /// </summary>
        public event Action LocalSourceOnLayerChanged;

        /// <summary>
        /// Called when one of the objects in the remote server has changed.
        /// </summary>
        public event DataObjectChangeHandler RemoteDataObjectChanged;

        /// <summary>
        /// Called when the effect is complete on the remote server.
        /// </summary>
        public event Action RemoteEffectComplete;

        /// <summary>
        /// Called when the input config is loaded on the remote server.
        /// </summary>
        public event Action<int> RemoteInputConfigLoaded;

        /// <summary>
        /// Called when the output config is loaded on the remote server.
        /// </summary>
        public event Action RemoteOutputConfigLoaded;

        /// <summary>
        /// Called when the pixel spaces have changed in the remote server.
        /// </summary>
        public event Action RemotePixelSpacesChanged;

        /// <summary>
        /// Called when a still has been loaded on the remote server.
        /// </summary>
        public event Action RemoteStillLoaded;

        /// <summary>
        /// Called when the drawing has updated on the remote server.
        /// </summary>
        public event DrawingDataUpdateHandler RemoteDrawingUpdate;

        /// <summary>
        /// Called when the frame configs have changed on the remote server.
        /// </summary>
        public event Action RemoteFrameConfigsChanged;

        /// <summary>
        /// Called when the routers have changed on the remote server.
        /// </summary>
        public event Action RemoteRoutersChanged;

        /// <summary>
        /// Called when the multiviewer config have updated on the remote server.
        /// </summary>
        public event Action RemoteMultiviewerConfigurationsChanged;

        /// <summary>
        /// Called when the command keys have changed on the remote server.
        /// </summary>
        public event Action RemoteFrontPanelCommandKeysUpdated;

        /// <summary>
        /// Called when the function keys have changed on the remote server.
        /// </summary>
        public event Action RemoteFrontPanelFunctionKeysUpdated;

        /// <summary>
        /// Called when the test patterns have changed on the remote server.
        /// </summary>
        public event Action RemoteFrontPanelTestPatternsUpdated;

        /// <summary>
        /// Called when the lock state has changes on the remote server.
        /// </summary>
        public event Action RemoteFrontPanelLockUpdated;

        /// <summary>
        /// Called when the input status has changed on the remote server.
        /// </summary>
        public event Action RemoteInputStatusUpdated;

        /// <summary>
        /// Called when the alert level changes on the remote server.
        /// </summary>
        public event Action<LogLevel> RemoteAlertLevelChanged;

        /// <summary>
        /// Called when the front panel updates on the remote server.
        /// </summary>
        public event FrontPanelRefreshHandler RemoteFrontPanelUpdate;

        /// <summary>
        /// Called when the source on the layer has changed on the remote server.
        /// </summary>
        public event Action RemoteSourceOnLayerChanged;

        /// <summary>
        /// Called each time user diagnostics have been refreshed on the remote server.
        /// </summary>
        public event UserDiagnosticUpdateHandler RemoteUserDiagnosticsRefreshed;

        /// <summary>
        /// Called when the pixel spaces have changed. Handles both local and remote events.
        /// </summary>
        public event Action PixelSpacesChanged;

        /// <summary>
        /// Called when an effect is complete. Handles both local and remote events.
        /// </summary>
        public event Action EffectComplete;

        /// <summary>
        /// Called when an input config is loaded on the local server.
        /// </summary>
        public event Action<int> InputConfigLoaded;

        /// <summary>
        /// Called when the server returns an updated file.
        /// </summary>
        public event FileChangedHandler LocalFileChanged;

        /// <summary>
        /// Called when the local script is run.
        /// </summary>
        public event ScriptExecutionHandler LocalScriptRun;

        /// <summary>
        /// Called when a remote script is run.
        /// </summary>
        public event ScriptExecutionHandler RemoteScriptRun;

        /// <summary>
        /// Called when a local scrip is modified.
        /// </summary>
        public event ScriptModifiedHandler LocalScriptModified;
        
        /// <summary>
        /// Called when a remote script is modified.
        /// </summary>
        public event ScriptModifiedHandler RemoteScriptModified;

        /// <summary>
        /// Called when something goes wrong with the remote connection.
        /// </summary>
        public event Action ConnectionLost;

        /// <summary>
        /// Called when an event is handled from a remoted system manager.
        /// </summary>
        public event Action<RemotedSystemManager, UDPEventArgs> RemoteEvent;

        /// <summary>
        /// Called when a remote alert is posted.
        /// </summary>
        public event Action<LogEvent> RemoteAlertPosted;

        /// <summary>
        /// Called whenever the backup/restore progress is updated.
        /// </summary>
        public event BackupRestoreEventHandler BackupRestoreStatusPosted;

        /// <summary>
        /// Called when the frame configs have changed.
        /// </summary>
        public event Action FrameConfigsChanged;

        /// <summary>
        /// Called when the routers have changed.
        /// </summary>
        public event Action RoutersChanged;

        /// <summary>
        /// Called when a multiviewer config has been added.
        /// </summary>
        public event Action MultiviewerConfigurationAdded;

        /// <summary>
        /// Called when the multiviewer config collection has changed.
        /// </summary>
        public event Action MultiviewerConfigurationsChanged;

        /// <summary>
        /// Called when the user EDIDs have changed.
        /// </summary>
        public event Action UserEdidsChanged;

        /// <summary>
        /// Called when the input EDIDs have changed.
        /// </summary>
        public event Action InputEdidsChanged;

        /// <summary>
        /// Called when the front-panel keys have been updated.
        /// </summary>
        public event Action FrontPanelCommandKeysUpdated;

        /// <summary>
        /// Called when the front-panel keys have been updated.
        /// </summary>
        public event Action FrontPanelFunctionKeysUpdated;

        /// <summary>
        /// Called when the test patterns have been updated.
        /// </summary>
        public event Action FrontPanelTestPatternsUpdated;

        /// <summary>
        /// Called when the input source changes.
        /// </summary>
        public event Action<int> InputSourceChanged;

        #endregion

        /// <summary>
        /// Goes through the virtual OnRemoteScriptModified, so overrides of that raiser also run.
        /// It only raises the event and leaves _viewScriptID and ViewCue unchanged.
        /// </summary>
        public void FireRemoteScriptModified(int scriptId) => OnRemoteScriptModified(scriptId);

        #region Properties
        /// <summary>
        /// IPAddress of the server we are currently connected to.  Returns null if no connection.
        /// </summary>
        public System.Net.IPAddress CurrentServer
        {
            // Parses the remoting client's CurrentServerIP on every read. If there is no remoting
            // client, or the string does not parse, TryParse leaves addr null and null is
            // returned.
            get
            {
                System.Net.IPAddress addr = null;
                if (_clientRemotingInterface != null)
                    System.Net.IPAddress.TryParse(_clientRemotingInterface.CurrentServerIP, out addr);
                return addr;
            }
        }

        /// <summary>
        /// True if currently connected to a remote server through
        /// .NET remoting.
        /// </summary>
        public bool IsConnected
        {
            // The state is judged only by whether a remote manager reference is held, with no
            // network probe. A dropped link therefore reads as connected until
            // RemoteConnectionLost leads to DisconnectFromServer.
            get { return _remoteSystemMgr != null; }
        }

        /// <summary>
        /// True if there is no current remote server or were running a virtual server and the current IP Address
        /// is this workstation's IP Address.
        /// </summary>
        public bool IsConnectedToLocalServer
        {
            // Example: when disconnected the result is true at once. When connected, with the
            // virtual server flag set by StartupLocalSystemAsRemote and CurrentServer equal to the
            // first local IP, the result is true. A connection to any other address gives false.
            // Object.Equals is used, so two null addresses also compare equal.
            get { return !IsConnected || (_virtualServerIsRunning && Equals(NetworkStatusMgr.GetFirstLocalIPAddress(), CurrentServer)); }
        }

        /// <summary>
        /// Gets the DrawingData that is up-to-date with whichever system we are accessing.
        /// </summary>
        public DrawingData DrawingData => localDrawingData;

        #endregion
        
        #region Local Data Members
        /// <summary>
        /// Per-instance trace queue tagged with this type. LogCall, LogException and the direct
        /// warnings all write through it.
        /// </summary>
        private readonly TraceQueue Log = new TraceQueue(typeof(SystemManagerClient));

        /// <summary>
        /// Everything gets done in the local while we are disconnected, in the remote while we are connected.
        /// </summary>
        public SystemMgr _localSystemMgr = null;

        /// <summary>
        /// Taken from the remoting client's Remote property only after a successful Connect. Null
        /// means not connected, and in that state CallSystemManager and the hand-written dual-path
        /// methods skip their remote branch.
        /// </summary>
        private ISystemManager _remoteSystemMgr = null;

        /// <summary>
        /// Created by StartupRemotingClient and set back to null by ShutdownRemotingClient. Many
        /// members check it for null and return false, null or an empty array rather than throw.
        /// </summary>
        private ClientRemotingInterface _clientRemotingInterface = null;

        /// <summary>
        /// Serializes all QFT work on this client. ConnectQFT and the public file helpers each take
        /// it. Monitor locks are reentrant, so a helper that calls ConnectQFT, FileExists or
        /// SendFile while already holding the lock does not deadlock.
        /// </summary>
        private object _fileLock = new object();

        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Starts nothing. Startup must be called before most members are usable, because
        /// _localSystemMgr, qftClient and udpClient are still null at this point.
        /// </summary>
        public SystemManagerClient()
        {
            LogCall();
            // Must run on the thread that should receive the posted event callbacks, because
            // Invoke and OnLocalDataObjectChanged send all their work to this context.
            _syncContext = SynchronizationContext.Current;
        }
        #endregion

        /// <summary>
        /// Shuts down the system and disconnects any live sockets.
        /// </summary>
        public virtual void Shutdown()
        {
            // Stops the remoting client first so no more server events arrive. Then it removes the
            // local manager's handlers before calling its Shutdown, and finally closes QFT and
            // UDP. The null checks let Shutdown run a second time, or before Startup, without
            // dereferencing null fields here.
            ShutdownRemotingClient();
            _remoteSystemMgr = null;

            // Handlers are removed before SystemMgr.Shutdown so that events the manager raises
            // while shutting down no longer reach this client. _localSystemMgr is then cleared,
            // and members that use it directly (GetFactoryFormats, GetFactoryOutputFormats) need
            // Startup again.
            if (_localSystemMgr != null)
            {
                _localSystemMgr.EffectComplete -= LocalSystemMgr_EffectComplete;
                _localSystemMgr.PixelSpacesChanged -= LocalSystemMgr_PixelSpacesChanged;
                _localSystemMgr.InputConfigLoaded -= LocalSystemMgr_InputConfigLoaded;
                _localSystemMgr.InputSourceChanged -= LocalSystemMgr_InputSourceChanged;
                _localSystemMgr.DrawingDataChanged -= LocalSystemMgr_DrawingDataChanged;
                _localSystemMgr.OutputConfigLoaded -= LocalSystemMgr_OutputConfigLoaded;
                _localSystemMgr.StillLoaded -= LocalSystemMgr_StillLoaded;
                _localSystemMgr.DataObjectChanged -= LocalSystemMgr_DataObjectChanged;
                _localSystemMgr.ScriptRun -= LocalSystemMgr_ScriptRun;
                _localSystemMgr.ScriptModified -= LocalSystemMgr_ScriptModified;
                _localSystemMgr.FileChanged -= LocalSystemMgr_FileChanged;
                _localSystemMgr.UserDiagnosticDataRefreshed -= LocalSystemMgr_UserDiagnosticDataRefreshed;
                _localSystemMgr.FrameConfigsChanged -= LocalSystemMgr_FrameConfigsChanged;
                _localSystemMgr.RoutersChanged -= LocalSystemMgr_RoutersChanged;
                _localSystemMgr.MultiviewerConfigAdded -= LocalSystemMgr_MultiviewerConfigAdded;
                _localSystemMgr.MultiviewerConfigsChanged -= LocalSystemMgr_MultiviewerConfigsChanged;
                _localSystemMgr.UserEdidsChanged -= LocalSystemMgr_UserEdidsChanged;
                _localSystemMgr.InputEdidsChanged -= LocalSystemMgr_InputEdidsChanged;
                _localSystemMgr.FrontPanelCommandKeysUpdated -= LocalSystemMgr_FrontPanelCommandKeysUpdated;
                _localSystemMgr.FrontPanelFunctionKeysUpdated -= LocalSystemMgr_FrontPanelFunctionKeysUpdated;
                _localSystemMgr.FrontPanelTestPatternsUpdated -= LocalSystemMgr_FrontPanelTestPatternsUpdated;
                _localSystemMgr.SourceOnLayerChanged -= LocalSystemMgr_SourceSelected;
                _localSystemMgr.Shutdown();
                _localSystemMgr = null;
            }

            if (qftClient != null)
            {
                qftClient.Close();
                qftClient = null;
            }

            if (udpClient != null)
            {
                udpClient.Shutdown();
                udpClient = null;
            }
        }

        /// <summary>
        /// Within this class it is set only by ConnectToServer (Remote) and DisconnectFromServer
        /// (Local). The event handlers use it to decide which merged events fire. GetOutputsData,
        /// GetCurrentSyrovioConfiguration, ViewScriptID and EnsureImageAtServer use it in place of
        /// an AccessType argument.
        /// </summary>
        public AccessType CurrentAccessType { get; private set; }

        /// <summary>
        /// Forwards string.Empty to Init unchanged, so SystemMgr receives it as the config file
        /// argument.
        /// </summary>
        public void Startup()
        {
            Init(string.Empty);
        }

        public void Startup(string configFile)
        {
            Init(configFile);
        }

        /// <summary>
        /// Order matters. The local manager is built, reset, posted and app-initialized before its
        /// events are hooked, so events raised during Post and AppInit are not forwarded. QFT and
        /// UDP clients must exist before ConnectToServer uses them. MachineManager gets this client
        /// only after remoting is started. The drawing snapshot is taken last, once everything it
        /// may need exists.
        /// </summary>
        protected virtual void Init(string configFile)
        {
            LogCall();
            _localSystemMgr = new SystemMgr(configFile);
            // This goes through the ViewScriptID setter. Depending on CurrentAccessType, it can
            // already raise LocalScriptModified or RemoteScriptModified here.
            ResetSystemMgrState();
            _localSystemMgr.Post();
            _localSystemMgr.AppInit();

            _localSystemMgr.EffectComplete += LocalSystemMgr_EffectComplete;
            _localSystemMgr.PixelSpacesChanged += LocalSystemMgr_PixelSpacesChanged;
            _localSystemMgr.InputConfigLoaded += LocalSystemMgr_InputConfigLoaded;
            _localSystemMgr.InputSourceChanged += LocalSystemMgr_InputSourceChanged;
            _localSystemMgr.DrawingDataChanged += LocalSystemMgr_DrawingDataChanged;
            // Handled by LocalSystemMgr_FrontPanelChanged, which raises LocalFrontPanelUpdate
            // synchronously on the manager's thread rather than through the sync context.
            _localSystemMgr.FrontPanelChanged += LocalSystemMgr_FrontPanelChanged;
            _localSystemMgr.OutputConfigLoaded += LocalSystemMgr_OutputConfigLoaded;
            _localSystemMgr.StillLoaded += LocalSystemMgr_StillLoaded;
            _localSystemMgr.DataObjectChanged += LocalSystemMgr_DataObjectChanged;
            _localSystemMgr.ScriptRun += LocalSystemMgr_ScriptRun;
            _localSystemMgr.ScriptModified += LocalSystemMgr_ScriptModified;
            _localSystemMgr.FileChanged += LocalSystemMgr_FileChanged;
            _localSystemMgr.UserDiagnosticDataRefreshed += LocalSystemMgr_UserDiagnosticDataRefreshed;
            _localSystemMgr.FrameConfigsChanged += LocalSystemMgr_FrameConfigsChanged;
            _localSystemMgr.RoutersChanged += LocalSystemMgr_RoutersChanged;
            _localSystemMgr.MultiviewerConfigAdded += LocalSystemMgr_MultiviewerConfigAdded;
            _localSystemMgr.MultiviewerConfigsChanged += LocalSystemMgr_MultiviewerConfigsChanged;
            _localSystemMgr.UserEdidsChanged += LocalSystemMgr_UserEdidsChanged;
            _localSystemMgr.InputEdidsChanged += LocalSystemMgr_InputEdidsChanged;
            _localSystemMgr.FrontPanelCommandKeysUpdated += LocalSystemMgr_FrontPanelCommandKeysUpdated;
            _localSystemMgr.FrontPanelFunctionKeysUpdated += LocalSystemMgr_FrontPanelFunctionKeysUpdated;
            _localSystemMgr.FrontPanelTestPatternsUpdated += LocalSystemMgr_FrontPanelTestPatternsUpdated;
            _localSystemMgr.SourceOnLayerChanged += LocalSystemMgr_SourceSelected;

            qftClient = new QFTClient();
            udpClient = new ClientUdpInterface();

            // Replaces any earlier remoting client and subscribes to its server-list,
            // connection-loss and server event handlers. Exceptions are logged inside, so Init
            // continues even if remoting could not start.
            StartupRemotingClient();

            MachineManager = new SystemMachineMgr();
            MachineManager.Startup(this);

            // Goes through CallSystemManager with the current access type. Since no connection
            // exists yet, it reads from the local manager when that type includes Local and
            // otherwise yields null.
            localDrawingData = GetDrawingData(CurrentAccessType);
        }

        /// <summary>
        /// Not posted to the sync context. OnLocalUserDiagnosticsRefreshed fetches fresh
        /// diagnostics from the local manager on the raising thread and passes them to subscribers.
        /// </summary>
        private void LocalSystemMgr_UserDiagnosticDataRefreshed(object sender, EventArgs e)
        {
            OnLocalUserDiagnosticsRefreshed();
        }

        #region LocalSystemMgr EventHandlers
        /// <summary>
        /// Raises the merged EffectComplete for local completions, posted to the sync context. A
        /// server EffectComplete UDP event raises RemoteEffectComplete instead.
        /// </summary>
        private void LocalSystemMgr_EffectComplete(object sender, EventArgs e)
        {
            LogCall();
            Invoke(EffectComplete);
        }

        /// <summary>
        /// layerID is captured in the closure, so subscribers receive it after the post. This event
        /// fires for any CurrentAccessType, unlike InputSourceChanged.
        /// </summary>
        private void LocalSystemMgr_InputConfigLoaded(int layerID)
        {
            LogCall();
            Invoke(new Action(() => { InputConfigLoaded?.Invoke(layerID); }));
        }

        private void LocalSystemMgr_InputSourceChanged(int inputId)
        {
            // InputSourceChanged is shared by both sides. Local changes pass only while Local or
            // Both is accessed, and the UDP handler passes remote changes only while Remote or
            // Both is accessed, so under Both subscribers see changes from either side.
            if (!IsLocal(CurrentAccessType))
                return;

            LogCall();
            Invoke(new Action(() => { InputSourceChanged?.Invoke(inputId); }));
        }

        private void LocalSystemMgr_OutputConfigLoaded(object sender, EventArgs e)
        {
            LogCall();
            Invoke(LocalOutputConfigLoaded);
            // LocalOutputConfigLoaded always fires. The merged OutputConfigLoaded fires here only
            // when CurrentAccessType is exactly Local, and the UDP handler fires it only for
            // exactly Remote.
            if (CurrentAccessType == AccessType.Local)
                Invoke(OutputConfigLoaded);
        }

        private void LocalSystemMgr_StillLoaded(object sender, EventArgs e)
        {
            // Only LayerBase senders are forwarded, so a still-loaded event with any other sender
            // is dropped. The loaded still's name is read only for the log line.
            if (sender is LayerBase layer)
            {
                string file = layer.LoadedStill;
                LogCall(file);
                Invoke(LocalStillLoaded);
            }
        }

        /// <summary>
        /// Attached to the local manager's SourceOnLayerChanged event. It logs the sender and posts
        /// LocalSourceOnLayerChanged.
        /// </summary>
        private void LocalSystemMgr_SourceSelected(object sender, EventArgs e)
        {
            LogCall(sender);
            Invoke(LocalSourceOnLayerChanged);
        }

        /// <summary>
        /// Delegates to the virtual raiser, which posts to the sync context and resets the view
        /// script when the change covers all data types.
        /// </summary>
        private void LocalSystemMgr_DataObjectChanged(object sender, DataObjectChangedEventArgs e)
        {
            LogCall($"Version = {e.Version}, Type(s) = {e.ChangeTypes}");
            OnLocalDataObjectChanged(e);
        }

        /// <summary>
        /// Raises only the merged PixelSpacesChanged. Remote pixel-space changes arrive through the
        /// UDP handler as RemotePixelSpacesChanged.
        /// </summary>
        public void LocalSystemMgr_PixelSpacesChanged(object sender, EventArgs e)
        {
            LogCall();
            Invoke(PixelSpacesChanged);
        }

        /// <summary>
        /// Local frame-config and router changes raise the unprefixed events, while their server
        /// counterparts raise RemoteFrameConfigsChanged and RemoteRoutersChanged from the UDP
        /// handler.
        /// </summary>
        public void LocalSystemMgr_FrameConfigsChanged(object sender, EventArgs e)
        {
            LogCall();
            Invoke(FrameConfigsChanged);
        }

        public void LocalSystemMgr_RoutersChanged(object sender, EventArgs e)
        {
            LogCall();
            Invoke(RoutersChanged);
        }

        /// <summary>
        /// The three front-panel handlers only post to the sync context. Their server equivalents
        /// come through clientRemotingInterface_ServerUDPEvent as the Remote* events.
        /// </summary>
        private void LocalSystemMgr_FrontPanelCommandKeysUpdated(object sender, EventArgs e)
        {
            LogCall();
            Invoke(FrontPanelCommandKeysUpdated);
        }

        private void LocalSystemMgr_FrontPanelFunctionKeysUpdated(object sender, EventArgs e)
        {
            LogCall();
            Invoke(FrontPanelFunctionKeysUpdated);
        }
        private void LocalSystemMgr_FrontPanelTestPatternsUpdated(object sender, EventArgs e)
        {
            LogCall();
            Invoke(FrontPanelTestPatternsUpdated);
        }

        #endregion

        #region System Manager Actions Performed on Currently Accessed System

        /// <summary>
        /// Unlike CallSystemManager, this saves on every side selected by t and ANDs the results.
        /// Example: with Both while connected, a remote Save returning true and a local Save
        /// throwing gives false, with the local exception logged. With Remote while disconnected,
        /// neither branch runs and the initial true is returned.
        /// </summary>
        public bool Save(AccessType t)
        {
            LogCall();
            bool success = true;
            if (IsRemoteAndConnected(t))
            {
                try { success &= _remoteSystemMgr.Save(); }
                catch (Exception ex)
                {
                    success = false;
                    LogException(AccessType.Remote, ex);
                }
            }
            if (IsLocal(t))
            {
                try { success &= _localSystemMgr.Save(); }
                catch (Exception ex)
                {
                    success = false;
                    LogException(AccessType.Local, ex);
                }
            }
            return success;
        }

        /// <summary>
        /// Save changes to disk on a specific server
        /// </summary>
        public bool Save(IPAddress frameIP)
        {
            LogCall(frameIP);
            try
            {
                if (frameIP == null || _clientRemotingInterface == null)
                    return false;

                ISystemManager sysMgr = _clientRemotingInterface.GetSystemMgrRef(frameIP);

                if (sysMgr == null)
                    return false;

                sysMgr.Save();
                return true;
            }
            catch (Exception ex)
            {
                LogException(AccessType.Remote, ex);
                return false;
            }
        }

        /// <summary>
        /// The one-line proxies below pass a lambda that CallSystemManager runs against the manager
        /// chosen by t. The optional third argument only feeds the debug log line, and the calling
        /// method's name is added by CallerMemberName.
        /// </summary>
        public void SetAlertLevel(AccessType t, LogLevel level) => CallSystemManager(t, sys => sys.SetAlertLevel(level), level);

        public LogLevel GetAlertLevel(AccessType t) => CallSystemManager(t, sys => sys.GetAlertLevel());

        public IEnumerable<LogEvent> GetAlertCache(AccessType t) => CallSystemManager(t, sys => sys.GetAlertCache());

        /// <summary>
        /// These paths come from the static Constants, so they describe this machine whatever
        /// server is connected. ToRemotePath converts them when a server path is needed.
        /// </summary>
        public string DataRoot => Constants.DataRoot;

        public string ImageFolder => Constants.ImageFolder;

        public string TempImageFolder => Constants.TempImageFolder;
        
        public bool ResetUserDiagnosticErrorCounters(AccessType t) => CallSystemManager(t, sys => sys.ResetUserDiagnosticErrorCounters());

        public bool RunUserDiagnosticsNow(AccessType t) => CallSystemManager(t, sys => sys.RunUserDiagnosticsNow());

        public virtual ServerDiagnosticsData GetUserDiagnosticData(AccessType t) => CallSystemManager(t, sys => sys.GetUserDiagnosticData());

        #region Basic Preset Proxy Methods

        /// <summary>
        /// The ?.Clone() pattern used by the collection getters returns null rather than throwing
        /// when the manager has no collection. For a remote manager, the Clone call is made through
        /// the remote reference.
        /// </summary>
        public SortedCollection<BasicPreset> GetBasicPresets(AccessType t) => CallSystemManager(t, sys => sys.BasicPresets?.Clone());

        public BasicPreset GetBasicPreset(AccessType t, int presetID) => CallSystemManager(t, sys => sys.GetBasicPreset(presetID), presetID);

        public BasicPreset LearnBasicPreset(AccessType t) => CallSystemManager(t, sys => sys.LearnBasicPreset());

        public BasicPreset LearnBasicPreset(AccessType t, int presetID) => CallSystemManager(t, sys => sys.LearnBasicPreset(presetID), presetID);

        public void RemoveBasicPreset(AccessType t, int presetID) => CallSystemManager(t, sys => sys.RemoveBasicPreset(presetID), presetID);

        public void ClearBasicPresets(AccessType t) => CallSystemManager(t, sys => sys.ClearBasicPresets());

        public void ApplyBasicPresets(AccessType t, SortedCollection<BasicPreset> presets) => CallSystemManager(t, sys => sys.ApplyBasicPresets(presets));

        public void ApplyBasicPreset(AccessType t, int presetID, int dur) => CallSystemManager(t, sys => sys.ApplyBasicPreset(presetID, dur), $"PresetID = {presetID}, Duration = {dur}");

        public void ApplyBasicPreset(AccessType t, int presetID, int dur, ulong mask) => CallSystemManager(t, sys => sys.ApplyBasicPreset(presetID, dur), $"PresetID = {presetID}, Duration = {dur}, Mask = {mask}");

        public void AddBasicPreset(AccessType t, int id, BasicPreset bp) => CallSystemManager(t, sys => sys.AddBasicPreset(id, bp), id);

        #endregion

        #region Effect Proxy Methods

        public SortedCollection<Effect> GetEffects(AccessType t) => CallSystemManager(t, sys => sys.Effects?.Clone());

        public void RunEffect(AccessType t, int effectID, int layerID) => CallSystemManager(t, sys => sys.RunEffect(effectID, layerID), $"EffectID = {effectID}, LayerID = {layerID}");

        public Effect GetEffect(AccessType t, int effectID) => CallSystemManager(t, sys => sys.GetEffect(effectID), effectID);

        /// <summary>
        /// When no selected manager answers, or every call throws, the returned ID is default(int),
        /// which is 0.
        /// </summary>
        public int AddEffect(AccessType t, Effect effect) => CallSystemManager(t, sys => sys.AddEffect(effect), effect?.Name);

        public bool RemoveEffect(AccessType t, int effectID) => CallSystemManager(t, sys => sys.RemoveEffect(effectID), effectID);

        #endregion

        #region Treatment Proxy Methods

        public virtual TreatmentList GetTreatmentList(AccessType t) => CallSystemManager(t, sys => sys.Treatments?.Clone());

        public virtual Treatment GetTreatment(AccessType t, int treatmentID) => CallSystemManager(t, sys => sys.GetTreatment(treatmentID), treatmentID);

        public virtual void LearnTreatment(AccessType t, MixerBus bus, int layerID, string name) => CallSystemManager(t, sys => sys.LearnTreatment(bus, layerID, name), $"Bus = {bus}, LayerID = {layerID}, Name = {name}");

        /// <summary>
        /// Passes true as the last ClearTreatment argument, the same constant ApplyTreatment passes
        /// below.
        /// </summary>
        public virtual void ClearTreatmnet(AccessType t, MixerBus bus, List<int> layerIDs) => CallSystemManager(t, sys => sys.ClearTreatment(bus, layerIDs, true), $"Bus = {bus}, LayerID(s) = {layerIDs.ToString(", ")}");

        public virtual int AddTreatment(AccessType t, Treatment treatment) => CallSystemManager(t, sys => sys.AddTreatment(treatment), treatment?.Name);

        /// <summary>
        /// The params array is turned into a List, and the manager receives the layers before
        /// treatmentID, the reverse of this method's parameter order.
        /// </summary>
        public void ApplyTreatment(AccessType t, MixerBus bus, int treatmentID, params int[] layerIDs) => CallSystemManager(t, sys => sys.ApplyTreatment(bus, layerIDs.ToList(), treatmentID, true), $"Bus = {bus}, TreatmentID = {treatmentID}, LayerID(s) = {layerIDs.ToString(", ")}");

        public virtual void RemoveTreatment(AccessType t, int treatmentID) => CallSystemManager(t, sys => sys.RemoveTreatment(treatmentID), treatmentID);

        public virtual void SetTreatmentDefault(AccessType t, int treatmentID) => CallSystemManager(t, sys => sys.SetTreatmentDefault(treatmentID), treatmentID);

        #endregion

        #region Source Proxy Methods

        public virtual SourceList GetSources(AccessType t) => CallSystemManager(t, sys => sys.Sources?.Clone());

        /// <summary>
        /// Delegates with updateElement and clearConfigMode both false.
        /// </summary>
        public void SelectSources(AccessType t, string name, MixerBus bus, int layerID) => SelectSources(t, name, bus, layerID, false, false);

        public void SelectSources(AccessType t, string name, MixerBus bus, int layerID, bool updateElement, bool clearConfigMode)
            => CallSystemManager(t, sys => sys.SelectSource(name, bus, layerID, updateElement, clearConfigMode), $"Name = {name}, Bus = {bus}, LayerID = {layerID}");

        public virtual Source GetSource(AccessType t, string name) => CallSystemManager(t, sys => sys.GetSource(name), name);

        public virtual void AddSource(AccessType t, Source source, bool autoCreateRegisterIfMissing = true) => CallSystemManager(t, sys => sys.AddSource(source, autoCreateRegisterIfMissing), source?.Name);

        public virtual void RemoveSource(AccessType t, string name) => CallSystemManager(t, sys => sys.RemoveSource(name), name);

        public virtual void EditSource(AccessType t, string origName, Source editedSource) => CallSystemManager(t, sys => sys.EditSource(origName, editedSource), origName);

        public virtual void UseBackupSource(AccessType t, string name, bool immediateSwitch) => CallSystemManager(t, sys => sys.UseBackupSource(name, immediateSwitch), name);

        public virtual void ExitBackupSource(AccessType t, string name, bool immediateSwitch) => CallSystemManager(t, sys => sys.ExitBackupSource(name, immediateSwitch), name);

        public virtual int GetInputMaxHActive(AccessType t, string sourceName) => CallSystemManager(t, sys => sys.GetInputMaxHActive(sourceName), sourceName);

        #endregion

        #region Still Register Proxy Methods

        public bool EditStill(AccessType t, string stillName, string newName) =>
            CallSystemManager(t, sys => sys.EditStill(stillName, newName), $"Name = {stillName}', New Name = {newName}");

        public bool CheckIfStillNameExists(AccessType t, string stillName) => CallSystemManager(t, sys => sys.CheckIfStillNameExists(stillName), stillName);

        #endregion

        #region Layer Proxy Methods

        /// <summary>
        /// Returns 0 when no manager answers or the call throws.
        /// </summary>
        public int GetLayerCount(AccessType t) => CallSystemManager(t, sys => sys.GetLayerCount());

        /// <summary>
        /// The two BumpWindows overloads differ only by option type (resize versus reposition).
        /// Both read the option fields with ?. so that a null options object still formats in the
        /// log.
        /// </summary>
        public void BumpWindows(AccessType t, List<int> layerIDs, LayerResizeOptions resizeOptions) => CallSystemManager(t, sys => sys.BumpWindows(layerIDs, resizeOptions), $"Width = {resizeOptions?.HResize}, Height = {resizeOptions?.VResize}, LayerID(s) = {layerIDs.ToString(", ")}");

        public void BumpWindows(AccessType t, List<int> layerIDs, LayerRepositionOptions options) => CallSystemManager(t, sys => sys.BumpWindows(layerIDs, options), $"Type = {options?.OffsetType}, X = {options?.HOffset}, Y = {options?.VOffset}, LayerID(s) = {layerIDs.ToString(", ")}");

        public void ApplyLayerAlignment(AccessType t, LayerAlignmentOptions options) => CallSystemManager(t, sys => sys.ApplyLayerAlignment(options), $"Type = {options?.AlignEffect}, LayerID(s) = {options?.LayerIDs.ToString(", ")}");

        public void ClearThumbNailsFromLayers(AccessType t) => CallSystemManager(t, sys => sys.ClearThumbNailsFromLayers());

        public KeyFrame GetKeyframeFromLayer(AccessType t, MixerBus bus, int layerID) => CallSystemManager(t, sys => sys.GetKeyFrameFromLayer(bus, layerID), $"Bus = {bus}, LayerID = {layerID}");

        /// <summary>
        /// Also used by Init and OnCurrentServerChanged to refresh localDrawingData from the side
        /// chosen by CurrentAccessType.
        /// </summary>
        public DrawingData GetDrawingData(AccessType t) => CallSystemManager(t, sys => sys.GetDrawingData());

        /// <summary>
        /// Written by hand because the remote path must first make the image available on the
        /// server. EnsureImageAtServer may rewrite fileName to the image-folder copy and upload it
        /// over QFT, and the remote load is skipped when it returns false. Because fileName is
        /// passed by ref, the local call under Both receives the rewritten path.
        /// </summary>
        public void LoadStillOnLayer(AccessType t, MixerBus bus, int layerID, string fileName)
        {
            // The cast to object makes the call bind to LogCall(AccessType, object). With a plain
            // string second argument, it would also match LogCall(object, string).
            LogCall(t, (object)$"Bus = {bus}, LayerID = {layerID}, FileName = {fileName}");
            if (IsRemoteAndConnected(t))
            {
                try
                {
                    if (EnsureImageAtServer(ref fileName))
                        _remoteSystemMgr.LoadStillOnLayer(bus, layerID, fileName, null);
                }
                catch (Exception ex) { LogException(AccessType.Remote, ex); }
            }
            if (IsLocal(t))
            {
                try
                {
                    _localSystemMgr.LoadStillOnLayer(bus, layerID, fileName, null);
                }
                catch (Exception ex) { LogException(AccessType.Local, ex); }
            }
        }

        public void ClearStill(AccessType t, List<int> layers) => CallSystemManager(t, sys => sys.ClearStill(layers), $"{layers.ToString(", ")}");

        public virtual Source GetSourceOnLayer(AccessType t, MixerBus bus, int layerID) => CallSystemManager(t, sys => sys.GetSourceOnLayer(bus, layerID), $"Bus = {bus}, LayerID = {layerID}");

        public bool IsAddingSourceToPixelSpaceAllowed(AccessType t, MixerBus bus, int targetLayerID, string sourceName) => CallSystemManager(t, sys => sys.IsAddingSourceToPixelSpaceAllowed(bus, targetLayerID, sourceName), $"Bus = {bus}, LayerID = {targetLayerID}, Source = {sourceName}");

        public IEnumerable<Source> GetConflictedSources(AccessType t, string sourceName) => CallSystemManager(t, sys => sys.GetConflictedSources(sourceName), sourceName);

        public void ClearAllLayers(AccessType t, MixerBus bus, int duration) => CallSystemManager(t, sys => sys.ClearAllLayers(bus, duration), $"Bus = {bus}, Duration = {duration}");

        public void LayerFreezeToggle(AccessType t, MixerBus bus, List<int> layerIDs) => CallSystemManager(t, sys => sys.LayerFreezeToggle(bus, layerIDs), $"Bus = {bus}, LayerID(s) = {layerIDs.ToString(", ")}");

        public void LayerFreeze(AccessType t, MixerBus bus, int layerID, bool freeze) => CallSystemManager(t, sys => sys.LayerFreeze(bus, layerID, freeze), $"Bus = {bus}, LayerID = {layerID}, Freeze = {freeze}");

        public virtual void LayerAlwaysRelative(AccessType t, int layerID, bool alwaysRelative) => CallSystemManager(t, sys => sys.LayerAlwaysRelative(layerID, alwaysRelative), $"LayerID = {layerID}, AlwaysRelative = {alwaysRelative}");

        public void LayerSendBack(AccessType t, int layerID) => CallSystemManager(t, sys => sys.LayerSendBack(layerID), layerID);

        public void LayerResetAllPriority(AccessType t, MixerBus bus) => CallSystemManager(t, sys => sys.LayerResetAllPriority(bus), bus);

        public void LayerResetPriority(AccessType t, MixerBus bus, IList<int> layerIDs) => CallSystemManager(t, sys => sys.LayerResetPriority(bus, layerIDs), $"Bus = {bus}, LayerID(s) = {layerIDs.ToString(", ")}");

        public bool CaptureLayerToImage(AccessType t, int layerID, string fileName) => CallSystemManager(t, sys => sys.CaptureLayerToImage(layerID, fileName), $"LayerID = {layerID}, FileName = {fileName}");

        public bool CaptureLayerToThumbnail(AccessType t, MixerBus bus, int layerID, string fileName) => CallSystemManager(t, sys => sys.CaptureLayerToThumbnail(bus, layerID, fileName), $"Bus = {bus}, LayerID = {layerID}, FileName = {fileName}");

        public void SetLayerLock(AccessType t, int layerID, bool isLocked) => CallSystemManager(t, sys => sys.SetLayerLock(layerID, isLocked), $"LayerID = {layerID}, IsLocked = {isLocked}");

        public void ApplyBitmapBorder(AccessType t, MixerBus bus, int layerID) => CallSystemManager(t, sys => sys.ApplyBitmapBorder(bus, layerID), $"Bus = {bus}, LayerID = {layerID}");

        public void ApplyKeyFrame(AccessType t, MixerBus bus, int layerID, KeyFrame kf, bool updateElement = false) => CallSystemManager(t, sys => sys.ApplyKeyFrame(bus, layerID, kf, updateElement), $"Bus = {bus}, LayerID = {layerID}");

        #endregion

        #region Pixel Space Proxy Methods
        public SortedCollection<PixelSpace> GetPixelSpaces(AccessType t) => CallSystemManager(t, sys => sys.PixelSpaces?.Clone());

        public void AddPixelSpace(AccessType t, PixelSpace ps, bool enablePreview = false) => CallSystemManager(t, sys => sys.AddPixelSpace(ps, enablePreview), ps?.Name);

        public void SetPixelSpace(AccessType t, PixelSpace ps) => CallSystemManager(t, sys => sys.SetPixelSpace(ps), ps?.Name);

        public void AddPreviewPixelSpace(AccessType t, int programID) => CallSystemManager(t, sys => sys.AddPreviewPixelSpace(programID), programID);

        public void ClearPixelSpaces(AccessType t) => CallSystemManager(t, sys => sys.ClearPixelSpaces());

        /// <summary>
        /// Reads the manager's PreviewPixelSpaces by id. Any exception from the lookup is logged,
        /// and the result is then 0.
        /// </summary>
        public int GetPreviewPixelSpaceID(AccessType t, int id) => CallSystemManager(t, sys => sys.PreviewPixelSpaces[id], id);

        public void RemovePixelSpace(AccessType t, int id) => CallSystemManager(t, sys => sys.RemovePixelSpace(id), id);

        /// <summary>
        /// Count is read without a null check, so a missing collection throws
        /// NullReferenceException inside the lambda, which is logged and gives 0.
        /// </summary>
        public int PixelSpacesCount(AccessType t) => CallSystemManager(t, sys => sys.PixelSpaces.Count);

        public object GetPixelSpaceByIndex(AccessType t, int index) => CallSystemManager(t, sys => sys.PixelSpaces.GetByIndex(index), index);

        public PixelSpace GetPixelSpace(AccessType t, int id) => CallSystemManager(t, sys => sys.GetPixelSpace(id), id);

        public void AssignLayerToPixelSpace(AccessType t, int layerID, int psID) => CallSystemManager(t, sys => sys.AssignLayerToPixelSpace(layerID, psID), $"LayerID = {layerID}, PixelSpaceID = {psID}");

        public virtual void MoveLayersToPixelSpace(AccessType t, MixerBus bus, List<int> layerIDs, int pixelSpaceID) => CallSystemManager(t, sys => sys.MoveLayersToPixelSpace(bus, layerIDs, pixelSpaceID), $"Bus = {bus}, PixelSpaceID = {pixelSpaceID}, LayerID(s) = {layerIDs.ToString(", ")}");

        #endregion

        #region Background Proxy Methods

        /// <summary>
        /// Loads onto the Preview bus, while LoadBackgroundImage below uses Program. A value
        /// starting with '#' goes to the server as it is, with no file transfer. Any other value is
        /// first pushed to the server by EnsureImageAtServer, which may rewrite it for the local
        /// call as well.
        /// </summary>
        public void LoadNextBackgroundImage(AccessType t, int pixelSpaceID, string background)
        {
            LogCall(t, (object)$"PixelSpaceID = {pixelSpaceID}, Background = {background}");
            if (IsRemoteAndConnected(t))
            {
                try
                {
                    if (background.StartsWith("#") || EnsureImageAtServer(ref background))
                        _remoteSystemMgr.LoadBackgroundImage(MixerBus.Preview, pixelSpaceID, background);
                }
                catch (Exception ex) { LogException(AccessType.Remote, ex); }
            }
            if (IsLocal(t))
            {
                try
                {
                    _localSystemMgr.LoadBackgroundImage(MixerBus.Preview, pixelSpaceID, background);
                }
                catch (Exception ex) { LogException(AccessType.Local, ex); }
            }
        }

        /// <summary>
        /// Same flow as LoadNextBackgroundImage, but targets MixerBus.Program.
        /// </summary>
        public void LoadBackgroundImage(AccessType t, int pixelSpaceID, string background)
        {
            LogCall(t, (object)$"PixelSpaceID = {pixelSpaceID}, Background = {background}");
            if (IsRemoteAndConnected(t))
            {
                try
                {
                    if (background.StartsWith("#") || EnsureImageAtServer(ref background))
                        _remoteSystemMgr.LoadBackgroundImage(MixerBus.Program, pixelSpaceID, background);
                }
                catch (Exception ex) { LogException(AccessType.Remote, ex); }
            }
            if (IsLocal(t))
            {
                try
                {
                    _localSystemMgr.LoadBackgroundImage(MixerBus.Program, pixelSpaceID, background);
                }
                catch (Exception ex) { LogException(AccessType.Local, ex); }
            }
        }

        public void TransitionBackground(AccessType t, int dur) => CallSystemManager(t, sys => sys.TransitionBackground(dur), dur);

        #endregion

        #region VSClicense Proxy Methods
        /// <summary>
        /// Returns the hardware information needed to request a license
        /// for the server at serverIP.
        /// </summary>
        /// <param name="serverIP">IP address of the server</param>
        public LicenseHardwareInformation GenerateHardwareSignature(string serverIP)
        {
            IPAddress ip;
            if (!IPAddress.TryParse(serverIP, out ip))
            {
                Log.Warn($"Failed to generate hardware signature because specified server IP was not in the correct format: {serverIP}");
                return null;
            }

            ClientUdpInterface tempClient = null;
            try
            {
                //create a temporary udpClient using the passed in serverIP
                tempClient = new ClientUdpInterface();

                if (!tempClient.Startup(ip))
                {
                    Log.Error($"Failed to connect to server [{ip}] with UDP Client.");
                    return null;
                }

                // A return inside try still runs the finally block, so tempClient is shut down
                // after the hardware information has been read. The same holds for the early
                // return when Startup fails.
                return tempClient.RequestHardwareInformation();
            }
            catch (Exception ex) { LogException(ex); }
            finally { tempClient?.Shutdown(); }
            return null;
        }

        /// <summary>
        /// Also independent of the current connection: it passes the remoting client to a new
        /// RemoteServerManager and asks that for the license at ip. The empty-string check runs
        /// first, so null and empty both take the warning path.
        /// </summary>
        public SyrovioLicensedOptions GetLicense(string serverIP)
        {
            LogCall(serverIP);
            IPAddress ip;
            if (serverIP.IsNullOrEmpty() || !IPAddress.TryParse(serverIP, out ip))
            {
                Log.Warn("Failed to parse supplied server IP [" + serverIP + "]");
                return null;
            }
            return new RemoteServerManager(RemotingClient).GetLicense(ip);
        }

        /// <summary>
        /// Casts the manager's License to LicensedOptions before wrapping it. A failed cast throws
        /// InvalidCastException inside the lambda, which CallSystemManager logs before returning
        /// null.
        /// </summary>
        public SyrovioLicensedOptions GetLicense(AccessType t) => CallSystemManager(t, sys => new SyrovioLicensedOptions((LicensedOptions)sys.License));

        /// <summary>
        /// On failure the tuple is default, so both flags read false.
        /// </summary>
        public (bool SecurityEnabled, bool StartupCheckEnabled) GetSecuritySettings(AccessType t) => CallSystemManager(t, sys => sys.GetSecuritySettings());

        /// <summary>
        /// Both methods return false when no manager answers or the call throws, so the result
        /// matches the one for a rejected password.
        /// </summary>
        public bool SetSecuritySettings(AccessType t, string currentPassword, bool isEnabled, string newPassword) => CallSystemManager(t, sys => sys.SetSecuritySettings(currentPassword, isEnabled, newPassword));

        public bool Authenticate(AccessType t, string password) => CallSystemManager(t, sys => sys.Authenticate(password));


        #endregion

        #region Still Register Proxy Methods

        public void SetRegister(AccessType t, RegTypes type, int registerID, Register register, RegisterSetOptions mode)
                => CallSystemManager(t, sys => sys.SetRegister(type, registerID, register, mode), $"Type = {type}, RegisterID = {registerID}, Mode = {mode}");

        public void RemoveRegister(AccessType t, RegTypes type, params int[] registerID) => CallSystemManager(t, sys => sys.RemoveRegister(type, registerID), $"Type = {type}, RegisterID = {registerID}");

        public SortedCollection<Register> GetRegisterList(AccessType t, RegTypes type) => CallSystemManager(t, sys => sys.GetRegisterList(type)?.Clone(), type);

        public SortedCollection<Register> GetRegisterList(AccessType t, RegTypes type, int page) => CallSystemManager(t, sys => sys.GetRegisterList(type, page)?.Clone(), $"Type = {type}, Page = {page}");

        public void RelocateRegister(AccessType t, RegTypes type, int registerID, int newRegisterID,
                                     RegisterSetOptions mode)
                        => CallSystemManager(t, sys => sys.RelocateRegister(type, registerID, newRegisterID, mode), $"Type = {type}, RegisterID = {registerID}, NewRegisterID = {newRegisterID}, Mode = {mode}");

        public bool AddStillRegister(AccessType t, string fileName) => CallSystemManager(t, sys => sys.AddStillRegister(fileName), fileName);

        #endregion

        #region Peripheral Control

        public SortedCollection<ControlDevice> GetDevices(AccessType t) => CallSystemManager(t, sys => sys.GetDevices()?.Clone());

        public void SetDevice(AccessType t, int id, ControlDevice device) => CallSystemManager(t, sys => sys.SetDevice(id, device), $"DeviceID = {id}, Name = {device?.Name}");

        #endregion

        #region FrontPanel Proxy Methods

        public void FrontPanelButtonAction(AccessType t, int portID, int buttonIndex, bool pressed) => CallSystemManager(t, sys => sys.FrontPanelButtonAction(portID, buttonIndex, pressed), $"PortID = {portID}, Index = {buttonIndex}, Pressed = {pressed}");

        #endregion

        #region Misc. System Manager

        /// <summary>
        /// Goes through the ViewScriptID setter. Besides setting -1, it clears ViewCue to 0 when
        /// the ID actually changes and raises the script-modified event for the accessed side.
        /// </summary>
        protected void ResetSystemMgrState() => ViewScriptID = -1;

        /// <summary>
        /// Restart the system manager in "STARTUP" mode wait for quick start
        /// </summary>
        public bool RestartSystemMgr(AccessType t)
        {
            LogCall(t);
            bool success = true;
            if (IsRemoteAndConnected(t))
            {
                try { success &= _remoteSystemMgr.Restart(); }
                catch (Exception ex)
                {
                    success = false;
                    LogException(AccessType.Remote, ex);
                }
            }
            if (IsLocal(t))
            {
                try { success &= _localSystemMgr.Restart(); }
                catch (Exception ex)
                {
                    success = false;
                    LogException(AccessType.Local, ex);
                }
            }
            ResetSystemMgrState();
            return success;
        }

        public TimeCode GetSystemTime(AccessType t) => CallSystemManager(t, sys => sys.SystemTime);

        /// <summary>
        /// Asks a server by address without connecting to it, and reads only frame config 0. A null
        /// config falls back to default(HardwareModel), so the factory is still called. Blank or
        /// unparsable input, a missing remoting client or a missing reference yields null.
        /// </summary>
        public ModelInfoBase GetFrameModel(string frameIPString)
        {
            LogCall(frameIPString);
            try
            {
                if (string.IsNullOrWhiteSpace(frameIPString) ||
                    _clientRemotingInterface == null ||
                    !IPAddress.TryParse(frameIPString, out IPAddress frameIP))
                {
                    return null;
                }
                ISystemManager sysMgr = _clientRemotingInterface.GetSystemMgrRef(frameIP);
                if (sysMgr == null)
                {
                    return null;
                }
                FrameConfig tempConfig = sysMgr.GetFrameConfig(0);
                return ModelInfoFactory.GetModelInfo(tempConfig?.Model ?? default(HardwareModel));
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return null;
        }

        /// <summary>
        /// Gets a string name of the server with specified IP Address.  This is either the user
        /// specified name of the server reported by the remoting client or the ip address itself.
        /// </summary>
        /// <param name="frameIP">IP address to get a name for</param>
        public string GetFrameName(IPAddress frameIP)
        {
            LogCall(frameIP);
            if (frameIP == null)
                return null;

            if (_clientRemotingInterface != null)
            {
                ServerInfo info = _clientRemotingInterface.GetServer(frameIP.ToString());
                if (info != null && info.Name.IsNotNullOrEmpty())
                    return info.Name;
            }

            return frameIP.ToString();
        }

        /// <summary>
        /// Gets the name of the server we are currently connected to.
        /// </summary>
        /// <returns>string containing the name of the server</returns>
        public string GetFrameName()
        {
            LogCall();
            if (IsConnected)
            {
                try
                {
                    return _remoteSystemMgr.FrameName;
                }
                catch
                {
                }
                try
                {
                    // Dns.GetHostEntry with an IPAddress performs a reverse lookup and can block
                    // until the resolver gives up.
                    return Dns.GetHostEntry(CurrentServer).HostName;
                }
                catch
                {
                }
                return CurrentServer.ToString();
            }
            return null;
        }

        /// <summary>
        /// Only renames the connected server. When disconnected nothing happens, and the local
        /// manager is never touched.
        /// </summary>
        public void SetFrameName(string frameName)
        {
            LogCall(frameName);
            if (IsConnected)
            {
                try
                {
                    _remoteSystemMgr.FrameName = frameName;
                }
                catch (Exception ex)
                {
                    LogException(ex);
                }
            }
        }

        #region Backup/Restore Software system

        /// <summary>
        /// Creates a Zip file containing the system's current software and data configuration.
        /// </summary>
        /// <param name="t">Local or remote</param>
        /// <param name="fileName">Destination file of the backup</param>
        /// <param name="saveStills">True to include stills in the backup</param>
        public bool Backup(AccessType t, string fileName, bool saveStills)
        {
            LogCall(fileName);
            if (string.IsNullOrEmpty(fileName))
            {
                Log.Warn("Specified file for backup was empty.");
                return false;
            }

            if (IsRemoteAndConnected(t))
            {
                string bakFile = string.Empty;
                try
                {
                    // If the server returns no path, false is returned. The finally block then
                    // sees an empty bakFile and deletes nothing.
                    bakFile = _remoteSystemMgr.Backup(saveStills);
                    if (string.IsNullOrEmpty(bakFile))
                    {
                        Log.Error("RemoteSystemMgr failed to backup file.");
                        return false;
                    }

                    // Posts a single status update with the value 50 and the server address before
                    // the transfer. This method posts no other status updates.
                    BackupRestoreStatusPosted?.Invoke(CurrentServer, 50, "Pulling file from server");

                    //get the file to the fileName - just move it, no sense in ZIPing it again (no need to delete original file)
                    string remoteFile = ToRemotePath(bakFile);
                    if (!qftClient.ReceiveFile(remoteFile, fileName, false))
                    {
                        Log.Error("Failed to pull backup file from server.");
                        return false;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    LogException(t, ex);
                    return false;
                }
                finally
                {
                    // in case of exception of failed QFT ReceiveFile, clean up server's temp backup file
                    if (bakFile.IsNotNullOrEmpty() && string.Compare(bakFile, BackupRestore.BackupCacheFile, true) != 0 && !qftClient.DeleteFile(ToRemotePath(bakFile)))
                        Log.Warn("Failed to delete remote backup file from server after backup process.");
                }
            }
            if (IsLocal(t))
            {
                try
                {
                    string bakFile = _localSystemMgr.Backup(saveStills);
                    // File.Exists returns false for null or empty paths, so a missing result from
                    // the local backup is also reported as failure here.
                    if (!File.Exists(bakFile))
                    {
                        Log.Error("Failed to backup local system.");
                        return false;
                    }
                    // The destination is removed first because File.Copy without overwrite and
                    // File.Move both throw when the target already exists.
                    if (File.Exists(fileName))
                        File.Delete(fileName);

                    //back/restore cache file is locked with a StreamReader and therefore cannot move it, just copy it
                    if (string.Compare(bakFile, BackupRestore.BackupCacheFile, true) == 0)
                        File.Copy(bakFile, fileName);
                    else
                        File.Move(bakFile, fileName);
                    return true;
                }
                catch (Exception ex)
                {
                    LogException(t, ex);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets up the local or remote system such that the next time SyrovioX is restarted
        /// it will update to the version contained in fileName.
        /// </summary>
        /// <param name="t">Local or remote</param>
        /// <param name="fileName">Zip file containing software Restore package</param>
        public bool Restore(AccessType t, string fileName)
        {
            LogCall(fileName);
            if (!File.Exists(fileName))
            {
                Log.Error("Specified restore file (" + fileName + ") does not exist.");
                return false;
            }

            if (IsRemoteAndConnected(t))
            {
                try
                {
                    //send to Config\RestoreOnStartup.sprojx
                    if (!qftClient.SendFile(fileName, Path.Combine(Calrevel.Constants.GetPath(KnownFileSystemPath.ConfigRoot, qftClient.GetRemoteOSPlatform()), "RestoreOnStartup.sprojx"), true))
                    {
                        Log.Error("Failed to send file to remote server. Restore failed.");
                        return false;
                    }

                    //restart the server's system mgr to have it update sw
                    if (!RestartSystemMgr(AccessType.Remote))
                    {
                        Log.Error("Failed to restart SystemMgr after sending restore file. Restore failed.");
                        return false;
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    LogException(t, ex);
                    return false;
                }
            }
            else if (IsLocal(t))
            {
                try
                {
                    //send to Config\RestoreOnStartup.sprojx
                    string localFile = Path.Combine(Constants.ConfigRoot, "RestoreOnStartup.sprojx");

                    //unlock read-only file if it exists if needed
                    if (File.Exists(localFile) && ((File.GetAttributes(localFile)) & FileAttributes.ReadOnly) > 0)
                        File.SetAttributes(localFile, FileAttributes.Normal);
                                            
                    File.Copy(fileName, localFile, true);

                    //restart system mgr
                    if (!RestartSystemMgr(AccessType.Local))
                    {
                        Log.Error("Failed to restart SystemMgr after writing restore file");
                        return false;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    LogException(t, ex);
                    return false;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// The assignment inside the lambda makes it an Action, so the property is set through the
        /// Action overload of CallSystemManager.
        /// </summary>
        public void SetPreviewOnlyScripting(AccessType t, bool enabled) => CallSystemManager(t, sys => sys.PreviewOnlyScriptingEnabled = enabled, enabled);

        public void SetLiveUpdateMode(AccessType t, bool enabled) => CallSystemManager(t, sys => sys.SetLiveUpdateMode(enabled), enabled);

        /// <summary>
        /// Determines whether HDCP is enabled on the system.
        /// </summary>
        public bool IsHDCPEnabled(AccessType t) => CallSystemManager(t, sys => sys.IsHDCPEnabled());

        public string GetUniqueImageName(AccessType t, string currentName) => CallSystemManager(t, sys => sys.GetUniqueImageName(currentName), currentName);

        #endregion

        #endregion

        /// <summary>
        /// Raised synchronously on the local manager's thread, not posted, and always as
        /// LocalFileChanged whatever the access type.
        /// </summary>
        private void LocalSystemMgr_FileChanged(object sender, FileChangedArgs e)
        {
            LocalFileChanged?.Invoke(sender, e);
        }

        public SizeI GetHardwareVISize(AccessType t, int frameID) => CallSystemManager(t, sys => sys.GetHardwareVISize(frameID), frameID);

        public HardwareType GetHardwareType(AccessType t) => CallSystemManager(t, sys => sys.HardwareType);

        /// <summary>
        /// The Async wrappers run the same synchronous CallSystemManager on the thread pool.
        /// Manager exceptions are still logged and turned into default values, so the task
        /// completes rather than faults.
        /// </summary>
        public Task<HardwareType> GetHardwareTypeAsync(AccessType t) => CallSystemManagerAsync(t, sys => sys.HardwareType);

        public bool IsVirtualServer(AccessType t) => CallSystemManager(t, sys => sys.IsVirtualServer);

        public StereoMode GetStereoMode(AccessType t) => CallSystemManager(t, sys => sys.StereoMode);

        public int GetInputCount(AccessType t, int frameId) => CallSystemManager(t, sys => sys.GetInputCount(frameId), frameId);

        public string GetSourceNameFromInputId(AccessType t, int input) => CallSystemManager(t, sys => sys.GetSourceNameFromInputId(input), input);

        public int GetInputIdBySource(AccessType t, string source) => CallSystemManager(t, sys => sys.GetInputIdBySource(source), source);

        #region Input Configuration Proxy Methods

        public virtual SortedCollection<InputConfig> GetInputConfigs(AccessType t) => CallSystemManager(t, sys => sys.InputConfigs?.Clone());

        public virtual InputConfig GetInputConfig(AccessType t, int inputConfigID) => CallSystemManager(t, sys => sys.GetInputConfig(inputConfigID), inputConfigID);

        public InputConfig GetInputConfigFromLayer(AccessType t, MixerBus bus, int layerID) => CallSystemManager(t, sys => sys.GetInputConfigFromLayer(bus, layerID), $"Bus = {bus}, LayerID = {layerID}");

        public virtual void SetInputConfigNamesFromSourceNames(AccessType t) => CallSystemManager(t, sys => sys.SetInputConfigNamesFromSourceNames());

        public void ApplyInputConfig(AccessType t, MixerBus bus, int layerID, InputConfig ic) => CallSystemManager(t, sys => sys.ApplyInputConfig(bus, layerID, ic), $"Bus = {bus}, LayerID = {layerID}, InputConfigID = {ic?.Id}");

        public void AsserInputHotPlug(AccessType t, MixerBus bus, int layerID) => CallSystemManager(t, sys => sys.AssertInputHotPlug(bus, layerID), $"Bus = {bus}, LayerID = {layerID}");

        public void ResetInput(AccessType t, MixerBus bus, int layerID) => CallSystemManager(t, sys => sys.ResetInput(bus, layerID), $"Bus = {bus}, LayerID = {layerID}");

        /// <summary>
        /// Always answered by the local manager, even when connected. It needs Startup to have run,
        /// because _localSystemMgr is dereferenced directly.
        /// </summary>
        public VideoFormatSortedList GetFactoryFormats()
        {
            LogCall();
            return _localSystemMgr.FactoryFormats;
        }

        public virtual void AddInputConfig(AccessType t, InputConfig ic) => CallSystemManager(t, sys => sys.AddInputConfig(ic), ic?.Name);

        public virtual void RemoveInputConfig(AccessType t, int configID) => CallSystemManager(t, sys => sys.RemoveInputConfig(configID), configID);

        /// <summary>
        /// Saves a config to a layer for later reuse.
        /// </summary>
        public virtual void SaveInputAsConfig(AccessType t, MixerBus bus, int layerID) => CallSystemManager(t, sys => sys.SaveInputAsConfig(bus, layerID), $"Bus = {bus}, LayerID = {layerID}");

        #endregion

        #region Output Configuration Proxy Methods

        /// <summary>
        /// Answered by the local manager for any t. The call is made outside CallSystemManager, so
        /// its exceptions reach the caller.
        /// </summary>
        public OutputFormatFactorySortedList GetFactoryOutputFormats(AccessType t, ConnectorType connectorType) => _localSystemMgr.GetFactoryOutputFormats(connectorType);

        /// <summary>
        /// Uses CurrentAccessType instead of a parameter, so the result follows the connection
        /// state.
        /// </summary>
        public IEnumerable<OutputData> GetOutputsData() => CallSystemManager(CurrentAccessType, sys => sys.GetOutputsData());

        public IEnumerable<OutputConfig> GetOutputConfigs(AccessType t) => CallSystemManager(t, sys => sys.GetOutputConfigs());

        public SortedCollection<OutputConfig> GetUserOutputConfigs(AccessType t) => CallSystemManager(t, sys => sys.OutputConfigs?.Clone());

        public void SaveOutputAsConfig(AccessType t, int outputID, int configID) => CallSystemManager(t, sys => sys.SaveOutputAsConfig(outputID, configID), $"OutputID = {outputID}, ConfigID = {configID}");

        public void ApplyOutputConfig(AccessType t, int id, OutputConfig oc) => CallSystemManager(t, sys => sys.ApplyOutputConfig(id, oc), $"OutputID = {id}, ConfigName = {oc?.Name}");

        public void AddOutputConfig(AccessType t, int id, OutputConfig oc) => CallSystemManager(t, sys => sys.AddOutputConfig(id, oc), $"OutputID = {id}, ConfigName = {oc?.Name}");

        public OutputConfig GetOutputConfig(AccessType t, int configID) => CallSystemManager(t, sys => sys.GetOutputConfig(configID), configID);

        public virtual bool IsOutputFrameLocked(AccessType t, int outputID) => CallSystemManager(t, sys => sys.IsOutputFrameLocked(outputID), outputID);

        public OutputConfig GetOutputConfigFromOutput(AccessType t, int outputID) => CallSystemManager(t, sys => sys.GetOutputConfigFromOutput(outputID), outputID);

        public FrameRate GetViFieldRate(AccessType t) => CallSystemManager(t, sys => sys.VIFieldRate);

        public int GetOutputCount(AccessType t) => CallSystemManager(t, sys => sys.GetOutputCount());

        public Task<int> GetOutputCountAsync(AccessType t) => CallSystemManagerAsync(t, sys => sys.GetOutputCount());

        #endregion

        #region Output Proxy Methods

        /// <summary>
        /// Same pattern as LoadStillOnLayer. persistImage decides whether EnsureImageAtServer
        /// stages the file in ImageFolder or in TempImageFolder before the upload.
        /// </summary>
        public void LoadStillOnOutput(AccessType t, int outputID, string fileName, bool persistImage)
        {
            LogCall($"OutputID = {outputID}, FileName = {fileName}");
            if (IsRemoteAndConnected(t))
            {
                try
                {
                    if (EnsureImageAtServer(ref fileName, persistImage))
                        _remoteSystemMgr.LoadStillOnOutput(outputID, fileName);
                }
                catch (Exception ex) { LogException(AccessType.Remote, ex); }
            }
            if (IsLocal(t))
            {
                try
                {
                    _localSystemMgr.LoadStillOnOutput(outputID, fileName);
                }
                catch (Exception ex) { LogException(AccessType.Local, ex); }
            }
        }

        public void ClearStillOnOutput(AccessType t, int outputID) => CallSystemManager(t, sys => sys.ClearStillOnOutput(outputID), outputID);

        public bool CaptureOutputToImage(AccessType t, int outputID, string fileName) => CallSystemManager(t, sys => sys.CaptureOutputToImage(outputID, fileName), $"OutputID = {outputID}, FileName = {fileName}");

        public void SetOpMonOverlay(AccessType t, bool enable) => CallSystemManager(t, sys => sys.SetOpMonOverlay(enable), enable);

        public bool GetOpMonOverlay(AccessType t) => CallSystemManager(t, sys => sys.GetOpMonOverlay());

        public void SetConfigurationOutput(AccessType t, int outputID) => CallSystemManager(t, sys => sys.SetConfigurationOutput(outputID), outputID);

        public int GetConfigurationOutput(AccessType t) => CallSystemManager(t, sys => sys.LastConfigurationOutput);

        public void CancelTrigger(AccessType t) => CallSystemManager(t, sys => sys.CancelTrigger());

        #endregion

        #region Scripting Proxy Methods

        public virtual bool BuildSlaveLayers(AccessType t, int scriptID, List<string> errorMessages) => CallSystemManager(t, sys => sys.BuildSlaveLayers(scriptID, errorMessages), scriptID);

        public virtual SortedCollection<ScriptFile> GetScripts(AccessType t) => CallSystemManager(t, sys => sys.GetScripts()?.Clone());

        /// <summary>
        /// Advances the view script to ViewCue + 1, never below 1. Example: right after
        /// DisconnectFromServer ViewCue is -1, so -1 + 1 = 0 is raised to 1; with ViewCue 4 the
        /// next run is cue 5. Triggers are always enabled on this path.
        /// </summary>
        public void RunViewScript(AccessType t)
        {
            var cue = ViewCue + 1;
            if (cue < 1)
                cue = 1;
            RunScript(t, _viewScriptID, cue, true);
        }

        /// <summary>
        /// Negative cues are ignored. Cue 0 is passed through, although the parameterless overload
        /// never produces it.
        /// </summary>
        public void RunViewScript(AccessType t, int cue, bool enableTriggers = true)
        {
            if (cue >= 0)
                RunScript(t, _viewScriptID, cue, enableTriggers);
        }

        /// <summary>
        /// ViewCue is written inside the lambda before RunScript, so it changes even when RunScript
        /// then throws. It is set whether or not scriptID is the viewed script.
        /// </summary>
        public void RunScript(AccessType t, int scriptID, int cue, bool enableTriggers = true) => CallSystemManager(t, sys => { ViewCue = cue; sys.RunScript(scriptID, cue, enableTriggers); }, $"ScriptID = {scriptID}, Cue = {cue}, Triggers = {enableTriggers}");

        /// <summary>
        /// On an actual change, setting it resets ViewCue to 0. On every set, even with the same
        /// value, it raises the script-modified event for each accessed side. Example: with Both
        /// and a connection, one assignment raises both LocalScriptModified and
        /// RemoteScriptModified.
        /// </summary>
        public int ViewScriptID
        {
            get { return _viewScriptID; }
            set
            {
                if (_viewScriptID != value)
                    ViewCue = 0;
                _viewScriptID = value;

                if (IsLocal(CurrentAccessType))
                    OnLocalScriptModified(_viewScriptID);

                if (IsRemoteAndConnected(CurrentAccessType))
                    OnRemoteScriptModified(_viewScriptID);
            }
        }

        /// <summary>
        /// Current script cue. Set automatically by RunScript.
        /// </summary>
        public int ViewCue { get; set; }

        /// <summary>
        /// Sets the viewed script and cue and raises the script modified and script run events.
        /// Called with the server's state when a script modified UDP event arrives.
        /// </summary>
        /// <param name="scriptID">Script being viewed</param>
        /// <param name="cue">Current cue of the script</param>
        /// <param name="scriptModified">True to raise the script modified event even if the script did not change</param>
        public void SetScriptView(int scriptID, int cue, bool scriptModified = false)
        {
            var oldScriptID = _viewScriptID;

            ViewCue = cue;
            _viewScriptID = scriptID;

            if (IsLocal(CurrentAccessType))
            {
                if ((scriptModified || oldScriptID != _viewScriptID))
                    LocalScriptModified?.Invoke(this, scriptID);
                LocalScriptRun?.Invoke(this, _viewScriptID, ViewCue, true);
            }

            if (IsRemoteAndConnected(CurrentAccessType))
            {
                if(scriptModified || oldScriptID != _viewScriptID)
                    OnRemoteScriptModified(scriptID);
                RemoteScriptRun?.Invoke(this, _viewScriptID, ViewCue, true);
            }
        }


        public ScriptFile ScriptFromScreens(AccessType t, int scriptID, string name, bool learnPreview, bool learnProgram, bool isAbsolute, bool learnAsMixers) => CallSystemManager(t, sys => sys.ScriptFromScreens(scriptID, name, learnPreview, learnProgram, isAbsolute, learnAsMixers), $"ScriptID = {scriptID}, Name = {name}, LearnPreview = {learnPreview}, LearnProgram = {learnProgram}, IsAbsolute = {isAbsolute}, LearnAsMixers = {learnAsMixers}");

        public virtual CommandKey LearnCommandKey(AccessType t, string name, int page, int keyID, bool learnPreview, bool learnProgram, bool isAbsolute, bool learnAsMixers) => CallSystemManager(t, sys => sys.LearnCommandKey(name, page, keyID, learnPreview, learnProgram, isAbsolute, learnAsMixers), $"Name = {name}, Page = {page}, KeyID = {keyID}, LearnPreview = {learnPreview}, LearnProgram = {learnProgram}, IsAbsolute = {isAbsolute}, LearnAsMixers = {learnAsMixers}");

        public virtual CommandKey AddMultiCommandKey(AccessType t, string name, int page, int keyID, ScriptType scriptType) => CallSystemManager(t, sys => sys.AddMultiCommandKey(name, page, keyID, scriptType), $"Name = {name}, Page = {page}, KeyID = {keyID}, ScriptType = {scriptType}");

        public virtual SortedCollection<CommandKey> GetCommandKeys(AccessType t) => CallSystemManager(t, sys => sys.GetCommandKeys()?.Clone());

        public virtual CommandKey GetCommandKey(AccessType t, int id) => CallSystemManager(t, sys => sys.GetCommandKey(id)?.Clone());

        public virtual SortedList<int, string> GetCommandKeyPages(AccessType t) => CallSystemManager(t, sys => sys.GetCommandKeyPages());

        public virtual void SetCommandKeyPage(AccessType t, int id, string name) => CallSystemManager(t, sys => sys.SetCommandKeyPage(id, name), $"ID = {id}, Name = {name}");

        public virtual void RemoveCommandKeyPage(AccessType t, int id) => CallSystemManager(t, sys => sys.RemoveCommandKeyPage(id), id);

        public virtual void SetCommandKeys(AccessType t, SortedCollection<CommandKey> commandKeys) => CallSystemManager(t, sys => sys.SetCommandKeys(commandKeys));

        public virtual void SetCommandKey(AccessType t, CommandKey key) => CallSystemManager(t, sys => sys.SetCommandKey(key), key?.Id);

        public virtual void RemoveScript(AccessType t, int id) => CallSystemManager(t, sys => sys.RemoveScript(id), id);

        public virtual void RemoveCommandKey(AccessType t, int id) => CallSystemManager(t, sys => sys.RemoveCommandKey(id), id);

        public void ScreensToScratchPad(AccessType t, bool learnAsMixers) => CallSystemManager(t, sys => sys.ScreensToScratchPad(learnAsMixers),$"LearnAsMixers = {learnAsMixers}");

        public void ClearScratchPad(AccessType t) => CallSystemManager(t, sys => sys.ClearScratchPad());

        public void DisconnectLayersFromScripts(AccessType t) => CallSystemManager(t, sys => sys.DisconnectLayersFromScripts());

        /// <summary>
        /// Stores the revision returned by the manager back into the caller's script and returns
        /// it. A null script throws on script.Id inside the lambda, and the result is 0. If
        /// SetScript throws, Revision keeps its old value.
        /// </summary>
        public int SetScript(AccessType t, ScriptFile script) => CallSystemManager(t, sys => script.Revision = sys.SetScript(script.Id, script), script?.Id);

        public int GetNextScriptID(AccessType t) => CallSystemManager(t, sys => sys.GetNextScriptID());

        /// <summary>
        /// Returns the manager's ScriptFile without calling Clone, unlike GetScript below.
        /// </summary>
        public ScriptFile GetViewScript(AccessType t) => CallSystemManager(t, sys => sys.GetScriptFile(_viewScriptID));

        public virtual ScriptFile GetScript(AccessType t, int scriptID) => CallSystemManager(t, sys => sys.GetScriptFile(scriptID)?.Clone(), scriptID);

        #endregion

        #region Command Key Proxy Methods

        public ScriptsData GetScriptManagerData(AccessType t) => CallSystemManager(t, sys => sys.GetScriptManagerData());

        public void SetScriptManagerData(AccessType t, ScriptsData data) => CallSystemManager(t, sys => sys.SetScriptManagerData(data));

        #endregion

        #region Local Event Handlers

        /// <summary>
        /// Keeps ViewCue in step with cues run by the local manager, but only for the script being
        /// viewed. Runs of other scripts are forwarded without touching it. Raised synchronously,
        /// not posted.
        /// </summary>
        private void LocalSystemMgr_ScriptRun(object sender, int scriptID, int cue, bool complete)
        {
            if (scriptID == _viewScriptID)
                ViewCue = cue;
            LocalScriptRun?.Invoke(sender, scriptID, cue, complete);
        }

        private void LocalSystemMgr_ScriptModified(object sender ,int scriptID)
        {
            OnLocalScriptModified(scriptID);
        }
        #endregion

        #region Function Keys Proxy Methods

        public virtual SortedList<int, string> GetFunctionKeyPages(AccessType t) => CallSystemManager(t, sys => sys.GetFunctionKeyPages());

        public virtual void SetFunctionKeyPage(AccessType t, int id, string name) => CallSystemManager(t, sys => sys.SetFunctionKeyPage(id, name), $"ID = {id}, Name = {name}");

        public void RemoveFunctionKeyPage(AccessType t, int id) => CallSystemManager(t, sys => sys.RemoveFunctionKeyPage(id), id);

        public void AddFunctionKey(AccessType t, FunctionKey key) => CallSystemManager(t, sys => sys.AddFunctionKey(key), key?.Id);

        public virtual FunctionKey GetFunctionKey(AccessType t, int id) => CallSystemManager(t, sys => sys.GetFunctionKey(id), id);

        public virtual SortedCollection<FunctionKey> GetFunctionKeys(AccessType t) => CallSystemManager(t, sys => sys.FunctionKeys?.Clone());

        public void RemoveFunctionKey(AccessType t, int id) => CallSystemManager(t, sys => sys.RemoveFunctionKey(id), id);

        public void ClearFunctionKeys(AccessType t) => CallSystemManager(t, sys => sys.ClearFunctionKeys());

        public void ExecuteFunctionKey(AccessType t, int id, FunctionKeyArgs args) => CallSystemManager(t, sys => sys.ExecuteFunctionKey(id, args), id);

        public void SetFunctionKeys(AccessType t, SortedCollection<FunctionKey> keys) => CallSystemManager(t, sys => sys.SetFunctionKeys(keys));

        #endregion

        #region Machine Manager

        /// <summary>
        /// Created and started with this client in Init. It is null before Startup.
        /// </summary>
        public SystemMachineMgr MachineManager { get; private set; }

        public IMachineHAL GetMachineHal(AccessType t) => CallSystemManager(t, sys => sys.GetMachineHAL());

        #endregion

        #region Playlist Proxy Methods

        public SortedCollection<PlayItem> GetPlayItems(AccessType t) => CallSystemManager(t, sys => sys.PlayItems?.Clone());

        public void RemovePlayItem(AccessType t, int id) => CallSystemManager(t, sys => sys.RemovePlayItem(id), id);

        public void AddPlayItem(AccessType t, PlayItem playItem) => CallSystemManager(t, sys => sys.AddPlayItem(playItem), playItem?.Id);

        public PlayItem GetPlayItem(AccessType t, int id) => CallSystemManager(t, sys => sys.GetPlayItem(id), id);

        #endregion

        /// <summary>
        /// Performs a router salvo switch.
        /// </summary>
        public void Switch(AccessType t, RouterSalvo salvo) => CallSystemManager(t, sys => sys.Switch(salvo), salvo?.Name);

        public bool QueryRouterOutputs(AccessType t, int id) => CallSystemManager(t, sys => sys.QueryRouterOutputs(id), id);

        public IList<string> GetRouterTypes(AccessType t) => CallSystemManager(t, sys => sys.GetRouterTypes());

        public int GetRouterOutput(AccessType t, int routerID, int output) => CallSystemManager(t, sys => sys.GetRouterOutput(routerID, output), $"RouterID = {routerID}, Output = {output}");

        /// <summary>
        /// Maps to the manager's Switch overload taking a router ID, an output and an input.
        /// </summary>
        public void SetRouterOutput(AccessType t, int routerID, int output, int input) => CallSystemManager(t, sys => sys.Switch(routerID, output, input), $"RouterID = {routerID}, Output = {output}, Input = {input}");

        public bool AddRouters(AccessType t, List<RouterData> routerDataArray) => CallSystemManager(t, sys => sys.AddRouters(routerDataArray));

        public IList<RouterData> GetRouters(AccessType t) => CallSystemManager(t, sys => sys.GetRouters());

        public void RemoveRouter(AccessType t, int id) => CallSystemManager(t, sys => sys.RemoveRouter(id), id);

        public bool ResetRouterDefaults(AccessType t, RouterData routerData) => CallSystemManager(t, sys => sys.ResetRouterDefaults(routerData), routerData?.Name);

        #region LiveShow

        /// <summary>
        /// Completely sets up a layer on a pixel space for live show.
        /// </summary>
        public void LiveShowLayer(AccessType t, MixerBus bus, int layerID, int pixelSpaceID, string sourceName, KeyFrame kf) => CallSystemManager(t, sys => sys.LiveShowLayer(bus, layerID, pixelSpaceID, sourceName, kf), $"Bus = {bus}, PixelSpaceID = {pixelSpaceID}, LayerID = {layerID}, Source = {sourceName}");

        /// <summary>
        /// Completely sets up a layer on a pixel space for live show the current source and keyframe on the layer
        /// </summary>
        public void LiveShowLayer(AccessType t, MixerBus bus, int layerID, int pixelSpaceID, KeyFrame kf) => CallSystemManager(t, sys => sys.LiveShowLayer(bus, layerID, pixelSpaceID, kf), $"Bus = {bus}, PixelSpaceID = {pixelSpaceID}, LayerID = {layerID}");

        public void LiveOn(AccessType t, MixerBus bus, int duration, List<int> layerIDs) => CallSystemManager(t, sys => sys.LiveOn(bus, duration, layerIDs), $"Bus = {bus}, Duration = {duration}, LayerID(s) = {layerIDs.ToString(", ")}");

        public void LiveOff(AccessType t, MixerBus bus, int duration, List<int> layerIDs) => CallSystemManager(t, sys => sys.LiveOff(bus, duration, layerIDs), $"Bus = {bus}, Duration = {duration}, LayerID(s) = {layerIDs.ToString(", ")}");

        public void LiveTrans(AccessType t, MixerTransType type, MixerBus bus, int duration, List<int> layerIDs) => CallSystemManager(t, sys => sys.LiveTrans(type, bus, duration, layerIDs), $"Type = {type}, Bus = {bus}, Duration = {duration}, LayerID(s) = {layerIDs.ToString(", ")}");

        /// <summary>
        /// Device IDs are projected only for the log text.
        /// </summary>
        public void SetDeviceBus(AccessType t, SortedCollection<ControlDevice> devices, LayerBus bus, int duration) => CallSystemManager(t, sys => sys.SetDeviceBus(devices, bus, duration), $"Bus = {bus}, Duration = {duration}, DeviceID(s) = {devices?.Select(d => d.Id).ToString(", ")}");

        public void SetLayerBus(AccessType t, int layerID, LayerBus bus, int duration) => CallSystemManager(t, sys => sys.SetLayerBus(layerID, bus, duration), $"LayerID = {layerID}, Bus = {bus}, Duration = {duration}");

        public void AutoTrans(AccessType t, SortedCollection<ControlDevice> devices, int duration) => CallSystemManager(t, sys => sys.AutoTrans(devices, duration), $"Duration = {duration}, DeviceID(s) = {devices?.Select(d => d.Id).ToString(", ")}");

        public void Colocate(AccessType t, MixerBus bus, bool updateElements, List<int> layerIDs) => CallSystemManager(t, sys => sys.Colocate(bus, updateElements, layerIDs), $"Bus = {bus}, UpdateElements = {updateElements},LayerID(s) = {layerIDs.ToString(", ")}");

        public void Colocate(AccessType t, int layerID, int toLayerID, bool updateElements) => CallSystemManager(t, sys => sys.Colocate(layerID, toLayerID, updateElements), $"LayerID = {layerID}, ToLayerID = {toLayerID}, UpdateElements = {updateElements}");

        #endregion

        #region Remote Synchronization

        /// <summary>
        /// errorMsg comes from the remoting client, or from the exception message when the call
        /// throws. Any failure is logged as a warning with the caught exception, which is null for
        /// a plain false result. A missing remoting client throws inside the try and is reported
        /// the same way.
        /// </summary>
        public bool SyncRemoteToBackupServer(RemoteSyncOptions options, out string errorMsg)
        {
            LogCall(options?.MemberwiseToString());
            bool synced = false;
            Exception caught = null;
            try
            {
                synced = _clientRemotingInterface.SyncRemoteToBackupServer(options, out errorMsg);
            }
            catch (Exception ex)
            {
                errorMsg = $"Exception processing SyncRemoteToBackupServer: {ex.Message}";
                caught = ex;
            }
            if(!synced)
                Log.Warn(caught, errorMsg);
            return synced;
        }

        /// <summary>
        /// Synchronizes the local server to the remote server
        /// </summary>
        /// <param name="dataTypes">Types of data to synchronize</param>
        public bool SyncRemoteToLocal(DataTypes dataTypes)
        {
            LogCall(dataTypes);
            try
            {
                if (IsConnected)
                {
                    //dont like this design, but need complete disconnect of objects:
                    if (dataTypes.HasFlag(DataTypes.CommandKeys))
                        SetScriptManagerData(AccessType.Local, GetScriptManagerData(AccessType.Remote)?.Clone());

                    int result = _clientRemotingInterface.SyncRemoteToLocal(_localSystemMgr, dataTypes);
                    Save(AccessType.Local);
                    if (result >= 0)
                        return true;
                }
            }
            catch (Exception ex) { LogException(ex); }
            return false;
        }

        /// <summary>
        /// Synchronizes the remote server to the local server.
        /// </summary>
        /// <param name="dataTypes">Types of data to synchronize</param>
        public bool SyncLocalToRemote(DataTypes dataTypes)
        {
            LogCall(dataTypes);
            try
            {
                if (IsConnected)
                {
                    //dont like this design, but need complete disconnect of objects:
                    if (dataTypes.HasFlag(DataTypes.CommandKeys))
                        SetScriptManagerData(AccessType.Remote, GetScriptManagerData(AccessType.Local)?.Clone());

                    _clientRemotingInterface.SyncLocalToRemote(_localSystemMgr, dataTypes);
                    return Save(AccessType.Remote);
                }
            }
            catch (Exception ex) { LogException(ex); }
            return false;
        }

        #endregion

        #region Remoting

        public ClientRemotingInterface RemotingClient => _clientRemotingInterface;

        /// <summary>
        /// Disposes any existing client first, so repeated calls do not leave two clients raising
        /// events into this one. ImageFolder is passed on after the subscriptions.
        /// </summary>
        public void StartupRemotingClient()
        {
            try
            {
                LogCall();
                ShutdownRemotingClient();
                _clientRemotingInterface = new ClientRemotingInterface();
                _clientRemotingInterface.Startup();
                _clientRemotingInterface.ListChanged += clientRemotingInterface_ServerActivityChanged;
                _clientRemotingInterface.RemoteConnectionLost += clientRemotingInterface_RemoteConnectionLost;
                _clientRemotingInterface.ServerUDPAlertEvent += clientRemotingInterface_ServerUDPAlertEvent;
                _clientRemotingInterface.ServerUDPEvent += clientRemotingInterface_ServerUDPEvent;
                _clientRemotingInterface.ServerDataObjectChangedEvent += clientRemotingInterface_ServerDataObjectChangedEvent;
                _clientRemotingInterface.ServerUDPDrawingUpdate += clientRemotingInterface_ServerUDPDrawingUpdate;
                _clientRemotingInterface.ServerFrontPanelUpdate += clientRemotingInterface_ServerFrontPanelUpdate;
                _clientRemotingInterface.ServerUDPScriptEvent += clientRemotingInterface_ServerUDPScriptEvent;
                _clientRemotingInterface.ServerUDPFileChangedEvent += clientRemotingInterface_ServerUDPFileChangedEvent;
                _clientRemotingInterface.ImageFolder = ImageFolder;

            }
            catch (Exception ex) { LogException(ex); }
        }

        /// <summary>
        /// Handlers are removed before Shutdown, so events the remoting client raises while
        /// shutting down do not reach this object.
        /// </summary>
        public void ShutdownRemotingClient()
        {
            LogCall();
            if (_clientRemotingInterface == null)
                return;

            _clientRemotingInterface.ListChanged -= clientRemotingInterface_ServerActivityChanged;
            _clientRemotingInterface.RemoteConnectionLost -= clientRemotingInterface_RemoteConnectionLost;
            _clientRemotingInterface.ServerUDPAlertEvent -= clientRemotingInterface_ServerUDPAlertEvent;
            _clientRemotingInterface.ServerDataObjectChangedEvent -= clientRemotingInterface_ServerDataObjectChangedEvent;
            _clientRemotingInterface.ServerUDPEvent -= clientRemotingInterface_ServerUDPEvent;
            _clientRemotingInterface.ServerUDPDrawingUpdate -= clientRemotingInterface_ServerUDPDrawingUpdate;
            _clientRemotingInterface.ServerUDPScriptEvent -= clientRemotingInterface_ServerUDPScriptEvent;
            _clientRemotingInterface.ServerUDPFileChangedEvent -= clientRemotingInterface_ServerUDPFileChangedEvent;
            _clientRemotingInterface.Shutdown();
            _clientRemotingInterface = null;
        }

        /// <summary>
        /// Returns an string[] containing the IP Addresses of all the remoting
        /// servers on the network. If an error occurs, an empty array is returned.
        /// </summary>
        public string[] GetServersIPAddresses(bool includeSlaveFrames)
        {
            try
            {
                LogCall();
                if (_clientRemotingInterface != null)
                    return _clientRemotingInterface.GetIPAddresses(includeSlaveFrames);
            }
            catch (Exception ex) { LogException(ex); }
            return new string[] { };
        }

        /// <summary>
        /// Attempts to connect to the server at the IP Address sent.
        /// </summary>
        /// <param name="ipAddr">IP address of the server to connect to</param>
        /// <returns>True if successfully connected to a remoting server</returns>
        public bool ConnectToServer(string ipAddr)
        {
            LogCall(ipAddr);
            try
            {
                if (_clientRemotingInterface == null)
                    return false;

                IPAddress addr;
                if (!IPAddress.TryParse(ipAddr, out addr))
                    return false;

                // The old connection is dropped first, which raises CurrentServerChanged once
                // before the new attempt starts.
                if (IsConnected)
                    DisconnectFromServer();

                // QFT and UDP are started before remoting, and their results do not decide
                // success. ConnectQFT and ConnectUDP bring them up again on demand later.
                qftClient.Connect(addr, 7280);
                udpClient.Startup(addr);

                if (_clientRemotingInterface.Connect(addr))
                {
                    // A successful Connect is not enough. Without a Remote manager reference, the
                    // partial connection is torn down and false is returned.
                    if (_clientRemotingInterface.Remote != null)
                    {
                        _remoteSystemMgr = _clientRemotingInterface.Remote;
                        CurrentAccessType = AccessType.Remote;
                        return true;
                    }
                    DisconnectFromServer();
                    return false;
                }

                DisconnectFromServer();
            }
            catch (Exception ex)
            {
                LogException(ex);
                DisconnectFromServer();
            }
            finally
            {
                OnCurrentServerChanged();
            }

            return false;
        }

        /// <summary>
        /// Switches to Local and clears the remote reference before closing any connection.
        /// IsConnected is therefore already false while the remoting client disconnects, and
        /// clientRemotingInterface_RemoteConnectionLost does nothing if it is re-entered from
        /// there. QFT and UDP are closed but kept for the next ConnectToServer.
        /// </summary>
        public void DisconnectFromServer()
        {
            try
            {
                LogCall();

                CurrentAccessType = AccessType.Local;
                _remoteSystemMgr = null;
                // Writes the field directly, so no script-modified event fires. ViewCue -1 makes
                // the next parameterless RunViewScript start at cue 1.
                _viewScriptID = -1;
                ViewCue = -1;

                _clientRemotingInterface?.Disconnect();

                qftClient?.Close();

                udpClient?.Shutdown();
            }
            catch (Exception ex) { LogException(ex); }
            finally
            {
                OnCurrentServerChanged();
            }
        }

        /// <summary>
        /// The drawing snapshot is refreshed synchronously from the newly accessed side before
        /// CurrentServerChanged is posted, so handlers reading DrawingData see the new system.
        /// </summary>
        protected virtual void OnCurrentServerChanged()
        {
            localDrawingData = GetDrawingData(CurrentAccessType);
            Invoke(CurrentServerChanged);
        }

        protected virtual void OnRemoteDrawingUpdate(DrawingData data)
        {
            RemoteDrawingUpdate?.Invoke(this, data);
        }

        /// <summary>
        /// Runs on the sync context, because the UDP handler posts it. RemoteDataObjectChanged
        /// always fires, and the merged DataObjectChanged fires only while Remote or Both is
        /// accessed. A change covering DataTypes.All resets the view script.
        /// </summary>
        protected virtual void OnRemoteDataObjectChanged(DataObjectChangedEventArgs e)
        {
            LogCall($"Version = {e.Version}, Type(s) = {e.ChangeTypes}");
            RemoteDataObjectChanged?.Invoke(this, e);
            if (CurrentAccessType == AccessType.Remote || CurrentAccessType == AccessType.Both)
                DataObjectChanged?.Invoke(this, e);
            if (e.ChangeTypes == DataTypes.All)
                ResetSystemMgrState();
        }

        /// <summary>
        /// Skipped when disconnected. Otherwise the remote diagnostics are fetched on the calling
        /// thread before the event is raised.
        /// </summary>
        protected virtual void OnRemoteUserDiagnosticsRefreshed()
        {
            if (IsConnected)
                RemoteUserDiagnosticsRefreshed?.Invoke(this, GetUserDiagnosticData(AccessType.Remote));
        }

        protected virtual void OnRemoteScriptModified(int scriptID)
        {
            RemoteScriptModified?.Invoke(this, scriptID);
        }

        protected virtual void OnLocalDrawingUpdate(DrawingData data)
        {
            LocalDrawingUpdate?.Invoke(this, data);
        }

        protected virtual void OnLocalScriptModified(int scriptID)
        {
            LocalScriptModified?.Invoke(this, scriptID);
        }

        protected virtual void OnLocalUserDiagnosticsRefreshed()
        {
            LocalUserDiagnosticsRefreshed?.Invoke(this, GetUserDiagnosticData(AccessType.Local));
        }

        /// <summary>
        /// The whole body is posted to the sync context, so the state check and ResetSystemMgrState
        /// run on that thread, in order with the other posted events. With no context, nothing
        /// happens.
        /// </summary>
        protected virtual void OnLocalDataObjectChanged(DataObjectChangedEventArgs e)
        {
            _syncContext?.Post(_ =>
                {
                    LocalDataObjectChanged?.Invoke(this, e);
                    if (CurrentAccessType == AccessType.Local || CurrentAccessType == AccessType.Both)
                        DataObjectChanged?.Invoke(this, e);
                    if (e.ChangeTypes == DataTypes.All)
                        ResetSystemMgrState();
                },
                null);
        }

        #endregion

        /// <summary>
        /// Reads the delegate at call time, so handlers added later are not included, and posts a
        /// single invocation. A null delegate or a null context posts nothing. Exceptions from
        /// handlers surface where the context runs them, not in the raiser.
        /// </summary>
        private void Invoke(Action action)
        {
            if (action != null)
                _syncContext?.Post(_ => action(), null);
        }

        public void SetSystemConfiguration(AccessType t, DataTypes dataTypes, SystemConfiguration config) => CallSystemManager(t, sys => sys.SetSystemConfiguration(dataTypes, config), dataTypes);
        public void SetSystemConfiguration(AccessType t, DataTypes dataTypes, SystemConfiguration config, int version) => CallSystemManager(t, sys => sys.SetSystemConfiguration(dataTypes, config, version), $"Type(s) = {dataTypes}, Version = {version}");

        /// <summary>
        /// Starts the local manager's remoting interface and sets the flag that
        /// IsConnectedToLocalServer checks. If starting throws, the flag stays false.
        /// </summary>
        public void StartupLocalSystemAsRemote()
        {
            LogCall();
            try
            {
                _localSystemMgr.StartupRemotingInterface();
                _virtualServerIsRunning = true;
            }
            catch (Exception ex) { LogException(ex); }
        }

        #region clientRemotingInterface Event Handlers

        /// <summary>
        /// Raised synchronously on the remoting client's thread, not posted. A subscriber's
        /// exception is logged here.
        /// </summary>
        private void clientRemotingInterface_ServerActivityChanged()
        {
            try { ServerListChanged?.Invoke(); }
            catch (Exception ex) { LogException(ex); }
        }

        /// <summary>
        /// Disconnects from server... Need this because we get in a loop otherwise, since this function ends up getting
        /// called in DisconnectFromServer.
        /// </summary>
        private void clientRemotingInterface_RemoteConnectionLost()
        {
            try
            {
                // ConnectionLost is raised after the disconnect has finished, synchronously on the
                // remoting client's thread, and only if a connection existed.
                if (IsConnected)
                {
                    DisconnectFromServer();
                    ConnectionLost?.Invoke();
                }
            }
            catch (Exception ex) { LogException(ex); }
        }

        private void clientRemotingInterface_ServerUDPAlertEvent(LogEvent e)
        {
            try { RemoteAlertPosted?.Invoke(e); }
            catch (Exception ex) { LogException(ex); }
        }

        /// <summary>
        /// Maps each server event type to its Remote* event, posted to the sync context.
        /// ScriptModified and UserDiagnosticsRefreshed are handled on the receiving thread instead.
        /// MultiviewerConfigAdded raises the unprefixed MultiviewerConfigurationAdded. EDID change
        /// types are accepted and dropped, and any other type is logged and handed on raw through
        /// RemoteEvent.
        /// </summary>
        private void clientRemotingInterface_ServerUDPEvent(RemotedSystemManager rsm, UDPEventArgs e)
        {
            try
            {
                if (e.Type == ServerEventTypes.EffectComplete)
                {
                    Invoke(RemoteEffectComplete);
                }
                else if (e.Type == ServerEventTypes.InputConfigLoaded)
                {
                    Invoke(() => RemoteInputConfigLoaded?.Invoke(e.Data));
                }
                else if (e.Type == ServerEventTypes.InputSourceChanged)
                {
                    if (IsRemote(CurrentAccessType))
                        Invoke(() => InputSourceChanged?.Invoke(e.Data));
                }
                else if (e.Type == ServerEventTypes.OutputConfigLoaded)
                {
                    Invoke(RemoteOutputConfigLoaded);
                    if (CurrentAccessType == AccessType.Remote)
                        Invoke(OutputConfigLoaded);

                }
                else if (e.Type == ServerEventTypes.StillLoaded)
                {
                    Invoke(RemoteStillLoaded);
                }
                else if (e.Type == ServerEventTypes.PixelSpacesChanged)
                {
                    Invoke(RemotePixelSpacesChanged);
                }
                else if (e.Type == ServerEventTypes.SourceSelected)
                {
                    Invoke(RemoteSourceOnLayerChanged);
                }
                else if (e.Type == ServerEventTypes.ScriptModified)
                {
                    int scriptId = e.Data;
                    // The script ID arrives in Data. ushort.MaxValue is mapped to -1, the value
                    // this class uses when no script is viewed.
                    if (e.Data == ushort.MaxValue)
                        scriptId = -1;
                    
                    // Keeps the current cue when the same script is reported again or no script is
                    // reported, and otherwise starts at cue 0. Passing true forces the modified
                    // event. Example: when viewing script 5 at cue 3, an event for 5 gives
                    // SetScriptView(5, 3, true), and one for 7 gives SetScriptView(7, 0, true).
                    SetScriptView(scriptId, (_viewScriptID == scriptId || scriptId == -1) ? ViewCue : 0, true);
                }
                else if (e.Type == ServerEventTypes.UserDiagnosticsRefreshed)
                {
                    OnRemoteUserDiagnosticsRefreshed();
                }
                else if (e.Type == ServerEventTypes.FrameConfigsChanged)
                {
                    Invoke(RemoteFrameConfigsChanged);
                }
                else if (e.Type == ServerEventTypes.RoutersChanged)
                {
                    Invoke(RemoteRoutersChanged);
                }
                else if (e.Type == ServerEventTypes.MultiviewerConfigAdded)
                {
                    Invoke(MultiviewerConfigurationAdded);
                }
                else if (e.Type == ServerEventTypes.MultiviewerConfigsChanged)
                {
                    Invoke(RemoteMultiviewerConfigurationsChanged);
                }
                else if (e.Type == ServerEventTypes.FrontPanelCommandKeysChanged)
                {
                    Invoke(RemoteFrontPanelCommandKeysUpdated);
                }
                else if (e.Type == ServerEventTypes.FrontPanelFunctionKeysChanged)
                {
                    Invoke(RemoteFrontPanelFunctionKeysUpdated);
                }
                else if (e.Type == ServerEventTypes.FrontPanelTestPatternsChanged)
                {
                    Invoke(RemoteFrontPanelTestPatternsUpdated);
                }
                else if (e.Type == ServerEventTypes.FrontPanelLockUpdated)
                {
                    Invoke(RemoteFrontPanelLockUpdated);
                }
                else if (e.Type == ServerEventTypes.InputStatusUpdated)
                {
                    Invoke(RemoteInputStatusUpdated);
                }
                else if (e.Type == ServerEventTypes.AlertLevelChanged)
                {
                    // Data is cast through int to LogLevel, so the server's number must match the
                    // enum's values.
                    Invoke(() => RemoteAlertLevelChanged?.Invoke((LogLevel)(int)e.Data));

                }
                else if (e.Type != ServerEventTypes.InputEdidsChanged && e.Type != ServerEventTypes.UserEdidsChanged)
                {
                    Log.Warn("SMC Unrecognized UDP Event");
                    RemoteEvent?.Invoke(rsm, e);
                }


            }
            catch (Exception ex) { LogException(ex); }
        }

        /// <summary>
        /// The try sits inside the posted delegate because that is where OnRemoteDataObjectChanged
        /// actually runs, on the context's thread, long after this handler has returned.
        /// </summary>
        private void clientRemotingInterface_ServerDataObjectChangedEvent(object sender, DataObjectChangedEventArgs e)
        {
            Invoke(() =>
            {
                try { OnRemoteDataObjectChanged(e); }
                catch (Exception ex) { LogException(ex); }
            });
        }

        private void clientRemotingInterface_ServerFrontPanelUpdate(object sender, FrontPanelPresentation display)
        {
            Invoke(() =>
            {
                try { RemoteFrontPanelUpdate?.Invoke(this, display); }
                catch (Exception ex) { LogException(ex); }
            });
        }

        /// <summary>
        /// Not posted. The snapshot is replaced on the receiving thread only while Remote or Both
        /// is accessed, and RemoteDrawingUpdate is raised directly. The incoming object is stored
        /// as received, whereas the local handler wraps it in a new DrawingData.
        /// </summary>
        private void clientRemotingInterface_ServerUDPDrawingUpdate(object sender, DrawingData e)
        {
            try
            {
                if (CurrentAccessType == AccessType.Remote || CurrentAccessType == AccessType.Both)
                    localDrawingData = e;

                OnRemoteDrawingUpdate(e);
            }
            catch (Exception ex) { LogException(ex); }
        }

        #endregion

        #region LocalSystemMgr Handlers

        /// <summary>
        /// Raised synchronously for every local front-panel change, whatever the access type.
        /// Subscriber exceptions are logged.
        /// </summary>
        private void LocalSystemMgr_FrontPanelChanged(object sender, FrontPanelPresentation display)
        {
            try
            {
                if (LocalFrontPanelUpdate != null)
                    LocalFrontPanelUpdate(this, display);
            }
            catch (Exception ex) { LogException(ex); }
        }

        /// <summary>
        /// A new DrawingData is built from the event data before it is stored and forwarded. The
        /// snapshot is replaced only under exactly Local access, so under Both the remote updates
        /// keep it.
        /// </summary>
        private void LocalSystemMgr_DrawingDataChanged(object sender, DrawingData e)
        {
            try
            {
                DrawingData data = new DrawingData(e);
                if (CurrentAccessType == AccessType.Local)
                    localDrawingData = data;

                OnLocalDrawingUpdate(data);
            }
            catch (Exception ex) { LogException(ex); }
        }

        /// <summary>
        /// Same cue-tracking rule as LocalSystemMgr_ScriptRun, applied to cues run on the server.
        /// </summary>
        private void clientRemotingInterface_ServerUDPScriptEvent(object sender, int scriptID, int cue, bool complete)
        {
            try 
            {
                if (scriptID == _viewScriptID)
                    ViewCue = cue;
                RemoteScriptRun?.Invoke(sender, scriptID, cue, complete);
            }
            catch (Exception ex) { LogException(ex); }
        }

        /// <summary>
        /// Mirrors changed server files onto this machine in the background. Nothing happens when
        /// disconnected, or when the current server address string equals this machine's first
        /// local IP, so a server on this machine is not copied onto itself. Only Changed events are
        /// acted on.
        /// </summary>
        private void clientRemotingInterface_ServerUDPFileChangedEvent(object sender, FileChangedArgs e)
        {
            if (!IsConnected)
                return;

            if (_clientRemotingInterface.CurrentServerIP == NetworkStatusMgr.GetFirstLocalIPAddress()?.ToString())
                return;

            if (e.Type == FileChangeType.Changed)
            {
                // ToLocalPath converts the server path for this machine. GetFile converts its
                // remote argument with ToRemotePath again before use, and it waits on _fileLock,
                // so this transfer queues behind any running one.
                Task.Run(() => GetFile(ToLocalPath(e.FileName), e.FileName));
            }
        }
        #endregion

        #region QFT

        /// <summary>
        /// Returns false without a remote connection. Otherwise it reconnects when the QFT client
        /// reports disconnected, or when a ping fails or throws, using the same port as
        /// ConnectToServer. It returns true only for a connection that answers the ping, or for a
        /// successful reconnect.
        /// </summary>
        private bool ConnectQFT()
        {
            lock (_fileLock)
            {
                try
                {
                    if (!IsConnected)
                    {
                        return false;
                    }

                    if (!qftClient.IsConnected)
                    {
                        qftClient.Close();
                        return qftClient.Connect(IPAddress.Parse(RemotingClient.CurrentServerIP), 7280);
                    }

                    try
                    {
                        // Ping(false) is the liveness probe. A false result and an exception both
                        // lead to a fresh Connect.
                        if (!qftClient.Ping(false))
                            return qftClient.Connect(IPAddress.Parse(RemotingClient.CurrentServerIP), 7280);
                    }
                    catch
                    {
                        return qftClient.Connect(IPAddress.Parse(RemotingClient.CurrentServerIP), 7280);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    LogException(ex);
                    return false;
                }
            }
        }

        public bool SyncDirectory(string localDirectory, ReplicationDirection direction) => SyncDirectory(localDirectory, direction, null);

        /// <summary>
        /// Logs at debug level and returns when QFT cannot connect, which includes being
        /// disconnected. Only the remote folder is converted for the server platform, and the local
        /// folder is used as given.
        /// </summary>
        public void SyncFile(string localFolder, string remoteFolder, string fileName)
        {
            LogCall(fileName);
            lock (_fileLock)
            {
                if (!ConnectQFT())
                {
                    Log.Debug($"Unable to synchronize {fileName}. QFT is not connected.");
                    return;
                }

                try
                {
                    qftClient.SyncFile(localFolder, ToRemotePath(remoteFolder), fileName);
                }
                catch (Exception ex)
                {
                    LogException(ex);
                }
            }
        }

        /// <summary>
        /// The remote directory is derived by making the local one relative with
        /// FileHelpers.ConvertToRelativePath. The four-argument overload then converts it for the
        /// server.
        /// </summary>
        public bool SyncDirectory(string localDirectory, ReplicationDirection direction, FileProgressDelegate progress) => SyncDirectory(localDirectory, FileHelpers.ConvertToRelativePath(localDirectory), direction, progress);

        /// <summary>
        /// Returns false when QFT cannot connect and when the sync throws. Otherwise it returns
        /// SyncFolder's own result.
        /// </summary>
        public bool SyncDirectory(string localDirectory, string remoteDirectory, ReplicationDirection direction, FileProgressDelegate progress)
        {
            LogCall($"Local = {localDirectory}, Remote = {remoteDirectory}, Direction = {direction}");
            lock (_fileLock)
            {
                if (!ConnectQFT())
                {
                    Log.Warn("Unable to syncronize directory.  QFT is not connected.");
                    return false;
                }
                try
                {
                    return qftClient.SyncFolder(localDirectory, ToRemotePath(remoteDirectory), direction, progress);
                }
                catch (Exception ex)
                {
                    LogException(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Makes sure the image sits in ImageFolder (persist true) or TempImageFolder (persist
        /// false) under an ASCII form of its name. It also makes sure a Still register exists for
        /// it on the current system and, when connected, that the server holds a copy with the same
        /// timestamp. fileName is rewritten to the folder path only when the source exists and
        /// differs from it. Returns true when disconnected.
        /// </summary>
        public bool EnsureImageAtServer(ref string fileName, bool persist = true)
        {
            lock (_fileLock)
            {
                string justFilename = Path.GetFileName(fileName);
                LogCall(justFilename);
                // Path.GetFileName returns null for null input and an empty string for a path
                // ending in a separator. Both end here with false.
                if (string.IsNullOrEmpty(justFilename))
                {
                    Log.Warn("No file available locally");
                    return false;
                }

                // convert filename to ascii and get path based on how it's persisted
                string justFilenameForReal = FileSystemHelper.GetAsciiFileWithPath(Path.Combine(persist ? ImageFolder : TempImageFolder, justFilename));

                // Case-insensitive comparison of full paths. When they match, the file is already
                // in place and no copy is made. A file chosen from another folder does not match,
                // so it is copied into the folder and fileName is changed to the copy. A missing
                // source leaves fileName unchanged.
                bool isFileNameSman = String.Compare(justFilenameForReal, fileName, StringComparison.OrdinalIgnoreCase) == 0;

                if (!isFileNameSman)
                {
                    if (File.Exists(fileName))
                    {
                        // A failed copy is only logged. fileName still switches to the folder
                        // path, and the existence checks below decide the outcome.
                        try { File.Copy(fileName, justFilenameForReal, true); }
                        catch (Exception ex) { LogException(ex); }
                        fileName = justFilenameForReal;
                    }
                }

                // always ensure register exists on the current system (from captures, etc.)
                var regs = GetRegisterList(CurrentAccessType, RegTypes.Still);
                if (regs != null)
                {
                    string fileOnly = Path.GetFileName(fileName);
                    var reg = regs.FirstOrDefault(r => String.Compare(fileOnly, r.Name, StringComparison.OrdinalIgnoreCase) == 0);
                    if (reg == null)
                        SetRegister(CurrentAccessType, RegTypes.Still, -1, new Register(RegTypes.Still, -1, fileOnly), RegisterSetOptions.Insert);
                }

                // When not connected, the staging and register work above is the whole job, and
                // the else branch returns true.
                if (IsConnected) // copy file to remote if connected
                {
                    string remoteFile = ToRemotePath(justFilenameForReal);
                    try
                    {
                        // This is the class's own FileExists. It takes _fileLock again, which the
                        // reentrant lock allows, and reconnects QFT if needed.
                        if (FileExists(remoteFile))
                        {
                            // A server copy with no local counterpart is accepted as it is.
                            if (!File.Exists(justFilenameForReal))
                                return true;
                            // The server's modified time must exactly equal the local
                            // LastWriteTime to skip the upload. Any difference causes a re-send.
                            if (qftClient.GetModifiedTime(remoteFile) == new FileInfo(justFilenameForReal).LastWriteTime)
                                return true;

                            // Sends the folder copy, which is known to exist here.
                            return SendFile(justFilenameForReal, remoteFile);
                        }

                        // file doesn't exist at server, but does exist locally? send it to server.
                        if (File.Exists(justFilenameForReal))
                        {
                            return SendFile(justFilenameForReal, remoteFile);
                        }

                        // Neither side has the file. The warning shows fileName, which may already
                        // be the rewritten folder path.
                        Log.Warn("File not found: " + fileName);
                        return false;
                    }
                    catch (Exception ex) { LogException(ex); return false; }
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// Thumbs.db names count as removed without contacting the server. Unlike FileDelete, it
        /// neither takes _fileLock nor reconnects QFT, and it makes a single attempt.
        /// </summary>
        public bool RemoveFile(string fileName)
        {
            try
            {
                if (Path.GetFileName(fileName).ToLower() == "thumbs.db") return true;
                if (qftClient != null)
                    return qftClient.DeleteFile(ToRemotePath(fileName));
                return false;
            }
            catch (Exception ex)
            {
                LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Uploads to the same path converted for the server. Returns false when there is no QFT
        /// client.
        /// </summary>
        public bool SendFile(string FileName)
        {
            return qftClient != null && SendFile(FileName, ToRemotePath(FileName));
        }

        public bool SendFile(string FileName, string RemoteFile)
        {
            return SendFile(FileName, RemoteFile, null);
        }

        /// <summary>
        /// Deletes any existing server file, sends with overwrite, then confirms the file exists
        /// before reporting success. A failed send closes QFT and waits 100 ms, and the next
        /// iteration's ConnectQFT reconnects. An exception is logged and retried at once, without
        /// closing or sleeping. Thumbs.db names return true before the lock is taken.
        /// </summary>
        public bool SendFile(string localFile, string remoteFile, FileProgressDelegate progress)
        {
            if (Path.GetFileName(localFile).ToLower() == "thumbs.db")
                return true;

            lock (_fileLock)
            {
                LogCall(localFile);
                for (int i = 0; i < MAX_FILE_RETRY; i++)
                {
                    if (!ConnectQFT()) return false;
                    if (IsConnected)
                    {
                        try
                        {
                            remoteFile = ToRemotePath(remoteFile);
                            if (qftClient.FileExists(remoteFile))
                                qftClient.DeleteFile(remoteFile);
                            // Existence is checked again after a reported success, so only a file
                            // the server then lists counts as sent.
                            if (qftClient.SendFile(localFile, remoteFile, true, progress))
                            {
                                if (qftClient.FileExists(remoteFile))
                                    return true;
                            }
                            qftClient.Close();
                            Thread.Sleep(100);
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool GetFile(string localFile, FileProgressDelegate progress = null) => GetFile(localFile, ToRemotePath(localFile), progress);

        /// <summary>
        /// Returns false without retrying when QFT cannot connect or the server lacks the file.
        /// Returns true without a transfer when the timestamps already match. Otherwise it makes up
        /// to MAX_FILE_RETRY receive attempts. When disconnected it returns true at once.
        /// </summary>
        public bool GetFile(string localFile, string remoteFile, FileProgressDelegate progress = null)
        {
            lock (_fileLock)
            {
                LogCall(remoteFile);
                for (int i = 0; i < MAX_FILE_RETRY; i++)
                {
                    if (IsConnected)
                    {
                        try
                        {
                            if (!ConnectQFT())
                                return false;

                            remoteFile = ToRemotePath(remoteFile);
                            if (!qftClient.FileExists(remoteFile))
                                return false;

                            // The timestamp check uses the server path derived from localFile, not
                            // the remoteFile argument.
                            if (File.Exists(localFile) && LocalAndRemoteFileAreSame(localFile))
                                return true;

                            if (qftClient.ReceiveFile(remoteFile, localFile, true, progress))
                                return true;

                            qftClient.Close();
                            Thread.Sleep(100);
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same means equal modified timestamps only, and contents are not compared. Returns false
        /// when disconnected, when either file is missing or when a QFT call throws. It does not
        /// take _fileLock or reconnect QFT itself.
        /// </summary>
        public bool LocalAndRemoteFileAreSame(string localFile)
        {
            LogCall(localFile);
            try
            {
                var remoteFile = ToRemotePath(localFile);
                if (IsConnected && File.Exists(localFile) && qftClient.FileExists(remoteFile))
                {
                    DateTime rTime = qftClient.GetModifiedTime(remoteFile);
                    DateTime lTime = new FileInfo(localFile).LastWriteTime;

                    return (rTime == lTime);
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return false;
        }

        /// <summary>
        /// Gets a list of files in RemoteDirectory.
        /// </summary>
        /// <param name="RemoteDirectory">Directory on the server</param>
        public IReadOnlyList<string> GetFileList(string RemoteDirectory)
        {
            lock (_fileLock)
            {
                LogCall(RemoteDirectory);
                for (int i = 0; i < MAX_FILE_RETRY; i++)
                {
                    if (!ConnectQFT()) return Array.Empty<string>();
                    if (IsConnected)
                    {
                        try
                        {
                            string[] files = qftClient.GetFiles(ToRemotePath(RemoteDirectory));
                            var list = new List<string>();
                            if (files.Length > 0)
                            {
                                for (int f = 0; f < files.Length; f++)
                                    if (files[f].Length > 0)
                                        list.Add(files[f]);
                            }
                            return list;
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                        }
                    }
                    else
                        return Array.Empty<string>();
                }
                Log.Warn("Get File List attempt failed past limit.  Operation aborted.");
                return Array.Empty<string>();
            }
        }

        /// <summary>
        /// Gets the modified date time of a remote file.
        /// </summary>
        /// <param name="remoteFile">File on the server</param>
        public DateTime GetFileModifiedTime(string remoteFile)
        {
            lock (_fileLock)
            {
                LogCall(remoteFile);
                for (int i = 0; i < MAX_FILE_RETRY; i++)
                {
                    if (!ConnectQFT()) return DateTime.MinValue;
                    if (IsConnected)
                    {
                        try
                        {
                            remoteFile = ToRemotePath(remoteFile);
                            if (qftClient.FileExists(remoteFile))
                                return qftClient.GetModifiedTime(remoteFile);
                            return DateTime.MinValue;
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                        }
                    }
                    else
                        return DateTime.MinValue;
                }
                Log.Warn("GetModifiedTime attempt failed past limit.  Operation Aborted.");
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Attempts to delete a file on a remote machine.  Returns true 
        /// if file was deleted.
        /// </summary>
        /// <param name="remoteFile">File on the server</param>
        public bool FileDelete(string remoteFile)
        {
            lock (_fileLock)
            {
                LogCall(remoteFile);
                for (int i = 0; i < MAX_FILE_RETRY; i++)
                {
                    if (IsConnected)
                    {
                        try
                        {
                            if (!ConnectQFT()) return false;
                            return qftClient.DeleteFile(ToRemotePath(remoteFile));
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                        }
                    }
                    else
                        return true;
                }
                Log.Warn("FileDelete operation failed past limit.  Operation Aborted.");
                return false;
            }
        }

        /// <summary>
        /// Returns true if a remote file exists.
        /// </summary>
        /// <param name="remoteFile">File on the server</param>
        public bool FileExists(string remoteFile)
        {
            lock (_fileLock)
            {
                LogCall(remoteFile);
                if (!ConnectQFT()) return false;

                if (IsConnected)
                {
                    try
                    {
                        return qftClient.FileExists(ToRemotePath(remoteFile));
                    }
                    catch (Exception ex)
                    {
                        LogException(ex);
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Returns an empty array rather than null on any failure or when disconnected. Exceptions
        /// are logged together with the converted path.
        /// </summary>
        public byte[] GetFileMD5Hash(string remoteFile)
        {
            lock (_fileLock)
            {
                LogCall(remoteFile);
                if (ConnectQFT())
                {
                    if (IsConnected)
                    {
                        try
                        {
                            remoteFile = ToRemotePath(remoteFile);
                            // Checksum of the remote file as QFT reports it (SHA-256, CREH).
                            return qftClient.GetSHA256Hash(remoteFile);
                        }
                        catch (Exception ex) { LogException(ex, remoteFile); }
                    }
                }
                return new byte[] { };
            }
        }

        #endregion

        #region UDP Client
        /// <summary>
        /// Restarts the UDP client against the current server when it reports not connected. Unlike
        /// ConnectQFT, it has no liveness probe and takes no lock.
        /// </summary>
        private bool ConnectUDP()
        {
            try
            {
                if (!IsConnected)
                {
                    return false;
                }

                if (!udpClient.Connected)
                {
                    udpClient.Shutdown();
                    return udpClient.Startup(IPAddress.Parse(RemotingClient.CurrentServerIP));
                }
                return true;
            }
            catch (Exception ex)
            {
                LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Restarts the server software.
        /// </summary>
        public bool ServerRestart()
        {
            if (!IsConnected || !ConnectUDP())
                return false;

            try
            {
                return udpClient.ServerRestart();
            }
            catch (Exception ex)
            {
                LogException(ex);
                return false;
            }
        }

        #endregion

        #region VSC Misc.

        /// <summary>
        /// Clears all data on the system.
        /// </summary>
        public virtual void ClearAll(AccessType t) => CallSystemManager(t, sys => sys.ClearAll());

        public virtual void ClearData(AccessType t, DataTypes clearTypes) => CallSystemManager(t, sys => sys.ClearData(clearTypes), clearTypes);

        /// <summary>
        /// Follows CurrentAccessType rather than taking a parameter.
        /// </summary>
        public virtual SyrovioConfiguration GetCurrentSyrovioConfiguration() => CallSystemManager(CurrentAccessType, sys => sys.GetCurrentSyrovioConfiguration());

        /// <summary>
        /// Targets any server by address without connecting. Returns true whenever the manager call
        /// completes without throwing, and the details come back through result.
        /// </summary>
        public virtual bool ApplySyrovioConfiguration(IPAddress frameIP, SyrovioConfiguration configuration, out string result)
        {
            result = string.Empty;
            LogCall(frameIP);
            try
            {
                if (frameIP == null || _clientRemotingInterface == null)
                    return false;

                ISystemManager sysMgr = _clientRemotingInterface.GetSystemMgrRef(frameIP);

                if (sysMgr == null)
                    return false;

                sysMgr.ApplySyrovioConfiguration(configuration, out result);
                return true;
            }
            catch (Exception ex)
            {
                LogException(ex);
                return false;
            }
        }
        
        /// <summary>
        /// The remote branch returns on every path, so with Both and a connection the local manager
        /// is not called. On an exception, result carries the exception message.
        /// </summary>
        public virtual bool ApplySyrovioConfiguration(AccessType t, SyrovioConfiguration configuration, out string result)
        {
            result = string.Empty;
            LogCall();
            if (IsRemoteAndConnected(t))
            {
                try { return _remoteSystemMgr.ApplySyrovioConfiguration(configuration, out result); }
                catch (Exception ex)
                {
                    result = ex.Message;
                    LogException(ex);
                    return false;
                }
            }
            if (IsLocal(t))
            {
                try { return _localSystemMgr.ApplySyrovioConfiguration(configuration, out result); }
                catch (Exception ex)
                {
                    result = ex.Message;
                    LogException(ex);
                }
            }
            return false;
        }

        /// <summary>
        /// The first side that answers without throwing returns its own result, with remote tried
        /// before local. If every selected side throws, or none is selected, a failure result with
        /// IDs -1 is built here. Its Details hold the last exception message, or null when nothing
        /// was attempted.
        /// </summary>
        public SourceConfigurationResult ConfigureSource(AccessType t, string sourceName)
        {
            LogCall(sourceName);
            string details = null;
            if (IsRemoteAndConnected(t))
            {
                try { return _remoteSystemMgr.ConfigureSource(sourceName);}
                catch (Exception ex) { details = ex.Message; LogException(AccessType.Remote, ex); }
            }
            if (IsLocal(t))
            {
                try { return _localSystemMgr.ConfigureSource(sourceName);}
                catch (Exception ex) { details = ex.Message; LogException(AccessType.Local, ex); }
            }
            return new SourceConfigurationResult
            {
                LayerID = -1,
                OutputID = -1,
                Success = false,
                Details = details
            };
        }

        public void ExitSourceConfiguration(AccessType t) => CallSystemManager(t, sys => sys.ExitSourceConfiguration());

        public IEnumerable<int> GetConfigOutputs(AccessType t) => CallSystemManager(t, sys => sys.GetConfigurationOutputs());
        
        public bool IsConfiguringSource(AccessType t) => CallSystemManager(t, sys => sys.IsConfiguringSource);

        public bool IsOutputConfiguringSource(AccessType t, int outputID) => CallSystemManager(t, sys => sys.IsOutputConfiguringSource(outputID), outputID);

        /// <summary>
        /// USED ONLY FOR DIAGNOSTICS - DO NOT USE FOR ANY OTHER REASON!
        /// </summary>
        public ISystemManager DIAG_GetSystemMgr()
        {
            if (CurrentAccessType == AccessType.Local)
            {
                return _localSystemMgr;
            }
            else if (CurrentAccessType == AccessType.Remote)
            {
                return _remoteSystemMgr;
            }
            return null;
        }

        /// <summary>
        /// Creates a support file, for downloading and sending upon request.
        /// </summary>
        /// <returns>True if the support bundle was created and retrieved to filename.</returns>
        public bool CreateSupportBundle(AccessType t, string filename, FileProgressDelegate progress = null)
        {
            LogCall();
            string remoteFile = string.Empty;
            if (IsRemoteAndConnected(t))
            {
                try 
                {
                    // && short-circuits, so GetFile runs only after the bundle was created, and
                    // the delete only after the fetch succeeded.
                    if (_remoteSystemMgr.CreateSupportBundle(out remoteFile) && GetFile(filename, remoteFile, progress))
                    {
                        if (!FileDelete(remoteFile))
                        {
                            TraceQueue.Warn(this, "CreateSupportBundle, Failed to delete " + remoteFile);
                        }
                        return true;
                    }
                }
                catch (Exception ex) { LogException(AccessType.Remote, ex); }
            }
            if(IsLocal(t))
            {
                try 
                {
                    if (_localSystemMgr.CreateSupportBundle(out remoteFile) && GetFile(filename, remoteFile, progress))
                    {
                        if (!FileDelete(remoteFile))
                        {
                            TraceQueue.Warn(this, "CreateSupportBundle, Failed to delete " + remoteFile);
                        }
                        return true;
                    }
                }
                catch(Exception ex) { LogException(AccessType.Local, ex); }
            }
            return false;
        }

        /// <summary>
        /// On failure the tuple is default: false and a null string.
        /// </summary>
        public (bool, string) SetCurrentSystemTime(AccessType t, DateTime time) => CallSystemManager(t, sys => sys.SetCurrentSystemTime(time));

        public void ClearTestPatternOnInput(AccessType t, int inputId) => CallSystemManager(t, sys => sys.ClearTestPatternOnInput(inputId), inputId);

        public void ClearTestPatternOnOutput(AccessType t, int outputId) => CallSystemManager(t, sys => sys.ClearTestPatternOnOutput(outputId), outputId);

        public void ClearTestPatternOnPixelSpace(AccessType t, int pixelSpaceId) => CallSystemManager(t, sys => sys.ClearTestPatternOnPixelSpace(pixelSpaceId), pixelSpaceId);

        public void ClearTestPatternOnLayer(AccessType t, MixerBus bus, int layerId) => CallSystemManager(t, sys => sys.ClearTestPatternOnLayer(bus, layerId), layerId);

        /// <summary>
        /// After a successful generation with persistImage while connected, the image folder is
        /// pulled from the server and RemoteDataObjectChanged is raised for Stills, directly on the
        /// calling thread. This work runs inside the lambda, so an exception from it is handled by
        /// CallSystemManager like a manager failure.
        /// </summary>
        public bool GenerateTestPatternForInput(AccessType t, TestPatternData testPattern, int inputId, bool load, bool persistImage, string requestedFileName = null) =>
                CallSystemManager(t,
                    sys => {
                        if (sys.GenerateTestPatternForInput(testPattern, inputId, load, persistImage, requestedFileName))
                        {
                            if (persistImage && IsRemoteAndConnected(t))
                            {
                                SyncDirectory(ImageFolder, ReplicationDirection.ServerToClient);
                                RemoteDataObjectChanged?.Invoke(this, new DataObjectChangedEventArgs(DataTypes.Stills));
                            }
                            return true;

                        }
                        return false;
                    }, inputId);

        /// <summary>
        /// Same flow as GenerateTestPatternForInput, for an output.
        /// </summary>
        public bool GenerateTestPatternForOutput(AccessType t, TestPatternData testPattern, int outputId, bool load, bool persistImage, string requestedFileName = null) =>
                CallSystemManager(t,
                    sys => {
                        if (sys.GenerateTestPatternForOutput(testPattern, outputId, load, persistImage, requestedFileName))
                        {
                            if (persistImage && IsRemoteAndConnected(t))
                            {
                                SyncDirectory(ImageFolder, ReplicationDirection.ServerToClient);
                                RemoteDataObjectChanged?.Invoke(this, new DataObjectChangedEventArgs(DataTypes.Stills));
                            }
                            return true;

                        }
                        return false;
                    }, outputId);

        /// <summary>
        /// Same flow as GenerateTestPatternForInput, for a pixel space.
        /// </summary>
        public bool GenerateTestPatternForPixelSpace(AccessType t, TestPatternData testPattern, int pixelSpaceId, bool load, bool persistImage, string requestedFileName = null) =>
                CallSystemManager(t,
                    sys => {
                        if (sys.GenerateTestPatternForPixelSpace(testPattern, pixelSpaceId, load, persistImage, requestedFileName))
                        {
                            if (persistImage && IsRemoteAndConnected(t))
                            {
                                SyncDirectory(ImageFolder, ReplicationDirection.ServerToClient);
                                RemoteDataObjectChanged?.Invoke(this, new DataObjectChangedEventArgs(DataTypes.Stills));
                            }
                            return true;

                        }
                        return false;
                    }, pixelSpaceId);

        /// <summary>
        /// Same flow as GenerateTestPatternForInput, for a layer on the given bus.
        /// </summary>
        public bool GenerateTestPatternForLayer(AccessType t, TestPatternData testPattern, MixerBus bus, int layerId, bool load, bool persistImage, string requestedFileName = null) =>
                CallSystemManager(t,
                    sys => {
                        if (sys.GenerateTestPatternForLayer(testPattern, bus, layerId, load, persistImage,
                                                            requestedFileName))
                        {
                            if (persistImage && IsRemoteAndConnected(t))
                            {
                                SyncDirectory(ImageFolder, ReplicationDirection.ServerToClient);
                                RemoteDataObjectChanged?.Invoke(this, new DataObjectChangedEventArgs(DataTypes.Stills));
                            }
                            return true;

                        }
                        return false;
                    }, layerId);

        public void IdentifyOutput(AccessType t, int outputId) => CallSystemManager(t, sys => sys.IdentifyOutput(outputId), outputId);

        public void IdentifyAllOutputs(AccessType t) => CallSystemManager(t, sys => sys.IdentifyAllOutputs());

        public void IdentifyLayer(AccessType t, MixerBus bus, int layerId) => CallSystemManager(t, sys => sys.IdentifyLayer(bus, layerId), layerId);

        public void IdentifyAllLayers(AccessType t) => CallSystemManager(t, sys => sys.IdentifyAllLayers());

        public string GetSuggestedTestPatternFileName(AccessType t) => CallSystemManager(t, sys => sys.GetSuggestedTestPatternFileName());

        /// <summary>
        /// The params IDs are copied into a new List for the manager. The log still formats the
        /// original array.
        /// </summary>
        public bool ApplyRegister(AccessType t, RegTypes regType, int registerID, MixerBus bus, bool updateElements, params int[] layerIDs) =>
                CallSystemManager(t, sys => sys.ApplyRegister(regType, registerID, bus, new List<int>(layerIDs), updateElements),
                                  $"Type = {regType}, RegisterID = {registerID}, Bus = {bus}, LayerID(s) = {layerIDs.ToString(", ")}");

        public void InsertRegister(AccessType t, RegTypes type, int atIndex) => CallSystemManager(t, sys => sys.InsertRegister(type, atIndex), $"Type = {type}, Index = {atIndex}");

        public void RegisterDataAutoMap(AccessType t, RegTypes type) => CallSystemManager(t, sys => sys.ConsoleAutoMap(type), type);

        public void RegisterDataAutoMapWithoutBroadcast(AccessType t, RegTypes type) =>
                CallSystemManager(t, sys => sys.ConsoleAutoMapWithoutBroadcast(type), type);

        public void RemoveRegisterSlot(AccessType t, RegTypes type, int regID) => CallSystemManager(t, sys => sys.RemoveRegisterSlot(type, regID), $"Type = {type}, RegisterID = {regID}");

        #region Register ID and Data Removal
        /// <summary>
        /// Removes the registers and their data.
        /// </summary>
        /// <param name="t">Local or remote</param>
        /// <param name="type">Register type</param>
        /// <param name="registerIDs">Registers to remove</param>
        public bool RemoveRegisterIDAndData(AccessType t, RegTypes type, params int[] registerIDs) =>
            RemoveRegisterIDAndData(t, type, false, registerIDs);

        /// <summary>
        /// With removeLocalFileIfConnected and Still registers, image names are collected from the
        /// remote register list first. After a successful remote removal, each local copy is
        /// deleted only if the server no longer has the file. Both branches run, so under Both with
        /// a connection the local result overwrites the remote one.
        /// </summary>
        public bool RemoveRegisterIDAndData(AccessType t, RegTypes type, bool removeLocalFileIfConnected, params int[] registerIDs)
        {
            LogCall($"Type = {type}, RegisterID(s) = {registerIDs.ToString(", ")}");
            List<string> localStillFilenames = new List<string>();
            bool success = false;
            if (IsRemoteAndConnected(t))
            {
                try
                {
                    // collect local files to delete if specified
                    if (removeLocalFileIfConnected && type == RegTypes.Still)
                    {
                        // The list must be read before removal, while the registers still hold
                        // their names.
                        var regs = GetRegisterList(AccessType.Remote, RegTypes.Still);
                        if (regs != null)
                        {
                            foreach (int id in registerIDs)
                            {
                                // regs is indexed by register ID, and a null entry is skipped.
                                var reg = regs[id];
                                if (reg != null)
                                    localStillFilenames.Add(Path.Combine(ImageFolder, reg.Name));
                            }
                        }
                    }

                    // Called directly rather than through CallSystemManager, so the local manager
                    // below is also called under Both.
                    success = _remoteSystemMgr.RemoveRegisterIDAndData(type, registerIDs);
                    if (success)
                    {
                        foreach (string filename in localStillFilenames)
                        {
                            string remoteFile = ToRemotePath(filename);
                            // A local image is kept while the server still reports a file at the
                            // matching path. A failed delete is logged and the loop goes on.
                            if (File.Exists(filename) && !qftClient.FileExists(remoteFile))
                            {
                                try { File.Delete(filename); }
                                catch (Exception ex) { Log.Warn("Failed to remove local image file {0}: {1}.  Continuing...", filename, ex.Message);}
                            }
                        }
                    }
                    else
                        Log.Warn("Failed to remove data from remote system manager.");
                }
                catch (Exception ex) { LogException(AccessType.Remote, ex); }
            }
            if (IsLocal(t))
            {
                try
                {
                    success = _localSystemMgr.RemoveRegisterIDAndData(type, registerIDs);
                    if (!success)
                        Log.Warn("Failed to remove data from local system manager.");
                }
                catch (Exception ex) { LogException(AccessType.Local, ex); }
            }

            return success;
        }
        #endregion
        #region ConfigSupport

        /// <summary>
        /// Clone is called without ?., so a null configuration throws inside the lambda, which is
        /// logged and gives null.
        /// </summary>
        public FrameConfiguration GetFrameConfiguration(AccessType t) => CallSystemManager(t, sys => sys.FrameConfiguration.Clone());

        public void SetFrameConfiguration(AccessType t, FrameConfiguration frameConfiguration) => CallSystemManager(t, sys => sys.FrameConfiguration = frameConfiguration);

        public virtual SortedCollection<FrameConfig> GetFrameConfigs(AccessType t) => CallSystemManager(t, sys => sys.GetFrameConfigs()?.Clone());
        public virtual void AddFrameConfig(AccessType t, FrameConfig config) => CallSystemManager(t, sys => sys.AddFrameConfig(config), config?.Id);
        #endregion 

        #region Multiviewer

        public void AddInactiveMultiviewerConfig(AccessType t, MultiviewerConfigData configData, string newPresetName) => CallSystemManager(t, sys => sys.AddInactiveMultiviewerConfig(configData, newPresetName), newPresetName);

        public void RemoveInactiveMultiviewerConfig(AccessType t, int id) => CallSystemManager(t, sys => sys.RemoveInactiveMultiviewerConfig(id), id);
        
        public void UpdateMultiviewerConfig(AccessType t, MultiviewerConfigData configData) => CallSystemManager(t, sys => sys.UpdateMultiviewerConfig(configData), configData?.Id);

        public IEnumerable<MultiviewerConfigData> GetInactiveMultiviewerConfigs(AccessType t) => CallSystemManager(t, sys => sys.GetInactiveMultiviewerConfigs());

        public IEnumerable<MultiviewerConfigData> GetActiveMultiviewerConfigs(AccessType t) => CallSystemManager(t, sys => sys.GetActiveMultiviewerConfigs());

        public MultiviewerConfigData GetMultiviewerConfig(AccessType t, int id) => CallSystemManager(t, sys => sys.GetMultiviewerConfig(id), id);

        public MultiviewerConfigData GetMultiviewerConfig(AccessType t, string name) => CallSystemManager(t, sys => sys.GetMultiviewerConfig(name), name);

        public MultiviewerConfigData GetMultiviewerConfig(AccessType t, int frameID, int outputPortID) => CallSystemManager(t, sys => sys.GetMultiviewerConfig(frameID, outputPortID), $"FrameID = {frameID}, OutputPortID = {outputPortID}");

        /// <summary>
        /// Local additions and the server's MultiviewerConfigAdded UDP event both raise
        /// MultiviewerConfigurationAdded, so subscribers see additions from either side.
        /// </summary>
        private void LocalSystemMgr_MultiviewerConfigAdded(object sender, EventArgs e)
        {
            LogCall();
            Invoke(MultiviewerConfigurationAdded);
        }

        private void LocalSystemMgr_MultiviewerConfigsChanged(object sender, EventArgs e)
        {
            LogCall();
            Invoke(MultiviewerConfigurationsChanged);
        }

        public bool LoadMultiviewerPreset(AccessType t, MultiViewerPreset preset) => CallSystemManager(t, sys => sys.LoadMultiviewerPreset(preset), preset?.PresetName);

        public bool LoadMultiviewerPreset(AccessType t, int mvId, int presetID) => CallSystemManager(t, sys => sys.LoadMultiviewerPreset(mvId, presetID), $"ID = {mvId}, PresetID = {presetID}");

        public void LoadMultiviewerSourceMon(AccessType t, int mvId) => CallSystemManager(t, sys => sys.LoadMultiviewerSourceMon(mvId), mvId);

        public void LoadMultiviewerOpMon(AccessType t, int mvId) => CallSystemManager(t, sys => sys.LoadMultiviewerOpMon(mvId, -1), mvId);
        #endregion 

        #region Output Splicing

        public IEnumerable<TiledOutputConfig> GetTiledOutputConfigs(AccessType t) => CallSystemManager(t, sys => sys.GetTiledOutputConfigs());

        public void ApplyTiledOutputConfig(AccessType t, TiledOutputConfig config) => CallSystemManager(t, sys => sys.ApplyTiledOutputConfig(config));

        /// <summary>
        /// Each preset is cloned and the result materialized with ToList inside the lambda. The
        /// enumeration therefore runs, and can fail, inside CallSystemManager's try rather than
        /// later in the caller.
        /// </summary>
        public IEnumerable<TiledOutputPreset> GetTiledOutputPresets(AccessType t) => CallSystemManager(t, sys => sys.TiledOutputPresets.Select(p => p.Clone()).ToList());

        public void AddOrUpdateTiledOutputPreset(AccessType t, TiledOutputPreset preset) => CallSystemManager(t, sys => sys.AddOrUpdateTiledOutputPreset(preset));

        public void RemoveTiledOutputPreset(AccessType t, int id) => CallSystemManager(t, sys => sys.RemoveTiledOutputPreset(id));

        public bool IsSourceTileSizeAvailable(AccessType t, string sourceName, TileGroupType tileSize)
            => CallSystemManager(t, sys => sys.IsSourceTileSizeAvailable(sourceName, tileSize));

        #endregion

        public int GetTotalInputCount(AccessType t) => CallSystemManager(t, sys => sys.GetInputCount());

        public Task<int> GetTotalInputCountAsync(AccessType t) => CallSystemManagerAsync(t, sys => sys.GetInputCount());

        public Dictionary<int, ConnectorType> GetInputConnectorTypes(AccessType t) => CallSystemManager(t, sys => sys.GetInputConnectorTypes());

        public Task<Dictionary<int, ConnectorType>> GetInputConnectorTypesAsync(AccessType t) => CallSystemManagerAsync(t, sys => sys.GetInputConnectorTypes());

        public Dictionary<int, ConnectorType> GetOutputConnectorTypes(AccessType t) => CallSystemManager(t, sys => sys.GetOutputConnectorTypes());

        public Task<Dictionary<int, ConnectorType>> GetOutputConnectorTypesAsync(AccessType t) => CallSystemManagerAsync(t, sys => sys.GetOutputConnectorTypes());

        public IEnumerable<EdidData> GetFactoryEdids(AccessType t, CancellationToken cancellationToken = default) => CallSystemManager(t, sys => sys.GetEdids(EdidUsage.Factory));
        public IEnumerable<EdidData> GetEdids(AccessType t, EdidUsage types) => CallSystemManager(t, sys => sys.GetEdids(types));

        public EdidData GetEdid(AccessType t, int edidId) => CallSystemManager(t, sys => sys.GetEdid(edidId), $"EdidID = {edidId}");

        public IDictionary<int, EdidData> GetInputEdids(AccessType t) => CallSystemManager(t, sys => sys.GetInputEdids());

        public (int NewEdidId, SetEdidResult Result) AddEdid(AccessType t, EdidData edid) => CallSystemManager(t, sys => sys.AddEdid(edid), edid?.Name);

        public SetEdidResult SetEdid(AccessType t, EdidData edid) => CallSystemManager(t, sys => sys.SetEdid(edid), edid?.Name);

        public bool RemoveEdid(AccessType t, int edidId) => CallSystemManager(t, sys => sys.RemoveEdid(edidId), $"EdidID = {edidId}");

        public SetEdidResult ApplyEdid(AccessType t, int edidId, params int[] inputIDs) => CallSystemManager(t, sys => sys.ApplyEdid(edidId, inputIDs), $"EdidID = {edidId}");

        public EdidData GetInputEdid(AccessType t, int inputID) => CallSystemManager(t, sys => sys.GetInputEdid(inputID), $"InputID = {inputID}");

        public EdidData GetOutputEdid(AccessType t, int outputID) => CallSystemManager(t, sys => sys.GetOutputEdid(outputID), $"OutputID = {outputID}");

        private void LocalSystemMgr_UserEdidsChanged(object sender, EventArgs e)
        {
            LogCall();
            Invoke(UserEdidsChanged);
        }
        
        private void LocalSystemMgr_InputEdidsChanged(object sender, EventArgs e)
        {
            LogCall();
            Invoke(InputEdidsChanged);
        }

        public Task<IEnumerable<EdidData>> GetFactoryEdidsAsync(AccessType t, CancellationToken cancellationToken = default) => CallSystemManagerAsync(t, sys => sys.GetEdids(EdidUsage.Factory));

        /// <summary>
        /// The token goes to Task.Run, which only keeps the work from starting. Once
        /// CallSystemManager is running, the token is not observed.
        /// </summary>
        public Task<IEnumerable<EdidData>> GetEdidsAsync(AccessType t, EdidUsage types, CancellationToken cancellationToken = default) => CallSystemManagerAsync(t, sys => sys.GetEdids(types), null, null, cancellationToken);

        public Task<EdidData> GetEdidAsync(AccessType t, int edidId, CancellationToken cancellationToken = default) => CallSystemManagerAsync(t, sys => sys.GetEdid(edidId), $"EdidID = {edidId}", null, cancellationToken);

        public Task<IDictionary<int, EdidData>> GetInputEdidsAsync(AccessType t, CancellationToken cancellationToken = default) => CallSystemManagerAsync(t, sys => sys.GetInputEdids(), null, null, cancellationToken);

        public Task<(int NewEdidId, SetEdidResult Result)> AddEdidAsync(AccessType t, EdidData edid, CancellationToken cancellationToken = default) => CallSystemManagerAsync(t, sys => sys.AddEdid(edid), edid?.Name, null, cancellationToken);

        public Task<SetEdidResult> SetEdidAsync(AccessType t, EdidData edid, CancellationToken cancellationToken = default) => CallSystemManagerAsync(t, sys => sys.SetEdid(edid), edid?.Name, null, cancellationToken);

        public Task<bool> RemoveEdidAsync(AccessType t, int edidId, CancellationToken cancellationToken = default) => CallSystemManagerAsync(t, sys => sys.RemoveEdid(edidId), $"EdidID = {edidId}", null, cancellationToken);

        public Task<SetEdidResult> ApplyEdidAsync(AccessType t, int edidId, CancellationToken cancellationToken = default, params int[] inputIDs) => CallSystemManagerAsync(t, sys => sys.ApplyEdid(edidId, inputIDs), $"EdidID = {edidId}", null, cancellationToken);

        public Task<EdidData> GetInputEdidAsync(AccessType t, int inputID, CancellationToken cancellationToken = default) => CallSystemManagerAsync(t, sys => sys.GetInputEdid(inputID), $"InputID = {inputID}", null, cancellationToken);

        public Task<EdidData> GetOutputEdidAsync(AccessType t, int outputID, CancellationToken cancellationToken = default) => CallSystemManagerAsync(t, sys => sys.GetOutputEdid(outputID), $"OutputID = {outputID}", null, cancellationToken);

        #endregion

        /// <summary>
        /// Like Save(IPAddress), this asks any server by address. It returns null for missing
        /// input, a missing remoting client or reference, or any exception.
        /// </summary>
        public List<string> GetLCDDisplayText(IPAddress frameIP)
        {
            LogCall(frameIP);
            try
            {
                if (frameIP == null || _clientRemotingInterface == null)
                    return null;

                ISystemManager sysMgr = _clientRemotingInterface.GetSystemMgrRef(frameIP);

                if (sysMgr == null)
                    return null;

                return sysMgr.GetLCDDisplayText();
            }
            catch (Exception ex)
            {
                LogException(ex);
                return null;
            }
        }

        #region CallSystemManager

        /// <summary>
        /// The token is checked before anything runs, then the synchronous dispatcher runs on the
        /// thread pool. ConfigureAwait(false) keeps the continuation off the caller's context.
        /// callingFunction is passed on explicitly so the log names the public method rather than
        /// this wrapper.
        /// </summary>
        protected async Task CallSystemManagerAsync(AccessType t, Action<ISystemManager> action, object message = null, [CallerMemberName] string callingFunction = null, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            await Task.Run(() => CallSystemManager(t, action, message, callingFunction), cancellationToken).ConfigureAwait(false);
        }

        protected async Task<T> CallSystemManagerAsync<T>(AccessType t, Func<ISystemManager, T> function, object message = null, [CallerMemberName] string callingFunction = null, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return await Task.Run(() => CallSystemManager(t, function, message, callingFunction), cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Wraps the action in a function returning true so both overloads share one dispatch path.
        /// The bool result is discarded.
        /// </summary>
        protected void CallSystemManager(AccessType t, Action<ISystemManager> action, object message = null,
                                         [CallerMemberName] string callingFunction = null)
        {
            _ = CallSystemManager(t, sys =>
            {
                action(sys);
                return true;
            }, message, callingFunction);
        }

        /// <summary>
        /// Core dispatch. The remote manager is tried first when t includes it and a connection
        /// exists, and a call that returns ends the method, so under Both the local manager runs
        /// only if the remote call throws or there is no connection. Exceptions are logged with the
        /// side and the public method name and are not rethrown. Example: Both while disconnected
        /// runs only the local call, and Remote while disconnected runs nothing.
        /// </summary>
        protected T CallSystemManager<T>(AccessType t, Func<ISystemManager, T> function, object message = null,
                                         [CallerMemberName] string callingFunction = null)
        {
            LogCall(t, message, callingFunction);
            if (IsRemoteAndConnected(t))
            {
                // Any remote result, including null, ends the call. Only an exception lets control
                // fall through to the local branch.
                try { return function(_remoteSystemMgr); }
                catch (Exception ex) { LogException(AccessType.Remote, ex, callingFunction); }
            }
            if (IsLocal(t))
            {
                try { return function(_localSystemMgr); }
                catch (Exception ex) { LogException(AccessType.Local, ex, callingFunction); }
            }
            // Reached when no selected side answered: null for references, 0 for numbers, false
            // for bool, and default members for tuples.
            return default(T);
        }

        #endregion

        #region Misc. Private Utility Methods

        private bool IsRemoteAndConnected(AccessType t) => IsRemote(t) && IsConnected;

        /// <summary>
        /// Both counts as remote here and as local in IsLocal, which is how a single value selects
        /// both managers.
        /// </summary>
        private bool IsRemote(AccessType t) => t == AccessType.Remote || t == AccessType.Both;

        private bool IsLocal(AccessType t) => t == AccessType.Local || t == AccessType.Both;

        /// <summary>
        /// Calls with a message log at Debug with the caller's name prefixed. Calls without one log
        /// only the name at Trace.
        /// </summary>
        private void LogCall(object message = null, [CallerMemberName] string callingFunction = null)
        {
            if (message != null)
                Log.Debug($"{callingFunction}: {message}");
            else
                Log.Trace(callingFunction ?? "");
        }

        private void LogCall(AccessType t, object message = null, [CallerMemberName] string callingFunction = null)
        {
            if (message != null)
                Log.Debug($"{t}.{callingFunction}: {message}");
            else
                Log.Trace($"{t}.{callingFunction}");
        }

        private void LogException(AccessType t, Exception ex, [CallerMemberName] string callingFunction = null) => Log.Error(ex, $"{ex.GetType().Name} occurred while calling '{callingFunction}' on {t} System Manager: {ex.Message}");

        private void LogException(Exception ex, [CallerMemberName] string callingFunction = null) => Log.Error(ex, $"{ex.GetType().Name} occurred while calling '{callingFunction}': {ex.Message}");

        /// <summary>
        /// Uses the platform the QFT client reports for the server. With no QFT client, a null
        /// platform is passed and FileHelpers handles it.
        /// </summary>
        private string ToRemotePath(string localPath) => FileHelpers.ConvertToRemotePath(qftClient?.GetRemoteOSPlatform(), localPath);

        private string ToLocalPath(string remotePath) => FileHelpers.ConvertToLocalPath(qftClient?.GetRemoteOSPlatform(), remotePath);


        #region Mix Effect Proxy Methods
        public bool ToggleMixEffectFreeze(AccessType t, MixEffectBus bus, params int[] ids) => CallSystemManager(t, sys => sys.ToggleMixEffectFreeze(bus, ids));

        public bool SetMixEffectFreeze(AccessType t, MixEffectBus bus, bool freeze, params int[] ids) => CallSystemManager(t, sys => sys.SetMixEffectFreeze(bus, freeze, ids));
        
        public bool ApplyContentToMixEffect(AccessType t, int mixEffectId, MixEffectBus bus, IVideoContent content) => CallSystemManager(t, sys => sys.ApplyContentToMixEffect(mixEffectId, bus, content));
        /// <summary>
        /// GetMixEffects and GetMixEffectConfigs return the manager's collections without calling
        /// Clone, unlike most collection getters here.
        /// </summary>
        public SortedCollection<MixEffectBase> GetMixEffects(AccessType t) => CallSystemManager(t, sys => sys.GetMixEffects());

        public MixEffectBase GetMixEffect(AccessType t, int id) => CallSystemManager(t, sys => sys.GetMixEffect(id), id);

        public SortedCollection<MixEffectConfig> GetMixEffectConfigs(AccessType t) => CallSystemManager(t, sys => sys.GetMixEffectConfigs());

        public MixEffectConfig GetMixEffectConfig(AccessType t, int id) => CallSystemManager(t, sys => sys.GetMixEffectConfig(id), id);

        public void TransitionMixEffect(AccessType t, int duration, params int[] ids) =>
            CallSystemManager(t, sys => sys.TransitionMixEffect(duration, ids));
        
        public void CutMixEffect(AccessType t, params int[] ids) => CallSystemManager(t, sys => sys.CutMixEffect(ids));

        public void SetMixEffectName(AccessType t, int id, string name) => CallSystemManager(t, sys => sys.SetMixEffectName(id, name));

        public void SetMixEffectType(AccessType t, int id, MixEffectType type) => CallSystemManager(t, sys => sys.SetMixEffectType(id, type));

        public SourceSelectionResult SelectMixEffect(AccessType t, int mixEffectID, int layerID, MixerBus bus, bool updateElement) => CallSystemManager(t, sys => sys.SelectMixEffect(mixEffectID, layerID, bus, updateElement));
        #endregion

        #region Background Content Proxy Methods
        public SortedCollection<BackgroundContent> GetBackgroundContents(AccessType t) => CallSystemManager(t, sys => sys.BackgroundContents?.Clone());

        public BackgroundContent GetBackgroundContent(AccessType t, int id) => CallSystemManager(t, sys => sys.GetBackgroundContent(id), id);

        /// <summary>
        /// default(int?) is null, so a null result means no manager answered or the call threw. The
        /// explicit null message makes the log line Trace-level.
        /// </summary>
        public int? AddBackgroundContent(AccessType t, BackgroundContent content, int registerId) => CallSystemManager(t,
            sys => sys.AddBackgroundContent(content, registerId), null);
        
        /// <summary>
        /// Passes true as the second argument to the manager's SetBackgroundContent.
        /// </summary>
        public int? SetBackgroundContent(AccessType t, BackgroundContent content) => CallSystemManager(t, sys => sys.SetBackgroundContent(content, true));
        #endregion
        #endregion
    }
}
