/*
 * Controls a router over telnet using fixed 18-byte ASCII frames: SOH, a protocol id, a command,
 * tab-delimited four-digit hex fields, a two-character checksum and EOT. SetOutput updates the
 * cache and only transmits the route frame; it reads no reply. QueryOutput sends a query for
 * ControlLevel, reads up to EOT, checks the reply header, and parses the hex source into the
 * cache. An inactivity timer calls OnInactivityTimeout, which runs a real query, so the connection
 * sees traffic and the cache is refreshed.
 */
using FENVAVEL.Logging;
using System;
using System.Text;
using Calrevel.Peripherals.Transports;
using System.Globalization;
using System.Threading;

namespace Calrevel.Peripherals.Routers
{
    [TestedRouterModel("Ross Ultrix")]
    public class GrassValley_Series_7000 : RouterBase, ITelnetRouter, IPRouter, ILevelControlledRouter
    {
        #region "Variables"

        private const byte SOH = 0x01;
        private const byte EOT = 0x04;
        private const byte PROTOCOL_ID = 0x4E; // 0x4E is 'N' which is the only acceptable protocol id in this router
        private const byte DELIMITER = 0x09;

        public int RemotePort { get; set; } = 12345;

        #endregion

        public GrassValley_Series_7000()
            : base()
        {
            // 25 seconds inactivity seems to yank the socket - documentation suggests a 30 second timeout is the drop, so we'll set this to 5 seconds under that point
            InactivityTimeoutMode = InactivityTimerMode.RaiseOnTimeElapsedSinceLastMessage;
            InactivityTimeout = TimeSpan.FromSeconds(25);
        }

        #region "Initialization"

        protected override bool initializeTransport()
        {
            return initializeTelnetTransport(10);
        }

        /// <summary>
        /// Uses a real query as the keep-alive, so output 0's cached input is also refreshed and
        /// can raise a change event.
        /// </summary>
        protected override void OnInactivityTimeout()
        {
            // Query output 0, its the first one so usually... should be okay right?
            QueryOutput(0);
        }

        #endregion

        public override void SetOutput(int Output, int Input)
        {
            try
            {
                int prevIndex = GetOutput(Output);
                base.SetOutput(Output, Input);

                if (isVirtual)
                    return;

                //<SOH> N 0 T I <DELIMITER> <dest> <DELIMITER> <source> 00 00 <EOT>

                string firstOutput = getGVFormat(Output);
                // Both values are four lowercase hex digits: output 10 becomes "000a".
                string firstInput = getGVFormat(Input);

                byte[] buffer = new byte[]
                {
                    SOH,
                    PROTOCOL_ID,
                    0x30, // 0
                    0x54, // 'T'
                    0x49, // 'I'
                    DELIMITER,
                    (byte)firstOutput[0],
                    (byte)firstOutput[1],
                    (byte)firstOutput[2],
                    (byte)firstOutput[3],
                    DELIMITER,
                    (byte)firstInput[0],
                    (byte)firstInput[1],
                    (byte)firstInput[2],
                    (byte)firstInput[3],
                    0x00, // Check sum, timed out for now
                    0x00,
                    EOT
                };
                // Sums bytes 1 through 14, from the protocol id to the last source digit, and
                // writes the checksum characters into bytes 15 and 16. SOH and EOT are excluded.
                AddChecksum(buffer, 1, 15);

                byte[] respBuffer = new byte[MaxRouterOutputs];
                // Only the send result decides success; no reply is read.
                bool success = Transmit(buffer);

                Thread.Sleep(1);

                if (prevIndex != GetOutput(Output))
                    fireOutputChanged(Output, Input);

                if (!success)
                    fireCommunicationFailure();
            }
            catch (Exception ex) { TraceQueue.Warn(this, "Exception encountered in setOutput: " + ex.Message); }
        }

