/*
 * A logical type paired with its version, written to XML as element text plus a version attribute
 * and ordered by type, then version.
 */
using System;
using System.Xml.Serialization;

namespace FENVAVEL.Echo.Discovery
{
    [Serializable]
    public struct DiscoveryEntry : IComparable<DiscoveryEntry>
    {
        [XmlText]
        public LogicalType Type;

        [XmlAttribute("version")]
        public ushort Version;

        /// <summary>
        /// Byte layout: type at byte 0 and two-byte version at byte 1, three bytes in all.
        /// </summary>
        const int TypeOffset = 0;
        const int VersionOffset = 1;

        public const int SizeInBytes = 3;

        public DiscoveryEntry(LogicalType logicalType, ushort version)
        {
            Type = logicalType;
            Version = version;
        }

        public int CompareTo(DiscoveryEntry other)
        {
            if (ReferenceEquals(this, other))
            {
                return 0;
            }
            var c = Type.CompareTo(other.Type);
            if (c == 0) { c = Version.CompareTo(other.Version); }
            return c;
        }
    }
}
