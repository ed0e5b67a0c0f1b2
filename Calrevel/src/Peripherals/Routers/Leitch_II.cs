/*
 * Level-aware form of the text-protocol router on the serial base. QueryDevice asks for all
 * crosspoints, finds the reply line naming ControlLevel and applies the pair list on the line
 * after it to the base cache; QueryOutput reuses it. SetOutput updates the cache, then sends a
 * switch addressed to ControlLevel. Every query and switch ends with a msDelayAfterCommand pause
 * in a finally block.
 */
using FENVAVEL.Logging;
using System;
using System.Threading;
using Calrevel.Peripherals.Transports;
using Calrevel.Peripherals.Routers;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "Leitch")]
    [RouterSerialSettings]
    public class Leitch_II : SerialRouterBase, ILevelControlledRouter
    {
        #region Constants

        private const string EchoOff = "t off";

        #endregion Constants
        #region Constructors

        public Leitch_II()
        {
            parity = Parity.None;
            RxTimeout = 100;
            msDelayAfterCommand = 10;
        }

        #endregion Constructors

        #region ILevelRouter Implementation

        /// <summary>
        /// Query the current state of all outputs
        /// </summary>
        /// <returns>True if successful, false otherwise</returns>
        public override bool QueryDevice()
        {
            if (isVirtual) return true;
            byte[] RxData = new byte[1024];

            try
            {
                // Uses termination value 62 and a fixed 255 timeout instead of RxTimeout.
                bool bRetVal = Retrieve(GetByteArray("t off r\r"), TerminationType.Value, 62, 255, ref RxData);
                if (bRetVal)
                {
                    // Line feeds are removed and the text is split on carriage returns, so each
                    // reply line becomes one token.
                    string s = GetString(RxData).Replace("\n", "");
                    var tokens = s.Split('\r');
                    //we expect a format like
                    //level 00
                    //01,2;02,1;
                    var src_dsts = string.Empty;
                    // ControlLevel 3 looks for level 03, matched case-insensitively because each
                    // line is lower-cased. The loop stops one short of the end so a line after the
                    // match always exists.
                    var levelCmd = string.Format("level {0:D2}", ControlLevel);
                    for (int i = 0; i < tokens.Length - 1; i++)
                    {
                        if (tokens[i].ToLower().Contains(levelCmd))
                        {
                            src_dsts = tokens[i + 1].Trim();
                            break;
                        }
                    }
                    if (string.IsNullOrEmpty(src_dsts)) return false;
                    string[] pins = src_dsts.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    // The pair count must equal Outputs exactly, checked before any entry is
                    // applied.
                    if (pins.Length != Outputs) return false;
                    foreach (var crosspoint in pins)
                    {
                        var kvp = crosspoint.Split(',');
                        // A malformed pair returns false at once, but pairs earlier in the list
                        // are already in the cache.
                        if (kvp.Length != 2) return false;
                        int dst, src;
                        if (!int.TryParse(kvp[0], out dst) || !int.TryParse(kvp[1], out src)) return false;
                        // The pair 02,1 sets output 1 to input 0; only outputs whose source
                        // changed are written and raise an event.
                        dst--; src--; //we index by 0
                        var curOutput = GetOutput(dst);
                        if (curOutput != src)
                        {
                            base.SetOutput(dst, src);
                            fireOutputChanged(dst, src);
                        }
                    }
                    return true;
                }
                else
                {
                    fireCommunicationFailure();
                    return false;
                }
            }
            catch (Exception exc)
            {
                TraceQueue.Warn(this, "Exception in QueryDevice: " + exc.Message);
                return false;
            }
            finally
            {
                System.Threading.Thread.Sleep(msDelayAfterCommand);
            }
        }

        public override bool QueryOutput(int output)
        {
            if (isVirtual) return true;
            return QueryDevice();
        }

        public override void SetOutput(int output, int input)
        {
            try
            {
                int curOutput = GetOutput(output);

                base.SetOutput(output, input); //must be first

                if (isVirtual) return;

                // Input comes before output, both one-based: level 2, output 0, input 4 sends
                // x2:5,1 plus a carriage return.
                string sCmd = string.Format("x{0}:{1},{2}\r", ControlLevel, input + 1, output + 1);
                byte[] RxData = new byte[RX_BUFF_SIZE];

                //Buffer the Rx data up to 2048 bytes...
                bool bRetVal = Retrieve(GetByteArray(sCmd), TerminationType.Value, 62, RxTimeout, ref RxData);

                if (curOutput != GetOutput(output)) fireOutputChanged(output, GetOutput(output));
                //Check for communication failure
                if (!bRetVal) fireCommunicationFailure();
            }
            catch (Exception exc)
            {
                TraceQueue.Warn(this, "Exception setting output: " + exc.Message);
            }
            finally
            {
                System.Threading.Thread.Sleep(msDelayAfterCommand);
            }
        }

        #endregion ILevelRouter Implementation

        /// <summary>
        /// Selects the level that both the query and the switch command address.
        /// </summary>
        public int ControlLevel { get; set; }


        public int LevelCount { get; set; }
    }
}
