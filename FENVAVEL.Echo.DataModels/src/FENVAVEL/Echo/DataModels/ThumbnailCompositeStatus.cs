/*
 * Holds a FlatBuffers struct of two unsigned 16-bit values, Width and Height, and gives it copy,
 * clone, value equality and hashing. Clone calls the copy constructor, which reads both fields
 * from the source. CopyFrom overwrites both fields of an existing instance in place. Equals and
 * GetHashCode both use exactly Width and Height, so instances that compare equal also hash
 * equally.
 */
#pragma warning disable CS1591
#pragma warning disable CS8019
#pragma warning disable CS8669
#pragma warning disable CS9192
#pragma warning disable SA1602
#pragma warning disable SA1649

namespace FENVAVEL.Echo.DataModels
{
    using FlatSharp;
    using FlatSharp.Attributes;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Transactions;

    /// <summary>
    /// Represents a Flatbuffers struct.
    /// </summary>
    [FlatBufferStruct]
    [DebuggerTypeProxy(typeof(ThumbnailCompositeStatus))]
    public class ThumbnailCompositeStatus : FENVAVEL.ICloneable<ThumbnailCompositeStatus>, System.IEquatable<ThumbnailCompositeStatus?>
    {
        public ThumbnailCompositeStatus Clone()
        {
            return new ThumbnailCompositeStatus(this);
        }

        public void CopyFrom(ThumbnailCompositeStatus other)
        {
            // A null source, or the instance itself, returns without changes and without throwing.
            if (other is null || object.ReferenceEquals(this, other))
            {
                return;
            }

            this.Width = other.Width;
            this.Height = other.Height;
        }

        public bool Equals (ThumbnailCompositeStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Fields are compared in order, stopping at the first difference; for example, 64x48
            // against 64x32 passes Width and returns false at Height.
            if (this.Width != other.Width)
            {
                return false;
            }

            if (this.Height != other.Height)
            {
                return false;
            }

            return true;
        }

        public override bool Equals (object? obj)
        {
            // Any object that is not a ThumbnailCompositeStatus becomes null through the as cast,
            // so the result is false.
            return this.Equals(obj as ThumbnailCompositeStatus);
        }

        public override int GetHashCode()
        {
            // Both fields are mixed into the hash, matching the fields that Equals compares.
            System.HashCode hashCode = default;

            hashCode.Add(this.Width);
            hashCode.Add(this.Height);

            return hashCode.ToHashCode();

        }

        static ThumbnailCompositeStatus()
        {
        }

        public ThumbnailCompositeStatus()
        {
        }

        protected ThumbnailCompositeStatus(FlatBufferDeserializationContext context)
        {
        }


        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        public ThumbnailCompositeStatus(ThumbnailCompositeStatus source)
        {
            // The source must not be null, because its properties are read without a check.
            this.Width = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Width);
            this.Height = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Height);
        }

        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }


        /// <summary>
        /// The item indices fix the order of fields in the serialized struct; each value ranges
        /// from 0 to 65535.
        /// </summary>
        [FlatBufferItem(0)]
        public virtual ushort Width { get; set;}

        [FlatBufferItem(1)]
        public virtual ushort Height { get; set;}


    }

}

#pragma warning restore CS1591
#pragma warning restore CS8019
#pragma warning restore CS8669
#pragma warning restore CS9192
#pragma warning restore SA1602
#pragma warning restore SA1649
