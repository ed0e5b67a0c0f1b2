using System;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
	/// <summary>
	/// Class that implements the IP protocol for a Miranda NVision matrix router
	/// </summary>
	[RouterDescription(Manufacturer = "Miranda")]
	[TestedRouterModel("NV8500")]
	public class NVision_IP : RouterBase, ITelnetRouter, IPRouter, ILevelControlledRouter
	{
		#region Constructors

		public NVision_IP()
		{
			msDelayAfterCommand = 20;
		}
		#endregion Constructors

		#region Constants

		private const int retryCount = 3;
		private const int rxTimeout = 200;
		private const int headerByteCount = 16;
		private const uint controllerType = 0x0000F000;

		#endregion  Constants

		#region Public properties
		/// <summary>
		/// Property to set/get the remote port for the protocol
		/// </summary>
		public int RemotePort { get; set; } = 5194;
		#endregion

		#region Private fields

		private uint sequenceNumber = 0;
		#endregion

		#region Inherited methods

		public bool UsernamePasswordRequired => false;

		/// <summary>
		/// Sets the username to use to log in to the router
		/// </summary>
		public string Username { get; set; }

		/// <summary>
		/// Sets the password to use to log in to the router
		/// </summary>
		public string Password { get; set; }

		public string RemoteIP { get; set; }

		public bool RemoteIPUserDefinable => true;

		public bool RemotePortUserDefinable => true;

		protected override bool initializeTransport()
		{
			return initializeTelnetTransport(10);
		}

		/// <summary>
		/// Method that tells the router to route the given input to the given output
		/// </summary>
		/// <param name="Output">zero-based index of output to be routed</param>
		/// <param name="Input">zero-based index of input to route</param>
		public override void SetOutput(int Output, int Input)
		{
			// Each failed attempt fires a communication failure, so up to three failures can be
			// reported for one call.
			for (int retry = 0; retry < retryCount; retry++)
			{
				if (setOutput(Output, Input)) return;
			}
		}

		/// <summary>
		/// Implementation of setting the router output.
		/// </summary>
		/// <param name="Output">Output zero-based index</param>
		/// <param name="Input">Input zero-based index</param>
		/// <returns>true if no errors were encountered</returns>
		private bool setOutput(int Output, int Input)
		{
			// The cached input is read before the cache is overwritten so a real change can be
			// detected and announced once.
			int prevInput = GetOutput(Output);

			// The cache is updated before the router answers, so the change event fires even when
			// the exchange then fails.
			base.SetOutput(Output, Input);

			if (isVirtual) return true; // Allows us to set outputs for test/development without having a physical router connected

			// Payload fields are sent in this order: processor count, level, controller type, then
			// one-based input and output.
			uint[] commandData = new uint[]
			{
				1, // Number of processors to update (implies commandData to follow)
				Convert.ToUInt32(ControlLevel),
				Convert.ToUInt32(controllerType),
				Convert.ToUInt32(Input + 1), // Convert input and output index from base 0 to base 1 to satisfy NVision IP Protocol
				Convert.ToUInt32(Output + 1)
			};

			byte[] cmd = createDataPacket(0x00000050, commandData);
			byte[] response = new byte[MaxRouterOutputs];
			// A reply is treated as complete at 28 bytes: a 16-byte header followed by three
			// 4-byte words.
			bool success = transport.Retrieve(cmd, response, TerminationType.Length, 28, rxTimeout);

			//Check response type:
			if (success && (response[15] != 0x50))
			{
				TraceQueue.Warn(this, "Unexpected response from router: " + response[15]);
				success = false;
			}

			// Check for a change of the router output state
			if (prevInput != GetOutput(Output)) fireOutputChanged(Output, Input);

			// Check if the packet service command was successful
			if (!success) fireCommunicationFailure();

			return success;
		}

		/// <summary>
		/// Method that performs a query operation on the given output, returning true on
		/// success and false on transport failure, querying the actual output, and
		/// updating the local cache.
		/// </summary>
		/// <param name="Output">Output zero-based index</param>
		/// <returns>true on success; false on failure</returns>
		public override bool QueryOutput(int Output)
		{
			for (int retry = 0; retry < retryCount; retry++)
			{
				if (queryOutputs(Output, 1)) return true;
			}
			return false;
		}

		/// <summary>
		/// Method that performs a complete re-query operation on the device, returning
		/// true on success and false on transport failure, re-querying the actual device
		/// and updating the local cache.
		/// </summary>
		/// <returns>true on success; false on transport failure</returns>
		public override bool QueryDevice()
		{
			for (int retry = 0; retry < retryCount; retry++)
			{
				if (queryOutputs(0, Outputs)) return true;
			}
			return false;
		}
		#endregion

		#region Protected Methods

		protected bool queryOutputs(int startOutputIndex, int count)
		{
			uint[] commandData = new uint[]
			{
				Convert.ToUInt32(ControlLevel), // Control level
				Convert.ToUInt32(startOutputIndex + 1), // First output to be reported
				Convert.ToUInt32(count) // Number of output changes to be reported
			};
			// The expected length is 32 bytes of header and fixed fields plus 8 bytes per output;
			// for 8 outputs that is 32 + 64 = 96 bytes.
			int bytesExpected = 32 + (count * 8);
			// The receive buffer is sized to hold the whole expected reply.
			byte[] response = new byte[bytesExpected];

			byte[] cmd = createDataPacket(0x0000005E, commandData);
			if (!transport.Retrieve(cmd, response, TerminationType.Length, bytesExpected, rxTimeout)
				|| (response[15] != 0x5E))
			{
				TraceQueue.Warn(this, "Unexpected response from router: " + response[15]);
				return false;
			}

			int index = headerByteCount;
			// The first word after the header is read only to move the index past it.
			int updateLevel = getInt(response, ref index);

			int levelId = getInt(response, ref index);
			int firstChangedOutput = getInt(response, ref index) - 1;
			int numChangedOutputs = getInt(response, ref index);

			// A reply for another level, start output or count is rejected instead of being
			// applied to the wrong outputs.
			if ((ControlLevel != levelId) || (firstChangedOutput != startOutputIndex) || (numChangedOutputs != count))
			{
				TraceQueue.Warn(this, "Unexpected response from router.");
				return false;
			}

			//Read the output information:
			for (int i = 0; i < count; i++)
			{
				//Get controller type - this is not expected or used, but extracted:
				getInt(response, ref index);

				//Find the index of the input that is currently
				//routed to this output:
				int nInputIndex = getInt(response, ref index) - 1;

				int actualOutputIndex = startOutputIndex + i;
				//Check if it needs to be changed:
				int oldInput = GetOutput(actualOutputIndex);
				if (nInputIndex != oldInput)
				{
					// If changed, we have a new input for this output channel ... so update our output channel input
					// reference and fire off the event to let everyone know.
					base.SetOutput(actualOutputIndex, nInputIndex);
					fireOutputChanged(actualOutputIndex, nInputIndex);
				}
			}
			return true;
		}

		/// <summary>
		/// Reads a big-endian 32-bit value and advances the index by 4; bytes 00 00 01 02 give 258.
		/// </summary>
		private int getInt(byte[] data, ref int index)
		{
			int value = 0;

			value |= data[index++] << 24;
			value |= data[index++] << 16;
			value |= data[index++] << 8;
			value |= data[index++];

			return value;
		}

		/// <summary>
		/// Constructs an appropriate NVision transport packet.
		/// </summary>
		/// <param name="commandType">NVision command type as defined in the protocol.</param>
		/// <param name="commandData">Command data to be sent as part of the command.</param>
		/// <returns>NVision data packet encoded as a sequence of bytes.</returns>
		protected byte[] createDataPacket(uint commandType, uint[] commandData)
		{
			int dataLength = commandData.Length;
			// The header takes four words (headerByteCount bytes), so the packet is sized in
			// words as the header words plus the data words.
			int transportPacketLength = (headerByteCount / 4) + dataLength;
			uint[] packet = new uint[transportPacketLength];

			packet[0] = 0x0000000C; // Magic number
			// The sequence number is incremented on every packet, retries included, and wraps to
			// zero after uint.MaxValue.
			packet[1] = sequenceNumber++; // Sequence number
			// The length field is in bytes, four per word; a 4-word header plus five data words
			// gives 36.
			packet[2] = Convert.ToUInt32(transportPacketLength * 4); // Transport packet length (4 bytes per packet value)
			packet[3] = Convert.ToUInt32(commandType); // Request type (Command) to Service

			for (int i = 0; i < dataLength; i++) packet[4 + i] = commandData[i];

			// Convert our uint control packet now into a byte array
			int j = 0;
			byte[] dataBytes = new byte[transportPacketLength * 4];
			for (int i = 0; i < transportPacketLength; i++)
			{
				uint value = packet[i];

				// Each word is written most significant byte first, matching the order getInt
				// reads.
				dataBytes[j++] = (byte)(value >> 24);
				dataBytes[j++] = (byte)(value >> 16);
				dataBytes[j++] = (byte)(value >> 8);
				dataBytes[j++] = (byte)value;
			}

			return dataBytes;
		}
		#endregion Protected Methods

		#region ILevelControlledRouter Methods

		public int ControlLevel { get; set; }

		public int LevelCount { get; set; }

		#endregion ILevelControlledRouter Methods
	}
}
