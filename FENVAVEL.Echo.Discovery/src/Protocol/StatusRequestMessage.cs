/*
 * Encodes a status request as a 5-byte header followed by 5-byte chunk records. The header holds
 * the message id, the major and minor version, and a little-endian body length. Each chunk record
 * names a node index, an offset and a length. CreateHolder sizes a buffer for a given chunk
 * capacity and initializes the header. AddChunk appends records at the current end of the body and
 * grows Length, and the Chunks enumerator reads them back. The constructor leaves the buffer
 * untouched, so a fresh buffer needs Init before AddChunk, which starts from the stored Length.
 */
using System;
using System.Buffers.Binary;
using FENVAVEL.Echo.Hardware;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    /// <summary>
    /// This message requests status from a set of messages. Specified as chunks.
    /// </summary>
    public partial class StatusRequestMessage : ISetBuffer
    {
        private Memory<byte> m_buffer;

        private const int RequestIdOffset = 0;
        private const int VersionMajorOffset = 1;
        private const int VersionMinorOffset = 2;
        private const int LengthOffset = 3;

        /// <summary>
        /// Total bytes of header.
        /// </summary>
        public const int SizeInBytes = 5;

        public const byte Id = 2;

        public const byte CurrentMajorVersion = 2;

        public StatusRequestMessage(Memory<byte> buffer)
        {
            m_buffer = buffer;
        }

        /// <summary>
        /// Init to proper for request request.
        /// </summary>
        public void Init()
        {
            // Writes only the header. Body bytes stay as they are until they are overwritten or
            // cleared.
            m_buffer.Span[RequestIdOffset] = Id;
            VersionMajor = CurrentMajorVersion;
            VersionMinor = 0;
            Length = 0;
        }

        public byte VersionMinor
        {
            get => m_buffer.Span.Slice(VersionMinorOffset)[0];
            set => m_buffer.Span.Slice(VersionMinorOffset)[0]= value;
        }

        public byte VersionMajor
        {
            get => m_buffer.Span.Slice(VersionMajorOffset)[0];
            set => m_buffer.Span.Slice(VersionMajorOffset)[0] = value;
        }


        /// <summary>
        /// # of bytes in data body.
        /// </summary>
        public ushort Length
        {
            get
            {
                // Bytes 3–4 hold the body size. When records are added only through AddChunk, it
                // is always a multiple of 5.
                return BinaryPrimitives.ReadUInt16LittleEndian(m_buffer.Span.Slice(LengthOffset));
            }
            private set
            {
                BinaryPrimitives.WriteUInt16LittleEndian(m_buffer.Span.Slice(LengthOffset), value);
            }
        }

        /// <summary>
        /// Total size of buffer # of bytes.
        /// </summary>
        public int TotalSize => SizeInBytes + Length;

        public void Clear(bool zeroInit=false)
        {
            if (zeroInit)
            {
                // Zeros only the bytes that Length currently covers, before Init resets Length to
                // 0. Bytes past that point are left untouched.
                var rest = m_buffer.Span.Slice(SizeInBytes, Length);
                for (int i = 0; i < rest.Length; i++)
                {
                    rest[i] = 0;
                }
            }

            Init();
        }

        /// <summary>
        /// Append a chunk request to this message.
        /// </summary>
        /// <param name="nodeIdx"></param>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        public void AddChunk(byte nodeIdx, ushort offset, ushort length)
        {
            // Writes at the header size plus the current body end. After two chunks Length is 10,
            // so the third chunk goes at offset 15. Slice throws ArgumentOutOfRangeException if
            // fewer than 5 bytes remain.
            var toAppend = new ChunkRequest(m_buffer.Span.Slice(Length + SizeInBytes, ChunkRequest.SizeInBytes));

            { 
                toAppend.NodeIdx = nodeIdx;
                toAppend.Length = length;
                toAppend.Offset = offset;
            }

            Length += ChunkRequest.SizeInBytes;
        }

        /// <summary>
        /// Swaps the buffer without running Init, so whatever header the new buffer holds is used
        /// as is.
        /// </summary>
        public void SetBuffer(Memory<byte> buffer)
        {
            m_buffer = buffer;
        }

        /// <summary>
        /// Get enumerator for chunks
        /// </summary>
        public ChunkEnumerator Chunks => new ChunkEnumerator(m_buffer.Span.Slice(SizeInBytes,Length));

        public static MsgHolder<StatusRequestMessage> CreateHolder(int chunkCapacity)
        {
            // Example: chunkCapacity 3 gives 15 chunk bytes and a 20-byte buffer. The total must
            // fit in a ushort, the type of Length.
            int chunkBytes = chunkCapacity * StatusRequestMessage.ChunkRequest.SizeInBytes;

            if ((chunkBytes + SizeInBytes)> ushort.MaxValue)
            {
                throw new ArgumentOutOfRangeException(nameof(chunkCapacity), $"payload {chunkBytes} + header > {ushort.MaxValue}");
            }

            var result = new MsgHolder<StatusRequestMessage>(SizeInBytes + chunkBytes);
            result.Message = new StatusRequestMessage(result.Buffer);
            result.Message.Init();

            return result;
        }

        /// <summary>
        /// Request chunk
        /// </summary>
        public ref partial struct ChunkRequest
        {
            /// <summary>
            /// Chunk of buffer. Read start at 0.
            /// </summary>
            private readonly Span<byte> m_buffer;

            /// <summary>
            /// Byte positions within one record: node index at 0, then the two-byte offset value at
            /// 1 and the two-byte length at 3.
            /// </summary>
            private const int NodeIdxOffset = 0;
            private const int DataOffset = 1;
            private const int LengthOffset = 3;


            /// <summary>
            /// Encoded size, bytes
            /// </summary>
            public const int SizeInBytes = sizeof(byte) + sizeof(ushort) + sizeof(ushort);   // 5 

            public ChunkRequest(Span<byte> buffer)
            {
                m_buffer = buffer;
            }

        }

        /// <summary>
        /// Enumerates chunk records out of a status request.
        /// </summary>
        public ref struct ChunkEnumerator
        {
            private Span<byte> m_chunks;
            public ChunkEnumerator(Span<byte> chunks)
            {
                m_chunks = chunks;
                // Current is a default record over an empty span until MoveNext succeeds.
                Current = new ChunkRequest();
            }

            public ChunkEnumerator GetEnumerator() => this;

            /// <summary>
            /// Move to next record. False if none.
            /// </summary>
            /// <returns></returns>
            public bool MoveNext()
            {
                var chunks = m_chunks;
                // A tail shorter than one record ends the enumeration, so a 12-byte body yields
                // two chunks and ignores the last 2 bytes.
                if (chunks.Length < ChunkRequest.SizeInBytes)
                    return false;

                // The record's span runs from here to the end of the body, and its fields sit in
                // the first 5 bytes.
                Current = new ChunkRequest(chunks);

                m_chunks = chunks.Slice(ChunkRequest.SizeInBytes);
                return true;
            }

            public ChunkRequest Current { get; private set; }
        }
    }
}
