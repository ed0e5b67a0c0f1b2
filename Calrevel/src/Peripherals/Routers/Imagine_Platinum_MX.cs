/*
 * Drives a serial crosspoint router at 38400 baud with text commands that end at a '>' prompt.
 * After the base transport opens, unsolicited messages are switched off. QueryDevice sends "R",
 * strips whitespace and prompts, and takes the block after "Level" as ';'-separated "a,b" pairs,
 * 1-based, that go into the cache. Only differences raise change events. SetOutput updates the
 * cache and sends a level-0 crosspoint command, and QueryOutput re-reads the whole table.
 */
using FENVAVEL.Logging;
using System;
using System.Linq;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    [RouterDescription(Manufacturer = "Imagine Communications")]
    [RouterSerialSettings(BaudRate = 38400)]
    public class Imagine_Platinum_MX : SerialRouterBase
    {
        public Imagine_Platinum_MX()
        {
            baudRate = 38400;
            msDelayAfterCommand = 10;
            RxTimeout = 50;
        }

        protected override bool initializeTransport()
        {
            // "T OFF" is sent only after the base transport succeeds. Its result does not affect
            // the return value.
            if (base.initializeTransport())
            {
                SendCommand("T OFF\r\n"); //No unsolicited messages, please
                return true;
            }

            return false;
        }

        public override bool QueryDevice()
        {
            // Virtual mode reports success without changing the cache.
            if (isVirtual)
                return true;

            byte[] cmd = GetByteArray("R\r\n"); //R is XPoint query initial data
            byte[] respBuffer = new byte[RX_BUFF_SIZE];
            Retrieve(cmd, TerminationType.Value, (byte)'>', RxTimeout, ref respBuffer); //Stop at the cursor
            string queryDeviceResponse = GetString(respBuffer, false);

            if (string.IsNullOrEmpty(queryDeviceResponse) == true)
                return false;

            //Assumed response  (i.e. 6 port routing matrix)
            //xPoint maximal level data:	L1;L2;L3
            //Level 0: 1,5; 2,3; 3,3; 4,1; 5,4; 6,6
            //>OK

            string strippedQueryDeviceResponse = new string(queryDeviceResponse.Where(c => !Char.IsWhiteSpace(c) && c != '>').ToArray());
            // Only the block after the first "Level" keyword is parsed. int.Parse throws on any
            // malformed pair, and that exception is not caught here.
            string[] lines = strippedQueryDeviceResponse.Split(new string[] { "Level" }, StringSplitOptions.None);
            // Split is case-sensitive, so the lowercase "level" in the header line is not a split
            // point. Index 1 is the block after "Level 0"; with no "Level" in the reply, the whole
            // text is used.
            string levelData = lines[lines.Length > 1 ? 1 : 0];
            // After stripping, "Level 0: 1,5; 2,3" has become "0:1,5;2,3". Taking the text after
            // the first ':' and splitting on ';' gives "1,5" and "2,3", which map output 0 to
            // input 4 and output 1 to input 2.
            lines = levelData.Substring(levelData.IndexOf(':') + 1).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                string[] crosspointComponents = line.Split(new char[] { ',' });
                int output0Based = int.Parse(crosspointComponents[0]) - 1; //Normalize to 0-based
                int input0Based = int.Parse(crosspointComponents[1]) - 1; //Normalize to 0-based

                int prevOut0Based = GetOutput(output0Based);
                if (prevOut0Based != input0Based)
                {
                    base.SetOutput(output0Based, input0Based);
                    fireOutputChanged(output0Based, input0Based);
                }
            }

            // Every pair counts, changed or not. A short table keeps the updates already applied
            // but returns false.
            if (lines.Length < Outputs)
            {
                TraceQueue.Warn(this, $"{lines.Length } of {Outputs} outputs queried");
                return false;
            }

            return true;
        }

        public override bool QueryOutput(int Output)
        {
            return QueryDevice();
        }

        public override void SetOutput(int Output, int Input)
        {
            int prevInput = GetOutput(Output);
            base.SetOutput(Output, Input);

            if (isVirtual)
                return;

            // Level 0 is used, with the input before the output, both 1-based. Output 2 with Input
            // 4 sends "X 0:5,3\r\n".
            string cmd = $"X 0:{Input + 1},{Output + 1}\r\n";
            byte[] respBuffer = new byte[RX_BUFF_SIZE];
            // Success means the '>' prompt came back within RxTimeout.
            bool success = Retrieve(GetByteArray(cmd), TerminationType.Value, (byte)'>', RxTimeout, ref respBuffer);

            if (prevInput != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!success)
                fireCommunicationFailure();
        }
    }
}
