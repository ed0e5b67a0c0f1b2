/*
 * Drives a router over a text protocol, either serially or, in the IP subclass, over a telnet
 * transport after a login. QueryDevice fetches every crosspoint in one reply and copies each hex
 * output,input pair into the base cache, raising a change event only where the source differs.
 * QueryOutput reruns that full query. SetOutput writes the cache before sending the hex switch
 * command, so the cache holds the new value even when the send fails. Indexes go on the wire
 * exactly as the cache holds them, with no one-based offset.
 */
using FENVAVEL.Logging;
using System;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "Imagine Communications")]
    [RouterSerialSettings(BaudRate = 38400)]
    public class Imagine_Platinum_VX : SerialRouterBase
    {
        #region Constructors

        public Imagine_Platinum_VX()
        {
            baudRate = 38400;
            msDelayAfterCommand = 10;
            RxTimeout = 100;
        }

        #endregion Constructors

        #region ILevelRouter Implementation

        /// <summary>
        /// Query the current state of all outputs
        /// </summary>
        /// <returns>True if successful, false otherwise</returns>
        public override bool QueryDevice()
        {
            if (isVirtual) return true;
            byte[] TxData = GetByteArray("@ S?0\r\n");
            byte[] RxData = new byte[RX_BUFF_SIZE];
            // The reply is read up to a fixed length: the echoed command, one extra byte and 13
            // bytes per output. With the 7-byte command and 16 outputs that is 7 + 1 + 13 * 16 =
            // 216 bytes.
            Retrieve(TxData, TerminationType.Length, TxData.Length + 1 + 13 * Outputs, RxTimeout, ref RxData);
            string data = GetString(RxData, false);
            if (string.IsNullOrEmpty(data)) return false;
            // Only reply lines beginning with S:0 count. Their first three characters are cut off,
            // leaving the crosspoint text that is split on a comma below.
            string[] tokens = data.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Where(s => s.StartsWith("S:0")).Select(s => s.Substring(3)).ToArray();
            // Fewer usable lines than Outputs fails the whole query before anything is written to
            // the cache.
            if (tokens.Length < Outputs)
            {
                TraceQueue.Warn(this, string.Format("{0} of {1} outputs queried.", tokens.Length, Outputs));
                return false;
            }
            foreach (string crosspoint in tokens)
            {
                var kvp = crosspoint.Split(',');
                int dst, src;
                // Both fields are parsed as hex, so a remainder of 0A,03 maps output 10 to input
                // 3. The first malformed entry aborts the query, with earlier entries already
                // applied.
                if (kvp.Length == 2 && int.TryParse(kvp[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out dst) && int.TryParse(kvp[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out src))
                {
                    var curOutput = GetOutput(dst);
                    if (curOutput != src)
                    {
                        base.SetOutput(dst, src);
                        fireOutputChanged(dst, src);
                    }
                }
                else
                {
                    TraceQueue.Warn(this, "Error parsing crosspoint parameters: " + crosspoint);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Query the current state of an output
        /// </summary>
        /// <param name="Output">Output number to query</param>
        /// <returns>True if successful, false otherwise</returns>
        public override bool QueryOutput(int Output)
        {
            return QueryDevice();
        }

        public override void SetOutput(int Output, int Input)
        {
            int curOutput = GetOutput(Output);

            base.SetOutput(Output, Input);

            if (isVirtual) return;

            // Indexes are sent as two-digit upper-case hex, so Output 10 and Input 3 give @
            // X:0/0A,03 followed by CRLF.
            string cmd = string.Format("@ X:0/{0:X2},{1:X2}\r\n", Output, Input);
            byte[] RxData = new byte[RX_BUFF_SIZE];
            // The change event fires only when Retrieve saw termination value 62 and the cached
            // source actually changed. A failed Retrieve raises a communication failure instead.
            if (Retrieve(GetByteArray(cmd), TerminationType.Value, 62, RxTimeout, ref RxData))
            {
                if (curOutput != GetOutput(Output)) fireOutputChanged(Output, Input);
            }
            else
            {
                fireCommunicationFailure();
            }
        }

        #endregion ILevelRouter Implementation
    }

    [RouterDescription(Manufacturer = "Imagine Communications")]
    public class Imagine_Platinum_VX_IP : Imagine_Platinum_VX, ITelnetRouter, IPRouter
    {
        #region Properties

        /// <summary>The remote IP address (if used).</summary>
        public string RemoteIP { get; set; } = "192.168.100.250";

        /// <summary>The remote TCP/IP port.</summary>
        public int RemotePort { get; set; } = 23;

        public string Username { get; set; } = "leitch";

        public string Password { get; set; } = "leitchadmin";

        #endregion Properties

        #region Constructors

        public Imagine_Platinum_VX_IP()
        {
            // Runs after the base constructor, so the IP variant waits 250 instead of 100.
            RxTimeout = 250;
        }

        #endregion Constructors

        #region Methods

        protected override bool initializeTransport()
        {
            // Login is attempted only once the telnet transport is up, and T OFF is sent only
            // after a successful login. Either failure reports the transport as not initialized.
            if (initializeTelnetTransport(1000) && LogIn())
            {
                SendCommand("T OFF\r\n");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the username and expects a reply containing password: (case-insensitive). It then
        /// sends the password and treats any reply without the word failed as success. Every other
        /// outcome, including an exception, logs a warning, calls Shutdown and returns false.
        /// </summary>
        protected bool LogIn()
        {
            try
            {
                byte[] request = GetByteArray(Username + "\r\n");
                byte[] response = new byte[RX_BUFF_SIZE];
                bool success = Retrieve(request, TerminationType.Value, 58, RxTimeout, ref response);
                var s = GetString(response, false);

                if (s.ToLower().Contains("password:"))
                {
                    request = GetByteArray(Password + "\r\n");
                    success = Retrieve(request, TerminationType.Value, 62, RxTimeout, ref response);
                    s = GetString(response, false);

                    if (!s.ToLower().Contains("failed")) return true;
                }

                TraceQueue.Warn(this, "Login appears to have failed");
            }
            catch (Exception exc)
            {
                TraceQueue.Warn(this, "Exception logging in to the router: " + exc.Message);
            }

            Shutdown();
            return false;
        }

        #endregion Methods

        #region Peripheral Configuriation

        public bool RemoteIPUserDefinable { get { return true; } }

        public bool RemotePortUserDefinable { get { return true; } }

        public bool UsernamePasswordRequired { get { return false; } }

        #endregion Peripheral Configuriation
    }
}
