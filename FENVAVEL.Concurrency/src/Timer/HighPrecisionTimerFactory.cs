/*
 * Creates a ThreadSleepOneHighPrecisionTimer, whose constructor already starts timing, so no
 * separate Start call is made.
 */
using System;

namespace FENVAVEL.Concurrency.Timer
{
    public class HighPrecisionTimerFactory : ITimerFactory
    {
        public ITimer StartNewTimer(double seconds, bool repeat, Action<TimerTriggeredArgs> callback)
        {
            return new ThreadSleepOneHighPrecisionTimer(seconds, repeat, callback);
        }
    }
}
