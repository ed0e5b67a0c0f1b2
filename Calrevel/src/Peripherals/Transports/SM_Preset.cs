/*
 * Drives a networked serial multiplexer over UDP. SourceMaster is a lazily created shared instance
 * that builds 12-byte command headers, turns port numbers 0–7 into a flag byte, picks the master
 * or slave IP from that byte and exchanges packets with remote port 9998 through a SyncUdpSocket.
 * Create must run before use, because it calls Startup to obtain the socket, and every socket send
 * happens under the syncRoot lock. SourceMasterSerialPort wraps one port number, forwards each
 * call to the shared instance and logs its LastErrorMessage on failure. Replies are checked for
 * their address and result bytes, and their payload, which starts after a 6-byte response header,
 * is copied into the caller's buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Calrevel.Net;
using System.Threading;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Transports
{
    public class SourceMaster : ITransport
    {
        #region Transport for SourceMaster

        #region Interface

        /// <summary>
        /// Raised by OnIPAddressChanged when MasterIP or SlaveIP is set to a different address.
        /// </summary>
        public event EventHandler IPAddressChanged;

        #region Public Definitions
        public const string DefaultMasterIP = "172.16.3.1";
        public const string DefaultSlaveIP = "172.16.3.2";

        #endregion

        public bool Initialized
        {
            get { return initialized; }
        }
        public int DelayAfterCommand { get { return delayAfterCommand; } set { delayAfterCommand = value; } }
        public string LastErrorMessage { get { return lastErrorMessage; } }
        public IPAddress MasterIP
        {
            // Falls back to parsing DefaultMasterIP whenever the field is null, so assigning null
            // still yields the default address for sends.
            get { if (masterIP != null) return masterIP; else return IPAddress.Parse( DefaultMasterIP); }
            set {
                // object.Equals compares address values, so assigning an equal IPAddress instance
                // does not raise IPAddressChanged.
                if (!object.Equals(masterIP, value)) { masterIP = value; OnIPAddressChanged(EventArgs.Empty); }
            }
        }
        public IPAddress SlaveIP
        {
            get { if (slaveIP != null) return slaveIP; else return IPAddress.Parse(DefaultSlaveIP); }
            set {
                if (!object.Equals(slaveIP, value)) { slaveIP = value; OnIPAddressChanged(EventArgs.Empty); }
            }
        }

        protected void OnIPAddressChanged(EventArgs e)
        {
            if (IPAddressChanged != null) IPAddressChanged(this, e);
        }

        /// <summary>
        /// Callers such as SourceMasterSerialPort lock on this same object so that their call
        /// sequences do not interleave with other socket use.
        /// </summary>
        public object SyncRoot { get { return syncRoot; } set { syncRoot = value; } }
        #endregion

        #region Implementation

        #region Public Members
        /// <summary>
        /// Null until Startup succeeds and again after Shutdown; SetPortSpeed and Retrieve return
        /// false while it is null.
        /// </summary>
        public SyncUdpSocket socket;
        public const int CLIENT_PORT = 9999;
        public const int SRM_PORT = 9998;
        /// <summary>
        /// SetPortSpeed uses this value, and getSocketTimeout adds 2 to it, so each unit gets a 62
        /// ms wait.
        /// </summary>
        public const int DEFAULT_TIMEOUT = 60;  //Time in MS
        public const int RECEIVE_BUFFER = 2048;
        /// <summary>
        /// Created once by Create and reused by every later Create, Destroy and
        /// SourceMasterSerialPort call.
        /// </summary>
        private static SourceMaster staticSrm;
        /// <summary>
        /// Returns the shared instance and runs Startup whenever it is not initialized, so a call
        /// after Destroy reconnects the socket.
        /// </summary>
        public static SourceMaster Create()
        {
            if (staticSrm == null)
                staticSrm = new SourceMaster();
            if (!staticSrm.Initialized)
                staticSrm.Startup();
            return staticSrm;
        }

        public static void Destroy()
        {
            if (staticSrm != null)
                staticSrm.Shutdown();
        }

        /// <summary>
        /// Shutdown runs first so that a repeated Startup begins from a cleared state. On any
        /// exception the instance is shut down again and false is returned, which leaves
        /// Initialized false.
        /// </summary>
        public bool Startup()
        {
            Shutdown();
            try
            {
                lock (syncRoot)
                {
                    socket = SharedDeviceSocket.GetInstance(CLIENT_PORT);
                }
                initialized = true;
                return true;
            }
            catch
            {
                Shutdown();
                return false;
            }
        }

        /// <summary>
        /// Clears the flag before dropping the socket reference so that the next Create calls
        /// Startup again. The socket is only dereferenced here, not closed.
        /// </summary>
        public void Shutdown()
        {
            try
            {
                initialized = false;
                lock (syncRoot)
                {
                    socket = null;
                }
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, e, "Exception shutting down: " + e.Message);
            }
        }



        public string GetMacAddress(System.Net.IPAddress address)
        {
            return Utilities.GetMacAddress(address);
        }

        /// <summary>
        /// Requires exactly 6 bytes. The 9-byte packet is 3 header bytes (destination, source and
        /// the SetMac command) followed by the MAC, and it is sent to the master address without
        /// waiting for a reply.
        /// </summary>
        public bool SetMacAddress(byte[] macAddress)
        {
            if (macAddress == null || macAddress.Length != 6)
                return false;
            byte[] packet = new byte[9];
            packet[0] = (byte)Destination.SourceMaster;
            packet[1] = (byte)Destination.Controller;
            packet[2] = (byte)SourceMasterCommandType.SetMac;
            for (int i = 0; i < macAddress.Length; i++)
                packet[i + 3] = macAddress[i];
            lock (syncRoot)
            {
                return socket.Transmit(packet, new IPEndPoint(MasterIP, SourceMaster.SRM_PORT));
            }
        }

        /// <summary>
        /// All validation happens before anything is sent: stop bits must be 1 or 2, and two stop
        /// bits require Parity.None. The ports decide whether the master, the slave or both receive
        /// the command. Each reply lands in the same ReceiveBuffer, so when both units are
        /// addressed only the last reply is checked.
        /// </summary>
        public bool SetPortSpeed(SerialPortConfiguration Config, params string[] Ports)
        {
            if (socket == null) return false;
            if (Config == null) throw new NullReferenceException("Supplied Configuration cannot be null");
            if (Ports.Length == 0) throw new ArgumentException("No ports supplied for port speed configuration.");
            if (Config.StopBits != 1 && Config.StopBits != 2)
                throw new InvalidOperationException("Stop bits specified must be either 1 or 2");
            if (Config.PortParity != Parity.None && Config.StopBits == 2)
                throw new InvalidOperationException("Port Parity must be null when using two stop bits.");

            byte[] Data = new byte[10];
            byte[] ReceiveBuffer = new byte[RECEIVE_BUFFER];
            IPAddress remote;
            // For example, ports "1" and "5" give flags 0x22, and getTxAddress then sees both
            // nibbles set and answers Both.
            byte Flags = getFlags(Ports);
            SourceMasterDestination txDestination = getTxAddress(Flags, out remote);

            Data[0] = (byte)SourceMaster.Destination.SourceMaster;
            Data[1] = (byte)SourceMaster.Destination.Controller;
            Data[2] = (byte)SourceMasterCommandType.SetConfig;
            // The baud rate is sent as a divider value. Bytes 3 and 4 both carry it, bytes 6 and 7
            // carry the parity, and bytes 8 and 9 carry the stop-bit code (0 for one stop bit, 1
            // for two).
            Data[3] = getBRG(Config.BaudRate);
            Data[4] = Data[3];
            //Retrieve Parity
            Data[6] = (byte)Config.PortParity;
            Data[7] = (byte)Config.PortParity;

            //Retrieve Stop Bits
            Data[8] = (byte)(Config.StopBits == 1 ? 0 : 1);
            Data[9] = (byte)(Config.StopBits == 1 ? 0 : 1);

            bool sent = true;
            lock (syncRoot)
            {
                if (txDestination == SourceMasterDestination.Master || txDestination == SourceMasterDestination.Both)
                {
                    // Byte 5 selects the unit, 0 for the master address and 1 for the slave
                    // address. It is set just before each send because the same array is reused.
                    Data[5] = 0;
                    if (!socket.Retrieve(Data, ReceiveBuffer, getSocketTimeout(DEFAULT_TIMEOUT), MasterIP, SourceMaster.SRM_PORT, false))
                        sent = false;
                }
                if (txDestination == SourceMasterDestination.Slave || txDestination == SourceMasterDestination.Both)
                {
                    Data[5] = 1;
                    if (!socket.Retrieve(Data, ReceiveBuffer, getSocketTimeout(DEFAULT_TIMEOUT), SlaveIP, SourceMaster.SRM_PORT, false))
                        sent = false;
                }
            }
            if (sent)
            {
                SerialPortConfiguration confirmed = parseSerialConfig(ReceiveBuffer);
                // The reply holds the divider, not the requested rate, so the expected rate is
                // rounded the same way. For 9600 the divider is 31, and getBaudRate(31) = 20000000
                // / 2048 = 9765, which is the value the parsed reply must match.
                int receivedBaud = getBaudRate(getBRG(Config.BaudRate));
                if (confirmed.StopBits == Config.StopBits && confirmed.PortParity == Config.PortParity && confirmed.BaudRate == receivedBaud)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads a config reply. Byte 2 must be the GetConfig or SetConfig code, byte 3 is the
        /// divider, byte 9 is the stop-bit code (1 means two stop bits) and byte 7 is the parity
        /// value.
        /// </summary>
        protected SerialPortConfiguration parseSerialConfig(byte[] Config)
        {
            if (Config == null) throw new NullReferenceException("Supplied configuration byte array was null");
            if (Config[2] != (int)SourceMasterCommandType.GetConfig && Config[2] != (int)SourceMasterCommandType.SetConfig)
                throw new ArgumentException("Configuration header information is invalid or corrupt.");
            SerialPortConfiguration newConfig = new SerialPortConfiguration();
            newConfig.BaudRate = getBaudRate(Config[3]);
            newConfig.StopBits = (Config[9] == 1 ? 2 : 1);
            newConfig.PortParity = (Parity)Config[7];
            return newConfig;
        }
        /// <summary>
        /// This transport function allows the user to transmit data to a particular serial port, and then wait for data to be received.  The return data is populated into the ReturnData array.
        /// The timeout value is specified in Ms, and is limited to 255 Ms.
        /// </summary>
        public bool Retrieve(byte[] TransmitData, byte[] ReturnData, int Timeout, params string[] Ports)
        {
            // Passing 0 as the termination character selects length termination, so the expected
            // reply length is ReturnData.Length.
            lock (syncRoot)
            {
                return Retrieve(TransmitData, ReturnData, 0, Timeout, Ports);
            }
        }
        /// <summary>
        /// Length termination is mapped to 0 so that the core overload reads by length, and other
        /// types pass termValue as the stop byte. A termValue of 0 therefore also selects length
        /// termination.
        /// </summary>
        public bool Retrieve(byte[] txBuffer, byte[] rxBuffer, Calrevel.Peripherals.Transports.TerminationType termType, int termValue, int rxTimeout, params string[] options)
        {
            return Retrieve(txBuffer, rxBuffer, termType == Calrevel.Peripherals.Transports.TerminationType.Length ? 0 : termValue, rxTimeout, options);
        }

        /// <summary>
        /// The core exchange used by every other send path. The header encodes either length
        /// termination with ReturnData.Length or a terminating byte, plus the timeout and the port
        /// flags, and the packet is sent up to MAX_RETRY times until the socket reports success. An
        /// empty ReturnData skips the response check, which is how Transmit works; otherwise the
        /// payload length from response byte 4 is copied from after the 6-byte response header,
        /// capped at ReturnData.Length.
        /// </summary>
        public bool Retrieve(byte[] TransmitData, byte[] ReturnData, int TerminationCharacter, int Timeout, params string[] Ports)
        {
            // Cleared at entry so that LastErrorMessage describes only this call.
            lastErrorMessage = string.Empty;
            if (socket == null) return false;
            // The allowed range matches the single header byte the timeout is written into.
            if (Timeout > 255 || Timeout < 0)
                throw new ArgumentOutOfRangeException("Timeout", Timeout, "Timeout cannot be larger than 255 or smaller than 0");
            byte[] ReceivedData = new byte[RECEIVE_BUFFER];
            byte Flags = (getFlags(Ports));
            IPAddress IP;

            // IP is the master address for Master or Both and the slave address for Slave. It is
            // null when no valid port was given.
            SourceMasterDestination txAddress = getTxAddress(Flags, out IP);
            byte[] header = null;
            if (TerminationCharacter == 0)
                header = getTxHeader((byte)TransmitData.Length, SourceMasterCommandType.Retrieve, TerminationType.Length, (byte)ReturnData.Length, (byte)Timeout, Flags);
            else
                header = getTxHeader((byte)TransmitData.Length, SourceMasterCommandType.Retrieve, TerminationType.Value, (byte)TerminationCharacter, (byte)Timeout, Flags);
            //Combine Packet Header with Transmit Data to Form CompletePacket
            byte[] dataPacket = new byte[header.Length + TransmitData.Length];
            header.CopyTo(dataPacket, 0);
            TransmitData.CopyTo(dataPacket, header.Length);

            bool twoWayComm = (txAddress == SourceMasterDestination.Both);

            bool retVal = false;
            lock (syncRoot)
            {
                try
                {
                    // Up to three attempts. A false result simply retries, while an exception ends
                    // the loop and propagates after the finally block.
                    for (int i = 0; i < MAX_RETRY; i++)
                    {
                        retVal = socket.Retrieve(dataPacket, ReceivedData, getSocketTimeout(Timeout), IP, SRM_PORT, twoWayComm);
                        if (retVal)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    // The pause runs after the attempts even on an exception, and the lock is
                    // still held. This spaces consecutive commands by delayAfterCommand ms (16 by
                    // default).
                    if (delayAfterCommand != 0) Thread.Sleep(delayAfterCommand);
                }

            }

            if (retVal)
            {
                // Transmit passes an empty array, so socket success alone counts as success.
                if (ReturnData.Length == 0) return true;
                if (successResponse(ReceivedData, out lastErrorMessage))
                {
                    // Response byte 4 is the payload length. For example, 10 bytes reported with
                    // an 8-byte ReturnData copies 8 bytes starting at offset 6.
                    int receivedBytes = ReceivedData[4];
                    int bytesToPopulate = Math.Min(receivedBytes, ReturnData.Length);
                    Array.Copy(ReceivedData, SourceMasterResponse.Length, ReturnData, 0, bytesToPopulate);
                    return true;
                }
            }
            else
            {
                lastErrorMessage = ("SourceMaster retrieve socket operation failed.");
            }
            ReturnData = null;
            return false;
        }
        /// <summary>
        /// The number of socket attempts Retrieve makes per call.
        /// </summary>
        const int MAX_RETRY = 3;

        /// <summary>
        /// This Transport function allows the user to transmit data from all of the specified ports at once.  This a broadcast transmit command, where no return data is received from any of the specified ports.
        /// </summary>
        public bool Transmit(byte[] TransmitData, params string[] Ports)
        {
            // A broadcast uses an empty return buffer and the 2 ms broadcast timeout, which
            // becomes a header timeout byte of 1 and a socket wait of 4 ms.
            lock (syncRoot)
            {
                return Retrieve(TransmitData, new byte[0], 0, MAX_BROADCAST_TIMEOUT, Ports);
            }
        }

        #endregion

        #region Protected Members

        protected bool initialized;
        /// <summary>
        /// Milliseconds slept after every Retrieve; 0 disables the pause.
        /// </summary>
        protected int delayAfterCommand = 16;
        protected string lastErrorMessage = string.Empty;
        /// <summary>
        /// Both addresses start at their defaults, so the null fallback in the getters only matters
        /// after null is assigned.
        /// </summary>
        protected IPAddress masterIP = IPAddress.Parse(DefaultMasterIP);
        protected IPAddress slaveIP = IPAddress.Parse(DefaultSlaveIP);
        private object syncRoot = new object();

        #region SourceMaster Hardware Definitions

        //SourceMaster Hardware Specific Constants
        public enum Destination
        {
            SourceMaster = 5,
            Controller = 4
        }

        /// <summary>
        /// Offsets for replies: byte 0 must equal 4 (controller), byte 1 must equal 5, and the
        /// payload starts at index 6.
        /// </summary>
        public struct SourceMasterResponse//Returned by Retrieve
        {
            public const byte Destination = 4;
            public const byte Source = 5;
            public const int Length = 6;
        }

        /// <summary>
        /// Length reads a count of bytes, while Value stops at a given byte.
        /// </summary>
        public enum TerminationType : int
        {
            Length = 0,
            Value = 1,
        };

        public enum SourceMasterCommandType : byte
        {
            Transmit = 0x00, 		//Binary command
            Retrieve = 0x01,        //Binary command
            SetConfig = 6,
            GetConfig = 5,
            SetMac = 4,
        }
        /// <summary>
        /// Bit flags, where Both is the union of Master and Slave.
        /// </summary>
        public enum SourceMasterDestination : int
        {
            None = 0,
            Master = 1,
            Slave = 2,
            Both = 1 | 2,
        }

        /// <summary>
        /// ToByteArray serializes this into 12 bytes: destination, source, command, flags, three
        /// zero bytes, receive port, transmit length, termination type, termination value and
        /// timeout.
        /// </summary>
        public struct SourceMasterHeader
        {
            const byte destination = (int)SourceMaster.Destination.SourceMaster;
            const byte source = (int)Destination.Controller;
            public SourceMasterCommandType Command;
            public TerminationType Terminator;
            public byte RxPort;
            public byte TxLength;
            public byte rxTerminator;
            public byte RxTermVal;
            public byte RxTimeout;
            private byte txFlags;
            public byte TxFlags
            {
                get { return txFlags; }
                // Setting the flags also recomputes RxPort, so any RxPort assigned before this is
                // replaced.
                set
                {
                    txFlags = value;
                    RxPort = getRxPort(value);
                }
            }
            public byte[] ToByteArray()
            {
                return new byte[]{
                destination,
                source,
                (byte)Command,
                TxFlags,
                0, 0, 0, //Register value is currently unused.
                RxPort,
                TxLength,
                (byte)Terminator,
                RxTermVal,
                RxTimeout
            };
            }

            /// <summary>
            /// Returns the index of the lowest set bit: flags 0x14 give 2, and zero flags give 0.
            /// </summary>
            private byte getRxPort(byte Flags)
            {
                for (int i = 0; i < 8; i++)
                    if ((Flags & (1 << i)) > 0)
                        return (byte)i;
                return 0;
            }
        }

        #endregion
        #region SourceMaster Shared Methods

        #region Common Methods

        /// <summary>
        /// Turns port strings into a bit mask. Entries that don't parse or fall outside 0–7 are
        /// silently skipped, and duplicates set the same bit, so {"2","4","x","9"} gives 0x14.
        /// </summary>
        protected byte getFlags(string[] Ports)
        {
            byte Flags = 0;
            for (int i = 0; i < Ports.Length; i++)
            {
                try
                {
                    int port = int.Parse(Ports[i]);
                    if (port >= 0 && port <= 0x07)
                        Flags = (byte)(Flags | (1 << port));
                }
                catch { }
            }
            return Flags;
        }

        /// <summary>
        /// Inverts clock / (64 * (BRG + 1)) with integer division, so 9600 baud gives (2083 - 64) /
        /// 64 = 31. A baud rate of 0 throws DivideByZeroException.
        /// </summary>
        protected byte getBRG(int Baud)
        {
            //self.__baudRate = clockRate/(64*(BRG+1))
            return (byte)((clockRateMhz / Baud - 64) / 64);
        }

        /// <summary>
        /// Returns the rate a divider produces; divider 31 gives 9765.
        /// </summary>
        protected int getBaudRate(byte BRG)
        {
            return (int)(clockRateMhz / (64 * (BRG + 1)));
        }

        /// <summary>
        /// Converts milliseconds into ticks of 13.1072 ms, rounded down plus one, so 60 ms gives 5
        /// and 255 ms gives 20. The result is always at least 1.
        /// </summary>
        protected byte getSourceMasterTimeoutValue(int OrigonalValue)
        {
            return (byte)(OrigonalValue / clockOverflowInMs + 1);
        }
        const int MAX_BROADCAST_TIMEOUT = 2;

        protected const long clockRateMhz = 20000000;
        protected const double clockOverflowInMs = 13.1072;
        protected const int socketTimeoutPadding = 2;
        /// <summary>
        /// The socket waits 2 ms longer than the requested timeout.
        /// </summary>
        private int getSocketTimeout(int OrigonalValue)
        {
            return OrigonalValue + socketTimeoutPadding;
        }
        private byte[] getTxHeader(int TxLength, SourceMasterCommandType Command, TerminationType Terminator, byte TerminationValue, byte RxTimeout, byte Flags)
        {
            SourceMasterHeader header = new SourceMasterHeader();
            header.Command = Command;
            // Replaced by the TxFlags assignment below, which stores the lowest selected port
            // instead.
            header.RxPort = 1;//Always Return Data on first Port listed
            header.RxTimeout = getSourceMasterTimeoutValue(RxTimeout);
            header.Terminator = Terminator;
            header.TxLength = (byte)TxLength;
            header.RxTermVal = TerminationValue;
            header.TxFlags = Flags;
            return header.ToByteArray();
        }

        /// <summary>
        /// Splits the flags into nibbles. Ports 0–3 (low nibble) select the master address and
        /// ports 4–7 (high nibble) select the slave address; with both nibbles set, the master
        /// address is returned with Both. Empty flags give None and a null address.
        /// </summary>
        protected SourceMasterDestination getTxAddress(byte PortFlags, out IPAddress remote)
        {
            byte mFlags = (byte)((0xF0 & PortFlags) >> 4);
            byte sFlags = (byte)(0x0F & PortFlags);
            if (sFlags > 0 && mFlags > 0)
            {
                remote = MasterIP;
                return SourceMasterDestination.Both;
            }
            else if (sFlags > 0)
            {
                remote = MasterIP;
                return SourceMasterDestination.Master;
            }
            else if (mFlags > 0)
            {
                remote = SlaveIP;
                return SourceMasterDestination.Slave;
            }
            else
            {
                remote = null;
                return SourceMasterDestination.None;
            }
        }
        /// <summary>
        /// Validates a reply in order: it must be non-null and at least 3 bytes long, byte 0 must
        /// be the controller code 4, byte 1 the SourceMaster code 5, and byte 2 must be zero.
        /// Result 3 is reported as a serial timeout naming the port in byte 3, and any other
        /// non-zero result is reported by its value.
        /// </summary>
        protected bool successResponse(byte[] ReceivedData, out string errorMessage)
        {
            errorMessage = "";
            if (ReceivedData == null)
            {
                errorMessage = ("Response rejected because received data was null");
                return false;
            }
            else if (ReceivedData.Length < 3)
            {
                errorMessage = (string.Format("Response rejected because received data was only {0} bytes", ReceivedData.Length));
                return false;
            }
            else if (ReceivedData[0] != (int)SourceMaster.Destination.Controller)
            {
                errorMessage = ("Response rejected because destination byte was incorrect.  Received: " + ReceivedData[0]);
                return false;
            }
            else if (ReceivedData[1] != (int)SourceMaster.Destination.SourceMaster)
            {
                errorMessage = ("Response rejected because source byte was incorrect.  Received: " + ReceivedData[1]);
                return false;
            }
            if (ReceivedData[2] != 0x00)
            {
                byte result = ReceivedData[2];

                if (result == 0x03)
                {
                    string portNumReport = ReceivedData.Length > 3 ? ReceivedData[3].ToString() : "<Unknown>";
                    errorMessage = (string.Format("Serial Timeout reported from SourceMaster port {0}.", portNumReport));
                }
                else
                {
                    errorMessage = ("Response rejected from SourceMaster module. Result byte was: " + ReceivedData[2]);
                }
                return false;
            }
            errorMessage = string.Empty;
            return true;
        }
        #endregion

        #endregion

        #endregion

        #endregion
    }
    /// <summary>
    /// Represents one port 0–7 of the shared SourceMaster. It forwards calls to that instance under
    /// its lock and logs the instance's last error as a warning when a call fails.
    /// </summary>
    public class SourceMasterSerialPort : ITransport, IMulticastTransport
    {
        #region IMulticastTransport Members

        public bool Transmit(byte[] transmitBuffer, IEnumerable<IMulticastTransport> transports)
        {
            // Each transport is cast to SourceMasterSerialPort, so any other IMulticastTransport
            // type throws InvalidCastException. The port numbers are passed on as the options
            // array.
            string[] ports = transports.Select(transport => ((SourceMasterSerialPort)transport).port.ToString()).ToArray();
            return Transmit(transmitBuffer, ports);
        }

        public bool Retrieve(byte[] txData, byte[] rxData, TerminationType terminationType, int terminationValue, int timeout, IEnumerable<IMulticastTransport> transports)
        {
            string[] ports = transports.Select(transport => ((SourceMasterSerialPort)transport).port.ToString()).ToArray();
            return Retrieve(txData, rxData, terminationType, terminationValue, timeout, ports);

        }

        #endregion

        private int port;
        public int Port
        {
            get { return port; }
            set
            {
                // The range check runs only when the value changes, so the constructor accepts 0
                // without checking because the field already holds 0.
                if (port != value)
                {
                    if (value < 0 || value > 0x07)
                        throw new ArgumentOutOfRangeException("Port", "Specified value is invalid.  Valid SourceMaster ports range from 0-7");
                    port = value;
                }
            }
        }
        public SourceMasterSerialPort(int port)
        {
            Port = port;
        }
        /// <summary>
        /// Reading this property calls Create, which may run Startup on the shared instance.
        /// </summary>
        public object SyncRoot
        {
            get { return SourceMaster.Create().SyncRoot; }
        }

        public bool Transmit(Byte[] txBuf, params string[] Options)
        {
            if (txBuf == null)
                throw new NullReferenceException("Transmit buffer cannot be null for a transmit request");
            // The outer lock keeps other callers that also lock SyncRoot from changing
            // LastErrorMessage between the transmit and the read of that message.
            lock (SyncRoot)
            {
                if (SourceMaster.Create().Transmit(txBuf, port.ToString()))
                {
                    return true;
                }
                else
                {
                    string transportError = SourceMaster.Create().LastErrorMessage;
                    if(!string.IsNullOrEmpty(transportError)) TraceQueue.Warn(this, transportError);
                    return false;
                }
            }
        }

        public bool Retrieve(Byte[] txData, Byte[] rxData, TerminationType terminationType, int terminationValue, int timeout, params string[] Options)
        {
            if (txData == null) throw new NullReferenceException("Transmit buffer cannot be null in retrieve function");
            if (rxData == null) throw new NullReferenceException("Receive buffer cannot be null in retrieve function");

            lock (SyncRoot)
            {
                // Length termination is forwarded as 0, which reads rxData.Length bytes; any
                // other type forwards the termination value as the terminating byte.
                if (SourceMaster.Create().Retrieve(txData, rxData, terminationType == TerminationType.Length ? 0 : terminationValue, timeout, port.ToString()))
                {
                    return true;
                }
                else
                {
                    string transportError = SourceMaster.Create().LastErrorMessage;
                    if (!string.IsNullOrEmpty(transportError)) TraceQueue.Warn(this, transportError);
                    return false;
                }
            }
        }
        /// <summary>
        /// There is nothing to set up per port; the shared instance starts through Create.
        /// </summary>
        public bool Startup()
        {
            return true;
        }

        public void Shutdown()
        {
        }

    }
    #endregion
}
