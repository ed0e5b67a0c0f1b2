/*
 * Holds the configuration of one input edge: identity, name, and the video, audio, data, thumbnail
 * and KVM channel fields. Clone and the copy constructor build a fresh instance, CopyFrom
 * overwrites an existing one, and Equals and GetHashCode read the same 24 fields in the same
 * order. Id and Name are the two reference-typed fields, and every member handles them apart from
 * the scalars. The table is marked to build a serializer, so static serializers for four
 * deserialization modes hang off the class. CopyTo pushes the stream-format subset of the fields
 * onto an EdgeInStatus.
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
    /// Configuration of one input edge: identity, name and the video, audio, data, thumbnail and KVM channels it sends.
    /// </summary>
    [FlatBufferTable(BuildSerializer = true)]
    public partial class EdgeIn : FENVAVEL.ICloneable<EdgeIn>, IEquatable<EdgeIn>, IFlatBufferSerializable<EdgeIn>
    {
        public EdgeIn Clone()
        {
            // Delegates to the copy constructor, so Clone() and new EdgeIn(x) give the same
            // result.
            return new EdgeIn(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(EdgeIn other)
        {
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.Flags = other.Flags;
            // When both sides have an Id, the existing Uuid is overwritten in place, so any other
            // reference to this.Id sees the new value.
            if (this.Id != null && other.Id != null)
            {
                this.Id.CopyFrom(other.Id);
            }
            else
            {
                // Example: if this.Id is null and other.Id is set, this.Id becomes
                // other.Id.Clone(); if other.Id is null, this.Id becomes null whatever it held.
                this.Id = other.Id?.Clone();
            }
            this.ChId = other.ChId;
            // Name follows the same in-place-or-clone rule as Id.
            if (this.Name != null && other.Name != null)
            {
                this.Name.CopyFrom(other.Name);
            }
            else
            {
                this.Name = other.Name?.Clone();
            }
            // The remaining fields are scalars or enums, so assignment copies them fully.
            this.VChId = other.VChId;
            this.VMulticastIp = other.VMulticastIp;
            this.VVideoMode = other.VVideoMode;
            this.VDepth = other.VDepth;
            this.VColorspace = other.VColorspace;
            this.VChroma = other.VChroma;
            this.AChId = other.AChId;
            this.AMulticastIp = other.AMulticastIp;
            this.ASampleRate = other.ASampleRate;
            this.APacketTime = other.APacketTime;
            this.ASampleMode = other.ASampleMode;
            this.ANumChannels = other.ANumChannels;
            this.DChId = other.DChId;
            this.DMulticastIp = other.DMulticastIp;
            this.TChId = other.TChId;
            this.TMulticastIp = other.TMulticastIp;
            this.TWidth = other.TWidth;
            this.THeight = other.THeight;
            this.KChId = other.KChId;
            this.KPort = other.KPort;
        }

        /// <summary>
        /// Value equality over the serialized fields; lists compare item by item.
        /// </summary>
        public bool Equals(EdgeIn other)
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            if (this.Flags != other.Flags) { return false; }
            // object.Equals treats two null Ids as equal and a null Id against a set one as
            // unequal; only when both are set does it call Uuid's own Equals.
            if (!object.Equals(this.Id, other.Id)) { return false; }
            if (this.ChId != other.ChId) { return false; }
            if (!object.Equals(this.Name, other.Name)) { return false; }
            if (this.VChId != other.VChId) { return false; }
            if (this.VMulticastIp != other.VMulticastIp) { return false; }
            if (this.VVideoMode != other.VVideoMode) { return false; }
            if (this.VDepth != other.VDepth) { return false; }
            if (this.VColorspace != other.VColorspace) { return false; }
            if (this.VChroma != other.VChroma) { return false; }
            if (this.AChId != other.AChId) { return false; }
            if (this.AMulticastIp != other.AMulticastIp) { return false; }
            if (this.ASampleRate != other.ASampleRate) { return false; }
            if (this.APacketTime != other.APacketTime) { return false; }
            if (this.ASampleMode != other.ASampleMode) { return false; }
            if (this.ANumChannels != other.ANumChannels) { return false; }
            if (this.DChId != other.DChId) { return false; }
            if (this.DMulticastIp != other.DMulticastIp) { return false; }
            if (this.TChId != other.TChId) { return false; }
            if (this.TMulticastIp != other.TMulticastIp) { return false; }
            if (this.TWidth != other.TWidth) { return false; }
            if (this.THeight != other.THeight) { return false; }
            if (this.KChId != other.KChId) { return false; }
            if (this.KPort != other.KPort) { return false; }
            return true;
        }

        /// <summary>
        /// The as cast turns a null or non-EdgeIn argument into null, which the typed Equals
        /// answers with false.
        /// </summary>
        public override bool Equals(object obj) => this.Equals(obj as EdgeIn);

        public override int GetHashCode()
        {
            var hash = new System.HashCode();
            hash.Add(this.Flags);
            // HashCode.Add uses the nested object's own hash and accepts null. Uuid and
            // StringFixed32 must therefore hash consistently with their Equals for equal edges to
            // hash alike.
            hash.Add(this.Id);
            hash.Add(this.ChId);
            hash.Add(this.Name);
            hash.Add(this.VChId);
            hash.Add(this.VMulticastIp);
            hash.Add(this.VVideoMode);
            hash.Add(this.VDepth);
            hash.Add(this.VColorspace);
            hash.Add(this.VChroma);
            hash.Add(this.AChId);
            hash.Add(this.AMulticastIp);
            hash.Add(this.ASampleRate);
            hash.Add(this.APacketTime);
            hash.Add(this.ASampleMode);
            hash.Add(this.ANumChannels);
            hash.Add(this.DChId);
            hash.Add(this.DMulticastIp);
            hash.Add(this.TChId);
            hash.Add(this.TMulticastIp);
            hash.Add(this.TWidth);
            hash.Add(this.THeight);
            hash.Add(this.KChId);
            // The hash mixes fields in order, so the same values placed in different fields give
            // different hashes.
            hash.Add(this.KPort);
            return hash.ToHashCode();
        }

        public EdgeIn()
        {
        }

        /// <summary>
        /// Used when reading a buffer; it sets nothing, so properties begin at their defaults.
        /// </summary>
        protected EdgeIn(FlatBufferDeserializationContext context)
        {
        }

        [SetsRequiredMembers]
        public EdgeIn(EdgeIn source)
        {
            this.Flags = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Flags);
            this.Id = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Id);
            this.ChId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ChId);
            this.Name = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Name);
            this.VChId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VChId);
            this.VMulticastIp = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VMulticastIp);
            this.VVideoMode = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VVideoMode);
            this.VDepth = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VDepth);
            this.VColorspace = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VColorspace);
            this.VChroma = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VChroma);
            this.AChId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.AChId);
            this.AMulticastIp = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.AMulticastIp);
            this.ASampleRate = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ASampleRate);
            this.APacketTime = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.APacketTime);
            this.ASampleMode = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ASampleMode);
            this.ANumChannels = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ANumChannels);
            this.DChId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.DChId);
            this.DMulticastIp = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.DMulticastIp);
            this.TChId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.TChId);
            this.TMulticastIp = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.TMulticastIp);
            this.TWidth = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.TWidth);
            this.THeight = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.THeight);
            this.KChId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.KChId);
            this.KPort = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.KPort);
        }

        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// Ids 0 to 23 fix each field's slot in the buffer; changing or reusing one misreads
        /// buffers written earlier.
        /// </summary>
        [FlatBufferItem(0)]
        public virtual EdgeInFlags Flags { get; set; }

        /// <summary>
        /// Id and Name may be null, and CopyFrom, Equals and GetHashCode all accept that.
        /// </summary>
        [FlatBufferItem(1)]
        public virtual Uuid Id { get; set; }

        [FlatBufferItem(2)]
        public virtual byte ChId { get; set; }

        /// <summary>
        /// Name is a StringFixed32 object, not a string, so it is copied with CopyFrom or Clone
        /// rather than shared by assignment.
        /// </summary>
        [FlatBufferItem(3)]
        public virtual StringFixed32 Name { get; set; }

        [FlatBufferItem(4)]
        public virtual byte VChId { get; set; }

        /// <summary>
        /// The multicast addresses are plain uint values; this class copies and compares them with
        /// no conversion.
        /// </summary>
        [FlatBufferItem(5)]
        public virtual uint VMulticastIp { get; set; }

        [FlatBufferItem(6)]
        public virtual VideoMode VVideoMode { get; set; }

        [FlatBufferItem(7)]
        public virtual BitDepth VDepth { get; set; }

        [FlatBufferItem(8)]
        public virtual Colorspace VColorspace { get; set; }

        [FlatBufferItem(9)]
        public virtual Chroma VChroma { get; set; }

        [FlatBufferItem(10)]
        public virtual byte AChId { get; set; }

        [FlatBufferItem(11)]
        public virtual uint AMulticastIp { get; set; }

        [FlatBufferItem(12)]
        public virtual SampleRate ASampleRate { get; set; }

        [FlatBufferItem(13)]
        public virtual PacketTime APacketTime { get; set; }

        [FlatBufferItem(14)]
        public virtual SampleMode ASampleMode { get; set; }

        /// <summary>
        /// ANumChannels is a byte, so it holds at most 255; CopyTo passes it on unchanged.
        /// </summary>
        [FlatBufferItem(15)]
        public virtual byte ANumChannels { get; set; }

        [FlatBufferItem(16)]
        public virtual byte DChId { get; set; }

        [FlatBufferItem(17)]
        public virtual uint DMulticastIp { get; set; }

        [FlatBufferItem(18)]
        public virtual byte TChId { get; set; }

        [FlatBufferItem(19)]
        public virtual uint TMulticastIp { get; set; }

        /// <summary>
        /// TWidth and THeight are ushort, so each ranges from 0 to 65535, and CopyTo passes both to
        /// the status.
        /// </summary>
        [FlatBufferItem(20)]
        public virtual ushort TWidth { get; set; }

        [FlatBufferItem(21)]
        public virtual ushort THeight { get; set; }

        [FlatBufferItem(22)]
        public virtual byte KChId { get; set; }

        /// <summary>
        /// KPort is a ushort, so it ranges from 0 to 65535.
        /// </summary>
        [FlatBufferItem(23)]
        public virtual ushort KPort { get; set; }

        /// <summary>
        /// This is the default serializer. It reads buffers greedily into mutable objects, is built
        /// once when the class's statics initialize, and is shared by all callers.
        /// </summary>
        public static ISerializer<EdgeIn> Serializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<EdgeIn>(new FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Serializer(), FlatBufferDeserializationOption.GreedyMutable);

        /// <summary>
        /// Both interface views return the same static instance, so code holding an EdgeIn as
        /// IFlatBufferSerializable gets the GreedyMutable serializer.
        /// </summary>
        ISerializer IFlatBufferSerializable.Serializer => Serializer;

        ISerializer<EdgeIn> IFlatBufferSerializable<EdgeIn>.Serializer => Serializer;

        /// <summary>
        /// Lazy, Progressive and Greedy each wrap their own serializer instance with a different
        /// deserialization option. Because they are explicit static interface members, they are
        /// reached only through the generic interface.
        /// </summary>
        static ISerializer<EdgeIn> IFlatBufferSerializable<EdgeIn>.LazySerializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<EdgeIn>(new FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Serializer(), FlatBufferDeserializationOption.Lazy);

        static ISerializer<EdgeIn> IFlatBufferSerializable<EdgeIn>.ProgressiveSerializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<EdgeIn>(new FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Serializer(), FlatBufferDeserializationOption.Progressive);

        static ISerializer<EdgeIn> IFlatBufferSerializable<EdgeIn>.GreedySerializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<EdgeIn>(new FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D.Serializer(), FlatBufferDeserializationOption.Greedy);

        /// <summary>
        /// Expression-bodied, so it returns the existing Serializer instance on each call instead
        /// of creating a fifth wrapper.
        /// </summary>
        static ISerializer<EdgeIn> IFlatBufferSerializable<EdgeIn>.GreedyMutableSerializer => Serializer;

        /// <summary>
        /// Mirrors the configured stream formats into the matching status entry (the desktop path
        /// has no hardware to report them). A null status is ignored.
        /// </summary>
        public void CopyTo(EdgeInStatus status)
        {
            if (status == null) { return; }

            // Only format fields move across; Flags, Id, Name, the channel ids, the multicast
            // addresses and KPort are not copied. Example: an edge with ANumChannels 2 leaves
            // status.ANumChannels at 2, whatever it held before.
            status.VVideoMode = this.VVideoMode;
            status.VDepth = this.VDepth;
            status.VColorspace = this.VColorspace;
            status.VChroma = this.VChroma;
            status.ASampleRate = this.ASampleRate;
            status.APacketTime = this.APacketTime;
            status.ASampleMode = this.ASampleMode;
            status.ANumChannels = this.ANumChannels;
            status.TWidth = this.TWidth;
            status.THeight = this.THeight;
        }
    }
}
