using System;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    /// <summary>
    /// Driver that provides a mechanism for communicating with Ross routers that utilize the
    /// Ross Ascii communication protocol.
    /// </summary>
    [RouterDescription(Manufacturer = "Ross")]
    [RouterSerialSettings]
    public class Ross_Ascii : SerialRouterBase, ILevelControlledRouter
    {
        #region Properties

        public int LevelCount { get; set; } = 1;

        #endregion

        #region Methods

        /// <summary>
        /// Queries for current routing of specified output.
        /// </summary>
        /// <param name="Output">The one-based output index value to check.</param>
        /// <returns>False on communication failure.</returns>
        public override bool QueryOutput(int Output)
        {
            if (Output < 0 || Output > 2048) return false;

            // Output is sent zero-based and padded to three digits, for example 7 becomes "R007".
            string message = String.Format("R{0}", Output.ToString().PadLeft(3, '0'));

            // The command is sent without its carriage return. The 0x0D sent through Retrieve
            // below completes it, and Retrieve reads the reply.
            Transmit(GetByteArray(message));
            System.Threading.Thread.Sleep(25);

            byte[] termChar = new byte[] { 0x0D };
            byte[] resp = new byte[RX_BUFF_SIZE];

            if (!Retrieve(termChar, TerminationType.Length, 43, RxTimeout, ref resp))
            {
                fireCommunicationFailure();
                return false;
            }

            try
            {
                var clean = new System.Text.StringBuilder(resp.Length);

                foreach (var b in resp)
                {
                    var c = (char)b;
                    if (c == 0x00) break;
                    // Only digits and commas are kept, so level letters are stripped and each
                    // comma-separated field holds just the number.
                    if (Char.IsNumber(c) || c == ',') clean.Append(Char.ToUpper(c));
                }

                string response = clean.ToString();
                int test_input;

                if (!String.IsNullOrEmpty(response))
                {
                    string[] values = response.Split(',');

                    // The response fields are indexed by ControlLevel, so level 0 is the first
                    // field.
                    if (values.Length > ControlLevel)
                    {
                        // Response format is:
                        // {VXXX,} {AXXX,} {BXXX,} {CXXX,} {DXXX,} {EXXX,} {FXXX,} {GXXX,}

                        string test = values[ControlLevel];
                        // Longer fields are cut to their last three digits; a field shorter than
                        // three characters throws and is logged.
                        if (test.Length != 3) test = test.Substring(test.Length - 3, 3);
                        test_input = Int32.Parse(test);
                        int old_input = GetOutput(Output);
                        base.SetOutput(Output, test_input);

                        if (old_input != GetOutput(Output)) fireOutputChanged(Output, test_input);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, ex, "Exception querying output: " + ex.Message);
                return false;
            }

            TraceQueue.Warn(this, "Failed to properly query output.");
            return false;
        }
        /// <summary>
        /// Performs routing to specified output,input pair.
        /// </summary>
        /// <param name="Output">The one-based output index value to change.</param>
        /// <param name="Input">The one-based input index value to link to the specified output.</param>
        public override void SetOutput(int Output, int Input)
        {
            int old_input = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual) return;

            bool comm_success;
            string message = String.Format("X{0},{1},{2}", Output.ToString().PadLeft(3, '0'),
                                                         Input.ToString().PadLeft(3, '0'),
                                                         ControlLevel);

            Transmit(GetByteArray(message));
            System.Threading.Thread.Sleep(25);

            byte[] termChar = new byte[] { 0x0D };
            byte[] resp = new byte[RX_BUFF_SIZE];
            // After the carriage return is sent, eight bytes are read as the acknowledgement.
            comm_success = Retrieve(termChar, TerminationType.Length, 8, RxTimeout, ref resp);

            if (old_input != GetOutput(Output)) fireOutputChanged(Output, Input);
            if (!comm_success) fireCommunicationFailure();
        }

        public int ControlLevel { get; set; }

        #endregion
    }
}
