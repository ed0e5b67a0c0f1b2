/*
 * Drives routers over an ASCII protocol where a command letter is followed by a one-character
 * level letter and numbers sent one higher than the driver's indices. QueryOutput sends ".I" and
 * parses an "output,input" reply into the route cache. SetOutput sends ".S" and only waits for the
 * carriage-return-terminated answer. Quartz_IP swaps in a telnet socket transport and wraps each
 * Retrieve in a lock with up to three attempts.
 */
using System;
using System.Net;
using System.Threading;
using FENVAVEL.Concurrency;
using FENVAVEL.Data;
using FENVAVEL.Logging;
using FENVAVEL.Reflection;
using FENVAVEL.Serialization;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    /// <summary>
    /// Provides a mechanism for communicating with the Evertz Q-SW/Q-SW2 family of router
    /// frames and super-frames.
    /// </summary>
    [RouterDescription(Manufacturer = "Evertz")]
    [RouterSerialSettings(BaudRate = 38400)]
    public class Quartz : SerialRouterBase, ILevelControlledRouter
    {
        #region Fields

        /// <summary>
        /// ControlLevel indexes this table, so it must be 0 to 7; level 0 sends 'V' and level 1
        /// sends 'A'.
        /// </summary>
        private char[] levels = new char[] { 'V', 'A', 'B', 'C', 'D', 'E', 'F', 'G' };

        #endregion

        #region Properties

        /// <summary>
        /// The maximum available control levels this driver will control.
        /// </summary>
        public int LevelCount { get; set; } = 1;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an instance of a memory-space Quartz control driver.
        /// </summary>
        public Quartz() : base()
        {
            baudRate = 38400;
            msDelayAfterCommand = 1;
        }

        #endregion

        #region Methods

        public int ControlLevel { get; set; }

        /// <summary>
        /// Queries for current routing of specified output.
        /// </summary>
        /// <param name="Output">The one-based output index value to check.</param>
        /// <returns>False on communication failure.</returns>
        public override bool QueryOutput(int Output)
        {
            // Outputs outside 0 to 2048 return false without sending anything.
            if (Output < 0 || Output > 2048) return false;

            // For example, Output 4 on level 0 sends ".IV5\r".
            string message = String.Format(".I{0}{1}\r", levels[ControlLevel], Output + 1);
            byte[] resp = new byte[RX_BUFF_SIZE];

            // Reads until a carriage return (byte 13) arrives or RxTimeout passes.
            if (!Retrieve(GetByteArray(message), TerminationType.Value, 13, RxTimeout, ref resp))
            {
                fireCommunicationFailure();
                return false;
            }

            try
            {
                // Keeps characters up to the first zero byte, drops CR, LF and '>', and
                // upper-cases the rest.
                var clean = new System.Text.StringBuilder(resp.Length);

                foreach (var b in resp)
                {
                    var c = (char)b;
                    if (c == 0x00) break;
                    if (c != 0x0D && c != 0x0A && c != 0x3E) clean.Append(Char.ToUpper(c)); // ">"
                }

                // Drops the first three characters ahead of the "output,input" pair; a shorter
                // reply makes Substring throw, and the catch turns that into false.
                string response = clean.ToString().Substring(3);
                string[] parts = response.Split(',');

                // For example, "5,10" passes this check and becomes output 4 and input 9 after the
                // one-based shift.
                if (parts.Length == 2 && isNumeric(parts[0]) && isNumeric(parts[1]))
                {
                    int test_ouput = int.Parse(parts[0]) - 1;
                    int test_input = int.Parse(parts[1]) - 1;

                    // A reply about another output counts as a communication failure rather than a
                    // route.
                    if (test_ouput != Output)
                    {
                        fireCommunicationFailure();
                        string msg = String.Format("Supplied output {0} did not match response output {1}",
                                                    Output + 1, test_ouput + 1);
                        TraceQueue.Warn(this, msg);
                        return false;
                    }

                    int old_route = GetOutput(Output);
                    base.SetOutput(Output, test_input);

                    if (old_route != GetOutput(Output)) fireOutputChanged(Output, test_input);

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

            // For example, Output 4 and Input 9 on level 1 send ".SA5,10\r".
            string message = String.Format(".S{0}{1},{2}\r", levels[ControlLevel], Output + 1, Input + 1);
            byte[] resp = new byte[RX_BUFF_SIZE];

            // The change event fires only when the reply arrives; on failure the cache still holds
            // the new input.
            if (Retrieve(GetByteArray(message), TerminationType.Value, 13, RxTimeout, ref resp))
            {
                if (previous != GetOutput(Output))
                    fireOutputChanged(Output, Input);
            }
            else
            {
                TraceQueue.Warn(this, "Failed to get response when sending message.");
                fireCommunicationFailure();
            }
        }

        #endregion
    }

    /// <summary>
    /// Provides a mechanism for communicating with a Quartz controller via IP.
    /// </summary>
    public class Quartz_IP : Quartz, ITelnetRouter, IPRouter
    {
        #region Properties

        /// <summary>
        /// Gets/Sets the TCP port to use when connecting to the remote Quartz controller.
        /// 
        /// IP Port: / PORT 1: 10001 Telnet Command Port PORT 2: 10002 Telnet Command Port.
        /// </summary>
        public int RemotePort { get; set; } = 23;

        #endregion

        #region Methods

        #region Transport Overrides

        protected override bool initializeTransport()
        {
            try
            {
                // TryParse fails on a null or non-IP RemoteIP, so no host-name lookup is done.
                if (!IPAddress.TryParse(RemoteIP, out IPAddress ip))
                {
                    TraceQueue.Warn(this, "Invalid remote IP: " + RemoteIP);
                    return false;
                }

                transport = new TelnetSocket(new IPEndPoint(ip, RemotePort));
                // The transport counts as ready only if Startup succeeds.
                return transport.Startup();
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
            if (isVirtual)
            {
                return false;
            }

            // SyncRoot is held for the whole retry sequence, so commands from other callers cannot
            // interleave with the attempts.
            lock (transport.SyncRoot)
            {
                for (int i = 0; i < 3; i++)
                {
                    // Each of the three attempts starts after a 50 ms pause, so a total failure
                    // costs at least 150 ms plus three receive timeouts.
                    Thread.Sleep(50);
                    if (base.Retrieve(TxData, RxTermType, RxTermVal, RxTimeout, ref RxData)) return true;
                }

                TraceQueue.Warn(this, "Retrieve failed after max retries");
                return false;
            }
        }

        #endregion

        #region ITelnetRouter Implementation

        /// <summary>
        /// This driver performs no login, so it reports credentials as not required.
        /// </summary>
        public bool UsernamePasswordRequired
        {
            get { return false; }
        }
        public string Username { get; set; }
        public string Password { get; set; }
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

        #endregion
    }
}
