/*
 * Reads and writes a configuration map laid out in an IPrimitiveAccessor. The map is a 12-byte
 * header holding total size, version, change counter, map size and entry count, followed by
 * fixed-size ConfigEntry records packed back to back. One constructor wraps an existing buffer as
 * it is; the other formats a fresh map for a given capacity. Entries are reached through a
 * bounds-checked indexer driven by Count, or through an enumerator driven by MapSize, so the two
 * agree only while MapSize covers Count entries. ExportToCSV pairs each entry with its field table
 * from ConfigTypeLookup and writes one CSV row per 16-bit value.
 */
using FENVAVEL.Echo.Hardware;
using System;
using System.IO;
using System.Linq;

namespace FENVAVEL.Echo.Discovery
{
    public class ConfigMap
    {
        IPrimitiveAccessor m_buffer;

        const int TotalOffset = 0; //uint32 total size of map
        const int VersionOffset = 4;  //uint8 version of config map definition
        const int ChangeCounterOffset = 5;  //uint8 change counter for recognizing immutable entries have changed
        const int MapSizeOffset = 6;  //uint16 total size of all configuration entries
        const int CountOffset = 8;   //uint16 count of entries
        /// <summary>
        /// The header spans 12 bytes although the fields above end at byte 10; this class neither
        /// reads nor writes bytes 10 and 11.
        /// </summary>
        public const int SizeInBytes = 12;
        public const int ExpectedSizeInBytes = 12;
        /// <summary>
        /// Column names for ExportToCSV; WriteLine also uses their count (12) to trim or pad every
        /// row.
        /// </summary>
        private static readonly string[] Headers;
        static ConfigMap()
        {
            Headers = new[] {
                    "EntryIndex","EntryOffset","ConfigType","NodeId","Index","Offset","BlockCount","BlockIndex","BlockOffset","CalcOffset","OffsetName","Value"
            };
        }

        /// <summary>
        /// Wraps a buffer that already holds a map; nothing is checked, so the header values are
        /// taken as they stand.
        /// </summary>
        public ConfigMap(IPrimitiveAccessor buffer)
        {
            m_buffer = buffer;
        }

        /// <summary>
        /// Without a buffer it allocates a byte array of exactly the required size; a supplied
        /// buffer may be larger, but a smaller one is rejected before anything is written.
        /// </summary>
        public ConfigMap(ushort capacity, IPrimitiveAccessor buffer = null)
        {
            var bytesRequired = BytesRequired(capacity);
            if (buffer is object && buffer.Size < bytesRequired)
            {
                throw new ArgumentException($"buffer is {buffer.Size} bytes, need {bytesRequired}");
            }
            m_buffer = buffer ?? new MemoryBuffer(new byte[bytesRequired]);
            // Count must be written before the loop below, since both the loop bound and the
            // indexer's range check read it back from the buffer.
            Count = capacity;
            // MapSize and TotalSize both include the 12-byte header, so Entries, which subtracts
            // the header from MapSize, walks exactly capacity entries.
            MapSize = bytesRequired;
            TotalSize = bytesRequired;
            Version = 1;
            ChangeCounter = 0;

            for (ushort i = 0; i < Count; i++)
            {
                var entry = this[i];
                entry.Type = ConfigType.Unknown;
                entry.NodeId = 0;
                entry.Index = 0;
                entry.Offset = 0;
            }
        }
        internal IPrimitiveAccessor Accessor
        {
            get => m_buffer;
            set => m_buffer = value;
        }
        /// <summary>
        /// The header plus capacity entries is cast to ushort, so the total must stay within 65535
        /// bytes.
        /// </summary>
        internal static ushort BytesRequired(ushort capacity)
        {
            return (ushort)(SizeInBytes + (capacity * ConfigEntry.SizeInBytes));
        }
        public uint TotalSize
        {
            get => m_buffer.ReadUInt32(TotalOffset);
            set => m_buffer.Write(TotalOffset, value);
        }
        public ushort MapSize
        {
            get => m_buffer.ReadUInt16(MapSizeOffset);
            private set => m_buffer.Write(MapSizeOffset, value);
        }
        public byte Version
        {
            get => m_buffer.ReadUInt8(VersionOffset);
            set => m_buffer.Write(VersionOffset, value);
        }
        public byte ChangeCounter
        {
            get => m_buffer.ReadUInt8(ChangeCounterOffset);
            set => m_buffer.Write(ChangeCounterOffset, value);
        }
        /// <summary>
        /// Entry i starts at 12 + i × ConfigEntry.SizeInBytes, and index must lie in [0, Count), so
        /// with Count 0 every index throws; each call builds a new ConfigEntry over the same
        /// buffer.
        /// </summary>
        public ConfigEntry this[int index]
        {
            get
            {
                if (index >= Count || index < 0)
                {
                    throw new ArgumentOutOfRangeException($"{index} is out of range [0,{Count})");
                }
                return new ConfigEntry(m_buffer, SizeInBytes + (index * ConfigEntry.SizeInBytes));
            }
        }
        public ushort Count
        {
            get => m_buffer.ReadUInt16(CountOffset);
            set => m_buffer.Write(CountOffset, value);
        }

