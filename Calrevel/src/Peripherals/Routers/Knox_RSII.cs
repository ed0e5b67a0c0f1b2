using FENVAVEL.Logging;
using Calrevel.Peripherals.Routers;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "Knox")]
    [RouterSerialSettings]
    public class Knox_RSII : SerialRouterBase
    {
        #region Constructors

        public Knox_RSII()
        {
            // Adds a 10 ms pause after each command.
            msDelayAfterCommand = 10;
        }

        #endregion Constructors

        #region IRouter Implementation

        /// <summary>
        /// Query the current state of an output
        /// </summary>
        /// <param name="Output">Output number to query</param>
        /// <returns>True if successful, false otherwise</returns>
        public override bool QueryOutput(int Output)
        {
            return QueryDevice();
        }

        public override bool QueryDevice()
        {
            try
            {
                byte[] RxBuffer = new byte[RX_BUFF_SIZE];

                //Buffer the rx data up to 2048 bytes...
                bool bRetVal = Retrieve(GetByteArray("D\r"), Calrevel.Peripherals.Transports.TerminationType.Value, 69, RxTimeout, ref RxBuffer);

                //Check for communication failure
                if (!bRetVal)
                {
                    fireCommunicationFailure();
                    return false;
                }

                // Line feeds are removed so the reply can be split on carriage returns alone.
                string sOutput = GetString(RxBuffer).Replace("\n", string.Empty);
                var tokens = sOutput.Split('\r');

                int queriedOutputCount = 0;
                foreach (var output in tokens)
                {
                    var crosspoint = output.Split(' ');
                    //Expect O1 V1 D1;  O = Output, V = Video Source, D = Digital Source?
                    //However, not clear what D is, so just ignore the D source.
                    if (crosspoint.Length == 3)
                    {
                        int output_id;
                        if (!int.TryParse(crosspoint[0].Replace("O", string.Empty), out output_id)) continue;//skip to the next one

                        int input_id;
                        if (!int.TryParse(crosspoint[1].Replace("V", string.Empty), out input_id)) continue;//skip to the next one
                        // Both numbers arrive 1-based and are turned into 0-based indexes.
                        input_id--;

                        output_id--;//we index by zero, not one
                        var lastOutput = GetOutput(output_id);
                        base.SetOutput(output_id, input_id);
                        if (lastOutput != GetOutput(output_id)) fireOutputChanged(output_id, GetOutput(output_id));
                        queriedOutputCount++;
                    }
                }
                // The query succeeds only if exactly Outputs crosspoints were parsed. Extra or
                // missing lines count as failure.
                return queriedOutputCount == Outputs;
            }
            catch (System.Exception exc)
            {
                TraceQueue.Warn(this, "Exception querying device: " + exc.Message);
                return false;
            }
        }

        public override void SetOutput(int Output, int Input)
        {
            try
            {
                int curOutput = GetOutput(Output);

                base.SetOutput(Output, Input);

                if (isVirtual) return;

                byte[] RxData = new byte[100];

                // Each number is padded to two digits, for example output 3, input 12 gives
                // "B0312\r".
                string cmd = string.Format("B{0:D2}{1:D2}\r", Output + 1, Input + 1);
                bool success = Retrieve(GetByteArray(cmd), Calrevel.Peripherals.Transports.TerminationType.Value, 10, RxTimeout, ref RxData);

                var response = GetString(RxData);
                // A reply without "DONE" is only logged. It does not count as a communication
                // failure.
                if (response.IndexOf("DONE") < 0) TraceQueue.Warn(this, "Unexpected response from router: " + response);

                if (curOutput != GetOutput(Output)) fireOutputChanged(Output, Input);

                //Check for communication failure
                if (!success) fireCommunicationFailure();
            }
            catch (System.Exception exc)
            {
                TraceQueue.Warn(this, "Exception setting output: " + exc.Message);
            }
        }

        #endregion IRouter Implementation
    }
}
