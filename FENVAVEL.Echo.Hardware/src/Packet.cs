/*
 * Lays an 8-byte header over a byte buffer and reads the rest of the buffer as 16-bit
 * little-endian data words. Header bytes 0 to 7 are FrameID, PortID, the type, a write flag, Size,
 * Value1, Key0 and Key1. The buffer is wrapped, not copied, so the properties act on the caller's
 * memory, and Equals and GetHashCode both use the full byte contents.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;
    using System.Buffers.Binary;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>
    /// Byte 2 of the header holds these values. Type casts any byte, so 9 reads back as an unnamed
    /// PacketType value, and an alias such as Event compares equal to RealTime.
    /// </summary>
    public enum PacketType : byte
    {
        Status = 0,
        RegMap = 1,
        Config = 2,
        RealTime = 3,
        ImageIO = 4,
        PgmPacket = 5,
        Ident = 6,
        Calibration = 7,
        // Names other parts use for the config (memory update) and real-time (event) kinds.
        Cfg = Config,
        RP = Config,
        UpdateDeviceMemoryRequest = Config,
        RTD = RealTime,
        RD = RealTime,
        Event = RealTime,
    }

    [Serializable]
    public class Packet : IPacketAccess, ISetBuffer
    {
        [XmlIgnore]
        public Span<byte> Raw => m_raw.Span;

        [XmlIgnore]
        public byte FrameID
        {
            get { return Raw[0]; }
            set { Raw[0] = value; }
        }

        [XmlIgnore]
        public byte PortID
        {
            get { return Raw[1]; }
            set { Raw[1] = value; }
        }

        [XmlIgnore]
        public PacketType Type
        {
            get { return (PacketType)Raw[2]; }
            set { Raw[2] = (byte)value; }
        }

        [XmlIgnore]
        public byte RawType
        {
            get { return Raw[2]; }
            set { Raw[2] = value; }
        }

        [XmlIgnore]
        public bool Write
        {
            // Any nonzero byte reads as true; the setter only ever writes 1 or 0.
            get { return Raw[3] != 0; }
            set { Raw[3] = (byte)(value ? 1 : 0); }
        }

        [XmlIgnore]
        public byte Size
        {
            get { return Raw[4]; }
            set { Raw[4] = value; }
        }

        [XmlIgnore]
        public byte Value1
        {
            get { return Raw[5]; }
            set { Raw[5] = value; }
        }

        [XmlIgnore]
        public byte Key0
        {
            get { return Raw[6]; }
            set { Raw[6] = value; }
        }

        [XmlIgnore]
        public byte Key1
        {
            get { return Raw[7]; }
            set { Raw[7] = value; }
        }

        [XmlIgnore]
        public ushort ConfigType
        {
            // Overlaps Key0 and Key1: Key0 0x34 and Key1 0x12 read as 0x1234.
            get => BinaryPrimitives.ReadUInt16LittleEndian(m_raw.Span.Slice(6));
            set => BinaryPrimitives.WriteUInt16LittleEndian(m_raw.Span.Slice(6), value);
        }

        /// <summary>
        /// With the default 512-byte buffer this gives 504 data bytes and 252 words; an odd
        /// trailing byte is left out of DataWords.
        /// </summary>
        public int DataBytes { get => Raw.Length - HEADERBYTES; }
        public int DataWords { get => DataBytes / 2; }

        [XmlIgnore]
        public virtual ushort this[int index]
        {
            // Word n sits at bytes 8 + 2n (low) and 9 + 2n (high), so index 0 is bytes 8 and 9; an
            // index past the buffer throws from the span.
            get { return (ushort)(Raw[(index * 2) + HEADERBYTES] | (Raw[(index * 2) + HEADERBYTES + 1] << 8)); }
            set { Raw[(index * 2) + HEADERBYTES] = (byte)(value & 0xff); Raw[(index * 2) + HEADERBYTES + 1] = (byte)(value >> 8); }
        }

        public Packet()
            : this(new byte[512])
        {
        }

        public Packet(Memory<byte> buffer)
        {
            if (buffer.Length < HEADERBYTES)
            {
                throw new ArgumentException("buffer not large enough for packet");
            }

            m_raw = buffer;
        }

        public string WriteRawBytesToHexString()
        {
            StringBuilder builder = new StringBuilder();
            Span<byte> raw = Raw;

            for (int i = 0; i < raw.Length; ++i)
            {
                byte b = raw[i];
                builder.AppendFormat("{0:X2}\r\n", b);
            }

            return builder.ToString();
        }

        public string WriteDataWordsToDecimalString()
        {
            StringBuilder builder = new StringBuilder();
            int numWords = DataWords;

            for (int i = 0; i < numWords; ++i)
            {
                // Each line holds a zero-padded index and the word in decimal, for example "003:
                // 4660" for word 3 holding 0x1234.
                builder.AppendFormat("{0:D3}: {1}\r\n", i, this[i]);
            }

            return builder.ToString();
        }

        void ISetBuffer.SetBuffer(Memory<byte> buffer)
        {
            m_raw = buffer;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            Packet other = obj as Packet;
            // Equality ignores the runtime type, so a subclass instance equals a Packet that holds
            // the same bytes.
            return other != null && m_raw.Span.SequenceEqual(other.m_raw.Span);
        }

        public override int GetHashCode()
        {
            // Hash uses the bytes, matching Equals.
            int hash = -148943943;
            // Changing any byte changes the hash, so a packet must not be written while it is a
            // key in a hash-based collection.
            foreach (byte b in m_raw.Span)
            {
                hash = unchecked(hash * 31 + b);
            }
            return hash;
        }

        public const int HEADERBYTES = 8;
        private Memory<byte> m_raw;
    }
}
