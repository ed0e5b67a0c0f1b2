using FENVAVEL.Echo.Hardware;
using System;

namespace FENVAVEL.Echo.Discovery.Offsets.Config
{
    /// <summary>
    /// Output OSD mixer.
    /// </summary>
    public static class OutputOsdMixer
    {
        public const ConfigType Type = ConfigType.OutputOsdMixer;

        public const int COUNT = 6;

        /// <summary>
        /// Indexed by offset; must hold COUNT entries.
        /// </summary>
        private static readonly UInt16[] Defaults = {
            0,
            0,
            0,
            0,
            0,
            0,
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
