/*
 * Records where one thumbnail sits in an output composite and whether it shows, as six scalar
 * fields of a FlatBuffers table. The copy constructor, CopyFrom, Equals and GetHashCode all cover
 * the same six fields, so a clone always equals its source and equal instances hash alike. No
 * serializer of its own is built for this table.
 */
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
    /// Placement of one thumbnail in an output composite.
    /// </summary>
    [FlatBufferTable(BuildSerializer = false)]
    public partial class ThumbnailComposite : FENVAVEL.ICloneable<ThumbnailComposite>, IEquatable<ThumbnailComposite>
    {
        public ThumbnailComposite Clone()
        {
            return new ThumbnailComposite(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(ThumbnailComposite other)
        {
            // Every field is a value type, so plain assignment gives an independent copy and
            // nothing stays shared with other.
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.TnId = other.TnId;
            this.Visible = other.Visible;
            this.Left = other.Left;
            this.Top = other.Top;
            this.Width = other.Width;
            this.Height = other.Height;
        }

        /// <summary>
        /// Value equality over the serialized fields; lists compare item by item.
        /// </summary>
        public bool Equals(ThumbnailComposite other)
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            if (this.TnId != other.TnId) { return false; }
            if (this.Visible != other.Visible) { return false; }
            if (this.Left != other.Left) { return false; }
            if (this.Top != other.Top) { return false; }
            if (this.Width != other.Width) { return false; }
            if (this.Height != other.Height) { return false; }
            return true;
        }

        public override bool Equals(object obj) => this.Equals(obj as ThumbnailComposite);

        /// <summary>
        /// Hashes exactly the fields Equals compares, so equal instances always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new System.HashCode();
            hash.Add(this.TnId);
            hash.Add(this.Visible);
            hash.Add(this.Left);
            hash.Add(this.Top);
            hash.Add(this.Width);
            hash.Add(this.Height);
            return hash.ToHashCode();
        }

        public ThumbnailComposite()
        {
        }

        protected ThumbnailComposite(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// source must not be null, since its fields are read without a check.
        /// </summary>
        [SetsRequiredMembers]
        public ThumbnailComposite(ThumbnailComposite source)
        {
            this.TnId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.TnId);
            this.Visible = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Visible);
            this.Left = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Left);
            this.Top = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Top);
            this.Width = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Width);
            this.Height = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Height);
        }

        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// The FlatBufferItem numbers 0 to 5 fix each field's id in the table; changing them breaks
        /// reading buffers written earlier.
        /// </summary>
        [FlatBufferItem(0)]
        public virtual byte TnId { get; set; }

        [FlatBufferItem(1)]
        public virtual bool Visible { get; set; }

        /// <summary>
        /// Left, Top, Width and Height are 16-bit unsigned, so each holds 0 to 65535; nothing here
        /// checks them against each other or against any composite size.
        /// </summary>
        [FlatBufferItem(2)]
        public virtual ushort Left { get; set; }

        [FlatBufferItem(3)]
        public virtual ushort Top { get; set; }

        [FlatBufferItem(4)]
        public virtual ushort Width { get; set; }

        [FlatBufferItem(5)]
        public virtual ushort Height { get; set; }
    }
}
