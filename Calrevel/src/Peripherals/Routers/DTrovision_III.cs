/*
 * Drives a level-based matrix router over serial, or over Telnet in the IP subclass, using ASCII
 * commands framed by '*' and '!'. SetOutput records the new tie locally, then sends the switch
 * command and compares the echo. QueryOutput reads one output's tie from the device and stores it
 * through the base method, so no switch command goes out. Both raise an output-changed event only
 * when the cached tie really changes, and a communication-failure event when the exchange does not
 * succeed.
 */
using System;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
	[RouterDescription(Manufacturer = "DTrovision")]
	[TestedRouterModel("PM-32X", "PM-32X-M2.20")]
	[RouterSerialSettings(BaudRate = 19200)]
	public class DTrovision_III : SerialRouterBase, ILevelControlledRouter
	{
		#region ILevelControlledRouter Members

		/// <summary>
		/// Three-digit level number placed in every command and checked in every reply; defaults to
		/// 1.
		/// </summary>
		public int ControlLevel { get; set; } = 1;

		public int LevelCount { get; set; } = 255;

		#endregion

		public DTrovision_III()
		{
			baudRate = 19200;
			RxTimeout = 400;
		}

		public override void SetOutput(int Output, int Input)
		{
			int prevTie = GetOutput(Output);
			base.SetOutput(Output, Input);

			if (isVirtual)
				return;

			// Ports are sent 1-based: level 1, Input 4, Output 0 gives "*001VCI05O01!" followed by
			// CR LF.
			string cmd = string.Format("*{0:D3}VCI{1:D2}O{2:D2}!\r\n", ControlLevel, Input + 1, Output + 1);
			byte[] txData = GetByteArray(cmd);
			byte[] rxData = new byte[RX_BUFF_SIZE];

			bool success = false;

			if (this.Retrieve(txData, TerminationType.Value, 33, RxTimeout, ref rxData))
			{
				// Once CR and LF are removed, the reply must match this text exactly apart from
				// letter case, e.g. "*001sVC I05O01 !"; any other reply leaves success false.
				string expectedResponse = string.Format("*{0:D3}sVC I{1:D2}O{2:D2} !", ControlLevel, Input + 1, Output + 1);
				string actualResponse = GetString(rxData).Replace("\r", string.Empty).Replace("\n", string.Empty);

				if (string.Compare(expectedResponse, actualResponse, ignoreCase: true) == 0)
				{
					success = true;
				}
				else
				{
					success = false;
					TraceQueue.Warn(this, string.Format("Unexpected response from router: {0}", expectedResponse));
				}
			}

			// base.SetOutput already updated the cached tie before sending, so the change event
			// fires even when the device did not confirm; the failure event follows separately.
			if (prevTie != GetOutput(Output))
				fireOutputChanged(Output, Input);

			if (!success)
				fireCommunicationFailure();
		}

		public override bool QueryOutput(int Output)
		{
			// Out-of-range outputs return false without raising a failure event.
			if (Output < 0 || Output > 2048)
				return false;
			string cmd = string.Format("*{0:D3}?O{1:D2}!\r\n", ControlLevel, Output + 1);
			byte[] txData = GetByteArray(cmd);
			byte[] rxData = new byte[RX_BUFF_SIZE];

			bool success = false;

			if (this.Retrieve(txData, TerminationType.Value, 33, RxTimeout, ref rxData))
			{
				string response = GetString(rxData);
				response = GetSubString(response, "*", "!");
				if (!string.IsNullOrEmpty(response))
				{
					// Splitting on the marker letters and spaces must leave exactly three numeric
					// tokens: level, input and output. For example, "001?I05O01" gives "001",
					// "05", "01", which becomes input 4 on output 0.
					string[] parsed = response.Split(new char[] { 's', 'S', '?', 'I', 'O', ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (parsed.Length == 3)
					{
						int levelVal, inputVal, outputVal;
						if (int.TryParse(parsed[0], out levelVal) &&
							int.TryParse(parsed[1], out inputVal) &&
							int.TryParse(parsed[2], out outputVal))
						{
							inputVal--; //make zero indexed
							outputVal--; //make zero indexed
							// A reply for another level or another output is ignored and counts as
							// a failure.
							if (this.ControlLevel == levelVal && outputVal == Output)
							{
								int prevTie = GetOutput(outputVal);
								base.SetOutput(outputVal, inputVal); //don't want to drive the router here so execute base version
								if (prevTie != GetOutput(outputVal))
									fireOutputChanged(outputVal, inputVal);
								success = true;
							}
						}
					}
				}
			}
			if (!success)
				fireCommunicationFailure();
			return success;
		}
	}

	/// <summary>
	/// Telnet based router
	/// </summary>
	[RouterDescription(Manufacturer = "DTrovision")]
	[TestedRouterModel("PM-32X", "PM-32X-M2.20")]
	public class DTrovision_III_IP : DTrovision_III, ITelnetRouter, IPRouter
	{
		/// <summary>
		/// IP Address for the router
		/// </summary>
		public string RemoteIP { get; set; }
		public bool RemoteIPUserDefinable
		{
			get { return true; }
		}

		public bool RemotePortUserDefinable
		{
			get { return true; }
		}

		public bool UsernamePasswordRequired
		{
			get { return false; }
		}
		#region ITelnetRouter Members

		public string Username { get; set; }

		public string Password { get; set; }

		//The Telnet port
		public int RemotePort { get; set; } = 23;
		
		#endregion

		public DTrovision_III_IP()
		{
			// Sets the base post-command delay to 40 for the Telnet variant.
			msDelayAfterCommand = 40;
		}

		protected override bool initializeTransport()
		{
			return initializeTelnetTransport(10);
		}
	}
}
