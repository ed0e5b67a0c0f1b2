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
    /// A firmware version as major.minor.build.
    /// </summary>
    [FlatBufferTable(BuildSerializer = false)]
    public partial class VersionInfo : FENVAVEL.ICloneable<VersionInfo>, IEquatable<VersionInfo>
    {
        public VersionInfo Clone()
        {
            return new VersionInfo(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(VersionInfo other)
        {
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.Major = other.Major;
            this.Minor = other.Minor;
            this.Build = other.Build;
        }

        /// <summary>
        /// Value equality over the serialized fields; lists compare item by item.
        /// </summary>
        public bool Equals(VersionInfo other)
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            if (this.Major != other.Major) { return false; }
            if (this.Minor != other.Minor) { return false; }
            if (this.Build != other.Build) { return false; }
            return true;
        }

        public override bool Equals(object obj) => this.Equals(obj as VersionInfo);

        public override int GetHashCode()
        {
            var hash = new System.HashCode();
            hash.Add(this.Major);
            hash.Add(this.Minor);
            hash.Add(this.Build);
            return hash.ToHashCode();
        }

        public VersionInfo()
        {
        }

        protected VersionInfo(FlatBufferDeserializationContext context)
        {
        }

        [SetsRequiredMembers]
        public VersionInfo(VersionInfo source)
        {
            this.Major = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Major);
            this.Minor = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Minor);
            this.Build = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Build);
        }

        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        [FlatBufferItem(0)]
        public virtual byte Major { get; set; }

        [FlatBufferItem(1)]
        public virtual byte Minor { get; set; }

        [FlatBufferItem(2)]
        public virtual ushort Build { get; set; }

        /// <summary>Takes major, minor and build of version; each part is truncated to its field size.</summary>
        public VersionInfo(Version version)
        {
            this.Major = (byte)version.Major;
            this.Minor = (byte)version.Minor;
            this.Build = (ushort)Math.Max(version.Build, 0);
        }

        public override string ToString() => $"{this.Major}.{this.Minor}.{this.Build}";
    }
}
