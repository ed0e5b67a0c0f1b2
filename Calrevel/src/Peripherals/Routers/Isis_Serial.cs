/*
 * Drives a router with short text commands over the serial base. QueryOutput asks for one output's
 * source, subtracts one from the number returned and stores it in the base cache. SetOutput
 * updates the cache first and then sends X<output>,<input>. Outside stacking it goes out at once
 * ending in a carriage return; while stacking it goes through SendCommand with a # suffix, and
 * SendStack sends the batch later.
 */
using System;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "ISIS")]
    [RouterSerialSettings]
    public class Isis_Serial : SerialRouterBase, IStackingRouter
    {
        #region Constructors

        public Isis_Serial()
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
            // Accepts outputs 0 through 2048 inclusive regardless of Outputs; Output 4 becomes the
            // query X5,1?.
            if (Output < 0 || Output > 2048) return false;

            string TxCmd = "X" + (Output + 1).ToString() + ",1?";
            byte[] RxData = new byte[RX_BUFF_SIZE];
            int retVal;
            //Buffer the rx data up to 2048 bytes...
            if (!Retrieve(GetByteArray(TxCmd), Calrevel.Peripherals.Transports.TerminationType.Value, 62, RxTimeout, ref RxData))
            {
                fireCommunicationFailure();
                return false;
            }

            try
            {
                System.Text.StringBuilder strOutput = new System.Text.StringBuilder(RxData.Length);
                // Reads reply bytes up to the first NUL, dropping CR, LF and > and upper-casing
                // the rest. A reply of 12, CRLF and > reduces to 12 and stores input 11.
                foreach (byte b in RxData)
                {
                    char c = (char)b;

                    if (c == '\0') break;
                    if (c != '\r' && c != '\n' && c != '>') strOutput.Append(char.ToUpper(c));
                }

                //if numeric data was returned..
                if (strOutput.Length > 0 && isNumeric(strOutput.ToString()))
                {
                    retVal = int.Parse(strOutput.ToString()) - 1;
                    var curOutput = GetOutput(Output);
                    base.SetOutput(Output, retVal);
                    if (curOutput != GetOutput(Output)) fireOutputChanged(Output, retVal);
                    return true;
                }
            }
            catch (Exception exc)
            {
                TraceQueue.Error(this, exc, "Exception querying output: " + exc.Message);
                return false;
            }

            TraceQueue.Warn(this, "Failed to properly query output.");
            return false;
        }

        public override void SetOutput(int Output, int Input)
        {
            int curOutput = GetOutput(Output);

            base.SetOutput(Output, Input);

            if (isVirtual) return;

            string sCmd;
            bool retVal;
            if (isStacking)
            {
                sCmd = "X" + (Output + 1).ToString() + "," + (Input + 1).ToString() + "#";
                retVal = SendCommand(sCmd);
            }
            else
            {
                sCmd = "X" + (Output + 1).ToString() + "," + (Input + 1).ToString() + "\r";
                byte[] RxData = new byte[RX_BUFF_SIZE];
                retVal = Retrieve(GetByteArray(sCmd), Calrevel.Peripherals.Transports.TerminationType.Value, 62, RxTimeout, ref RxData);
            }

            // The change event follows the cache, so it fires even when the send failed, and the
            // failure is reported after it.
            if (curOutput != GetOutput(Output)) fireOutputChanged(Output, Input);
            if (!retVal) fireCommunicationFailure();
        }

        public override void StartStacking()
        {
            base.StartStacking();
        }

        public override void SendStack()
        {
            // Nothing is sent when there is no stack or stacking is off.
            if (cmdStack == null) return;
            if (cmdStack.Length > 0 && isStacking)
            {
                // The last character of the stacked text is replaced with a carriage return before
                // base.SendStack sends the batch.
                cmdStack[cmdStack.Length - 1] = '\r';
                byte[] RxData = new byte[RX_BUFF_SIZE];
                base.SendStack(62, Calrevel.Peripherals.Transports.TerminationType.Value, 200);
            }//end if cmdStack.length > 0
        }

        #endregion ILevelRouter Implementation
    }
}
