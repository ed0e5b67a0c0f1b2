/*
 * Forwards each IManualResetEvent call to a wrapped System.Threading.ManualResetEvent, so code
 * written against the interface can be given a non-blocking event instead.
 */
using System.Threading;

namespace FENVAVEL.Concurrency.ManualResetEvent
{
    public class SystemThreadingManualResetEvent : IManualResetEvent
    {
        private readonly System.Threading.ManualResetEvent _wrappedManualResetEvent;

        public SystemThreadingManualResetEvent(System.Threading.ManualResetEvent wrappedManualResetEvent)
        {
            _wrappedManualResetEvent = wrappedManualResetEvent;
        }

        public bool Reset()
        {
            return _wrappedManualResetEvent.Reset();
        }

        public bool Set()
        {
            return _wrappedManualResetEvent.Set();
        }

        public bool WaitOne()
        {
            return _wrappedManualResetEvent.WaitOne();
        }

        /// <summary>
        /// Returns false if the event is not set within timeoutMs; -1 waits without limit.
        /// </summary>
        public bool WaitOne(int timeoutMs)
        {
            return _wrappedManualResetEvent.WaitOne(timeoutMs);
        }
    }
}
