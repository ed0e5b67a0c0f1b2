/*
 * Lays out a config update message in one buffer: a 13-byte header (id, version, flags, 16-bit
 * payload length, 64-bit ViCount, both little-endian) followed by packed packets. Packets are
 * appended with AllocatePacketSpace, which grows Length, and read back through PacketEnumerator,
 * which walks the payload with a pooled Packet. Every property reads and writes the buffer
 * directly, so the message holds no state besides the memory it views.
 */
using System;
using System.Buffers.Binary;
using FENVAVEL.Echo.Hardware;
using Microsoft.Extensions.ObjectPool;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    public class ConfigUpdateMessage : ISetBuffer
    {
        private const int MessageIdOffset = 0;
        private const int VersionOffset = 1;
        private const int FlagsOffset = 2;
        private const int LengthOffset = 3;
        private const int ViCountOffset = 5;
        public const int SizeInBytes = 13;
        public const byte Id = 0x04;
        public const byte FlagsFirstUpdateForFrame = (1 << 0);
        public const byte FlagsLastUpdateForFrame = (1 << 1);
        public const byte FlagsReturnConfigBufferContents = (1 << 2);
        public const byte FlagsContentsChanged = (1 << 3);

        public const byte CurrentVersion = 0x01;
        
        //Buffer contents: Message | Config Packet Payload
        private Memory<byte> m_buffer;

        /// <summary>
        /// Wraps existing memory; without initBuffer the header bytes are taken as they are.
        /// </summary>
        public ConfigUpdateMessage(Memory<byte> buffer, bool initBuffer = false)
        {
            m_buffer = buffer;
            if (initBuffer) InitBuffer();
        }

        /// <summary>
        /// Allocates room for header plus payload and sets id and version; the total must fit in 16
        /// bits, so at most 65522 payload bytes are allowed.
        /// </summary>
        public static MsgHolder<ConfigUpdateMessage> CreateHolder(int payloadSizeInBytes)
        {
            if (payloadSizeInBytes + SizeInBytes > UInt16.MaxValue)
                throw new ArgumentOutOfRangeException(
                                                       nameof(payloadSizeInBytes),
                                                       $"payload {payloadSizeInBytes} + header > {UInt16.MaxValue}");

            var holder = new MsgHolder<ConfigUpdateMessage>(SizeInBytes + payloadSizeInBytes);
            holder.Message = new ConfigUpdateMessage(holder.Buffer, true);

            return holder;
        }

        /// <summary>
        /// Writes only id and version; flags, Length and ViCount keep whatever the buffer already
        /// holds.
        /// </summary>
        private void InitBuffer()
        {
            m_buffer.Span[MessageIdOffset] =  Id;
            Version                        = CurrentVersion;
        }

        public bool DataChanged
        {
            get => (m_buffer.Span[FlagsOffset] & FlagsContentsChanged) != 0;
            set => m_buffer.Span[FlagsOffset] = (byte) (value
                                                                ? m_buffer.Span[FlagsOffset] | FlagsContentsChanged
                                                                : m_buffer.Span[FlagsOffset] &
                                                                  ~FlagsContentsChanged);
        }

        public void OnDataChanged() => DataChanged = true;

        /// <summary>
        /// A new array is zero-filled, so flags, Length and ViCount start at zero here.
        /// </summary>
        public ConfigUpdateMessage(int payloadLength)
        {
            m_buffer = new byte[SizeInBytes + payloadLength];

            InitBuffer();
        }

        public byte Version
        {
            get => m_buffer.Span[VersionOffset];
            set => m_buffer.Span[VersionOffset] = value;
        }

        public bool LastUpdateForFrame 
        {
            get => (m_buffer.Span[FlagsOffset] & FlagsLastUpdateForFrame) != 0;
            set => m_buffer.Span[FlagsOffset] = (byte) (value ? m_buffer.Span[FlagsOffset] | FlagsLastUpdateForFrame : m_buffer.Span[FlagsOffset] & ~FlagsLastUpdateForFrame);
        }
        public bool FirstUpdateForFrame
        {
            get => (m_buffer.Span[FlagsOffset] & FlagsFirstUpdateForFrame) != 0;
            set => m_buffer.Span[FlagsOffset] = (byte) (value ? m_buffer.Span[FlagsOffset] | FlagsFirstUpdateForFrame : m_buffer.Span[FlagsOffset] & ~FlagsFirstUpdateForFrame);
        }
        public bool ReturnConfigBufferContents 
        {
            get => (m_buffer.Span[FlagsOffset] & FlagsReturnConfigBufferContents) != 0;
            set => m_buffer.Span[FlagsOffset] = (byte) (value ? m_buffer.Span[FlagsOffset] | FlagsReturnConfigBufferContents : m_buffer.Span[FlagsOffset] & ~FlagsReturnConfigBufferContents);
        }

        public ulong ViCount
        {
            get => BinaryPrimitives.ReadUInt64LittleEndian(m_buffer.Span.Slice(ViCountOffset));
            set => BinaryPrimitives.WriteUInt64LittleEndian(m_buffer.Span.Slice(ViCountOffset), value);
        }

        public UInt16 Length
        {
            get => BinaryPrimitives.ReadUInt16LittleEndian( m_buffer.Span.Slice(LengthOffset));
            private set => BinaryPrimitives.WriteUInt16LittleEndian(m_buffer.Span.Slice(LengthOffset), value);
        }

        /// <summary>
        /// When asked, zeroes only the payload bytes currently counted by Length, then resets
        /// Length and ViCount; flags, id and version are kept.
        /// </summary>
        public void Clear(bool zeroInit = false)
        {
            if (zeroInit)
                foreach (ref byte b in m_buffer.Span.Slice(SizeInBytes, Length))
                    b = 0;
            Length  = 0;
            ViCount = 0;
        }

        public int TotalSize => SizeInBytes + Length;

        /// <summary>
        /// Fits payload with 8 byte Fenvavel packet header into our config update message, appropriately updates the length,
        /// and returns the allocated memory as a packet
        /// </summary>
        public Memory<byte> AllocatePacketSpace(int payloadSize)
        {
            // Each packet takes payloadSize plus the 8-byte header, placed right after the used
            // payload. Example: on an empty message, payloadSize 4 yields bytes 13 to 24 and
            // Length becomes 12, so the next packet starts at byte 25. Slice throws if the buffer
            // is too short, before Length changes.
            int totalSpaceNeeded = payloadSize + 8;
            var range            = m_buffer.Slice(Length + SizeInBytes, totalSpaceNeeded);

            Length += (UInt16)totalSpaceNeeded;

            return range;
        }

        public void SetBuffer(Memory<byte> buffer) => m_buffer = buffer;

        /// <summary>
        /// Enumerates only the first Length payload bytes.
        /// </summary>
        public PacketEnumerator Packets => new PacketEnumerator(m_buffer.Slice(SizeInBytes, Length));

        /// <summary>
        /// Returns itself from GetEnumerator so it can drive foreach; one Packet instance is
        /// rebound on every step and returned to the pool when enumeration ends, so callers must
        /// not keep Current.
        /// </summary>
        public ref struct PacketEnumerator
        {
            //Store just rest of packets as device does not check length
            private Memory<byte> m_packets;

            public PacketEnumerator(Memory<byte> packets)
            {
                m_packets = packets;
                Current   = null;
            }

            public PacketEnumerator GetEnumerator() => this;

            private static readonly ObjectPool<Packet> Pool =
                ObjectPool.Create(new PooledPacketPolicy());

            public bool MoveNext()
            {
                // Example: a 12-byte packet (size 2) then a 10-byte packet (size 1), Length 22;
                // the first step takes 12 bytes leaving 10, the second takes 10 leaving 0, the
                // third returns false.
                var packets = m_packets;
                // Fewer than 8 bytes cannot hold a header, so any trailing bytes end the walk.
                if (packets.Length < 8)
                {
                    if (Current != null)
                        Pool.Return(Current);
                    Current = null;
                    return false;
                }

                // Byte 4 of each packet header is its payload size in 16-bit words.
                byte sizeInWords = packets.Span[4];

                if (Current == null)
                    Current = Pool.Get();

                ((ISetBuffer) Current).SetBuffer(packets.Slice(0, 8 + (sizeInWords * 2)));

                // Guards that Packet.Size reads the same header byte used here to size the slice.
                if (Current.Size != sizeInWords)
                    throw new Exception(
                                        "Packet.Size offset does not match expected offset. Update PacketEnumerator.MoveNext().");

                //Update our range removing the current packet leaving the remaining packets
                m_packets = packets.Slice(8 + (Current.Size * 2));
                return true;
            }

            public Packet Current { get; private set; }

            /// <summary>
            /// Called by foreach when the loop ends, returning the pooled Packet.
            /// </summary>
            public void Dispose()
            {
                if (Current != null)
                    Pool.Return(Current);
                Current = null;
            }
        }
    }
}
