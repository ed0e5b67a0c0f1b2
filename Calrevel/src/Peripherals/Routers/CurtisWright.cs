/*
 * Controls a serial router whose command line needs a login: the transport is opened, then login
 * checks for a prompt or sends credentials. SetOutput issues one switch command. QueryDevice
 * rebuilds the whole route table by asking each input which outputs it feeds, and QueryOutput just
 * runs that full query. The device counts from one and the code from zero. Every change passes
 * through the base class's cached table and raises an output-changed event when a cached value
 * differs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Routers;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "Curtis Wright")]
    [RouterSerialSettings(BaudRate=38400)]
    public class CurtisWright : SerialRouterBase
    {
        protected const string lineEnd = "\r\n";

        #region Constructor

        public CurtisWright()
        {
            // Matches the baud rate given in the RouterSerialSettings attribute.
            baudRate = 38400;
            RxTimeout = 100;
        }

        #endregion

        #region Startup/Login

        protected override bool initializeTransport()
        {
            // Login runs only after the transport starts. CurtisWright_IP overrides this method to
            // open Telnet instead but calls the same login.
            if (base.initializeTransport())
                return login();
            else
                return false;
        }

        protected bool login()
        {
            try
            {

                // A blank line returns the prompt when we are already
                // logged in.
                byte[] rx = new byte[1024];

                if (Retrieve(GetByteArray(lineEnd), TerminationType.Value, '>', this.RxTimeout, ref rx))
                {
                    return true;
                }


                // The IP subclass logs in with its Username and Password settings; the serial
                // router has no such settings and sends their defaults, "user" and "password".
                var telnet = this as ITelnetRouter;
                string userCmd = (telnet != null ? telnet.Username : "user") + lineEnd;
                // Sending the user name should bring up a prompt ending in ':'. The password is
                // then sent, and login succeeds only if a '>' prompt follows.
                if (Retrieve(GetByteArray(userCmd), TerminationType.Value, ':', this.RxTimeout, ref rx))
                {
                    string pwCmd = (telnet != null ? telnet.Password : "password") + lineEnd;
                    if (Retrieve(GetByteArray(pwCmd), TerminationType.Value, '>', this.RxTimeout, ref rx))
                        return true;
                }
                // Reached when either prompt fails to arrive, so startup reports failure.
                TraceQueue.Warn(this, "Login appears to have failed");



            }
            catch (Exception e)
            {
                TraceQueue.Warn(this, "Exception logging in to frame: " + e.Message);
            }
            return false;
        }

        #endregion

        #region VP813Router Implementation

        public override void SetOutput(int Output, int Input)
        {
            int prev = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual)
                return;

            // Input 0 to output 4 sends "m 1 5\r\n". Success needs the reply read up to '>' to
            // contain "+OK".
            string cmd = string.Format("m {0} {1}{2}", Input + 1, Output + 1, lineEnd);
            byte[] rxBuffer = new byte[50];

            bool ok = false;

            // Response: +OK
            if (Retrieve(GetByteArray(cmd), TerminationType.Value, '>', RxTimeout, ref rxBuffer))
            {
                string response = GetString(rxBuffer);
                if (!string.IsNullOrEmpty(response)
                    && response.Contains("+OK"))
                    ok = true;
            }

            // The cache already holds the new route, so the changed event fires even when the
            // device did not confirm, ahead of the failure event.
            if (prev != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!ok)
                fireCommunicationFailure();

        }

        public override bool QueryOutput(int Output)
        {
            return QueryDevice();
        }

        public override bool QueryDevice()
        {
            try
            {
                // Every output starts as -1, so any output that no input reports stays unrouted
                // after the scan.
                int[] srcRouted = new int[this.Outputs];
                for (int i = 0; i < Outputs; ++i)
                    srcRouted[i] = -1;
                // Sends one command per input, so a full query costs Inputs round trips. A failed
                // input query yields an empty list, and its outputs stay -1. When two inputs claim
                // one output the later input wins, and reported outputs at or past Outputs are
                // dropped.
                for (int i = 0; i < Inputs; ++i)
                {
                    int[] dest = queryInput(i);
                    foreach (int o in dest)
                    {
                        if (o < this.Outputs)
                            srcRouted[o] = i;
                     }
                }
                for (int i = 0; i < Outputs; ++i)
                {
                    int src = srcRouted[i];
                    int prev = GetOutput(i);
                    // Only outputs whose scanned source differs from the cache are written and
                    // announced.
                    if (src != prev)
                    {
                        base.SetOutput(i, src);
                        fireOutputChanged(i, src);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                TraceQueue.Warn(this, "Error querying device: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns the list of outputs to which the given input is routed.
        /// </summary>
        /// <param name="input">The zero-based input index.</param>
        /// <returns></returns>
        private int[] queryInput(int input)
        {
            try
            {
                // Input 0 sends "m 1\r\n". A reply like "...= 2,5\r\n>" splits at '=' into two
                // parts, and the second yields " 2" and "5", giving outputs 1 and 4.
                string cmd = string.Format("m {0}{1}", input + 1, lineEnd);
                byte[] rxBuffer = new byte[1024];
                if (Retrieve(GetByteArray(cmd), TerminationType.Value, '>', RxTimeout, ref rxBuffer ))
                {
                    string response = GetString(rxBuffer);
                    string[] strArr = response.Split(new char[] {'='});
                    // A reply without exactly one '=' is treated like a failed query and gives an
                    // empty list.
                    if (strArr != null
                        && strArr.Length == 2)
                    {
                        var dest = new List<int>();
                        var chArr = new char[] {',','\r','\n','>'};
                        string[] vals = strArr[1].Split(chArr, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string s in vals)
                        {
                            int i;
                            if (int.TryParse(s, out i))
                                dest.Add(i - 1); // Output is one-based
                        }
                        return dest.ToArray();
                    }
                }
            }
            catch (Exception e)
            {
                TraceQueue.Warn(this, "Exception querying input: " + e.Message);
            }
            return new int[0];
        }

        #endregion
    }
}
