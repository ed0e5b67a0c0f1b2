/*
 * Drives a router with text commands framed as "**...!!", each reply ending at byte 33 ('!').
 * SetOutput records the route locally, then either appends the bare "X<out>,<in>,0 " text to
 * cmdStack while stacking, or frames it and sends "**U0!!" first, then sends the command and looks
 * for "OK" in the reply. QueryDevice ("**S!!") and QueryOutput ("**O<n>!!") both pass their reply
 * to ParseSierraStatus, which updates local routing and raises change events. SendStack wraps the
 * whole stack in one frame.
 */
using System;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;


namespace Calrevel.Peripherals.Routers
{
    ///<summary>Provides software control over serial routers made by Sierra Video Systems</summary>
    [RouterDescription(Manufacturer="Sierra")]
    [RouterSerialSettings]
    public class Sierra : SerialRouterBase, IStackingRouter
    {
        public Sierra()
        {
            RxTimeout = 250;
        }

        /// <summary>
        /// Returns true only when the device answered and the reply contains "OK"; exceptions are
        /// logged and returned as false.
        /// </summary>
        protected bool disableOutputChangedReporting()
        {
            try
            {
            	Byte[] responseData = new byte[RX_BUFF_SIZE];
                bool retVal = Retrieve(GetByteArray("**U0!!"), Transports.TerminationType.Value, 33, RxTimeout, ref responseData);
                if (retVal)
                    retVal = responseContainsOK(responseData);
                return retVal;
            }
            catch (Exception e)
            {
                TraceQueue.Warn (this, "Exception disabling output reporting: " + e.Message);
                return false;
            }
        }

        protected bool responseContainsOK(byte[] rxData)
        {
            if (rxData != null)
            {
                // Stops one byte short so rxData[i + 1] stays in range; an empty or one-byte array
                // gives false.
                for (int i = 0; i < rxData.Length-1; i++) // can't start my search at the end
                {
                    if (rxData[i] == (byte)'O' && rxData[i + 1] == (byte)'K')
                        return true;
                }
            }
            return false;
        }

        public override void SetOutput(int Output, int Input)
        {
            int prevInput = GetOutput(Output);

            base.SetOutput(Output, Input);
            
            if (isVirtual)
                return;

            // Device numbers are 1-based: Output 2, Input 4 gives "X3,5,0 ", framed below as
            // "**X3,5,0 !!".
            String command = "X" + (Output + 1).ToString()
                    + "," + (Input + 1).ToString()
                    +",0 ";
            bool success;
            if (!isStacking)
            {
                command = command.Insert(0, "**");
                command += "!!";
                // we want disableOutputChangedReporting(); to execute every time we need to use the retrieve() function, or it barfs
                disableOutputChangedReporting();

                // The result of the "**U0!!" exchange above is ignored; only the routing command's
                // reply decides success.
                Byte[] responseData = new byte[RX_BUFF_SIZE];
                // success ends true only if Retrieve succeeds and the reply holds "OK"; the debug
                // line is written only when Retrieve itself fails, not for a missing OK.
                success = Retrieve(GetByteArray(command), Transports.TerminationType.Value, 33, RxTimeout, ref responseData);
                if (success)
                    success = responseContainsOK(responseData);
                else
                {
                    System.Diagnostics.Debug.WriteLine("Sierra.SetOutput failed to find OK response from device");
                }
            }
            else
            {
                // While stacking, the text waits in cmdStack and SendStack later frames it.
                success = SendCommand(command);
            }

            // The event reports the value read back after base.SetOutput, not the Input argument.
            if (prevInput != GetOutput(Output))
                fireOutputChanged(Output, GetOutput(Output));
            if (success == false)
                fireCommunicationFailure();
        }

        public override bool QueryDevice ()
        {
            Byte[] response = new byte[RX_BUFF_SIZE];
            // Uses a fixed 200 timeout here rather than RxTimeout.
            bool success = Retrieve(GetByteArray("**S!!"), Transports.TerminationType.Value, 33, 200, ref response);
            if (success ==false)
            {
                fireCommunicationFailure();
                return false;
            }
            return ParseSierraStatus(response);
        }
   
