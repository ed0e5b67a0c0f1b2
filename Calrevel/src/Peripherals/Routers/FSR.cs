using System;
using Calrevel.Peripherals.Transports;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Routers
{
	/// <summary>
	/// FSR Router
	/// </summary>
	[RouterDescription(Manufacturer="FSR")]
	[RouterSerialSettings(BaudRate = 19200)]
	public class FSR : SerialRouterBase
	{
		#region FSR Protocol Constants
		private const byte SOM = 0x01; //Start of Message
		private const byte EOM = 0x04; //End of Message
		#endregion

		#region Constructors
		public FSR()
		{
			parity = Parity.None;
			baudRate = 19200;
		}
		#endregion

		public override bool QueryDevice()
		{
			// The reply is a 4-byte header plus 4 bytes per output, e.g. 8 outputs need 36 bytes;
			// the count is cast to byte, so more than 62 outputs wraps it.
			int NumOutputs = (4 * Outputs) + 4;
			byte[] rxBuffer = new byte[NumOutputs];
			byte[] txBuffer = { SOM, 0x4C, 0x00, 0x76, 0xC3, EOM };

			if (!this.Retrieve(txBuffer, TerminationType.Length, (byte)NumOutputs, 254, ref rxBuffer))
			{
				fireCommunicationFailure();
				return false;
			}

			try
			{
				int cnt = 0;
				if ((rxBuffer[cnt++] != SOM) ||
					(rxBuffer[cnt++] != 0x4C) ||
					(rxBuffer[cnt++] != 0x00) ||
					(rxBuffer[cnt++] != 0x76))
					return false;

				for (int i = 0; i < Outputs; i++)
				{
					// Of each 4-byte output record only the last byte holds the input; 0xFF there
					// means untied and becomes -1.
					cnt += 3;	// skipped first 3 bytes. not used
					byte input = rxBuffer[cnt++];
					int inVal = ((input < 0xFF) ? input : -1);
					int prevTie = base.GetOutput(i);
					base.SetOutput(i, inVal);
					if (prevTie != inVal)
						fireOutputChanged(i, inVal);
				}
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Exception parsing response from QueryDevice: " + ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Queries the device for an output - falls back to QueryDevice since
		/// FSR does not support single input queries.
		/// </summary>
		/// <param name="Output">Output to query</param>
		public override bool QueryOutput(int Output)
		{
			return QueryDevice();
		}

		/// <summary>
		/// Sets the output on the router to a given input
		/// </summary>
		/// <param name="Output">Output to set</param>
		/// <param name="Input">Input to tie the output to</param>
		public override void SetOutput(int Output, int Input)
		{
			int prevTie = GetOutput(Output);
			base.SetOutput(Output, Input);
			if (isVirtual)
				return;
			const byte Pad = 48; // is an ASCII constant for string formatting 
			int ctr = 0;
			// Output and input are 0-based, zero-padded to two digits and the pair sent twice:
			// output 3, input 12 gives "03120312".
			string Cmd = Output.ToString().PadLeft(2, (char)Pad) + Input.ToString().PadLeft(2, (char)Pad);
			Cmd = Cmd + Cmd;
			byte[] txBuffer = new byte[Cmd.Length + 6];
			txBuffer[ctr++] = SOM;
			txBuffer[ctr++] = 0x4C;
			txBuffer[ctr++] = 0x00;
			txBuffer[ctr++] = 0x75;
			for (int i = 0; i < Cmd.Length; i++)
				txBuffer[ctr++] = (byte)Cmd[i];
			txBuffer[ctr++] = 0x48;
			txBuffer[ctr] = EOM;
			byte[] rxBuffer = new byte[RX_BUFF_SIZE];
			bool success = this.Retrieve(txBuffer, TerminationType.Value, EOM, 254, ref rxBuffer);
			// Bytes 3 and 4 of the reply must be 0x6F and 0x6B for success, checked even after a
			// failed retrieve.
			if ((rxBuffer[3] != 0x6F) | (rxBuffer[4] != 0x6B))
				success = false;
			if (prevTie != GetOutput(Output))
				fireOutputChanged(Output, Input);
			if (!success)
				fireCommunicationFailure();
		}
	}
}
