/*
 * Drives an OPTICIS optical switch matrix over serial. Each ASCII command is framed as "*", the
 * three-digit ControlLevel, an opcode and data, then "!". SetOutput updates the base-class route
 * cache before sending and treats any single reply byte other than the error code as success.
 * QueryDevice reads the whole route table for the level and pushes each output/input pair into the
 * cache, firing an output-changed event where the input differs. QueryOutput simply reruns that
 * full query.
 */
using System;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
	/// <summary>
	///	Driver for the OPTICIS ODM88 and OAM88 Optical Switch Matrix
	/// </summary>
	[TestedRouterModel("ODM88", "100917K")]
	[RouterSerialSettings(BaudRate = 19200)]
	public class Opticis : SerialRouterBase, ILevelControlledRouter
	{
		#region Opticis Response Enumeration

		/// <summary>
		/// Single-byte reply codes. Only Error is acted on, so bytes outside this set still count
		/// as success.
		/// </summary>
		private enum OpticisResponse
		{
			Error = 0x05,
			RxComplete = 0x06,
			JobComplete = 0x07,
			ConnectionOK = 0xA0
		}

		#endregion Opticis Response Enumeration

		#region Default Constructor

		public Opticis() : base()
		{
			baudRate = 19200;
			RxTimeout = 300;
			msDelayAfterCommand = 100;
		}

		#endregion Default Constructor

		#region SetOutput

		public override void SetOutput(int Output, int Input)
		{
			int prevInput = GetOutput(Output);

			base.SetOutput(Output, Input);

			if (isVirtual) return; // Allow us to set up some of our properties in advance of a real implementation

			// Level 1, output 3 and input 10 give "*00100040411!"; indices become one-based and
			// are zero-padded to at least two digits.
			string cmd = string.Format("*{0:d3}0004{1:d2}{2:d2}!", ControlLevel, Output + 1, Input + 1);
			byte[] dataBytes = new byte[RX_BUFF_SIZE];
			bool success = Retrieve(GetByteArray(cmd), TerminationType.Length, 1, RxTimeout, ref dataBytes);

			// Check response type:
			if (success)
			{
				OpticisResponse response = (OpticisResponse)dataBytes[0];
				if (response == OpticisResponse.Error)
				{
					TraceQueue.Warn(this, "Received unexpected response: " + response.ToString());
					success = false;
				}
			}

			// Check for data queue for change event firing
			if (prevInput != GetOutput(Output)) fireOutputChanged(Output, Input);

			// Check for transport communication failure firing
			if (!success) fireCommunicationFailure();
		}
		#endregion SetOutput

		#region Query Device & Output

		public override bool QueryDevice()
		{
			// For level 1 the status request is "*0013000!".
			string cmd = string.Format("*{0:d3}3000!", ControlLevel);
			byte[] data = GetByteArray(cmd);
			byte[] response = new byte[RX_BUFF_SIZE];

			if (!Retrieve(data, TerminationType.Value, 33, RxTimeout, ref response))
			{
				fireCommunicationFailure();
				return false;
			}

			try
			{
				string responseString = GetString(response);
				string start = string.Format("*{0:d3}3", ControlLevel);
				int index = responseString.IndexOf(start);
				if (index < 0)
				{
					TraceQueue.Warn(this, "Response data was not in an expected format: " + responseString);
					return false;
				}

				// After the "*LLL3" prefix come three digits giving the length of the pair data,
				// so "016" means four 4-character entries.
				index += start.Length;
				int byteCount = int.Parse(responseString.Substring(index, 3));
				index += 3;

				int count = byteCount / 4;

				for (int i = 0; i < count; i++)
				{
					// Entry i starts 4*i characters after the length field; "0305" is output 2 fed
					// by input 4 once made zero-based.
					string stroutput = responseString.Substring((i * 4) + index, 2);
					string strinput = responseString.Substring((i * 4) + index + 2, 2);
					int output;
					int input;
					if (!int.TryParse(stroutput, out output))
						continue;
					if (!int.TryParse(strinput, out input))
						input = -1;
					output--;
					input--; // convert to zero-based indices

					int prevInput = GetOutput(output);
					base.SetOutput(output, input);
					if (prevInput != GetOutput(output)) fireOutputChanged(output, input);
				}

				return true;
			}
			catch (Exception e)
			{
				TraceQueue.Warn(this, "Exception parsing output status: " + e.Message);
				return false;
			}
		}

		public override bool QueryOutput(int Output)
		{
			// Querying a single output costs a full table read for the level.
			return QueryDevice();
		}

		#endregion Query Device & Output

		#region ILevelControlledRouter Methods

		public int ControlLevel { get; set; }

		public int LevelCount { get; set; }

		#endregion ILevelControlledRouter Methods
	}
}
