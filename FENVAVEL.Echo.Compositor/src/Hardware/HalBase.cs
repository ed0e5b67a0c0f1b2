/*
 * Forwards system data and status between the two managers and drives periodic work from timers.
 * Startup subscribes to both managers' events, starts the HID manager and replays the current
 * system data once. It then starts a high-precision software vertical-interval timer, a broadcast
 * timer at the data publish rate, and, when enabled, an IGMP group logging timer. Each vertical
 * interval runs ProcessVerticalIntervalTasks, which re-stamps and applies the system status once
 * per statistics interval. Every callback returns early unless _isRunning is set; Startup sets it
 * and Close clears it first.
 */
using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Compositor.Hid;
using FENVAVEL.Echo.Compositor.Timing;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FlatSharp;
using System.Diagnostics;

namespace FENVAVEL.Echo.Compositor.Hardware
{
    public class HalBase
    {
        /// <summary>
        /// Zero or less turns off timing of vertical interval tasks; when positive, a pass taking
        /// at least this many milliseconds is logged.
        /// </summary>
        private int _logVerticalIntervalProcessingTimeMS;
        private Stopwatch _vipStopwatch = new Stopwatch();

        private System.Threading.Timer _broadcastTimer;
        private System.Threading.Timer _interfaceIGMPGroupsTimer;

        private IPeriodicEventTimer _verticalIntervalTimer;

        protected SystemSettings _systemSettings;
        protected SystemDataManager _systemDataManager;
        protected SystemStatusManager _systemStatusManager;
        protected HidManager _hidManager;

        /// <summary>
        /// Starts at 1000 ms until system data arrives; a StatisticsRefreshIntervalSeconds of 2
        /// then makes it 2000.
        /// </summary>
        private int _statisticsRefreshMs = 1000;

        /// <summary>
        /// The base layer reports zero; a derived hardware layer can override this with a real
        /// count.
        /// </summary>
        internal virtual ulong VerticalInterrupts { get { return 0; } }

        internal HidManager HidManager { get { return _hidManager; } }

        // Time since the last statistics update
        private Stopwatch _timeSinceLastSend = new();

        protected bool _isRunning;


        public HalBase(SystemSettings systemSettings, SystemDataManager systemDataManager, SystemStatusManager systemStatusManager)
        {
            _systemSettings = systemSettings;
            _systemDataManager = systemDataManager;
            _systemStatusManager = systemStatusManager;
        }


        public virtual void Startup()
        {
            _isRunning = true;

            _systemDataManager.SystemDataReceived += SystemDataReceived;
            _systemStatusManager.SystemStatusReceived += SystemStatusReceived;

            _logVerticalIntervalProcessingTimeMS = _systemSettings.LogVerticalIntervalProcessingTimeMs;

            _hidManager?.Start();
            // Calls the handler directly with the System source so the refresh interval and, off
            // embedded platforms, the status edges are set before the vertical interval timer
            // starts reading them.
            SystemDataReceived(_systemDataManager.GetSystemData(), SystemDataManager.SystemDataSource.System);

            StartVerticalIntervalHandling();

            // The due time and the period are both the publish rate; BroadcastTick sends only once
            // a manager's TimeSinceLastSend reaches that rate.
            _broadcastTimer = new System.Threading.Timer(BroadcastTick, null, _systemSettings.DataPublishRateMs, _systemSettings.DataPublishRateMs);

            if (_systemSettings.LogInterfaceIGMPGroups)
            {
                _interfaceIGMPGroupsTimer = new System.Threading.Timer(LogInterfaceIGMPGroups, null, _systemSettings.LogInterfaceIGMPGroupsPeriodMs, _systemSettings.LogInterfaceIGMPGroupsPeriodMs);
            }

            Log.Debug("Completed Startup.");
        }

        private void BroadcastTick(object state)
        {
            if (!_isRunning) return;

            if (_systemDataManager.TimeSinceLastSend >= _systemSettings.DataPublishRateMs)
            {
                _systemDataManager.SendSystemData();
            }
            if (_systemStatusManager.TimeSinceLastSend >= _systemSettings.DataPublishRateMs)
            {
                _systemStatusManager.SendSystemStatus();
            }
        }

