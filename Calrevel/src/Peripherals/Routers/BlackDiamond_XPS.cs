/*
 * Sends text commands to a serial router. QueryOutput asks which input feeds one output, and
 * SetOutput switches a route; both send one-based numbers while the rest of the code uses
 * zero-based indices. Each method writes to the base class's cached route table. It raises an
 * output-changed event when the cached value differs and a communication-failure event when the
 * exchange fails.
 */
using System;
using Calrevel.Peripherals.Routers;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "Black Diamond")]
    [RouterSerialSettings]
    public class BlackDiamond_XPS : SerialRouterBase
    {
        public BlackDiamond_XPS()
        {
            RxTimeout = 1000;
            msDelayAfterCommand = 10;
        }

        public override bool QueryOutput(int Output)
        {
            // Indices below 0 or above 2048 are rejected before anything is sent.
            if (Output < 0 || Output > 2048)
                return false;

            // Output 0 becomes "OSTAT 1\r\n", and the reply is read until a '>' character arrives.
            string query = string.Format("OSTAT {0}\r\n", Output + 1);
            byte[] rxBuffer = new byte[RX_BUFF_SIZE];


            if (!Retrieve(GetByteArray(query), TerminationType.Value, '>', RxTimeout, ref rxBuffer))
            {
                FENVAVEL.Logging.TraceQueue.Warn(this, "Retrieve failed on router");
                fireCommunicationFailure();
                return false;
            }

            try
            {
                string str = GetString(rxBuffer).ToUpper();
                // Upper-casing first lets the label match in any case. For a reply containing
                // "INPUT: 12" the digit loop collects "12" and input becomes 11.
                int index = str.IndexOf("INPUT: ");
                if (index < 0) return false;
                index += "INPUT: ".Length;

                string inStr = string.Empty;
                // If the digits run to the end of the text, Char.IsNumber throws and the catch
                // below returns false.
                while (Char.IsNumber(str, index))
                    inStr += str[index++];
                if (string.IsNullOrEmpty(inStr))
                    return false;

                int input = int.Parse(inStr) - 1;
                int prev = GetOutput(Output);
                base.SetOutput(Output, input);
                if (prev != input)
                    fireOutputChanged(Output, input);

                return true;

            }
            catch (Exception e)
            {
                FENVAVEL.Logging.TraceQueue.Error(this, e, "Exception encountered in QueryOutput: " + e.Message);
            }
            return false;
        }
        public override void SetOutput(int Output, int Input)
        {
            try
            {
                int prev = GetOutput(Output);
                // The cache is updated before the virtual check and before sending, so it holds
                // the new route even if the exchange fails. Virtual routers return here without
                // raising any event.
                base.SetOutput(Output, Input);

                if (isVirtual)
                    return;

                string cmd = string.Format("SW {0} {1}\r\n", Input + 1, Output + 1);
                byte[] rxBuffer = new byte[RX_BUFF_SIZE];

                bool ok = Retrieve(GetByteArray(cmd), TerminationType.Value, '>', RxTimeout, ref rxBuffer);

                if (prev != GetOutput(Output))
                    fireOutputChanged(Output, Input);

                if (!ok)
                    fireCommunicationFailure();
            }
            catch (Exception e)
            {
                FENVAVEL.Logging.TraceQueue.Error(this, e, "Exception setting output: " + e.Message);
            }
        }
    }
}
