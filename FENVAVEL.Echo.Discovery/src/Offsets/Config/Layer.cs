using FENVAVEL.Echo.Hardware;
using System;

namespace FENVAVEL.Echo.Discovery.Offsets.Config
{
    /// <summary>
    /// Layer: area of interest, 32-bit geometry split low/high, border, clone offsets, shadow, opacity, content id and input source. By default layer n shows input n.
    /// </summary>
    public static class Layer
    {
        public const ConfigType Type = ConfigType.Layer;

        public const UInt16 AoiX = 0;
        public const UInt16 AoiY = 1;
        public const UInt16 AoiWidth = 2;
        public const UInt16 AoiHeight = 3;
        public const UInt16 GeometryXLow = 4;
        public const UInt16 GeometryXHigh = 5;
        public const UInt16 GeometryYLow = 6;
        public const UInt16 GeometryYHigh = 7;
        public const UInt16 GeometryWidthLow = 8;
        public const UInt16 GeometryWidthHigh = 9;
        public const UInt16 GeometryHeight = 10;
        public const UInt16 BorderTop = 11;
        public const UInt16 BorderLeftLow = 12;
        public const UInt16 BorderLeftHigh = 13;
        public const UInt16 BorderBottom = 14;
        public const UInt16 BorderRightLow = 15;
        public const UInt16 BorderRightHigh = 16;
        public const UInt16 Transparency = 17;
        public const UInt16 Clone0Low = 18;
        public const UInt16 Clone0High = 19;
        public const UInt16 Clone1Low = 20;
        public const UInt16 Clone1High = 21;
        public const UInt16 Clone2Low = 22;
        public const UInt16 Clone2High = 23;
        public const UInt16 Clone3Low = 24;
        public const UInt16 Clone3High = 25;
        public const UInt16 BorderOutsideSoftness = 26;
        public const UInt16 BorderOutsideSoftSides = 28;
        public const UInt16 BorderWidth = 29;
        public const UInt16 BorderHeight = 30;
        public const UInt16 BorderRed = 31;
        public const UInt16 BorderGreen = 32;
        public const UInt16 BorderBlue = 33;
        public const UInt16 BorderLumaLeft = 34;
        public const UInt16 BorderLumaRight = 35;
        public const UInt16 BorderLumaTop = 36;
        public const UInt16 BorderLumaBottom = 37;
        public const UInt16 ShadowOffsetX = 38;
        public const UInt16 ShadowOffsetY = 39;
        public const UInt16 ShadowSize = 40;
        public const UInt16 ShadowSoftness = 42;
        public const UInt16 ShadowOpacity = 43;
        public const UInt16 ContentId = 44;
        public const UInt16 Bypass = 45;
        public const UInt16 InputSource = 52;

        public const int COUNT = 53;

        /// <summary>
        /// Payload length of one block in 16-bit words.
        /// </summary>
        public const int SizeInWords = COUNT;

        /// <summary>
        /// Indexed by offset; must hold COUNT entries.
        /// </summary>
        private static readonly UInt16[] Defaults = {
            0, // AoiX
            0, // AoiY
            1920, // AoiWidth
            1080, // AoiHeight
            0, // GeometryXLow
            0, // GeometryXHigh
            0, // GeometryYLow
            0, // GeometryYHigh
            1920, // GeometryWidthLow
            0, // GeometryWidthHigh
            1080, // GeometryHeight
            0, // BorderTop
            0, // BorderLeftLow
            0, // BorderLeftHigh
            0, // BorderBottom
            0, // BorderRightLow
            0, // BorderRightHigh
            0, // Transparency
            0, // Clone0Low
            0, // Clone0High
            0, // Clone1Low
            0, // Clone1High
            0, // Clone2Low
            0, // Clone2High
            0, // Clone3Low
            0, // Clone3High
            0, // BorderOutsideSoftness
            0,
            0, // BorderOutsideSoftSides
            0, // BorderWidth
            0, // BorderHeight
            0, // BorderRed
            0, // BorderGreen
            0, // BorderBlue
            0, // BorderLumaLeft
            0, // BorderLumaRight
            0, // BorderLumaTop
            0, // BorderLumaBottom
            0, // ShadowOffsetX
            0, // ShadowOffsetY
            0, // ShadowSize
            0,
            0, // ShadowSoftness
            1023, // ShadowOpacity
            0, // ContentId
            0, // Bypass
            0,
            0,
            0,
            0,
            0,
            0,
            0, // InputSource
        };

        /// <summary>
        /// Instances 0 to 7 override InputSource; other instances fall back to Defaults.
        /// </summary>
        private static readonly UInt16?[][] InstanceDefaults =
        {
            WithOverrides((InputSource, 0)),
            WithOverrides((InputSource, 1)),
            WithOverrides((InputSource, 2)),
            WithOverrides((InputSource, 3)),
            WithOverrides((InputSource, 4)),
            WithOverrides((InputSource, 5)),
            WithOverrides((InputSource, 6)),
            WithOverrides((InputSource, 7)),
        };

        private static UInt16?[] WithOverrides(params (UInt16 offset, UInt16 value)[] overrides)
        {
            var result = new UInt16?[COUNT];
            foreach (var (offset, value) in overrides)
            {
                result[offset] = value;
            }
            return result;
        }

        public static UInt16 GetDefault(UInt16 offset, int instance = -1)
        {
            if (instance >= 0 && instance < InstanceDefaults.Length && offset < InstanceDefaults[instance].Length)
            {
                return InstanceDefaults[instance][offset] ?? Defaults[offset];
            }

            return Defaults[offset];
        }

        public static void SetDefaults(IPacketAccess packet, int instance = -1)
        {
            // Writes all COUNT words of the block.
            for (UInt16 offset = 0; offset < COUNT; offset++)
            {
                packet[offset] = GetDefault(offset, instance);
            }
        }
    }
}
