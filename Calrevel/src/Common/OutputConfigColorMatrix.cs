/*
 * Turns a config's color level settings (contrast, saturation, hue) into a 3x3 coefficient matrix
 * for the output hardware, stored as nine 16-bit two's-complement words where 1.0 is 1024. Calc
 * picks a conversion matrix and a recombination matrix by ColorSpace, rotates and scales the
 * chroma terms, then scales, rounds and clamps each coefficient through unSign. Results stay in
 * the public fields until the next Calc that finds levels.
 */
using System;
using FENVAVEL;
using FENVAVEL.Drawing;
using FENVAVEL.Data;

namespace Calrevel.Common
{
    public class OutputConfigColorMatrix
    {
        #region Color matrix fields

        public ushort HardwareCFxr = 0;
        public ushort HardwareCFxg = 0;
        public ushort HardwareCFxb = 0;
        public ushort HardwareCFyr = 0;
        public ushort HardwareCFyg = 0;
        public ushort HardwareCFyb = 0;
        public ushort HardwareCFzr = 0;
        public ushort HardwareCFzg = 0;
        public ushort HardwareCFzb = 0;

        /// <summary>
        /// Scale for 1.0 in each output row: a coefficient of 0.5 becomes 512. With unSign's clamp
        /// the usable range is about -32 to just under +32.
        /// </summary>
        private int XDACUnityGain = 1024;
        private int YDACUnityGain = 1024;
        private int ZDACUnityGain = 1024;

        #endregion

        public OutputConfigColorMatrix()
        {


        }

