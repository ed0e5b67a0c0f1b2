/*
 * Adapts System.Timers.Timer to ITimer: Start hooks Elapsed to the callback and starts the wrapped
 * timer, and Stop stops and disposes it, after which both methods throw.
 */
using System;
using System.Timers;

namespace FENVAVEL.Concurrency.Timer
{
    [IgnoreCodeCoverage]
    public class SystemTimersTimer : ITimer
    {
        private readonly bool _repeat;
        private readonly Action<TimerTriggeredArgs> _callback;
        private System.Timers.Timer _wrappedTimer;

        public SystemTimersTimer(double seconds, bool repeat, Action<TimerTriggeredArgs> callback)
        {
            _repeat = repeat;
            _callback = callback;
            // The interval is in milliseconds; for example 0.5 seconds becomes 500.
            _wrappedTimer = new System.Timers.Timer(seconds*1000);
        }

        public void Start()
        {
            if (_wrappedTimer == null)
                throw new InvalidOperationException("You can only start and stop a timer once");

            var startingTime = DateTime.Now;
            // With repeat false the wrapped timer fires only once.
            _wrappedTimer.AutoReset = _repeat;
            // ElapsedTime is measured from the moment Start ran, not from construction.
            _wrappedTimer.Elapsed += (s, e) => _callback(new TimerTriggeredArgs(this, e.SignalTime, e.SignalTime - startingTime));
            _wrappedTimer.Start();
        }

        public void Stop()
        {
            if (_wrappedTimer == null)
                throw new InvalidOperationException("You can only start and stop a timer once");

            _wrappedTimer.Stop();
            _wrappedTimer.Dispose();
            _wrappedTimer = null;
        }
    }
}
