/*
 * Creates a SystemTimersTimer and starts it before returning, so the callback may fire as soon as
 * the interval passes.
 */
using System;

namespace FENVAVEL.Concurrency.Timer
{
    [IgnoreCodeCoverage]
    public class SystemTimersTimerFactory : ITimerFactory
    {
        public ITimer StartNewTimer(double seconds, bool repeat, Action<TimerTriggeredArgs> callback)
        {
            var timer = new SystemTimersTimer(seconds, repeat, callback);
            timer.Start();
            return timer;
        }
    }
}
