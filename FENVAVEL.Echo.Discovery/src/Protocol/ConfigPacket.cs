/*
 * Builds memory-update request packets of wordCount 16-bit words plus an 8-byte header, either in
 * a fresh array or carved from a ConfigUpdateMessage's payload.
 */
using System;
using FENVAVEL.Echo.Hardware;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    public class ConfigPacket : ChangeEventPacket
    {
        public ConfigPacket(int wordCount) : base(new byte[wordCount * 2 + 8])
        {
            if (wordCount > 255)
                throw new ArgumentOutOfRangeException(nameof(wordCount), "max word size is 255");

            Type = PacketType.UpdateDeviceMemoryRequest;
            Size = (byte) wordCount;
        }

        public ConfigPacket(ConfigUpdateMessage message, int wordCount) :
            base(message.AllocatePacketSpace(wordCount * 2))
        {
            if (wordCount > 255)
                throw new ArgumentOutOfRangeException(nameof(wordCount), "max word size is 255");

            Type = PacketType.UpdateDeviceMemoryRequest;
            Size = (byte) wordCount;

            // Links the packet to the message so any change it raises sets the message's
            // contents-changed flag.
            ChangedOccurred += message.OnDataChanged;
        }
    }
}
