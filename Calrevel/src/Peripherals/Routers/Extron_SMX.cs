/*
 * Controls a level-based matrix over serial or Telnet. SetOutput caches the tie, then sends
 * "level*input*output%" and accepts only a reply whose numbers echo exactly those three values.
 * QueryOutput always reads the whole device, and QueryDevice stores each output's tie from a
 * space-separated list through base.SetOutput without switching. The IP subclass uses the
 * inactivity timer to issue that full query as a keep-alive.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
	[RouterDescription(Manufacturer = "Extron")]
	[RouterSerialSettings]
	public class Extron_SMX : SerialRouterBase, ILevelControlledRouter
	{
		public Extron_SMX()
		{
			RxTimeout = 200;
			msDelayAfterCommand = 0; //Extron says the interface can send/receive continuously
		}

		/// <summary>
		/// Returns each run of digits that is followed by a non-digit character: "1*3*1\r" gives
		/// [1, 3, 1], while digits at the very end of the string are dropped. Null or empty text
		/// gives an empty array.
		/// </summary>
		private int[] splitNumericValues(string parseText)
		{
			if (string.IsNullOrEmpty(parseText)) return new int[0];
			List<int> output = new List<int>();
			string buffer = string.Empty;
			foreach (char c in parseText)
			{
				if (char.IsNumber(c))
				{
					buffer += c.ToString();
					continue;
				}
				if (buffer.Length > 0)
				{
					output.Add(int.Parse(buffer));
					buffer = string.Empty;
				}
			}
			return output.ToArray();
		}
		#region ILevelControlledRouter Members

		public int ControlLevel { get; set; }

		public int LevelCount { get; set; }
		#endregion

		public override void SetOutput(int Output, int Input)
		{
			int old = GetOutput(Output);
			base.SetOutput(Output, Input);

			if (isVirtual)
				return;

			byte[] data = new byte[50];
			bool success = false;
			// Level 2, Input 2, Output 0 gives "2*3*1%".
			string cmd = string.Format("{0}*{1}*{2}%", ControlLevel, Input + 1, Output + 1);
			if (this.Retrieve(GetByteArray(cmd), TerminationType.Value, 10, RxTimeout, ref data))
			{
				string rxString = GetString(data);
				// Any 'E' in the reply counts as failure before the numbers are checked.
				if (!string.IsNullOrEmpty(rxString) && !rxString.Contains("E"))
				{
					//Have to split the received string on spaces - old MRXs have a problem echoing the received string.
					int[] values = splitNumericValues(rxString);
					if (values.Length == 3 && values[0] == ControlLevel && values[1] == Input + 1 && values[2] == Output + 1)
						success = true;
				}
			}
			if (old != GetOutput(Output))
				fireOutputChanged(Output, Input);
			if (!success)
				fireCommunicationFailure();
		}

		public override bool QueryOutput(int Output)
		{
			return QueryDevice();
		}

		public override bool QueryDevice()
		{
			try
			{
				// The command starts with an ESC character, then "G" and the level; level 1 gives
				// ESC "G1*0*1*1 VC" and CR.
				string cmd = string.Format("{0}*0*1*1 VC\r", Convert.ToChar(27) + "G" + ControlLevel);
				byte[] rxData = new byte[RX_BUFF_SIZE];
				if (!this.Retrieve(GetByteArray(cmd), TerminationType.Value, 10, 255, ref rxData))
				{
					fireCommunicationFailure();
					return false;
				}
				string data = GetString(rxData).ToUpper();
				data = data.Replace("\r", "").Replace("\n", "");

				// An error reply returns false without raising the failure event.
				if (data.Contains("E"))
					return false;

				// The reply needs at least one token per output, and extra tokens are ignored. A
				// token that does not parse leaves 0, which becomes -1 after the decrement.
				string[] tiedInputs = data.Split(new char[] { ' ' });
				if (tiedInputs.Length < this.Outputs)
					return false;

				for (int outputIndex = 0; outputIndex < this.Outputs; outputIndex++)
				{
					int tiedInput;
					int.TryParse(tiedInputs[outputIndex], out tiedInput);
					tiedInput--;
					int prevTie = this.GetOutput(outputIndex);
					base.SetOutput(outputIndex, tiedInput);
					if (prevTie != tiedInput)
						fireOutputChanged(outputIndex, tiedInput);
				}

				return true;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Exception in Extron_SMX QueryDevice: " + ex.Message);
				return false;
			}
		}
	}

	public class Extron_SMX_IP : Extron_SMX, ITelnetRouter, IPRouter
	{
		#region ITelnetRouter Members

		public int RemotePort { get; set; } = 23;
		#endregion

		public Extron_SMX_IP()
		{
			InactivityTimeoutMode = InactivityTimerMode.RaiseOnPredefinedInterval;
			// After each 150 s of inactivity, OnInactivityTimeout sends the ping below.
			InactivityTimeout = System.TimeSpan.FromSeconds(150);
		}

		protected override bool initializeTransport()
		{
			return initializeTelnetTransport(10);
		}

		private bool SendPing()
		{
			// QueryOutput ignores its argument here and runs a full device query.
			bool success = this.QueryOutput(1);
			if (success)
				TraceQueue.Debug(this, "Success sending ping to switcher");
			else
				TraceQueue.Warn(this, "Failed to send ping to switcher");
			return success;
		}

		protected override void OnInactivityTimeout()
		{
			this.SendPing();
		}

		#region ITelnetRouter Members

		public bool UsernamePasswordRequired
		{
			get { return false; }
		}

		public string Username { get; set; }

		public string Password { get; set; }
		#endregion

		#region IPRouter Members

		public string RemoteIP { get; set; }

		public bool RemoteIPUserDefinable
		{
			get { return true; }
		}

		public bool RemotePortUserDefinable
		{
			get { return true; }
		}
		#endregion
	}
}
