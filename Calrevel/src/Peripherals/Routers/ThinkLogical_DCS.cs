/*
 * Controls a router with CRLF-terminated text commands carrying four-digit 1-based numbers,
 * reading replies until byte 10 (line feed). SetOutput sends "CO<out>I<in>" and only logs a reply
 * without "OK". QueryOutput sends "SO<out>", reads the input and output from the "OKI<in>O<out>"
 * reply, and accepts it only if the echoed output matches the one asked for.
 */
using System;
using FENVAVEL.Logging;
using Calrevel.Peripherals;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer="ThinkLogical")]
    [RouterSerialSettings]
    public class ThinkLogical_DCS : SerialRouterBase
    {
        public ThinkLogical_DCS ()
        {
            RxTimeout = 1000; // sent command will return "OK" in < 1000 ms
        }

        public override void SetOutput(int Output, int Input)
        {
            int prevInput = GetOutput(Output);
            base.SetOutput(Output, Input);
            
            if (isVirtual)
                return;
            
            // Output 4, Input 0 gives "CO0005I0001\r\n".
            string command = string.Format("CO{0:D4}I{1:D4}\r\n", Output + 1, Input + 1);
            byte[] retData = new byte[100];
            bool success = Retrieve(GetByteArray(command), Transports.TerminationType.Value, 10, RxTimeout, ref retData);
            // The reply is checked even when Retrieve failed. A missing OK only logs a warning;
            // the failure event depends on Retrieve alone.
            string retStr = GetString(retData);
            if (retStr.IndexOf("OK") < 0)
                TraceQueue.Warn(this, "Unexpected response from router: " + retStr);
            if (prevInput != GetOutput(Output))
                fireOutputChanged(Output, Input);    
            if (success == false)
                fireCommunicationFailure();
        }

        public override bool QueryOutput(int output)
        {
            try
            {
                var command = string.Format("SO{0:D4}\r\n", output + 1);
                var retData = new byte[RX_BUFF_SIZE];
                if (Retrieve(GetByteArray(command), Transports.TerminationType.Value, 10, RxTimeout, ref retData) == false)
                {
                    fireCommunicationFailure();
                    return false;
                }
                string retStr = GetString(retData);
                if (retStr.IndexOf("OK") < 0)
                {
                    TraceQueue.Warn(this, "Unexpected response when querying output: " + retStr);
                    return false;
                }
                // For a reply "OKI0003O0005", the input text is "0003" and the output text is
                // "0005"; input 3 is stored as 2 for output 4. Text too short for four characters
                // makes Substring throw, and the catch returns false.
                int iIndex = retStr.IndexOf("OKI", 0) + 3;
                int oIndex = retStr.IndexOf("O", iIndex) + 1;
                var inputText = retStr.Substring(iIndex, 4);
                var outputText = retStr.Substring(oIndex, 4);
                if (!int.TryParse(inputText, out int input))
                {
                    TraceQueue.Warn(this, "Failed to parse input text: " + inputText);
                    return false;
                }
                if (!int.TryParse(outputText, out int output2))
                {
                    TraceQueue.Warn(this, "Failed to parse output text: " + outputText);
                    return false;
                }
                // A reply about a different output is rejected, so another output's status is
                // never stored under this one.
                if (output2 != output + 1)
                {
                    TraceQueue.Warn(this, "Output returned in status request did not match the queried value.");
                    return false;
                }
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
    }
}
