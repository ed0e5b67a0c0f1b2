/*
 * Reads and writes the eight 10-bit chromaticity coordinates of an EDID block directly in a shared
 * byte array. The top eight bits of each coordinate sit in its own byte, at offsets 2 to 9 from
 * the start. Its low two bits are packed into byte 0 for red and green or byte 1 for blue and
 * white. Getters join the two parts; setters split them through convert, and the static Convert
 * pair maps between the 10-bit binary fraction and a float.
 */
using System;

namespace FENVAVEL.Edid
{
    [Serializable]
    public class EdidChromaticity
    {
        #region constructors
        /// <summary>
        /// Keeps the array reference, so every setter modifies the caller's buffer in place.
        /// </summary>
        public EdidChromaticity(ref byte[] buffer, int startReadIndex = START_ADDRESS)
        {
            this.raw = buffer;
            this.startIndex = startReadIndex;
        }
        #endregion

        #region public members
        public float ChromaRedX
        {
            // Example: a high byte of 0xA2 (162) and low bits 10b give 162 << 2 | 2 = 650, and 650
            // / 1024 = 0.634765625.
            get { return EdidChromaticity.Convert((ushort)((raw[startIndex + 2] << 2) | ((raw[startIndex] & 0xC0) >> 6))); }
            set { convert(value, 6, ref raw[startIndex], ref raw[startIndex + 2]); }
        }

        public float ChromaRedY
        {
            get { return EdidChromaticity.Convert((ushort)((raw[startIndex + 3] << 2) | ((raw[startIndex] & 0x30) >> 4))); }
            set { convert(value, 4, ref raw[startIndex], ref raw[startIndex + 3]); }
        }

        public float ChromaGreenX
        {
            get { return EdidChromaticity.Convert((ushort)((raw[startIndex + 4] << 2) | ((raw[startIndex] & 0x0C) >> 2))); }
            set { convert(value, 2, ref raw[startIndex], ref raw[startIndex + 4]); }
        }

        public float ChromaGreenY
        {
            get { return EdidChromaticity.Convert((ushort)((raw[startIndex + 5] << 2) | ((raw[startIndex] & 0x03)))); }
            set { convert(value, 0, ref raw[startIndex], ref raw[startIndex + 5]); }
        }

        public float ChromaBlueX
        {
            get { return EdidChromaticity.Convert((ushort)((raw[startIndex + 6] << 2) | ((raw[startIndex + 1] & 0xC0) >> 6))); }
            set { convert(value, 6, ref raw[startIndex + 1], ref raw[startIndex + 6]); }
        }

        public float ChromaBlueY
        {
            get { return EdidChromaticity.Convert((ushort)((raw[startIndex + 7] << 2) | ((raw[startIndex + 1] & 0x30) >> 4))); }
            set { convert(value, 4, ref raw[startIndex + 1], ref raw[startIndex + 7]); }
        }

        public float ChromaWhiteX
        {
            get { return EdidChromaticity.Convert((ushort)((raw[startIndex + 8] << 2) | ((raw[startIndex + 1] & 0x0C) >> 2))); }
            set { convert(value, 2, ref raw[startIndex + 1], ref raw[startIndex + 8]); }
        }

        public float ChromaWhiteY
        {
            get { return EdidChromaticity.Convert((ushort)((raw[startIndex + 9] << 2) | ((ushort)(raw[startIndex + 1] & 0x03)))); }
            set { convert(value, 0, ref raw[startIndex + 1], ref raw[startIndex + 9]); }
        }

        /// <summary>
        /// Encodes both value and value + 0.0005 by truncation and keeps whichever code decodes
        /// closer to value. For example, 0.6403 gives 655 (0.6396) and 656 (0.6406); 656 is closer
        /// and is kept.
        /// </summary>
        protected void convert(float value, int lowByteShiftLeft, ref byte lowByte, ref byte highByte)
        {
            ushort upValue = EdidChromaticity.Convert(value);
            ushort downValue = EdidChromaticity.Convert(value + 0.0005f);
            float floatDownValue = EdidChromaticity.Convert(upValue);
            float floatUpValue = EdidChromaticity.Convert(downValue);
            if (Math.Abs(floatDownValue - value) > Math.Abs(floatUpValue - value))
            {
                upValue = downValue;
            }

            // The top eight of the ten bits go to the high byte; the low byte clears only its
            // two-bit slot, for example 0xC0 for shift 6, so the other coordinates packed there
            // stay intact.
            highByte = (byte)(upValue >> 2);
            byte clearBit = (byte)(0x03 << lowByteShiftLeft);
            lowByte = (byte)(lowByte & ~clearBit);
            lowByte = (byte)(lowByte | ((upValue << lowByteShiftLeft) & clearBit));
        }
        #endregion

        #region public static functions
        /// <summary>
        /// Each bit i adds 2^(i-10), so the result is (value &amp; 0x3FF) / 1024 and bits above 9
        /// are ignored.
        /// </summary>
        public static float Convert(ushort value)
        {
            float sum = 0.0f;
            for (int i = 0; i < 10; i++)
            {
                if ((value & (1 << i)) > 0)
                {
                    sum += (float) Math.Pow(2, i - 10);
                }
            }

            return sum;
        }

        /// <summary>
        /// Produces the fraction's binary expansion truncated to 10 bits; the integer part is
        /// dropped first, so 1.25 encodes the same as 0.25, which is 256.
        /// </summary>
        public static ushort Convert(float value)
        {
            ushort sum = 0;
            for (int i = 0; i < 10; i++)
            {
                int j = (int) value;
                value -= j;
                value *= 2f;
                if (value >= 1)
                {
                    sum |= (ushort) (1 << (10 - i - 1));
                }
            }

            return sum;
        }
        #endregion

        #region Constants
        public const Int32 START_ADDRESS = 0x19;
        #endregion

        #region private members
        private byte[] raw;
        private int startIndex;
        #endregion
    }
}
