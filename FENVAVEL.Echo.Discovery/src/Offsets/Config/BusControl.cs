/*
 * Defines the word offsets of an 11-field bus control config record and their default values. The
 * fields are two loopback enables, a bus disable, and receive and transmit content-id start/end
 * pairs for two buses. GetDefault picks a field's default, and SetDefaults uses it to fill every
 * field of a packet, one write per offset. COUNT, the offset constants and the entries of Defaults
 * line up one to one, so adding a field means changing all three together.
 */
using FENVAVEL.Echo.Hardware;
using System;

namespace FENVAVEL.Echo.Discovery.Offsets.Config
{
    public static class BusControl
    {
        public const ConfigType Type = ConfigType.BusControl;

        public const UInt16 UpstreamLoopbackEna = 0;
        public const UInt16 DownstreamLoopbackEna = 1;
        public const UInt16 UpstreamBusDisable = 2;
        public const UInt16 Bus0RxContentIdStart = 3;
        public const UInt16 Bus0RxContentIdEnd = 4;
        public const UInt16 Bus0TxContentIdStart = 5;
        public const UInt16 Bus0TxContentIdEnd = 6;
        public const UInt16 Bus1RxContentIdStart = 7;
        public const UInt16 Bus1RxContentIdEnd = 8;
        public const UInt16 Bus1TxContentIdStart = 9;
        public const UInt16 Bus1TxContentIdEnd = 10;

        public const int COUNT = 11;

        /// <summary>
        /// Indexed by offset, so entries must stay in the order of the constants. Each content-id
        /// range defaults to start 0 and end 4095.
        /// </summary>
        private static readonly UInt16[] Defaults = {
            0, // UpstreamLoopbackEna
            0, // DownstreamLoopbackEna
            0, // UpstreamBusDisable
            0, // Bus0RxContentIdStart
            4095, // Bus0RxContentIdEnd
            0, // Bus0TxContentIdStart
            4095, // Bus0TxContentIdEnd
            0, // Bus1RxContentIdStart
            4095, // Bus1RxContentIdEnd
            0, // Bus1TxContentIdStart
            4095, // Bus1TxContentIdEnd
        };

        /// <summary>
        /// Empty, so no instance overrides anything and every instance gets the values in Defaults.
        /// </summary>
        private static readonly UInt16?[][] InstanceDefaults = new UInt16?[0][];

        public static UInt16 GetDefault(UInt16 offset, int instance = -1)
        {
            // With no instance rows this branch never runs, so the instance argument has no effect
            // here. An offset of COUNT or more throws IndexOutOfRangeException from Defaults.
            if (instance >= 0 && instance < InstanceDefaults.Length && offset < InstanceDefaults[instance].Length)
            {
                return InstanceDefaults[instance][offset] ?? Defaults[offset];
            }

            return Defaults[offset];
        }

        /// <summary>
        /// Each packet index receives the default for the same offset. A field left out of this
        /// list keeps whatever the packet already held.
        /// </summary>
        public static void SetDefaults(IPacketAccess packet, int instance)
        {
            packet[UpstreamLoopbackEna] = BusControl.GetDefault(BusControl.UpstreamLoopbackEna, instance);
            packet[DownstreamLoopbackEna] = BusControl.GetDefault(BusControl.DownstreamLoopbackEna, instance);
            packet[UpstreamBusDisable] = BusControl.GetDefault(BusControl.UpstreamBusDisable, instance);
            packet[Bus0RxContentIdStart] = BusControl.GetDefault(BusControl.Bus0RxContentIdStart, instance);
            packet[Bus0RxContentIdEnd] = BusControl.GetDefault(BusControl.Bus0RxContentIdEnd, instance);
            packet[Bus0TxContentIdStart] = BusControl.GetDefault(BusControl.Bus0TxContentIdStart, instance);
            packet[Bus0TxContentIdEnd] = BusControl.GetDefault(BusControl.Bus0TxContentIdEnd, instance);
            packet[Bus1RxContentIdStart] = BusControl.GetDefault(BusControl.Bus1RxContentIdStart, instance);
            packet[Bus1RxContentIdEnd] = BusControl.GetDefault(BusControl.Bus1RxContentIdEnd, instance);
            packet[Bus1TxContentIdStart] = BusControl.GetDefault(BusControl.Bus1TxContentIdStart, instance);
            packet[Bus1TxContentIdEnd] = BusControl.GetDefault(BusControl.Bus1TxContentIdEnd, instance);
        }
    }
}
