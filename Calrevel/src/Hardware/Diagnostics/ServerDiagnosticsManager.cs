/*
 * Keeps module diagnostics current by waking a background thread that refreshes one module per
 * request. Startup stops any earlier run and creates the diagnostics object, but only for a
 * supported hardware type on a non-virtual server with HAL frames. It then starts the worker,
 * refreshes every module and resets the error counters. UpdateNextModuleAsync signals the worker,
 * which updates the module at its frame/port cursor and then advances the cursor. StatusChanged is
 * raised after each full pass over the frames. lockObject serializes module updates, counter
 * resets, startup and shutdown.
 */
#region Using directives

using System;
using System.Threading;
using System.Collections.Generic;
using System.Collections.Concurrent;

using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Logging;
using Calrevel.Hardware;
using Calrevel.Hardware.Diagnostics.Echo;
using Calrevel.SystemManager;

#endregion

namespace Calrevel.Hardware.Diagnostics
{
    [Serializable()]
    public class ServerDiagnosticsManager
    {
        #region Private fields

        /// <summary>
        /// The worker checks this on every pass. Shutdown clears it to end the loop and to stop the
        /// worker retrying the lock.
        /// </summary>
        private bool running;

        object lockObject = new object();

        /// <summary>
        /// This is a key into Frames. Together with nextPortToPoll it marks the next module the
        /// worker updates, and only the worker moves it.
        /// </summary>
        int nextFrameToPoll = 0;
        int nextPortToPoll = 0;
        DateTime lastUpdate;

        IHALDiagnostics _halDiagnostics;

        SystemMgr sys;

        /// <summary>
        /// Each Set releases at most one WaitOne because the event is auto-reset. Several Sets made
        /// before the worker waits therefore produce a single update.
        /// </summary>
        AutoResetEvent resetEvent;
        Thread monitorThread;

        #endregion

        #region Event management

        public event Action StatusChanged;

        /// <summary>
        /// Any hardware type other than Echo_EVLEDEX yields null, which makes Startup return false.
        /// </summary>
        IHALDiagnostics CreateHALDiagnostics(HardwareType halType)
        {
            if (halType == HardwareType.Echo_EVLEDEX)
                return new EchoDiagnostics(sys);

            return null;
        }

