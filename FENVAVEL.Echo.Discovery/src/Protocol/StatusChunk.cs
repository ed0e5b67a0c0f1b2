using System;
using System.Buffers.Binary;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    /// <summary>
    /// Status Data
    /// </summary>
    public ref partial struct StatusChunk
    {
        /// <summary>
        /// Chunk of buffer. Read start at 0.
        /// </summary>
        private readonly Span<byte> m_buffer;

        /// <summary>
        /// Layout: node index byte, 2-byte data offset, 2-byte length; 5 bytes then data.
        /// </summary>
        private const int NodeIdxOffset = 0;
        private const int DataOffset = 1;                
        private const int LengthOffset = 3;


        /// <summary>
        /// Encoded size, bytes
        /// </summary>
        public const int SizeInBytes = sizeof(byte) + sizeof(ushort) + sizeof(ushort);   // 5 


        public StatusChunk(Span<byte> buffer)
        {
            m_buffer = buffer;
        }

        public StatusChunk(ushort dataSize)
        {
            // Allocates the header plus the data area, so the 5 bytes and the data come in one
            // buffer.
            m_buffer = new byte[SizeInBytes + dataSize];
            Length = dataSize;
        }

    }
}
