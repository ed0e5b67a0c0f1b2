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
    /// One HID report forwarded between nodes: destination port, device type, a wrapping sequence number and the raw report bytes.
    /// </summary>
    [FlatBufferTable(BuildSerializer = false)]
    public partial class HidPacket : FENVAVEL.ICloneable<HidPacket>, IEquatable<HidPacket>
    {
        public HidPacket Clone()
        {
            return new HidPacket(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(HidPacket other)
        {
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.DestinationPortIndex = other.DestinationPortIndex;
            this.Type = other.Type;
            this.SequenceNum = other.SequenceNum;
            this.HidData = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.HidData);
        }

        /// <summary>
        /// Value equality over the serialized fields; lists compare item by item.
        /// </summary>
        public bool Equals(HidPacket other)
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            if (this.DestinationPortIndex != other.DestinationPortIndex) { return false; }
            if (this.Type != other.Type) { return false; }
            if (this.SequenceNum != other.SequenceNum) { return false; }
            if (!object.Equals(this.HidData, other.HidData)) { return false; }
            return true;
        }

        public override bool Equals(object obj) => this.Equals(obj as HidPacket);

        public override int GetHashCode()
        {
            var hash = new System.HashCode();
            hash.Add(this.DestinationPortIndex);
            hash.Add(this.Type);
            hash.Add(this.SequenceNum);
            hash.Add(this.HidData);
            return hash.ToHashCode();
        }

        public HidPacket()
        {
            this.Type = HidDeviceType.Mouse;
        }

        protected HidPacket(FlatBufferDeserializationContext context)
        {
        }

        [SetsRequiredMembers]
        public HidPacket(HidPacket source)
        {
            this.DestinationPortIndex = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.DestinationPortIndex);
            this.Type = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Type);
            this.SequenceNum = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.SequenceNum);
            this.HidData = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.HidData);
        }

        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        [FlatBufferItem(0)]
        public virtual byte DestinationPortIndex { get; set; }

        [FlatBufferItem(1)]
        public virtual HidDeviceType Type { get; set; }

        [FlatBufferItem(2)]
        public virtual byte SequenceNum { get; set; }

        [FlatBufferItem(3)]
        public virtual Memory<byte>? HidData { get; set; }

        /// <summary>One-line description of the packet for trace logs.</summary>
        public string GetInfo()
        {
            return $"{this.Type} port={this.DestinationPortIndex} seq={this.SequenceNum} len={this.HidData?.Length ?? 0}";
        }
    }
}
