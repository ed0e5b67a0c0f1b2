using System;

namespace FENVAVEL.Concurrency
{
    /// <summary>
    /// Stopwatch contract that lets code be timed with a replaceable clock.
    /// </summary>
    public interface IStopwatch
    {
        /// <summary>
        /// Gets the total elapsed time measured by the current instance.
        /// </summary>
        /// <returns>A <see cref="TimeSpan"/> representing the total elapsed time measured by the current instance.</returns>
        TimeSpan Elapsed { get; }

        /// <summary>
        /// Gets the total elapsed time measured by the current instance, in milliseconds.
        /// </summary>
        /// <returns>A read-only long integer representing the total number of milliseconds measured by the current instance.</returns>
        long ElapsedMilliseconds { get; }

        /// <summary>
        /// Gets the total elapsed time measured by the current instance, in timer ticks.
        /// </summary>
        /// <returns>A read-only long integer representing the total number of timer ticks measured by the current instance.</returns>
        long ElapsedTicks { get; }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Diagnostics.Stopwatch"/> timer is running.
        /// </summary>
        /// <returns>true if the <see cref="T:System.Diagnostics.Stopwatch"/> instance is currently running and measuring elapsed time for an interval; otherwise, false.</returns>
        bool IsRunning { get; }

        /// <summary>
        /// Stops time interval measurement and resets the elapsed time to zero.
        /// </summary>
        void Reset();

        /// <summary>
        /// Stops time interval measurement, resets the elapsed time to zero, and starts measuring elapsed time.
        /// </summary>
        void Restart();

        /// <summary>
        /// Starts, or resumes, measuring elapsed time for an interval.
        /// </summary>
        void Start();

        /// <summary>
        /// Stops measuring elapsed time for an interval.
        /// </summary>
        void Stop();
    }
}
