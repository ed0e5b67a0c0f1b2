/*
 * Carries byte commands to a remote device over a TelnetSocket as hex text. Startup connects to
 * ServerIP, and when the socket raises ConnectionEstablished, a CRAT frame naming PortName opens a
 * session whose reply must be "1001". Retrieve frames each command as CMDS, a four-digit character
 * count and the uppercase hex of every byte but the last. It reads back twice as many hex
 * characters as reply bytes minus one, decodes them and appends a checksum from Bvw75. Running is
 * set only by a successful Startup, is cleared by Shutdown, and gates the public calls.
 */
using FENVAVEL.Logging;
using Calrevel.Peripherals.MachineControl;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Net.Sockets;


namespace Calrevel.Peripherals.Transports
{
    public class AMPSocket : ITransport
    {
        #region Consts & Members

            private const int connectionPort= 3811;
            /// <summary>
            /// Added to every caller's timeout in directRetrieve.
            /// </summary>
            private const int socketRxTimeout = 100;

            /// <summary>
            /// Outside a Startup call, this is non-null exactly when Running is true.
            /// </summary>
            private TelnetSocket socket;

        #endregion

        #region Public Access

            public bool Running
            {
                get;
                protected set;
            }

            public string ServerIP
            {
                get;
                protected set;
            }

            public string PortName
            {
                get;
                protected set;
            }

        #endregion

        #region Construction

            /// <summary>
            /// Only stores the values; a bad address or an empty port name is caught when Startup
            /// runs, which then returns false.
            /// </summary>
            public AMPSocket(string serverIP, string portName)
            {
                ServerIP = serverIP;
                PortName = portName;
            }

        #endregion

        #region ITransport Members

            private readonly object syncRoot = new object();

            public object SyncRoot
            {
                get { return syncRoot; }
            }

            public bool Transmit(byte[] transmitBuffer, params string[] options)
            {
                if (!Running)
                    return false;

                return false;
            }

            /// <summary>
            /// Sends the buffer as given, with no hex framing, and ignores the options; any
            /// exception is logged and turned into false.
            /// </summary>
            protected bool directTransmit(byte[] transmitBuffer, params string[] options)
            {
                try
                {
                    return socket.Transmit(transmitBuffer, new string[0]);
                }
                catch (Exception ex)
                {
                    TraceQueue.Warn(this, "Exception in transmit: " + ex.Message); 
                    return false;
                }
            }

            /// <summary>
            /// Handles only fixed-length replies. rxData.Length sets how many bytes are expected,
            /// and its last byte is filled with a locally computed checksum rather than read from
            /// the host.
            /// </summary>
            public bool Retrieve(byte[] txData, byte[] rxData, TerminationType terminationType, int terminationValue, int timeout, params string[] Options)
            {
                if (!Running)
                    return false;

                if (terminationType != TerminationType.Length)
                    throw new System.NotSupportedException("Value type response is not supported by this transport type");

                // With txData {0x20, 0x01, 0x21}, the last byte is clipped to give "2001", so the
                // frame is "CMDS00042001\n"; the count is in characters, not bytes.
                string outString = byteArrayToHexString(txData, true);
                string outValue = String.Format("CMDS{0:0000}{1}\n", outString.Length, outString);
                byte[] outBytes = Encoding.ASCII.GetBytes(outValue);

                // last byte is checksum
                byte[] inBytes = new byte[((rxData.Length - 1) * 2)];

                // For a 5-byte rxData, inBytes holds 8 characters that decode to 4 bytes; the wait
                // is timeout plus socketRxTimeout.
                if (!directRetrieve(outBytes, inBytes, TerminationType.Length, inBytes.Length, timeout, Options))
                {
                    TraceQueue.Warn(this, "Failed to retrieve data from remote host");
                    return false;
                }

                // Null characters are stripped during conversion. An odd-length or blank reply
                // yields an empty array, and any reply shorter than expected is rejected.
                string inString = Encoding.ASCII.GetString(inBytes);
                // A character that is not a hex digit makes Convert.ToByte throw FormatException,
                // which is not caught here and reaches the caller.
                byte[] inArray = hexStringToByteArray(inString);
                if (inArray.Length != rxData.Length - 1)
                {
                    TraceQueue.Warn(this, "Incomplete or invalid data received from remote host");
                    return false;
                }
                inArray.CopyTo(rxData, 0);

                // The checksum covers only the decoded bytes and goes in the final slot, for
                // example index 4 of a 5-byte rxData.
                byte checksumByte = Bvw75.CalculateCheckSum(inArray); 
                rxData[inArray.Length] = checksumByte;

                return true;
            }

            protected bool directRetrieve(byte[] txData, byte[] rxData, TerminationType terminationType, int terminationValue, int timeout, params string[] Options)
            {
                try
                {
                    return socket.Retrieve(txData, rxData, terminationType, terminationValue, socketRxTimeout + timeout, new string[0]);
                }
                catch (Exception ex)
                {
                    TraceQueue.Warn(this, "Exception in retrieve: " + ex.Message);
                    return false;
                }
            }

