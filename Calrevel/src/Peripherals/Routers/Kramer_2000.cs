/*
 * Drives a router with four-byte binary messages in which each channel number is one-based with
 * the top bit set. QueryOutput reads one output's source into the base cache. SetOutput updates
 * the cache and sends the switch, checking only that four reply bytes came back.
 */
using Calrevel.Peripherals.Routers;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "Kramer")]
    [RouterSerialSettings]
    public class Kramer_2000 : SerialRouterBase
    {
        #region Constructors

        public Kramer_2000()
        {
        }

        #endregion Constructors

        #region ILevelRouter Implementation

        /// <summary>
        /// Query the current state of an output
        /// </summary>
        /// <param name="Output">Output number to query</param>
        /// <returns>True if successful, false otherwise</returns>
        public override bool QueryOutput(int Output)
        {
            if (Output < 0 || Output > Outputs) return false;

            byte[] TxData = new byte[4];
            TxData[0] = 5;
            TxData[1] = 0x80;
            // Output 2 is sent as 0x80 | 3 = 0x83.
            TxData[2] = (byte)(0x80 | (Output + 1));
            TxData[3] = 0x81;

            byte[] RxData = new byte[4];
            //Buffer the rx data up to 4 bytes...
            if (!Retrieve(TxData, Calrevel.Peripherals.Transports.TerminationType.Length, 4, RxTimeout, ref RxData))
            {
                fireCommunicationFailure();
                return false;
            }

            // Only a reply framed by 0x45 and 0x81 is used; an input byte of 0x84 masks to 4 and
            // is stored as input 3.
            if (RxData[0] == 0x45 && RxData[3] == 0x81)
            {
                int input_id = (RxData[2] & 0x7f) - 1;
                var lastOutput = GetOutput(Output);
                base.SetOutput(Output, input_id);
                if (lastOutput != GetOutput(Output)) fireOutputChanged(Output, input_id);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike QueryOutput, no change event is raised here, and the switch message puts the
        /// input before the output.
        /// </summary>
        public override void SetOutput(int output, int input)
        {
            base.SetOutput(output, input);

            if (isVirtual) return;

            byte[] TxData = new byte[4];
            TxData[0] = 0x01;
            TxData[1] = (byte)(0x80 | (input + 1));
            TxData[2] = (byte)(0x80 | (output + 1));
            TxData[3] = 0x81;

            byte[] RxData = new byte[4];

            //Buffer the rx data up to 4 bytes...
            if (!Retrieve(TxData, Calrevel.Peripherals.Transports.TerminationType.Length, 4, RxTimeout, ref RxData)) fireCommunicationFailure();
        }

        #endregion ILevelRouter Implementation
    }
}
