/*
 * Serializable set of four float adjustment levels.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public struct ColorLevelsData
    {
        public float Brightness;
        public float Contrast;
        public float Hue;
        public float Saturation;

        /// <summary>
        /// Returns a fresh value on each call with brightness, contrast and saturation at 1 and hue
        /// at 0, unlike default(ColorLevelsData), which is all zeros.
        /// </summary>
        public static ColorLevelsData Default
        {
            get
            {
                return new ColorLevelsData
                {
                    Brightness = 1,
                    Contrast = 1,
                    Hue = 0,
                    Saturation = 1
                };
            }
        }
    }
}