        /// <summary>
        /// Walks entries from offset 12 up to MapSize, independent of Count.
        /// </summary>
        public EntryEnumerator Entries => new EntryEnumerator(m_buffer, SizeInBytes, MapSize - SizeInBytes);

        /// <summary>
        /// As a ref struct it lives only on the stack; GetEnumerator returns a copy of itself, so
        /// each foreach starts from the state the enumerator had when created.
        /// </summary>
        public ref struct EntryEnumerator
        {
            private readonly IPrimitiveAccessor m_buffer;
            private readonly int m_maxOffset;
            private int m_currentOffset;
            internal EntryEnumerator(IPrimitiveAccessor buffer, int startingOffset, int size)
            {
                m_buffer = buffer;
                m_currentOffset = startingOffset;
                m_maxOffset = startingOffset + size;
                Current = default;
            }
            public ConfigEntry Current { get; private set; }

            public EntryEnumerator GetEnumerator() => this;

            /// <summary>
            /// Ends as soon as a whole entry would run past the end, so space left over that is
            /// smaller than one entry is never yielded.
            /// </summary>
            public bool MoveNext()
            {
                if (m_currentOffset + ConfigEntry.SizeInBytes > m_maxOffset)
                {
                    return false;
                }
                Current = new ConfigEntry(m_buffer, m_currentOffset);
                m_currentOffset += ConfigEntry.SizeInBytes;
                return true;
            }
        }

        /// <summary>
        /// Writes the header row, then, for each entry and each of its blocks, one placeholder row
        /// for types with no field table or one row per named field.
        /// </summary>
        public void ExportToCSV(TextWriter writer, string seperator = ",")
        {
            WriteLine(writer, seperator, Headers);
            for (int i = 0; i < Count; i++)
            {
                var configEntry = this[i];
                var configEntryOffset = SizeInBytes + (i * ConfigEntry.SizeInBytes);
                // An entry whose Count is 0 is still exported as one block.
                var configEntryLoopCount = Math.Max((byte)1, configEntry.Count);
                for (byte l = 0; l < configEntryLoopCount; l++)
                {
                    if (!ConfigTypeLookup.TryGetValue(configEntry.Type, out var lookup))
                    {
                        // Ten values are passed here, and WriteLine pads the row to twelve
                        // columns.
                        WriteLine(writer, seperator,
                            i, configEntryOffset, configEntry.Type, configEntry.NodeId, configEntry.Index, configEntry.Offset, configEntryLoopCount, l, 0, configEntry.Offset);
                        continue;
                    }
                    // Example: a type with 3 fields at block l = 2 gives blockOffset 3 × 2 × 2 =
                    // 12 bytes.
                    var blockOffset = (uint)(lookup.Count * l * 2); //copy lock gets next block of offsets
                    // Fields are emitted in ascending word offset; word 1 in that block gives
                    // calcOffset 12 + 2 = 14, and with an entry Offset of 100 the value is read at
                    // byte 114 of the same buffer.
                    foreach (var offsetKV in lookup.OrderBy(kv => kv.Value))
                    {
                        var offsetName = offsetKV.Key;
                        var offsetByteCount = offsetKV.Value;
                        var calcOffset = blockOffset + (offsetByteCount * 2u);
                        var resultOffset = configEntry.Offset + calcOffset;
                        var value = m_buffer.ReadUInt16((int)resultOffset);
                        WriteLine(writer, seperator,
                            i, configEntryOffset, configEntry.Type, configEntry.NodeId, configEntry.Index, configEntry.Offset, configEntryLoopCount, l, calcOffset, resultOffset, offsetName, value);

                    }
                }
            }
        }

        /// <summary>
        /// Rows with at least Headers.Length values are cut to that length. Shorter rows get empty
        /// columns and a final 0: ten values give the ten, one separator from a single loop pass
        /// (12 − 10 − 1 = 1), then 0, twelve columns in all.
        /// </summary>
        private void WriteLine(TextWriter writer, string sep, params object[] values)
        {
            if (values.Length >= Headers.Length)
            {
                writer.WriteLine(string.Join(sep, values.Take(Headers.Length)));
            }
            else
            {
                writer.Write(string.Join(sep, values));
                for (int v = 0; v < Headers.Length - values.Length - 1; v++)
                {
                    writer.Write(sep);
                }
                writer.WriteLine($"{sep}0");
            }
        }
    }
}
