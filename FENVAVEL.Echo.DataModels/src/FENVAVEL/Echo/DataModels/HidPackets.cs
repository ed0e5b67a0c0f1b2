using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using FENVAVEL.Extensions;
using FlatSharp;
using FlatSharp.Attributes;

namespace FENVAVEL.Echo.DataModels
{
    /// <summary>
    /// A batch of HID packets sent as one message.
    /// </summary>
    [FlatBufferTable(BuildSerializer = false)]
    public partial class HidPackets : FENVAVEL.ICloneable<HidPackets>, IEquatable<HidPackets>
    {
        public HidPackets Clone()
        {
            return new HidPackets(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(HidPackets other)
        {
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.Packets = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.Packets);
        }

        /// <summary>
        /// Value equality over the serialized fields; lists compare item by item.
        /// </summary>
        public bool Equals(HidPackets other)
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            if (!this.Packets.SequenceEqualOrNull(other.Packets)) { return false; }
            return true;
        }

        public override bool Equals(object obj) => this.Equals(obj as HidPackets);

        public override int GetHashCode()
        {
            var hash = new System.HashCode();
            hash.Add(this.Packets?.Count ?? -1);
            return hash.ToHashCode();
        }

        public HidPackets()
        {
        }

        protected HidPackets(FlatBufferDeserializationContext context)
        {
        }

        [SetsRequiredMembers]
        public HidPackets(HidPackets source)
        {
            this.Packets = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Packets);
        }

        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        [FlatBufferItem(0)]
        public virtual IList<HidPacket> Packets { get; set; }
    }
}
