/*
 * Holds one snapshot of network multicast counters as a flat FlatBuffers table of fourteen uint
 * fields, each in a fixed table slot. Clone goes through the copy constructor, and CopyFrom
 * overwrites an existing instance field by field. Equals and GetHashCode use the same fourteen
 * fields in the same order, so equal snapshots hash alike. The two Fs0 and Fs1 groups are kept as
 * parallel sets of four fields each, so any new field has to be added to every constructor,
 * CopyFrom, Equals and GetHashCode together.
 */
using System;
using FlatSharp;
using FlatSharp.Attributes;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using FENVAVEL;

namespace FENVAVEL.Echo.DataModels
{
    /// <summary>
    /// The table is not given its own serializer and is read and written through a containing type,
    /// like DeviceStatus.
    /// </summary>
    [FlatBufferTable(BuildSerializer=false)]
    [FlatBufferMetadata(FlatBufferMetadataKind.FbsAttribute, "fs_forceWrite", "0")]
    [DebuggerTypeProxy("FENVAVEL.Echo.DataModels.NetworkMultiCastStatus")]
    public class NetworkMultiCastStatus : FENVAVEL.ICloneable<NetworkMultiCastStatus>, System.IEquatable<NetworkMultiCastStatus> 
    {
        #region ICloneable<NetworkMultiCastStatus> impl
        /// <summary>
        /// All fields are uint value types, so the clone shares no state with this instance.
        /// </summary>
        public NetworkMultiCastStatus Clone()
        {
            return new NetworkMultiCastStatus(this);
        }
        
        public void CopyFrom(NetworkMultiCastStatus other)
        {
            // A null source or a copy onto itself leaves every field as it was.
            if (other == null || object.ReferenceEquals(this, other)) { return; }
            // The fields are copied by plain assignment in declaration order; none is checked or
            // transformed.
            this.MultiCasterBitRateMbps = other.MultiCasterBitRateMbps;
            this.EdgeInPacketCountTotal = other.EdgeInPacketCountTotal;
            this.EdgeOutPacketCountTotal = other.EdgeOutPacketCountTotal;
            this.PsAuxInPacketCountTotal = other.PsAuxInPacketCountTotal;
            this.PsAuxOutPacketCountTotal = other.PsAuxOutPacketCountTotal;
            this.Fs0InLink0PacketCount = other.Fs0InLink0PacketCount;
            this.Fs0InLink1PacketCount = other.Fs0InLink1PacketCount;
            this.Fs0InDemuxMaxBuffersUsed = other.Fs0InDemuxMaxBuffersUsed;
            this.Fs0InDemuxNumBufferOverruns = other.Fs0InDemuxNumBufferOverruns;
            this.Fs1InLink0PacketCount = other.Fs1InLink0PacketCount;
            this.Fs1InLink1PacketCount = other.Fs1InLink1PacketCount;
            this.Fs1InDemuxMaxBuffersUsed = other.Fs1InDemuxMaxBuffersUsed;
            this.Fs1InDemuxNumBufferOverruns = other.Fs1InDemuxNumBufferOverruns;
            this.EdgeOutTNDecoderPacketCountTotal = other.EdgeOutTNDecoderPacketCountTotal;
        
        }
        #endregion // ICloneable impl fulfillment.
        
