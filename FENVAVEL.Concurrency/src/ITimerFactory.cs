/*
 * Starts a timer from seconds, a repeat flag and a callback, and returns a stoppable handle.
 */
using System;

namespace FENVAVEL.Concurrency
{
    public interface ITimerFactory
    {
        ITimer StartNewTimer(double seconds, bool repeat, Action<TimerTriggeredArgs> callback);
    }
}
