/*
 * Holds one RGB pixel with 10 bits per channel and converts it to and from 8-bit channel values
 * and a packed 32-bit word. Every write goes through one of the three channel setters, which mask
 * to 0–1023, so the fields never hold more than 10 bits. LSW and MSW split the packed word into
 * 16-bit halves.
 */
namespace Calrevel.Common
{
    public class Pixel10Bit
    {
        private ushort red;
        private ushort green;
        private ushort blue;

        #region PRPOPERTY
        public ushort Red
        {
            get
            {
                return red;
            }
            set
            {
                red = (ushort)(value & 0x03FF);
            }
        }

        public ushort Green
        {
            get
            {
                return green;
            }
            set
            {
                green = (ushort)(value & 0x03FF);
            }
        }

        public ushort Blue
        {
            get
            {
                return blue;
            }
            set
            {
                blue = (ushort)(value & 0x03FF);
            }
        }

        /// <summary>
        /// convert 8bits to 10 bits
        /// </summary>
        public byte RedByte
        {
            get
            {
                // Drops the two lowest bits, so 1020 through 1023 all read back as 255, while a
                // byte written and then read returns unchanged.
                return (byte)(Red >> 2);
            }
            set
            {
                Red = (ushort)(value << 2);
            }
        }

        public byte GreenByte
        {
            get
            {
                return (byte)(Green >> 2);
            }
            set
            {
                Green = (ushort)(value << 2);
            }
        }

        public byte BlueByte
        {
            get
            {
                return (byte)(Blue >> 2);
            }
            set
            {
                Blue = (ushort)(value << 2);
            }
        }

        public uint Word32
        {
            get
            {
                // Packs Blue into bits 0–9, Green into 10–19 and Red into 20–29, leaving bits 30
                // and 31 zero; Red 1023, Green 0, Blue 1 gives 0x3FF00001.
                return (uint)(Blue + (Green << 10) + (Red << 20));
            }
            set
            {
                // Uses the getter's layout, so bits 30 and 31 of the input are discarded.
                Red = (ushort)((value >> 20) & 0x3FF);
                Green = (ushort)((value >> 10) & 0x3FF);
                Blue = (ushort)(value & 0x3FF);
            }
        }

        /// <summary>
        /// LSW
        /// </summary>
        public ushort LSW
        {
            get
            {
                return (ushort)(Word32 & 0xFFFF);
            }
        }

        /// <summary>
        /// MSW
        /// </summary>
        public ushort MSW
        {
            get
            {
                return (ushort)((Word32 >> 16) & 0xFFFF);
            }
        }
        #endregion

        #region ctor

        public Pixel10Bit(ushort red, ushort green, ushort blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        /// <summary>
        /// Scales 8-bit inputs up by four to match the byte properties, so 255 becomes 1020.
        /// </summary>
        public Pixel10Bit(byte red, byte green, byte blue)
        {
            Red = (ushort)(red << 2);
            Green = (ushort)(green << 2);
            Blue = (ushort)(blue << 2);


        }

        public Pixel10Bit(uint word)
        {
            Word32 = word;
        }

        public Pixel10Bit(ushort low, ushort high)
        {
            // Takes low as bits 0–15 and high as bits 16–31 of the packed word, the reverse of LSW
            // and MSW, before the Word32 setter unpacks it.
            Word32 = (uint)(low + (high << 16));
        }

        #endregion
    }
}
