using System;
using FENVAVEL.Echo.Hardware;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    /// <summary>
    /// This is a ConfigMap sent directly over UDP as an update. Has a version indicator at the beginning.
    /// </summary>
    public class MapUpdateMessage : ISetBuffer
    {
        private Memory<byte> m_buffer;
        private readonly ConfigMap m_map;

        private const int RequestIdOffset = 0;
        private const int VersionMajorOffset = 1;
        private const int VersionMinorOffset = 2;

        public const int SizeInBytes = 3;

        public const byte Id = 3;

        public const byte CurrentMajorVersion = 1;

        /// <summary>
        /// Create a packet with given capacity. Optionally preallocate buffer with a specified memory buffer.
        /// If buffer is large enough, this will store in place, otherwise it will allocate as necessary.
        /// </summary>
        /// <param name="capacity"></param>
        /// <param name="buffer"></param>
        public MapUpdateMessage(ushort capacity, Memory<byte> buffer = default(Memory<byte>))
        {
            int bufferSize = BytesRequired(capacity);

            // A supplied buffer must hold the 3-byte header plus the whole map; an empty buffer
            // means allocate one of exactly that size.
            if (!buffer.IsEmpty && buffer.Length < bufferSize)
            {
                throw new ArgumentException($"buffer is {buffer.Length} bytes, need {bufferSize}");
            }

            m_buffer = buffer.IsEmpty ? new byte[bufferSize] : buffer;

            // add 3 so config record is payload
            // no need to check buffer size, already did by computing bufferSize
            m_map = new ConfigMap(capacity, new MemoryBuffer(m_buffer.Slice(SizeInBytes)));
            // Header bytes are written last so the map constructor cannot overwrite them.
            InitBuffer();
        }

        /// <summary>
        /// Deserialize a packet. No init.
        /// </summary>
        /// <param name="buffer"></param>
        public MapUpdateMessage(Memory<byte> buffer)
        {
            // Header is left as received; nothing here checks Id or version.
            m_buffer = buffer;
            m_map = new ConfigMap(new MemoryBuffer(buffer.Slice(SizeInBytes)));
        }

        /// <summary>
        /// Create a holder for a packet.
        /// </summary>
        /// <param name="capacity"></param>
        /// <param name="preChangeCount"></param>
        /// <returns></returns>
        public static MsgHolder<MapUpdateMessage> CreateHolder(ushort capacity, int preChangeCount)
        {
            MsgHolder<MapUpdateMessage> result = new MsgHolder<MapUpdateMessage>(BytesRequired(capacity));

            result.Message = new MapUpdateMessage(capacity, result.Buffer);
            result.Message.Map.Count = 0;
            // The counter wraps within a byte, so a previous count of 255 gives 0 and 3 gives 4.
            result.Message.Map.ChangeCounter = (byte)((preChangeCount + 1) % 256);
            return result;
        }

        private void InitBuffer()
        {
            m_buffer.Span[RequestIdOffset] = Id;

            VersionMajor = CurrentMajorVersion;
            VersionMinor = 0;
        }

        /// <summary>
        /// For example, if the map needs 100 bytes for a given capacity, the message needs 103.
        /// </summary>
        public static int BytesRequired(ushort capacity) => ConfigMap.BytesRequired(capacity) + MapUpdateMessage.SizeInBytes;

        public byte VersionMinor
        {
            get => m_buffer.Span.Slice(VersionMinorOffset)[0];
            set => m_buffer.Span.Slice(VersionMinorOffset)[0] = value;
        }

        public byte VersionMajor
        {
            get => m_buffer.Span.Slice(VersionMajorOffset)[0];
            set => m_buffer.Span.Slice(VersionMajorOffset)[0] = value;
        }

        public ConfigMap Map => m_map;

        /// <summary>
        /// Total # of bytes required to encode.
        /// </summary>
        public int TotalSize => MapUpdateMessage.SizeInBytes + 12 + m_map.Count * 12;

        public void Clear(bool zeroInit = false)
        {
            if (zeroInit)
            {
                // Only the used part of the map is zeroed, as sized by the current Count, and
                // zeroing happens before the header is rewritten.
                var rest = m_buffer.Span.Slice(SizeInBytes, TotalSize-SizeInBytes);
                for (int i = 0; i < rest.Length; i++)
                {
                    rest[i] = 0;
                }
            }


            InitBuffer();
        }

        public void SetBuffer(Memory<byte> buffer)
        {
            m_buffer = buffer;
            // Reuses the existing accessor when it can be re-pointed, so the map keeps its object
            // and only the memory changes.
            if (m_map.Accessor is ISetBuffer rc)
            {
                rc.SetBuffer(m_buffer.Slice(SizeInBytes));
            }
            else
            {
                m_map.Accessor = new MemoryBuffer(m_buffer.Slice(SizeInBytes));
            }
        }
    }
}
