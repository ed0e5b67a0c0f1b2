using FENVAVEL.Echo.Hardware;
using System;

namespace FENVAVEL.Echo.Discovery.Offsets.Config
{
    /// <summary>
    /// Multiviewer input: source crop, tile content ids, display rectangle (32-bit X and Y split low/high), transparency, flip, rotation and reflection mode. By default input n fills quadrant n of a 1920x1080 canvas.
    /// </summary>
    public static class MultiViewInput
    {
        public const ConfigType Type = ConfigType.MultiViewInput;

        public const UInt16 CropX = 0;
        public const UInt16 CropY = 1;
        public const UInt16 CropWidth = 2;
        public const UInt16 CropHeight = 3;
        public const UInt16 FullTileContentId = 4;
        public const UInt16 HalfTileContentId = 5;
        public const UInt16 QuarterTileContentId = 6;
        public const UInt16 DisplayXLow = 9;
        public const UInt16 DisplayXHigh = 10;
        public const UInt16 DisplayYLow = 11;
        public const UInt16 DisplayYHigh = 12;
        public const UInt16 DisplayWidth = 13;
        public const UInt16 DisplayHeight = 14;
        public const UInt16 Transparency = 15;
        public const UInt16 Flip = 16;
        public const UInt16 Rotation = 17;
        public const UInt16 Layer = 18;
        public const UInt16 ContentType = 19;
        public const UInt16 ReflectionMode = 20;

        public const int COUNT = 21;

        /// <summary>
        /// Payload length of one block in 16-bit words.
        /// </summary>
        public const int SizeInWords = COUNT;

        /// <summary>
        /// Indexed by offset; must hold COUNT entries.
        /// </summary>
        private static readonly UInt16[] Defaults = {
            0, // CropX
            0, // CropY
            1920, // CropWidth
            1080, // CropHeight
            0, // FullTileContentId
            0, // HalfTileContentId
            0, // QuarterTileContentId
            0,
            0,
            0, // DisplayXLow
            0, // DisplayXHigh
            0, // DisplayYLow
            0, // DisplayYHigh
            960, // DisplayWidth
            540, // DisplayHeight
            0, // Transparency
            0, // Flip
            0, // Rotation
            0, // Layer
            0, // ContentType
            0, // ReflectionMode
        };

        /// <summary>
        /// Instances 0 to 7 override DisplayXLow, DisplayYLow, Layer; other instances fall back to Defaults.
        /// </summary>
        private static readonly UInt16?[][] InstanceDefaults =
        {
            WithOverrides((DisplayXLow, 0), (DisplayYLow, 0), (Layer, 0)),
            WithOverrides((DisplayXLow, 960), (DisplayYLow, 0), (Layer, 1)),
            WithOverrides((DisplayXLow, 0), (DisplayYLow, 540), (Layer, 2)),
            WithOverrides((DisplayXLow, 960), (DisplayYLow, 540), (Layer, 3)),
            WithOverrides((DisplayXLow, 0), (DisplayYLow, 0), (Layer, 4)),
            WithOverrides((DisplayXLow, 960), (DisplayYLow, 0), (Layer, 5)),
            WithOverrides((DisplayXLow, 0), (DisplayYLow, 540), (Layer, 6)),
            WithOverrides((DisplayXLow, 960), (DisplayYLow, 540), (Layer, 7)),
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