        public void Calc(OutputConfig config)
        {
            ColorLevelsData level;

            // Configs without color levels return early and leave the previous coefficients, zero
            // for a new instance, unchanged.
            IOutputConfigColorLevels hasLevels = config as IOutputConfigColorLevels;
            if (hasLevels != null)
                level = hasLevels.Levels;
            else
                return;

            // All three are fixed at 1 and do not change any coefficient.
            float xgaincontrol = 1.0f;
            float ygaincontrol = 1.0f;
            float zgaincontrol = 1.0f;

            float px;
            float qx;
            float rx;
            float sx;
            float tx;
            float ux;
            float vx;
            float wx;
            float ax;

            // The first matrix converts RGB to luma and chroma: qx, tx, wx are the luma weights,
            // px, sx, vx the blue-difference row and rx, ux, ax the red-difference row. BT709 and
            // XVYCC709 use the BT.709 weights; every other color space uses the BT.601 ones.
            if (config.ColorSpace == ColorSpace.BT709 || config.ColorSpace == ColorSpace.XVYCC709)
            {
                px = -0.115f;
                sx = -0.385f;
                vx = 0.500f;

                qx = 0.213f;
                tx = 0.715f;
                wx = 0.072f;

                rx = 0.500f;
                ux = -0.454f;
                ax = -0.046f;
            }
            else
            {
                px = -0.169f;
                sx = -0.331f;
                vx = 0.500f;

                qx = 0.299f;
                tx = 0.587f;
                wx = 0.114f;

                rx = 0.500f;
                ux = -0.419f;
                ax = -0.081f;
            }


            float U;
            float R;
            float S;
            float T;
            float X;
            float Y;
            float Z;
            float G;
            float H;

            // Only plain BT709 recombines into three mixed outputs, each with unit luma and two
            // chroma weights. Any other space, XVYCC709 included, uses a selector: row x keeps the
            // blue-difference term, row y luma and row z the red-difference term.
            if (config.ColorSpace == ColorSpace.BT709)
            {
                U = 1.856f;
                T = 1.000f;
                G = 0.000f;

                R = -0.187f;
                X = 1.000f;
                H = -0.469f;

                S = 0.000f;
                Y = 1.000f;
                Z = 1.574f;
            }
            else
            {
                U = 1.0f;
                T = 0.0f;
                G = 0.0f;

                R = 0.0f;
                X = 1.0f;
                H = 0.0f;

                S = 0.0f;
                Y = 0.0f;
                Z = 1.0f;
            }

            // Hue is in degrees, e.g. 90 becomes about 1.571.
            float hrad = (float)(level.Hue * (Math.PI / 180)); // convert to radian
            
            // Each coefficient rotates the two chroma contributions by the hue angle, scales them
            // by saturation, adds the luma row unscaled, and multiplies the whole by contrast. For
            // BT709 with hue 0, saturation 1, contrast 1: CFxr = -0.115*1.856 + 0.213 ≈ -0.0004,
            // which becomes 0 after scaling, while CFxb = 0.5*1.856 + 0.072 ≈ 1.0, giving 1024.
            float CFxr = (float)(level.Contrast * xgaincontrol *
                (
                (px * U + rx * G) * Math.Cos(hrad) * level.Saturation +
                qx * T +
                (rx * U - px * G) * Math.Sin(hrad) * level.Saturation
                ));

            float CFxg = (float)(level.Contrast * xgaincontrol *
                (
                (sx * U + ux * G) * Math.Cos(hrad) * level.Saturation +
                tx * T +
                (ux * U - sx * G) * Math.Sin(hrad) * level.Saturation
                ));

            float CFxb = (float)(level.Contrast * xgaincontrol *
                (
                (vx * U + ax * G) * Math.Cos(hrad) * level.Saturation +
                wx * T +
                (ax * U - vx * G) * Math.Sin(hrad) * level.Saturation
                ));

            float CFyr = (float)(level.Contrast * ygaincontrol *
                (
                ((px * R + rx * H) * Math.Cos(hrad) * level.Saturation)
                + (qx * X) +
                ((rx * R - px * H) * Math.Sin(hrad) * level.Saturation)
                ));

            float CFyg = (float)(level.Contrast * ygaincontrol *
                (
                ((sx * R + ux * H) * Math.Cos(hrad) * level.Saturation)
                + (tx * X) +
                ((ux * R - sx * H) * Math.Sin(hrad) * level.Saturation)
                ));


            float CFyb = (float)(level.Contrast * ygaincontrol *
                (
                ((vx * R + ax * H) * Math.Cos(hrad) * level.Saturation)
                + (wx * X) +
                ((ax * R - vx * H) * Math.Sin(hrad) * level.Saturation)
                ));

            float CFzr = (float)(level.Contrast * zgaincontrol *
                (
                ((px * S + rx * Z) * Math.Cos(hrad) * level.Saturation)
                + (qx * Y) +
                ((rx * S - px * Z) * Math.Sin(hrad) * level.Saturation)
                ));


            float CFzg = (float)(level.Contrast * zgaincontrol *
                (
                ((sx * S + ux * Z) * Math.Cos(hrad) * level.Saturation)
                + (tx * Y) +
                ((ux * S - sx * Z) * Math.Sin(hrad) * level.Saturation)
                ));

            float CFzb = (float)(level.Contrast * zgaincontrol *
                (
                ((vx * S + ax * Z) * Math.Cos(hrad) * level.Saturation)
                + (wx * Y) +
                ((ax * S - vx * Z) * Math.Sin(hrad) * level.Saturation)
                ));

            // Math.Round rounds halves to even by default, so 0.5 after scaling becomes 0 and 1.5
            // becomes 2.
            HardwareCFxr = unSign((int)Math.Round(CFxr * XDACUnityGain));
            HardwareCFxg = unSign((int)Math.Round(CFxg * XDACUnityGain));
            HardwareCFxb = unSign((int)Math.Round(CFxb * XDACUnityGain));

            HardwareCFyr = unSign((int)Math.Round(CFyr * YDACUnityGain));
            HardwareCFyg = unSign((int)Math.Round(CFyg * YDACUnityGain));
            HardwareCFyb = unSign((int)Math.Round(CFyb * YDACUnityGain));

            HardwareCFzr = unSign((int)Math.Round(CFzr * ZDACUnityGain));
            HardwareCFzg = unSign((int)Math.Round(CFzg * ZDACUnityGain));
            HardwareCFzb = unSign((int)Math.Round(CFzb * ZDACUnityGain));




        }

        /// <summary>
        /// Clamps to the signed 16-bit range and returns the two's-complement bit pattern: -173
        /// becomes 65363, -1 becomes 65535, 40000 is clamped to 32767 and -40000 to 32768.
        /// </summary>
        public ushort unSign(int val)
        {
            int clamped = val;
            if (clamped > 32767)
                clamped = 32767;
            else if (clamped < -32768)
                clamped = -32768;

            if (clamped < 0)
                return (ushort)(65536 + clamped);
            else
                return (ushort)clamped;
        }
    }
}
