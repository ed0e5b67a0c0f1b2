/*
 * Collects alerts from the local trace log and from a syslog client into a bounded list that the
 * UI binds to. Any thread can call Add, which enqueues an event under a lock and signals a
 * background thread. That thread keeps at most one drain waiting on the Avalonia UI thread; the
 * drain moves queued events into Alerts and raises AlertPosted. Level, port and multicast settings
 * are written through to both the syslog client and SystemSettings, which is saved after each
 * change. The constructor seeds Alerts from the trace cache and starts the worker thread, then
 * creates and starts the client before joining any multicast group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

using ReactiveUI;

using FENVAVEL.Logging;
using FENVAVEL.Echo.ViewModels;
using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Compositor;
using FENVAVEL.Echo.Network;

namespace FENVAVEL.Echo.DiagnosticsView.ViewModels
{
    internal class AlertViewerViewModel : ViewModelBase
    {
        #region Constants

        /// <summary>
        /// Upper bound on Alerts; both the constructor seed and the UI drain drop the oldest
        /// entries to stay within it.
        /// </summary>
        private const int MaxAlerts = 200;

        #endregion Constants

        #region Fields

        private static TraceQueue Log = new TraceQueue("AlertViewerViewModel");

        private SystemSettings _systemSettings;
        private SyslogClient _syslogClient;

        // Background processing of incoming log events.
        private AutoResetEvent _processEvent = new AutoResetEvent(false);
        /// <summary>
        /// Static, so one lock is shared by every instance; it guards the Enqueue and Dequeue calls
        /// on _eventQueue.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Hand-off between producer threads and the UI drain; 100 is only the starting capacity,
        /// not a limit.
        /// </summary>
        private Queue<SyslogEvent> _eventQueue = new Queue<SyslogEvent>(100);
        /// <summary>
        /// Set by the worker before posting and cleared at the end of the posted drain, so at most
        /// one drain waits on the UI thread at a time.
        /// </summary>
        private bool _isProcessingUI;
        /// <summary>
        /// Multicast group the client currently belongs to, or null when none; UpdateMulticast
        /// compares against it so the same group is not joined twice.
        /// </summary>
        private IPAddress _jointGroup;

        // UI bound Properties.
        private SyslogLevel _logLevel = SyslogLevel.Warning;
        private ushort _sysLogPort;
        private bool _joinMulticast;
        private string _multicastAddress;

        #endregion Fields

        #region Events

        public event Action<SyslogEvent> AlertPosted;

        #endregion Events

        #region Public Properties

        /// <summary>
        /// Changing the level sets the syslog client's filter and persists it. It also affects
        /// local trace events, because the desktop handler reads Level on every event. Alerts
        /// already listed are not refiltered.
        /// </summary>
        public SyslogLevel Level
        {
            get => _logLevel;

            set
            {
                if (_logLevel != value)
                {
                    _logLevel = value;
                    _syslogClient.Level = _logLevel;
                    _systemSettings.AlertLogLevel = value;
                    this.RaisePropertyChanged(nameof(Level));
                    _systemSettings.SaveAsync();
                }
            }
        }

        /// <summary>
        /// Writes the new port to the settings and to the client's Port, then saves.
        /// </summary>
        public ushort SysLogPort
        {
            get => _sysLogPort;

            set
            {
                if (_sysLogPort != value)
                {
                    _sysLogPort = value;
                    _systemSettings.AlertSysLogPort = value;
                    _syslogClient.Port = value;
                    _systemSettings.SaveAsync();
                }
            }
        }

        public bool JoinMulticast
        {
            get => _joinMulticast;
            set
            {
                if (_joinMulticast != value)
                {
                    _joinMulticast = value;
                    this.RaisePropertyChanged(nameof(JoinMulticast));
                    _systemSettings.AlertJoinMulticast = value;
                    UpdateMulticast();
                    _systemSettings.SaveAsync();
                }
            }
        }

        /// <summary>
        /// Text that does not parse is kept in the field for the view but is neither persisted nor
        /// applied, so the multicast state stays as the last valid address left it.
        /// </summary>
        public string MulticastAddress
        {
            get => _multicastAddress;
            set
            {
                if (_multicastAddress != value)
                {
                    _multicastAddress = value;
                    this.RaisePropertyChanged(nameof(MulticastAddress));
                    if (IPAddress.TryParse(value, out var addr))
                    {
                        _systemSettings.AlertMulticastAddress = addr;
                        UpdateMulticast();
                        _systemSettings.SaveAsync();
                    }
                }
            }
        }

        private bool _autoScroll = true;
        public bool AutoScroll { get => _autoScroll; set => this.RaiseAndSetIfChanged(ref _autoScroll, value); }

        public bool IsDesktop => !Constants.IsEmbeddedPlatform;

        #endregion Public Properties

        #region Public Collection Properties

        public ObservableCollection<SyslogEvent> Alerts { get; }

        #endregion Public Collection Properties

        #region Constructors

        public AlertViewerViewModel(SystemSettings systemSettings)
        {
            {
                Alerts = new ObservableCollection<SyslogEvent>();

                _systemSettings = systemSettings;

                _logLevel = _systemSettings.AlertLogLevel;
                _sysLogPort = _systemSettings.AlertSysLogPort;
                _joinMulticast = _systemSettings.AlertJoinMulticast;
                _multicastAddress = _systemSettings.AlertMulticastAddress?.ToString();

                // Only add events currently logged.
                LogLevel logLevel = _logLevel.ToLogLevel();
                // Only cached trace entries whose level is at or below the selected level,
                // converted to a LogLevel, are kept.
                var events = TraceQueue.GetLogCache().Where(e => e.Level <= logLevel).ToList();
                if (events.Count > MaxAlerts)
                {
                    // Keeps the last MaxAlerts matches; for example, 250 matches skip the first 50
                    // and keep 200.
                    events = events.Skip(events.Count - MaxAlerts).ToList();
                }

                foreach (var e in events)
                {
                    // Seeded entries go straight into Alerts on the constructing thread rather
                    // than through the queue, and carry the source "Local".
                    Alerts.Add(new SyslogEvent(e.Level.ToSyslogLevel(), e.Time, "Local", e.Sender, e.FullMessage));
                }

                // Use central logging queue when on desktop platform.
                if (IsDesktop)
                {
                    TraceQueue.LogReceived += e =>
                    {
                        // Level is read on each event, so a later change to Level applies to the
                        // trace events that follow.
                        if (e.Level <= Level.ToLogLevel())
                        {
                            Add(new SyslogEvent(e.Level.ToSyslogLevel(), e.Time, "Local", e.Sender, e.FullMessage));
                        }
                    };
                }

                // Use background processing thread to limit UI thread impact.
                var thread = new Thread(ProcessQueuedLogEvents);
                // Background, so the thread does not keep the process alive; its loop never exits.
                thread.IsBackground = true;
                thread.Start();

                // Created after the worker is started; events from the client go through Add just
                // like local trace events.
                _syslogClient = new SyslogClient(port: SysLogPort);
                _syslogClient.Level = Level;
                _syslogClient.LogReceived += (s, e) =>
                {
                    Add(e);
                };
            }

            // The client must exist and be started before UpdateMulticast, which calls into it.
            _syslogClient.Start();

            // Setup Multicast group.
            UpdateMulticast();
        }

        #endregion Constructors

        /// <summary>
        /// ClearAlerts
        /// </summary>
        public void ClearAlerts()
        {
            // Clears only what is shown; events already queued still appear on the next drain.
            Alerts.Clear();
        }

        /// <summary>
        /// SaveToFile
        /// </summary>
        public void SaveToFile(string logFile)
        {
            // File.CreateText creates or overwrites the file, and the using declaration disposes
            // the writer when the method returns.
            using var sw = File.CreateText(logFile);

            // Snapshot, so the loop below iterates a fixed copy rather than the live collection.
            var alertsCopy = Alerts.ToList();

            sw.WriteLine("===================================================");
            sw.WriteLine($"Alert Viewer: {DateTime.Now}");
            sw.WriteLine("===================================================");
            sw.WriteLine();

            foreach (var e in alertsCopy)
            {
                // One tab-separated line per alert; the time is written as time of day only, with
                // no date.
                sw.WriteLine($"{e.Time:HH:mm:ss}\t{e.Level}\t{e.Source}\t{e.Sender}\t{e.Message}");
            }
        }

        #region Private Helper Methods

        private void Add(SyslogEvent e)
        {
            lock (_lock)
            {
                _eventQueue.Enqueue(e);
            }
            // An AutoResetEvent folds several Set calls made before a wait into one wake. That is
            // enough here, because the drain empties the whole queue.
            _processEvent.Set();
        }

        private void UpdateMulticast()
        {
            // Joins only when joining is enabled and the text parses to an address whose first
            // byte is non-zero. If joining is enabled but the address fails these checks, neither
            // branch runs and any group already joined is kept.
            if (JoinMulticast && IPAddress.TryParse(MulticastAddress, out var addr) && addr.GetAddressBytes()[0] != 0)
            {
                if (!addr.Equals(_jointGroup))
                {
                    // The old group is dropped before the join. If the join throws, no group is
                    // joined and _jointGroup stays null, so a later call tries the same address
                    // again.
                    DropMulticastGroup();
                    try
                    {
                        _syslogClient.JoinMulticastGroup(addr);
                        _jointGroup = addr;
                    }
                    catch (Exception ex)
                    {
                        Log.Warn($"Failed to join multicast group [{addr}]: {ex}");
                    }
                }
            }
            else if (!JoinMulticast)
            {
                DropMulticastGroup();
            }
        }

        /// <summary>
        /// Errors while leaving the group are swallowed, and _jointGroup is null afterwards whether
        /// or not the drop succeeded.
        /// </summary>
        private void DropMulticastGroup()
        {
            if (_syslogClient != null)
            {
                if (_jointGroup != null)
                {
                    try
                    {
                        _syslogClient.DropMulticastGroup(_jointGroup);
                    }
                    catch { }
                }
            }

            _jointGroup = null;
        }

        // Background thread entry point.
        private void ProcessQueuedLogEvents()
        {
            while (true)
            {
                // Wait for a new log entry.
                if (_processEvent.WaitOne())
                {
                    // If a drain is already posted, this wake posts nothing; the pending drain
                    // still picks up the new events, since it runs until the queue is empty.
                    if (!_isProcessingUI)
                    {
                        // Queue single UI thread dispatch event.
                        _isProcessingUI = true;
                        Avalonia.Threading.Dispatcher.UIThread.Post(() =>
                        {
                            while (_eventQueue.Count > 0)
                            {
                                SyslogEvent e;
                                lock (_lock)
                                {
                                    e = _eventQueue.Dequeue();
                                }
                                if (e != null)
                                {
                                    // Trims before adding: with 200 entries, one is removed to
                                    // leave 199, and the add brings the count back to 200.
                                    while (Alerts.Count >= MaxAlerts)
                                    {
                                        Alerts.RemoveAt(0);
                                    }

                                    Alerts.Add(e);

                                    // Raised on the UI thread once per alert, after the alert is
                                    // in Alerts.
                                    AlertPosted?.Invoke(e);
                                }
                            }

                            // Cleared once the queue is seen empty, so the next signal can post a
                            // new drain.
                            _isProcessingUI = false;
                        });
                    }
                }

                // Important to not lock this thread to limit UI thread impact.  Avoid thread starvation.
                Thread.Sleep(33);
            }
        }

        #endregion Private Helper Methods
    }
}
