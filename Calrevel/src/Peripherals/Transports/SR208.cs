/*
 * Sends serial data through a networked SR208 unit over UDP. A lazily created shared SR208 maps a
 * logical port 0–3 to a main port, a sub-port flag and either the master or the slave address. It
 * builds a 9-byte request header and exchanges packets on port 9999 through a static SyncUdpSocket
 * guarded by the static syncRoot. Create must be called first so that Startup obtains the socket.
 * Transmit splits data into chunks of at most 255 bytes and waits for an acknowledgement per
 * chunk, while Retrieve sends one request and retries up to three times until the reply reports
 * success.
 */
using System;
using System.Net;
using System.Net.Sockets;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Transports
{
	/// <summary>
	/// Serial Transport for SR208 06-0420-01, A
	/// </summary>
	public class SR208 : ISerialTransport, ITransport
	{
        #region ITransport Members

        public event EventHandler IPAddressChanged;

        /// <summary>
        /// The setter replaces the static lock object that every SR208 caller shares.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return syncRoot;
            }
            set
            {
                syncRoot = value;
            }
        }
        #endregion

        #region Public Const Definitions
        /// <summary>
        /// Also used as the chunk size for transmit packets and as the limit on a Retrieve
        /// request's length.
        /// </summary>
        public const int MaxTimeout = 0xFF;
        const int RetrieveRetry = 3;
        #endregion
        #region Hardware Specific Definitions
        public enum Destination : byte
        {
            GenericConsole = 0x00,
            GenericPortex = 0x01,
            Controller = 0x02,
            SR208 = 0x03
        }
        public enum SR208CommandType :byte
        {
            Transmit = 0x00,
            Receive = 0x01,
            Config = 0x02,
            Tally = 0x03,
            SetMac = 0x04,
            GetConfig = 0x05
        }
        /// <summary>
        /// Field order is the wire order, and Length matches the 9 bytes that ToByteArray returns.
        /// </summary>
        private struct sr208Header //Preceedes Data Packets
        {
            public byte Destination;
            public byte Source;
            public byte Command;
            public byte Port;
            public byte SubPort;
            public byte TxLength;
            public byte RxTerminator;
            public byte RxTermVal;
            public byte RxTimeout;

            public byte[] ToByteArray()
            {
                return new byte[]{
                    Destination, Source, Command, Port, SubPort, 
                    TxLength, RxTerminator, RxTermVal, RxTimeout};
            }

            public static int Length = 9;
        }
        public enum SR208Result : byte
        {
            Success = 0,
            Unknown = 1,
            Busy = 2,
            Timeout = 3,
            TxOverrun = 4,
            RxOverrun = 5
        };
        /// <summary>
        /// Replies carry destination, source, result, port ID and payload length in bytes 0–4, with
        /// the payload starting at offset 6.
        /// </summary>
        protected struct sr208ResponseHeader //Precedes returned data
        {
            public byte byDestination;
            public byte bySource;
            public byte byResult;
            public byte byPortID;
            public byte nDataLength;
            public const int Length = 6;
        }
        #endregion

		#region Public Members
		public const string DefaultMasterIP = "172.16.1.253";
		public const string DefaultSlaveIP = "172.16.1.254";

		public IPAddress MasterIP
		{
			// No address is assigned initially, so until one is set the getter parses
			// DefaultMasterIP on each read.
			get { if (masterIP != null) return masterIP; else return IPAddress.Parse(DefaultMasterIP); }
			set { 
                if (!Object.Equals(masterIP, value))
                {
                    masterIP = value;
                    OnIPAddressChanged(EventArgs.Empty);
                }
            }
		}

		public IPAddress SlaveIP
		{
			get { if (slaveIP != null) return slaveIP; else return IPAddress.Parse(DefaultSlaveIP); }
			set {
                if (!Object.Equals(slaveIP, value))
                {
                    slaveIP = value;
                    OnIPAddressChanged(EventArgs.Empty);
                }
            }
		}
        public bool Initialized { get; private set; }

        protected void OnIPAddressChanged(EventArgs e)
        {
            if (IPAddressChanged != null) IPAddressChanged(this, e);
        }

		#endregion
		#region Protected Members
		public const int Client_Port = 9999;
		public const int SR208_Port = 9999;
        /// <summary>
        /// Static, so every instance and every Create call share one socket, and Shutdown on any
        /// instance clears it.
        /// </summary>
        private static SyncUdpSocket socket;
        /// <summary>
        /// Public and static, so outside code can lock on it to keep its own calls from
        /// interleaving with SR208 traffic.
        /// </summary>
        public static object syncRoot = new object();

        const int PEXERR_SUCCESS				= 0;
        const int DEST_BYTE = 0;
        const int SRC_BYTE = 1;
        const int RESULT_BYTE = 2; //Only in response
        const int PORTID_BYTE = 3; //Only in response
        const int LENGTH_BYTE = 4; //Only in response

        protected System.Net.IPAddress masterIP;
		protected System.Net.IPAddress slaveIP;

		#endregion

		#region Construction

        Parity parity = Parity.None;
        int stopBits = 1;
        private SR208()
		{
		}
        private static SR208 static208;
        /// <summary>
        /// Returns the shared instance and runs Startup whenever it is not initialized, so a call
        /// after Destroy reconnects.
        /// </summary>
        public static SR208 Create()
        {
            if (static208 == null)
                static208 = new SR208();
            if (!static208.Initialized)
                static208.Startup();
            return static208;
        }

        public static void Destroy()
        {
            if (static208 != null)
                static208.Shutdown();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Char.IsNumber also accepts non-ASCII numeric characters, and an empty string returns
        /// true.
        /// </summary>
        protected bool isNumeric(string Value)
        {
            if (Value == null)
                return false;
            foreach (char c in Value)
            {
                if (!Char.IsNumber(c))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// SubPort is the index of the lowest set flag bit for Receive commands and the raw flag
        /// byte otherwise. Flags 32 give 5 for Receive and 32 for Transmit, and zero flags give 0.
        /// </summary>
        private byte[] getHeader(int Port, byte[] txData,
            SR208CommandType Command, byte PortFlags, byte RxTermType, byte TerminationValue, byte RxTimeout)
        {
            sr208Header Header = new sr208Header();
            byte subPort = 0;
            for (byte b = 0; b < 8; b++)
            {
                if ((PortFlags & (1 << b)) > 0)
                {
                    subPort = b;
                    break;
                }
            }
            Header.Command = (byte)Command;
            Header.Port = (byte)Port;
            Header.RxTimeout = RxTimeout;
            Header.RxTerminator = RxTermType;
            Header.Destination = (byte)Destination.SR208;
            Header.Source = (byte)Destination.Controller;
            Header.TxLength = (byte)txData.Length;
            Header.RxTermVal = TerminationValue;
            if (Command == SR208CommandType.Receive)
                Header.SubPort = subPort;
            else
                Header.SubPort = PortFlags;
            return Header.ToByteArray();
        }
        /// <summary>
        /// Maps logical port 0 to main port 0 on the master, 1 to main port 1 with flags 2 on the
        /// master, 2 to main port 2 on the slave, and 3 to main port 1 with flags 32 on the slave.
        /// Any other value fails and gives IPAddress.None.
        /// </summary>
        protected bool getPortAndFlags(int Port, out byte MainPort, out byte Flags, out IPAddress Address)
        {
            switch (Port)
            {
                case 0:
                    MainPort = 0;
                    Flags = 0;
                    Address = MasterIP;
                    return true;
                case 1:
                    MainPort = 1;
                    Flags = 2;
                    Address = MasterIP;
                    return true;
                case 2:
                    MainPort = 2;
                    Flags = 0;
                    Address = SlaveIP;
                    return true;
                case 3:
                    MainPort = 1;
                    Flags = 32;
                    Address = SlaveIP;
                    return true;
                default:
                    MainPort = 0;
                    Flags = 0;
                    Address = IPAddress.None;
                    return false;
            }
        }
        /// <summary>
        /// Requires Bits of 1 or 2 and a mapped port. The port only chooses the master or slave
        /// address, because the 8-byte Config packet carries just the bit count. It is sent without
        /// waiting for a reply.
        /// </summary>
        public bool SetStopBits(int Port, int Bits)
        {
            if (socket == null)
            {
                TraceQueue.Warn(this, "Unable to set stop bits because socket is null");
                return false;
            }
            TraceQueue.Info(this, string.Format("Setting SR208 Port {0} Stop Bits to {1}", Port, Bits));
            if ((Bits != 1 && Bits != 2) || !getPortAndFlags(Port, out byte MainPort, out byte Flags, out IPAddress Address))
                return false;
            byte[] Data = new byte[8] { (byte)Destination.SR208, (byte)Destination.Controller, (byte)SR208CommandType.Config, (byte)Bits, 0, 0, 0, 0 };
            lock (syncRoot)
            {
                return socket.Transmit(Data, new IPEndPoint(Address, SR208_Port));
            }
        }

        #endregion

        #region Transport Interface
        /// <summary>
        /// Shutdown first clears the static socket, so a fresh socket is fetched every time. On an
        /// exception the socket stays null and Initialized stays false.
        /// </summary>
        public bool Startup()
        {
            try
            {
                Shutdown();
                if (socket == null)
                {
                    lock (syncRoot)
                    {
                        socket = SharedDeviceSocket.GetInstance(Client_Port);
                    }
                }
                Initialized = true;
                return true;
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, e, "Exception starting up SR208 instance: " + e.Message);
                socket = null;
                return false;
            }
        }
        public void Shutdown()
        {
            Initialized = false;
            lock (syncRoot)
            {
                socket = null;
            }
        }
        #endregion
		#region Implicitly Implemented ISerialTransport Methods

		int currentPort;
		public int Port { get{ return currentPort;} set {currentPort = value;}}
		/// <summary>
		/// Fixed at 9600; setting any other value throws.
		/// </summary>
		public int BaudRate
		{
			get { return 9600; }
			set { if (value != 9600) throw new NotSupportedException("SR208 does not support baud rates other than 9600"); }
		}

		/// <summary>
		/// Stored only on this object; nothing is sent to the unit when it changes.
		/// </summary>
		public Parity Parity
		{
			get { return parity; }
			set { parity = value; }
		}

		public int StopBits
		{
            get{ return stopBits;}
			// A changed value is stored first and is then sent with SetStopBits, but only while a
			// socket exists.
			set
			{
				if (stopBits != value)
				{
					stopBits = value;
                    if (socket != null)
                        SetStopBits(Port, value);
				}
			}
		}
        #endregion
        #region ISerialTransport Members
        /// <summary>
        /// Null data or an unmapped Port returns false without sending anything. An empty buffer
        /// needs no packets and also returns false.
        /// </summary>
        bool ITransport.Transmit(byte[] TransmitBuffer, params string[] Options)
        {
			bool ret = false;
            if (TransmitBuffer != null)
            {
                if (getPortAndFlags(Port, out byte MainPort, out byte Flags, out IPAddress PortAddress))
                {
                    byte[] ReceivedData = new byte[2048];

                    // For example, 600 bytes gives 600 / 255 = 2 with 90 left over, so three
                    // packets of 255, 255 and 90 bytes are sent.
                    int requiredPackets = TransmitBuffer.Length / MaxTimeout;
                    if (TransmitBuffer.Length % MaxTimeout > 0)
                        requiredPackets++;
                    for (int i = 0; i < requiredPackets; i++)
                    {
                        int len;
                        int startPos = i * MaxTimeout;
                        if ((startPos + MaxTimeout) > TransmitBuffer.Length)
                            len = TransmitBuffer.Length - startPos;
                        else
                            len = MaxTimeout;

                        byte[] data = new byte[len];
                        for (int j = 0; j < len; j++)
                            data[j] = TransmitBuffer[startPos + j];

                        byte[] Data = new byte[sr208Header.Length + data.Length];
                        getHeader(MainPort, data, SR208CommandType.Transmit, Flags, 0, 0, 0).CopyTo(Data, 0);
                        data.CopyTo(Data, sr208Header.Length);

                        lock (syncRoot)
                        {
                            // Each chunk waits up to 30 ms for an acknowledgement, which must be
                            // addressed to the controller and carry a zero result byte.
                            ret = socket.Retrieve(Data, ReceivedData, 30, PortAddress, SR208_Port, false);
                        }
                        if (ret && ReceivedData != null)
                            ret = ReceivedData[DEST_BYTE] == (byte)Destination.Controller && ReceivedData[RESULT_BYTE] == PEXERR_SUCCESS;
                        if (!ret)
                        {
                            TraceQueue.Warn(this, "SR208 Transmit failed.");
                            return false;////Failed to send packet
                        }
                    }
                }
            }
			return ret;
		}

		/// <summary>
		/// The timeout is clamped to 255 ms, and requests over 255 bytes or an unmapped Port return
		/// false. There are up to three attempts: a socket failure, a reply not addressed to the
		/// controller or a non-success result each move on to the next attempt. On success,
		/// min(length byte, RxData.Length) bytes are copied starting at offset 6.
		/// </summary>
		bool ITransport.Retrieve(byte[] TxData, byte[] RxData, TerminationType rxTermType, int rxTermValue, int timeout, params string[] Options)
		{
            if (timeout > MaxTimeout)
                timeout = MaxTimeout;
            if (TxData.Length > MaxTimeout || !getPortAndFlags(Port, out byte MainPort, out byte Flags, out IPAddress PortAddress))
                return false;

			// Sized for the 6-byte response header plus RxData.Length payload bytes.
			byte[] ReceivedData = new byte[sr208ResponseHeader.Length + RxData.Length];
			byte[] Data = new byte[sr208Header.Length + TxData.Length];
			// The termination type, termination value and timeout are cast to bytes as they are
			// written into the header.
			getHeader(MainPort, TxData, SR208CommandType.Receive, Flags, (byte)rxTermType, (byte)rxTermValue, (byte)timeout).CopyTo(Data, 0);
			TxData.CopyTo(Data, sr208Header.Length);

            for (int i = 0; i < RetrieveRetry; i++)
			{
                bool ret;
                lock (syncRoot)
                {
                    ret = socket.Retrieve(Data, ReceivedData, timeout, PortAddress, SR208_Port, false);
                }
                if (!ret)
                {
                    TraceQueue.Warn(this, "SR208 Socket Retrieve Failed.");
                    continue;
                }
                if (ReceivedData[DEST_BYTE] == (byte)Destination.Controller)
                {
                    SR208Result result = (SR208Result)ReceivedData[RESULT_BYTE];
                    if (result == SR208Result.Success)
                    {
                        int dataPop = ReceivedData[LENGTH_BYTE];
                        dataPop = Math.Min(RxData.Length, dataPop);
                        for (int j = 0; j < dataPop; j++)
                            RxData[j] = ReceivedData[sr208ResponseHeader.Length + j];
                        return true;
                    }
                    TraceQueue.Warn(this, "SR208 Serial Retrieve failed.  SR208 result: " + result.ToString());
                }
            }
            TraceQueue.Warn(this, "SR208 Retrieve operation failed.");
            return false;
        }
		#endregion
	}
}
