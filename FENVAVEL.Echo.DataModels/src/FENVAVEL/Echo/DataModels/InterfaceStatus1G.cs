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
    /// Status of one 1G interface; the schema holds a placeholder byte only.
    /// </summary>
    [FlatBufferTable(BuildSerializer = false)]
    public partial class InterfaceStatus1G : FENVAVEL.ICloneable<InterfaceStatus1G>, IEquatable<InterfaceStatus1G>
    {
        public InterfaceStatus1G Clone()
        {
            return new InterfaceStatus1G(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(InterfaceStatus1G other)
        {
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.Placeholder = other.Placeholder;
        }

        /// <summary>
        /// Value equality over the serialized fields; lists compare item by item.
        /// </summary>
        public bool Equals(InterfaceStatus1G other)
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            if (this.Placeholder != other.Placeholder) { return false; }
            return true;
        }

        public override bool Equals(object obj) => this.Equals(obj as InterfaceStatus1G);

        public override int GetHashCode()
        {
            var hash = new System.HashCode();
            hash.Add(this.Placeholder);
            return hash.ToHashCode();
        }

        public InterfaceStatus1G()
        {
        }

        protected InterfaceStatus1G(FlatBufferDeserializationContext context)
        {
        }

        [SetsRequiredMembers]
        public InterfaceStatus1G(InterfaceStatus1G source)
        {
            this.Placeholder = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Placeholder);
        }

        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        [FlatBufferItem(0)]
        public virtual byte Placeholder { get; set; }
    }
}
