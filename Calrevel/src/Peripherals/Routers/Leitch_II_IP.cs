/*
 * Runs the level-aware text-protocol router over a TCP connection instead of the serial line by
 * overriding Retrieve and Transmit. The connection lives in the client and stream fields, and
 * initializeTransport opens it and sends the credentials. Every ordinary Retrieve first probes the
 * connection through ensureConnection, which reconnects and logs in again when the probe gets no
 * reply. Receiving is a busy poll of the stream with an idle timeout.
 */
using FENVAVEL.Logging;
using System;
using System.Net.Sockets;
using Calrevel.Peripherals.Routers;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    public class Leitch_II_IP : Leitch_II, ITelnetRouter, IPRouter
    {
        #region Properties

        /// <summary>The remote IP address (if used).</summary>
        public string RemoteIP { get; set; }

        /// <summary>The remote TCP/IP port.</summary>
        public int RemotePort { get; set; } = 23;

        public string Username { get; set; } = "leitch";

        public string Password { get; set; } = "leitchadmin";

        #endregion Properties

        #region Fields

        private TcpClient client;

        private NetworkStream stream;

        #endregion Fields

        #region Constructors

        public Leitch_II_IP()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Probes the connection by sending CRLF and waiting up to 100 ms for termination value 62.
        /// The probe passes verifyConnection false so it does not call back into this method.
        /// </summary>
        protected bool ensureConnection()
        {
            if (isVirtual) return false;

            const string cmd = "\r\n";
            byte[] rxBuffer = new byte[1024];
            if (stream != null && client != null && Retrieve(GetByteArray(cmd), TerminationType.Value, 62, 100, ref rxBuffer, false)) return true;

            TraceQueue.Info(this, "Attempting recovery of Leitch IP connection");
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
            byte[] rxBuffer = new byte[1024];
            try
            {
                // Closes any earlier client and stream first, so a reconnect does not leave the
                // old connection open.
                shutdownTransport();

                // The TcpClient constructor connects immediately and throws when it cannot, which
                // the catch turns into false.
                client = new TcpClient(RemoteIP, RemotePort);
                stream = client.GetStream();

                // Username and password go out in one write, each ended by CRLF. Login counts as
                // done once termination value 62 returns within 255. verifyConnection is false
                // here to avoid recursing through ensureConnection.
                String cmd = string.Format("{0}\r\n{1}\r\n", Username, Password);

                // ask the device to logon.
                byte[] aCmd = GetByteArray(cmd);
                //Check for Communication Failure...
                if (!Retrieve(aCmd, TerminationType.Value, 62, 255, ref rxBuffer, false))
                {
                    TraceQueue.Warn(this, "Failed to send logon credentials.");
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                TraceQueue.Warn(this, "Exception initializing transport: " + exc.Message);
                return false;
            }
        }

        protected override bool Retrieve(byte[] TxData, TerminationType RxTermType, int RxTermVal, int RxTimeout, ref byte[] RxData)
        {
            // Commands using the base signature always get the connection check, so each costs an
            // extra CRLF round trip first.
            return Retrieve(TxData, RxTermType, RxTermVal, RxTimeout, ref RxData, true);
        }

        protected bool Retrieve(byte[] TxData, TerminationType RxTermType, int RxTermVal, int RxTimeout, ref byte[] RxData, bool verifyConnection)
        {
            if (isVirtual) return false;

            if (verifyConnection)
            {
                if (!ensureConnection())
                {
                    TraceQueue.Warn(this, "Leitch IP router is unable to send command, because IP connection is not available.");
                    return false;
                }
            }

            try
            {
                while (stream.DataAvailable) stream.ReadByte();

                //Transmit the request
                stream.Write(TxData, 0, TxData.Length);

                // Pending bytes were drained before the write so earlier output is not read as
                // this reply. The timestamp resets on each byte, so RxTimeout limits the silence
                // between bytes, not the whole reply.
                DateTime timeStamp = DateTime.Now;
                int i = 0;
                do
                {
                    if (!stream.DataAvailable) continue;

                    timeStamp = DateTime.Now;
                    int result = stream.ReadByte();
                    if (result == -1) continue;

                    // The terminating byte, or the byte arriving once RxTermVal bytes are stored,
                    // ends the read with true and is not stored in RxData. A full buffer or an
                    // idle timeout returns false.
                    if ((RxTermType == TerminationType.Length && i == RxTermVal) ||
                        (RxTermType == TerminationType.Value && result == RxTermVal))
                    {
                        return true;
                    }
                    RxData[i++] = (byte)result;
                } while (i < RxData.Length && DateTime.Now.Subtract(timeStamp).TotalMilliseconds < RxTimeout);
            }
            catch (Exception exc)
            {
                TraceQueue.Warn(this, "Exception in retrieve: " + exc.Message);
            }
            return false;
        }

        protected override bool Transmit(byte[] TxData)
        {
            if (isVirtual) return false;

            byte[] rxBuffer = new byte[1024];
            // A plain send succeeds only when a reply ending in value 62 arrives within 100 ms.
            return Retrieve(TxData, TerminationType.Value, 62, 100, ref rxBuffer);
        }

        #endregion Methods
        #region Peripheral Configuriation

        public bool RemoteIPUserDefinable
        {
            get { return true; }
        }

        public bool RemotePortUserDefinable
        {
            get { return true; }
        }

        public bool UsernamePasswordRequired { get { return true; } }

        #endregion Peripheral Configuriation
    }
}
