using FENVAVEL.Echo.Hardware;
using System;

namespace FENVAVEL.Echo.Discovery.Offsets.Config
{
    /// <summary>
    /// EDID stream: 128 words holding the 256 EDID bytes, little-endian pairs.
    /// </summary>
    public static class Edid
    {
        public const ConfigType Type = ConfigType.Edid;

        public const UInt16 Data = 0;

        public const int COUNT = 128;

        /// <summary>
        /// Indexed by offset; must hold COUNT entries.
        /// </summary>
        private static readonly UInt16[] Defaults = new UInt16[COUNT];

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

        public static void SetDefaults(IPacketAccess packet, int instance)
        {
            // Writes all COUNT words of the block.
            for (UInt16 offset = 0; offset < COUNT; offset++)
            {
                packet[offset] = GetDefault(offset, instance);
            }
        }
    }
}
