/*
 * Controls the same style of matrix over a telnet connection instead of a serial line, with a
 * configurable IP and port and no login. QueryDevice sends "m" with CRLF, reads the reply to the
 * end of the stream, and hands the text to parseQueryDeviceResponse. The result is a zero-based
 * output-to-input dictionary that is merged into the cache, with change events raised for
 * differences. SetOutput updates the cache before sending an input-first route command and reports
 * a communication failure when no CR arrives. QueryOutput re-reads the whole table.
 */
using FENVAVEL.Logging;
using System;
using System.Collections.Generic;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "Gefen")]
    [TestedRouterModel("8x8 DVI DL Matrix", "2.1.9")]
    public class Gefen_III_IP : SerialRouterBase, ITelnetRouter, IPRouter
    {
        public string RemoteIP { get; set; } = "192.168.1.72";
        public int RemotePort { get; set; } = 23;

        public Gefen_III_IP()
        {
            // Replies are read with this short timeout because the status read runs until the
            // stream ends, not until a terminator.
            RxTimeout = 100;
        }

        public override bool QueryDevice()
        {
            byte[] cmd = new byte[3] { (byte)'m', (byte)'\r', (byte)'\n' }; //m = Mon status
            byte[] respBuffer = new byte[RX_BUFF_SIZE];
            // EndOfStream termination is used, so the value argument of 0 is not a terminator
            // byte.
            Retrieve(cmd, TerminationType.EndOfStream, 0, RxTimeout, ref respBuffer);
            string queryDeviceResponse = GetString(respBuffer, false);

            if (string.IsNullOrEmpty(queryDeviceResponse) == true)
                return false;

            // A null result leaves the cache unchanged and fails the query.
            Dictionary<int, int> outputIndexToInputIndex = parseQueryDeviceResponse(queryDeviceResponse);
            if (outputIndexToInputIndex == null)
                return false;

            foreach (KeyValuePair<int, int> outputIndexInputIndexPair in outputIndexToInputIndex)
            {
                int output = outputIndexInputIndexPair.Key;
                int input = outputIndexInputIndexPair.Value;
                int prevInput = GetOutput(output);
                if (prevInput != input)
                {
                    base.SetOutput(output, input);
                    fireOutputChanged(output, input);
                }
            }

            // Counts distinct outputs, so a partial table returns false after applying what was
            // parsed.
            if (outputIndexToInputIndex.Count < Outputs)
            {
                TraceQueue.Warn(this, $"{outputIndexToInputIndex.Count} of {Outputs} outputs queried");
                return false;
            }

            return true; //Got the full count
        }

        public override bool QueryOutput(int Output)
        {
            return QueryDevice();
        }

        public override void SetOutput(int Output, int Input)
        {
            int prevInput = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual)
                return;

            // The input is sent first, then the output, both 1-based, followed by CRLF. Output 0
            // with Input 4 sends "r 5 1\r\n".
            string cmd = $"r {Input + 1} {Output + 1}\r\n";
            byte[] respBuffer = new byte[RX_BUFF_SIZE];
            // Success means a reply containing CR (byte 13) arrived within RxTimeout.
            bool success = Retrieve(GetByteArray(cmd), TerminationType.Value, 13, RxTimeout, ref respBuffer);

            if (prevInput != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!success)
                fireCommunicationFailure();
        }

        /// <summary>
        /// Strips the "Output_" and "Input_" prefixes, splits on CR, and keeps rows whose first two
        /// '|'-separated fields are integers. Each row becomes a zero-based pair: "Output_2 |
        /// Input_8" maps output 1 to input 7. A repeated output makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        protected virtual Dictionary<int, int> parseQueryDeviceResponse(string queryDeviceResponse)
        {
            queryDeviceResponse = queryDeviceResponse.Replace("Output_", string.Empty).Replace("Input_", string.Empty);
            string[] responseLines = queryDeviceResponse.Split(new char[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<int, int> outputIndexToInputIndex = new Dictionary<int, int>();
            foreach (string responseLine in responseLines)
            {
                string[] responseLineComponents = responseLine.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (responseLineComponents.Length < 2
                    || int.TryParse(responseLineComponents[0].Trim(), out int output1Based) == false
                    || int.TryParse(responseLineComponents[1].Trim(), out int input1Based) == false)
                {
                    continue;
                }

                int output = output1Based - 1;
                int input = input1Based - 1;
                outputIndexToInputIndex.Add(output, input);
            }

            return outputIndexToInputIndex;
        }

        /// <summary>
        /// Replaces the serial transport of the base class with a telnet transport.
        /// </summary>
        protected override bool initializeTransport()
        {
            return initializeTelnetTransport(10);
        }

        #region ITelnetRouter

        public bool RemoteIPUserDefinable => true;
        public bool RemotePortUserDefinable => true;
        /// <summary>
        /// With no login required, Username and Password are held for the interface but not read in
        /// this class.
        /// </summary>
        public bool UsernamePasswordRequired => false;
        public string Username { get; set; }
        public string Password { get; set; }

        #endregion
    }
}