        /// <summary>
        /// Returns false at the first differing counter, so the cost depends on how early the two
        /// snapshots diverge.
        /// </summary>
        public  bool Equals(NetworkMultiCastStatus other) 
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            if (MultiCasterBitRateMbps != other.MultiCasterBitRateMbps) { return false; }
            if (EdgeInPacketCountTotal != other.EdgeInPacketCountTotal) { return false; }
            if (EdgeOutPacketCountTotal != other.EdgeOutPacketCountTotal) { return false; }
            if (PsAuxInPacketCountTotal != other.PsAuxInPacketCountTotal) { return false; }
            if (PsAuxOutPacketCountTotal != other.PsAuxOutPacketCountTotal) { return false; }
            if (Fs0InLink0PacketCount != other.Fs0InLink0PacketCount) { return false; }
            if (Fs0InLink1PacketCount != other.Fs0InLink1PacketCount) { return false; }
            if (Fs0InDemuxMaxBuffersUsed != other.Fs0InDemuxMaxBuffersUsed) { return false; }
            if (Fs0InDemuxNumBufferOverruns != other.Fs0InDemuxNumBufferOverruns) { return false; }
            if (Fs1InLink0PacketCount != other.Fs1InLink0PacketCount) { return false; }
            if (Fs1InLink1PacketCount != other.Fs1InLink1PacketCount) { return false; }
            if (Fs1InDemuxMaxBuffersUsed != other.Fs1InDemuxMaxBuffersUsed) { return false; }
            if (Fs1InDemuxNumBufferOverruns != other.Fs1InDemuxNumBufferOverruns) { return false; }
            if (EdgeOutTNDecoderPacketCountTotal != other.EdgeOutTNDecoderPacketCountTotal) { return false; }
            return true;
        }
        
        /// <summary>
        /// The as cast yields null for a non-matching type, which the typed overload turns into
        /// false. A FlatSharp subclass instance still casts and compares by value.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as NetworkMultiCastStatus);
        
        /// <summary>
        /// Hashes exactly the fields Equals compares. Because the counters are settable, changing
        /// one on an object stored in a hash set or used as a dictionary key changes its hash and
        /// can make it unfindable.
        /// </summary>
        public override int GetHashCode() 
        {
            var hash = new System.HashCode();
            hash.Add(MultiCasterBitRateMbps);
            hash.Add(EdgeInPacketCountTotal);
            hash.Add(EdgeOutPacketCountTotal);
            hash.Add(PsAuxInPacketCountTotal);
            hash.Add(PsAuxOutPacketCountTotal);
            hash.Add(Fs0InLink0PacketCount);
            hash.Add(Fs0InLink1PacketCount);
            hash.Add(Fs0InDemuxMaxBuffersUsed);
            hash.Add(Fs0InDemuxNumBufferOverruns);
            hash.Add(Fs1InLink0PacketCount);
            hash.Add(Fs1InLink1PacketCount);
            hash.Add(Fs1InDemuxMaxBuffersUsed);
            hash.Add(Fs1InDemuxNumBufferOverruns);
            hash.Add(EdgeOutTNDecoderPacketCountTotal);
            return hash.ToHashCode();
        }
        #region Constructors
        
        static NetworkMultiCastStatus()
        {
        }
        
        /// <summary>
        /// Every counter starts at zero. Because all fields are ForceWrite, a fresh instance still
        /// writes all fourteen zeros when serialized.
        /// </summary>
        public NetworkMultiCastStatus()
        {
            this.MultiCasterBitRateMbps = 0;
            this.EdgeInPacketCountTotal = 0;
            this.EdgeOutPacketCountTotal = 0;
            this.PsAuxInPacketCountTotal = 0;
            this.PsAuxOutPacketCountTotal = 0;
            this.Fs0InLink0PacketCount = 0;
            this.Fs0InLink1PacketCount = 0;
            this.Fs0InDemuxMaxBuffersUsed = 0;
            this.Fs0InDemuxNumBufferOverruns = 0;
            this.Fs1InLink0PacketCount = 0;
            this.Fs1InLink1PacketCount = 0;
            this.Fs1InDemuxMaxBuffersUsed = 0;
            this.Fs1InDemuxNumBufferOverruns = 0;
            this.EdgeOutTNDecoderPacketCountTotal = 0;
        }
        /// <summary>
        /// FlatSharp's deserializing subclasses call this constructor. It assigns nothing, so
        /// values come from the buffer instead of the zeroed defaults.
        /// </summary>
        protected NetworkMultiCastStatus(FlatBufferDeserializationContext context)
        {
        
        }
        
