/*
 * Simulates the interrupt with a thread-pool Timer and a dedicated thread. Each tick increments
 * the count and sets a ManualResetEvent, and the thread waits on that event, raises
 * VerticalInterrupt with the current count and resets the event. Startup stops any earlier run
 * first.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;
    using System.Threading;

    public class SimulatedVerticalInterrupt : IVerticalInterruptSource
    {
        public event Action<ulong> VerticalInterrupt;


        public SimulatedVerticalInterrupt()
        {
        }


        private static void TimerExpired(object arg)
        {
            SimulatedVerticalInterrupt obj = arg as SimulatedVerticalInterrupt;
            if (obj != null)
            {
                obj._viCount++;
                obj._interrupt.Set();
            }
        }

        public ulong ProcessingViCount => _viCount;

        public bool Startup()
        {
            // Make sure we're not running already.
            Shutdown();

            Console.WriteLine("SimulatedVerticalInterrupt Startup");

            // Startup the responder thread.
            _runVIThread = true;
            // This is not a background thread, so it keeps the process alive until Shutdown clears
            // the run flag.
            _viThread = new Thread(VerticalIntervalProcessing)
            {
                Name = "VerticalIntervalProcessing",
                Priority = ThreadPriority.Highest
            };
            // The timer made next fires at once (zero due time) and then every 1/60 s.
            _viThread.Start();

            // Start a timer.
            _timer = new Timer(TimerExpired, this, TimeSpan.Zero, TimeSpan.FromSeconds(1.0 / 60.0));

            return true;
        }

        public bool Shutdown()
        {
            Console.WriteLine("SimulatedVerticalInterrupt Shutdown");

            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }

            // Shutdown response thread.
            _runVIThread = false;
            // Setting the event wakes the thread from its 1000 ms wait at once, so Join returns
            // promptly.
            _interrupt.Set();
            _viThread?.Join();
            _viThread = null;

            return true;
        }

        private bool WaitOnInterrupt()
        {
            // wait on signal
            return _interrupt.WaitOne(1000);
        }

        private void VerticalIntervalProcessing()
        {
            Console.WriteLine("Starting SimulatedVerticalInterrupt thread");

            while (_runVIThread)
            {
                if (WaitOnInterrupt() && _runVIThread)
                {
                    VerticalInterrupt?.Invoke(_viCount);
                    // Reset comes after the handler, so a tick that sets the event while the
                    // handler runs is cleared; the next event then shows a count two higher.
                    _interrupt.Reset();
                }
            }

            Console.WriteLine("Exiting SimulatedVerticalInterrupt thread");
        }

        private ulong _viCount;
        private Timer _timer;
        private Thread _viThread;
        private readonly ManualResetEvent _interrupt = new ManualResetEvent(false);
        private bool _runVIThread = true;
    }
}
