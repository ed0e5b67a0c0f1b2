/*
 * Properties that read and write a chunk request's fields directly in m_buffer: one byte for the
 * node index and two 16-bit little-endian words, so the byte order is the same on every host.
 */
using System;
using System.Buffers.Binary;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    public partial class StatusRequestMessage
    {
        public ref partial struct ChunkRequest
        {
            public byte NodeIdx
            {
                get => m_buffer[NodeIdxOffset];
                set => m_buffer[NodeIdxOffset] = value;
            }

            public ushort Offset
            {
                // Offset is stored at DataOffset. Reading or writing throws if fewer than two
                // bytes remain from that position.
                get => BinaryPrimitives.ReadUInt16LittleEndian(m_buffer.Slice(DataOffset));
                set => BinaryPrimitives.WriteUInt16LittleEndian(m_buffer.Slice(DataOffset), value);
            }

            public ushort Length
            {
                get => BinaryPrimitives.ReadUInt16LittleEndian(m_buffer.Slice(LengthOffset));
                set => BinaryPrimitives.WriteUInt16LittleEndian(m_buffer.Slice(LengthOffset), value);
            }
        }
    }
}
