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
    /// Header announcing the size of an ISSP hex data transfer.
    /// </summary>
    [FlatBufferTable(BuildSerializer = false)]
    public partial class IsspHexDataHeader : FENVAVEL.ICloneable<IsspHexDataHeader>, IEquatable<IsspHexDataHeader>
    {
        public IsspHexDataHeader Clone()
        {
            return new IsspHexDataHeader(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(IsspHexDataHeader other)
        {
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.NumBytes = other.NumBytes;
        }

        /// <summary>
        /// Value equality over the serialized fields; lists compare item by item.
        /// </summary>
        public bool Equals(IsspHexDataHeader other)
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            if (this.NumBytes != other.NumBytes) { return false; }
            return true;
        }

        public override bool Equals(object obj) => this.Equals(obj as IsspHexDataHeader);

        public override int GetHashCode()
        {
            var hash = new System.HashCode();
            hash.Add(this.NumBytes);
            return hash.ToHashCode();
        }

        public IsspHexDataHeader()
        {
        }

        protected IsspHexDataHeader(FlatBufferDeserializationContext context)
        {
        }

        [SetsRequiredMembers]
        public IsspHexDataHeader(IsspHexDataHeader source)
        {
            this.NumBytes = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.NumBytes);
        }

        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        [FlatBufferItem(0)]
        public virtual uint NumBytes { get; set; }
    }
}