        private void LogInterfaceIGMPGroups(object state)
        {
            if (!_isRunning) return;

            // The JSON output is logged only when the command exits with 0, wrapped as the value
            // of an interface_igmp_groups field.
            if (Utils.ExecuteAndReadOutput("ip", "-family inet -json maddress", out var result) == 0)
            {
                Log.Info(@"{ ""interface_igmp_groups"": " + result + "}");
            }
        }

        private static TraceQueue Log = new("HalBase");


        private void SystemDataReceived(SystemData systemData, SystemDataManager.SystemDataSource source)
        {
            if (!_isRunning) return;

            if (source == SystemDataManager.SystemDataSource.Rpu) return; // We are the RPU

            _statisticsRefreshMs = systemData.StatisticsRefreshIntervalSeconds * 1000;

            if (!Constants.IsEmbeddedPlatform)
            {
                UpdateSystemStatusFromSystemData(systemData);
            }
        }

        /// <summary>
        /// Copies each data edge into the status edge with the same ChId, then stamps and applies
        /// the whole status.
        /// </summary>
        private void UpdateSystemStatusFromSystemData(SystemData systemData)
        {
            var systemStatus = _systemStatusManager.GetSystemStatus();

            foreach (var edgeIn in systemData.EdgeInputs)
            {
                edgeIn.CopyTo(systemStatus.EdgeInputs.FirstOrDefault(i => i.ChId == edgeIn.ChId));
            }
            foreach (var edgeOut in systemData.EdgeOutputs)
            {
                edgeOut.CopyTo(systemStatus.EdgeOutputs.FirstOrDefault(o => o.ChId == edgeOut.ChId));
            }
            // TickCount64 is milliseconds since system start, cast to ulong.
            systemStatus.Timestamp = (ulong)Environment.TickCount64;
            _systemStatusManager.ApplySystemStatus(systemStatus);
        }

        private void SystemStatusReceived(SystemStatus systemStatus)
        {
            if (!_isRunning) return;

            _systemDataManager.UpdateSystemData(systemStatus);
            // No send! We don't want to send this back to the SM
        }

        public virtual void Close()
        {
            // Cleared before anything else so a timer or event callback already in flight returns
            // early.
            _isRunning = false;

            _systemDataManager.SystemDataReceived -= SystemDataReceived;
            _verticalIntervalTimer?.stopPeriodicTimingEvents();
            _hidManager?.Close();

            _broadcastTimer?.Dispose();
            _interfaceIGMPGroupsTimer?.Dispose();
        }

        protected virtual void StartVerticalIntervalHandling()
        {
            _timeSinceLastSend.Start();

            _verticalIntervalTimer = new FENVAVEL.Echo.Compositor.Timing.SoftwarePeriodicEventTimer(60.0, OnSoftwareVerticalInterval);
            ((FENVAVEL.Echo.Compositor.Timing.SoftwarePeriodicEventTimer)_verticalIntervalTimer).HighPrecision = true;
            _verticalIntervalTimer.startPeriodicTimingEvents();
        }

        private void OnSoftwareVerticalInterval(uint seqNum)
        {
            OnVerticalInterrupt();
        }


        protected virtual void ProcessVerticalIntervalTasks()
        {
            // With the default 1000 ms, the first interval at or after one second since the last
            // restart applies a freshly stamped status. The stopwatch restarts before
            // ApplySystemStatus, so time spent applying counts toward the next interval.
            if (_timeSinceLastSend.ElapsedMilliseconds >= _statisticsRefreshMs)
            {
                var systemStatus = _systemStatusManager.GetSystemStatus();
                systemStatus.Timestamp = (ulong)Environment.TickCount64;
                _timeSinceLastSend.Restart();
                _systemStatusManager.ApplySystemStatus(systemStatus);
            }
        }

        protected void OnVerticalInterrupt()
        {
            if (!_isRunning) return;

            try
            {
                if (_logVerticalIntervalProcessingTimeMS > 0) _vipStopwatch.Restart();

                ProcessVerticalIntervalTasks();

                if (_logVerticalIntervalProcessingTimeMS > 0 && _vipStopwatch.ElapsedMilliseconds >= _logVerticalIntervalProcessingTimeMS)
                {
                    Log.Debug($"Vertical interval tasks processed in {_vipStopwatch.ElapsedMilliseconds} ms.");
                }
            }
            catch (Exception e)
            {
                Log.Warn(e, "Error while performing vertical interval tasks: " + e.Message);
            }
        }
    }
}
