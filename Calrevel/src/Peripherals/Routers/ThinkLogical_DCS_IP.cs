/*
 * Uses ThinkLogical_DCS's command set over a TelnetSocket to RemoteIP and RemotePort instead of a
 * serial port; only transport setup differs. An invalid address or an exception during setup is
 * logged and returns false.
 */
using System;
using FENVAVEL.Logging;
using Calrevel.Peripherals;
using Calrevel.Peripherals.Transports;
using System.Net;

namespace Calrevel.Peripherals.Routers
{
    public class ThinkLogical_DCS_IP : ThinkLogical_DCS, ITelnetRouter, IPRouter
    {
        public ThinkLogical_DCS_IP()
        {
            RxTimeout = 1000;
        }

        /// <summary>
        /// Default port used until configured.
        /// </summary>
        public int RemotePort
        {
            get;
            set;
        } = 17567;

        protected override Boolean initializeTransport()
        {
            try
            {
                // A null or unparsable RemoteIP fails startup with a warning; IPAddress.TryParse
                // returns false for null.
                if (!IPAddress.TryParse(RemoteIP, out IPAddress address))
                {
                    TraceQueue.Warn(this, "Invalid remote IP: " + RemoteIP);
                    return false;
                }
                transport = new TelnetSocket(new IPEndPoint(address, RemotePort));
                return transport.Startup();
            }
            catch(Exception e)
            {
                TraceQueue.Warn(this, "Exception initializing transport: " + e.Message);
                return false;
            }
        }


        /// <summary>
        /// Credential properties exist but are marked as not required.
        /// </summary>
        public bool UsernamePasswordRequired => false;
        public string Username { get; set; }
        public string Password { get; set; }
        public string RemoteIP { get; set; }

        public bool RemoteIPUserDefinable => true;
        public bool RemotePortUserDefinable => true;
    }
}
