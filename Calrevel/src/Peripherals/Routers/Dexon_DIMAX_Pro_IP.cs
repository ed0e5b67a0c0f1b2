namespace Calrevel.Peripherals.Routers
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using FENVAVEL.Concurrency;
    using FENVAVEL.Logging;
    using Calrevel.Peripherals.Transports;

    [RouterDescription(Manufacturer = "DEXON Systems")]
    [TestedRouterModel("DIMAX1616", "DX20191024")]
    public class Dexon_DIMAX_Pro_IP : RouterBase, IPRouter
    {
        #region Fields

        /// <summary>
        /// The size of receive buffer allocations for this class.
        /// </summary>
        private const int RX_BUFF_SIZE = 2048; // Response to the query for all route information is 1423 bytes as of 10/24/19

        /// <summary>
        /// A value which indicates whether this instance is currently logged-in to the connected endpoint.
        /// </summary>
        /// <remarks>This value is reset to <c>false</c> each time the underlying connection is reestablished.</remarks>
        private bool _isLoggedin = false;

        #endregion

        #region Constructors

        public Dexon_DIMAX_Pro_IP()
        {
        }

        #endregion

        #region Properties

        public int RemotePort { get; set; } = 6464;

        /// <summary>
        /// A value which indicates, in milliseconds, how long send/receive functions should wait before timing out.
        /// </summary>
        private int RxTimeout = 30; // Allow query for all route information to timeout after 30ms.

        #endregion

        #region Methods

        protected override bool initializeTransport()
        {
            // Every new transport needs a fresh login, and so does every reconnect through the
            // handler below.
            this._isLoggedin = false;

            if (this.initializeTCPTransport(10))
            {
                if (this.transport is TCPSocket s)
                {
                    // Reset login status if the transport is restarted due to a failure.
                    s.ConnectionEstablished += () => this._isLoggedin = false;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Ensures that this instance is logged-in to the connected endpoint before issuing a command.
        /// </summary>
        /// <returns><c>true</c> when logged-in, else <c>false</c>.</returns>
        private bool EnsureLogin()
        {
            if (this._isLoggedin == false)
            {
                // This logs-in as an Administrator without a password.
                string login = @"<?xml version=""1.0""?><setup version=""1"" ><username>Administrator</username><password></password><needack>Yes</needack></setup>";

                byte[] rxbuf = new byte[RX_BUFF_SIZE];

                // The whole reply is read until the stream stops or the 30 ms RxTimeout ends, so a
                // longer gap can cut it short.
                this.Retrieve(this.GetByteArray(login), TerminationType.EndOfStream, 0, this.RxTimeout, ref rxbuf);

                // A missing, unparseable or <error> reply leaves the flag false, so the login is
                // tried again before the next command.
                if (this.WarnOnError(this.ParseToXml(this.GetString(rxbuf))))
                {
                    return false;
                }

                this._isLoggedin = true;
            }

            return true;
        }

        public override bool QueryDevice()
        {
            if (this.EnsureLogin() == false)
            {
                return false;
            }

            byte[] cmd = this.GetByteArray(@"<?xml version=""1.0""?><query_video_assignment />");
            byte[] rxbuf = new byte[4096]; // Response to the query for all route information is 1423 bytes as of 10/24/19

            this.Retrieve(cmd, TerminationType.EndOfStream, 0, this.RxTimeout, ref rxbuf);

            var xml = this.ParseToXml(this.GetString(rxbuf));

            if (this.WarnOnError(xml))
            {
                return false;
            }

            try
            {
                var routes = new Dictionary<int, int>();

                // Each child gives a route: "connected" sets output to input, "disconnected" sets
                // the output to -1. Both sets of ids are one-based.
                foreach (var el in xml.Elements())
                {
                    if (el.Name == "connected")
                    {
                        if (int.TryParse(el.Attribute("input_id")?.Value, out int input)
                            && int.TryParse(el.Attribute("output_id")?.Value, out int output))
                        {
                            // input_id "3" with output_id "1" is stored as output 0 to input 2.
                            routes[output - 1] = input - 1; // Switcher is one based.
                        }

                        continue;
                    }

                    if (el.Name == "disconnected")
                    {
                        if (int.TryParse(el.Attribute("output_id")?.Value, out int output))
                        {
                            routes[output - 1] = -1; // Switcher is one based.
                        }

                        continue;
                    }
                }

                foreach (var pair in routes)
                {
                    int output = pair.Key;
                    int input = pair.Value;

                    int prev = this.GetOutput(output);

                    if (prev != input)
                    {
                        base.SetOutput(output, input);
                        this.fireOutputChanged(output, input);
                    }
                }

                // A reply covering fewer outputs than configured still updates the cache but
                // reports failure.
                if (routes.Count < this.Outputs)
                {
                    TraceQueue.Warn(this, $"{routes.Count} of {this.Outputs} outputs queried.");
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception e)
            {
                TraceQueue.Warn(this, e, "Exception querying device: " + e.Message);
            }

            return false;
        }

        public override bool QueryOutput(int Output) => this.QueryDevice();

        public override void SetOutput(int Output, int Input)
        {
            int prev = this.GetOutput(Output);

            base.SetOutput(Output, Input);

            // In virtual mode, or when login fails, only the cache changes and no event fires.
            if (!this.isVirtual && this.EnsureLogin())
            {
                byte[] rxbuf = new byte[RX_BUFF_SIZE];

                string strCmd = $@"<video><connect input_id=""{Input + 1}"" output_id=""{Output + 1}"" channel=""Main"" /></video>";

                byte[] cmd = this.GetByteArray(strCmd);

                bool ok = this.Retrieve(cmd,TerminationType.EndOfStream, 0, this.RxTimeout, ref rxbuf);

                // The result is not used to decide success. Errors are only logged, and ok
                // reflects the transport read alone.
                this.WarnOnError(this.ParseToXml(this.GetString(rxbuf))); // Always parse response.

                // Fire events after validating response.
                if (prev != Input) this.fireOutputChanged(Output, Input);
                if (!ok) this.fireCommunicationFailure();
            }
        }

        private bool WarnOnError(XElement xml)
        {
            // A null element stands for no data or unparseable data. Both are treated like a
            // device <error>.
            if (xml == null || xml.Name == "error")
            {
                string msg = xml?.Element("message")?.Value ?? "Failed to receive response data.";

                TraceQueue.Warn(this, msg);

                return true;
            }

            return false;
        }

        private XElement ParseToXml(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                try
                {
                    return XElement.Parse(data);
                }
                catch (System.Exception e)
                {
                    TraceQueue.Error(this, e, $"Exception parsing response data: {e.Message}" + "\r\nResponse:\r\n" + data);
                }
            }

            return null;
        }

        #endregion

        #region IPRouter Implementation

        public string RemoteIP { get; set; }

        public bool RemoteIPUserDefinable
        {
            get { return true; }
        }
        public bool RemotePortUserDefinable
        {
            get { return true; }
        }

        #endregion
    }
}
