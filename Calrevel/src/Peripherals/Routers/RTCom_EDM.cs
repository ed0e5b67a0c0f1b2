using System;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Routers
{
    [ RouterDescription(Manufacturer="RTCom") ]
    [ RouterSerialSettings(BaudRate=19200) ]
    public class RTCom_EDM : SerialRouterBase, ILevelControlledRouter
    {
        public RTCom_EDM()
        {
            baudRate = 19200;
            RxTimeout = 400;
        }

        // Specify control level for RTCom router
        public int ControlLevel { get; set; }

        // Specify number of control levels for this router model
        public int LevelCount {get; set;}

        /// <summary>
        /// The cached routing is updated before the device is contacted, so GetOutput reflects the
        /// request even when the send fails; the change event and the failure event can both fire
        /// for one call.
        /// </summary>
        public override void SetOutput(int Output, int Input)
        {
            // prechange
            int prevInput = GetOutput(Output);
            base.SetOutput(Output, Input);
            if (isVirtual)
                return;
            //	format: "!01XX0101XXYY*", where
            //      XX = control level (0=ALL, 1-33).
            //		XX = the target input (signal source).  
            //		YY = the output that will receive the specified signal.
            //      For example, !010101 0202*
            
            string command = string.Format("!01{0:d2}0101{1:d2}{2:d2}*", ControlLevel, Input + 1, Output + 1);
            byte[] txData = GetByteArray(command);

            byte[] response = new byte[RX_BUFF_SIZE];
            // The reply is read until the byte value 42, which is the closing asterisk.
            bool success = Retrieve(txData, Transports.TerminationType.Value, 42, RxTimeout, ref response);
            if (prevInput != GetOutput(Output))
                fireOutputChanged (Output, Input);
            if (success == false)
                fireCommunicationFailure();
        }

        public override bool QueryOutput(int Output)
        {
            return (QueryDevice());
        }

        /// <summary>
        /// Reads the whole routing for the current control level in one reply and updates every
        /// output that differs from the cache.
        /// </summary>
        public override bool QueryDevice ()
        {
            string command = string.Format("!01{0:D2}10*", ControlLevel);
            byte[] txData = GetByteArray(command);
            byte[] response = new Byte[2048];
            if (Retrieve(txData, Transports.TerminationType.Value, 42, RxTimeout, ref response) == false) //response should be "!01x010101020101010301040105010601070108010901..."
                return false;
            System.Text.StringBuilder sb = new System.Text.StringBuilder (response.Length);
            bool messageStarted = false;
            // Process response chars
            foreach (byte b in response) 
            {
                char ch = (char)b; 
                // Any bytes before the first '!' are dropped so line noise or echoes do not shift
                // the parsed fields.
                if (!messageStarted)
                {
                    if (ch == '!')
                        messageStarted = true;
                }
                if (!messageStarted)
                    continue;
                // The buffer is zero-filled, so the first zero byte marks the end of the received
                // text.
                if (ch == 0) // if NULL we are at end of string
                    break;
                sb.Append (char.ToUpper (ch));
            }
            string rxData = sb.ToString();

            //get control level from response
            string controlLevelResponseString = string.Format("!01{0:D2}10", ControlLevel);
            // lets make sure the cpontrol level specified is correct
            if (!rxData.StartsWith (controlLevelResponseString))
                return false;
            
            // Example: a 16-output reply after the 7-character header holds 32 digits plus '*', so
            // (40 - 7 - 1) / 2 = 16.
            int outputs = (rxData.Length - controlLevelResponseString.Length - 1) / 2; //We subtract 1 for a closing asterisk and divide by two since each output is two bytes
            // A reply whose length does not match the configured output count is rejected as a
            // whole, so no partial routing is applied.
            if (outputs != Outputs) // Compare reported outputs with configured outputs
                return false;
            int bytePointer = controlLevelResponseString.Length;
            for (int x = 0; x < outputs; x++) // process current routing
            {
                int input;
                string sInput = rxData.Substring(bytePointer, 2);
                if (!int.TryParse(sInput, out input))
                    return false;
                // A two-digit value of "00" becomes -1 here and is stored as is.
                input--; //minus one to sync to our zero based architecture.
                int prevInput = GetOutput(x);
                if (prevInput != input) {
                    // The base setter is used so the device is not sent a switch command while
                    // reading its state.
                    base.SetOutput(x, input);
                    fireOutputChanged (x, input);
                }
                bytePointer += 2;
            }
            return true;
        }
    }
}
