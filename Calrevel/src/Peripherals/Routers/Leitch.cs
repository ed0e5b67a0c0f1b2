/*
 * Drives a router over a text protocol on the serial base. QueryDevice sends one request for every
 * crosspoint and walks the reply one character at a time, writing each output,input pair into the
 * base cache. QueryOutput just repeats that full query. SetOutput writes the cache before sending
 * the switch. Both methods pause delayBetweenCommands milliseconds in a finally block, so the
 * pause follows every send, error or exception.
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
    public class Leitch : SerialRouterBase
    {
        #region Constants

        private const int delayBetweenCommands = 10;
        private const string EchoOff = "t off";

        #endregion Constants
        #region Constructors

        public Leitch()
        {
            parity = Parity.None;
            RxTimeout = 100;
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
                // Waits for termination value 62 with a fixed 255 timeout rather than RxTimeout.
                if (Retrieve(GetByteArray("t off r\r"), TerminationType.Value, 62, 255, ref RxData))
                {
                    //the crosspoints follow the ':' as output,input pairs separated by ';'
                    bool readingInput = false;
                    bool headerPassed = false;
                    string inputText = string.Empty;
                    string outputText = string.Empty;
                    for (int i = 0; i < RxData.Length; i++)
                    {
                        char c = (char)RxData[i];
                        if (c == '\0') break;

                        // Everything up to and including the first colon is skipped. After that
                        // only digits, commas and semicolons matter; any other character is
                        // ignored.
                        if (!headerPassed)
                        {
                            if (c == ':') headerPassed = true;
                        }
                        else if (c == ',')
                        {
                            readingInput = true;
                        }
                        else if (c == ';')
                        {
                            // A reply section of :01,02;03,; sets output 0 to input 1 and output 2
                            // to input -1, because an empty input stays -1. An empty output before
                            // a semicolon makes int.Parse throw, so the query fails with earlier
                            // pairs already stored.
                            int output = int.Parse(outputText) - 1;
                            int curOutput = GetOutput(output);
                            int input = -1;
                            if (!string.IsNullOrEmpty(inputText)) input = int.Parse(inputText) - 1;
                            base.SetOutput(output, input);
                            if (curOutput != GetOutput(output)) fireOutputChanged(output, input);
                            outputText = inputText = string.Empty;
                            readingInput = false;
                        }
                        else if (char.IsNumber(c))
                        {
                            if (readingInput) inputText += c.ToString();
                            else outputText += c.ToString();
                        }
                    }
                    // True only means a reply arrived; a reply without any pairs still returns
                    // true.
                    return true;
                }

                fireCommunicationFailure();
                return false;
            }
            catch (Exception exc)
            {
                TraceQueue.Warn(this, "Exception in QueryDevice: " + exc.Message);
                return false;
            }
            finally
            {
                System.Threading.Thread.Sleep(delayBetweenCommands);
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

                // This return still runs the finally, so virtual switches also pause 10 ms.
                if (isVirtual) return;

                // The input comes before the output, both one-based, so output 0 from input 4
                // sends x0:5,1 and a carriage return.
                string sCmd = string.Format("x0:{0},{1}\r", input + 1, output + 1);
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
                System.Threading.Thread.Sleep(delayBetweenCommands);
            }
        }

        #endregion ILevelRouter Implementation
    }
}
