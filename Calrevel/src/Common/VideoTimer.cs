/*
 * Adds a periodic System.Timers.Timer to the high-resolution timer and forwards each tick as
 * Elapsed every EventInterval milliseconds; tick and frame counts come from the base timer's
 * readings.
 */
using System;
using System.Timers;

namespace Calrevel.Common
{
	public class VideoTimer : HighResTimer
	{
		protected System.Timers.Timer timer = null;

		protected int _eventInterval = 30;
		public int EventInterval
		{
			get { return _eventInterval; }
			set
			{
				_eventInterval = value;
				if (timer != null)
				{
					timer.Interval = value;
				}
			}
		}

		public VideoTimer() { }
		public VideoTimer(int EventInterval) { Start(EventInterval); }

		public void Start() { Start(_eventInterval); }
		public void Start(int EventInterval)
		{
			base.Start();
			_eventInterval = EventInterval;
			timer = new System.Timers.Timer(_eventInterval);
			timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
			timer.Start();
		}

		public new long Stop()
		{
			base.Stop();
			if (timer != null) timer.Stop();
			return ElapsedTicks;
		}

		public long ElapsedTicks { get { return _stop - _start; } }
		/// <summary>
		/// Each frame count calls base.Stop() before reading Seconds and then truncates: 2.5 s
		/// gives 150 at 60 Hz and 62 at 25 Hz.
		/// </summary>
		public ulong ElapsedFrames60hz { get { base.Stop(); return (ulong)(Seconds * 60); } }
		public ulong ElapsedFrames50hz { get { base.Stop(); return (ulong)(Seconds * 50); } }
		public ulong ElapsedFrames30hz { get { base.Stop(); return (ulong)(Seconds * 30); } }
		public ulong ElapsedFrames25hz { get { base.Stop(); return (ulong)(Seconds * 25); } }

		public event EventHandler Elapsed;
		/// <summary>
		/// Runs on the timer's thread-pool thread, so handlers that do UI work must marshal it
		/// themselves.
		/// </summary>
		private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (Elapsed != null)
			{
				Elapsed(this, e);
			}
		}
	}
}
