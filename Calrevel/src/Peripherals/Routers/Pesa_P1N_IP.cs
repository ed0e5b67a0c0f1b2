using System;
using System.Text;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
	[TestedRouterModel("Cougar 3", "7")]
	[RouterDescription(Manufacturer = "Pesa")]
	[RouterSerialSettings(StopBits = 2)]
	public class Pesa_P1N_IP : SerialRouterBase, ITelnetRouter, IPRouter, ILevelControlledRouter
	{
		#region Inherited members

		public int LevelCount { get; set; } = 1; // Default Level Count

		/// <summary>
		/// Getter/Setter for RemotePort
		/// </summary>
		public int RemotePort { get; set; } = 12000;

		public Pesa_P1N_IP() : base()
		{
			stopBits = 2;
		}

		private const byte SOH = 0x01;
		private const byte EOT = 0x04;

		protected void addSohChecksumEot(ref string Command)
		{
			int checksum = 0;
			int dataLen = Command.Length;
			for (int i = 0; i < dataLen; i++)
				checksum += Convert.ToInt32(Command[i]);
			checksum %= 256;

			StringBuilder sb = new StringBuilder(Command);
			sb.Insert(0, Convert.ToChar(SOH));
			// Unlike the serial Pesa, the checksum is two uppercase hex digits, and SOH is added
			// after summing so it is left out.
			sb.Append(checksum.ToString("X2"));
			sb.Append(Convert.ToChar(EOT));

			Command = sb.ToString();
		}

		protected bool parseOutData(byte[] response, out string data)
		{
			string str = Encoding.ASCII.GetString(response);
			int index0 = str.IndexOf('(');
			int index1 = str.LastIndexOf(')') + 1;

			// The '(' must come after the first byte, because SOH sits at index 0.
			if (index0 > 0 && index1 > 0)
			{
				data = str.Substring(index0, index1 - index0);
				return true;
			}
			data = null;
			return false;
		}

		#endregion

		protected override bool initializeTransport()
		{
			return base.initializeTelnetTransport(10);
		}

		/// <summary>
		/// Performs the particulars about communicating to the destination equipment to set the output.
		/// </summary>
		/// <param name="output">The output to set</param>
		/// <param name="input">The index of the input to which to set the output</param>
		public override void SetOutput(int output, int input)
		{
			int prevInput = GetOutput(output);
			base.SetOutput(output, input);

			if (isVirtual) return;

			string cmd = string.Format("P1N,0,C,IS1,({0},{1}),", output + 1, input + 1);
			addSohChecksumEot(ref cmd);

			byte[] response = new byte[RX_BUFF_SIZE];
			int txTimeoutOld = RxTimeout;
			// The timeout is put back right after the exchange so later commands use the normal
			// value.
			RxTimeout = 255; // temporarily make our rx timeout out lie like many pesa devices tend to experience

			// Submit query for device destinations and inputs...
			bool retrieved = Retrieve(GetByteArray(cmd), TerminationType.Value, EOT, RxTimeout, ref response);
			RxTimeout = txTimeoutOld;
			if (!retrieved)
			{
				fireCommunicationFailure();
				return;
			}
			string str;
			if (!parseOutData(response, out str)) fireCommunicationFailure();
			else if (!str.Contains("G")) fireCommunicationFailure();

			if (prevInput != GetOutput(output)) fireOutputChanged(output, GetOutput(output));
		}

		public override bool QueryOutput(int output)
		{
			string cmd = string.Format("P1N,0,C,UD2,({0}),", output + 1);

			addSohChecksumEot(ref cmd);
			byte[] response = new byte[RX_BUFF_SIZE];
			int txTimeoutOld = RxTimeout;
			RxTimeout = 255; // temporarily make our rx timeout out lie like many pesa devices tend to experience

			try
			{
				// Submit query for device destinations and inputs...
				if (!Retrieve(GetByteArray(cmd), TerminationType.Value, EOT, RxTimeout, ref response))
				{
					fireCommunicationFailure();
					return false;
				}

				string str;
				if (!parseOutData(response, out str)) return false;
				string[] parts = str.Replace("(", "").Replace(")", "").Split(new char[] { ',' });
				int routerOutput, routerInput;

				// The reply fields are output, a middle field, then input; the middle one is not
				// read.
				if (!int.TryParse(parts[0], out routerOutput) || !int.TryParse(parts[2], out routerInput))
					return false;

				routerOutput--;
				routerInput--;

				int prevInput = GetOutput(output);
				// The cache is keyed by the requested output, not by the output number echoed in
				// the reply.
				if (prevInput != routerInput)
				{
					base.SetOutput(output, routerInput);
					fireOutputChanged(output, routerInput);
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
				// Restore the return value for the rx timeout
				RxTimeout = txTimeoutOld;
			}
		}

		#region ILevelControlledRouter Implementation

		public int ControlLevel { get; set; }

		#endregion ILevelControlledRouter Implementation

		#region IPRouter Members

		public string RemoteIP { get; set; }

		public bool RemoteIPUserDefinable => true;

		public bool RemotePortUserDefinable => true;

		public bool UsernamePasswordRequired => false;

		public string Username { get; set; }

		public string Password { get; set; }

		#endregion IPRouter Members
	}
}