        /// <summary>
        /// Scans the status text for entries starting with X, Y or V followed by a number (not by
        /// another of those letters), reading the numbers after the letter; X entries whose third
        /// field is not 1 are ignored.
        /// </summary>
        private bool ParseSierraStatus (byte[] RxData)
        {   
            // Process response chars 
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Reading stops at the first NUL; upper-casing lets lowercase letters in the reply
            // match 'X', 'Y' and 'V'.
            foreach (byte b in RxData) 
            {
                char ch = (char)b; 
                if (ch == '\0')  // if null, we are at end of string 
                    break;
                sb.Append(Char.ToUpper(ch)); 
            }

            string s = sb.ToString();

            // n starts at -1 and is pre-incremented; the loop bound n < z-2 keeps s[n+1] inside
            // the string.
            int n = -1; 
            int z = s.Length; 
            bool retval = false; 

            // parsing non-null range 
            while (++n < z-2) 
            { 
                char ch = s[n]; 

                // Inside the loop z > n + 1 always holds, so any character other than X, Y or V is
                // skipped.
                if ((ch != 'X') && (ch != 'Y') && (ch != 'V') && (z > n + 1)) 
                    continue; 

                char q = s[n+1]; 

                // A letter directly followed by another of these letters does not start an entry.
                if (q == 'X' || q == 'Y' || q == 'V') 
                    continue; 

                int x = -1; 
                int y = -1; 

                try 
                { 
                    if (ch == 'X' || ch == 'V') 
                    {    
                        // X and V entries read "<out>,<in>,": "X3,5,1 " gives x=3 and y=5. A
                        // missing comma makes IndexOf return -1, the Substring length goes
                        // negative and throws, and the catch drops the entry.
                        int j = s.IndexOf(',', n); 
                        string sX = s.Substring(n + 1, j - (n + 1)); 
                        x = Int32.Parse(sX); 

                        int k = s.IndexOf(',', j + 1); 
                        string sY = s.Substring(j + 1, k - (j + 1)); 
                        y = Int32.Parse(sY); 

                        // Only X entries carry a third field ended by a space: "X3,5,1 " is kept,
                        // "X3,5,0 " is discarded. V entries are accepted without this check.
                        if (ch == 'X') 
                        { 
                            int l = s.IndexOf(' ', k + 1); 
                            string sV = s.Substring(k + 1, l - (k + 1)); 
                            int validity = Int32.Parse(sV); 

                            if (validity != 1) 
                            { 
                                x = -1; 
                                y = -1; 
                            } 
                        } 
                    } 
                    else if (ch == 'Y')    //Benign and indirect connect 
                    {         
                        // Y entries have only two fields, "<out>,<in> ", the second ended by a
                        // space.
                        int j = s.IndexOf(',', n); 
                        string sX = s.Substring(n+1, j-(n+1)); 
                        x = Int32.Parse(sX); 

                        int k = s.IndexOf(' ', j + 1); 
                        string sY = s.Substring(j + 1, k - (j + 1)); 
                        y = Int32.Parse(sY); 
                    } 
                } 
                catch (Exception e) 
                { 
                    // A bad entry logs the whole upper-cased reply and is dropped; scanning goes
                    // on with the next character.
                    String str = string.Format("Exception parsing Sierra command ({0}): {1}",s,e.Message); 
                    FENVAVEL.Logging.TraceQueue.Warn(this, str); 
                    x = -1; y = -1; 
                } 

                // parsing validity check 
                if(x == -1 || y == -1) 
                    continue; 

                // true once any entry parses, even if it changes nothing.
                retval = true; 
                // Converts the device's 1-based numbers to zero-based: "X3,5,1 " becomes output 2,
                // input 4.
                x--;
                y--;
                
                int prevInput = GetOutput(x);
                // Calling the base version only updates local state; this class's SetOutput would
                // send a command back to the device.
                base.SetOutput(x, y); 
                
                if (prevInput != GetOutput(x))
                    fireOutputChanged(x, y);
            }

            if (retval == false) 
                Console.WriteLine("No sierra outputs parsed.");

            return retval; 
        }
        
        /// <summary>
        /// Only acts while stacking with a non-empty stack; then the whole stack, for example
        /// "X1,2,0 X3,4,0 ", goes out as one "**...!!" message that waits for byte 33 with timeout
        /// 200. Otherwise nothing is sent and no base SendStack runs.
        /// </summary>
        public override void SendStack()
        {
            if (cmdStack != null)
            {
                if (cmdStack.Length > 0 && isStacking == true)
                {
                    cmdStack = cmdStack.Insert(0, "**");
                    cmdStack.Append("!!");
                    base.SendStack(33, TerminationType.Value, 200);
                }
            }
        }

        public override bool QueryOutput(int Output)
        {
            Byte[] response = new byte[RX_BUFF_SIZE];
            // Output 0 gives "**O1!!".
            string query = "**O" + (Output +1).ToString() + "!!";
            if (Retrieve(GetByteArray(query), Transports.TerminationType.Value, 33, RxTimeout, ref response) == false)
            {
                fireCommunicationFailure();
                return false;
            }
            return ParseSierraStatus(response);
        }

        public override void StartStacking ()
        {
            base.StartStacking();
        }
    }
}