        #endregion

        #region Startup

            public bool Startup()
            {
                // Tears down any earlier socket first, so calling Startup again reconnects from
                // scratch.
                Shutdown();

                try
                {
                    IPAddress parsedAddress;
                    if (!IPAddress.TryParse(ServerIP, out parsedAddress))
                    {
                        TraceQueue.Info(this, "Unable to startup becuase supplied address is invalid");
                        return false;
                    }

                    if (String.IsNullOrEmpty(PortName))
                    {
                        TraceQueue.Info(this, "Unable to startup because supplied deck port name is not specified");
                        return false;
                    }

                    // The result does not show whether the CRAT session was accepted: that
                    // exchange runs from the ConnectionEstablished handler, and its outcome is
                    // only logged.
                    socket = new TelnetSocket(new IPEndPoint(parsedAddress, connectionPort));
                    socket.ConnectionEstablished += new Action(socket_ConnectionEstablished);
                    if (!socket.Startup())
                    {
                        TraceQueue.Warn(this, "Socket connection to remote server failed.");
                        return false;
                    }

                    Running = true;

                    return true;
                }
                catch (Exception ex)
                {
                    Shutdown();
                    TraceQueue.Warn(this, "Exception starting AMPSocket: " + ex.Message);
                    return false;
                }
                finally
                {
                    // Every path that leaves Running false, including the early returns, ends with
                    // the socket torn down; Shutdown has no effect if called again.
                    if (!Running)
                        Shutdown();
                }
            }

            /// <summary>
            /// Clears Running before releasing the socket. A new Action for the same method
            /// compares equal to the one that was added, so the unsubscribe removes it.
            /// </summary>
            public void Shutdown()
            {
                Running = false;

                if (socket != null)
                {
                    socket.ConnectionEstablished -= new Action(socket_ConnectionEstablished);
                    socket.Shutdown();
                    socket = null;
                }
            }

            private void socket_ConnectionEstablished()
            {
                initateConnection();
            }

            /// <summary>
            /// Waits up to 5100 ms for exactly four characters; any reply other than "1001" is
            /// logged as a refusal and returns false.
            /// </summary>
            private bool initateConnection()
            {
                try
                {
                    // PortName "A1" gives "CRAT0005202A1\n". The count 5 covers the literal 2, the
                    // two-digit name length and the name, which is why the name length has 3
                    // added.
                    string outValue = String.Format("CRAT{0:0000}2{1:00}{2}\n", PortName.Length + 3, PortName.Length, PortName);
                    byte[] outBytes = Encoding.ASCII.GetBytes(outValue);
                    byte[] inBytes = new byte[4];

                    if (!directRetrieve(outBytes, inBytes, TerminationType.Length, inBytes.Length, 5000))
                    {
                        TraceQueue.Warn(this, "Failed to initiate a session with the target device");
                        return false;
                    }

                    string inString = Encoding.ASCII.GetString(inBytes);
                    if (inString != "1001") // RACK
                    {
                        TraceQueue.Warn(this, "Received failure message when trying to connect to specified deck: " + inString);
                        return false;
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    TraceQueue.Warn(this, "Exception starting connection with remote deck: " + ex.Message);
                    return false;
                }
            }

        #endregion

        #region String <-> Byte Conversions
            /// <summary>
            /// Writes two uppercase hex digits per byte, so {0x0A, 0xFF} becomes "0AFF";
            /// clipChecksumByte skips the final byte, and null or empty input gives "".
            /// </summary>
            private string byteArrayToHexString(byte[] byteArray, bool clipChecksumByte = false)
            {
                if (byteArray == null || byteArray.Length == 0)
                    return String.Empty;

                StringBuilder sb = new StringBuilder(byteArray.Length);

                for (int index =0; index < byteArray.Length; index++)
                {
                    if (clipChecksumByte && index == byteArray.Length-1)
                    {  
                        break;
                    }

                    byte b = byteArray[index];
                    sb.AppendFormat("{0:X2}", b);
                }

                return sb.ToString();
            }

            private byte[] hexStringToByteArray(string hexString)
            {
                // Strips NUL padding before the length check. Pairs are read in base 16, so "0aff"
                // and "0AFF" both decode to {0x0A, 0xFF}.
                hexString = hexString.Replace("\0", String.Empty);

                if (String.IsNullOrWhiteSpace(hexString) || hexString.Length % 2 != 0)
                    return new byte[0];

                byte[] bArray = new byte[hexString.Length/2];

                for (int x=0;x<hexString.Length/2;x++)
                {
                    bArray[x] = Convert.ToByte(hexString.Substring(x*2,2),16);
                }

                return bArray;
            }
        #endregion
    }
    }
