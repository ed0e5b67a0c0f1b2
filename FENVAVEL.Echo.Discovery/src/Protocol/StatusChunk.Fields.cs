using System;
using System.Buffers.Binary;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    public ref partial struct StatusChunk
    {
        /// <summary>
        /// Ones-based node index (0 addresses the global buffer).
        /// </summary>
        public byte NodeIdx
        {
            get => m_buffer[NodeIdxOffset];
            set => m_buffer[NodeIdxOffset] = value;
        }

        /// <summary>
        /// Byte offset of the data within the node's status buffer.
        /// </summary>
        public ushort Offset
        {
            get => BinaryPrimitives.ReadUInt16LittleEndian(m_buffer.Slice(DataOffset));
            set => BinaryPrimitives.WriteUInt16LittleEndian(m_buffer.Slice(DataOffset), value);
        }

        /// <summary>
        /// Number of data bytes following the header.
        /// </summary>
        public ushort Length
        {
            get => BinaryPrimitives.ReadUInt16LittleEndian(m_buffer.Slice(LengthOffset));
            set => BinaryPrimitives.WriteUInt16LittleEndian(m_buffer.Slice(LengthOffset), value);
        }

        /// <summary>
        /// The Length data bytes after the header; throws if the buffer holds fewer.
        /// </summary>
        public Span<byte> Data => m_buffer.Slice(SizeInBytes, Length);
    }
}
