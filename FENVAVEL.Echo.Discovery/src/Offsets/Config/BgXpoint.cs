/*
 * Holds the one-field layout of a background channel config record and its default values.
 * GetDefault resolves the default for a field and an optional instance index, and SetDefaults
 * writes it into a packet through IPacketAccess.
 */
using FENVAVEL.Echo.Hardware;
using System;

namespace FENVAVEL.Echo.Discovery.Offsets.Config
{
    /// <summary>
    /// Background channel selection for upto 4 channels
    /// </summary>
    [Obsolete]
    public static class BgXPoint
    {
        /// <summary>
        /// What configuration this config record offset module corresponds to
        /// </summary>
        [Obsolete]
        public const ConfigType Type = ConfigType.BgXPoint;
        
        [Obsolete]
        public const UInt16 Input = 0;

        public const int COUNT = 1;

        private static readonly UInt16[] Defaults = {
            0 // Input
        };

        /// <summary>
        /// Instances 0–3 default Input to their own index. Instances 4–7 hold null, so they fall
        /// back to Defaults.
        /// </summary>
        private static readonly UInt16?[][] InstanceDefaults =
        {
            new UInt16?[] { 0 }, new UInt16?[] {  1 }, new UInt16?[] {  2 }, new UInt16?[] {  3 },
            new UInt16?[1],      new UInt16?[1],       new UInt16?[1],       new UInt16?[1]

        };

        public static UInt16 GetDefault(UInt16 offset, int instance=-1)
        {
            // Example: instance 2 with offset 0 gives 2, and instance 5 gives Defaults[0], which
            // is 0. Instance -1 or 8 goes straight to Defaults.
            if (instance >= 0 && instance < InstanceDefaults.Length && offset < InstanceDefaults[instance].Length)
            {
                return InstanceDefaults[instance][offset] ?? Defaults[offset];
            }

            return Defaults[offset];
        }

        public static void SetDefaults(IPacketAccess packet, int instance)
        {
            packet[Input] = BgXPoint.GetDefault(BgXPoint.Input, instance);
        }
    }
}
