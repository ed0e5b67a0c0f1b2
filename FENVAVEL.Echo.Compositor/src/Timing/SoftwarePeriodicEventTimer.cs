using System;
using System.Diagnostics;
using System.Threading;

namespace FENVAVEL.Echo.Compositor.Timing
{
	/// <summary>
	/// Raises periodicTimingEvent at a fixed rate from a background thread. Deadlines follow one
	/// another from the start time, so a late tick does not shift the ticks after it.
	/// </summary>
	public class SoftwarePeriodicEventTimer : IPeriodicEventTimer
	{
		private readonly double _periodMs;
		private Thread _thread;
		private volatile bool _isRunning;
		private UInt32 _sequenceNumber;

		public event PeriodicTimingEvent? periodicTimingEvent;

		/// <summary>
		/// With HighPrecision the last millisecond before each deadline is spun instead of slept,
		/// since a sleep can overshoot by the scheduler's granularity.
		/// </summary>
		public bool HighPrecision { get; set; }

		public SoftwarePeriodicEventTimer(double hz, PeriodicTimingEvent handler = null)
		{
			_periodMs = 1000.0 / hz;
			if (handler != null)
			{
				periodicTimingEvent += handler;
			}
		}

		public void startPeriodicTimingEvents()
		{
			if (_isRunning)
			{
				return;
			}

			_isRunning = true;
			_thread = new Thread(Run) { Name = nameof(SoftwarePeriodicEventTimer), IsBackground = true, Priority = ThreadPriority.AboveNormal };
			_thread.Start();
		}

		public void stopPeriodicTimingEvents()
		{
			_isRunning = false;
		}

		private void Run()
		{
			var stopwatch = Stopwatch.StartNew();
			double nextMs = _periodMs;

			while (_isRunning)
			{
				double remainingMs = nextMs - stopwatch.Elapsed.TotalMilliseconds;
				if (remainingMs > (HighPrecision ? 1.0 : 0.0))
				{
					Thread.Sleep(TimeSpan.FromMilliseconds(HighPrecision ? remainingMs - 1.0 : remainingMs));
					continue;
				}

				while (stopwatch.Elapsed.TotalMilliseconds < nextMs)
				{
					Thread.SpinWait(20);
				}

				nextMs += _periodMs;
				if (_isRunning)
				{
					periodicTimingEvent?.Invoke(unchecked(_sequenceNumber++));
				}
			}
		}
	}
}
