/*
 * Controls a router with control-character framed commands that use zero-based three-digit
 * numbers, without the +1 used by the other routers here. SetOutput sends SOH, a two-character
 * level code, the input and the output with Transmit and does not read a reply. QueryOutput sends
 * ESC "L<out>" CR, reads up to a carriage return (byte 13), and takes the input and output from
 * fixed positions in the reply.
 */
using System;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Routers
{
    [RouterSerialSettings(BaudRate = 38400, StopBits = 1, Parity = Transports.Parity.None)]
    public class UtahScientific_RCP1 : SerialRouterBase, ILevelControlledRouter
    {
        private const char SOH = (char)0x001;
        private const char ESC = '\x001B';

        public UtahScientific_RCP1()
        {
            baudRate = 38400;
            msDelayAfterCommand = 10;
        }

        public override bool QueryOutput(int Output)
        {
            // Outputs outside 0-2048 are rejected before any I/O.
            if (Output < 0 || Output > 2048)
                return false;

            // Output 7 gives ESC "L007" CR.
            string command = string.Format("{0}L{1:D3}\r", ESC, Output);
            Byte[] response = new byte[RX_BUFF_SIZE];

            if (Retrieve(GetByteArray(command), Transports.TerminationType.Value, 13, RxTimeout, ref response) == false)
            {
                fireCommunicationFailure();
                return false;
            }
            else
            {
                try
                {
                    string rxData = GetString(response);
                    // Replies shorter than 11 characters are rejected before the fixed-position
                    // reads.
                    if (rxData == null || rxData.Length < 11)
                        return false;

                    // Characters 3-5 hold the input and 6-8 the output: with "012" and "007"
                    // there, output 7 is confirmed and input 12 is stored.
                    string sInput = rxData.Substring(3, 3);
                    string sOutput = rxData.Substring(6, 3);
                    if (!int.TryParse(sOutput, out int output))
                        return false;
                    if (output != Output)
                        return false; // returned output does not match what we asked for.
                    // An unparsable input is stored as -1 instead of failing, and the query still
                    // returns true.
                    if (!int.TryParse(sInput, out int input))
                        input = -1;
                    int prevInput = GetOutput(Output);
                    base.SetOutput(Output, input);
                    if (prevInput != GetOutput(Output))
                        fireOutputChanged(Output, input);
                    return true;
                }
                catch (Exception e)
                {
                    TraceQueue.Error(this, e, "Exception querying output: " + e.Message);
                    return false;
                }
            }
        }

        public override void SetOutput(int Output, int Input)
        {
            int prevInput = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual)
                return;

            // ControlLevel 0, Input 5, Output 7 gives SOH "A@005007" CR.
            String command = string.Format("{0}{1}{2:D3}{3:D3}\r", SOH, getEncodedControlLevel(), Input, Output);
            // success only means the bytes went out; the device's answer is never read.
            var success = Transmit(GetByteArray(command));

            if (prevInput != GetOutput(Output))
                fireOutputChanged(Output, Input);    
            if (success == false)
                fireCommunicationFailure();
        }

        /// <summary>
        /// ControlLevel selects the code from getEncodedControlLevel; LevelCount is not read in
        /// this class.
        /// </summary>
        public int ControlLevel { get; set; }
        public int LevelCount { get; set; }

        protected string getEncodedControlLevel()
        {
            // ControlLevel outside 0-7 throws NotSupportedException out of SetOutput, after the
            // local route was already updated; in virtual mode the method returns before this is
            // reached.
            int level = ControlLevel + 1; //levels internally are 0 - 7 in our system, 1 - 8 in the routers system.
            switch (level)
            {
                case 1:
                    return "A@";
                case 2:
                    return "B@";
                case 3:
                    return "D@";
                case 4:
                    return "H@";
                case 5:
                    return "@A";
                case 6:
                    return "@B";
                case 7:
                    return "@D";
                case 8:
                    return "@H";
                default:
                    throw new NotSupportedException("Only Levels 0-7 are supported in this router protocol");
            }

        }
    
   }
}
