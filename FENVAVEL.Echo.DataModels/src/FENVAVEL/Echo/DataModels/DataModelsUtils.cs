/*
 * Builds a multicast address as a uint from a config id, channel id and channel type, reads the
 * node and channel ids back from it, and derives port numbers, channel letters and a one-line
 * packet summary.
 */
using System;
using System.Linq;

namespace FENVAVEL.Echo.DataModels 
{
    public static class DataModelsUtils
    {
        public static uint GetMulticastIP(ushort configId, byte chId, ChannelType channelType, byte firstOctet)
        {
            byte[] ipAddress = new byte[4];
            byte[] configIdBytes = BitConverter.GetBytes(configId);

            ipAddress[0] = configIdBytes[0];
            ipAddress[1] = configIdBytes[1];
            // Byte 2 packs the channel and the type: chId 2 with type value 3 gives 33, and
            // GetChannelId reverses this only while the type value stays below 10.
            ipAddress[2] = (byte)((chId + 1) * 10 + (byte)channelType);
            ipAddress[3] = firstOctet;

            return BitConverter.ToUInt32(ipAddress);
        }

        public static ushort GetNodeId(uint ipAddress)
        {
            byte[] ipBytes = BitConverter.GetBytes(ipAddress);
            // The first two bytes hold configId, so this returns it unchanged.
            return BitConverter.ToUInt16(ipBytes.Take(2).ToArray());
        }

        public static byte GetChannelId(uint ipAddress)
        {
            byte[] ipBytes = BitConverter.GetBytes(ipAddress);
            return (byte)(ipBytes[2] / 10 - 1);
        }

        /// <summary>
        /// Type value 1 with chId 0 gives 50101.
        /// </summary>
        public static ushort GetPort(ChannelType channelType, int chId)
        {
            // Port formula: 50000 + Channel Type * 100 + (Source Channel + 1)
            return (ushort)(50000 + (byte)(channelType) * 100 + (chId + 1));
        }
        
        public static char GetChannelCharacter(int chId)
        {
            // Channel 0 maps to 'A' and 1 to 'B'.
            return (char)(chId + 65);
        }

        public static string GetInfo(this HidPacket hidPacket)
        {
            if (hidPacket != null)
            {
                return $"{hidPacket.Type}: {hidPacket.DestinationPortIndex} | Seq: {hidPacket.SequenceNum:000} | {BitConverter.ToString(hidPacket.HidData.Value.ToArray())}";
            }

            return string.Empty;
        }
    }
}
