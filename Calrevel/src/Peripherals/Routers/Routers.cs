/*
 * Drives several brands of video matrix routers over serial, Telnet or UDP links, with each class
 * turning the shared SetOutput, QueryOutput and QueryDevice calls into that device's command bytes
 * and parsing its replies back into zero-based output-to-input routes. Each SetOutput path first
 * stores the new route in the base class cache through base.SetOutput and returns early when
 * isVirtual is set, so a virtual router changes only the cache. Otherwise it sends the command; an
 * output-changed event fires when the cached value differs from before, and a
 * communication-failure event fires when the send or the reply check fails. Queries write what the
 * device reports into the same cache and raise output-changed only for routes that moved. Most
 * devices count from one, so values are shifted by one going out and coming back. The IP variants
 * build their socket in initializeTransport from RemoteIP and RemotePort, which must be set before
 * the transport starts.
 */
using System;
using System.Text;
using System.Threading;
using System.Net;

using FENVAVEL.Logging;

using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    #region Lightware
    /// <summary>
    /// Serial driver for Lightware routers, speaking ASCII commands wrapped in braces and ended
    /// with CR LF, whose replies carry bracketed output and input numbers.
    /// </summary>
    [RouterSerialSettings()]
    [RouterDescription( Manufacturer = "Lightware" )]
    
    public class Lightware : SerialRouterBase
    {
        #region Constructor
        /// <summary>
        /// These values are kept by Lightware_IP only until its own constructor runs, because the
        /// base constructor runs first and the derived one then overwrites them.
        /// </summary>
        public Lightware()
        {
            // The Lightware is a little slow to respond after a command, so we'll modify the response timeout
            RxTimeout = 200;
            msDelayAfterCommand = 20;
        }
        #endregion

        /// <summary>
        /// Reads every route in one request, expecting a reply with one leading token followed by
        /// one token per output, in output order.
        /// </summary>
        public override bool QueryDevice()
        {
            const string device_query_command = "{VC}\r\n";

            byte[] rx_bytes = new byte[RX_BUFF_SIZE];
            // Retrieve sends the command and collects the reply into rx_bytes, with
            // TerminationType.Value and the byte argument choosing how the end of the reply is
            // recognized; a false return means no usable reply, which is reported as a
            // communication failure.
            if (!Retrieve(GetByteArray(device_query_command)
                                    , TerminationType.Value
                                    , 0x29
                                    , RxTimeout
                                    , ref rx_bytes))
            {
                fireCommunicationFailure();
                return false;
            }

            bool query_ok = false;

            string str = GetString(rx_bytes);

            try
            {
                if (!string.IsNullOrEmpty(str))
                {
                    // Splitting on spaces with RemoveEmptyEntries means repeated spaces do not
                    // produce empty tokens that would shift the output positions.
                    string[] vals = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // The reply must hold exactly one token per output plus the leading one; with
                    // 8 outputs that is 9 tokens, and any other count leaves query_ok false so
                    // nothing is written to the cache.
                    int exp_len = Outputs + 1;
                    if (vals.Length == exp_len)
                    {
                        query_ok = true;
                        for (int i = 0; i < Outputs; i++)
                        {
                            // Skip the first one (i+1)
                            string in_str = vals[i + 1].TrimEnd(')');
                            int in_num;
                            if (int.TryParse(in_str, out in_num))
                            {
                                // The reply is 1-based, so 3 becomes input 2; a reported 0 becomes
                                // -1, and numbers at or past Inputs are also stored as -1 rather
                                // than as an out-of-range input.
                                in_num--;
                                if (in_num >= Inputs)
                                    in_num = -1;
                            }
                            else
                                in_num = -1;

                            // The cache is updated for every output, but the event fires only for
                            // outputs whose cached input actually moved.
                            int orig_val = GetOutput(i);
                            base.SetOutput(i, in_num);
                            if (orig_val != in_num)
                                fireOutputChanged(i, in_num);
                        }
                    }
                }
                // A reply that is empty or has the wrong token count is logged together with the
                // raw text, which helps when the device's format differs.
                if (!query_ok)
                    TraceQueue.Warn(this, "Failed to parse device query response: " + str);
                return query_ok;
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception processing device query response: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the input routed to a single output; outputs outside 0 to 2048 are rejected
        /// without sending anything.
        /// </summary>
        public override bool QueryOutput(int Output)
        {
            if (Output < 0 || Output > 2048)
                return false;

            string cmd = "{?";
            // The 1-based output is padded to at least two digits: output 4 gives "{?05}\r\n",
            // while output 99 and above give three digits.
            cmd += string.Format("{0:d2}", Output + 1);
            cmd += "}\r\n";

            byte[] rx_bytes = new byte[RX_BUFF_SIZE];
            if (!Retrieve(GetByteArray(cmd)
                                    , TerminationType.Value
                                    , 10
                                    , RxTimeout
                                    , ref rx_bytes))
            {
                fireCommunicationFailure();
                return false;
            }

            // Upper-casing lets the search for 'I' below match the reply whatever case the device
            // uses.
            string str = GetString(rx_bytes).ToUpper();

            try
            {
                if (!string.IsNullOrEmpty(str))
                {
                    string[] vals = str.Split(new char[] { ' ' });
                    // Only the last space-separated token is used; for a token "I05)" the index of
                    // 'I' is 0, so idx is 1, the bracket is at 3, len is 2, and the substring is
                    // "05", which becomes input 4 after the shift below.
                    string inp_str = vals[vals.Length - 1];
                    int idx = inp_str.IndexOf('I') + 1;
                    int len = inp_str.IndexOf(')') - idx;
                    // When the bracket comes before the digits len is negative and the reply is
                    // treated as unexpected.
                    if (idx >= 0 && len >= 0)
                    {
                        string num = inp_str.Substring(idx, len);
                        int input;
                        if (int.TryParse(num, out input))
                        {
                            input--;
                            // A reported 0 (shifted to -1) does not set the output; instead the
                            // whole device is re-read and that result is returned.
                            if (input == -1)
                            {
                                return QueryDevice();
                            }
                            // Inputs at or past Inputs are cached as -1, matching QueryDevice.
                            if (input >= Inputs)
                                input = -1;

                            int orig_val = GetOutput(Output);
                            base.SetOutput(Output, input);
                            if (orig_val != input)
                                fireOutputChanged(Output, input);
                            return true;
                        }

                    }
                }
                TraceQueue.Warn(this, "Unexpected response: " + str);
                return false;
            }
            catch (Exception ex)
            {
                string msg = string.Format("Exception parsing response ({0}): {1}", str, ex.Message);
                TraceQueue.Error(this, ex, msg);
                return false;
            }
        }

        /// <summary>
        /// Sends "{in@out}" with both numbers 1-based and checks that the reply echoes the same
        /// route.
        /// </summary>
        public override void SetOutput(int Output, int Input)
        {
            int orig_val = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual)
                return;

            bool set_ok = false;

            byte[] rx_bytes = new byte[RX_BUFF_SIZE];

            // Set output
            string cmd = "{";
            // For Input 2 and Output 4 the command is "{03@05}\r\n".
            cmd += string.Format("{0:d2}", Input + 1);
            cmd += "@";
            cmd += string.Format("{0:d2}", Output + 1);
            cmd += "}\r\n";
            if (Retrieve(GetByteArray(cmd)
                                    , TerminationType.Value
                                    , 10
                                    , RxTimeout
                                    , ref rx_bytes))
            {
                // The matching confirmation for that example would contain "(O05 I03)"; the check
                // is a substring test, so extra text around it is accepted.
                string expstr = string.Format("(O{0:d2} I{1:d2})", (Output + 1), (Input + 1));
                string str = GetString(rx_bytes);
                if (str.Contains(expstr))
                    set_ok = true;
                else
                    TraceQueue.Warn(this, "Unexpected response on set output: " + str);
            }

            // Fire event of input has actually changed
            if (orig_val != GetOutput(Output))
                fireOutputChanged(Output, Input);

            // Fire comm failure event
            if (!set_ok)
                fireCommunicationFailure();
        }
    }
    #endregion

    #region Lightware_IP
    /// <summary>
    /// Lightware protocol carried over a Telnet socket instead of a serial port; command building
    /// and reply parsing are all inherited.
    /// </summary>
    public class Lightware_IP : Lightware, ITelnetRouter, IPRouter
    {
        #region Constructor
        /// <summary>
        /// A longer timeout and post-command delay than the serial version, applied after the base
        /// constructor's values.
        /// </summary>
        public Lightware_IP()
        {
            RxTimeout = 400;
            msDelayAfterCommand = 50;
        }
        #endregion
        /// <summary>
        /// Creates and starts the TelnetSocket; an unparsable RemoteIP or any exception during
        /// startup returns false, with a warning, instead of throwing.
        /// </summary>
        protected override bool initializeTransport()
        {
            ITelnetRouter rtr = this;
            try
            {
                IPAddress remoteIP;
                if (!IPAddress.TryParse(rtr.RemoteIP, out remoteIP))
                {
                    TraceQueue.Warn(this, "Invalid remote IP: " + rtr.RemoteIP);
                    return false;
                }
                // DelayAfterInitialize is set on the new socket before Startup is called, so the
                // value is in place when the connection is opened.
                transport = new TelnetSocket(new IPEndPoint(remoteIP, rtr.RemotePort));
                (transport as TelnetSocket).DelayAfterInitialize = 100;
                return transport.Startup();
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception initializing transport: " + ex.Message);
                return false;
            }
        }

        #region ITelnetRouter Members

        /// <summary>
        /// No login is requested for this device, so Username and Password are not used by the code
        /// shown here.
        /// </summary>
        public bool UsernamePasswordRequired
        {
            get { return false; }
        }

        public string Username
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Default Telnet port, which RemotePortUserDefinable allows the user to change.
        /// </summary>
        public int RemotePort
        {
            get;
            set;
        } = 10001;
        #endregion
        #region IPRouter Members

        public string RemoteIP
        {
            get;
            set;
        }

        public bool RemoteIPUserDefinable
        {
            get { return true; }
        }

        public bool RemotePortUserDefinable
        {
            get { return true; }
        }
        #endregion
    }
    #endregion

    #region Magenta_Mondo
    /// <summary>
    /// Serial driver for the Magenta Mondo, which numbers inputs and outputs from one and answers a
    /// route change with "OK&gt;".
    /// </summary>
    [RouterSerialSettings()]
    [RouterDescription( Manufacturer = "Magenta")]
    
    public class Magenta_Mondo : SerialRouterBase
    {
        #region Constructor
        public Magenta_Mondo()
        {
            // Slow to respond to commands, so we'll modify the response time-out
            RxTimeout = 1000;
        }
        #endregion

        /// <summary>
        /// Sends "B" followed by the 3-digit output and the 3-digit input; the route counts as set
        /// only if the reply is exactly "OK&gt;".
        /// </summary>
        public override void SetOutput( int Output, int Input )
        {
            int orig_val = GetOutput( Output );
            base.SetOutput( Output, Input );

            if (isVirtual)
                return;

            // Mondo uses 1 based numbering, so need to add 1 to the values.
            string inp = (Input + 1).ToString().PadLeft( 3, '0' );
            string outp = (Output + 1).ToString().PadLeft( 3, '0' );
            // For Output 0 and Input 9 the outputs pad to "001" and "010", giving "B001010\r".
            string cmd = string.Format( "B{0}{1}\r", outp, inp );

            // set_ok starts true and is cleared either by a failed Retrieve or by a reply other
            // than "OK>", so both paths end in the same failure event.
            bool set_ok = true;

            byte[] rx_bytes = new byte[RX_BUFF_SIZE];
            if( !Retrieve( GetByteArray( cmd )
                            , TerminationType.Value
                            , 0x3E     // Receiving only "OK>"
                            , RxTimeout
                            , ref rx_bytes ) )
                set_ok = false;

            string rx_str = GetString( rx_bytes );            
            // Case-insensitive whole-string comparison: "ok>" passes, but "OK>" with any other
            // characters around it does not.
            if (string.Compare("OK>", rx_str, true) != 0)
                    set_ok = false;

            if (orig_val != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!set_ok)
                fireCommunicationFailure();
        }

        /// <summary>
        /// There is no single-output command in this driver, so one output is refreshed by reading
        /// the whole device.
        /// </summary>
        public override bool QueryOutput(int Output)
        {
            // Whenever in doubt, query the whole device...
            return QueryDevice();
        }

        /// <summary>
        /// Sends "D\r" and parses the reply one line at a time, each carrying an output number and
        /// an input number.
        /// </summary>
        public override bool QueryDevice()
        {
            const string device_query_command = "D\r";

            byte[] rx_bytes = new byte[RX_BUFF_SIZE];
            if( !Retrieve( GetByteArray( device_query_command )
                            , TerminationType.Value
                            , 0x3E     // Receiving only "OK>"
                            , RxTimeout
                            , ref rx_bytes ) )
            {
                TraceQueue.Warn(this, "Failed to query router for output status.");
                return false;
            }

            try
            {
                int device_cnt = 0;

                StringBuilder sb = new StringBuilder(16);
                // The reply is walked byte by byte, building the current line in sb until a
                // carriage return closes it.
                foreach (byte b in rx_bytes)
                {
                    char c = (char)b;
                    // A zero byte marks the end of the received data in the buffer, so parsing
                    // stops there.
                    if (c == 0)
                    {
                        // NULL Character
                        break;
                    }
                    else if (c == '\r')
                    {
                        // Carriage Return
                        string str = sb.ToString();

                        // Strip off response data
                        str = str.Replace("V", string.Empty);
                        // The letters V, A and D are removed before splitting so only the numbers
                        // and spaces are left; a line "V003 012" becomes "003 012".
                        str = str.Replace("A", string.Empty);
                        str = str.Replace("D", string.Empty);

                        // Split remaining data
                        string[] vals = str.Split(new char[] { ' ' });

                        // Lines that do not start with two numeric fields, such as a prompt, are
                        // skipped without error.
                        if (vals.Length >= 2 && isNumeric(vals[0]) && isNumeric(vals[1]))
                        {

                            // Both values come back 1-based; with the example above, output 2 is
                            // set to input 11.
                            int output = int.Parse(vals[0]) - 1;
                            int input = int.Parse(vals[1]) - 1;
                            int orig_val = GetOutput(output);
                            base.SetOutput(output, input);
                            device_cnt++;
                            if (orig_val != input)
                                fireOutputChanged(output, input);
                            // Parsing stops once the last output has been read, so anything after
                            // it in the buffer is ignored.
                            if (output == Outputs - 1)
                            {
                                // Last output, so break
                                break;
                            }
                        }
                        // The builder is cleared after each carriage return so the next line
                        // starts empty.
                        sb.Remove(0, sb.Length);
                    }
                    else if (c == '\n')
                    {
                        // Line feed
                    }
                    else
                    {
                        // Upper-casing lets the letter removal above catch lower-case markers too.
                        sb.Append(char.ToUpper(c));
                    }
                }
                // The query counts as successful if at least one line was parsed, even if some
                // outputs were missing.
                return device_cnt > 0;
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception querying Magenta router: " + ex.Message);
                return false;
            }
        }
    }
    #endregion

    #region Magenta_Voyager
    [RouterDescription( Manufacturer = "Magenta" )]
    [TestedRouterModel("Voyager", "3.1.1")]
    public class Magenta_Voyager : SerialRouterBase
    {
        #region Constructor
        public Magenta_Voyager()
        {
            // Slow to respond to commands, so we'll modify the response time-out
            RxTimeout = 255;
        }
        #endregion

        public override void SetOutput( int Output, int Input )
        {
            int orig_val = GetOutput( Output );
            base.SetOutput( Output, Input );

            if (isVirtual)
                return;

            // Voyager uses 1 based numbering, so need to add 1 to the values.
            // Will return, "OK>"
            string cmd = string.Format("@VO{0},{1}\r", Output + 1, Input + 1);

            // As with the Mondo, both a failed Retrieve and a missing "OK>" clear set_ok, leading
            // to a single failure event.
            bool set_ok = true;

            byte[] rx_bytes = new byte[RX_BUFF_SIZE];
            if (!Retrieve(GetByteArray(cmd),
                                        TerminationType.Value,
                                        0x3E,     // Receiving "OK>"
                                        RxTimeout,
                                        ref rx_bytes))
                set_ok = false;

            string rx_str = GetString(rx_bytes);
            // Unlike the Mondo, a substring test is used here, so an echo or other text before
            // "OK>" is accepted.
            if (!rx_str.Contains("OK>"))
                set_ok = false;

            if (orig_val != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!set_ok)
                fireCommunicationFailure();
        }

        /// <summary>
        /// Reads all routes; the reply has the same format as the single-output query, so both
        /// share queryOutputs.
        /// </summary>
        public override bool QueryDevice()
        {
            return queryOutputs("%XD\r");
        }

        public override bool QueryOutput(int Output)
        {
            // Output 0 gives "%XO1\r".
            string cmd = string.Format("%XO{0}\r", Output + 1);
            return queryOutputs(cmd);
        }

        /// <summary>
        /// Sends the given query and turns each "output,input" line of the reply into a cache
        /// update.
        /// </summary>
        private bool queryOutputs(string command)
        {
            byte[] rx_bytes = new byte[RX_BUFF_SIZE];
            if (!Retrieve(GetByteArray(command), TerminationType.Value, 0x3E, RxTimeout, ref rx_bytes))
            {
                TraceQueue.Warn(this, "Failed to query router for output status.");
                return false;
            }

            try
            {
                int device_cnt = 0;

                string rx_str = GetString(rx_bytes);
                // Splitting on both CR and LF with RemoveEmptyEntries gives one entry per line,
                // whatever line endings the device sends.
                string[] outputstrs = rx_str.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string outputstr in outputstrs)
                {
                    int output;
                    int input;
                    string[] vals = outputstr.Split(new char[] { ',' });
                    // Lines that are not exactly two comma-separated integers, such as the "OK>"
                    // prompt, are skipped.
                    if (vals.Length != 2 || !int.TryParse(vals[0], out output) || !int.TryParse(vals[1], out input))
                        continue;
                    // The line "3,7" sets output 2 to input 6.
                    output--;
                    input--;
                    int orig_val = GetOutput(output);
                    base.SetOutput(output, input);
                    device_cnt++;
                    if (orig_val != input)
                        fireOutputChanged(output, input);
                }
                // Returns true when at least one route was parsed.
                return device_cnt > 0;
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception querying Magenta router: " + ex.Message);
                return false;
            }
        }
    }
    #endregion

    #region Matrix Switch
    //
    //  Copy of the Isis Serial Matrix Drivers rebranded as Matrix Switch
    //
    [RouterDescription(Manufacturer = "Matrix Switch, Corp")]
    [RouterSerialSettings()]
    public class MatrixSwitch : Isis_Serial
    {
        /// <summary>
        /// Adds nothing of its own; all protocol handling comes from Isis_Serial.
        /// </summary>
        public MatrixSwitch()
        {
        }
    }
    #endregion

    #region MatrixSwitch_IP
    /// <summary>
    /// The MatrixSwitch protocol over a Telnet socket, with a default remote address and port that
    /// the user may change.
    /// </summary>
    public class MatrixSwitch_IP : MatrixSwitch, ITelnetRouter, IPRouter
    {
        #region Constructor
        public MatrixSwitch_IP()
        {
            msDelayAfterCommand = 25;
        }
        #endregion

        /// <summary>
        /// Same pattern as the other Telnet routers: parse RemoteIP, build the TelnetSocket and
        /// start it, returning false with a warning on a bad address or an exception.
        /// </summary>
        protected override bool initializeTransport()
        {
            try
            {
                IPAddress remoteIP;
                if (!IPAddress.TryParse(this.RemoteIP, out remoteIP))
                {
                    TraceQueue.Warn(this, "Invalid remote IP: " + this.RemoteIP);
                    return false;
                }
                // Unlike Lightware_IP, no DelayAfterInitialize is set on this socket.
                transport = new TelnetSocket(new IPEndPoint(remoteIP, RemotePort));
                return transport.Startup();
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception initializing transport: " + ex.Message);
                return false;
            }
        }

        #region ITelnetRouter Members

        public bool UsernamePasswordRequired
        {
            get { return false; }
        }

        public string Username
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }
        #endregion

        #region IPRouter Members

        public string RemoteIP
        {
            get;
            set;
        } = "192.168.2.60";

        public int RemotePort
        {
            get;
            set;
        } = 40;

        public bool RemoteIPUserDefinable
        {
            get { return true; }
        }

        public bool RemotePortUserDefinable
        {
            get { return true; }
        }
        #endregion
    }
    #endregion

    #region Network Veemux
    /// <summary>
    /// Serial driver for the Network Veemux, which addresses one control level per command and
    /// marks a valid reply with an asterisk.
    /// </summary>
    [RouterSerialSettings()]
    [RouterDescription( Manufacturer = "Network" )]    
    public class Network_Veemux : SerialRouterBase, ILevelControlledRouter
    {
        #region Constructor
        public Network_Veemux()
        {
            msDelayAfterCommand = 10;
            RxTimeout = 300;
        }
        #endregion

        #region ILevelControlledRouter Members

        /// <summary>
        /// Level number sent as the first field of every command, formatted to two digits.
        /// </summary>
        public int ControlLevel
        {
            get;
            set;
        } = 1;

        /// <summary>
        /// Default number of selectable levels reported through ILevelControlledRouter.
        /// </summary>
        public int LevelCount
        {
            get;
            set;
        } = 256;
        #endregion

        /// <summary>
        /// Reads one output with a single retry, then caches whatever input resulted.
        /// </summary>
        public override bool QueryOutput(int Output)
        {
            if (Output < 0 || Output > 2048)
                return false;

            int input;
            // When both attempts fail, input is left at -1, so the output is cached as -1 and a
            // communication failure is also raised.
            bool query_ok = tryQueryOutput(Output, out input, true);

            int orig_val = GetOutput(Output);
            base.SetOutput(Output, input);
            if (orig_val != GetOutput(Output))
                fireOutputChanged(Output, input);
            if (!query_ok)
                fireCommunicationFailure();

            return query_ok;
        }

        /// <summary>
        /// Reads the input routed to one output; when retryOnDataError is true, the recursive call
        /// passes false, so there are at most two attempts.
        /// </summary>
        private bool tryQueryOutput(int Output, out int input, bool retryOnDataError)
        {
            input = -1;

            string cmd = "\rRO ";
            // For ControlLevel 1 and Output 4 the command is "\rRO 01,05\r".
            cmd += string.Format("{0:D2},{1:D2}", ControlLevel, Output + 1);
            cmd += "\r";

            // The buffer is exactly 15 bytes, and Retrieve is told to stop after that many, so the
            // reply is read by length, not by a terminator.
            byte[] response = new byte[15];
            if (Retrieve(GetByteArray(cmd),
                 TerminationType.Length,
                 0x0F,
                 RxTimeout,
                 ref response))
            {
                string err_chk = GetString(response);

                // See if response contains valid response
                if (!string.IsNullOrEmpty(err_chk) && err_chk.Contains("*"))
                {
                    // Every digit from the first asterisk to the end of the reply is collected, so
                    // "*12" yields 12, and digits before the asterisk are ignored.
                    StringBuilder sb = new StringBuilder(2);
                    for (int i = err_chk.IndexOf('*'); i < err_chk.Length; i++)
                    {
                        char token = err_chk[i];
                        if (char.IsNumber(token))
                            sb.Append(token);
                    }

                    if (sb.Length > 0)
                    {
                        // Converts the 1-based reply to zero-based; "*12" gives input 11.
                        if (int.TryParse(sb.ToString(), out input))
                        {
                            input--;    // subtract 1 to convert from 1-index to 0-index;
                            return true;
                        }
                    }
                }
                // A reply that arrived but held no asterisk or no digits is retried once.
                if (retryOnDataError)
                    return tryQueryOutput(Output, out input, false);
                return false;
            }

            // Try again with bad error code?
            if (response[0] != 0x00 & retryOnDataError)
                return tryQueryOutput(Output, out input, false);

            // Reached when Retrieve failed and the buffer's first byte is still zero, meaning
            // nothing arrived, or when the one retry has already been used.
            return false;
        }

        /// <summary>
        /// Caches the route, then sends it with one retry, raising a communication failure only if
        /// both attempts fail.
        /// </summary>
        public override void SetOutput(int Output, int Input)
        {
            int orig_val = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual)
                return;

            bool set_ok = trySetOutput(Output, Input, true);

            if (orig_val != GetOutput(Output))
                fireOutputChanged(Output, Input);
            if (!set_ok)
                fireCommunicationFailure();

        }

        /// <summary>
        /// Sends the "CS" crosspoint command for level, input and output, all 1-based except the
        /// level, and treats an asterisk in the reply as success.
        /// </summary>
        private bool trySetOutput(int Output, int Input, bool retryOnDataError)
        {
            string cmd = "\rCS ";
            cmd += string.Format("{0:D2}", ControlLevel);
            cmd += ",";
            cmd += string.Format("{0:D2}", Input + 1); // Add 1 to convert from zero-index scheme to 1-index scheme
            cmd += ",";
            cmd += string.Format("{0:D2}", Output + 1);
            cmd += "\r";

            // For level 1, input 2 and output 4 the command "\rCS 01,03,05\r" is 13 characters, so
            // 15 bytes are expected; three-digit numbers make both longer.
            byte[] response = new byte[cmd.Length + 2];   // Chars sent plus cr, lf

            if (Retrieve(GetByteArray(cmd), 
                            TerminationType.Length, 
                            (byte)response.Length,
                            RxTimeout,
                            ref response))
            {
                string err_chk = GetString(response);

                // See if response contains asterisk (indicates valid response)
                if (string.IsNullOrEmpty(err_chk) || !err_chk.Contains("*"))
                {
                    // The retry flag is passed as false, so a second bad reply ends the attempt.
                    if (retryOnDataError)
                        return trySetOutput(Output, Input, false);
                    return false;
                }
                return true;
            }

            // Try again with bad error code?
            if (response[0] != 0 & retryOnDataError)
                return trySetOutput(Output, Input, false);

            // Retrieve failed and either nothing arrived or the retry was already spent.
            return false;
        }
    }
    #endregion

    #region VikinX
    /// <summary>
    /// Serial driver for the Network VikinX panel, using single-byte binary commands in which the
    /// control level is ORed into the low bits of the first byte.
    /// </summary>
    [RouterSerialSettings( BaudRate = 19200 )]
    [RouterDescription( Manufacturer = "Network" )]
    [TestedRouterModel( "CP3232-3Gig", "SV0794-06B Version 6.0.0.30" )]
    public class Network_VikinX : SerialRouterBase, ILevelControlledRouter
    {
        #region Constructor
        /// <summary>
        /// Sets the same 19200 baud that the RouterSerialSettings attribute declares.
        /// </summary>
        public Network_VikinX()
        {
            baudRate = 19200;
        }
        #endregion

        public override bool QueryOutput( int Output )
        {            
            // Cannot query single output, so query the whole device
            return QueryDevice();
        }

        /// <summary>
        /// Requests every route on the current level and parses the reply as three-byte records of
        /// header, output and input.
        /// </summary>
        public override bool QueryDevice()
        {
            try
            {
                // Send device query command to control panel.
                byte[] outbuffer = new byte[2];
                // With ControlLevel 1 the request byte is 0xC1; a level above 15 would spill into
                // the upper bits.
                outbuffer[0] = (byte)(0xC0 | (byte)ControlLevel);
                outbuffer[1] = 0x00;

                // Three bytes are expected per output, so 32 outputs mean a 96-byte reply.
                int response_length = Outputs * 3;
                byte[] inbuffer = new byte[RX_BUFF_SIZE];

                bool response_ok = false;

                // Equipment pound this port like crazy, so we need to make sure that 
                // we have exclusive use of the port...
                lock (transport.SyncRoot)
                {
                    // Retry receiving response code to ensure timeout not caused by 
                    // temporary communication error.
                    for (int i = 0; i < 3; i++)
                    {
                        // Each attempt waits 50 ms first, and all three attempts hold the
                        // transport lock, so no other caller's traffic can be mixed into this
                        // reply.
                        Thread.Sleep(50);
                        if (Retrieve(outbuffer,
                                        TerminationType.Length,
                                        (byte)response_length,
                                        500,
                                        ref inbuffer))
                        {
                            response_ok = true;
                            break;
                        }
                    }
                }

                // Only after three failed reads is the communication failure raised.
                if (!response_ok)
                {
                    fireCommunicationFailure();
                    return false;
                }

                //  Response is (each char transmitted is one byte)
                //      0xA1 = Response Header
                //      <100 char> = Output Header
                //      <input number>
                //      <input number bias 10>
                //      .....

                int idx = 0;

                // Each record starts with 0xA0 ORed with the level, which is 0xA1 for level 1;
                // bytes that are not this header are skipped one at a time until a header is
                // found.
                byte response_byte = (byte)(0xA0 | (byte)ControlLevel);
                while (idx < response_length)
                {
                    if (inbuffer[idx++] != response_byte)
                    {
                        continue;
                    }
                    else
                    {
                        // Output and input are raw byte values used as-is, with no shift by one,
                        // so the bytes A1 02 05 set output 2 to input 5.
                        int output = inbuffer[idx++];
                        int input = inbuffer[idx++];

                        int orig_val = GetOutput(output);
                        base.SetOutput(output, input);
                        if (orig_val != GetOutput(output))
                            fireOutputChanged(output, input);
                    }
                }
                // Returns true once any reply was received, even if no record header was found in
                // it.
                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception querying device: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends a three-byte crosspoint command carrying the zero-based output and input.
        /// </summary>
        public override void SetOutput( int Output, int Input )
        {
            int orig_val = GetOutput( Output );
            base.SetOutput( Output, Input );

            if (isVirtual)
                return;

            // Prepare command

            byte[] command = new byte[3];

            // Command byte includes control level encoded in lower nibble.
            command[0] = (byte)(0xA0 | (byte)ControlLevel);
            // The cast keeps only the low 8 bits, so output and input numbers must fit in a byte
            // to be sent correctly.
            command[1] = (byte)Output;
            command[2] = (byte)Input;

            //  Send command to control panel
            byte[] response = new byte[100];
            // Success means only that Retrieve saw its termination byte; the rest of the reply is
            // not inspected.
            bool set_ok = Retrieve(command,
                                        TerminationType.Value,
                                        0xB0,
                                        RxTimeout,
                                        ref response);


            if (orig_val != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!set_ok)
                fireCommunicationFailure();
        }

        #region ILevelControlledRouter
        /// <summary>
        /// No default level is set here, so it is 0 until configured, giving command byte 0xA0.
        /// </summary>
        public int ControlLevel
        {
            get;
            set;
        }

        public int LevelCount
        {
            get;
            set;
        }
        #endregion
    }
    #endregion

    #region VikinX_IP
    /// <summary>
    /// Telnet driver for the VikinX using a text "x" command; it can set routes but cannot read
    /// them back.
    /// </summary>
    public class Network_VikinX_IP : RouterBase, ITelnetRouter, IPRouter, ILevelControlledRouter
    {
        #region Constructor
        public Network_VikinX_IP()
        {
            // The transport is set by name, unlike the serial drivers, which inherit theirs.
            TransportType = "Telnet Socket";
            msDelayAfterCommand = 30;
        }
        #endregion

        /// <summary>
        /// Sends "x l&lt;level&gt; &lt;input&gt; &lt;output&gt;" surrounded by blank lines, with
        /// the level shifted to 1-based but the input and output left zero-based.
        /// </summary>
        public override void SetOutput(int Output, int Input)
        {
            int orig_val = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual)
                return;

            // Prepare command
            string cmd = string.Format("\n\nx l{0} {1} {2}\n\n", ControlLevel + 1, Input, Output);

            //  Send command to control panel
            byte[] response = new byte[100];
            // For ControlLevel 0, Input 3 and Output 7 the text is "\n\nx l1 3 7\n\n"; a fixed 30
            // ms timeout is used instead of RxTimeout.
            bool set_ok = Retrieve(GetByteArray(cmd),
                                        TerminationType.Value,
                                        0x25,
                                        30,
                                        ref response);


            if (orig_val != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!set_ok)
                fireCommunicationFailure();
        }

        /// <summary>
        /// Always returns false with a warning, so callers of either query never get state from
        /// this device and must rely on the cached values set by SetOutput.
        /// </summary>
        public override bool QueryDevice()
        {
            TraceQueue.Warn(this, "Network IP router implementation does not support output / device querying.");
            return false;
        }

        public override bool QueryOutput(int Output)
        {
            return QueryDevice();
        }

        /// <summary>
        /// Besides creating the TelnetSocket, this attaches a handler that sends a greeting each
        /// time the connection is established, before Startup is called.
        /// </summary>
        protected override bool initializeTransport()
        {
            try
            {
                IPAddress remoteIP;
                if (!IPAddress.TryParse(this.RemoteIP, out remoteIP))
                {
                    TraceQueue.Warn(this, "Invalid remote IP: " + this.RemoteIP);
                    return false;
                }
                transport = new TelnetSocket(new IPEndPoint(remoteIP, RemotePort));
                (transport as TelnetSocket).DelayAfterInitialize = 100;
                (transport as TelnetSocket).ConnectionEstablished += new Action(Network_VikinX_IP_ConnectionEstablished);
                return transport.Startup();
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception initializing transport: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends "ping" after each connection and waits 100 ms before returning; errors here are
        /// only logged, so a failed greeting does not stop startup.
        /// </summary>
        void Network_VikinX_IP_ConnectionEstablished()
        {
            try
            {
                byte[] bytes = GetByteArray("ping\n\n");
                transport.Transmit(bytes);
                Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception in initial comm after establishing IP connection: " + ex.Message);
            }
        }

        #region ITelnetRouter Members

        public bool UsernamePasswordRequired
        {
            get { return false; }
        }

        public string Username
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Default remote port, which the user may change.
        /// </summary>
        public int RemotePort
        {
            get;
            set;
        } = 4381;
        #endregion

        #region IPRouter Members

        public string RemoteIP
        {
            get;
            set;
        }

        public bool RemoteIPUserDefinable
        {
            get
            {
                return true;
            }
        }

        public bool RemotePortUserDefinable
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region ILevelControlledRouter Members

        /// <summary>
        /// No default level is set, so 0 is sent as level 1 until configured.
        /// </summary>
        public int ControlLevel
        {
            get;
            set;
        }

        public int LevelCount
        {
            get;
            set;
        }
        #endregion
    }
    #endregion

    #region NVision
    /// <summary>
    /// Serial driver for NVision routers using binary frames with a level byte, 16-bit big-endian
    /// 1-based numbers, and a trailing checksum.
    /// </summary>
    public class NVision : SerialRouterBase, ILevelControlledRouter
    {
        #region Constructor
        /// <summary>
        /// The baud rate is set here in code, because this class has no RouterSerialSettings
        /// attribute.
        /// </summary>
        public NVision()
        {
            RxTimeout = 200;
            baudRate = 38400;
            msDelayAfterCommand = 20;
        }
        #endregion

        private const byte globalAddress = 0xFE;
        private const byte ssid = 0xFD;     // Source sub-ID: 253 - Set by the the device (controller)
        private const byte ssad = 0xFD;     // Source sub-address: 253 - Set by the device (controller)

        // send: FFFEDSADSIDELENDATACHK
        // rec: FFFEDSIDSADELENDATACHK

        public override void SetOutput( int Output, int Input )
        {
            int orig_val = GetOutput( Output );
            base.SetOutput( Output, Input );

            if (isVirtual)
                return;

            // Eleven bytes: two lead bytes, level, sub-ID, payload length, command code, input
            // high and low bytes, output high and low bytes, and checksum.
            byte[] command = new byte[11];
            command[0] = 0xFF;  // From N-Command Manual, all commands begin with "FFFE", but these bytes
            command[1] = 0xFE;  // seem to be ignored.
            // The cast keeps only the low 8 bits of the level.
            command[2] = (byte)ControlLevel;
            command[3] = 0xFD;  // Device sub-ID
            command[4] = 0x05;  // Payload byte length
            command[5] = 0x50;
            // Input 299 becomes 300, which is sent as the high byte 0x01 and the low byte 0x2C.
            command[6] = (byte)((Input + 1) >> 8);  // Input 1
            command[7] = (byte)(Input + 1);
            command[8] = (byte)((Output + 1) >> 8); // Output 1
            command[9] = (byte)(Output + 1);
            command[10] = 0x00;
            // The checksum must be written last, after every other byte is in place, because it
            // sums them.
            setChecksum(command);

            byte[] rx_bytes = new byte[RX_BUFF_SIZE];
            // Exactly one reply byte is read, by length.
            bool set_ok = Retrieve( command, TerminationType.Length, 0x01, RxTimeout, ref rx_bytes );
            // The single reply byte must equal a fixed acknowledgement value; anything else is
            // logged as a number and counts as a failure.
            if (set_ok && rx_bytes[0] != 0xD0)
            {
                TraceQueue.Warn(this, "Unexpected response from router: " + rx_bytes[0].ToString());
                set_ok = false;
            }

            if (orig_val != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!set_ok)
                fireCommunicationFailure();
        }

        /// <summary>
        /// Reads one output with a ten-byte frame and expects its input back as decimal text in a
        /// twelve-byte reply.
        /// </summary>
        public override bool QueryOutput( int Output )
        {
            if (Output < 0 || Output > 2048)
                return false;

            // This frame carries the sub-ID byte twice and a payload length of three, and so is
            // one byte shorter than the set command.
            byte[] command = new byte[10];
            command[0] = 0xFF;
            command[1] = 0xFE;
            command[2] = (byte)ControlLevel;
            command[3] = 0xFD;
            command[4] = 0xFD;
            command[5] = 0x03;
            command[6] = 0x51;
            command[7] = (byte)((Output + 1) >> 8);  // Output 1
            command[8] = (byte)(Output + 1);
            command[9] = 0x00;
            setChecksum(command);

            byte[] rx_bytes = new byte[RX_BUFF_SIZE];

            // A read that fails or times out raises a communication failure immediately, with no
            // retry.
            if (!Retrieve(  command, TerminationType.Length, 0x0C, RxTimeout, ref rx_bytes ))
            {
                fireCommunicationFailure();
                return false;
            }

            try
            {
                // Reply bytes are treated as characters; CR, LF and '>' are dropped, and a zero
                // byte ends the text.
                StringBuilder sb = new StringBuilder(rx_bytes.Length);
                foreach (byte b in rx_bytes)
                {
                    char c = (char)b;
                    if (c == 0)
                    {
                        // NULL
                        break;
                    }
                    else if (c == '\r' || c == '\n' || c == '>')
                    {
                        // Do nothing...
                    }
                    else
                    {
                        sb.Append(char.ToUpper(c));
                    }
                }

                // The remaining text must be a single number; "0012" would give input 11, while an
                // empty or non-numeric reply falls through to the warning below.
                if (sb.Length > 0 && isNumeric(sb.ToString()))
                {
                    int input = int.Parse(sb.ToString()) - 1;
                    int orig_val = GetOutput(Output);
                    base.SetOutput(Output, input);
                    if (orig_val != GetOutput(Output))
                        fireOutputChanged(Output, input);
                    return true;
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this,"Exception querying output: " + ex.Message);
                return false;
            }
            TraceQueue.Warn(this, "Failed to properly query output.");
            return false;
        }

        /// <summary>
        /// Overwrites the last byte of the frame with the checksum.
        /// </summary>
        private void setChecksum(byte[] data)
        {
            data[data.Length - 1] = getChecksum(data);
        }

        /// <summary>
        /// Adds up every byte after the first, including the last byte, and keeps the low 8 bits.
        /// </summary>
        private byte getChecksum(byte[] data)
        {
            int chk = 0;
            for (int i = 0; i < data.Length; i++)
            {
                // Callers leave the last byte at 0 before this runs, so it adds nothing; for a set
                // on level 1 from input 0 to output 0 the sum is 595, giving 0x53.
                if (i == 0) continue;   // Skip the first byte
                chk += data[i];
            }
            return (byte)chk;
        }

        #region ILevelControlledRouter Members

        public int ControlLevel
        {
            get;
            set;
        }

        public int LevelCount
        {
            get;
            set;
        }
        #endregion
    }
    #endregion

    #region NVision_Compact_IP
    /// <summary>
    /// Drives an NVision router over UDP with packets made of big-endian 32-bit words, retrying
    /// each operation up to three times.
    /// </summary>
    public class NVision_Compact_IP : RouterBase, IPRouter, ILevelControlledRouter
    {
        #region Constructor
        public NVision_Compact_IP()
        {
            msDelayAfterCommand = 20;
        }
        #endregion

        /// <summary>
        /// Number of attempts used by SetOutput, QueryOutput and QueryDevice.
        /// </summary>
        const int retryCount = 3;
        const int rxTimeout = 200;
        /// <summary>
        /// Size of the reply header that is skipped before the response data is read.
        /// </summary>
        const int headerByteCount = 16;
        /// <summary>
        /// Sent as the controller-type field of each crosspoint connect request.
        /// </summary>
        const uint controllerType = 0xF000;

        // Packet and command codes of the router's UDP protocol. Nothing in the project gives
        // their values; these must be checked against the NVision protocol document.
        enum SubcommandType : uint { WriteData = 1 }
        enum OID : uint { CrosspointConnect = 1, CrosspointStatus = 2 }

        /// <summary>
        /// Null until initializeTransport succeeds and again after shutdownTransport; set and query
        /// calls use it without a null check, so initialization must come first.
        /// </summary>
        Calrevel.Peripherals.Transports.SyncUdpSocket socket;

        System.Net.IPAddress routerIP;

        /// <summary>
        /// Shared by every packet this instance builds, so sets and queries draw from a single
        /// running count.
        /// </summary>
        uint sequenceNumber = 0;

        /// <summary>
        /// Closes any earlier socket before opening a new one, so re-initializing does not leave
        /// the old local port bound.
        /// </summary>
        protected override bool initializeTransport()
        {
            shutdownTransport();
            if( !System.Net.IPAddress.TryParse( this.RemoteIP, out routerIP ) )
            {
                TraceQueue.Warn( this, "Invalid router IP address.  Unable to startup.");
                return false;
            }
            //  Create syncronous socket using local port equal to router port minus one.
            socket = new Calrevel.Peripherals.Transports.SyncUdpSocket(RemotePort - 1);
            return socket.Startup();
        }

        /// <summary>
        /// Safe to call repeatedly; the null check makes a second call do nothing.
        /// </summary>
        protected void shutdownTransport()
        {
            if( socket != null )
            {
                socket.Shutdown();
                socket = null;
            }
        }

        #region IPRouter Members

        public string RemoteIP
        {
            get;
            set;
        }

        public int RemotePort
        {
            get;
            set;
        } = 5194;

        public bool RemoteIPUserDefinable
        {
            get { return true; }
        }

        public bool RemotePortUserDefinable
        {
            get { return true; }
        }

        #endregion

        #region ILevelControlledRouter Members

        public int ControlLevel
        {
            get;
            set;
        }

        public int LevelCount
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Each attempt runs the full private setOutput, so a device failure raises a communication
        /// failure on every try; after three failures the method returns silently.
        /// </summary>
        public override void SetOutput(int Output, int Input)
        {
            //  Will set output if possible.
            //  Will make sure that input and output are valid.  If not, will try to re-initialize
            //  router information and try again.
            for (int i = 0; i < retryCount; i++)
            {
                if (setOutput(Output, Input))
                    return;
            }
        }

        /// <summary>
        /// Caches the route, sends a crosspoint connect packet, and reports whether the router
        /// echoed that command back.
        /// </summary>
        private bool setOutput(int Output, int Input)
        {
            int orig_val = GetOutput(Output);
            base.SetOutput(Output, Input);

            // Returning true in virtual mode stops the retry loop after one pass.
            if (isVirtual)
                return true;

            //  Prepare command.

            uint[] subcommandData = new uint[5];
            // Five words: a leading 1, level, controller type, then the 1-based input and output.
            subcommandData[0] = 1;
            subcommandData[1] = Convert.ToUInt32(ControlLevel);
            subcommandData[2] = Convert.ToUInt32(controllerType);
            subcommandData[3] = Convert.ToUInt32(Input + 1);
            subcommandData[4] = Convert.ToUInt32(Output + 1);

            byte[] command = createDataPacket((uint)OID.CrosspointConnect, subcommandData);

            //  Send command and check response.
            byte[] rx_bytes = new byte[MaxRouterOutputs];
            // rx_bytes is sized by MaxRouterOutputs, which bounds how much of a reply can be
            // stored.
            bool set_ok = socket.Retrieve(command, rx_bytes, rxTimeout, routerIP, RemotePort, false);
            // Byte 15 is the low byte of the reply's fourth 32-bit word; in the request that word
            // carries the command code, so the router is expected to echo it there.
            if (set_ok && rx_bytes[15] != (byte)OID.CrosspointConnect)
            {
                TraceQueue.Warn(this, "Unexpected response from router: " + rx_bytes[15].ToString());
                set_ok = false;
            }

            if (orig_val != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!set_ok)
                fireCommunicationFailure();

            return set_ok;
        }

        /// <summary>
        /// Reads a single output, trying up to three times.
        /// </summary>
        public override bool QueryOutput(int Output)
        {
            for (int i = 0; i < retryCount; i++)
            {
                if (queryOutputs(Output, 1))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads all outputs in one request starting at output 0, trying up to three times.
        /// </summary>
        public override bool QueryDevice()
        {
            for (int i = 0; i < retryCount; i++)
            {
                if (queryOutputs(0, this.Outputs))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Asks for count outputs starting at startOutputIndex and updates the cache only where the
        /// reported input differs.
        /// </summary>
        protected bool queryOutputs(int startOutputIndex, int count)
        {
            // No request is sent in virtual mode, and the cache is left unchanged.
            if (isVirtual)
                return true;

            uint[] subcommandData = new uint[3];
            subcommandData[0] = Convert.ToUInt32(ControlLevel);
            subcommandData[1] = Convert.ToUInt32(startOutputIndex + 1);
            // Level, 1-based start output, and count; QueryOutput(4) sends level, 5 and 1.
            subcommandData[2] = Convert.ToUInt32(count);

            byte[] rx_bytes = new byte[MaxRouterOutputs];
            byte[] command = createDataPacket((uint)OID.CrosspointStatus, subcommandData);
            // A failed receive and a reply with the wrong command code are logged the same way,
            // and both make the caller retry.
            if (!socket.Retrieve(command, rx_bytes, rxTimeout, routerIP, RemotePort, false) ||
                                                    rx_bytes[15] != (byte)OID.CrosspointStatus)
            {
                TraceQueue.Warn(this, "Unexpected response from router: " + rx_bytes[15].ToString());
                return false;
            }

            //  Response data includes level(4byte), output(4 byte), count(4 byte) and RLV(input, 4 byte)...
            //  All int values are big-endian.

            int index = headerByteCount;
            // After the 16-byte header, the reply holds four words: one not used here, then level,
            // 1-based start output and count.
            int reserved = getInt(rx_bytes, ref index);
            int level = getInt(rx_bytes, ref index);
            int startOutput = getInt(rx_bytes, ref index) - 1;
            int outputCount = getInt(rx_bytes, ref index);
            // A reply for a different level, start or count is rejected, so a stale or crossed
            // reply is not applied to the wrong outputs.
            if (ControlLevel != level || startOutput != startOutputIndex || outputCount != count)
            {
                TraceQueue.Warn(this, "Unexpected response from router.");
                return false;
            }
            for (int i = 0; i < count; i++)
            {
                int rolv = getInt(rx_bytes, ref index);
                // Each output entry spans two words, the second being the 1-based input; a
                // reported 0 becomes -1.
                int input = getInt(rx_bytes, ref index) - 1;
                int output = startOutputIndex + i;
                int orig_val = GetOutput(output);
                // Unlike the other drivers, base.SetOutput is called only when the value changes,
                // and the event always follows it.
                if (input != orig_val)
                {
                    base.SetOutput(output, input);
                    fireOutputChanged(output, input);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads four bytes as a big-endian integer and advances index past them; the bytes 00 00
        /// 01 02 give 258.
        /// </summary>
        private int getInt(byte[] data, ref int index)
        {
            int value = 0;
            value |= (data[index++] << 24);
            value |= (data[index++] << 16);
            value |= (data[index++] << 8);
            value |= data[index++];
            return value;
        }


        // Command data is uint array of command parameters (mostly int values, but for compatibility...)
        protected byte[] createDataPacket(uint commandType, uint[] commandData)
        {
            // The packet is headerByteCount words plus one word per item, each item placed from
            // word 4 onward, with any words after them left at zero.
            int itemCount = commandData.Length;
            // With five items that is 21 words, which becomes 84 bytes.
            int subcommandSize = headerByteCount + itemCount;

            //  Build from back to front...

            uint[] subcommand = new uint[subcommandSize];
            subcommand[0] = (uint)SubcommandType.WriteData;
            // Post-increment, so the first packet carries 0 and each later one the next number.
            subcommand[1] = sequenceNumber++;
            // The length field is in bytes, 84 in the five-item example.
            subcommand[2] = Convert.ToUInt32(subcommandSize * 4);
            subcommand[3] = Convert.ToUInt32(commandType);
            for (int i = 0; i < itemCount; i++)
                subcommand[4 + i] = commandData[i];

            //  Convert command to byte array of correct length and in big-edian format.
            int index = 0;
            // Every word is written high byte first, matching the big-endian order read back by
            // getInt.
            byte[] bytes = new byte[subcommandSize * 4];
            for (int i = 0; i < subcommandSize; i++)
            {
                uint value = subcommand[i];
                bytes[index++] = (byte)(value >> 24);
                bytes[index++] = (byte)(value >> 16);
                bytes[index++] = (byte)(value >> 8);
                bytes[index++] = (byte)(value);
            }

            return bytes;
        }
    }
    #endregion
}
