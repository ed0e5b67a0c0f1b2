using System;
using System.Buffers;
using FENVAVEL.Echo.Hardware;

namespace FENVAVEL.Echo.Discovery
{
    /// <summary>
    /// Configuration table for network node discovery.
    /// Each entry identifies a configuration intent from a node with a shared memory location.
    /// "The configuration ID 3, index 0, count 2, is located at offset 1024."
    /// </summary>
    public ref struct ConfigEntry
    {
        private readonly IPrimitiveAccessor m_buffer;
        private readonly int m_entryOffset;

        // Entry layout: Type(2) + NodeId(1) + Index(2) + Offset(4) + Count(1) + Flags(1) = 11 bytes
        private const int TypeOffset = 0;
        private const int NodeIdOffset = 2;
        private const int IndexOffset = 3;
        /// <summary>
        /// Offset is a four-byte field starting at byte 5, so it is not four-byte aligned within
        /// the entry.
        /// </summary>
        private const int CfgOffset = 5;
        private const int CountOffset = 9;
        private const int FlagsOffset = 10;

        /// <summary>
        /// Fields occupy bytes 0 through 10, so byte 11 is unused; the stride stays 12 and must
        /// agree with ExpectedSizeInBytes.
        /// </summary>
        public const int SizeInBytes = 12;
        public const int ExpectedSizeInBytes = 12;

        // Flags
        public const byte FlagsValid = 0x01;

        static ConfigEntry()
        {
        }

        /// <summary>
        /// Creates a ConfigEntry accessor from an IPrimitiveAccessor.
        /// </summary>
        public ConfigEntry(IPrimitiveAccessor buffer, int entryOffset)
        {
            // Nothing is read here; every property reads or writes through the buffer at
            // entryOffset plus a field offset, so an entry starting at 1024 keeps Count at byte
            // 1033 and Flags at 1034.
            m_buffer = buffer;
            m_entryOffset = entryOffset;
        }

        /// <summary>
        /// Configuration Type.
        /// </summary>
        public ConfigType Type
        {
            // Any ushort converts to ConfigType, so values with no named member come back
            // unchanged.
            get => (ConfigType)m_buffer.ReadUInt16(m_entryOffset + TypeOffset);
            set => m_buffer.Write(m_entryOffset + TypeOffset, (ushort)value);
        }

        /// <summary>
        /// Target node of AdapterAssignment.
        /// </summary>
        public byte NodeId
        {
            get => m_buffer.ReadUInt8(m_entryOffset + NodeIdOffset);
            set => m_buffer.Write(m_entryOffset + NodeIdOffset, value);
        }

        /// <summary>
        /// Index of first configuration intent in shared memory.
        /// </summary>
        public ushort Index
        {
            get => m_buffer.ReadUInt16(m_entryOffset + IndexOffset);
            set => m_buffer.Write(m_entryOffset + IndexOffset, value);
        }

        /// <summary>
        /// Byte-offset configuration intent(s) in shared memory.
        /// Byte-offset, count.
        /// </summary>
        public uint Offset
        {
            get => m_buffer.ReadUInt32(m_entryOffset + CfgOffset);
            set => m_buffer.Write(m_entryOffset + CfgOffset, value);
        }

        /// <summary>
        /// Quantity of configuration intents from index.
        /// Will allow max value of 255.
        /// </summary>
        public byte Count
        {
            // Count is one byte, so at most 255 intents follow Index.
            get => m_buffer.ReadUInt8(m_entryOffset + CountOffset);
            set => m_buffer.Write(m_entryOffset + CountOffset, value);
        }

        /// <summary>
        /// Configuration entry is valid.
        /// </summary>
        public bool Valid
        {
            get => (m_buffer.ReadUInt8(m_entryOffset + FlagsOffset) & FlagsValid) != 0;
            set
            {
                // Read, modify and write back so that flag bits other than FlagsValid keep their
                // stored values.
                byte flags = m_buffer.ReadUInt8(m_entryOffset + FlagsOffset);
                if (value)
                    flags |= FlagsValid;
                else
                    flags &= unchecked((byte)~FlagsValid);
                // Two separate accesses, so a change to the flags byte between the read and this
                // write is overwritten.
                m_buffer.Write(m_entryOffset + FlagsOffset, flags);
            }
        }
    }
}
