/*
 * Wraps a Color and packs its channels into a 32-bit word with blue in bits 0–7, green in 8–15,
 * red in 16–23 and alpha in 24–31; the uint constructor unpacks the same layout.
 */
using FENVAVEL.Drawing;

namespace Calrevel.Common
{
    public class Pixel8Bit
    {
        public ushort LSW
        {
            get
            {
                return (ushort)((color.B) + (color.G) * 0x100);
            }
        }

        public ushort MSW
        {
            get
            {
                return (ushort)((color.R) + (color.A) * 0x100);
            }
        }

        public uint Word32
        {
            get
            {
                // Casting MSW to uint keeps the multiplication unsigned, so an alpha of 128 or
                // more does not exceed the int range.
                return LSW + ((uint)MSW) * 0x10000;
            }
        }

        private Color color = Color.FromArgb(0, 0, 0);

        public Pixel8Bit()
        {

        }

        public Pixel8Bit(Color color)
        {
            this.color = color;
        }

        public Pixel8Bit(int r, int g, int b, int a)
        {
            this.color = Color.FromArgb(a, r, g, b);
        }

        public Pixel8Bit(uint word32)
        {
            byte b, g, r, a;
            b = (byte)(word32 & 0xFF);
            g = (byte)((word32 >> 8) & 0xFF);
            r = (byte)((word32 >> 16) & 0xFF);
            a = (byte)((word32 >> 24) & 0xFF);
            this.color = Color.FromArgb(a, r, g, b);
        }
    }
}
