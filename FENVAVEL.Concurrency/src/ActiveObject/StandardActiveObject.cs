/*
 * Runs enqueued actions one at a time on a dedicated worker thread, choosing among low, medium and
 * high priority queues with an IPriorityStrategy. The queue dictionary is also the lock and
 * monitor: Enqueue adds under it and pulses, and Run waits on it, takes the next command and runs
 * that command outside the lock. Start must be called once before Enqueue or Stop, since both
 * throw otherwise. Stopping works by placing a null marker at the end of every queue; the worker
 * exits when it dequeues one, and Stop can then Join the thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FENVAVEL.Logging;

namespace FENVAVEL.Concurrency.ActiveObject
{
    public class StandardActiveObject : IControlledActiveObject
    {
        private static readonly TraceQueue Log = new TraceQueue(typeof(StandardActiveObject));
        /// <summary>
        /// Keyed by every WorkPriority value; a null entry is the exit marker. Guards all queue
        /// access and serves as the monitor for waking the worker.
        /// </summary>
        private readonly Dictionary<WorkPriority, Queue<ActiveObjectCommand>> _activeObjectCommands;
        private System.Threading.Thread _workerThread;
        private readonly string _threadName;
        private readonly IPriorityStrategy _priorityStrategy;
        private readonly bool _isBackgroundThread;
        /// <summary>
        /// The worker thread is set once in Start and never cleared, so the object cannot be
        /// started a second time, even after stopping.
        /// </summary>
        private bool HasStarted { get { lock (_activeObjectCommands) return _workerThread != null; } }
        /// <summary>
        /// Enqueue logs the pending counts when their total, taken after adding, exceeds this; with
        /// the default of 1 a line is logged once two or more actions are waiting.
        /// </summary>
        public int PendingActionLoggingThreshold { get; set; }

        /// <summary>
        /// Pairs an action with whether an exception from it is logged and swallowed, or logged and
        /// rethrown on the worker.
        /// </summary>
        private class ActiveObjectCommand
        {
            public ActiveObjectCommand(Action work, bool catchUnhandledException)
            {
                Work = work;
                CatchUnhandledException = catchUnhandledException;
            }

            public Action Work { get; }
            public bool CatchUnhandledException { get; }
        }

        public StandardActiveObject(string threadName, IPriorityStrategy priorityStrategy, bool isBackgroundThread = false)
        {
            _threadName = threadName;
            _priorityStrategy = priorityStrategy;
            _isBackgroundThread = isBackgroundThread;
            PendingActionLoggingThreshold = 1;
            _activeObjectCommands = new Dictionary<WorkPriority, Queue<ActiveObjectCommand>>();
            foreach (var priority in Enum.GetValues(typeof (WorkPriority)).Cast<WorkPriority>())
            {
                _activeObjectCommands.Add(priority, new Queue<ActiveObjectCommand>());
            }
        }

        public void Start()
        {
            lock (_activeObjectCommands)
            {
                // HasStarted takes the same lock again, which Monitor allows on the thread that
                // already owns it.
                if (HasStarted)
                {
                    Log.Error("Start called twice, throwing exception");
                    throw new InvalidOperationException("Start has already been called: " + _threadName + ". " + Environment.StackTrace);
                }

                Log.Debug("Starting Active Object: " + _threadName);

                _workerThread = new System.Threading.Thread(Run)
                {
                    Name = _threadName,
                    IsBackground = _isBackgroundThread
                };

                _workerThread.Start();
            }
        }

        public void Stop(bool blockUntilStopped = false, Action lastActionBeforeStopping = null)
        {
            lock (_activeObjectCommands)
            {
                EnsureHasStarted();

                Log.Debug("Stopping Active Object: " + _threadName);

                // Enqueue re-enters the lock held here, so the last action and the exit markers go
                // in with no other caller's work between them.
                if (lastActionBeforeStopping != null)
                    Enqueue(lastActionBeforeStopping);

                Enqueue(null);
            }

            if (blockUntilStopped)
            {
                //This should only be used by the Release method which should only be called
                //when finishing up with using an ActiveObject. Therefore it should be easy
                //enough to call Release outside the the threads do work (method you pass to Start) so we can throw this exception
                if (IsRunningOnWorkerThread())
                {
                    throw new InvalidOperationException("Attempted to stop and block ActiveObject " + _threadName
                        + " from within the enqueued work. This would have resulted in a deadlock.");
                }

                Log.Debug("Waiting for exit lock: " + _threadName);
                //join so we know the thread has exited
                _workerThread.Join();

                Log.Debug("Exiting: " + _threadName);
            }
        }

        /// <summary>
        /// Clears pending work under the lock and then calls Stop once the lock is released, so a
        /// blocking Stop does not wait on the worker while holding the lock the worker needs to
        /// reach the exit marker. Stop enqueues only the exit marker, so nothing queued before
        /// this call runs.
        /// </summary>
        public void StopImmediately(bool blockUntilStopped)
        {
            lock (_activeObjectCommands)
            {
                Log.Debug("Stopping Active Object " + _threadName + " immediately. Clearing work queue first.");
                var workPriorities = _activeObjectCommands.Keys;
                foreach (var priority in workPriorities)
                    _activeObjectCommands[priority].Clear();
            }

            Stop(blockUntilStopped);
        }

        private bool IsRunningOnWorkerThread()
        {
            return System.Threading.Thread.CurrentThread.Equals(_workerThread);
        }

        public void Enqueue(Action message, bool catchUnhandledExceptions = true, WorkPriority workPriority = WorkPriority.Medium)
        {
            int lowCount;
            int mediumCount;
            int highCount;
            lock (_activeObjectCommands)
            {
                EnsureHasStarted();
                if (message != null)
                    _activeObjectCommands[workPriority].Enqueue(new ActiveObjectCommand(message, catchUnhandledExceptions));
                else
                {
                    // One marker per queue, placed after any work already there, so whichever
                    // queue the strategy picks, the worker finally dequeues null. GetQueueCount
                    // stops at a marker, so work added after it is never offered to the strategy.
                    var workPriorities = _activeObjectCommands.Keys;
                    foreach (var priority in workPriorities)
                        _activeObjectCommands[priority].Enqueue(null);
                }
                // Wakes the worker if it is blocked in Monitor.Wait in Run; Pulse must be called
                // while holding the lock.
                Monitor.Pulse(_activeObjectCommands);
                GetQueueCount(out lowCount, out mediumCount, out highCount);
            }

            // The counts were captured under the lock, so the log line written after releasing it
            // reflects the state right after this call.
            var totalCount = lowCount + mediumCount + highCount;

            if (totalCount > PendingActionLoggingThreshold)
                Log.Debug($"{_threadName} has {totalCount} total pending actions. {highCount} High, {mediumCount} Medium, {lowCount} Low");
        }

        public void Abort()
        {
            Log.Debug("Aborting ActiveObject " + _threadName + ".");
            // Raises ThreadAbortException in the worker, which Run's outer handler catches, logs
            // and resets.
            _workerThread.Abort();
        }

        /// <summary>
        /// Guards Enqueue and Stop so use before Start fails with InvalidOperationException instead
        /// of queuing work no thread would run.
        /// </summary>
        private void EnsureHasStarted()
        {
            if (HasStarted)
                return;

            Log.Error("This active object is being used but hasn't been started yet. Throwing exception");
            throw new InvalidOperationException("'" + _threadName + "' has not been started!");
        }

        private void Run()
        {
            try
            {
                Log.Debug("Active Object Thread Started: " + _threadName);
                while (true)
                {
                    ActiveObjectCommand command;
                    lock (_activeObjectCommands)
                    {
                        // The sum includes null markers, so a pending stop also ends the wait.
                        while (_activeObjectCommands.Sum(l => l.Value.Count) == 0)
                        {
                            Monitor.Wait(_activeObjectCommands);
                        }
                        int lowCount, mediumCount, highCount;
                        // Counts stop at the first null marker: a Medium queue holding [a, b,
                        // null, c] counts as 2, and c, queued after Stop, is not counted.
                        GetQueueCount(out lowCount, out mediumCount, out highCount);

                        var workPriority = _priorityStrategy.GetQueueToWorkNext(lowCount, mediumCount, highCount);
                        command = _activeObjectCommands[workPriority].Dequeue();
                    }

                    // Reached once a marker is at the front of the chosen queue; leaving the loop
                    // ends Run and lets a blocking Stop's Join return.
                    if (command == null) // Then we've been told to exit
                        break;

                    try
                    {
                        command.Work();
                    }
                    catch (ThreadAbortException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        Log.Warn(ex, $"Error trying to process Active Object message on '{_threadName}' (throwing = {!command.CatchUnhandledException}).");
                        // With CatchUnhandledException false the exception leaves Run and ends the
                        // worker thread; the finally still logs the exit.
                        if(!command.CatchUnhandledException)
                            throw;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                Log.Warn("Exiting " + _threadName + " due to thread aborted.");
                System.Threading.Thread.ResetAbort(); //This ensures that any later Join() operations on the aborted thread won't throw again.
            }
            finally
            {
                Log.Debug("Active Object Thread Exiting: " + _threadName);
            }
        }

        private void GetQueueCount(out int lowCount, out int mediumCount, out int highCount)
        {
            Func<WorkPriority, int> getCount = priority =>
                _activeObjectCommands[priority].TakeWhile(command => command != null).Count();

            lowCount = getCount(WorkPriority.Low);
            mediumCount = getCount(WorkPriority.Medium);
            highCount = getCount(WorkPriority.High);
        }
    }
}
