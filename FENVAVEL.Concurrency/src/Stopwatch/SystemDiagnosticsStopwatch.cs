/*
 * Wraps System.Diagnostics.Stopwatch behind IStopwatch, forwarding each property and call so
 * timing code can be given another IStopwatch.
 */
using System;
using System.Diagnostics;

namespace FENVAVEL.Concurrency.Stopwatch
{
    [IgnoreCodeCoverage]
    public class SystemDiagnosticsStopwatch : IStopwatch
    {
        private readonly System.Diagnostics.Stopwatch _wrappedStopwatch;
        public TimeSpan Elapsed => _wrappedStopwatch.Elapsed;
        public long ElapsedMilliseconds => _wrappedStopwatch.ElapsedMilliseconds;
        public long ElapsedTicks => _wrappedStopwatch.ElapsedTicks;
        public bool IsRunning => _wrappedStopwatch.IsRunning;

        public SystemDiagnosticsStopwatch()
        {
            _wrappedStopwatch = new System.Diagnostics.Stopwatch();
        }

        public void Reset()
        {
            _wrappedStopwatch.Reset();
        }

        /// <summary>
        /// Reset clears the elapsed time and stops the watch, so Start then counts from zero.
        /// </summary>
        public void Restart()
        {
            Reset();
            Start();
        }

        public void Start()
        {
            _wrappedStopwatch.Start();
        }

        public void Stop()
        {
            _wrappedStopwatch.Stop();
        }
    }
}