        protected void OnStatusChanged()
        {
            // The time is stamped before handlers run, so they read the new LastUpdate.
            lastUpdate = DateTime.Now;
            StatusChanged?.Invoke();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the LastUpdate attribute of the ServerDiagnosticsManager object
        /// </summary>
        public DateTime LastUpdate
        {
            get { return lastUpdate; }
        }

        /// <summary>
        /// Gets the SortedList of frame id to frame diagnostics of the ServerDiagnosticsManager object
        /// </summary>
        public SortedList<int, FrameDiagnostics> Frames => _halDiagnostics?.Frames;
        #endregion

        #region Public methods

        /// <summary>
        /// Starts the manager. 
        /// </summary>
        public bool Startup(SystemMgr sys)
        {
            lock (lockObject)
            {
                // This tears down any earlier run so a second Startup does not leave two workers.
                // The lock is reentrant, so Shutdown's own lock on the same object does not block
                // here.
                Shutdown();
                running = true;
                this.sys = sys;

                try
                {
                    if (sys?.HAL?.Frames == null || sys.IsVirtualServer)
                        return false;

                    _halDiagnostics = CreateHALDiagnostics(sys.HardwareType);
                    if (_halDiagnostics == null)
                        return false;

                    _halDiagnostics.Startup();

                    // The event must exist before the thread starts because the worker waits on it
                    // straight away.
                    resetEvent = new AutoResetEvent(false);

                    monitorThread = new Thread(moduleUpdateWorker);
                    monitorThread.IsBackground = true;
                    monitorThread.Name = "Diagnostic Status Monitor";
                    monitorThread.Priority = ThreadPriority.Normal;
                    monitorThread.Start();

                    // These run while holding lockObject, so a worker that is signalled meanwhile
                    // waits until this initial refresh and reset finish.
                    UpdateAllModules();
                    ResetErrorCounters();

                    return true;
                }
                catch (Exception ex)
                {
                    // The exception is logged and control falls through to return false, with
                    // running left set.
                    TraceQueue.Error(this, ex, "Diagnostics Startup Error: " + ex.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Stops the manager.
        /// </summary>
        public void Shutdown()
        {
            lock (lockObject)
            {
                running = false;
                if (resetEvent != null && monitorThread != null)
                {
                    // This wakes the worker from WaitOne so it sees running cleared and leaves its
                    // loop. The join allows 10 seconds before aborting the thread.
                    resetEvent.Set();
                    if (!monitorThread.Join(10000))
                        monitorThread.Abort();
                }

                monitorThread = null;
                resetEvent = null;
                
                if (_halDiagnostics != null)
                {
                    _halDiagnostics.Shutdown();
                    _halDiagnostics = null;
                }

                sys = null;
            }
        }

        /// <summary>
        /// Resets all test counters, and clears the status of all component diagnostics.
        /// </summary>
        public bool ResetErrorCounters()
        {
            // Returns false before a successful Startup or after Shutdown.
            if (_halDiagnostics == null || sys == null)
                return false;

            var success = true;

            lock (lockObject)
            {
                // Every frame is reset even after one fails, and any single failure makes the
                // result false.
                foreach (FrameDiagnostics frameDataReport in _halDiagnostics.Frames.Values)
                {
                    if (!frameDataReport.ResetErrorCounters(sys))
                        success = false;
                }
            }
            
            // This is raised outside the lock, so handlers run without holding lockObject.
            OnStatusChanged();

            return success;
        }

        /// <summary>
        /// Loads the current firmware version for each discovered component, and updates the corresponding display property.
        /// </summary>
        public bool UpdateAllModules()
        {
            if (_halDiagnostics == null || sys == null)
                return false;

            var success = true;

            lock (lockObject)
            {
                success = _halDiagnostics.UpdateAllModules();
            }
            
            OnStatusChanged();

            return success;
        }

        /// <summary>
        /// Returns at once and does the work on the worker thread. Before Startup it does nothing.
        /// </summary>
        public void UpdateNextModuleAsync()
        {
            if (resetEvent != null)
                resetEvent.Set();
        }

        #endregion

        #region Private methods

        void moduleUpdateWorker()
        {
            while (running)
            {
                resetEvent.WaitOne();
                // A stopped manager, missing state or empty frame list skips the pass without
                // moving the cursor.
                if (!running || sys == null || _halDiagnostics == null || _halDiagnostics.Frames.Count == 0)
                    continue;

                // While firmware work is in progress the request is dropped and the same module is
                // polled next time.
                if (sys.HAL != null && sys.HAL.FirmwareOperationInProgress)
                    continue;

                FrameDiagnostics frameDiagnostics = null;

                try
                {
                    frameDiagnostics = _halDiagnostics.Frames[nextFrameToPoll];

                    if (frameDiagnostics == null)
                    {
                        var s = $"Current frame index ({nextFrameToPoll}) is not available.  Diagnostic processing skipped...";
                        TraceQueue.Warn(this, s);
                    }

                    bool success = false;
                    bool lockTaken = false;

                    // Stops waiting for the lock once running is cleared, because Shutdown holds
                    // the lock while it joins this thread.
                    while (running && !lockTaken)
                        Monitor.TryEnter(lockObject, 100, ref lockTaken);
                    // This is reached only when running was cleared during the wait. The finally
                    // below still advances the cursor, and the loop then exits.
                    if (!lockTaken)
                        continue;

                    try
                    {
                        success = frameDiagnostics.UpdateSingleModule(sys, nextPortToPoll);
                    }
                    finally
                    {
                        Monitor.Exit(lockObject);
                    }

                    if (!success)
                    {
                        var message = $"Failed to update diagnostic information for module on frame {nextFrameToPoll}, port {nextPortToPoll}.";
                        TraceQueue.Warn(this, message);
                    }
                }
                catch (Exception ex)
                {
                    TraceQueue.Error(this, ex, "Exception processing single module update: " + ex.Message);
                }
                finally
                {
                    // The cursor advances after success, failure or exception. With 2 frames of 3
                    // modules it visits (0,0), (0,1), (0,2), (1,0), (1,1) and (1,2), then returns
                    // to (0,0) and raises StatusChanged once. A null frame sends the cursor
                    // straight back to (0,0).
                    nextPortToPoll++;
                    if (frameDiagnostics == null || nextPortToPoll >= frameDiagnostics.ModuleCount)
                    {
                        nextPortToPoll = 0;
                        nextFrameToPoll++;
                        if (frameDiagnostics == null || nextFrameToPoll >= _halDiagnostics.Frames.Count)
                        {
                            nextFrameToPoll = 0;
                            OnStatusChanged();
                        }
                    }
                }
            }
        }

        #endregion
    }
}
