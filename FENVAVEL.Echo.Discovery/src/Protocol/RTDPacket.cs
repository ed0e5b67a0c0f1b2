/*
 * Builds event-type packets whose Size field counts 2-byte words. The bytes come either from a
 * newly allocated array or from space taken from a ConfigUpdateMessage, which then gets change
 * notifications.
 */
using System;
using FENVAVEL.Echo.Hardware;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    public class RTDPacket : ChangeEventPacket
    {
        /// <summary>
        /// Example: wordCount 4 allocates 4*2+8 = 24 bytes and stores Size 4. wordCount 256 throws,
        /// but only after the base constructor has already allocated the array.
        /// </summary>
        public RTDPacket(int wordCount) 
            : base(new byte[wordCount * 2 + 8])
        {
            if (wordCount > byte.MaxValue)
            {
                throw new ArgumentOutOfRangeException(nameof(wordCount), $"max word size is {byte.MaxValue}");
            }
            Type = PacketType.Event;
            Size = (byte)(wordCount);
        }

        public RTDPacket(ConfigUpdateMessage message, int wordCount)
            : base(message.AllocatePacketSpace(wordCount * 2))
        {
            if (wordCount > byte.MaxValue)
            {
                throw new ArgumentOutOfRangeException(nameof(wordCount), $"max word size is {byte.MaxValue}");
            }

            Type = PacketType.Event;
            Size = (byte)(wordCount);

            // Wires the message's OnDataChanged handler to this packet's ChangedOccurred event.
            ChangedOccurred += message.OnDataChanged;
        }
    }
}
