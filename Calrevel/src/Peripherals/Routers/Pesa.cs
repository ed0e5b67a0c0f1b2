using System;
using System.Text;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
	/// <summary>
	/// Class that implements the RS-422 protocol for a Pesa matrix router
	/// </summary>
	[RouterDescription(Manufacturer = "Pesa")]
	[RouterSerialSettings(StopBits = 2)]
	public class Pesa : SerialRouterBase, ILevelControlledRouter
	{
		#region Inherited members

		public int LevelCount { get; set; } = 1; // Default Level Count

		public Pesa()
			: base()
		{
			stopBits = 2;
		}
		#endregion

		/// <summary>
		/// Method that calculates a checksum over the command string and appends it, followed by CR/LF.
		/// The checksum is the sum of the command characters modulo 256, encoded as two
		/// characters offset from '0'.
		/// </summary>
		/// <param name="Command">The command string to checksum and modify</param>
		protected void addChecksum(ref string Command)
		{
			int checksum = 0;
			char[] checksumbytes = { '1', '1' };
			int dataLen = Command.Length;
			for (int i = 0; i < dataLen; i++)
				checksum += Convert.ToInt32(Command[i]);
			// Example: a sum of 0x1A3 mod 256 is 0xA3, written as '0'+10 and '0'+3, which gives
			// ":3"; nibbles above 9 come out as ':' through '?', not 'A' to 'F'.
			checksum %= 256;
			checksumbytes[0] = Convert.ToChar((char)(48 + checksum / 16));
			checksumbytes[1] = Convert.ToChar((char)(48 + checksum % 16));
			Command += checksumbytes[0];
			Command += checksumbytes[1];
			Command += '\r';
			Command += '\n';
		}

		/// <summary>
		/// Performs the particulars about communicating to the
		/// destination eqipment to set the output.
		/// </summary>
		/// <param name="Output">The output to set</param>
		/// <param name="Input">The index of the input to which to set the output</param>
		public override void SetOutput(int Output, int Input)
		{
			int prevInput = GetOutput(Output);
			base.SetOutput(Output, Input);

			if (isVirtual) return; // Artificially return if we're in virtual mode

			string txtInput = ((1 + Input).ToString()).PadLeft(3, '0');
			string txtOutput = ((1 + Output).ToString()).PadLeft(3, '0');
			StringBuilder sb = new StringBuilder();
			sb.Append("H");
			sb.Append(txtOutput);
			// Each level takes a three-digit field; "255" leaves a level unchanged, and only
			// ControlLevel gets the input.
			for (int i = 0; i < LevelCount; i++) sb.Append(i == ControlLevel ? txtInput : "255");
			string cmd = sb.ToString();
			addChecksum(ref cmd);

			byte[] response = new byte[RX_BUFF_SIZE];
			// The reply is read until byte value 10, a line feed.
			if (Retrieve(GetByteArray(cmd), TerminationType.Value, 10, RxTimeout, ref response))
			{
				string errorString = string.Empty;
				// Only the first reply character is checked: 'G' is success, and any other code is
				// logged, the cached route is restored and the failure event fires.
				char resp = Char.ToUpper((char)response[0]);
				if (resp == 'E') errorString = "Transmission Error";
				else if (resp == 'L') errorString = "Destination was locked";
				else if (resp == 'N') errorString = "Invalid Destination Number";
				else if (resp != 'G') errorString = string.Format("Unrecognized response: {0}", resp);

				if (!string.IsNullOrEmpty(errorString))
				{
					string warningMessage = "Unexpected response from Pesa router: " + errorString;
					TraceQueue.Warn(this, warningMessage);
					base.SetOutput(Output, prevInput);
					fireCommunicationFailure();
					return;
				}

				// Check for output event firing
				if (prevInput != GetOutput(Output)) fireOutputChanged(Output, GetOutput(Output));
			}
			else fireCommunicationFailure();
		}

		/// <summary>
		/// Queries the hardware for the inputs routed to all outputs and stores the result
		/// in the local cache.
		/// </summary>
		/// <returns>true only if the exchange was successful.</returns>
		public override bool QueryDevice()
		{
			string cmd = "J";
			addChecksum(ref cmd);
			byte[] byteArray = new byte[RX_BUFF_SIZE];
			byte[] dataBytes = GetByteArray(cmd);

			// Save off the current receive timeout value to return to upon successful query device call
			int txTimeoutOld = RxTimeout;
			// The timeout is swapped for the whole query and put back in finally, including on the
			// early return to the base query.
			RxTimeout = 255; // temporarily make our rx timeout out lie like many pesa devices tend to experience

			try
			{
				// Submit query for device destinations and inputs...
				if (!Retrieve(dataBytes, TerminationType.Value, 10, RxTimeout, ref byteArray))
				{
					fireCommunicationFailure();
					return false;
				}

				// A reply starting with a letter is an error code; routes start with a digit.
				if (char.IsLetter((char)byteArray[0]))
				{ // check for error first byte from router
					string errorMessage = "Unrecognized error response returned: " + ((char)byteArray[0]).ToString();
					char response = Char.ToUpper((char)byteArray[0]);
					if (response == 'E') errorMessage = "Transmission Error";
					else if (response == 'N')
					{
						// Then we potentially can recover from a bad protocol type (p1n vs p1n-level)
						return base.QueryDevice();
					}
					TraceQueue.Warn(this, "Error response from Pesa upon device query: " + errorMessage);
					return false;
				}

				int levelDataBytes = LevelCount * 3;
				for (int i = 0; i < Outputs; i++)
				{
					// Each output takes LevelCount three-character fields; with 2 levels and
					// ControlLevel 1, output 4 starts at 4*6 + 3 = 27.
					int index = i * levelDataBytes + ControlLevel * 3;

					//Read three characters...
					string output = ((char)byteArray[index]).ToString() + (char)byteArray[index + 1] + (char)byteArray[index + 2];
					// A non-numeric field throws, and the catch below fails the whole query;
					// outputs already read stay updated.
					int destIndex = int.Parse(output) - 1;

					int prevInput = GetOutput(i);
					base.SetOutput(i, destIndex);
					if (prevInput != GetOutput(i)) fireOutputChanged(i, destIndex);
				}
				return true;
			}
			catch (Exception e)
			{
				TraceQueue.Warn(this, "Exception processing Pesa response: " + e.Message);
				return false;
			}
			finally
			{
				// Restore the return value before querying our device 
				// to the value when we arrived here
				RxTimeout = txTimeoutOld;
			}
		}

		/// <summary>
		/// Queries the hardware for the input routed to the given output and stores the result
		/// in the local cache.
		/// </summary>
		/// <returns>boolean</returns>
		/// <remarks>true only if the exchange was successful.</remarks>
		public override bool QueryOutput(int Output)
		{
			byte[] byteArray = new byte[RX_BUFF_SIZE];

			try
			{
				string cmd = string.Format("Y{0:d3}", Output + 1);
				addChecksum(ref cmd);
				byte[] dataBytes = GetByteArray(cmd);

				if (!Retrieve(dataBytes, TerminationType.Value, 10, RxTimeout, ref byteArray))
				{
					fireCommunicationFailure();
					return false;
				}

				// Calculate the index within the returned 
				// data of the source of interest to us:
				int nBytesIndex = 5 + (ControlLevel * 3);
				var sb = new StringBuilder(3);
				for (int i = 0; i < 3; i++)
					sb.Append((char)byteArray[i + nBytesIndex]);

				//
				//Check to see if this input has changed...
				//
				int nOldValue = GetOutput(Output);
				int nNewValue = int.Parse(sb.ToString()) - 1;
				if (nOldValue != nNewValue)
				{
					base.SetOutput(Output, nNewValue);
					fireOutputChanged(Output, nNewValue);
				}
				return true;
			}
			catch (Exception e)
			{
				TraceQueue.Warn(this, "Exception querying Pesa output: " + e.Message);
				return false;
			}
		}

		#region ILevelControlledRouter Implementation

		public int ControlLevel { get; set; }

		#endregion ILevelControlledRouter Implementation
	}
}
