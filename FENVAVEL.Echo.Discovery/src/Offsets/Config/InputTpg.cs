using FENVAVEL.Echo.Hardware;
using System;

namespace FENVAVEL.Echo.Discovery.Offsets.Config
{
    /// <summary>
    /// Input test pattern generator: enable, raster size, pattern index (see TestPattern), animation, flat colour and TpgMode.
    /// </summary>
    public static class InputTpg
    {
        public const ConfigType Type = ConfigType.InputTpg;

        public const UInt16 Enable = 0;
        public const UInt16 Width = 1;
        public const UInt16 Height = 2;
        public const UInt16 Pattern = 3;
        public const UInt16 Animation = 4;
        public const UInt16 Red = 5;
        public const UInt16 Green = 6;
        public const UInt16 Blue = 7;
        public const UInt16 Mode = 8;

        public const int COUNT = 9;

        /// <summary>
        /// Payload length of one block in 16-bit words.
        /// </summary>
        public const int SizeInWords = COUNT;

        /// <summary>
        /// Indexed by offset; must hold COUNT entries.
        /// </summary>
        private static readonly UInt16[] Defaults = {
            0, // Enable
            1920, // Width
            1080, // Height
            0, // Pattern
            1, // Animation
            0, // Red
            0, // Green
            0, // Blue
            0, // Mode
        };

        /// <summary>
        /// No per-instance overrides, so every instance gets the values in Defaults.
        /// </summary>
        private static readonly UInt16?[][] InstanceDefaults = new UInt16?[0][];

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
