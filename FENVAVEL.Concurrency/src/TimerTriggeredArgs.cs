/*
 * Passed to timer callbacks: the firing timer, so a callback can stop it, the time it fired, and
 * the time elapsed since the timer began timing.
 */
using System;

namespace FENVAVEL.Concurrency
{
    public class TimerTriggeredArgs
    {
        public ITimer Timer { get; private set; }
        public DateTime TimeTriggered { get; private set; }
        public TimeSpan ElapsedTime { get; private set; }

        public TimerTriggeredArgs(ITimer timer, DateTime timeTriggered, TimeSpan elapsedTime)
        {
            Timer = timer;
            TimeTriggered = timeTriggered;
            ElapsedTime = elapsedTime;
        }
    }
}
