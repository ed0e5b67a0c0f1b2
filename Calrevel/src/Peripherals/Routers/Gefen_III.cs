/*
 * Drives a serial matrix whose status rows read like "Output_3 | Input_7". Parsing is split into
 * the virtual parseQueryDeviceResponse, which builds a zero-based output-to-input dictionary.
 * QueryDevice then applies that dictionary to the cache, raising change events only for
 * differences. QueryDevice fails when the parser returns null or yields fewer entries than
 * Outputs. SetOutput sends the input before the output, updates the cache first, and returns early
 * when virtual. QueryOutput re-reads the whole table.
 */
using FENVAVEL.Logging;
using System;
using System.Collections.Generic;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "Gefen")]
    [RouterSerialSettings(BaudRate = 19200)]
    [TestedRouterModel("8x8DL MTXFP", "2.0.24")]
    public class Gefen_III : SerialRouterBase
    {
        public Gefen_III()
        {
            baudRate = 19200;
            msDelayAfterCommand = 350;
        }


        public override bool QueryDevice()
        {
            byte[] cmd = new byte[2] { (byte)'m', (byte)'\r' }; //m = Mon status
            byte[] respBuffer = new byte[RX_BUFF_SIZE];
            Retrieve(cmd, TerminationType.Length, int.MaxValue, RxTimeout, ref respBuffer);
            string queryDeviceResponse = GetString(respBuffer);

            if (string.IsNullOrEmpty(queryDeviceResponse) == true)
                return false;

            // A null result means the reply could not be used at all, and the cache is left
            // untouched. The parser here never returns null, but an override can.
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

            // Dictionary keys are distinct, so this counts distinct outputs parsed.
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

            // The input comes first here, both 1-based: Output 0 with Input 4 sends "r 5 1\r".
            string cmd = $"r {Input + 1} {Output + 1}\r";
            byte[] respBuffer = new byte[RX_BUFF_SIZE];
            bool success = Retrieve(GetByteArray(cmd), TerminationType.Value, 13, RxTimeout, ref respBuffer);

            // The event is raised from the cache change even when the router did not answer.
            if (prevInput != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!success)
                fireCommunicationFailure();
        }

        /// <summary>
        /// Removes the "Output_" and "Input_" prefixes and then parses each CR-separated row as
        /// output|input. For example, "Output_3 | Input_7" becomes "3 | 7", which gives key 2 and
        /// value 6. Rows that do not parse are skipped.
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
                // Dictionary.Add throws ArgumentException if an output appears twice in one reply,
                // and QueryDevice does not catch it.
                outputIndexToInputIndex.Add(output, input);
            }

            return outputIndexToInputIndex;
        }
    }
}
