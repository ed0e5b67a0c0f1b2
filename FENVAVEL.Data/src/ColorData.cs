/*
 * Byte-per-channel ARGB color built from explicit channels or from a packed integer.
 */
namespace FENVAVEL.Data
{
    public struct ColorData
    {
        public byte B;
        public byte G;
        public byte R;
        public byte A;

        public ColorData(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public ColorData(byte r, byte g, byte b)
            : this(255, r, g, b)
        {
        }

        /// <summary>
        /// Only the low 24 bits are read and alpha is set to 255; e.g. 0x336699 gives R 51, G 102,
        /// B 153.
        /// </summary>
        public ColorData(uint rgb)
        {
            A = 255;
            R = (byte)((rgb & 0xFF0000) >> 16);
            G = (byte)((rgb & 0x00FF00) >> 8);
            B = (byte)(rgb & 0x0000FF);
        }
    }
}
