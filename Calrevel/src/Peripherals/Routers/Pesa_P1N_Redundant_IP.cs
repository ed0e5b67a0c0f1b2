/*
 * Talks the P1N protocol over a telnet socket to a Pesa router with two frame controllers, taking
 * the standby's address as the primary's with its fourth byte incremented. isPrimaryFrameActive
 * selects which address is dialled, and ConnectToActiveFrame flips it and reconnects until a KCM
 * query reports the connected frame active. Every command goes through the string Retrieve
 * overloads. These wrap the text in SOH, a hex checksum and EOT, and extract the parenthesised
 * reply. On silence or an "(N)" reply they reconnect and resend a bounded number of times. Parsed
 * routes update the base-class cache and fire output-changed events.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
	[TestedRouterModel("Cheetah 3 (PERC 3000)", "6")]
	[RouterDescription(Manufacturer = "Pesa")]
	public class Pesa_P1N_Redundant_IP : SerialRouterBase, ITelnetRouter, IPRouter
	{
		protected const byte SOH = 0x01;
		protected const byte EOT = 0x04;

		/// <summary>
		/// When true, RemoteIP is dialled as given; when false, its fourth address byte is
		/// incremented first. ConnectToActiveFrame toggles this flag.
		/// </summary>
		private bool isPrimaryFrameActive;

		#region Inherited members

		/// <summary>
		/// Getter/Setter for RemotePort
		/// </summary>
		public int RemotePort { get; set; } = 12000;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public Pesa_P1N_Redundant_IP() : base()
		{
			isPrimaryFrameActive = true; // If primary fails to connect, we will attempt to connect to the standby...
			RxTimeout = 100;
		}

		#endregion

		#region SerialRouterBase Transport Init Override

		protected override bool initializeTransport()
		{
			return ConnectToActiveFrame();
		}

		/// <summary>
		/// With no transport yet, the current frame is tried first and kept if it reports active.
		/// Otherwise, including every reconnect while a transport exists, the flag is flipped and
		/// only the other controller is tried. Repeated calls therefore alternate between the two.
		/// </summary>
		protected bool ConnectToActiveFrame()
		{
			if (transport == null)
			{
				if (initializeTransportInternal())
				{
					if (QueryIsActiveFrame()) return true;
				}
			}

			// Alternate connection attempts between the primary and secondary controllers.
			isPrimaryFrameActive = !isPrimaryFrameActive;
			if (!initializeTransportInternal()) return false;

			// Test to see if the standby frame is active
			bool result = QueryIsActiveFrame();
			return result;
		}

		protected bool initializeTransportInternal()
		{
			// First, validate the incoming remote ip address - if this fails, abort immediately, no choice
			if (!IPAddress.TryParse(RemoteIP, out IPAddress address)) return false;

			// IP is valid; switch to the second controller if we are asking for a failover on the ip frame controller
			if (isPrimaryFrameActive == false)
			{
				// We are in failover mode - find the second ip controller on the pesa router and use it instead
				byte[] bytes = address.GetAddressBytes();
				bytes[3]++;
				address = new IPAddress(bytes);
			}

			// Last, create the device and initialize the telnet transport and return results
			try
			{
				// Any earlier connection is shut down and dropped before dialling, so at most one
				// socket is held by this object.
				if (transport != null)
				{
					transport.Shutdown();
					transport = null;
				}

				TraceQueue.Info(this, "Attempting connection to " + address);
				transport = new TelnetSocket(new IPEndPoint(address, this.RemotePort));
				return transport.Startup();
			}
			catch (Exception e)
			{
				string error = string.Format("{0} initializing transport connection to {1}: {2}", e.GetType().Name, address, e.Message);
				TraceQueue.Warn(this, error);
				return false;
			}
		}

		#endregion SerialRouterBase Transport Init Override

		#region SerialRouterBase IP Implementation

		public override void SetOutput(int output, int input)
		{
			SetOutputInternal(output, input);
		}

		/// <summary>
		/// The cache takes the new route before sending. A reply containing "G" is success. Any
		/// other reply is logged and fires the failure event, while an empty reply just returns
		/// false. The change event fires only when some reply arrived.
		/// </summary>
		protected virtual bool SetOutputInternal(int output, int input)
		{
			int prevInput = GetOutput(output);
			base.SetOutput(output, input);

			if (isVirtual) return true;

			bool success = false;
			string response = Retrieve("P1N,0,C,IS1,({0},{1})", output + 1, input + 1);

			if (!string.IsNullOrEmpty(response))
			{
				if (response.Contains("G")) success = true;
				else
				{
					string error = string.Format("Received unexpected response '{0}' when setting output {1} to input {2}", response, output + 1, input + 1);
					TraceQueue.Warn(this, error);
					fireCommunicationFailure();
				}

				if (prevInput != GetOutput(output)) fireOutputChanged(output, GetOutput(output));
			}

			return success;
		}

		protected bool QueryIsActiveFrame()
		{
			// Zero retries keep Retrieve from reconnecting here, since reconnection itself calls
			// this method to test the frame.
			string response = Retrieve(0, "P1N,0,C,KCM,");
			if (string.IsNullOrEmpty(response))
			{
				return false;
			}

			// Matching is case-insensitive, and "(active)" is checked before "(standby)".
			if (response.ToLower().Contains("(active)"))
			{
				return true;
			}
			if (response.ToLower().Contains("(standby)"))
			{
				return false;
			}

			string warning = string.Format("Received unrecognized response when requesting active frame status: '{0}'", response);
			TraceQueue.Warn(this, warning);
			return isPrimaryFrameActive; // default to previous value
		}

		public override bool QueryDevice()
		{
			string response = Retrieve("P1N,0,C,UD1");
			if (response == null) return false;
			// On "(R)" the query is sent once more; a second "(R)" fails the query.
			if (response.Contains("(R)")) // Indicates failover protocol is requested
			{
				response = Retrieve("P1N,0,C,UD1");
				if (response == null || response.Contains("(R)")) return false;
			}

			try
			{
				int index0 = response.IndexOf('(');
				int index1 = response.LastIndexOf(')');

				// A reply without parentheses leaves the cache unchanged and is still reported as
				// success.
				if (index0 < 0 || index1 < 0)
				{
					return true;
				}
				string str = response.Substring(index0, index1 - index0);

				// The last ")" is cut off before splitting, so "(1,l,5)(2,l,7)" yields "(1,l,5"
				// and "2,l,7", which the loop turns into "1,5" and "2,7".
				string[] outputs = str.Split(new string[] { ")(" }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string output in outputs)
				{
					// Entries look like "output,l,input"; replacing ",l," with a comma leaves
					// "output,input".
					string item = output.ToLower().Replace("(", string.Empty).Replace(",l,", ",");
					int routerOutput;
					int routerInput;

					string[] parts = item.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					if (!(parts.Length >= 2 && int.TryParse(parts[0], out routerOutput)) || !int.TryParse(parts[1], out routerInput))
					{
						TraceQueue.Warn(this, string.Format("Failed to parse response '{0}' from Query Device command (UD1) response: {1}", output, response));
						// One unparsable entry abandons the rest and falls back to the base-class
						// QueryDevice; entries before it are already cached.
						return base.QueryDevice();
					}

					routerOutput--;
					routerInput--;

					int prevInput = GetOutput(routerOutput);
					if (prevInput != routerInput)
					{
						base.SetOutput(routerOutput, routerInput);
						fireOutputChanged(routerOutput, routerInput);
					}
				}

				return true;
			}
			catch (Exception e)
			{
				TraceQueue.Warn(this, "Exception processing Pesa response: " + e.Message);
				return false;
			}
		}

		public override bool QueryOutput(int output)
		{
			string response = Retrieve("P1N,0,C,UD2,({0}),", output + 1);

			if (response == null) return false;
			if (response.Contains("(R)")) // Indicates failover protocol is requested
			{
				response = Retrieve("P1N,0,C,UD2,({0}),", output + 1);
				if (response == null || response.Contains("(R)")) return false;
			}

			try
			{
				// Parentheses are stripped and the reply is split on commas. The first field must
				// parse, and the third is the input, so a third field of 12 stores input 11. The
				// cache entry written is the requested output, not the parsed one.
				string[] parts = response.Replace("(", "").Replace(")", "").Split(new char[] { ',' });
				int routerOutput, routerInput;

				if (!(parts.Length >= 3 && int.TryParse(parts[0], out routerOutput))
					|| !int.TryParse(parts[2], out routerInput))
					return false;

				routerOutput--;
				routerInput--;

				int prevInput = GetOutput(output);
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
		}

		/// <summary>
		/// Default entry point with three reconnect-and-resend rounds, so one command can be sent
		/// up to four times.
		/// </summary>
		protected virtual string Retrieve(string cmdText, params object[] args)
		{
			return Retrieve(3, cmdText, args);
		}

		/// <summary>
		/// Returns the text from the first "(" to the last ")" of the reply, or null when nothing
		/// parsable arrived or an exception was thrown. While retries remain, an empty result or
		/// one containing "(N)" triggers up to five ConnectToActiveFrame attempts, 100 ms apart,
		/// and then a resend with one fewer retry. With no retries left, the reply is returned as
		/// is, "(N)" included.
		/// </summary>
		protected virtual string Retrieve(int remainingRetries, string cmdText, params object[] args)
		{
			try
			{
				byte[] response = new byte[RX_BUFF_SIZE];
				string str = null;

				string cmd = AddSohChecksumEot(cmdText, args);

				if (Retrieve(GetByteArray(cmd), TerminationType.Value, EOT, RxTimeout, ref response))
				{
					if (!parseOutData(response, out str))
						TraceQueue.Warn(this, "Failed to parse response message: " + GetString(response));
				}

				// implementation of retries or frame failover...
				if (string.IsNullOrEmpty(str) || str.Contains("(N)"))
				{
					if (remainingRetries > 0)
					{
						// This check is only logged; the reconnect loop below still runs
						// afterwards.
						if (str != null && str.Contains("(N)") && QueryIsActiveFrame())
						{
							TraceQueue.Warn(this, "Potential race condition detected.  Command (N) returned but frame is now active...");
						}

						for (int i = 0; i < 5; ++i)
						{
							TraceQueue.Warn(this, "Failed to communicate with current active frame.  Attempting re-connection...");
							// Each attempt made while a transport exists flips to the other frame,
							// so the attempts alternate between the two controllers.
							if (ConnectToActiveFrame())
							{
								TraceQueue.Info(this, "Connection to active frame established.");
								return Retrieve(remainingRetries - 1, cmdText, args);
							}
							TraceQueue.Warn(this, string.Format("Failed to connect to active frame on attempt {0} of {1}", i, 5));
							Thread.Sleep(100);
						}
						TraceQueue.Warn(this, "Unable to connect to an active frame.  Command retrieve failed.");
						return null;
					}
				}

				return str;
			}
			catch (Exception e)
			{
				TraceQueue.Warn(this, "Exception processing Pesa response: " + e.Message);
				return null;
			}
		}


		/// <summary>
		/// The checksum covers everything after SOH, trailing comma included, taken modulo 256 as
		/// two uppercase hex digits. For example, "AB" becomes "AB," with sum 65+66+44=175, so "AF"
		/// is written before EOT.
		/// </summary>
		protected string AddSohChecksumEot(string command, params object[] args)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(Convert.ToChar(SOH));
			sb.AppendFormat(command, args);

			// certain commands require that the command string end in a trailing comma character
			if (sb[sb.Length - 1] != ',') sb.Append(",");

			// Adjust our checksum for only after soh
			int checksum = 0;
			for (int i = 1; i < sb.Length; i++) checksum += sb[i];
			checksum %= 256;

			sb.Append(checksum.ToString("X2"));
			sb.Append(Convert.ToChar(EOT));

			return sb.ToString();
		}


		/// <summary>
		/// Returns the span from the first "(" through the last ")". A "(" at position 0 is not
		/// accepted, and when either bracket is missing the output is null and false is returned.
		/// </summary>
		protected bool parseOutData(byte[] response, out string data)
		{
			string str = Encoding.ASCII.GetString(response);
			int index0 = str.IndexOf('(');
			int index1 = str.LastIndexOf(')') + 1;

			if (index0 > 0 && index1 > 0)
			{
				data = str.Substring(index0, index1 - index0);
				return true;
			}
			data = null;
			return false;
		}
		#endregion SerialRouterBase IP Implementation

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