        public override bool QueryOutput(int Output)
        {
            // Accepts 0 through MaxRouterOutputs inclusive.
            if (Output < 0 || Output > MaxRouterOutputs)
                return false;

            if (this.isVirtual)
                return true;

            try
            {
                //<SOH> N 0 Q I <DELIMITER> <matrixNumber> <DELIMITER> <level> <checksum/ignored> <EOT>
                string destOutput = getGVFormat(Output);
                // The level field comes from ControlLevel, so queries read the currently selected
                // level.
                string level = getGVFormat(ControlLevel);

                byte[] cmd = new byte[]
                {
                    SOH,
                    PROTOCOL_ID,
                    0x30, // 0
                    0x51, // 'Q'
                    0x49, // 'I'
                    DELIMITER,
                    (byte)destOutput[0],
                    (byte)destOutput[1],
                    (byte)destOutput[2],
                    (byte)destOutput[3],
                    DELIMITER,
                    (byte)level[0],
                    (byte)level[1],
                    (byte)level[2],
                    (byte)level[3],
                    0x00, // Check sum (2), timed out for now
                    0x00,
                    EOT
                };

                // cmd.Length - 3 is 15, the same checksum position as in SetOutput.
                AddChecksum(cmd, 1, cmd.Length - 3);

                byte[] respBuffer = new byte[MaxRouterOutputs];
                // Reads until an EOT byte with a 2000 ms limit. A failed read returns false
                // without touching the cache.
                bool success = Retrieve(cmd, TerminationType.Value, EOT, 2000, ref respBuffer);
                if (!success)
                {
                    return false;
                }

                // The reply must start with SOH, the protocol id and '0', then 'I' and 'Q' (the
                // command letters reversed), then a tab.
                if (respBuffer[0] != SOH || respBuffer[1] != PROTOCOL_ID || respBuffer[2] != 0x30 || respBuffer[3] != 0x49 || respBuffer[4] != 0x51
                    || respBuffer[5] != DELIMITER)
                {
                    return false;
                }

                // Reply will be <SOH> N 0 I Q 09 D D D D 09 S S S S ????? <EOT>
                // Where S S S S is the source pin

                byte[] sourcePin = new byte[4];
                // The source is read as the four ASCII characters at offset 20 and used zero-based
                // as it stands.
                string sourceString = System.Text.Encoding.ASCII.GetString(respBuffer, 20, 4);

                // NumberStyles.HexNumber accepts either letter case. Text that is not hex returns
                // false and leaves the cache unchanged.
                if (!int.TryParse(sourceString, NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out int source))
                {
                    return false;
                }

                int prevIndex = GetOutput(Output);
                base.SetOutput(Output, source);

                if (prevIndex != GetOutput(Output))
                    fireOutputChanged(Output, source);

                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, ex, "Exception encountered querying output: " + ex.Message);
                return false;
            }
        }

        #region "Support Methods"
        /// <summary>
        /// Sums the bytes from startIndex up to, but not including, csStartIndex. It keeps the low
        /// byte, negates it, and writes it as two uppercase hex characters. For example, a sum of
        /// 0x2A3 gives 0xA3; negated as a ushort that is 0xFF5D, whose low byte 0x5D is written as
        /// "5D". A ushort wrapping past 65535 does not change the result, because 65536 is a
        /// multiple of 256.
        /// </summary>
        private void AddChecksum(byte[] array, int startIndex, int csStartIndex)
        {
            ushort sum = 0;
            for (int i = startIndex; i < csStartIndex; i++)
            {
                sum += array[i];
            }

            sum = (ushort)(sum % 256);
            sum = (ushort)(-sum);

            string stringOfSum = ((sum & 0xFF)).ToString("x2").ToUpper().PadLeft(2, '0');
            array[csStartIndex] = (byte)stringOfSum[0];
            array[csStartIndex + 1] = (byte)stringOfSum[1];
        }

        private string getGVFormat(int input)
        {
            //GV Expects the input value in hex and to be four digits.
            string value = $"{input:x2}";
            return $"{value.PadLeft(4, '0')}";
        }
        #endregion

        #region "IPDVRouter implementation"


        public string RemoteIP { get; set; }

        public bool RemoteIPUserDefinable => true;

        public bool RemotePortUserDefinable => true;

        public bool UsernamePasswordRequired => false;

        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Selects the level used by QueryOutput. LevelCount is not read in this class.
        /// </summary>
        public int ControlLevel { get; set; }

        public int LevelCount { get; set; }
        #endregion
    }
}
