using System;
using System.Threading;

namespace Calrevel.Peripherals.MachineControl
{
    public class DoReMi : Bvw75, ILoopable
    {
		// This machine supports only one loop segment (segment 1)
		private const Byte segment = 1;
		
		// A delay between back-to-back commands. This is required as commands issued to the machine
		// immediately after the response from a previous command can be dropped before receipt by the
		// machine, especially for commands during machine start-up
		private const Int32 CommandDelay = 100;

        public DoReMi(Calrevel.Peripherals.Transports.ITransport transport) : base(transport)
        {

        }

		public Boolean StopLoop()
		{
			return Stop();
		}

		public Boolean CueLoop(Calrevel.Common.TimeCode In, Calrevel.Common.TimeCode Out)
		{
			// The lock keeps the cue, in-point, out-point and save commands together as one
			// sequence on the transport, so no other caller can interleave commands.
			lock (transport.SyncRoot)
			{
				// Each step runs only if the one before it succeeded; the in and out points must
				// both be set before the segment is saved.
				if (setInPoint(In))
					if (setOutPoint(Out))
						if (saveSegment(segment))
							return true;
			}
			return false;
		}

		public Boolean PlayLoop()
		{
			Boolean retVal;
			lock (transport.SyncRoot)
			{
				retVal = loop(segment);
			}
			return retVal;
		}

		// Sets machine in-point transition
		protected Boolean setInPoint(Calrevel.Common.TimeCode In)
		{
			// The machine is cued to the timecode first, so that the mark command that follows
			// records the current position.
			if (CueTo(In))
			{
				Thread.Sleep(CommandDelay);
				Byte[] data = new Byte[3];
				data[0] = 0x40;
				data[1] = 0x10;
				data[2] = getCheckSum(data);
				return transmit(data);
			}
			else
				return false;
		}

		// Sets machine out-point transition
		protected Boolean setOutPoint(Calrevel.Common.TimeCode Out)
		{
			if (CueTo(Out))
			{
				Thread.Sleep(CommandDelay);
				Byte[] data = new Byte[3];
				data[0] = 0x40;
				data[1] = 0x11;
				data[2] = getCheckSum(data);
				return transmit(data);
			}
			else
				return false;
		}

		// Saves in and out points to a segment
		protected Boolean saveSegment(Byte Segment)
		{
			Thread.Sleep(CommandDelay);
			Byte[] data = new Byte[5];
			data[0] = 0x22;
			data[1] = 0xAC;
			data[2] = 0x00;
			data[3] = Segment;
			data[4] = getCheckSum(data);
			return transmit(data);
		}

		// Starts playback of a segment and toggles smart RAM cache look-ahead control
		protected Boolean loop(Byte Segment)
		{
			Thread.Sleep(CommandDelay);
			Byte[] data = new Byte[8];
			data[0] = 0x25;
			data[1] = 0xA7;
			data[2] = 0x40;
			data[3] = 0x02;
			data[4] = 0xFF;
			data[5] = 0x00;
			data[6] = Segment;
			data[7] = getCheckSum(data);
			// The result of this first command is ignored; only the second command decides the
			// return value.
			transmit(data);

			Thread.Sleep(CommandDelay);
			data = new Byte[7];
			data[0] = 0x44;
			data[1] = 0x97;
			data[2] = 0x00;
			data[3] = 0x01;
			data[4] = 0x00;
			data[5] = Segment;
			data[6] = getCheckSum(data);
			return transmit(data);
		}
    }
}
