namespace FENVAVEL.Concurrency.ManualResetEvent
{
    /// <summary>
    /// Used for testing so that the actually use of a ManualResetEvent doesn't get in the way of testing
    /// </summary>
    public class NonBlockingManualResetEvent : IManualResetEvent
    {
        /// <summary>
        /// Every member returns true at once and never blocks.
        /// </summary>
        public bool Reset()
        {
            return true;
        }

        public bool Set()
        {
            return true;
        }

        public bool WaitOne()
        {
            return true;
        }

        public bool WaitOne(int timeoutMs)
        {
            return true;
        }
    }
}
