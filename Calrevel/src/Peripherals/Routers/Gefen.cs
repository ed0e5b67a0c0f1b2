/*
 * Drives a serial video matrix at 19200 baud through single-character commands and keeps the base
 * class's cached output-to-input map in step with the hardware. QueryDevice sends one status byte
 * and reads each "mon" line of the reply as a zero-based output and input. It updates the cache
 * and raises a change event only where the value differs. SetOutput updates the cache first and
 * then, unless the router is virtual, sends a two-character crosspoint command. QueryOutput has no
 * per-output command, so it re-reads the whole table.
 */
using System;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "Gefen")]
    [RouterSerialSettings(BaudRate = 19200)]
    public class Gefen : SerialRouterBase
    {
        public Gefen()
        {
            baudRate = 19200;
            msDelayAfterCommand = 350;
        }

        public override bool QueryDevice()
        {
            byte[] cmd = new byte[1] { (byte)'m' }; //m = Mon status
            byte[] respBuffer = new byte[RX_BUFF_SIZE];
            // No terminator byte is awaited because the reply spans several lines, so the read is
            // bounded by a length target of int.MaxValue and by RxTimeout.
            Retrieve(cmd, TerminationType.Length, int.MaxValue, RxTimeout, ref respBuffer);
            string queryDeviceResponse  = GetString(respBuffer);

            if (string.IsNullOrEmpty(queryDeviceResponse) == true)
                return false;

            int recordsTabulated = 0;
            // Lowercasing lets "Mon" or "MON" match the "mon" test. Splitting on both CR and LF,
            // with empty entries dropped, handles CRLF line endings.
            string[] responseLines = queryDeviceResponse.ToLower().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string responseLine in responseLines)
            {
                if (responseLine.StartsWith("mon") == false)
                    continue;

                //e.g. mona 1:done ver=2 in=4
                int outputIndex = responseLine[3] - 'a'; //Response lines are in format "mona 1:done ver=2 in=4"
                int inputTokenIndex = responseLine.IndexOf("in="); //Skip straight to the "in="

                if (inputTokenIndex < 0)
                    continue;

                inputTokenIndex += "in=".Length;    //Get past the "in="
                int  inputDigitCount = 0;
                // Counts the digits after "in=" up to the first non-digit or the end of the line.
                // In "mona 1:done ver=12 in=12" this yields "12", which is input 11 zero-based,
                // and the letter 'a' after "mon" gives output 0.
                while (inputTokenIndex + inputDigitCount < responseLine.Length && char.IsNumber(responseLine[inputTokenIndex + inputDigitCount]))
                    inputDigitCount++;

                if (inputDigitCount == 0)
                    continue;   //Didn't find any input number


                string inputString = responseLine.Substring(inputTokenIndex, inputDigitCount);
                int input1Based = int.Parse(inputString);
                int input = input1Based - 1;
                // Comparing with the cache means an unchanged crosspoint raises no event.
                int prevInput = GetOutput(outputIndex);
                if (prevInput != input)
                {
                    base.SetOutput(outputIndex, input);
                    fireOutputChanged(outputIndex, input);
                }

                // Every parsed line counts, whether or not it changed the cache.
                recordsTabulated++;
            }

            // If too few lines parse, the updates already applied above stay in the cache, but the
            // call still reports failure.
            if (recordsTabulated < Outputs)
            {
                TraceQueue.Warn(this, $"{recordsTabulated} of {Outputs} outputs queried");
                return false;
            }

            return true; //Got the full count
        }

        public override void SetOutput(int Output, int Input)
        {
            // prevInput is read before base.SetOutput so the test below compares the old cached
            // value with the new one. In virtual mode the method returns before any event is
            // raised.
            int prevInput = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual)
                return;

            // The output is sent as a letter and the input as a digit character. For example,
            // Output 2 and Input 4 send 'C' then '5'.
            byte[] cmd = new byte[2] { (byte)('A' + Output), (byte)('1' + Input) };
            byte[] respBuffer = new byte[RX_BUFF_SIZE];
            // The read stops at the first byte equal to the input character just sent.
            bool success = Retrieve(cmd, TerminationType.Value, cmd[cmd.Length - 1], RxTimeout, ref respBuffer);

            // The change event depends only on the cache and is raised even if the router did not
            // answer. A failed exchange is reported separately below.
            if (prevInput != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!success)
                fireCommunicationFailure();
        }

        public override bool QueryOutput(int Output)
        {
            return QueryDevice();
        }
    }
}
