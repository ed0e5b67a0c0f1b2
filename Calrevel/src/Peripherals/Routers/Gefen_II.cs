/*
 * Drives a serial matrix whose status reply is a table of '|'-separated output and input numbers
 * and whose route command is a text line. QueryDevice sends "m" followed by CR and turns each
 * numeric row into a zero-based output and input. It updates the cache and raises events only on
 * differences, and it fails when fewer rows than Outputs parse. SetOutput updates the cache before
 * sending, skips the wire when virtual, and reports a communication failure when no CR-terminated
 * reply arrives. QueryOutput re-reads the whole table.
 */
using FENVAVEL.Logging;
using System;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "Gefen")]
    [RouterSerialSettings(BaudRate = 19200)]
    [TestedRouterModel("EXT-DVI-16416N", "4.6")]
    public class Gefen_II : SerialRouterBase
    {
        public Gefen_II()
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

            int recordsTabulated = 0;
            // Splitting only on CR leaves a leading LF on each following row. The Trim calls below
            // strip it before the number is parsed.
            string[] responseLines = queryDeviceResponse.Split(new char[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string responseLine in responseLines)
            {
                string[] responseLineComponents = responseLine.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                // Header rows and rows with fewer than two numeric fields are skipped. For
                // example, the row "3 | 7" gives output 2 and input 6.
                if (responseLineComponents.Length < 2
                    || int.TryParse(responseLineComponents[0].Trim(), out int output1Based) == false
                    || int.TryParse(responseLineComponents[1].Trim(), out int input1Based) == false)
                {
                    continue;
                }

                int output = output1Based - 1;
                int input = input1Based - 1;
                int prevInput = GetOutput(output);
                if (prevInput != input)
                {
                    base.SetOutput(output, input);
                    fireOutputChanged(output, input);
                }

                recordsTabulated++;
            }

            // Rows are counted whether or not they changed the cache. A short table still leaves
            // its parsed updates applied.
            if (recordsTabulated < Outputs)
            {
                TraceQueue.Warn(this, $"{recordsTabulated} of {Outputs} outputs queried");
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

            // The output comes first and both numbers are 1-based. Output 0 with Input 4 sends "r
            // 1 5\r".
            string cmd = $"r {Output + 1} {Input + 1}\r";
            byte[] respBuffer = new byte[RX_BUFF_SIZE];
            // Success means a reply ending in CR (byte 13) arrived.
            bool success = Retrieve(GetByteArray(cmd), TerminationType.Value, 13, RxTimeout, ref respBuffer);

            if (prevInput != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!success)
                fireCommunicationFailure();
        }
    }
}
