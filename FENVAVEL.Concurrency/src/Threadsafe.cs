/*
 * Runs work under one re-entrant lock and defers side-effect actions until the lock is fully
 * released. Each Run overload funnels into Run<T>(Func<Action<Action>, T>), which takes the
 * monitor, counts nesting depth and passes the work a callback that adds a pending action. When
 * the outermost Run on the thread leaves, Cleanup copies and clears the pending list, exits the
 * monitor and only then invokes the copied actions in the order they were added, so they never run
 * while the lock is held.
 */
using FENVAVEL.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace FENVAVEL.Concurrency
{
    public class Threadsafe
    {
        private static readonly TraceQueue Log = new TraceQueue(typeof(Threadsafe));
        private readonly object _locker;
        private readonly List<Action> _pendingEvents;
        /// <summary>
        /// Nesting depth of Run on the thread holding the lock; only changed while the lock is
        /// held.
        /// </summary>
        private int _lockCount;

        public Threadsafe()
        {
            _locker = new object();
            _pendingEvents = new List<Action>();
            _lockCount = 0;
        }

        public void Run(Action work)
        {
            Run(_ =>
            {
                work();
            });
        }

        public void Run(Action<Action<Action>> work)
        {
            Run(addPendingEvent =>
            {
                work(addPendingEvent);
                return (object)null;
            });
        }

        public T Run<T>(Func<T> work)
        {
            return Run(_ => work());
        }

        public T Run<T>(Func<Action<Action>, T> work)
        {
            bool lockTaken = false;
            try
            {
                Log.Trace("Taking lock");
                Monitor.Enter(_locker);
                lockTaken = true;
                _lockCount++;

                Log.Trace($"Lock taken, count: {_lockCount}");
                // The finally runs before the caller receives the result, so pending actions are
                // invoked first, and they are invoked even when work throws.
                return work(AddPendingEvent);
            }
            finally
            {
                // lockTaken stays false only if Monitor.Enter threw, in which case there is
                // nothing to release.
                if (lockTaken)
                    Cleanup();
                else
                    Log.Warn("Lock not taken, not cleaning up");
            }
        }

        private void AddPendingEvent(Action item)
        {
            _pendingEvents.Add(item);
        }

        private void Cleanup()
        {
            _lockCount--;
            // Example: an outer Run adds A and a nested Run adds B; the nested exit leaves the
            // count at 1 and keeps both, and the outer exit reaches 0 and runs A then B.
            var shouldInvokeEvents = _lockCount == 0;
            List<Action> pendingEventsCachedBeforeUnlock = null;
            if (shouldInvokeEvents)
            {
                // We cache the list so another thread can still add more pending events after we exit the lock
                pendingEventsCachedBeforeUnlock = _pendingEvents.ToList();
                _pendingEvents.Clear();
            }

            Log.Trace($"Releasing lock, current lock count: {_lockCount}");
            // Do not put any locking code between exiting the lock and invoking the events
            Monitor.Exit(_locker);

            if (shouldInvokeEvents)
                InvokeAllPendingActions(pendingEventsCachedBeforeUnlock);
        }

        private static void InvokeAllPendingActions(List<Action> pendingEvents)
        {
            try
            {
                // If one action throws, the exception is logged and rethrown and the actions after
                // it do not run; they were already cleared from the pending list.
                foreach (var action in pendingEvents)
                    action();
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Error Raising Event");
                throw;
            }
        }
    }
}
