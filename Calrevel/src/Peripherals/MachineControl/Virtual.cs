using Calrevel.Common;

namespace Calrevel.Peripherals.MachineControl
{
	/// <summary>
	/// A machine with no device behind it. MachineHAL pulses it once per frame of its frame rate;
	/// each pulse moves its timecode as a deck would in its current mode (one frame while
	/// playing, the shuttle speed while shuttling, ten frames while winding, none when stopped,
	/// still or cued).
	/// </summary>
	public class Virtual : Machine, IVirtualMachine
	{
		private const int windSpeed = 10;
		private readonly object stateLock = new object();
		private int speed;

		public Virtual()
			: base(null)
		{
			lastStatus = new MachineStatus { Stopped = true };
			lastTimecode = new TimeCode();
		}

		public override FENVAVEL.Data.FrameRate FrameRate
		{
			get { return base.FrameRate; }
			set
			{
				base.FrameRate = value;
				// An unknown rate (machine data not yet set) has no frame length: the timecode keeps its own.
				if (value != FENVAVEL.Data.FrameRate.Unknown)
					lock (stateLock)
						lastTimecode = new TimeCode(value, lastTimecode.GetFrames());
			}
		}

		public void Pulse()
		{
			lock (stateLock)
			{
				if (speed == 0)
					return;
				long frames = lastTimecode.GetFrames() + speed;
				if (frames < 0)
				{
					// The start of the tape stops a rewind.
					frames = 0;
					setMode(0, s => s.Stopped = true);
				}
				lastTimecode = new TimeCode(frameRate, frames);
			}
		}

		private bool setMode(int newSpeed, System.Action<MachineStatus> mode)
		{
			lock (stateLock)
			{
				speed = newSpeed;
				var status = new MachineStatus { TapeDir = newSpeed < 0 };
				mode(status);
				lastStatus = status;
			}
			return true;
		}

		public override bool Play() { return setMode(1, s => s.Playing = true); }

		public override bool Stop() { return setMode(0, s => s.Stopped = true); }

		public override bool Still() { return setMode(0, s => { s.Playing = true; s.Still = true; }); }

		public override bool Rewind() { return setMode(-windSpeed, s => s.Rewinding = true); }

		public override bool FastForward() { return setMode(windSpeed, s => s.FastForwarding = true); }

		public override bool Eject() { return setMode(0, s => { s.Ejecting = true; s.TapeOut = true; }); }

		public override bool Shuttle(int Multiplier)
		{
			return setMode(Multiplier, s => { s.Shuttle = true; s.Still = Multiplier == 0; });
		}

		public override bool CueTo(TimeCode CuePoint)
		{
			if (CuePoint == null)
				return false;
			lock (stateLock)
			{
				lastTimecode = new TimeCode(frameRate, CuePoint.GetFrames(frameRate));
				return setMode(0, s => { s.Cued = true; s.Still = true; });
			}
		}

		public override bool CueTo(TimeCode InPoint, TimeCode OutPoint) { return CueTo(InPoint); }

		public override MachineStatus GetStatus()
		{
			lock (stateLock)
			{
				var status = new MachineStatus();
				status.CopyFrom(lastStatus);
				return status;
			}
		}

		public override TimeCode GetTime()
		{
			lock (stateLock)
				return new TimeCode(lastTimecode);
		}
	}
}
