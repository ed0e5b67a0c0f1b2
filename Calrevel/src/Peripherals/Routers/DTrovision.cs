/*
 * Drives a serial matrix router with framed ASCII commands that carry a two-digit device ID.
 * SetOutput writes the local crosspoint table first and then, unless the router is virtual, sends
 * the route command and accepts only an exact acknowledgement. QueryDevice asks for the whole
 * route table and rewrites the local table output by output, raising a change event for each
 * output that differs. QueryOutput reuses that full query.
 */
using System;
using System.Linq;
using System.Text;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Routers;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "DTrovision")]
    [TestedRouterModel("MX-3600", "1.00")]
    [RouterSerialSettings(BaudRate = 19200)]
    public class DTrovision : SerialRouterBase
    {
        /// <summary>
        /// Formatted with D2 in every command and reply, so IDs 1 to 99 keep the fixed field
        /// positions the parser relies on.
        /// </summary>
        private int deviceID = 1;

        public DTrovision()
        {
            this.baudRate = 19200;
            this.msDelayAfterCommand = 100;
            this.RxTimeout = 250;
        }

        public int DeviceID
        {
            get { return deviceID; }
            set { deviceID = value; }
        }

        public override void SetOutput(int Output, int Input)
        {
            // Read before the base update so the comparison further down can tell whether this
            // call changed the table.
            int prev = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual)
                return;

            // Format is "!01" followed by the two-digit device ID, "0101", then two-digit input
            // and output, ending with '*'. Device 1, input 0 to output 2 gives "!0101010103*".
            string cmdStr = string.Format("!01{0:D2}0101{1:D2}{2:D2}*", deviceID, Input + 1, Output + 1);
            byte[] cmd = GetByteArray(cmdStr);
            byte[] rxBuffer = new byte[RX_BUFF_SIZE];

            bool ok = false;

            if (Retrieve(cmd, TerminationType.Value, '*', RxTimeout, ref rxBuffer))
            {
                StringBuilder respBuilder = new StringBuilder();
                // Bytes are read up to the first NUL, so earlier bytes from a longer buffer are
                // not compared.
                for (int i = 0; i < rxBuffer.Length; i++)
                {
                    if(rxBuffer[i] == '\0')
                        break;
                    respBuilder.Append((char)rxBuffer[i]);
                }
                string response = respBuilder.ToString();
                // Only this exact acknowledgement counts as success.
                if (response == string.Format("!01{0:D2}01*", deviceID))
                    ok = true;
                else
                {
                    TraceQueue.Warn(this, "Unexpected response from SetOutput command: " + response);
                }
            }

            // The table was already written before sending, so the change event fires even when
            // the device rejects or ignores the command.
            if (prev != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!ok)
                fireCommunicationFailure();

        }
        public override bool QueryDevice()
        {
            string cmdStr = string.Format("!01{0:D2}10*", DeviceID);
            byte[] cmd = GetByteArray(cmdStr);
            byte[] rxBuffer = new byte[RX_BUFF_SIZE];
            // Only a missing '*' within RxTimeout raises a communication failure here; parse
            // problems below return false without one.
            if (!Retrieve(cmd, TerminationType.Value, '*', RxTimeout, ref rxBuffer))
            {
                fireCommunicationFailure();
                return false;
            }
            try
            {
                string strBuf = GetString(rxBuffer);
                string startStr = string.Format("!01{0:D2}10", DeviceID);
                // Searching for the echoed header skips any stray bytes before it, and startIndex
                // then points at the first two-digit pair.
                int startIndex = strBuf.IndexOf(startStr);
                if (startIndex < 0)
                {
                    TraceQueue.Warn(this, "Unable to parse response from router; missing starting '!' character.");
                    return false;
                }
                startIndex += startStr.Length;
                int iOut = 0;
                // The reply is a run of two-digit one-based inputs, one per output in order.
                // "0302" gives output 0 to input 2 and output 1 to input 1.
                while (startIndex + 1 < strBuf.Length)
                {
                    string strVal = strBuf.Substring(startIndex, 2);
                    // "00" becomes -1, and values past Inputs are also stored as -1. A non-numeric
                    // pair throws and the catch returns false.
                    int input = int.Parse(strVal) - 1;
                    if (input >= Inputs)
                    {
                        input = -1;
                    }
                    // Each output is compared and raised on its own, so a repeated poll with no
                    // changes fires no events.
                    int prev = GetOutput(iOut);
                    base.SetOutput(iOut, input);
                    if (prev != GetOutput(iOut))
                        fireOutputChanged(iOut, input);

                    iOut++;
                    startIndex += 2;
                    if (iOut >= Outputs)
                    {
                        break;
                    }
                }
                return true;

            }
            catch (Exception e)
            {
                TraceQueue.Warn(this, "Exception parsing output status: " + e.Message);
                return false;
            }
        }

        public override bool QueryOutput(int Output)
        {
            // One output cannot be asked for alone, so this refreshes the whole table and may
            // raise events for every output.
            return QueryDevice();
        }
    }
}
