/*
 * Describes the diagnostics output as a table of flags, video format fields, a list of thumbnail
 * composites and a port, with clone, copy and value-equality members. The list is the only
 * reference-typed field, so it is the one place where copying and comparing differ from plain
 * assignment and !=. CopyFrom and the copy constructor pass the list through the clone helper, and
 * Equals compares it as a sequence. Equals and GetHashCode read the same ten fields in the same
 * order, so a new field must be added to both, to CopyFrom and to the copy constructor.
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
    /// The diagnostics video output: its format, thumbnail composites and KVM port.
    /// </summary>
    [FlatBufferTable(BuildSerializer = false)]
    public partial class DiagnosticsOutput : FENVAVEL.ICloneable<DiagnosticsOutput>, IEquatable<DiagnosticsOutput>
    {
        public DiagnosticsOutput Clone()
        {
            return new DiagnosticsOutput(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(DiagnosticsOutput other)
        {
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.Flags = other.Flags;
            this.VVideoMode = other.VVideoMode;
            this.VWidth = other.VWidth;
            this.VHeight = other.VHeight;
            this.VDepth = other.VDepth;
            this.VExactFrameRate = other.VExactFrameRate;
            this.VColorspace = other.VColorspace;
            this.VChroma = other.VChroma;
            // This replaces the list reference instead of editing the existing list, so anyone
            // still holding the old list keeps the old items.
            this.ThumbnailComposites = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.ThumbnailComposites);
            this.KPort = other.KPort;
        }

        /// <summary>
        /// Value equality over the serialized fields; lists compare item by item.
        /// </summary>
        public bool Equals(DiagnosticsOutput other)
        {
            if (other == null) { return false; }
            // A reference to itself is equal here before any field is read, which matters for the
            // float check below.
            if (object.ReferenceEquals(this, other)) { return true; }

            if (this.Flags != other.Flags) { return false; }
            if (this.VVideoMode != other.VVideoMode) { return false; }
            if (this.VWidth != other.VWidth) { return false; }
            if (this.VHeight != other.VHeight) { return false; }
            if (this.VDepth != other.VDepth) { return false; }
            // The float is compared with !=, so a NaN frame rate never equals another NaN. Two
            // separate instances that both hold NaN compare unequal, even when every other field
            // matches.
            if (this.VExactFrameRate != other.VExactFrameRate) { return false; }
            if (this.VColorspace != other.VColorspace) { return false; }
            if (this.VChroma != other.VChroma) { return false; }
            // Items are compared through SequenceEqualOrNull, not by list reference, so a cloned
            // list with the same items still counts as equal.
            if (!this.ThumbnailComposites.SequenceEqualOrNull(other.ThumbnailComposites)) { return false; }
            if (this.KPort != other.KPort) { return false; }
            return true;
        }

        /// <summary>
        /// The as cast turns a null or non-DiagnosticsOutput argument into null, which the typed
        /// Equals answers with false.
        /// </summary>
        public override bool Equals(object obj) => this.Equals(obj as DiagnosticsOutput);

        public override int GetHashCode()
        {
            var hash = new System.HashCode();
            hash.Add(this.Flags);
            hash.Add(this.VVideoMode);
            hash.Add(this.VWidth);
            hash.Add(this.VHeight);
            hash.Add(this.VDepth);
            hash.Add(this.VExactFrameRate);
            hash.Add(this.VColorspace);
            hash.Add(this.VChroma);
            // Only the list's count enters the hash, or -1 when the list is null, because items
            // are compared in Equals but not hashed; equal lists always have equal counts, so
            // equal outputs still hash alike. Example: lists of 3 and 0 items add 3 and 0, and a
            // null list adds -1.
            hash.Add(this.ThumbnailComposites?.Count ?? -1);
            hash.Add(this.KPort);
            return hash.ToHashCode();
        }

        public DiagnosticsOutput()
        {
        }

        /// <summary>
        /// Used when reading a buffer; it sets nothing, so every property starts at its default.
        /// </summary>
        protected DiagnosticsOutput(FlatBufferDeserializationContext context)
        {
        }

        [SetsRequiredMembers]
        public DiagnosticsOutput(DiagnosticsOutput source)
        {
            this.Flags = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Flags);
            this.VVideoMode = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VVideoMode);
            this.VWidth = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VWidth);
            this.VHeight = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VHeight);
            this.VDepth = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VDepth);
            this.VExactFrameRate = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VExactFrameRate);
            this.VColorspace = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VColorspace);
            this.VChroma = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VChroma);
            this.ThumbnailComposites = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ThumbnailComposites);
            this.KPort = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.KPort);
        }

        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// Field ids 0 to 9 fix the layout in the buffer. Reordering the property declarations
        /// changes nothing, but changing an id breaks reading existing buffers.
        /// </summary>
        [FlatBufferItem(0)]
        public virtual DiagnosticsOutputFlags Flags { get; set; }

        [FlatBufferItem(1)]
        public virtual VideoMode VVideoMode { get; set; }

        /// <summary>
        /// VWidth and VHeight are ushort, so each ranges from 0 to 65535.
        /// </summary>
        [FlatBufferItem(2)]
        public virtual ushort VWidth { get; set; }

        [FlatBufferItem(3)]
        public virtual ushort VHeight { get; set; }

        [FlatBufferItem(4)]
        public virtual BitDepth VDepth { get; set; }

        [FlatBufferItem(5)]
        public virtual float VExactFrameRate { get; set; }

        [FlatBufferItem(6)]
        public virtual Colorspace VColorspace { get; set; }

        [FlatBufferItem(7)]
        public virtual Chroma VChroma { get; set; }

        [FlatBufferItem(8)]
        public virtual IList<ThumbnailComposite> ThumbnailComposites { get; set; }

        /// <summary>
        /// KPort is a ushort, the same type as EdgeIn.KPort.
        /// </summary>
        [FlatBufferItem(9)]
        public virtual ushort KPort { get; set; }
    }
}
