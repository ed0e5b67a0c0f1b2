using System;
using System.Buffers.Binary;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    public partial class StatusResponseMessage
    {
        public byte VersionMajor
        {
            get => m_buffer.Span[VersionMajorOffset];
            set => m_buffer.Span[VersionMajorOffset] = value;
        }

        public byte VersionMinor
        {
            get => m_buffer.Span[VersionMinorOffset];
            set => m_buffer.Span[VersionMinorOffset] = value;
        }

        /// <summary>
        /// # of bytes in data body (chunk headers and data), not counting the 4-byte header.
        /// </summary>
        public ushort Length
        {
            get => BinaryPrimitives.ReadUInt16LittleEndian(m_buffer.Span.Slice(LengthOffset));
            private set => BinaryPrimitives.WriteUInt16LittleEndian(m_buffer.Span.Slice(LengthOffset), value);
        }

        /// <summary>
        /// Get enumerator for chunks
        /// </summary>
        public ChunkEnumerator Chunks => new ChunkEnumerator(m_buffer.Span.Slice(SizeInBytes, Length));

        /// <summary>
        /// Empties the body and sets the header to the current version; with zeroInit the bytes in
        /// use are zeroed first.
        /// </summary>
        public void Clear(bool zeroInit = false)
        {
            if (zeroInit)
            {
                m_buffer.Span.Slice(SizeInBytes, Length).Clear();
            }

            InitBuffer();
            Length = 0;
        }

        /// <summary>
        /// Appends a chunk of dataLength data bytes and returns it for the caller to fill; the
        /// slice throws if the buffer has no room for it.
        /// </summary>
        public StatusChunk AddChunk(ushort dataLength)
        {
            var chunk = new StatusChunk(m_buffer.Span.Slice(SizeInBytes + Length, StatusChunk.SizeInBytes + dataLength));
            chunk.Length = dataLength;
            Length += (ushort)(StatusChunk.SizeInBytes + dataLength);
            return chunk;
        }
    }
}
