/*
 * Describes one node as a hardware model, a version and an ordered list of logical entries, each a
 * logical type with its own version. Instances come from a raw status buffer through Create, from
 * explicit entries, or from the defaults table StatusDeclarations.LogicalVersionLookups, keyed by
 * model and version. The entries are exposed as a read-only list. Equality and ordering compare
 * model, then version, then entries.
 */
using FENVAVEL.Data;
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Echo.Discovery
{
    public class Discovery : IReadOnlyList<DiscoveryEntry>, IEquatable<Discovery>, IComparable<Discovery>
    {

        private readonly HardwareModel m_model;
        private readonly ushort m_version;

        private readonly DiscoveryEntry[] m_entries;

        public Discovery(ushort type, ushort version, byte capacity)
        {
            // Type codes that are not defined HardwareModel values become HardwareModel.Unknown
            // instead of throwing; the entry array keeps default entries until Create fills it.
            m_model = Enum.IsDefined(typeof(HardwareModel), type) ? (HardwareModel)type : HardwareModel.Unknown;
            m_version = version;
            m_entries = new DiscoveryEntry[capacity];
        }
        public Discovery(ushort type, ushort version, params DiscoveryEntry[] entries)
        {
            m_model = Enum.IsDefined(typeof(HardwareModel), type) ? (HardwareModel)type : HardwareModel.Unknown;
            m_version = version;
            // The passed array is stored as is, not copied, so later changes to it show through
            // this instance.
            m_entries = entries;
        }
        public Discovery(HardwareModel model, ushort version, params DiscoveryEntry[] entries)
        {
            m_model = model;
            m_version = version;
            m_entries = entries;
        }

        /// <summary>
        /// Takes the logical types for this model and version from the defaults table and gives
        /// every entry the same defaultLogicalVersion; a pair missing from the table yields no
        /// entries.
        /// </summary>
        public Discovery(HardwareModel model, ushort version, ushort defaultLogicalVersion)
        {
            m_model = model;
            m_version = version;

            m_entries = Array.Empty<DiscoveryEntry>();
            if (StatusDeclarations.LogicalVersionLookups.TryGetValue(new ValueTuple<HardwareModel, ushort>(model, version), out var lookup))
            {
                m_entries = lookup.Select(e => new DiscoveryEntry(e.Item1, defaultLogicalVersion)).ToArray();
            }
        }
        /// <summary>
        /// Reads the model from bytes 0–1 and the version from bytes 2–3, both little-endian, then
        /// reads each logical type's version at the byte offset held in Item3 of its table entry.
        /// </summary>
        public static Discovery Create(ReadOnlySpan<byte> statusBuffer)
        {
            ushort type = BinaryPrimitives.ReadUInt16LittleEndian(statusBuffer);
            ushort version = BinaryPrimitives.ReadUInt16LittleEndian(statusBuffer.Slice(2));

            if (!Enum.IsDefined(typeof(HardwareModel), type))
            {
                throw new ArgumentException($"no version offsets for node type {type}");
            }

            var logicalTypes = StatusDeclarations.LogicalVersionLookups[((HardwareModel)type, version)];
            // Capped at 255 because the capacity constructor takes a byte, so table entries past
            // that are dropped.
            var logicalCount = (byte)Math.Min(logicalTypes.Length, byte.MaxValue);

            var discovery = new Discovery(type, version, logicalCount);

            for (int i = 0; i < logicalCount; i++)
            {
                var entry = logicalTypes[i];
                var logicalType = entry.Item1;
                var offset = entry.Item3;

                // Example: an Item3 of 10 reads bytes 10 and 11 as the version; an offset that
                // leaves fewer than two bytes makes Slice throw.
                discovery.m_entries[i] = new DiscoveryEntry
                {
                    Type = logicalType,
                    Version = BinaryPrimitives.ReadUInt16LittleEndian(statusBuffer.Slice(offset, 2))
                };
            }

            return discovery;
        }

        public HardwareModel Model => m_model;
        public ushort Version => m_version;

        public DiscoveryEntry this[int index] => m_entries[index];

        public int Count => m_entries.Length;

        public IEnumerator<DiscoveryEntry> GetEnumerator() => ((IEnumerable<DiscoveryEntry>)m_entries).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_entries.GetEnumerator();

        public bool Equals(Discovery other)
        {
            if (other == null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            // Entries are compared in order using their default struct equality.
            return m_model == other.m_model && m_version == other.m_version && m_entries.SequenceEqual(other.m_entries);
        }
        public int CompareTo(Discovery other)
        {
            // A null compares below every instance. Lists of different lengths are ordered by
            // length alone, shorter first; equal lengths are compared entry by entry until the
            // first difference.
            if (other == null) { return 1; }
            if (ReferenceEquals(this, other)) { return 0; }
            var c = Model.CompareTo(other.Model);
            if (c == 0) { c = Version.CompareTo(other.Version); }
            if (c == 0)
            {
                if (m_entries.Length < other.m_entries.Length)
                {
                    c = -1;
                }
                else if (m_entries.Length > other.m_entries.Length)
                {
                    c = 1;
                }
                else
                {
                    for (int i = 0; i < m_entries.Length; i++)
                    {
                        c = m_entries[i].CompareTo(other.m_entries[i]);
                        if (c != 0) { break; }
                    }
                }
            }
            return c;
        }
    }
}
