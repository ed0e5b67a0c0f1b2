#if NETWORK && ROUTERS

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Routers
{
	#region UtahScientific_RCP3

	/// <summary>
	/// Implementation of Utah Scientific RCP3 IP API
	/// </summary>
	[RouterDescription(Manufacturer = "Utah Scientific")]
	[TestedRouterModel("Series 400")]
	public class UtahScientific_RCP3_IP : SerialRouterBase, IPRouter, ILevelControlledRouter
	{
		private const int messageHeaderSize = 6;
		protected class RCP3HeaderSignature
		{
			public byte MessageInterface { get; private set; }
			public byte MessageCommandType { get; private set; }
			public byte MessageResponseType { get; private set; }
			public RCP3HeaderSignature(byte commandType, byte responseType, byte interfaceType = 18)
			{
				MessageCommandType = commandType;
				MessageResponseType = responseType;
				MessageInterface = interfaceType;
			}
		}
		protected enum RCP3MessageType : byte { Ping = 0, Verbosity = 1, Take = 2, QueryOutputs = 3 }
		private readonly SortedList<RCP3MessageType, RCP3HeaderSignature> headerSignatures;

		protected Int32 PortOffset = 0;

		public int RemotePort { get; set; } = 5001;

		public UtahScientific_RCP3_IP() : base()
		{
			RxTimeout = 300;
			InactivityTimeoutMode = InactivityTimerMode.RaiseOnPredefinedInterval;
			InactivityTimeout = TimeSpan.FromSeconds(30);

			headerSignatures = new SortedList<RCP3MessageType, RCP3HeaderSignature>();
			headerSignatures.Add(RCP3MessageType.Ping, new RCP3HeaderSignature(254, 253, 3));
			headerSignatures.Add(RCP3MessageType.Verbosity, new RCP3HeaderSignature(0x00, 0x01, 4));
			headerSignatures.Add(RCP3MessageType.Take, new RCP3HeaderSignature(0x00, 0x01));
			headerSignatures.Add(RCP3MessageType.QueryOutputs, new RCP3HeaderSignature(0x16, 0x17));
		}

		protected override bool initializeTransport() =>
			base.initializeTCPTransport(10)
			&& DisableVerbosity()
			&& SendPing();

		/// <summary>
		/// Tells switcher to keep quiet about any spontaneous updates
		/// </summary>
		/// <returns></returns>
		private bool DisableVerbosity()
		{
			byte[] txData = new byte[2];
			return RetrieveRCPMessage(RCP3MessageType.Verbosity, txData, 2, out _);
		}
		/// <summary>
		/// Ensures rcp3 comms are still active
		/// </summary>
		private bool SendPing()
		{
			bool isSuccess = RetrieveRCPMessage(RCP3MessageType.Ping, new byte[0], 1, out _);
			if (isSuccess)
				TraceQueue.Debug(this, "Success sending ping to switcher");
			else
				TraceQueue.Warn(this, "Failed to send ping to switcher");
			return isSuccess;
		}

		/// <summary>
		/// Pings the switcher to keep the connection alive
		/// </summary>
		protected override void OnInactivityTimeout() => SendPing();

		public override bool QueryDevice()
		{
			return base.QueryDevice();
		}

		/// <summary>
		/// Queries the router for the input currently assigned to the given output.
		/// </summary>
		/// <param name="Output">The output for which to get the current input assignment.</param>
		public override bool QueryOutput(Int32 Output)
		{
			return QueryOutputs(Output, 1);
		}

		protected bool QueryOutputs(Int32 startOutput, Int32 outputCount)
		{
			Int32 realOutput = startOutput + PortOffset;
			byte[] txData = new Byte[]
			{
				(byte)(realOutput >> 8),
				(byte)realOutput,
				(byte)(outputCount >> 8),
				(byte)outputCount,
			};
			Int32 expectedResponseLength = outputCount * 32 * 2 + txData.Length;
			if(!RetrieveRCPMessage(RCP3MessageType.QueryOutputs, txData, expectedResponseLength, out byte[] response))
			{
				TraceQueue.Warn(this, "Failed to query for output status");
				return false;
			}

			for (var i = 0; i < txData.Length; i++)
			{
				byte sentByte = txData[i];
				byte echoedByte = response[i];
				if(sentByte != echoedByte)
				{
					TraceQueue.Warn(this, "Invalid response header received when querying outputs");
					return false;
				}
			}
			
			for(var outputIndex = 0; outputIndex < outputCount; outputIndex++)
			{
				Int32 startIndexForOutput = outputIndex * 32 * 2 + txData.Length + 2 * ControlLevel;
				Int32 input = 0;
				input |= response[startIndexForOutput++] << 8;
				input |= response[startIndexForOutput++];
				if (input > -1 && input < UInt16.MaxValue)
					input -= PortOffset;
				Int32 output = startOutput + outputIndex;
				Int32 oldInput = GetOutput(output);
				base.SetOutput(output, input);
				if (oldInput != GetOutput(output))
					fireOutputChanged(output, input);
			}
			return true;
		}

		/// <summary>
		/// Sets the current route. (Do not use this method for making a numbered salvo preset current. Use <see cref="M:RecallPreset(int)" /> for that.)
		/// </summary>
		/// <param name="Output">The number of the output for which to set the current input.</param>
		/// <param name="Input">The input to switch to the given output. An input of zero means no switch should take place, either because none has been assigned, or the user hit Ignore when prompted.</param>
		public override void SetOutput(Int32 output, Int32 input)
		{
			Int32 oldInput = GetOutput(output);
			base.SetOutput(output, input);
			// No messages necessary if virtual
			if (isVirtual)
				return;

			// Compensate for the port offset
			int realOutput = output + PortOffset;
			int realInput = input + PortOffset;
			byte[] txData = new byte[]
			{
				(byte)(realInput >> 8),
				(byte)realInput,
				(byte)(realOutput >> 8),
				(byte)realOutput,
				// Level needs to be plus 1 because levels are 0 based
				(byte)((ControlLevel + 1) >> 24),
				(byte)((ControlLevel + 1) >> 16),
				(byte)((ControlLevel + 1) >> 8),
				(byte)(ControlLevel + 1)
			};
			bool isSuccess = RetrieveRCPMessage(RCP3MessageType.Take, txData, 8, out byte[] rxData);
			if (oldInput != GetOutput(output))
				fireOutputChanged(output, input);
			if (!isSuccess)
				fireCommunicationFailure();
		}

		#region RCP3 Transport
		private bool RetrieveRCPMessage(RCP3MessageType type, byte[] txData, int expectedRxDataLength, out byte[] rxData)
		{
			return RetrieveRCPMessage(headerSignatures[type], txData, expectedRxDataLength, out rxData);
		}

		private bool RetrieveRCPMessage(RCP3HeaderSignature type, byte[] txData, int expectedRxDataLength, out byte[] rxData)
		{
			var expectedBufferSize = messageHeaderSize + expectedRxDataLength;
			var txBuffer = buildMessage(type, txData);
			var rxBuffer = new Byte[expectedBufferSize];
			if (Retrieve(txBuffer, Calrevel.Peripherals.Transports.TerminationType.Length, expectedBufferSize, RxTimeout, ref rxBuffer))
			{
				if (parseMessage(rxBuffer, out byte responseType, out rxData))
				{
					if (responseType == type.MessageResponseType && rxData.Length == expectedRxDataLength)
						return true;
				}
			}
			rxData = null;
			return false;
		}

		private byte[] buildMessage(RCP3MessageType type, byte[] data)
		{
			return buildMessage(headerSignatures[type], data);
		}

		private byte[] buildMessage(RCP3HeaderSignature type, byte[] data)
		{
			if (data == null) data = new byte[0];
			Int32 sum = 0;
			// Get sum of data
			if (data.Length != 0)
			{
				for (Int32 i = 0; i < data.Length; i++)
					sum += data[i];
			}

			var final = new byte[messageHeaderSize + data.Length];
			final[0] = type.MessageInterface; // Interface type
			final[1] = type.MessageCommandType;
			final[2] = (byte)sum;
			final[3] = 0;									// Checksum MSB, not used in RCP3, always set to zero
			final[4] = (byte)(data.Length >> 8);			// Size MSB
			final[5] = (byte)data.Length;					// Size LSB
			if (data.Length != 0)
			{
				Array.Copy(data, 0, final, messageHeaderSize, data.Length);
			}
			return final;
		}

		private bool parseMessage(byte[] fullMessage, out byte responseType, out byte[] data)
		{
			// Init
			responseType = 0;
			data = null;

			// Quick fail
			if (fullMessage == null || fullMessage.Length < messageHeaderSize) return false;

			// Construct
			Int32 size = fullMessage[4] << 8 | fullMessage[5];
			if (size > fullMessage.Length - messageHeaderSize) return false;
			byte checkMatch = fullMessage[2];
			Int32 checkSum = 0;
			for (Int32 i = 0; i < size; i++)
			{
				checkSum += fullMessage[messageHeaderSize + i];
			}

			if ((byte)checkSum != checkMatch) return false;		// Check the checksum
			responseType = fullMessage[1];						// Command byte

			data = new byte[size];
			if (size > 0)
			{
				Array.Copy(fullMessage, messageHeaderSize, data, 0, size);
			}
			return true;
		}
		#endregion

		#region ILevelControlledRouter Members
		/// <summary>
		/// Gets or sets the control level used for switching
		/// </summary>
		public Int32 ControlLevel { get; set; }

		/// <summary>
		/// Gets the number of control levels supported by this device
		/// </summary>
		public Int32 LevelCount { get; set; }
		#endregion
		#region IPRouter Members
		public String RemoteIP { get; set; }
		public Boolean RemoteIPUserDefinable => true;
		public Boolean RemotePortUserDefinable => true;
		#endregion
	}

	#endregion

	#region UtahScientific_UTAH_100
	/// <summary>
	/// Implementation of Utah Scientific UTAH-100 IP API 
	/// </summary>
	[RouterDescription(Manufacturer = "Utah Scientific")]
	[TestedRouterModel("UTAH-100/UDS")]
	public class UtahScientific_UTAH_100_IP : UtahScientific_RCP3_IP 
	{
		public UtahScientific_UTAH_100_IP() : base()
		{
			PortOffset = 1;
		}
	}
	#endregion

	#region Virtual
	public class Virtual : RouterBase, IStackingRouter
	{
		public Virtual() : base()
		{
		}

		public override Boolean QueryDevice()
		{
			return true;
		}

		// <see cref="ITransport.Initialize">ITransport.Initialize</see>
		protected override bool initializeTransport()
		{
			return true;
		}

		public override void SetOutput(int Output, int Input)
		{
			base.SetOutput(Output, Input);
			fireOutputChanged(Output, Input);
		}

		public override bool QueryOutput(Int32 Output)
		{
			return true;
		}

		public override int GetOutput(int Output)
		{
			return base.GetOutput(Output);
		}

		public override void StartStacking()
		{
			base.StartStacking();
		}

		public override void SendStack()
		{
			base.SendStack();
		}
	}
	#endregion
}

#endif
