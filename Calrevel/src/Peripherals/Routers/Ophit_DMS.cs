/*
 * Drives an OPHIT DMS matrix over serial by exchanging ASCII commands that use one-based port
 * numbers. Every public operation first sends a bare CR LF probe. If no reply arrives, it fires
 * the communication-failure event and stops. Route queries send SHWRT, and each bracketed
 * output*input pair in the reply is written into the base-class route cache, with an
 * output-changed event wherever the input differs. SetOutput writes the cache before sending SW
 * and then looks for the echoed route in the reply.
 */
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
	[RouterDescription(Manufacturer = "OPHIT")]
	[TestedRouterModel("DMS-H3232", Firmware = "1.1")]
	[RouterSerialSettings(BaudRate = 115200)]
	public class Ophit_DMS : SerialRouterBase
	{
		/// <summary>
		/// Baud rate is set to the same value that the RouterSerialSettings attribute declares.
		/// </summary>
		public Ophit_DMS()
		{
			baudRate = 115200;
			RxTimeout = 1000;
			msDelayAfterCommand = 50;
		}

		public override bool QueryDevice()
		{
			if (!SendEmptyCommandAndGetAResponse())
			{
				TraceQueue.Warn(this, "Unable to send query device command:  Unable to establish connection with router");
				fireCommunicationFailure();
				return false;
			}

			byte[] response = new byte[RX_BUFF_SIZE];
			if (!Retrieve(GetByteArray("SHWRT\r"), TerminationType.Value, 62, RxTimeout, ref response))
			{
				fireCommunicationFailure();
				return false;
			}

			string str = GetString(response);
			return processQueryResponse(str, Outputs);
		}

		public override bool QueryOutput(int Output)
		{
			// Only outputs 0 to 2048 inclusive are queried; anything else returns false without
			// sending or firing any event.
			if ((Output < 0) || (Output > 2048)) return false;
			if (!SendEmptyCommandAndGetAResponse())
			{
				TraceQueue.Warn(this, "Unable to send query output command:  Unable to establish connection with router");
				fireCommunicationFailure();
				return false;
			}

			// Output 4 is sent as "SHWRT:5\r", and the reply must then hold at least one parsable
			// pair.
			string command = string.Format("SHWRT:{0}\r", (Output + 1));
			byte[] response = new byte[RX_BUFF_SIZE];
			if (!Retrieve(GetByteArray(command), TerminationType.Value, 62, RxTimeout, ref response))
			{
				fireCommunicationFailure();
				return false;
			}

			string str = GetString(response);
			return processQueryResponse(str, 1);
		}

		private bool processQueryResponse(string response, int expectedOutputCount)
		{
			if (string.IsNullOrEmpty(response) || !response.Contains("[SHWRT:") || !response.Contains("]")) return false;
			// Keeps only the text between "[SHWRT:" and the next "]", so "[SHWRT:01*03,02*05]"
			// leaves "01*03,02*05".
			int shwrtStart = response.IndexOf("[SHWRT:") + "[SHWRT:".Length;
			int shwrtEnd = response.IndexOf("]", shwrtStart);
			response = response.Substring(shwrtStart, shwrtEnd - shwrtStart);

			string[] tokens = response.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (tokens == null || tokens.Length == 0) return false;

			int outputCount = 0;
			foreach (string s in tokens)
			{
				int input, output;
				// Each token is output*input, so "02*05" becomes output 1 and input 4. Tokens that
				// do not split into two integers are skipped and not counted.
				string[] outputPair = s.Split(new char[] { '*' });
				if (outputPair.Length == 2 && int.TryParse(outputPair[0], out output) && int.TryParse(outputPair[1], out input))
				{
					input--;
					output--;

					int prevInput = GetOutput(output);
					if (prevInput != input)
					{
						base.SetOutput(output, input);
						fireOutputChanged(output, input);
					}
					outputCount++;
				}
			}
			// Fewer parsed pairs than expected fails the call, but routes already parsed stay in
			// the cache; extra pairs are accepted.
			if (outputCount < expectedOutputCount)
			{
				string error = string.Format("{0} of {1} output(s) queried", outputCount, Outputs);
				TraceQueue.Error(this, error);
				return false;
			}

			return true;
		}

		public override void SetOutput(int Output, int Input)
		{
			if (!SendEmptyCommandAndGetAResponse())
			{
				TraceQueue.Warn(this, "Unable to send set output command:  Unable to establish connection with router");
				fireCommunicationFailure();
				return;
			}

			// Input 2 to output 6 sends "SW:3*7\r", and the check below then looks for
			// "[SW:03*07]" anywhere in the reply.
			string cmd = string.Format("SW:{0}*{1}\r", (Input + 1), (Output + 1));
			// The previous input has to be read before base.SetOutput overwrites the cache, so the
			// change check at the end can compare against it.
			int currentOutputInput = GetOutput(Output);
			base.SetOutput(Output, Input);
			byte[] response = new byte[RX_BUFF_SIZE];

			bool success = Retrieve(GetByteArray(cmd), TerminationType.Value, 62, RxTimeout, ref response);

			if (success)
			{
				string expectedOutput = string.Format("[SW:{0:D2}*{1:D2}]", (Input + 1), (Output + 1)); // One-based base index expected
				string actualOutput = GetString(response);
				// On a missing or wrong echo the cache keeps the new route, so both the change
				// event and the failure event can fire.
				if ((actualOutput == null) || !actualOutput.Contains(expectedOutput))
				{
					success = false;
					TraceQueue.Warn(this, "Unexpected response from router: " + actualOutput);
				}
			}

			// Fire the output changed event if necessary
			if (currentOutputInput != GetOutput(Output)) fireOutputChanged(Output, Input);

			// Fire the transport failure event if necessary
			if (!success) fireCommunicationFailure();
		}

		protected bool SendEmptyCommandAndGetAResponse()
		{
			// The CR LF probe only checks that the router answers with the termination value
			// before RxTimeout; the reply content is ignored.
			byte[] command = new byte[] { 0x0D, 0x0A };
			byte[] response = new byte[RX_BUFF_SIZE];
			bool result = Retrieve(command, TerminationType.Value, 62, RxTimeout, ref response);
			return result;
		}
	}
}
