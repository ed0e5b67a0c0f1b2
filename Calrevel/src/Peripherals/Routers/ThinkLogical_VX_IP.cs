/*
 * Controls a router over a telnet socket. initializeTransport builds the socket from RemoteIP and
 * RemotePort, and each later command calls the transport's Startup before sending. SetOutput
 * updates the base class's crosspoint cache first, then sends a connect command and reads the
 * reply until the byte value 10, the newline that also ends each command. QueryOutput asks for one
 * output's status, checks that the reply contains OK and names the same output, then copies the
 * reported input into the cache. Change events fire only when the cached input differs.
 */
using System;
using FENVAVEL.Logging;
using Calrevel.Peripherals;
using Calrevel.Peripherals.Transports;
using System.Net;

namespace Calrevel.Peripherals.Routers
{
    public class ThinkLogical_VX_IP : SerialRouterBase, ITelnetRouter, IPRouter
    {
        public ThinkLogical_VX_IP()
        {
            RxTimeout = 1000; // sent command will return "OK" in < 1000 ms
        }

        public int RemotePort
        {
            get;
            set;
        } = 17567;

        /// <summary>
        /// Connects by telnet to RemoteIP and RemotePort even though the class derives from the
        /// serial base.
        /// </summary>
        protected override Boolean initializeTransport()
        {
                try
                {
                    // A RemoteIP that does not parse, including null, fails startup before any
                    // transport is created.
                    if (!IPAddress.TryParse(RemoteIP, out IPAddress address))
                    {
                        TraceQueue.Warn(this, "Invalid remote IP: " + RemoteIP);
                        return false;
                    }
                    transport = new TelnetSocket(new IPEndPoint(address, RemotePort));
                    // Startup's result becomes the method's result. An exception while building
                    // the endpoint, such as a RemotePort outside 0 to 65535, is caught below and
                    // turned into false.
                    return transport.Startup();
                }
                catch(Exception e)
                {
                    TraceQueue.Warn(this, "Exception initializing transport: " + e.Message);
                    return false;
                }
        }

        public override void SetOutput(int Output, int Input)
        {
            int prevInput = GetOutput(Output);
            // The cache changes before anything is sent, so after a failed send it still holds the
            // new input.
            base.SetOutput(Output, Input);
            
            if (isVirtual)
                return;

            // With no transport, the cache keeps the new input but no change or failure event
            // fires.
            if (transport == null)
            {
                TraceQueue.Warn(this, "Unable to set output, because transport is null.");
                return;
            }
            else
                transport.Startup ();

            // Input comes before output here, in the opposite order to the DCS command; output 0
            // to input 4 gives "CI0005O0001\n".
            string command = string.Format("CI{0:D4}O{1:D4}\n", Input + 1, Output + 1);
            byte[] retData = new byte[100];
            // Success here only means a reply arrived. A reply without OK is logged but does not
            // count as a communication failure.
            bool success = Retrieve(GetByteArray(command), Transports.TerminationType.Value, 10, RxTimeout, ref retData);
            string retStr = GetString(retData);
            if (!retStr.Contains("OK"))
                TraceQueue.Warn(this, "Unexpected response from router: " + retStr);
            if (prevInput != GetOutput(Output))
                fireOutputChanged(Output, Input);    
            if (success == false)
                fireCommunicationFailure();
        }

        public override bool QueryOutput(int output)
        {
            // Unlike SetOutput, this does not check isVirtual, and without a transport it returns
            // false with no event fired.
            if (transport == null)
                return false;
            else
                transport.Startup ();

            try
            {
                var command = string.Format("SO{0:D4}\n", output + 1);
                var retData = new byte[RX_BUFF_SIZE];
                if (Retrieve(GetByteArray(command), Transports.TerminationType.Value, 10, RxTimeout, ref retData) == false)
                {
                    fireCommunicationFailure();
                    return false;
                }
                string retStr = GetString(retData);
                if (!retStr.Contains(@"OK"))
                {
                    TraceQueue.Warn(this, "Unexpected response when querying output: " + retStr);
                    return false;
                }
                // Only the first "I" in the reply is used; the four digits after it are the input,
                // and the four after the next "O" are the output.
                int iIndex = retStr.IndexOf("I") + 1;
                int oIndex = retStr.IndexOf("O", iIndex) + 1;
                var inputText = retStr.Substring(iIndex, 4);
                var outputText = retStr.Substring(oIndex, 4);
                if (!int.TryParse(inputText, out int input))
                {
                    TraceQueue.Warn(this, "Failed to parse input text: " + inputText);
                    return false;
                }
                if (!int.TryParse(outputText, out int reportedOutput))
                {
                    TraceQueue.Warn(this, "Failed to parse output text: " + outputText);
                    return false;
                }
                // The output check stops a reply about a different output from overwriting this
                // output's cache entry.
                if (reportedOutput != output + 1)
                {
                    TraceQueue.Warn(this, "Output returned in status request did not match the queried value.");
                    return false;
                }
                // Example: querying output 1 with a reply containing "I0005O0002" passes the check
                // (2 equals 1 + 1) and stores input 4 in zero-based form.
                input = input - 1;
                var prevInput = GetOutput(output);
                base.SetOutput(output, input);
                if (prevInput != GetOutput(output))
                    fireOutputChanged(output, GetOutput(output));
                return true;
            }
            catch (Exception e)
            {
                TraceQueue.Error(this, e, "Exception querying Extron output: " + e.Message);
                return false;
            }
        }
        
        public bool UsernamePasswordRequired => false;
        public string Username { get; set; }
        public string Password { get; set; }
        public string RemoteIP { get; set; }

        public bool RemoteIPUserDefinable => true;
        public bool RemotePortUserDefinable => true;
    }
}
