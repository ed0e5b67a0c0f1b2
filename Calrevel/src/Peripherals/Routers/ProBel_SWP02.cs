using System;
using FENVAVEL.Logging;
using Calrevel.Peripherals.Transports;

namespace Calrevel.Peripherals.Routers
{
    /// <summary>
    /// Router driver for all ProBel SWP02-series switchers.
    /// </summary>
    [RouterDescription(Manufacturer = "ProBel")]
    [RouterSerialSettings]
    public class ProBel_SWP02 : SerialRouterBase
    {
        /// <summary>
        /// Initializes an instance of this type.
        /// </summary>
        public ProBel_SWP02() 
        {
            RxTimeout = 200;
        }

        /// <summary>
        /// Performs routing to specified output,input pair.
        /// </summary>
        /// <param name="Output">The one-based output index value to change.</param>
        /// <param name="Input">The one-based input index value to link to the specified output.</param>
        public override void SetOutput(int Output, int Input)
        {
            // The previous route is read before the cache is updated so the change event fires
            // only when the route actually differs.
            int old_input = GetOutput(Output);
            base.SetOutput(Output, Input);

            // Virtual routers only keep the cached route; nothing is sent to a device.
            if (isVirtual) return;

            byte multiplier, dest, src;
            calcMultiplierDestSrcBytes(Output, Input, out multiplier, out dest, out src);

            // Worked out from the protocol usage example
            byte[] message = new byte[]
            {
                0xFF, // DLE
                1 << 1, // Make Connection
                multiplier, 
                dest, 
                src, 
                calcChecksum((1 << 1), multiplier, dest, src) // Checksum
            };

            // Process response.  We don't actually care about the response, but we
            // want to make sure we don't leave it in the RX buffer when we return from this method.
            byte[] resp = new byte[RX_BUFF_SIZE];
            // The reply is read as a fixed six bytes even though it is discarded, so it is not
            // left in the receive buffer for the next command.
            bool comm_success = Retrieve(message, TerminationType.Length, 6, RxTimeout, ref resp);

            // The cache was already updated above, so the change event does not depend on whether
            // the device answered.
            if (old_input != GetOutput(Output))
                fireOutputChanged(Output, Input);

            if (!comm_success)
                fireCommunicationFailure();
        }
        /// <summary>
        /// Queries for current routing of specified output.
        /// </summary>
        /// <param name="Output">The one-based output index value to check.</param>
        /// <returns>False on communication failure.</returns>
        public override bool QueryOutput(int Output)
        {
            if (Output < 0 || Output > 2048) return false;

            byte multiplier, dest, src;
            // Destination and source are passed swapped, so src receives the output's low seven
            // bits and is sent in the destination position of the interrogate message.
            calcMultiplierDestSrcBytes(Output, 0, out multiplier, out src, out dest);

            // Worked out from the protocol usage example
            byte[] message = new byte[]
            {
                0xFF, // DLE
                (1 << 0), // Interrogate
                multiplier, 
                src, 
                calcChecksum((1 << 0), multiplier, src) // Checksum
            };

            byte[] resp = new byte[RX_BUFF_SIZE];
            if (!Retrieve(message, TerminationType.Length, 6, RxTimeout, ref resp))
            {
                fireCommunicationFailure();
                return false;
            }

            try
            {
                // A valid reply starts with DLE followed by command 3, which is the interrogate
                // and connect command bits added together.
                if (resp[0] == 0xFF && resp[1] == ((1 << 0) + (1 << 1)))
                {
                    byte chksum = calcChecksum(resp[1], resp[2], resp[3], resp[4]);

                    if (chksum == resp[5])
                    {
                        int input, output;
                        // The argument order here is multiplier, destination, source, matching the
                        // reply layout.
                        calcInputOutput(resp[2], resp[3], resp[4], out input, out output);

                        // A reply for a different output is ignored and the method returns false.
                        if (output == Output)
                        {
                            int old_input = GetOutput(Output);
                            base.SetOutput(Output, input);

                            if (old_input != input) fireOutputChanged(Output, input);
                            return true;
                        }
                    }
                    else
                    {
                        TraceQueue.Warn(this, "Output query returned an invalid checksum.  Ignoring response.");
                    }
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception parsing QueryOutput response: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Calculates the multiplier and connection destination and source bytes for the
        /// given output and input IFBs.  This conversion is necessary due because the ProBel
        /// protocol uses weird byte constraints which prevent integer values from being
        /// manipulated in all cases.
        /// </summary>
        /// <param name="output"></param>
        /// <param name="input"></param>
        /// <param name="multiplier"></param>
        /// <param name="destination"></param>
        /// <param name="source"></param>
        private void calcMultiplierDestSrcBytes(int output, int input,
                                               out byte multiplier,
                                               out byte destination,
                                               out byte source)
        {
            // Worked example: output 300 and input 5 give destination 44, source 5 and multiplier
            // 0x20, since 300 / 128 = 2 sits in bits 4 to 6.
            destination = (byte)(output % 128);
            source = (byte)(input % 128);
            multiplier = 0x00;
            // The output divisor is kept in bits 4 to 6, covering outputs 0 to 1023.
            multiplier |= (byte)((output / 128 & 0x07) << 4);
            // The input divisor is kept in the low three bits, covering inputs 0 to 1023.
            multiplier |= (byte)(input / 128 & 0x07);
        }
        /// <summary>
        /// Reconstructs original output and input values from the specified input data.
        /// </summary>
        /// <param name="multiplier"></param>
        /// <param name="dest"></param>
        /// <param name="src"></param>
        /// <param name="input"></param>
        /// <param name="output"></param>
        private void calcInputOutput(byte multiplier, byte dest, byte src,
                                     out int input, out int output)
        {
            // This reverses calcMultiplierDestSrcBytes: multiplier 0x20, destination 44 and source
            // 5 give output 300 and input 5.
            input = (128 * (multiplier & 0x07)) + (src);
            output = (128 * ((multiplier >> 4) & 0x07)) + (dest);
        }
        /// <summary>
        /// Calculates the checksum as specified in the ProBel SW-P-02-protocol.pdf protocol.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="messages"></param>
        /// <returns></returns>
        private byte calcChecksum(byte command, params byte[] messages)
        {
            byte temp = command;

            for (int i = 0; i < messages.Length; i++) temp += messages[i];

            // XOR with 0xFF and then adding one is the two's complement, so the byte sum plus the
            // checksum is zero modulo 256 before masking.
            temp ^= 0xFF;
            temp++;
            // The result is masked to seven bits, so the checksum never collides with the 0xFF DLE
            // byte.
            temp &= 0x7F;

            return temp;
        }
    }
}
