/*
 * Runs added actions in order on one background thread, waking it through an AutoResetEvent each
 * time Add or Stop is called. Start creates a new processor thread and records it in _thread. A
 * processor keeps looping only while IsRunning holds and it is still the recorded thread, so after
 * a Stop followed by Start the older thread exits. Stop drops pending actions by swapping in an
 * empty queue. An exception from an action goes to that action's handler, or is logged, and
 * processing continues.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using FENVAVEL.Logging;

namespace FENVAVEL.Concurrency
{
    public class AsyncActionQueue : IDisposable
    {
        private TraceQueue Log;

        private System.Threading.Thread _thread;
        public bool IsRunning { get; private set; }

        private string _name = string.Empty;

        /// <summary>
        /// Auto-reset, so one Set can stand for several Adds; the inner loop in ProcessActions
        /// drains everything queued rather than one item per signal.
        /// </summary>
        private readonly AutoResetEvent _autoEvent = new AutoResetEvent(false);
        private ConcurrentQueue<ActionItem> _queue = new ConcurrentQueue<ActionItem>(); 

        public AsyncActionQueue(string ownerName = null)
        {
            if (!String.IsNullOrEmpty(ownerName))
                _name = ownerName + " AsyncActionQueue";
            else
                _name = "AsyncActionQueue";

            Log = new TraceQueue(_name);
        }

        public void Start()
        {
            if (IsRunning)
                return;

            _thread = new System.Threading.Thread(ProcessActions);
            _thread.Name = _name + " Processor";
            // A background thread, so a queue that is never stopped does not keep the process
            // alive.
            _thread.IsBackground = true;
            _thread.Priority = ThreadPriority.Normal;

            // Set before the thread starts so the processor's first loop check passes.
            IsRunning = true;
            _thread.Start();
        }

        public void Stop()
        {
            if (!IsRunning)
                return;

            IsRunning = false;

            if (_queue.IsEmpty == false)
                _queue = new ConcurrentQueue<ActionItem>(); // reset

            // Wakes the processor so it sees IsRunning false and leaves its loop.
            _autoEvent.Set();
        }

        public void Dispose()
        {
            Stop();
        }

        public void Add(Action action, Action<Exception> exceptionHandler = null)
        {
            // Actions added while stopped, and null actions, are dropped without notice.
            if (IsRunning == false || action == null)
                return;

            _queue.Enqueue(new ActionItem(action, exceptionHandler));
            _autoEvent.Set();
        }

        private void ProcessActions()
        {
            var self = System.Threading.Thread.CurrentThread;
            while (IsRunning && _thread == self)
            {
                if (_autoEvent.WaitOne() && IsRunning && _thread == self)
                {
                    // Rechecking IsRunning and the thread identity before each item lets Stop end
                    // a drain after the current action.
                    while (_queue.IsEmpty == false && IsRunning && _thread == self && _queue.TryDequeue(out var item))
                    {
                        try
                        {
                            item.Action();
                        }
                        catch (Exception ex)
                        {
                            if (item.ExceptionHandler != null)
                                item.ExceptionHandler(ex);
                            else
                                Log.Error(ex, "Error while invoking action: " + ex.Message);
                        }
                    }
                }
            }

            // A replaced processor hands any wake it took on to the current one.
            if (_thread != self)
                _autoEvent.Set();
        }

        private class ActionItem
        {
            public Action Action;
            public Action<Exception> ExceptionHandler;

            public ActionItem(Action action, Action<Exception> exceptionHandler)
            {
                Action = action;
                ExceptionHandler = exceptionHandler;
            }
        }
    }
}
