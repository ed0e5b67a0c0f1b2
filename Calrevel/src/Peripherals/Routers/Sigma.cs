/*
 * Controls a router with carriage-return terminated text commands. QueryOutput sends "YS<n>\r",
 * takes the two digits after "LEVEL 1 " in the reply as the 1-based input, and stores it.
 * SetOutput either appends "I<in>O<out>\r" to cmdStack, flushed by the inherited SendStack, or
 * sends "YI<in>O<out>\r" under the transport lock, checks the six-byte reply for "OK", and pauses
 * before releasing the lock.
 */
using System;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Routers
{
    public class Sigma : SerialRouterBase
    {
        /// <summary>
        /// Pause after each direct routing command, taken while the lock is still held, so the next
        /// command under the same lock starts at least this long afterwards.
        /// </summary>
        const int delayBetweenCommands = 225;
        public Sigma()
        {
        }

        public override bool QueryOutput(int Output)
        {
            // Negative outputs and outputs above 2048 are rejected without any I/O.
            if (Output < 0 || Output > RX_BUFF_SIZE)
                return false;

            string command = "YS" + (Output + 1).ToString() + "\r";
            Byte[] response = new byte[RX_BUFF_SIZE];

            if (Retrieve(GetByteArray(command), Transports.TerminationType.Length, 58, 200, ref response) == false)
            {
                fireCommunicationFailure();
                return false;
            }
            else
            {
                try
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder (response.Length);

                    // Process response bytes 
                    for (int i = 0; i < response.Length; i++) 
                    {
                        if (response[i] == 0) // if null, we are at end of string 
                            break;
                        sb.Append ((char)response[i]); 
                    }
                    
                    string message = sb.ToString();

                    if(message.Length > 0)
                    {                
                        // For a reply containing "LEVEL 1 05", the two digits after the marker
                        // give input 4. Text too short or not numeric throws, and the catch
                        // returns false.
                        int index = message.IndexOf("LEVEL 1 ") + "LEVEL 1 ".Length;
                        string inputString = message.Substring(index,2);
                        int input = Int32.Parse(inputString) - 1;
                        int prev = GetOutput(Output);
                        base.SetOutput(Output, input);
                        if (prev != GetOutput(Output))
                            fireOutputChanged (Output, input);
                        return true;
                    }
                }
                catch {
                    return false;
                }
                // An empty reply, with a NUL in the first byte, is a failed query.
                return false;
            }
        }

        public override void SetOutput(int output, int input)
        {
            int prevInput = GetOutput(output);
            base.SetOutput(output, input);

            if (isVirtual)
                return;

            if (isStacking)
            {
                // The stacked form has no leading "Y": output 0, input 2 gives "I3O1\r".
                string command = string.Format("I{0}O{1}\r", input + 1, output + 1);
                cmdStack.Append(command);
            }
            else
            {
                bool success;
                string command = string.Format("YI{0}O{1}\r", input + 1, output + 1);

                //added output lock on RS232 port here as well to make sure LEVEL status call doesn't interfere
                Byte[] responseBytes = new Byte[RX_BUFF_SIZE];
                lock (transport.SyncRoot)
                {
                    success = Retrieve(GetByteArray(command), Transports.TerminationType.Length, 6, RxTimeout, ref responseBytes);
                    if (success)
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder (6);
                        // Only the first six bytes are checked for "OK", matching the length of 6
                        // passed to Retrieve.
                        for (int i = 0; i < 6; i++)
                            sb.Append ((char)responseBytes[i]);
                        string trim = sb.ToString();

                        if (trim.IndexOf("OK") < 0)
                        {
                            success = false;
                        }
                    }

                    System.Threading.Thread.Sleep(delayBetweenCommands);
                }
                // Change and failure events fire only on this direct path; a stacked change
                // updates local state without an event.
                if (prevInput != GetOutput(output))
                    fireOutputChanged(output, input);
                if (success == false)
                    fireCommunicationFailure();
            }
        }
    
   }
}
