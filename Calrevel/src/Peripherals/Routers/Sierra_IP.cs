/*
 * Runs the Sierra protocol over a TelnetSocket built from RemoteIP and RemotePort instead of a
 * serial port. Its Retrieve wraps the inherited one in up to three attempts under the transport's
 * lock, and an attempt counts only if the reply contains "OK". All Sierra exchanges, including the
 * status queries, go through this Retrieve.
 */
using System;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;
using System.Net;

namespace Calrevel.Peripherals.Routers
{
    public class Sierra_IP : Sierra, ITelnetRouter, IPRouter
    {
        public Sierra_IP()
        {
            RxTimeout = 250;
        }
        #region IPRouter Members
        /// <summary>
        /// Defaults used until the address and port are configured.
        /// </summary>
        public string RemoteIP
        {
            get;
            set;
        } = "172.16.1.200";

        public int RemotePort
        {
            get;
            set;
        } = 10001;
        #endregion

        #region DeviceBase Overrides {
        protected override Boolean initializeTransport()
        {
            // An unparsable address fails startup before any transport is created.
            if (!IPAddress.TryParse(RemoteIP, out IPAddress address))
            {
                TraceQueue.Warn(this, "Invalid IP address specified for router: " + RemoteIP);
                return false;
            }

            transport = new TelnetSocket(new IPEndPoint(address, RemotePort));
            return transport.Startup();
        }
        protected override Boolean Retrieve(byte[] TxData, TerminationType RxTermType, int RxTermVal, int RxTimeout, ref byte[] RxData)
        {
            if (isVirtual)
            {
                return false;
            }
            // The lock is held across all three attempts, so other code locking SyncRoot waits for
            // the whole retry sequence; each attempt first sleeps 25.
            lock (transport.SyncRoot)
            {
                for (int i = 0; i < 3; i++)
                {
                    System.Threading.Thread.Sleep(25);
                    bool retVal = base.Retrieve(TxData, RxTermType, RxTermVal, RxTimeout, ref RxData);
                    
                    if (retVal)
                        retVal = responseContainsOK(RxData);
                    if (retVal)
                    {
                        return true;
                    }

                    string msg = string.Format("Failed to retrieve data from Sierra (Attempt: {0} of {1})", i + 1, 3);
                    TraceQueue.Info(this, msg);
                }
                TraceQueue.Warn(this, "Communication failed on retrieve to sierra IP router.");
                return false;
            }
        }
        /// <summary>
        /// The address and port can be edited, and no credentials are needed.
        /// </summary>
        public bool RemoteIPUserDefinable => true;
        public bool RemotePortUserDefinable => true;
        public bool UsernamePasswordRequired => false;
        public string Username { get; set; }
        public string Password { get; set; }
        #endregion
    }
}
