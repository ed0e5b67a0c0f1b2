/*
 * Controls a switcher with text commands of the form "OUTSRC output input", sending indices one
 * higher than the driver's own. The serial class writes a command and reads the reply through
 * SerialRouterBase. The IP subclass replaces Retrieve with its own byte-by-byte reader on a
 * TcpClient stream. Before each command, that reader checks the link with an "ECHO OFF" round trip
 * and reconnects if it fails. After connecting, the password line is the first exchange.
 */
using System;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    /// <summary>
    /// A driver that communicates the the RGB/Prodigy MMR protocol.
    /// </summary>
    [RouterDescription(Manufacturer = "RGB Spectrum")]
    [RouterSerialSettings]
    public class RGB_Spectrum_Linx : SerialRouterBase
    {
        /// <summary>
        /// Initializes an instance of this type.
        /// </summary>
        public RGB_Spectrum_Linx()
        {
            // Each reply is awaited for up to 255 ms.
            RxTimeout = 255;
        }

        /// <summary>
        /// Performs routing to specified output,input pair.
        /// </summary>
        /// <param name="Output">The one-based output index value to change.</param>
        /// <param name="Input">The one-based input index value to link to the specified output.</param>
        public override void SetOutput(int Output, int Input)
        {
            int previous = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual) return;

            // For example, Output 2 and Input 0 send "OUTSRC 3 1\r".
            string sendStr = String.Format("OUTSRC {0} {1}\r", Output + 1, Input + 1);
            byte[] resp = new byte[50];

            // We just ignore the response.
            // We will request the outputs separately
            bool comm_success = Retrieve(GetByteArray(sendStr), TerminationType.Value, 62, RxTimeout, ref resp);

            if (!comm_success)
            {
                fireCommunicationFailure();
            }

            // Compared against the cached previous value, not a value read back from the device,
            // so the event fires even when the command failed.
            if (Input != previous)
                fireOutputChanged(Output, Input);
        }

        /// <summary>
        /// Returns the integer between the first prefix and the next suffix after it, or -1. For
        /// example, "#3,1\r\n" gives 3 for "#" and ",", and 1 for "," and "\r".
        /// </summary>
        private int parseNumberFromString(string fullString, string prefix, string suffix)
        {
            if (String.IsNullOrEmpty(fullString)) return -1;

            int start = fullString.IndexOf(prefix);
            if (start < 0) return -1;

            start += prefix.Length;
            int stop = fullString.IndexOf(suffix, start);

            // stop <= start also rejects an empty span, such as "#,".
            if (stop <= start) return -1;

            int diff = stop - start;
            string numStr = fullString.Substring(start, diff);

            if (int.TryParse(numStr, out int num))
                return num;
            else
                return -1;
        }

        /// <summary>
        /// Queries for current routing of specified output.
        /// </summary>
        /// <param name="Output">The one-based output index value to check.</param>
        /// <returns>False on communication failure.</returns>
        public override bool QueryOutput(int Output)
        {
            if (Output < 0 || Output > 2048) return false;

            // For example, Output 4 sends "OUTSRC 5\r".
            string message = String.Format("OUTSRC {0}\r", Output + 1);
            byte[] resp = new byte[RX_BUFF_SIZE];

            // Reads until byte 46 arrives or RxTimeout passes.
            if (!Retrieve(GetByteArray(message), TerminationType.Value, 46, RxTimeout, ref resp))
            {
                fireCommunicationFailure();
                return false;
            }

            try
            {
                string respString = GetString(resp);

                // Response Format: "#<output #>,<input #>\r\n"
                int output = parseNumberFromString(respString, "#", ",") - 1;
                // A missing number comes back as -1 and becomes -2, which never equals a valid
                // Output, so the reply falls through to the warning.
                int input = parseNumberFromString(respString, ",", "\r") - 1;

                if (output == Output)
                {
                    int old_input = GetOutput(Output);
                    base.SetOutput(Output, input);

                    if (old_input != GetOutput(Output)) fireOutputChanged(Output, input);
                    return true;
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, ex, "Exception querying output: " + ex.Message);
                return false;
            }

            TraceQueue.Warn(this, "Failed to properly query output.");
            return false;
        }
    }

    /// <summary>
    /// Provides a mechanism for communicating with an RGB/Prodigy MMR frame via IP.
    /// </summary>
    public class RGB_Spectrum_Linx_IP : RGB_Spectrum_Linx, ITelnetRouter, IPRouter
    {
        #region Fields

        private System.Net.Sockets.TcpClient client;
        private System.Net.Sockets.NetworkStream stream;

        #endregion

        #region Methods

        protected bool ensureConnection()
        {
            if (isVirtual) return false;

            // Try to verify the connection
            string data = "ECHO OFF\r";
            byte[] resp = new byte[1024];

            // Verification is turned off here because the verifying Retrieve calls this method and
            // would otherwise recurse.
            if (stream != null && client != null &&
                Retrieve(GetByteArray(data), TerminationType.Value, 62, 255, ref resp, false))
                return true;

            TraceQueue.Info(this, "Attempting recovery of Telnet connection");

            // Any failed check rebuilds the whole connection.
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

        #region RGB_Spectrum_Linx Overrides

        protected override bool initializeTransport() 
        {
            // In virtual mode this reports success without connecting.
            if (isVirtual) return true;

            byte[] resp = new byte[1024];

            try
            {
                // Any previous connection is dropped first, so each recovery attempt starts on a
                // new socket.
                shutdownTransport();

                client = new System.Net.Sockets.TcpClient(RemoteIP, RemotePort);
                stream = client.GetStream();

                var credentialBytes = GetByteArray(Password + "\r");
                // Logon succeeds only if a byte 10 arrives within 255 ms of the password line;
                // verification is off for the same reason as in ensureConnection.
                if (!Retrieve(credentialBytes, TerminationType.Value, 10, 255, ref resp, false))
                {
                    TraceQueue.Warn(this, "Failed to send logon credentials.");
                    return false;
                }

                return true; 
            }
            catch (Exception e)
            {
                TraceQueue.Warn(this, "Exception initializing transport: " + e.Message);
                return false;
            }
        }
        protected override bool Retrieve(byte[] TxData, TerminationType RxTermType,
                                         int RxTermVal, int RxTimeout, ref byte[] RxData)
        {
            // Every call through the standard signature verifies the connection, which adds an
            // "ECHO OFF" round trip to each command.
            return Retrieve(TxData, RxTermType, RxTermVal, RxTimeout, ref RxData, true);
        }
        protected bool Retrieve(byte[] TxData, TerminationType RxTermType,
                                int RxTermVal, int RxTimeout, ref byte[] RxData,
                                bool verifyConnection)
        {
            if (isVirtual)
            {
                return false;
            }

            if (verifyConnection)
            {
                if (!ensureConnection())
                {
                    TraceQueue.Warn(this, "RGB Spectrum IP router is unable to send command, because IP connection is not available.");
                    return false;
                }
            }

            try
            {
                while (stream.DataAvailable) stream.ReadByte();
                // Pending bytes were drained just above, so leftovers from an earlier command are
                // not read as this reply.
                stream.Write(TxData, 0, TxData.Length);

                // RxTimeout works as an idle timeout: it restarts with each byte received, so a
                // device that keeps sending can extend the call until RxData fills, and a full
                // buffer returns false.
                DateTime lastRecv = DateTime.Now;
                int currIndex = 0;
                while (currIndex < RxData.Length)
                {
                    if (!stream.DataAvailable)
                    {
                        TimeSpan delta = DateTime.Now.Subtract(lastRecv);
                        if (delta.TotalMilliseconds < RxTimeout) System.Threading.Thread.Sleep(10);
                        else break;
                    }
                    else
                    {
                        lastRecv = DateTime.Now;
                        int read = stream.ReadByte();
                        if (read == -1) 
                            continue;

                        // With Length, the call ends once RxTermVal bytes are stored, and the next
                        // byte read is discarded; with Value, the terminator byte ends the call
                        // and is not stored.
                        if ((RxTermType == TerminationType.Length && currIndex == RxTermVal) ||
                            (RxTermType == TerminationType.Value && (byte)read == RxTermVal))
                        {
                            return true;
                        }

                        RxData[currIndex++] = (byte)read;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception in retrieve: " + ex.Message);
            }

            return false;
        }
        protected override bool Transmit(byte[] TxData)
        {
            if (isVirtual) return false;
            byte[] resp = new byte[1024];
            // The reply is discarded; the call waits for byte 62 with a 100 ms idle timeout, after
            // the connection check.
            return Retrieve(TxData, TerminationType.Value, 62, 100, ref resp);
        }

        #endregion

        #endregion

        #region ITelnetRouter Implementation

        public bool UsernamePasswordRequired
        {
            get { return false; }
        }
        public string Username { get; set; }
        /// <summary>
        /// The getter returns a fixed value and ignores assignments; initializeTransport sends it
        /// at logon.
        /// </summary>
        public string Password { get { return "RGB"; } set { /* Ignore user assignments since password is always RGB */ } }

        public string RemoteIP { get; set; }
        public bool RemoteIPUserDefinable
        {
            get { return true; }
        }
        public bool RemotePortUserDefinable
        {
            get { return true; }
        }

        /// <summary>
        /// Default TCP port for new instances; users can change it.
        /// </summary>
        public int RemotePort { get; set; } = 8000;

        #endregion

    }
}
