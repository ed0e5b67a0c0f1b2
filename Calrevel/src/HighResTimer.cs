/*
 * Measures elapsed time between Start and Stop with a platform tick counter: the Windows
 * performance counter, or the monotonic clock read through clock_gettime on Linux and OSX. The
 * static constructor fixes the ticks-per-second Frequency once, Seconds divides the tick
 * difference by it, and the other unit properties scale Seconds. Start must come first, and
 * reading Seconds before Stop stops the timer at that moment.
 */
using System;
using System.Runtime.InteropServices;

namespace Calrevel
{
    public class HighResTimer
    {
        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceCounter", SetLastError = true)]
        static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceFrequency", SetLastError = true)]
        static extern bool QueryPerformanceFrequency(out long lpFrequency);

        [DllImport("libc.so.6", EntryPoint = "clock_gettime", SetLastError = true)]
        static extern int ClockGetTime(int clockId, out Timespec timeSpec);

        [StructLayout(LayoutKind.Sequential)]
        struct Timespec
        {
            public long tv_sec;
            public long tv_nsec;
        }

        /// <summary>
        /// A monotonic clock does not jump when the system wall-clock time is changed, so
        /// differences between readings stay valid.
        /// </summary>
        private const int CLOCK_MONOTONIC = 1;
        
        protected long _start;
        /// <summary>
        /// A value of 0 means the timer is still running; Seconds relies on this.
        /// </summary>
        protected long _stop;
        static readonly double frequency;
        
        public static double Frequency => frequency;

        public static long Ticks
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    long counter;
                    QueryPerformanceCounter(out counter);
                    return counter;
                }
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux) || RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                {
                    if (ClockGetTime(CLOCK_MONOTONIC, out var timeSpec) == 0)
                    {
                        // Folds seconds and nanoseconds into one nanosecond count, e.g. 2 s and
                        // 500 ns give 2,000,000,500 ticks.
                        return ((timeSpec.tv_sec * 1_000_000_000L) + timeSpec.tv_nsec);
                    }
                    else
                    {
                        throw new InvalidOperationException("clock_gettime failed.");
                    }
                }

                throw new PlatformNotSupportedException("Unsupported OS for HighResTimer.");
            }
        }
        
        public void Start()
        {
            _start = Ticks;
            // Clearing the stop tick makes a restarted timer measure from the new start instead of
            // reporting the previous stop.
            _stop = 0;
        }

        public void Stop()
        {
            _stop = Ticks;
        }

        static HighResTimer()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                long frequency = 0;
                QueryPerformanceFrequency(out frequency);
                HighResTimer.frequency = frequency;
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux) || RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                // Matches Ticks on these platforms, which counts nanoseconds, so dividing by this
                // yields seconds.
                HighResTimer.frequency = 1_000_000_000.0;  // clock_gettime returns nanoseconds
            }
            else
            {
                // An exception in a static constructor leaves the type unusable for the rest of
                // the process.
                throw new PlatformNotSupportedException("Unsupported OS for HighResTimer.");
            }
        }

        public double Seconds
        {
            get
            {
                // With start 1,000,000,000 and stop 3,500,000,000 at frequency 1e9, this returns
                // 2.5; later reads keep returning 2.5 until Start runs again.
                if (_stop == 0)
                    Stop();
                return (_stop - _start) / frequency;
            }
        }

        public double Hours
        {
            get { return Seconds / 3600; }
        }

        public double Minutes
        {
            get { return Seconds / 60; }
        }

        public double Milliseconds
        {
            get { return Seconds * 1000; }
        }

        public double Microseconds
        {
            get { return Seconds * 1000000; }
        }

        public double Nanoseconds
        {
            get { return Seconds * 1000000000; }
        }
    }
}
