/*
 * Controls a router over a Telnet socket opened to a numeric IP address, using short text commands
 * that number inputs and outputs from one. SetOutput sends one switch command and treats a reply
 * beginning "0>" as success. QueryOutput reads an output's status list and takes the value of
 * parameter 1 as its source. Both update the base class's cached route table. They raise an
 * output-changed event when the cached value differs and a communication-failure event when the
 * read fails.
 */
using System;
using System.Linq;
using Calrevel.Peripherals.Routers;
using Calrevel.Peripherals.Transports;
using System.Net;
using FENVAVEL.Logging;
using FENVAVEL.Concurrency;
using System.Diagnostics;

namespace Calrevel.Peripherals.Routers
{
    public class Zenrolio_Terra
        : SerialRouterBase, ITelnetRouter, IPRouter
    {
        public int RemotePort { get; set; } = 23457;

        public Zenrolio_Terra()
        {
            RxTimeout = 1000;
            // Sets the inactivity timer to one minute; OnInactivityTimeout below is the override
            // that handles it.
            InactivityTimeoutMode = InactivityTimerMode.RaiseOnPredefinedInterval;
            InactivityTimeout = TimeSpan.FromMinutes(1);
        }

        protected override bool initializeTransport()
        {
            try
            {
                IPAddress addr;
                // IPAddress.TryParse accepts only numeric addresses, so a host name or a null
                // RemoteIP stops startup here with a warning.
                if (!IPAddress.TryParse(RemoteIP, out addr))
                {
                    TraceQueue.Warn(this, "Invalid remote IP: " + RemoteIP);
                    return false;
                }
                // Each startup assigns a new socket to transport, and the result is whatever
                // Startup reports.
                transport = new TelnetSocket(new IPEndPoint(addr, RemotePort));
                return transport.Startup();
            }
            catch (Exception e)
            {
                TraceQueue.Warn(this, "Exception initializing transport: " + e.Message);
                return false;
            }
        }

        public override void SetOutput(int Output, int Input)
        {
            int prev = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual)
                return;

            // Input 2 to output 0 sends "1:1!3@1\r\n", and the reply is read up to '>'.
            string cmd = string.Format("1:1!{0}@{1}\r\n", Input + 1, Output + 1);
            byte[] rxBuffer = new byte[50];

            bool ok = false;
            // Response: 0>^CMD^
            Stopwatch sw = Stopwatch.StartNew();
            if (Retrieve(GetByteArray(cmd), TerminationType.Value, '>', RxTimeout, ref rxBuffer))
            {
                // Debug.WriteLine runs only in builds that define DEBUG, so the timing is not
                // logged otherwise.
                Debug.WriteLine(string.Format("Took {0} to switch output {1} to {2}", sw.Elapsed, Output + 1, Input + 1));
                string response = GetString(rxBuffer);
                ok = response.StartsWith("0>");
            }
            // The cache was updated before sending, so the changed event fires even when the reply
            // did not start with "0>", ahead of the failure event.
            if (prev != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!ok)
                fireCommunicationFailure();

        }
        public override bool QueryOutput(int output)
        {
            try
            {
                string cmd;
                byte[] rxBuffer = new byte[2048];
                // Output 0 sends "6:2@1\r\n".
                cmd = string.Format("6:2@{0}\r\n", output + 1);
                if (!Retrieve(GetByteArray(cmd), TerminationType.Value, '>', RxTimeout, ref rxBuffer))
                {
                    // Only a failed read raises the failure event; the parse failures below just
                    // return false.
                    fireCommunicationFailure();
                    return false;
                }

                //0|parameter:value;parameter:value<CR>
                string response = GetString(rxBuffer);
                if (string.IsNullOrEmpty(response))
                    return false;
                // For a reply "0|1:3;2:1>", splitting on '|' and '>' gives "0" as the status and
                // "1:3;2:1" as the parameter list. A status other than 0 fails the query.
                string[] vals = response.Split(new char[] { '|', '>' }, StringSplitOptions.RemoveEmptyEntries);
                int ret;
                if (vals.Length == 0 || !int.TryParse(vals[0], out ret) || ret != 0)
                {
                    TraceQueue.Warn(this, string.Format("Unexpected response from command to query output {0}: {1}", output, response));
                    return false;
                }
                int src = -1;
                if (vals.Length > 1)
                {
                    foreach (string statusVal in vals[1].Split(new char[] { ';' }))
                    {
                        // Each entry must split into a numeric id and at least one value, or the
                        // whole query fails; "1:3" yields id 1 and value 3.
                        string[] strArr = statusVal.Split(new char[] { ':', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        int param;
                        if (strArr.Length < 2
                            || !int.TryParse(strArr[0], out param))
                        {
                            TraceQueue.Warn(this, string.Format("Failed to parse response values when querying output {0}: {1}", output, response));
                            return false;
                        }
                        if (param == 1)
                        {
                            // Input Select
                            if (!int.TryParse(strArr[1], out src))
                            {
                                TraceQueue.Warn(this, string.Format("Failed to parse response values when querying output {0}: {1}", output, response));
                                return false;
                            }
                            // Entries after parameter 1 are not examined.
                            break;
                        }
                    }
                }
                // Without a parameter list or a parameter 1 entry, src stays -1, marking the
                // output unrouted. Otherwise the one-based value is made zero-based, so 3 becomes
                // 2.
                if (src != -1)
                    src--;
                int prev = GetOutput(output);
                base.SetOutput(output, src);
                // The event carries the value read back from the cache after the update.
                if (prev != GetOutput(output))
                    fireOutputChanged(output, GetOutput(output));

                return true;
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, e, "Exception querying Extron output: " + e.Message);
            }
            return false;
        }

        private bool SendPing()
        {
            bool ok = true;
            if (!ok)
            {
                TraceQueue.Warn(this, "Failed to send ping to switcher");
            }

            return ok;
        }

        protected override void OnInactivityTimeout()
        {
            SendPing();
        }





        #region ITelnetRouter Implementation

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
