/*
 * Keeps one SystemStatus for this node behind _lock, hands out copies, and updates it when a
 * different status arrives. A change raises SystemStatusReceived and broadcasts through every
 * network server on the action queue's thread, so callers of ApplySystemStatus never wait on
 * handlers or sockets. Startup starts the queue and the send timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

using FENVAVEL.Concurrency;
using FENVAVEL.Logging;

using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.DataModels;

using FENVAVEL.Echo.Compositor.Network;

namespace FENVAVEL.Echo.Compositor
{
    /// <summary>
    /// Holds this node's SystemStatus. Each applied status is passed to SystemStatusReceived and
    /// broadcast on the queue's thread, outside the lock.
    /// </summary>
    public class SystemStatusManager
    {
        public event Action<SystemStatus>? SystemStatusReceived;

        private readonly object _lock = new object();

        /// <summary>
        /// Mutated only with CopyFrom under _lock and never replaced, so its state is only read or
        /// written while the lock is held.
        /// </summary>
        private readonly SystemStatus _systemStatus;

        /// <summary>
        /// Scratch space reused by every send, so it is only written under _lock.
        /// </summary>
        private readonly byte[] _serializedStatusBuffer = new byte[Constants.DefaultDataBufferSize];

        private readonly AsyncActionQueue _actionQueue = new AsyncActionQueue("SystemStatusManager");

        private readonly IEnumerable<INetworkServer> _networkServers;

        private readonly Stopwatch _timeSinceLastSend = new Stopwatch();

        private long _systemStatusRx;

        public SystemStatusManager(SystemSettings systemSettings, IEnumerable<INetworkServer> networkServers)
        {
            _networkServers = networkServers;

            _systemStatus = new SystemStatus(systemSettings.ModelId.Inputs, systemSettings.ModelId.Outputs, 2, 2,
                systemSettings.NodeId, Utils.GetBuildVersion());
        }

        /// <summary>
        /// Number of statuses applied since start.
        /// </summary>
        public long SystemStatusRx => Interlocked.Read(ref _systemStatusRx);

        /// <summary>
        /// Reads 0 until Startup starts the stopwatch, then milliseconds since the last completed
        /// send.
        /// </summary>
        public long TimeSinceLastSend => _timeSinceLastSend.ElapsedMilliseconds;

        public void Startup()
        {
            _actionQueue.Start();
            _timeSinceLastSend.Start();
        }

        public void Close()
        {
            _actionQueue.Stop();
        }

        public SystemStatus GetSystemStatus()
        {
            lock (_lock)
            {
                // A copy, so callers cannot change the held status.
                return new SystemStatus(_systemStatus);
            }
        }

        /// <summary>
        /// Applies a status read from the RPU. Returns false when the buffer does not hold a
        /// status, or holds the same status as the one already applied.
        /// </summary>
        public bool ApplySystemStatus(byte[] serializedSystemStatus, ulong systemDataTimestamp)
        {
            SystemStatus systemStatus;
            try
            {
                systemStatus = SystemStatus.Serializer.Parse(serializedSystemStatus);
            }
            catch (Exception ex)
            {
                Log.Warn(ex, $"{ex.GetType().Name} while parsing SystemStatus (SystemData Timestamp = {systemDataTimestamp}): {ex.Message}");
                return false;
            }

            return ApplySystemStatus(systemStatus);
        }

        /// <summary>
        /// Returns true when the status differs from the one held.
        /// </summary>
        public bool ApplySystemStatus(SystemStatus systemStatus)
        {
            lock (_lock)
            {
                // An identical status raises no event, sends nothing and leaves the counter
                // unchanged.
                if (_systemStatus.Equals(systemStatus))
                {
                    return false;
                }

                _systemStatus.CopyFrom(systemStatus);
                // The snapshot is taken inside the lock so the queued event gets this status even
                // if another apply follows before it runs.
                systemStatus = new SystemStatus(_systemStatus);
            }

            Interlocked.Increment(ref _systemStatusRx);

            _actionQueue.Add(() =>
            {
                SystemStatusReceived?.Invoke(systemStatus);
                // Sends the held status at the time the action runs, which may already be newer
                // than the snapshot given to the event.
                SendSystemStatus();
            });

            return true;
        }

        public void SendSystemStatus()
        {
            try
            {
                byte[] buffer;
                lock (_lock)
                {
                    // Serialization and the copy out both happen under the lock, so each server
                    // gets its own array of exactly length bytes.
                    int length = SystemStatus.Serializer.Write(_serializedStatusBuffer, _systemStatus);
                    buffer = new byte[length];
                    Buffer.BlockCopy(_serializedStatusBuffer, 0, buffer, 0, length);
                }

                foreach (var server in _networkServers)
                {
                    server.SendSystemStatus(buffer);
                }

                // Restarted only after all servers were called without an exception.
                _timeSinceLastSend.Restart();
            }
            catch (Exception ex)
            {
                // Errors are logged, not thrown, so a failure does not escape the queued action.
                Log.Error(ex, "SendSystemStatus Error: " + ex.Message);
            }
        }

        private static TraceQueue Log = new TraceQueue("SystemStatusManager");
    }
}
