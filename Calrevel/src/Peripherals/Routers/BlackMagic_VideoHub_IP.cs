/*
 * Controls a router over a Telnet connection using blocks of text lines closed by a blank line.
 * Startup succeeds only when a PING block is answered with ACK. SetOutput sends a one-line routing
 * block, and QueryDevice reads the whole routing table back, so QueryOutput reruns the full query.
 * Route indices are sent and parsed as they stand, with no one-based conversion. Every change goes
 * through the base class's cached table and raises an output-changed event when a cached value
 * differs.
 */
using System;
using System.Linq;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [TestedRouterModel("Smart VideoHub (16x16 SDI)","2.1")]
    [RouterDescription(Manufacturer = "BlackMagic")]
    public class BlackMagic_VideoHub_IP
        : SerialRouterBase, ITelnetRouter, IPRouter
    {
        protected override bool initializeTransport()
        {
            // The handshake runs only once the transport is up, and a reply without ACK makes
            // startup fail.
            if (base.initializeTelnetTransport(10))
                return pingCommand();
            else
                return false;
        }

        private bool pingCommand()
        {
            byte[] cmd = GetByteArray("PING:\r\n\r\n");
            byte[] rxBuf = new byte[RX_BUFF_SIZE];
            // The read stops at 'K', the last letter of the expected ACK.
            if (!Retrieve(cmd, TerminationType.Value, 'K', RxTimeout, ref rxBuf))
                return false;
            else
            {
                string response = GetString(rxBuf);
                return response.Contains("ACK");
            }
        }

        public override void SetOutput(int output, int input)
        {
            int prev = GetOutput(output);
            base.SetOutput(output, input);

            if (isVirtual)
                return;

            // Output 3 fed from input 7 sends "VIDEO OUTPUT ROUTING:\r\n3 7\r\n\r\n".
            string strCmd = string.Format("VIDEO OUTPUT ROUTING:\r\n{0} {1}\r\n\r\n", output, input);
            byte[] cmd = GetByteArray(strCmd);
            byte[] rxBuf = new byte[RX_BUFF_SIZE];
            bool ok = false;
            if (Retrieve(cmd, TerminationType.Value, 'K', RxTimeout, ref rxBuf))
            {
                string response = GetString(rxBuf);
                if (response.Contains("ACK"))
                {
                    ok = true;
                }
                else
                {
                    TraceQueue.Warn(this, "Unexpected response from SetOutput command: " + response);
                }
            }

            // The cache already holds the new route, so the changed event fires even without an
            // ACK, ahead of the failure event.
            if (prev != GetOutput(output))
                fireOutputChanged(output, input);

            if (!ok)
                fireCommunicationFailure();

        }
        public override bool QueryDevice()
        {
            string cmd = "VIDEO OUTPUT ROUTING:\r\n\r\n";
            byte[] rxBuf = new byte[RX_BUFF_SIZE];
            // The result of Retrieve is ignored: whatever reached the buffer within 500 is parsed,
            // and an empty buffer is reported as a failure below.
            Retrieve(GetByteArray(cmd), TerminationType.Value, '*', 500, ref rxBuf);
            try
            {
                string strBuf = GetString(rxBuf);

                if (string.IsNullOrEmpty(strBuf))
                {
                    fireCommunicationFailure();
                    return false;
                }

                const string start = "VIDEO OUTPUT ROUTING:";
                int index = strBuf.IndexOf(start);
                if (index < 0)
                {
                    fireCommunicationFailure();
                    return false;
                }
                // Parsing starts at the header, so earlier data in the buffer is skipped. Lines
                // still end in '\r', which int.TryParse accepts as trailing white space.
                string[] strArr = strBuf.Substring(index).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                bool gotResponse = false;
                foreach (string resp in strArr)
                {
                    string[] vals = resp.Split(new char[]{' '});
                    int output, input;
                    // The header line and anything before the first pair are skipped, and a line
                    // such as "3 7" sets output 3 to input 7. The blank "\r" line that closes the
                    // block has one field, so it is not a pair.
                    if (vals.Length == 2
                        && int.TryParse(vals[0], out output)
                        && int.TryParse(vals[1], out input))
                    {
                        gotResponse = true;
                        int prev = GetOutput(output);
                        base.SetOutput(output, input);
                        if (prev != GetOutput(output))
                            fireOutputChanged(output, input);
                    }
                    else if (gotResponse)
                    {
                        // We've already gotten our response, this is just overflow
                        // data that bled into the next response.  Just ignore it and
                        // move on.
                        break;
                    }
                }
                // Returns true once the header is found, even if no pair line follows it.
                return true;
            }
            catch (Exception e)
            {
                TraceQueue.Warn(this, "Exception parsing output status: " + e.Message);
                return false;
            }
        }

        public override bool QueryOutput(int Output)
        {
            return QueryDevice();
        }




        #region IPRouter Implementation
        public string RemoteIP
        {
            get;
            set;
        }
        public bool RemoteIPUserDefinable
        {
            get { return true; }
        }
        public bool RemotePortUserDefinable
        {
            get { return true; }
        }

        public bool UsernamePasswordRequired
        {
            get { return false; }
        }
        #endregion
        #region ITelnetRouter Implementation
        public string Username
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }
        #endregion

        public int RemotePort { get; set; } = 9990;
    }
}
