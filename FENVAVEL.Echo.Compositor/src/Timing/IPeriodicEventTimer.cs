/*
 * Contract for a timer raising periodic events, each carrying a sequence number, between start and
 * stop.
 */
using System;

namespace FENVAVEL.Echo.Compositor.Timing
{
	public delegate void PeriodicTimingEvent(UInt32 sequenceNumber);

	public interface IPeriodicEventTimer
	{
		event PeriodicTimingEvent? periodicTimingEvent;

		void startPeriodicTimingEvents();
		void stopPeriodicTimingEvents();
	}
}
