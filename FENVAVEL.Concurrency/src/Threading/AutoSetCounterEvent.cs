/*
 * A manual-reset wait handle that becomes set once Count waits have been made. Every WaitOne
 * overload counts the call; the call that reaches Count sets the event and returns true, which
 * releases all earlier waiters, and any later call does the same.
 */
using System;
using System.Threading;

namespace FENVAVEL.Concurrency.Threading
{
    public class AutoSetCounterEvent : EventWaitHandle
    {
        public int Count { get; }
        private int _waitCount;
        public int WaitCount => _waitCount;

        public AutoSetCounterEvent(int count) : base(false, EventResetMode.ManualReset)
        {
            Count = count;
        }

        public override bool WaitOne()
        {
            return Wait(-1, false);
        }

        public override bool WaitOne(int millisecondsTimeout)
        {
            return Wait(millisecondsTimeout, false);
        }

        public override bool WaitOne(int millisecondsTimeout, bool exitContext)
        {
            return Wait(millisecondsTimeout, exitContext);
        }

        public override bool WaitOne(TimeSpan timeout)
        {
            return Wait((int)timeout.TotalMilliseconds, false);
        }

        public override bool WaitOne(TimeSpan timeout, bool exitContext)
        {
            return Wait((int)timeout.TotalMilliseconds, exitContext);
        }

        private bool Wait(int millisecondsTimeout, bool exitContext)
        {
            // Example with Count 3: the first two calls block in base.WaitOne, the third raises
            // the count to 3, sets the event and returns, waking both. Calls that time out still
            // count.
            var newWaitCount = Interlocked.Increment(ref _waitCount);
            if (newWaitCount >= Count)
            {
                Set();
                return true;
            }
            return base.WaitOne(millisecondsTimeout, exitContext);
        }
    }
}
