using System;
using System.Buffers.Binary;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    /// <summary>
    /// This message responds with data encoded for various status nodes. Encoded as chunks.
    /// </summary>
    public partial class StatusResponseMessage 
    {
        /// <summary>
        /// Unlike the request, the response starts with the version bytes and carries no Id byte.
        /// </summary>
        private readonly Memory<byte> m_buffer;

        private const int VersionMajorOffset = 0;
        private const int VersionMinorOffset = 1;
        private const int LengthOffset = 2;

        /// <summary>
        /// Total bytes of header.
        /// </summary>
        public const int SizeInBytes = 4;

        public const byte CurrentMajorVersion = 1;

        public StatusResponseMessage(Memory<byte> buffer, bool initBuffer = false)
        {
            m_buffer = buffer;
            if (initBuffer)
            {
                InitBuffer();
            }
        }

        private void InitBuffer()
        {
            VersionMajor = CurrentMajorVersion;
            VersionMinor = 0;
        }

        /// <summary>
        /// Total size of buffer # of bytes.
        /// </summary>
        public int TotalSize => SizeInBytes + Length;

        /// <summary>
        /// Enumerates status chunk records out of a status request.
        /// </summary>
        public ref struct ChunkEnumerator
        {
            private Span<byte> m_chunks;
            public ChunkEnumerator(Span<byte> chunks)
            {
                m_chunks = chunks;
                Current = new StatusChunk();
            }

            public ChunkEnumerator GetEnumerator() => this;

            /// <summary>
            /// Move to next record. False if none.
            /// </summary>
            /// <returns></returns>
            public bool MoveNext()
            {
                var chunks = m_chunks;
                // Stops when fewer than 5 bytes are left, so a partial header is ignored.
                if (chunks.Length < StatusChunk.SizeInBytes)
                    return false;

                Current = new StatusChunk(chunks);

                // Each chunk takes its 5-byte header plus its own data length; a Length past the
                // buffer end makes Slice throw.
                m_chunks = chunks.Slice(StatusChunk.SizeInBytes+Current.Length);
                return true;
            }

            public StatusChunk Current { get; private set; }
        }


    }
}
