using System;
using System.Collections.Generic;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [TestedRouterModel("GEF-MOD-32432-DVI", "0.04.13")]
    [RouterDescription(Manufacturer = "Gefen")]
    public class Gefen_IV : Gefen_III //Subclass of Gefen_III in order to leverage its QueryDevice setOutput and queryOutput
    {
        public Gefen_IV()
        {
            msDelayAfterCommand = 20; //The live unit required this to be quicker than the Gefen_III default
            RxTimeout = 1000; //Allow 1 sec for router data to arrive (especially if issuing an XP command).
        }

        public override void SetOutput(int Output, int Input)
        {
            int prevInput = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual)
                return;

            string cmd = $"r {Input + 1} {Output + 1}\r";
            byte[] respBuffer = new byte[RX_BUFF_SIZE];
            // This model's reply is read up to the ':' prompt rather than a carriage return.
            bool success = Retrieve(GetByteArray(cmd), TerminationType.Value, (byte)':', RxTimeout, ref respBuffer);

            if (prevInput != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!success)
                fireCommunicationFailure();
        }

        protected override Dictionary<int, int> parseQueryDeviceResponse(string queryDeviceResponse)
        {
            // The table spans lines split on CR and LF; the header line is followed by one more
            // line before the data rows.
            string[] responseLines = queryDeviceResponse.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int firstRecordIndexInReponse = -1;
            for (int index = 0; index < responseLines.Length; index++)
            {
                if (responseLines[index].Contains("Routing status table"))
                {
                    // Skips the header line plus one line after it, so data parsing starts two
                    // lines below the header.
                    firstRecordIndexInReponse = index + 2;
                    break;
                }
            }

            if (firstRecordIndexInReponse == -1)
                return null; //Couldn't find routing status table header

            //Table data is simple rows of Input1, Input2... etc.  Output number will increment 
            Dictionary<int, int> outputIndexToInputIndex = new Dictionary<int, int>();
            // Each row starts with the first output number, then lists inputs for successive
            // outputs: "1  1 2 3" maps outputs 0, 1, 2 to inputs 0, 1, 2.
            while (firstRecordIndexInReponse < responseLines.Length)
            {
                //e.g. "1        1 2 3 4 5 6"
                string[] responseLineComponents = responseLines[firstRecordIndexInReponse++].Split(new char[] { '|', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // The first non-numeric row ends the table. A row holding only spaces or bars
                // ends it too.
                if (responseLineComponents.Length == 0 || int.TryParse(responseLineComponents[0], out int startingOutput1Based) == false)
                    break; //Reached the end of the routing table

                int startingOutputIndex = startingOutput1Based - 1;
                for (int inputIndex = 1; inputIndex < responseLineComponents.Length; inputIndex++)
                {
                    // A non-numeric input inside a row rejects the whole reply.
                    if (int.TryParse(responseLineComponents[inputIndex], out int input1Based) == false)
                        return null;

                    int inputIndexIfLaterParsed = input1Based - 1;
                    // The output index advances across the columns, so each row covers a block of
                    // outputs that continues from the row's first number.
                    outputIndexToInputIndex.Add(startingOutputIndex++, inputIndexIfLaterParsed);
                }
            }

            return outputIndexToInputIndex;
        }
    }

    [TestedRouterModel("GEF-MOD-32432-DVI", "0.04.13")]
    [RouterDescription(Manufacturer = "Gefen")]
    public class Gefen_IV_TCP : Gefen_IV, ITelnetRouter, IPRouter
    {
        /// <summary>
        /// Same telnet setup as Gefen_III_IP; the command and parse logic is inherited from
        /// Gefen_IV.
        /// </summary>
        protected override bool initializeTransport()
        {
            return initializeTelnetTransport(10);
        }


        #region ITelnetRouter

        public string RemoteIP { get; set; }
        public bool RemoteIPUserDefinable => true;
        public bool RemotePortUserDefinable => true;
        public bool UsernamePasswordRequired => false;
        public string Username { get; set; }
        public string Password { get; set; }
        public int RemotePort { get; set; } = 23;

        #endregion

        public Gefen_IV_TCP()
        {

        }
    }
    [TestedRouterModel("GEF-MOD-32432-DVI", "0.04.13")]
    [RouterDescription(Manufacturer = "Gefen")]
    public class Gefen_IV_UDP : Gefen_IV, IPRouter
    {
        public int RemotePort { get; set; } = 21;

        public Gefen_IV_UDP()
        {
            // Repeats the Gefen_IV constructor values, which already ran through the base
            // constructor.
            RxTimeout = 1000; //This device is slow.  Allow 1 sec for router data to arrive (especially if issuing an XP command).
            msDelayAfterCommand = 20; //Even though the command responses are slow, the device can take a quick next command
        }
        protected override bool initializeTransport()
        {
            // An empty or unparsable RemoteIP fails initialization without creating a transport.
            if (System.Net.IPAddress.TryParse(RemoteIP, out  System.Net.IPAddress remoteIPAddress) == false)
                return false;

            // Sends to the router port from local port 50008.
            transport = new SyncUdpSocketTransport(new System.Net.IPEndPoint(remoteIPAddress, RemotePort), 50008);

            (transport as SyncUdpSocketTransport).ReceiveTimeout = RxTimeout;
            // If startup fails, the transport is shut down and cleared, so later calls see no
            // transport.
            if (transport.Startup() == false)
            {
                transport.Shutdown();
                transport = null;
                return false;
            }
            return true;
        }


        #region IPDVRouter

        public string RemoteIP { get; set; }
        public bool RemoteIPUserDefinable => true;
        public bool RemotePortUserDefinable => true;

        #endregion
    }
}
