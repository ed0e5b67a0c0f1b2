/*
 * Times callbacks by polling a Stopwatch about every millisecond on a background thread of highest
 * priority, which the constructor starts at once. Stop and the callback share _runningLock, so
 * Stop waits for a callback in progress and no callback begins after Stop returns. After each
 * firing the due time moves ahead by whole periods.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace FENVAVEL.Concurrency.Timer
{
    public class ThreadSleepOneHighPrecisionTimer : ITimer, IDisposable
    {
        private readonly long _ticksBetweenCallbacks;
        private readonly bool _repeat;
        private readonly Action<TimerTriggeredArgs> _callback;
        private readonly System.Diagnostics.Stopwatch _stopwatch;
        private readonly DateTime _startTime;
        private readonly object _runningLock;
        private long _nextCallbackTimeTicks;
        private bool _isRunning;

        public ThreadSleepOneHighPrecisionTimer(double seconds, bool repeat, Action<TimerTriggeredArgs> callback )
        {
            // Period in TimeSpan ticks of 100 ns; 0.25 seconds becomes 2,500,000, which is also
            // the first due time.
            _ticksBetweenCallbacks = (long) Math.Round(TimeSpan.TicksPerSecond*seconds);
            _repeat = repeat;
            _callback = callback;
            var timingThread = new System.Threading.Thread(TimingLoop) { IsBackground = true, Priority = ThreadPriority.Highest};
            _stopwatch = new System.Diagnostics.Stopwatch();
            _nextCallbackTimeTicks = _ticksBetweenCallbacks;
            _startTime = DateTime.Now;
            _runningLock = new object();
            _isRunning = true;

            _stopwatch.Start();
            timingThread.Start();
        }

        public void Stop()
        {
            lock (_runningLock)
            {
                _isRunning = false;
            }
        }

        private void TimingLoop()
        {
            while (_isRunning)
            {
                System.Threading.Thread.Sleep(1);
                var ticks = _stopwatch.Elapsed.Ticks;
                if (ticks >= _nextCallbackTimeTicks)
                {
                    lock (_runningLock)
                    {
                        if (_isRunning)
                            _callback(new TimerTriggeredArgs(this, _startTime.AddTicks(ticks), TimeSpan.FromTicks(ticks)));
                    }

                    // Skips missed periods rather than replaying them: with a period of 2,500,000,
                    // a check at 5,600,000 fires once and moves the next due time to 7,500,000.
                    while (_nextCallbackTimeTicks < ticks)
                        _nextCallbackTimeTicks += _ticksBetweenCallbacks;

                    // A one-shot timer stops itself after its first callback.
                    if(!_repeat)
                        Stop();
                }
            }

            _stopwatch.Stop();
        }

        public void Dispose()
        {
            // Clears the flag without taking the lock, so unlike Stop it does not wait for a
            // callback in progress.
            _isRunning = false;
        }
    }
}
