using Calrevel.Peripherals.Routers;
using Calrevel.Peripherals.Transports;
using FENVAVEL.Logging;
using FENVAVEL.Concurrency;

namespace Calrevel.Peripherals.Routers
{
    public class CurtisWright_IP : CurtisWright, ITelnetRouter, IPRouter
    {



        /// <summary>
        /// Initializes a new instance of the <see cref="CurtisWright_IP"/> class.
        /// </summary>
        public CurtisWright_IP()
            : base()
        {
            // The longer timeout applies to the login and all commands inherited from the serial
            // class.
            this.RxTimeout = 300; // Switches are slower when connected over IP
        }

        #region Startup/Login

        protected override bool initializeTransport()
        {
            // Login runs on the Telnet socket using the Username and Password below.
            if (initializeTelnetTransport(10))
                return login();
            else
                return false;
        }

        #endregion



        #region IPRouter Implementation
        public string RemoteIP { get; set; }

        /// <summary>
        /// The default Telnet port is 23.
        /// </summary>
        public int RemotePort { get; set; } = 23;

        public bool RemoteIPUserDefinable
        {
            get { return true; }
        }
        public bool RemotePortUserDefinable
        {
            get { return true; }
        }
        #endregion
        #region ITelnetRouter Implementation

        public string Username { get; set; } = "user";

        public string Password { get; set; } = "password";

        public bool UsernamePasswordRequired
        {
            get { return true; }
        }
        #endregion
    }
}
