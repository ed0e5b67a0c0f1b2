/*
 * Controls a switcher with short ASCII commands in which inputs and outputs are 1-based, over
 * serial or, in Extron_IP, over Telnet. SetOutput caches the tie, sends "input*output!" and treats
 * an empty reply or one containing 'E' as an error. QueryOutput and QueryDevice read ties back and
 * store them with base.SetOutput, so nothing is switched. Extron_IP wraps every exchange in a lock
 * with up to three attempts, and uses the inactivity timer to call QueryDevice as a keep-alive.
 */
using System;
using System.Text;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
	[RouterDescription(Manufacturer = "Extron")]
	[RouterSerialSettings]
	public class Extron : SerialRouterBase
	{
		/// <summary>
		/// Cleared the first time the device answers the "V0." query with an error; from then on
		/// QueryDevice uses the base implementation without asking the device.
		/// </summary>
		private bool supportsDeviceQuery = true;

		public Extron()
		{
			RxTimeout = 200;
		}

		public override void SetOutput(int Output, int Input)
		{
			int old = GetOutput(Output);
			base.SetOutput(Output, Input);

			if (isVirtual)
				return;

			// Input 2 on Output 0 gives "3*1!".
			string cmd = ((Input + 1).ToString() + "*" + (Output + 1).ToString() + "!");
			byte[] rxBuffer = new byte[50];
			bool success = false;
			if (Retrieve(GetByteArray(cmd), TerminationType.Value, 10, RxTimeout, ref rxBuffer))
			{
				string response = GetString(rxBuffer);
				if (String.IsNullOrEmpty(response) || response.Contains("E"))
				{
					//work-around for older DTPs/switchers which did not support the "*" (all outupts) character.
					if (this.Outputs == 1)
					{
						cmd = String.Format("{0}!", Input + 1);
						System.Array.Clear(rxBuffer, 0, rxBuffer.Length);
						if (Retrieve(GetByteArray(cmd), TerminationType.Value, 10, RxTimeout, ref rxBuffer))
						{
							response = GetString(rxBuffer);
							if (!String.IsNullOrEmpty(response) && !response.Contains("E"))
								success = true;
						}
					}
				}
				else
				{
					success = true;
				}
			}

			if (old != GetOutput(Output))
				fireOutputChanged(Output, Input);
			if (!success)
				fireCommunicationFailure();
		}

		public override bool QueryDevice()
		{
			if (!supportsDeviceQuery) return base.QueryDevice();
			try
			{
				string cmd = "V0.";
				byte[] data = new byte[RX_BUFF_SIZE];
				if (!Retrieve(GetByteArray(cmd), TerminationType.Value, 10, 255, ref data))
				{
					fireCommunicationFailure();
					return false;
				}

				StringBuilder outData = new StringBuilder();

				// Copies bytes up to the first zero byte, in upper case, so the parse below sees
				// only the reply.
				foreach (byte b in data)
				{
					char c = (char)b;
					if (c == 0x00) break;
					outData.Append(Char.ToUpper(c));
				}

				// An empty reply throws here; the catch handles it and also falls back to the base
				// query.
				if (outData[0] == 'E')
				{
					supportsDeviceQuery = false;
					return base.QueryDevice();
				}

				string portName = string.Empty;
				int outIndex = 0;
				for (int i = 0; i < outData.Length; i++)
				{
					if ((outData[i] == 'V') || (outData[i] == 'I'))
						continue;
					else if (outData[i] == 'D')
						continue;
					else if (outData[i] == ' ')
					{
						int input = Int32.Parse(portName) - 1;
						int old = GetOutput(outIndex);
						base.SetOutput(outIndex, input);
						if (old != input)
							fireOutputChanged(outIndex, input);
						outIndex++;
						portName = string.Empty;
					}
					else
					{
						portName = portName + outData[i];
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Exception in Extron QueryDevice: " + ex.Message);
				return base.QueryDevice();
			}
		}

		public override bool QueryOutput(int output)
		{
			try
			{
				string cmd;
				byte[] data = new byte[RX_BUFF_SIZE];
				// Output 0 is queried as "1%".
				cmd = (output + 1).ToString() + "%";
				if (!Retrieve(GetByteArray(cmd), TerminationType.Value, 10, RxTimeout, ref data))
				{
					fireCommunicationFailure();
					return false;
				}
				string rxData = GetString(data);
				// An error reply returns false without raising the failure event; an empty reply
				// throws and is caught below.
				if (rxData[0] == 'E')
					return false;
				// Reading starts three characters past "IN", or at the start if "IN" is absent.
				// Spaces are skipped and digits collected until any other character, so "IN 12"
				// yields 12, stored as input 11.
				int index = rxData.IndexOf("IN", 0);
				if (index >= 0)
					index += 3;
				else
					index = 0;
				StringBuilder str = new StringBuilder();
				while (index < rxData.Length)
				{
					if (rxData[index] == ' ')
						index++;
					else if (Char.IsNumber(rxData[index]))
						str.Append(rxData[index++]);
					else
						break;
				}
				string input = str.ToString();
				int uiInput;
				if (String.IsNullOrEmpty(input) || !int.TryParse(input, out uiInput))
					return false;
				uiInput--;
				//no need to send the command since we know the current setting
				int old = GetOutput(output);
				base.SetOutput(output, uiInput); //using base so we don't send another command
				if (old != GetOutput(output))
					fireOutputChanged(output, GetOutput(output));
				return true;
			}
			catch (Exception ex)
			{
				TraceQueue.Error(this, ex, "Exception querying Extron output: " + ex.Message);
				return false;
			}
		}
	}

	public class Extron_IP : Extron, ITelnetRouter, IPRouter
	{
		#region ITelnetRouter Members

		public int RemotePort { get; set; } = 23;

		#endregion

		public Extron_IP()
		{
			// After each 150 s of inactivity, OnInactivityTimeout runs and queries the whole
			// device as a keep-alive.
			InactivityTimeoutMode = InactivityTimerMode.RaiseOnPredefinedInterval;
			InactivityTimeout = System.TimeSpan.FromSeconds(150);
		}

		protected override bool initializeTransport()
		{
			try
			{
				System.Net.IPAddress remoteAddress;
				// A RemoteIP that does not parse as an address, including null, fails setup
				// without creating a transport.
				if (!System.Net.IPAddress.TryParse(RemoteIP, out remoteAddress))
				{
					TraceQueue.Warn(this, "Invalid remote IP: " + RemoteIP);
					return false;
				}

				transport = new TelnetSocket(new System.Net.IPEndPoint(remoteAddress, this.RemotePort));
				return transport.Startup();
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Exception initializing transport: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Holds the transport lock for all attempts, so other callers on the same SyncRoot wait. A
		/// 50 ms pause precedes each of the three attempts, so a dead link costs about three times
		/// (50 ms plus the timeout) before returning false.
		/// </summary>
		protected override bool Retrieve(byte[] TxData, TerminationType RxTermType, int RxTermVal, int RxTimeout, ref byte[] RxData)
		{
			if (isVirtual || transport == null)
				return false;
			lock (transport.SyncRoot)
			{
				//do up to 3 retries due to reported flakeyness on Extron IP remotes
				for (int count = 0; count < 3; count++)
				{
					System.Threading.Thread.Sleep(50);
					if (base.Retrieve(TxData, RxTermType, RxTermVal, RxTimeout, ref RxData))
						return true;
				}
				TraceQueue.Warn(this, "Retrieve failed after max retries");
				return false;
			}
		}

		private bool SendPing()
		{
			bool success = this.QueryDevice();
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