        /// <summary>
        /// Passing null throws NullReferenceException when the first field is read.
        /// </summary>
        [SetsRequiredMembers]
        public NetworkMultiCastStatus(NetworkMultiCastStatus source)
        {
            this.MultiCasterBitRateMbps = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MultiCasterBitRateMbps);
            this.EdgeInPacketCountTotal = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EdgeInPacketCountTotal);
            this.EdgeOutPacketCountTotal = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EdgeOutPacketCountTotal);
            this.PsAuxInPacketCountTotal = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.PsAuxInPacketCountTotal);
            this.PsAuxOutPacketCountTotal = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.PsAuxOutPacketCountTotal);
            this.Fs0InLink0PacketCount = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Fs0InLink0PacketCount);
            this.Fs0InLink1PacketCount = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Fs0InLink1PacketCount);
            this.Fs0InDemuxMaxBuffersUsed = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Fs0InDemuxMaxBuffersUsed);
            this.Fs0InDemuxNumBufferOverruns = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Fs0InDemuxNumBufferOverruns);
            this.Fs1InLink0PacketCount = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Fs1InLink0PacketCount);
            this.Fs1InLink1PacketCount = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Fs1InLink1PacketCount);
            this.Fs1InDemuxMaxBuffersUsed = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Fs1InDemuxMaxBuffersUsed);
            this.Fs1InDemuxNumBufferOverruns = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Fs1InDemuxNumBufferOverruns);
            this.EdgeOutTNDecoderPacketCountTotal = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EdgeOutTNDecoderPacketCountTotal);
        }
        #endregion
        /// <summary>
        /// FlatSharp calls this hook after deserialization; it performs no extra work.
        /// </summary>
        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// Slot indices 0 to 13 identify the fields in the buffer, so reordering or renumbering
        /// them breaks reading data written earlier. ForceWrite keeps a zero counter present in the
        /// buffer instead of omitting it.
        /// </summary>
        [FlatBufferItem(0, ForceWrite = true)]
        public virtual uint MultiCasterBitRateMbps { get; set; }

        [FlatBufferItem(1, ForceWrite = true)]
        public virtual uint EdgeInPacketCountTotal { get; set; }

        [FlatBufferItem(2, ForceWrite = true)]
        public virtual uint EdgeOutPacketCountTotal { get; set; }

        [FlatBufferItem(3, ForceWrite = true)]
        public virtual uint PsAuxInPacketCountTotal { get; set; }

        [FlatBufferItem(4, ForceWrite = true)]
        public virtual uint PsAuxOutPacketCountTotal { get; set; }

        /// <summary>
        /// The Fs0 fields in slots 5 to 8 have Fs1 counterparts in slots 9 to 12, in the same
        /// order.
        /// </summary>
        [FlatBufferItem(5, ForceWrite = true)]
        public virtual uint Fs0InLink0PacketCount { get; set; }

        [FlatBufferItem(6, ForceWrite = true)]
        public virtual uint Fs0InLink1PacketCount { get; set; }

        [FlatBufferItem(7, ForceWrite = true)]
        public virtual uint Fs0InDemuxMaxBuffersUsed { get; set; }

        [FlatBufferItem(8, ForceWrite = true)]
        public virtual uint Fs0InDemuxNumBufferOverruns { get; set; }

        [FlatBufferItem(9, ForceWrite = true)]
        public virtual uint Fs1InLink0PacketCount { get; set; }

        [FlatBufferItem(10, ForceWrite = true)]
        public virtual uint Fs1InLink1PacketCount { get; set; }

        [FlatBufferItem(11, ForceWrite = true)]
        public virtual uint Fs1InDemuxMaxBuffersUsed { get; set; }

        [FlatBufferItem(12, ForceWrite = true)]
        public virtual uint Fs1InDemuxNumBufferOverruns { get; set; }

        /// <summary>
        /// This field takes the last slot, 13; a new field would take index 14 so that existing
        /// slots keep their meaning.
        /// </summary>
        [FlatBufferItem(13, ForceWrite = true)]
        public virtual uint EdgeOutTNDecoderPacketCountTotal { get; set; }
    }
}
