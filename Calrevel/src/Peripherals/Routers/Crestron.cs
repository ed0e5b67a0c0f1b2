/*
 * Drives a Crestron switch over a Telnet socket. initializeTransport parses RemoteIP and opens a
 * TelnetSocket to the fixed RemotePort. SetOutput sends a route command, and QueryOutput reads one
 * route back. Both keep the base class's cached route table in step and raise the output-changed
 * event only when an output's cached input actually changes. Routes are zero-based in code and
 * one-based on the wire, so RemoteIP must hold a literal address before the transport is
 * initialized.
 */
using System;
using Calrevel.Peripherals.Transports;
using FENVAVEL.Logging;
using System.Net;

namespace Calrevel.Peripherals.Routers
{
    public class Crestron : SerialRouterBase, ITelnetRouter, IPRouter
    {
        protected override bool initializeTransport()
        {
            try
            {
                IPAddress addr;
                // Only a literal IPv4 or IPv6 address parses, and a host name is rejected rather
                // than resolved; no transport is created in that case.
                if (!IPAddress.TryParse(RemoteIP, out addr))
                {
                    TraceQueue.Warn(this, "Invalid remote IP: " + RemoteIP);
                    return false;
                }
                transport = new TelnetSocket(new IPEndPoint(addr, RemotePort));
                // Initialization succeeds only when Startup returns true.
                return transport.Startup();
            }
            catch (Exception e)
            {
                TraceQueue.Warn(this, "Exception initializing transport: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Unlike QueryOutput, this method has no try/catch, so an exception from the send reaches
        /// the caller after the cache has already changed.
        /// </summary>
        public override void SetOutput(int Output, int Input)
        {
            int prev = GetOutput(Output);
            base.SetOutput(Output, Input);

            // A virtual router returns before the event check, so its cache changes without
            // raising fireOutputChanged.
            if (isVirtual)
                return;

            // Format is "VI<input>O<output>", one-based: input 0 to output 1 is sent as "VI1O2".
            string cmd = string.Format("VI{0}O{1}\r\n", Input + 1, Output + 1);
            byte[] rxBuffer = new byte[RX_BUFF_SIZE];

            // 10 is the line feed, so the read ends at the first full line.
            bool ok = Retrieve(GetByteArray(cmd), TerminationType.Value, 10, RxTimeout, ref rxBuffer);

            // The event depends only on the cache comparison, so it fires even when the device
            // never replies.
            if (prev != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!ok)
                fireCommunicationFailure();
        }
        public override bool QueryOutput(int Output)
        {
            try
            {
                string cmd = string.Format("O{0}?\r\n", Output + 1);
                byte[] rxBuffer = new byte[4096];
                if (!Retrieve(GetByteArray(cmd), TerminationType.Value, 10, RxTimeout, ref rxBuffer))
                {
                    fireCommunicationFailure();
                    return false;
                }
                string strOut = "", strIn = "";
                bool foundO = false, 
                     foundEqu = false;
                string strRes = GetString(rxBuffer);
                // Scans the reply "O<out>=<in>": digits after the first 'O' form the output, the
                // first non-digit ends it, and the next run of digits forms the input.
                for (int i = 0; i < strRes.Length; i++)
                {
                    char c = strRes[i];
                    // Only an upper-case 'O' starts the scan, and any text before it is skipped.
                    if (!foundO)
                    {
                        if (c == 'O')
                            foundO = true;
                    }
                    else if (!foundEqu)
                    {
                        // Any non-digit ends the output number, not just '='. If a non-digit
                        // follows 'O' directly, strOut stays empty and parsing fails below.
                        if (Char.IsNumber(c))
                            strOut += c.ToString();
                        else
                            foundEqu = true;
                    }
                    else
                    {
                        if (Char.IsNumber(c))
                            strIn += c.ToString();
                        else
                            break;
                    }
                }

                int iOut, iIn;
                // An empty digit run fails TryParse, so the method returns false and the cache is
                // left untouched.
                if (!int.TryParse(strOut, out iOut)
                    || !int.TryParse(strIn, out iIn))
                {
                    TraceQueue.Warn(this, "Failed to parse response after querying output " + (Output + 1).ToString());
                    return false;
                }

                // Converts the reply to zero-based values: "O2=1" yields iOut 1 and iIn 0.
                iOut--;
                iIn--;

                // A reply for a different output is rejected so it cannot overwrite the wrong
                // cache entry.
                if (iOut != Output)
                {
                    string strMsg = string.Format("Unexpected output returned.  Expected {0}, received {1}", Output, iOut);
                    TraceQueue.Warn(this, strMsg);
                    return false;
                }

                // The cache is written only after the reply has parsed and matched the requested
                // output.
                int prev = GetOutput(Output);
                base.SetOutput(Output, iIn);
                if (prev != iIn)
                    fireOutputChanged(Output, iIn);

                return true;


            }
            catch (Exception e)
            {
                TraceQueue.Warn(this, "Exception querying Crestron device: " + e.Message);
            }
            return false;
        }

        #region ITelnetRouter Implementation

        /// <summary>
        /// Because this is false, nothing here reads Username or Password; they are only stored.
        /// </summary>
        public bool UsernamePasswordRequired
        {
            get { return false; }
        }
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

        #region IPRouter Implementation
        public string RemoteIP
        {
            get;
            set;
        }
        /// <summary>
        /// The port is fixed at 10271. The setter discards values, which matches
        /// RemotePortUserDefinable being false.
        /// </summary>
        public int RemotePort
        {
            get { return 10271; }
            set { }
        }
        public bool RemoteIPUserDefinable
        {
            get { return true; }
        }
        public bool RemotePortUserDefinable
        {
            get { return false; }
        }
        #endregion

    }
}
