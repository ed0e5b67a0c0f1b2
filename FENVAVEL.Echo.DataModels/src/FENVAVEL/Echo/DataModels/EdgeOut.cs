/*
 * EdgeOut holds the settings of one output edge as a FlatSharp table, and gives them value
 * semantics. The copy constructor, which Clone uses, builds a fresh instance field by field.
 * CopyFrom(EdgeOut) overwrites an existing instance and reuses the nested objects it already has.
 * Equals and GetHashCode compare the same fields in the same order. The static serializers expose
 * the same table under four FlatSharp deserialization modes. CopyTo pushes stream formats into an
 * EdgeOutStatus, and CopyFrom(EdgeIn) pulls formats from an input whose multicast addresses match
 * this edge's, reporting whether the received video mode or thumbnail size changed.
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
    /// Configuration of one output edge: what it shows (E*), how it mixes (M*) and which streams it receives (V, A, D, T, K, O channels).
    /// </summary>
    [FlatBufferTable(BuildSerializer = true)]
    public partial class EdgeOut : FENVAVEL.ICloneable<EdgeOut>, IEquatable<EdgeOut>, IFlatBufferSerializable<EdgeOut>
    {
        /// <summary>
        /// Goes through the copy constructor, so every field is passed through the same FlatSharp
        /// clone helper rather than assigned directly.
        /// </summary>
        public EdgeOut Clone()
        {
            return new EdgeOut(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(EdgeOut other)
        {
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.Flags = other.Flags;
            // When both sides hold an Id, the existing object is overwritten in place, so any
            // other holder of this.Id sees the new value. Otherwise the field is replaced: with a
            // clone of other.Id, or with null when other.Id is null, so an old Id is not kept.
            if (this.Id != null && other.Id != null)
            {
                this.Id.CopyFrom(other.Id);
            }
            else
            {
                this.Id = other.Id?.Clone();
            }
            this.ChId = other.ChId;
            // Same pattern as Id: an existing Name is updated in place, otherwise it becomes a
            // clone of other's or null.
            if (this.Name != null && other.Name != null)
            {
                this.Name.CopyFrom(other.Name);
            }
            else
            {
                this.Name = other.Name?.Clone();
            }
            this.EConfigMode = other.EConfigMode;
            this.EVideoMode = other.EVideoMode;
            this.EDepth = other.EDepth;
            this.EColorspace = other.EColorspace;
            this.EChroma = other.EChroma;
            this.EaVolume = other.EaVolume;
            this.EaNumChannels = other.EaNumChannels;
            // The list is replaced by a clone of other's list instead of the same reference, so
            // later edits to either instance's channel list don't reach the other.
            this.EaChannels = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.EaChannels);
            this.EVideoTestPattern = other.EVideoTestPattern;
            this.EVideoTestPatternColor = other.EVideoTestPatternColor;
            this.EVideoAllowFrozenTime = other.EVideoAllowFrozenTime;
            this.MLoopInputOpacity = other.MLoopInputOpacity;
            this.MThumbnailGraphicsOpacity = other.MThumbnailGraphicsOpacity;
            this.MReceiverOutputOpacity = other.MReceiverOutputOpacity;
            this.MOsdGraphicsOpacity = other.MOsdGraphicsOpacity;
            // Thumbnail composites are handled like EaChannels: replaced through the clone helper,
            // never shared by reference.
            this.MThumbnailComposites = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.MThumbnailComposites);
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
            this.EOsdPort = other.EOsdPort;
            this.TChId = other.TChId;
            this.TMulticastIp = other.TMulticastIp;
            this.TWidth = other.TWidth;
            this.THeight = other.THeight;
            this.KChId = other.KChId;
            // KNodeId and ONodeId below follow the Id pattern: reuse the existing object when both
            // sides have one, otherwise clone or clear.
            if (this.KNodeId != null && other.KNodeId != null)
            {
                this.KNodeId.CopyFrom(other.KNodeId);
            }
            else
            {
                this.KNodeId = other.KNodeId?.Clone();
            }
            this.KPort = other.KPort;
            if (this.ONodeId != null && other.ONodeId != null)
            {
                this.ONodeId.CopyFrom(other.ONodeId);
            }
            else
            {
                this.ONodeId = other.ONodeId?.Clone();
            }
            this.OPort = other.OPort;
            // The fields are copied in FlatBufferItem order, as in Equals, GetHashCode and the
            // copy constructor; a new table field has to be added to all four, or copies and
            // comparisons will silently ignore it.
            this.ClkspilockState = other.ClkspilockState;
        }

        /// <summary>
        /// Value equality over the serialized fields; lists compare item by item.
        /// </summary>
        public bool Equals(EdgeOut other)
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            if (this.Flags != other.Flags) { return false; }
            // object.Equals treats two nulls as equal and one null as unequal; it calls Uuid's own
            // Equals only when both are set.
            if (!object.Equals(this.Id, other.Id)) { return false; }
            if (this.ChId != other.ChId) { return false; }
            if (!object.Equals(this.Name, other.Name)) { return false; }
            if (this.EConfigMode != other.EConfigMode) { return false; }
            if (this.EVideoMode != other.EVideoMode) { return false; }
            if (this.EDepth != other.EDepth) { return false; }
            if (this.EColorspace != other.EColorspace) { return false; }
            if (this.EChroma != other.EChroma) { return false; }
            if (this.EaVolume != other.EaVolume) { return false; }
            if (this.EaNumChannels != other.EaNumChannels) { return false; }
            if (!this.EaChannels.SequenceEqualOrNull(other.EaChannels)) { return false; }
            if (this.EVideoTestPattern != other.EVideoTestPattern) { return false; }
            if (this.EVideoTestPatternColor != other.EVideoTestPatternColor) { return false; }
            if (this.EVideoAllowFrozenTime != other.EVideoAllowFrozenTime) { return false; }
            if (this.MLoopInputOpacity != other.MLoopInputOpacity) { return false; }
            if (this.MThumbnailGraphicsOpacity != other.MThumbnailGraphicsOpacity) { return false; }
            if (this.MReceiverOutputOpacity != other.MReceiverOutputOpacity) { return false; }
            if (this.MOsdGraphicsOpacity != other.MOsdGraphicsOpacity) { return false; }
            if (!this.MThumbnailComposites.SequenceEqualOrNull(other.MThumbnailComposites)) { return false; }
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
            if (this.EOsdPort != other.EOsdPort) { return false; }
            if (this.TChId != other.TChId) { return false; }
            if (this.TMulticastIp != other.TMulticastIp) { return false; }
            if (this.TWidth != other.TWidth) { return false; }
            if (this.THeight != other.THeight) { return false; }
            if (this.KChId != other.KChId) { return false; }
            if (!object.Equals(this.KNodeId, other.KNodeId)) { return false; }
            if (this.KPort != other.KPort) { return false; }
            if (!object.Equals(this.ONodeId, other.ONodeId)) { return false; }
            if (this.OPort != other.OPort) { return false; }
            if (this.ClkspilockState != other.ClkspilockState) { return false; }
            return true;
        }

        /// <summary>
        /// The as cast turns any non-EdgeOut argument into null, which the typed Equals rejects, so
        /// comparing with another type gives false.
        /// </summary>
        public override bool Equals(object obj) => this.Equals(obj as EdgeOut);

        public override int GetHashCode()
        {
            // Fields go into System.HashCode in the same order Equals checks them; a null nested
            // object such as Id contributes a hash of 0.
            var hash = new System.HashCode();
            hash.Add(this.Flags);
            hash.Add(this.Id);
            hash.Add(this.ChId);
            hash.Add(this.Name);
            hash.Add(this.EConfigMode);
            hash.Add(this.EVideoMode);
            hash.Add(this.EDepth);
            hash.Add(this.EColorspace);
            hash.Add(this.EChroma);
            hash.Add(this.EaVolume);
            hash.Add(this.EaNumChannels);
            // Lists add only their Count, or -1 when null, so a null list hashes apart from an
            // empty one. Hashing the length instead of the items keeps this cheap, and stays
            // consistent with Equals as long as lists that compare equal have the same length.
            hash.Add(this.EaChannels?.Count ?? -1);
            hash.Add(this.EVideoTestPattern);
            hash.Add(this.EVideoTestPatternColor);
            hash.Add(this.EVideoAllowFrozenTime);
            hash.Add(this.MLoopInputOpacity);
            hash.Add(this.MThumbnailGraphicsOpacity);
            hash.Add(this.MReceiverOutputOpacity);
            hash.Add(this.MOsdGraphicsOpacity);
            // Same count-only rule as EaChannels: two edges whose composite lists differ only in
            // content share this part of the hash.
            hash.Add(this.MThumbnailComposites?.Count ?? -1);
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
            hash.Add(this.EOsdPort);
            hash.Add(this.TChId);
            hash.Add(this.TMulticastIp);
            hash.Add(this.TWidth);
            hash.Add(this.THeight);
            hash.Add(this.KChId);
            hash.Add(this.KNodeId);
            hash.Add(this.KPort);
            hash.Add(this.ONodeId);
            hash.Add(this.OPort);
            hash.Add(this.ClkspilockState);
            return hash.ToHashCode();
        }

        /// <summary>
        /// Leaves every property at its default: reference fields such as Id, Name and the two
        /// lists are null, numeric fields are zero.
        /// </summary>
        public EdgeOut()
        {
        }

        /// <summary>
        /// Takes the FlatSharp deserialization context and sets nothing itself; the field values
        /// come from the buffer being read.
        /// </summary>
        protected EdgeOut(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// SetsRequiredMembers lets callers use this constructor without an object initializer.
        /// source must not be null, since its first property is read without a check.
        /// </summary>
        [SetsRequiredMembers]
        public EdgeOut(EdgeOut source)
        {
            this.Flags = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Flags);
            this.Id = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Id);
            this.ChId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ChId);
            this.Name = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Name);
            this.EConfigMode = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EConfigMode);
            this.EVideoMode = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EVideoMode);
            this.EDepth = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EDepth);
            this.EColorspace = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EColorspace);
            this.EChroma = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EChroma);
            this.EaVolume = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EaVolume);
            this.EaNumChannels = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EaNumChannels);
            this.EaChannels = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EaChannels);
            this.EVideoTestPattern = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EVideoTestPattern);
            this.EVideoTestPatternColor = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EVideoTestPatternColor);
            this.EVideoAllowFrozenTime = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EVideoAllowFrozenTime);
            this.MLoopInputOpacity = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MLoopInputOpacity);
            this.MThumbnailGraphicsOpacity = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MThumbnailGraphicsOpacity);
            this.MReceiverOutputOpacity = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MReceiverOutputOpacity);
            this.MOsdGraphicsOpacity = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MOsdGraphicsOpacity);
            this.MThumbnailComposites = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MThumbnailComposites);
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
            this.EOsdPort = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EOsdPort);
            this.TChId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.TChId);
            this.TMulticastIp = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.TMulticastIp);
            this.TWidth = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.TWidth);
            this.THeight = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.THeight);
            this.KChId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.KChId);
            this.KNodeId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.KNodeId);
            this.KPort = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.KPort);
            this.ONodeId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ONodeId);
            this.OPort = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.OPort);
            this.ClkspilockState = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ClkspilockState);
        }

        /// <summary>
        /// Empty, so no post-processing runs after a buffer is deserialized.
        /// </summary>
        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// Each FlatBufferItem index fixes a field's slot in the table layout; buffers already
        /// written are read by these indices, so existing ones must not be renumbered or reused.
        /// </summary>
        [FlatBufferItem(0)]
        public virtual EdgeOutFlags Flags { get; set; }

        [FlatBufferItem(1)]
        public virtual Uuid Id { get; set; }

        [FlatBufferItem(2)]
        public virtual byte ChId { get; set; }

        [FlatBufferItem(3)]
        public virtual StringFixed32 Name { get; set; }

        [FlatBufferItem(4)]
        public virtual ConfigMode EConfigMode { get; set; }

        [FlatBufferItem(5)]
        public virtual VideoMode EVideoMode { get; set; }

        [FlatBufferItem(6)]
        public virtual BitDepth EDepth { get; set; }

        [FlatBufferItem(7)]
        public virtual Colorspace EColorspace { get; set; }

        [FlatBufferItem(8)]
        public virtual Chroma EChroma { get; set; }

        [FlatBufferItem(9)]
        public virtual sbyte EaVolume { get; set; }

        [FlatBufferItem(10)]
        public virtual byte EaNumChannels { get; set; }

        /// <summary>
        /// A list field; CopyFrom, the copy constructor and GetHashCode treat it differently from
        /// the scalar fields around it.
        /// </summary>
        [FlatBufferItem(11)]
        public virtual IList<AudioChannel> EaChannels { get; set; }

        [FlatBufferItem(12)]
        public virtual VideoTestPattern EVideoTestPattern { get; set; }

        [FlatBufferItem(13)]
        public virtual uint EVideoTestPatternColor { get; set; }

        [FlatBufferItem(14)]
        public virtual byte EVideoAllowFrozenTime { get; set; }

        [FlatBufferItem(15)]
        public virtual byte MLoopInputOpacity { get; set; }

        [FlatBufferItem(16)]
        public virtual byte MThumbnailGraphicsOpacity { get; set; }

        [FlatBufferItem(17)]
        public virtual byte MReceiverOutputOpacity { get; set; }

        [FlatBufferItem(18)]
        public virtual byte MOsdGraphicsOpacity { get; set; }

        [FlatBufferItem(19)]
        public virtual IList<ThumbnailComposite> MThumbnailComposites { get; set; }

        [FlatBufferItem(20)]
        public virtual byte VChId { get; set; }

        /// <summary>
        /// Compared by value with EdgeIn.VMulticastIp in CopyFrom(EdgeIn) to decide whether this
        /// edge takes the input's video formats; AMulticastIp and TMulticastIp play the same role
        /// for audio and thumbnails.
        /// </summary>
        [FlatBufferItem(21)]
        public virtual uint VMulticastIp { get; set; }

        [FlatBufferItem(22)]
        public virtual VideoMode VVideoMode { get; set; }

        [FlatBufferItem(23)]
        public virtual BitDepth VDepth { get; set; }

        [FlatBufferItem(24)]
        public virtual Colorspace VColorspace { get; set; }

        [FlatBufferItem(25)]
        public virtual Chroma VChroma { get; set; }

        [FlatBufferItem(26)]
        public virtual byte AChId { get; set; }

        [FlatBufferItem(27)]
        public virtual uint AMulticastIp { get; set; }

        [FlatBufferItem(28)]
        public virtual SampleRate ASampleRate { get; set; }

        [FlatBufferItem(29)]
        public virtual PacketTime APacketTime { get; set; }

        [FlatBufferItem(30)]
        public virtual SampleMode ASampleMode { get; set; }

        [FlatBufferItem(31)]
        public virtual byte ANumChannels { get; set; }

        [FlatBufferItem(32)]
        public virtual byte DChId { get; set; }

        [FlatBufferItem(33)]
        public virtual uint DMulticastIp { get; set; }

        [FlatBufferItem(34)]
        public virtual ushort EOsdPort { get; set; }

        [FlatBufferItem(35)]
        public virtual byte TChId { get; set; }

        [FlatBufferItem(36)]
        public virtual uint TMulticastIp { get; set; }

        [FlatBufferItem(37)]
        public virtual ushort TWidth { get; set; }

        [FlatBufferItem(38)]
        public virtual ushort THeight { get; set; }

        [FlatBufferItem(39)]
        public virtual byte KChId { get; set; }

        [FlatBufferItem(40)]
        public virtual Uuid KNodeId { get; set; }

        [FlatBufferItem(41)]
        public virtual ushort KPort { get; set; }

        [FlatBufferItem(42)]
        public virtual Uuid ONodeId { get; set; }

        [FlatBufferItem(43)]
        public virtual ushort OPort { get; set; }

        [FlatBufferItem(44)]
        public virtual byte ClkspilockState { get; set; }

        /// <summary>
        /// The default serializer uses the GreedyMutable mode, and the GreedyMutableSerializer
        /// member below returns this same instance. The Lazy, Progressive and Greedy serializers
        /// each get their own wrapper around a new serializer object.
        /// </summary>
        public static ISerializer<EdgeOut> Serializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<EdgeOut>(new FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Serializer(), FlatBufferDeserializationOption.GreedyMutable);

        ISerializer IFlatBufferSerializable.Serializer => Serializer;

        ISerializer<EdgeOut> IFlatBufferSerializable<EdgeOut>.Serializer => Serializer;

        /// <summary>
        /// Lazy mode reads fields from the buffer when they are accessed, rather than all at once
        /// during deserialization.
        /// </summary>
        static ISerializer<EdgeOut> IFlatBufferSerializable<EdgeOut>.LazySerializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<EdgeOut>(new FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Serializer(), FlatBufferDeserializationOption.Lazy);

        static ISerializer<EdgeOut> IFlatBufferSerializable<EdgeOut>.ProgressiveSerializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<EdgeOut>(new FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Serializer(), FlatBufferDeserializationOption.Progressive);

        static ISerializer<EdgeOut> IFlatBufferSerializable<EdgeOut>.GreedySerializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<EdgeOut>(new FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433.Serializer(), FlatBufferDeserializationOption.Greedy);

        static ISerializer<EdgeOut> IFlatBufferSerializable<EdgeOut>.GreedyMutableSerializer => Serializer;

        /// <summary>
        /// Mirrors the configured stream formats into the matching status entry (the desktop path
        /// has no hardware to report them). A null status is ignored.
        /// </summary>
        public void CopyTo(EdgeOutStatus status)
        {
            // Only format fields go across: ids, names, multicast addresses, opacities and
            // test-pattern settings on status stay as they were. VVideoMode is not among the
            // copied fields, while EVideoMode is.
            if (status == null) { return; }

            status.EVideoMode = this.EVideoMode;
            status.EDepth = this.EDepth;
            status.EColorspace = this.EColorspace;
            status.EChroma = this.EChroma;
            status.EaNumChannels = this.EaNumChannels;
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

        /// <summary>
        /// Takes the stream formats of an input whose streams this output receives: video formats
        /// when the video multicast addresses match, audio formats when the audio ones match,
        /// thumbnail size when the thumbnail ones match. Returns true when the received video
        /// mode or thumbnail size changed.
        /// </summary>
        public bool CopyFrom(EdgeIn edgeIn)
        {
            // A null input leaves this instance unchanged and reports no resize.
            if (edgeIn == null) { return false; }

            bool resized = false;
            // Addresses are compared by value only, so two unset (zero) addresses also count as a
            // match and the input's video formats are taken.
            if (this.VMulticastIp == edgeIn.VMulticastIp)
            {
                // The comparison has to come before the assignment; once VVideoMode is overwritten
                // it would always equal the input's. Example: a mode changing from one value to
                // another sets resized, an unchanged mode leaves it as it was. Depth, colorspace
                // and chroma changes never set it.
                resized |= this.VVideoMode != edgeIn.VVideoMode;
                this.VVideoMode = edgeIn.VVideoMode;
                this.VDepth = edgeIn.VDepth;
                this.VColorspace = edgeIn.VColorspace;
                this.VChroma = edgeIn.VChroma;
            }

            // Audio formats are taken on a matching address but never affect the return value.
            if (this.AMulticastIp == edgeIn.AMulticastIp)
            {
                this.ASampleRate = edgeIn.ASampleRate;
                this.APacketTime = edgeIn.APacketTime;
                this.ASampleMode = edgeIn.ASampleMode;
                this.ANumChannels = edgeIn.ANumChannels;
            }

            if (this.TMulticastIp == edgeIn.TMulticastIp)
            {
                // Either dimension changing counts. Example: 320 by 180 becoming 320 by 240 sets
                // resized, while an identical size leaves it untouched.
                resized |= this.TWidth != edgeIn.TWidth || this.THeight != edgeIn.THeight;
                this.TWidth = edgeIn.TWidth;
                this.THeight = edgeIn.THeight;
            }

            // resized is only ever or-ed, so a video mode change found earlier is not cleared by
            // an unchanged thumbnail size.
            return resized;
        }
    }
}
