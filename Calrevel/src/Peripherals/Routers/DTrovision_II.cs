/*
 * Controls a serial router through fixed-width frames that start with '*', carry a device ID and a
 * command code, and end with '!'. SetOutput first uses a short command form. If the device answers
 * it with the error code, the instance switches for good to a longer form padded with one "00" per
 * output, slows its command pacing and resends. QueryOutput reads one route back from fixed
 * character positions in the reply. Both methods update the base class's cached table and raise
 * changed and failure events.
 */
using System;
using System.Linq;
using System.Text;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "DTrovision")]
    [RouterSerialSettings(BaudRate = 19200)]
    public class DTrovision_II : SerialRouterBase
    {
        #region Enums

        /// <summary>
        /// Single status bytes a reply can contain. SetOutput reads until the JobComplete value and
        /// scans for Error.
        /// </summary>
        public enum ResponseCode : byte
        {
            Error = 0x05,
            RxComplete = 0x06,
            JobComplete = 0x07,
            ConnectionOK = 0xA0
        }
        #endregion

        #region Members

        /// <summary>
        /// Starts true and only ever turns false, after the device rejects the short command form.
        /// </summary>
        bool newStyleRouter = true;
        /// <summary>
        /// Written with at least three digits into every frame, so the default addresses device 1
        /// as "001".
        /// </summary>
        int deviceID = 1;
        #endregion

        #region Constructor

        public DTrovision_II()
        {
            this.baudRate = 19200;
            this.RxTimeout = 400;
        }

        #endregion

        #region Public Properties

        public int DeviceID
        {
            get { return deviceID; }
            set { deviceID = value; }
        }

        #endregion

        #region Output Query/Set Methods

        public override void SetOutput(int Output, int Input)
        {
            int prev = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual)
                return;

            StringBuilder sb = new StringBuilder();
            // Device 1, output 2, input 4 builds "*0010040305!" in the short form; the long form
            // inserts "00" per output before '!'.
            sb.Append(string.Format("*{0:D3}004{1:D2}{2:D2}", deviceID, Output + 1, Input + 1));
            if (!this.newStyleRouter)
            {
                for (int i = 0; i < this.Outputs; i++)
                    sb.Append(string.Intern("00"));
            }
            sb.Append('!');
            string cmdStr = sb.ToString();
            byte[] cmd = GetByteArray(cmdStr);
            byte[] rxBuffer = new byte[RX_BUFF_SIZE];

            bool ok = false;

            // Reads until byte 7, the JobComplete code. Any Error byte before the first zero byte
            // turns the result into a failure.
            if (Retrieve(cmd, TerminationType.Value, 7, RxTimeout, ref rxBuffer))
            {
                ok = true;
                for (int i = 0; i < rxBuffer.Length; i++)
                {
                    if (rxBuffer[i] == '\0')
                        break;
                    if (rxBuffer[i] == (byte)ResponseCode.Error)
                    {
                        ok = false;
                        TraceQueue.Warn(this, "Error response returned from router in set output command.");
                    }
                }
            }
            else
            {
                // Only the short form falls back. The flag goes false before the retry, so the
                // recursive call runs at most once, and this call returns without raising the
                // events below.
                if (this.newStyleRouter && rxBuffer[0] == (byte)ResponseCode.Error)
                {
                    // We need to retry with the old router approach.  This router responds slowly to everything.
                    TraceQueue.Info(this, "Stepping down to older communication format...");
                    this.newStyleRouter = false;
                    this.msDelayAfterCommand = 40;
                    System.Threading.Thread.Sleep(40);
                    this.SetOutput(Output, Input);
                    return;
                }
            }

            if (prev != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!ok)
                fireCommunicationFailure();

        }
        public override bool QueryOutput(int Output)
        {
            if (Output < 0 || Output > 2048)
                return false;
            StringBuilder sb = new StringBuilder();
            // Output 0 on device 1 with two outputs sends "*001802010000!", and the read stops at
            // '!'.
            sb.Append(string.Format("*{0:D3}802{1:D2}", deviceID, Output + 1));
            for (int i = 0; i < this.Outputs; i++)
                sb.Append(string.Intern("00"));
            sb.Append('!');
            string cmdStr = sb.ToString();
            byte[] cmd = GetByteArray(cmdStr);
            byte[] rxBuffer = new byte[RX_BUFF_SIZE];

            bool ok = false;
            if (Retrieve(cmd, TerminationType.Value, '!', RxTimeout, ref rxBuffer))
            {
                sb = new StringBuilder(rxBuffer.Length);
                bool start = false;
                // Bytes before the first '*' are dropped and copying stops at the first zero byte,
                // so leading data cannot shift the fixed positions.
                foreach (byte b in rxBuffer)
                {
                    char ch = (char)b;
                    if(!start)
                        if(ch == '*') start = true;
                    if(!start) continue;
                    if (ch == '\0')
                        break;
                    sb.Append(char.ToUpper(ch));
                }
                // Positions 7-8 hold the output and 9-10 the input, both one-based, so
                // "*0018020103!" gives output 0 routed to input 2. The output comes from the
                // reply, not from the Output argument.
                if (sb.Length > 11)
                {
                    string resp = sb.ToString();
                    int cur;
                    if (int.TryParse(resp.Substring(9, 2), out cur))
                    {
                        int dest;
                        if (int.TryParse(resp.Substring(7, 2), out dest))
                        {
                            dest--;
                            cur--;
                            int prev = GetOutput(dest);
                            base.SetOutput(dest, cur);
                            if (prev != GetOutput(dest))
                                fireOutputChanged(dest, cur);
                            ok = true;
                        }
                    }
                }

            }

            // A reply that is missing, too short or non-numeric counts as a communication failure.
            if (!ok)
                fireCommunicationFailure();

            return ok;
        }
        #endregion
    }
}
