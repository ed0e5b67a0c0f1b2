/*
 * Drives a router with text commands ending in CR, over serial or, in the IP variants, over a raw
 * TCP connection. SetOutput caches the tie, sends "RTEMP output input" and then "TAKE 1", unless
 * commands are being stacked, in which case SendStack sends the TAKE. The audio variants repeat
 * the input in RTEMP. QueryOutput asks "RTEMP?" for one output and stores the number after '='
 * through base.SetOutput, so nothing is switched. Folsom_MatrixPRO_IP uses its own TcpClient and
 * checks the link before each command.
 */
using System;
using System.Text;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
	[RouterDescription(Manufacturer = "Folsom")]
	[RouterSerialSettings(BaudRate=57600)]
	public class Folsom_MatrixPRO : SerialRouterBase
	{
		public Folsom_MatrixPRO()
		{
			RxTimeout = 200;
			baudRate = 57600;
		}

		protected virtual string getSetOutputCommand(int output, int input)
		{
			// Ports are sent 1-based: output 0, input 2 gives "RTEMP 1 3" with CR.
			return string.Format("RTEMP {0} {1}\r", output + 1, input + 1);
		}

		public override void SetOutput(int Output, int Input)
		{
			int old = GetOutput(Output);
			base.SetOutput(Output, Input);

			if (isVirtual)
				return;

			bool success = true;

			//"RTEMP" means "set video/audio together", "TAKE" means "commit changes"

			string cmd = getSetOutputCommand(Output, Input);
			// The TAKE is skipped when RTEMP is not acknowledged; the cached tie stays updated
			// either way.
			if (!this.sendCmdGetAck(cmd)) success = false;

			if (success && !this.isStacking)
			{
				cmd = "TAKE 1\r";
				if (!this.sendCmdGetAck(cmd)) success = false;
			}

			if (old != GetOutput(Output))
				fireOutputChanged(Output, Input);
			if (!success)
				fireCommunicationFailure();
		}

		private bool sendCmdGetAck(string command)
		{
			byte[] rxData = new byte[RX_BUFF_SIZE];
			// Success only means a byte equal to the terminator value arrived before the timeout;
			// the reply text is not checked.
			return this.Retrieve(GetByteArray(command), TerminationType.Value, 35, this.RxTimeout, ref rxData);
		}

		public override bool QueryOutput(int Output)
		{
			if (Output < 0 || Output > 2048)
			{
				// Out-of-range outputs return false without raising the failure event.
				TraceQueue.Warn(this, "Invalid output selected for query: " + Output.ToString());
				return false;
			}

			string cmd = string.Format("RTEMP? {0}\r", Output + 1);
			byte[] rxData = new byte[RX_BUFF_SIZE];

			if (!Retrieve(GetByteArray(cmd), TerminationType.Value, 35, this.RxTimeout, ref rxData))
			{
				TraceQueue.Warn(this, "Retrieve failed to Folsom MatrixPRO router.");
				fireCommunicationFailure();
				return false;
			}

			try
			{
				// Copies bytes up to the first zero, upper-cased.
				StringBuilder data = new StringBuilder(rxData.Length);
				foreach (byte b in rxData)
				{
					char c = (char)b;
					if (c == 0x00)
						break;
					data.Append(char.ToUpper(c));
				}
				string response = data.ToString();

				int parseIndex = response.IndexOf("=");
				if (parseIndex < 0)
				{
					TraceQueue.Warn(this, "Failed to find start index for parser in response.");
					return false;
				}

				string parsedResponse = string.Empty;
				// The index advances inside the condition, so digits are read from the character
				// after '=' until the first non-digit or the end: "...=12" gives "12", stored as
				// input 11.
				while ((parseIndex < response.Length - 1) && char.IsNumber(response[parseIndex += 1]))
					parsedResponse += response[parseIndex].ToString();
				if (string.IsNullOrEmpty(parsedResponse))
				{
					TraceQueue.Warn(this, "Parsed response was not in an expected format: " + parsedResponse);
					return false;
				}

				int input = Int32.Parse(parsedResponse) - 1;
				// A number beyond the input count is stored as -1, meaning no tie.
				if (input >= this.Inputs) input = -1;
				//don't want to drive the router here so execute base version and fire event
				int prevTie = GetOutput(Output);
				base.SetOutput(Output, input);
				if (prevTie != GetOutput(Output))
					fireOutputChanged(Output, input);

				return true;
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Exception querying output: " + ex.Message);
				return false;
			}
		}

		#region Stacking

		public override void StartStacking()
		{
			base.StartStacking();
		}

		public override void SendStack()
		{
			// Sends only the TAKE; a failure here raises no event.
			this.sendCmdGetAck("TAKE 1\r");
		}
		#endregion
	}

	public class Folsom_MatrixPRO_With_Audio : Folsom_MatrixPRO
	{
		protected override string getSetOutputCommand(int output, int input)
		{
			// The input appears twice: output 0, input 2 gives "RTEMP 1 3 3".
			return string.Format("RTEMP {0} {1} {1}\r", output + 1, input + 1);
		}
	}

	public class Folsom_MatrixPRO_IP : Folsom_MatrixPRO, IPRouter
	{
		#region Properties

		public int RemotePort { get; set; } = 23;
		#endregion

		#region Private members
		/// <summary>
		/// Connection used in place of the base transport; initializeTransport replaces it and
		/// shutdownTransport closes it.
		/// </summary>
		private System.Net.Sockets.TcpClient client;
		private System.Net.Sockets.NetworkStream stream;
		#endregion

		public Folsom_MatrixPRO_IP()
		{
			// Each reply may take up to 255 ms of silence before the read gives up.
			RxTimeout = 255;
		}

		protected bool ensureConnection()
		{
			if (isVirtual) return false;

			//clear old data from buffer, if any remains
			string data = "\r\n";
			// The probe is a bare CR LF sent with verifyConnection false, so it does not call
			// ensureConnection again. Only a reply containing the terminator within RxTimeout
			// counts as a live link; otherwise the connection is rebuilt.
			byte[] rxData = new byte[1024];

			//if connection looks healthy, return
			if (stream != null && client != null && this.Retrieve(GetByteArray(data), TerminationType.Value, 35, this.RxTimeout, ref rxData, false))
				return true;

			//we are probably dead, try to restore connection
			TraceQueue.Info(this, "Attempting recovery of Folsom MatrixPRO IP (telnet) connection");
			return initializeTransport();
		}

		protected void shutdownTransport()
		{
			if (stream != null)
			{
				stream.Close();
				stream = null;
			}

			if (client != null)
			{
				client.Close();
				client = null;
			}
		}

		protected override bool initializeTransport()
		{
			try
			{
				// Closes any existing stream and client first, so a reconnect does not leave the
				// old socket open; a failed connect is logged and returns false.
				shutdownTransport();

				//attempt connection
				client = new System.Net.Sockets.TcpClient(RemoteIP, RemotePort);
				stream = client.GetStream();
				return true;
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Exception initializing transport: " + ex.Message);
				return false;
			}
		}

		protected override bool Retrieve(byte[] TxData, TerminationType RxTermType, int RxTermVal, int RxTimeout, ref byte[] RxData)
		{
			// Every ordinary call verifies the link first, so each command costs an extra CR LF
			// round trip.
			return Retrieve(TxData, RxTermType, RxTermVal, RxTimeout, ref RxData, true);
		}

		protected bool Retrieve(byte[] TxData, TerminationType RxTermType, int RxTermVal, int RxTimeout, ref byte[] RxData, bool verifyConnection)
		{
			if (isVirtual) return false;

			//attempt to re-establish a dead connection
			if (verifyConnection)
			{
				if (!this.ensureConnection())
				{
					TraceQueue.Warn(this, "Unable to send Folsom IP command, because IP connection is not available.");
					return false;
				}
			}

			//send data and wait for response
			try
			{
				//clear receive buffer
				while (stream.DataAvailable) stream.ReadByte();

				//send data
				stream.Write(TxData, 0, TxData.Length);

				//wait for response
				DateTime last = DateTime.Now;
				int i = 0;
				// Reads one byte at a time until the terminator, a full buffer or RxTimeout ms
				// with no new byte. The terminator is not stored, and a full buffer ends the loop
				// with false. With RxTimeout 255, the wait ends 255 ms after the last byte,
				// polling every 20 ms.
				while (i < RxData.Length)
				{
					//new data received, so process
					if (stream.DataAvailable)
					{
						last = DateTime.Now;
						int dataVal = stream.ReadByte();
						if (dataVal == -1) continue; //end of stream

						//found end value (or 0 byte)?
						if ((RxTermType == Calrevel.Peripherals.Transports.TerminationType.Length && i == RxTermVal) ||
							(RxTermType == Calrevel.Peripherals.Transports.TerminationType.Value && (byte)dataVal == RxTermVal))
						{
							return true; //stop, we are done
						}

						//store next received byte
						RxData[i++] = (byte)dataVal;
					}
					else
					{
						//if timeout from last data received, stop waiting and return
						if ((last.Add(new TimeSpan(0, 0, 0, 0, RxTimeout)).Subtract(DateTime.Now).TotalMilliseconds < 0))
							return false;

						//give up some time, because we're a cooperative citizen!
						System.Threading.Thread.Sleep(20);
					}
				}
			}
			catch (Exception ex)
			{
				// Socket errors, including a missing stream when verification is off, are logged
				// and end in false.
				TraceQueue.Warn(this, "Exception in retrieve: " + ex.Message);
			}

			return false;
		}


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

	public class Folsom_MatrixPRO_IP_With_Audio : Folsom_MatrixPRO_IP
	{
		protected override string getSetOutputCommand(int output, int input)
		{
			return string.Format("RTEMP {0} {1} {1}\r", output + 1, input + 1);
		}
	}
}
