/*
 * Holds one node's configuration as a FlatBuffers table that FlatSharp serializes through the
 * static serializers declared near the end of the class. Whole-object copies go through the copy
 * constructor: Clone calls it, and it clones every field with the shared clone helper. CopyFrom
 * overwrites an existing instance, while CopyWritableDataFrom copies only the user-settable fields
 * and keeps identity and edge counts. CopyFrom(SystemStatus) works the other way and pulls
 * device-reported stream formats into the edges, matching them by ChId. Equals, GetHashCode and
 * IsValid read all of this mutable state, so their results change whenever a property is set.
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
    /// The whole configuration of one node, as the server broadcasts it and clients send it back.
    /// </summary>
    [FlatBufferTable(BuildSerializer = true)]
    public partial class SystemData : FENVAVEL.ICloneable<SystemData>, IEquatable<SystemData>, IFlatBufferSerializable<SystemData>
    {
        /// <summary>
        /// Delegates to the copy constructor, so the result shares no nested object or list with
        /// this instance.
        /// </summary>
        public SystemData Clone()
        {
            return new SystemData(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(SystemData other)
        {
            // The other instance is only read, never changed, so a caller may keep using it after
            // the copy.
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.Timestamp = other.Timestamp;
            // When both sides already hold an object, its values are copied into this instance's
            // existing object, so code holding that reference sees the new values. Otherwise a
            // clone or null is assigned. For example, if other has no firmware version, this one
            // becomes null even if it had one.
            if (this.FirmwareVersion != null && other.FirmwareVersion != null)
            {
                this.FirmwareVersion.CopyFrom(other.FirmwareVersion);
            }
            else
            {
                this.FirmwareVersion = other.FirmwareVersion?.Clone();
            }
            if (this.NodeId != null && other.NodeId != null)
            {
                this.NodeId.CopyFrom(other.NodeId);
            }
            else
            {
                this.NodeId = other.NodeId?.Clone();
            }
            if (this.NodeName != null && other.NodeName != null)
            {
                this.NodeName.CopyFrom(other.NodeName);
            }
            else
            {
                this.NodeName = other.NodeName?.Clone();
            }
            this.Flags = other.Flags;
            if (this.DiagnosticsOutput != null && other.DiagnosticsOutput != null)
            {
                this.DiagnosticsOutput.CopyFrom(other.DiagnosticsOutput);
            }
            else
            {
                this.DiagnosticsOutput = other.DiagnosticsOutput?.Clone();
            }
            // Each list property gets a new list object, so anyone holding the old list keeps its
            // old contents and no longer tracks this instance.
            this.EdgeInputs = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.EdgeInputs);
            this.EdgeOutputs = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.EdgeOutputs);
            this.Interfaces100G = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.Interfaces100G);
            this.Interfaces1G = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.Interfaces1G);
            this.ThumbnailSubscriptions = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.ThumbnailSubscriptions);
            // Scalars and enums are plain value assignments.
            this.ThumbnailsBaseAddress = other.ThumbnailsBaseAddress;
            this.VideoHoldLastFrameCount = other.VideoHoldLastFrameCount;
            this.VideoTestPattern = other.VideoTestPattern;
            this.VideoTestPatternColor = other.VideoTestPatternColor;
            this.StatisticsRefreshIntervalSeconds = other.StatisticsRefreshIntervalSeconds;
            this.OsdDim = other.OsdDim;
            this.OsdOpacity = other.OsdOpacity;
        }

        /// <summary>
        /// Value equality over the serialized fields; lists compare item by item.
        /// </summary>
        public bool Equals(SystemData other)
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            // object.Equals is true when both are null and false when only one is null; otherwise
            // it defers to the nested type's own Equals.
            if (this.Timestamp != other.Timestamp) { return false; }
            if (!object.Equals(this.FirmwareVersion, other.FirmwareVersion)) { return false; }
            if (!object.Equals(this.NodeId, other.NodeId)) { return false; }
            if (!object.Equals(this.NodeName, other.NodeName)) { return false; }
            if (this.Flags != other.Flags) { return false; }
            if (!object.Equals(this.DiagnosticsOutput, other.DiagnosticsOutput)) { return false; }
            // Called in extension form, so a null list on this side does not throw at the call
            // site. The extension decides how null lists compare.
            if (!this.EdgeInputs.SequenceEqualOrNull(other.EdgeInputs)) { return false; }
            if (!this.EdgeOutputs.SequenceEqualOrNull(other.EdgeOutputs)) { return false; }
            if (!this.Interfaces100G.SequenceEqualOrNull(other.Interfaces100G)) { return false; }
            if (!this.Interfaces1G.SequenceEqualOrNull(other.Interfaces1G)) { return false; }
            // ThumbnailSubscription has no value equality of its own, so its three fields are compared here.
            if (!FENVAVEL.Extensions.CollectionExtensions.SequenceEqualOrNull(this.ThumbnailSubscriptions?.Select(t => (t?.MulticastIp, t?.Width, t?.Height)), other.ThumbnailSubscriptions?.Select(t => (t?.MulticastIp, t?.Width, t?.Height)))) { return false; }
            // The scalar comparisons follow the same field order as CopyFrom and the constructors,
            // which makes a missed field easy to spot when adding one.
            if (this.ThumbnailsBaseAddress != other.ThumbnailsBaseAddress) { return false; }
            if (this.VideoHoldLastFrameCount != other.VideoHoldLastFrameCount) { return false; }
            if (this.VideoTestPattern != other.VideoTestPattern) { return false; }
            if (this.VideoTestPatternColor != other.VideoTestPatternColor) { return false; }
            if (this.StatisticsRefreshIntervalSeconds != other.StatisticsRefreshIntervalSeconds) { return false; }
            if (this.OsdDim != other.OsdDim) { return false; }
            if (this.OsdOpacity != other.OsdOpacity) { return false; }
            return true;
        }

        /// <summary>
        /// A null or non-SystemData argument becomes null through "as", so the typed Equals returns
        /// false for it.
        /// </summary>
        public override bool Equals(object obj) => this.Equals(obj as SystemData);

        /// <summary>
        /// Lists add only their Count, or -1 when null, not their items. Two instances that differ
        /// only in list contents therefore hash alike, and Equals tells them apart. For example,
        /// four inputs add 4 and a null list adds -1. The hash follows the current values and
        /// changes when any property is set.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new System.HashCode();
            hash.Add(this.Timestamp);
            hash.Add(this.FirmwareVersion);
            hash.Add(this.NodeId);
            hash.Add(this.NodeName);
            hash.Add(this.Flags);
            hash.Add(this.DiagnosticsOutput);
            hash.Add(this.EdgeInputs?.Count ?? -1);
            hash.Add(this.EdgeOutputs?.Count ?? -1);
            hash.Add(this.Interfaces100G?.Count ?? -1);
            hash.Add(this.Interfaces1G?.Count ?? -1);
            hash.Add(this.ThumbnailSubscriptions?.Count ?? -1);
            hash.Add(this.ThumbnailsBaseAddress);
            hash.Add(this.VideoHoldLastFrameCount);
            hash.Add(this.VideoTestPattern);
            hash.Add(this.VideoTestPatternColor);
            hash.Add(this.StatisticsRefreshIntervalSeconds);
            hash.Add(this.OsdDim);
            hash.Add(this.OsdOpacity);
            return hash.ToHashCode();
        }

        /// <summary>
        /// Leaves every reference field and list null, so a fresh instance reports IsValid as false
        /// until they are filled.
        /// </summary>
        public SystemData()
        {
        }

        /// <summary>
        /// Has the context-taking signature FlatSharp's deserializer uses. It sets nothing and
        /// leaves all fields to the deserializer.
        /// </summary>
        protected SystemData(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// Clones each field of source through the clone helper; a null source throws
        /// NullReferenceException on the first field read. SetsRequiredMembers lets callers use
        /// this constructor without an object initializer for required members.
        /// </summary>
        [SetsRequiredMembers]
        public SystemData(SystemData source)
        {
            this.Timestamp = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Timestamp);
            this.FirmwareVersion = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.FirmwareVersion);
            this.NodeId = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.NodeId);
            this.NodeName = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.NodeName);
            this.Flags = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Flags);
            this.DiagnosticsOutput = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.DiagnosticsOutput);
            this.EdgeInputs = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EdgeInputs);
            this.EdgeOutputs = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EdgeOutputs);
            this.Interfaces100G = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Interfaces100G);
            this.Interfaces1G = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Interfaces1G);
            this.ThumbnailSubscriptions = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ThumbnailSubscriptions);
            this.ThumbnailsBaseAddress = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ThumbnailsBaseAddress);
            this.VideoHoldLastFrameCount = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VideoHoldLastFrameCount);
            this.VideoTestPattern = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VideoTestPattern);
            this.VideoTestPatternColor = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VideoTestPatternColor);
            this.StatisticsRefreshIntervalSeconds = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.StatisticsRefreshIntervalSeconds);
            this.OsdDim = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.OsdDim);
            this.OsdOpacity = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.OsdOpacity);
        }

        /// <summary>
        /// Called by FlatSharp after an object is read from a buffer; the body is empty.
        /// </summary>
        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// Each FlatBufferItem index fixes the field's slot in the binary table. Changing or
        /// reusing an index stops old buffers from reading into the right properties.
        /// </summary>
        [FlatBufferItem(0)]
        public virtual ulong Timestamp { get; set; }

        [FlatBufferItem(1)]
        public virtual VersionInfo FirmwareVersion { get; set; }

        [FlatBufferItem(2)]
        public virtual Uuid NodeId { get; set; }

        [FlatBufferItem(3)]
        public virtual StringFixed32 NodeName { get; set; }

        [FlatBufferItem(4)]
        public virtual SystemDataFlags Flags { get; set; }

        [FlatBufferItem(5)]
        public virtual DiagnosticsOutput DiagnosticsOutput { get; set; }

        /// <summary>
        /// The four edge and interface lists and the thumbnail list are compared item by item in
        /// Equals but hashed only by their counts.
        /// </summary>
        [FlatBufferItem(6)]
        public virtual IList<EdgeIn> EdgeInputs { get; set; }

        [FlatBufferItem(7)]
        public virtual IList<EdgeOut> EdgeOutputs { get; set; }

        [FlatBufferItem(8)]
        public virtual IList<Interface> Interfaces100G { get; set; }

        [FlatBufferItem(9)]
        public virtual IList<Interface> Interfaces1G { get; set; }

        [FlatBufferItem(10)]
        public virtual IList<ThumbnailSubscription> ThumbnailSubscriptions { get; set; }

        [FlatBufferItem(11)]
        public virtual ulong ThumbnailsBaseAddress { get; set; }

        [FlatBufferItem(12)]
        public virtual byte VideoHoldLastFrameCount { get; set; }

        [FlatBufferItem(13)]
        public virtual VideoTestPattern VideoTestPattern { get; set; }

        [FlatBufferItem(14)]
        public virtual uint VideoTestPatternColor { get; set; }

        [FlatBufferItem(15)]
        public virtual byte StatisticsRefreshIntervalSeconds { get; set; }

        [FlatBufferItem(16)]
        public virtual byte OsdDim { get; set; }

        [FlatBufferItem(17)]
        public virtual byte OsdOpacity { get; set; }

        /// <summary>
        /// Public serializer with the GreedyMutable option: a buffer is parsed fully on read and
        /// the resulting objects stay writable, which CopyFrom and the edge updates rely on.
        /// </summary>
        public static ISerializer<SystemData> Serializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<SystemData>(new FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E.Serializer(), FlatBufferDeserializationOption.GreedyMutable);

        ISerializer IFlatBufferSerializable.Serializer => Serializer;

        ISerializer<SystemData> IFlatBufferSerializable<SystemData>.Serializer => Serializer;

        /// <summary>
        /// The Lazy, Progressive and Greedy variants are reachable only through the interface, and
        /// each has its own serializer instance.
        /// </summary>
        static ISerializer<SystemData> IFlatBufferSerializable<SystemData>.LazySerializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<SystemData>(new FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E.Serializer(), FlatBufferDeserializationOption.Lazy);

        static ISerializer<SystemData> IFlatBufferSerializable<SystemData>.ProgressiveSerializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<SystemData>(new FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E.Serializer(), FlatBufferDeserializationOption.Progressive);

        static ISerializer<SystemData> IFlatBufferSerializable<SystemData>.GreedySerializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<SystemData>(new FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E.Serializer(), FlatBufferDeserializationOption.Greedy);

        /// <summary>
        /// GreedyMutable reuses the public Serializer instead of creating another instance.
        /// </summary>
        static ISerializer<SystemData> IFlatBufferSerializable<SystemData>.GreedyMutableSerializer => Serializer;

        /// <summary>
        /// A node's default configuration: numInputs input and numOutputs output edges numbered
        /// from 0, the given numbers of 100G and 1G interfaces, and the node's identity. Each
        /// edge's streams get multicast addresses mediaFirstOctet.configId.channel.edge, the
        /// channel being 0 video, 1 audio, 2 data, 3 thumbnail. Each output has eight audio channels,
        /// taking input channels 0 to 7.
        /// </summary>
        public SystemData(int numInputs, int numOutputs, int numInterfaces100G, int numInterfaces1G, Guid nodeId, int configId, byte mediaFirstOctet, Version firmwareVersion, string nodeName)
        {
            uint Multicast(int channel, int edge) => ((uint)mediaFirstOctet << 24) | ((uint)(byte)configId << 16) | ((uint)channel << 8) | (byte)edge;

            // Timestamp is not set here and stays 0.
            this.FirmwareVersion = new VersionInfo(firmwareVersion);
            this.NodeId = new Uuid(nodeId);
            this.NodeName = new StringFixed32(nodeName);
            this.DiagnosticsOutput = new DiagnosticsOutput();
            // A negative count makes Enumerable.Range throw ArgumentOutOfRangeException. Each edge
            // gets a new random Guid, so two nodes built with the same arguments still have
            // different edge ids. Names are 1-based, so index 0 is "Input 1". Only inputs get
            // multicast addresses.
            this.EdgeInputs = Enumerable.Range(0, numInputs).Select(i => new EdgeIn
            {
                Id = new Uuid(Guid.NewGuid()),
                ChId = (byte)i,
                Name = new StringFixed32($"Input {i + 1}"),
                VMulticastIp = Multicast(0, i),
                AMulticastIp = Multicast(1, i),
                DMulticastIp = Multicast(2, i),
                TMulticastIp = Multicast(3, i),
            }).ToList();
            // Output channel c takes input channel c, for c from 0 to 7. KNodeId and ONodeId get a
            // parameterless Uuid.
            this.EdgeOutputs = Enumerable.Range(0, numOutputs).Select(i => new EdgeOut
            {
                Id = new Uuid(Guid.NewGuid()),
                ChId = (byte)i,
                Name = new StringFixed32($"Output {i + 1}"),
                KNodeId = new Uuid(),
                ONodeId = new Uuid(),
                EaChannels = Enumerable.Range(0, 8).Select(c => new AudioChannel { InputChNr = (byte)c }).ToList(),
            }).ToList();
            // Interfaces carry only a parameterless name object; their count comes from the
            // arguments.
            this.Interfaces100G = Enumerable.Range(0, numInterfaces100G).Select(_ => new Interface { Name = new StringFixed16() }).ToList();
            this.Interfaces1G = Enumerable.Range(0, numInterfaces1G).Select(_ => new Interface { Name = new StringFixed16() }).ToList();
            // Starts as an empty list rather than null.
            this.ThumbnailSubscriptions = new List<ThumbnailSubscription>();
        }

        /// <summary>True when the identity and the edge lists are present and hold no null entry.</summary>
        public bool IsValid =>
            this.NodeId != null && this.FirmwareVersion != null
            && this.EdgeInputs != null && this.EdgeInputs.All(e => e != null)
            && this.EdgeOutputs != null && this.EdgeOutputs.All(e => e != null);

        /// <summary>
        /// Copies only what a user may set: flags, diagnostics output, video and OSD settings,
        /// thumbnail subscriptions, and each edge present on both sides (matched by position).
        /// Identity (node, firmware version, edge ids and channel numbers), edge counts and
        /// interfaces stay as they are.
        /// </summary>
        public void CopyWritableDataFrom(SystemData other)
        {
            // Returns early on null or on this same instance, before any field is touched.
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.Flags = other.Flags;
            // Unlike CopyFrom, this always assigns a clone, so a reference held to the old
            // diagnostics object stops tracking this instance.
            this.DiagnosticsOutput = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.DiagnosticsOutput);
            this.ThumbnailSubscriptions = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.ThumbnailSubscriptions);
            this.VideoHoldLastFrameCount = other.VideoHoldLastFrameCount;
            this.VideoTestPattern = other.VideoTestPattern;
            this.VideoTestPatternColor = other.VideoTestPatternColor;
            this.StatisticsRefreshIntervalSeconds = other.StatisticsRefreshIntervalSeconds;
            this.OsdDim = other.OsdDim;
            this.OsdOpacity = other.OsdOpacity;
            // The lambda captures the target edge's Id and ChId before the full copy, and the
            // restore writes them back afterwards. ChId, a byte, returns to its earlier value. For
            // example, target ChId 0 stays 0 even when the source edge has ChId 2. Id is set back
            // to the object reference held before the copy.
            CopyEdges(this.EdgeInputs, other.EdgeInputs, e => (e.Id, e.ChId), (e, k) => { e.Id = k.Id; e.ChId = k.ChId; });
            CopyEdges(this.EdgeOutputs, other.EdgeOutputs, e => (e.Id, e.ChId), (e, k) => { e.Id = k.Id; e.ChId = k.ChId; });
        }

        /// <summary>
        /// Pairs edges by position only, up to the shorter list. With 4 target and 6 source edges,
        /// indices 0 to 3 are copied and source edges 4 and 5 are ignored. Either list being null
        /// makes it a no-op. Target entries must be non-null because identity reads them first;
        /// IsValid checks this.
        /// </summary>
        private static void CopyEdges<T, TKey>(IList<T> target, IList<T> source, Func<T, TKey> identity, Action<T, TKey> restore) where T : FENVAVEL.ICloneable<T>
        {
            if (target == null || source == null) { return; }

            // Neither list changes length inside the loop, so the bound stays the same for the
            // whole pass.
            for (int i = 0; i < Math.Min(target.Count, source.Count); i++)
            {
                var key = identity(target[i]);
                // The key must be read before this copy, since afterwards the target holds the
                // source's values.
                target[i].CopyFrom(source[i]);
                restore(target[i], key);
            }
        }

        /// <summary>
        /// Takes the stream formats the device reports for each edge (matched by ChId) into the
        /// configuration, the reverse of EdgeIn.CopyTo and EdgeOut.CopyTo.
        /// </summary>
        public void CopyFrom(SystemStatus status)
        {
            // A null status leaves the configuration unchanged.
            if (status == null) { return; }

            // A null edge list is walked as empty. An edge with no status entry of the same ChId,
            // or a status with no input list, is left as it is. With duplicate ChIds in the
            // status, the first entry wins. Only format fields are taken, while ids, names and
            // addresses stay.
            foreach (var edgeIn in this.EdgeInputs ?? Array.Empty<EdgeIn>())
            {
                var s = status.EdgeInputs?.FirstOrDefault(x => x.ChId == edgeIn.ChId);
                if (s == null) { continue; }
                edgeIn.VVideoMode = s.VVideoMode;
                edgeIn.VDepth = s.VDepth;
                edgeIn.VColorspace = s.VColorspace;
                edgeIn.VChroma = s.VChroma;
                edgeIn.ASampleRate = s.ASampleRate;
                edgeIn.APacketTime = s.APacketTime;
                edgeIn.ASampleMode = s.ASampleMode;
                edgeIn.ANumChannels = s.ANumChannels;
                edgeIn.TWidth = s.TWidth;
                edgeIn.THeight = s.THeight;
            }

            // Outputs take the E-prefixed formats and EaNumChannels as well as the V, A and T
            // fields. The EaChannels list and the node ids are not touched.
            foreach (var edgeOut in this.EdgeOutputs ?? Array.Empty<EdgeOut>())
            {
                var s = status.EdgeOutputs?.FirstOrDefault(x => x.ChId == edgeOut.ChId);
                if (s == null) { continue; }
                edgeOut.EVideoMode = s.EVideoMode;
                edgeOut.EDepth = s.EDepth;
                edgeOut.EColorspace = s.EColorspace;
                edgeOut.EChroma = s.EChroma;
                edgeOut.EaNumChannels = s.EaNumChannels;
                edgeOut.VDepth = s.VDepth;
                edgeOut.VColorspace = s.VColorspace;
                edgeOut.VChroma = s.VChroma;
                edgeOut.ASampleRate = s.ASampleRate;
                edgeOut.APacketTime = s.APacketTime;
                edgeOut.ASampleMode = s.ASampleMode;
                edgeOut.ANumChannels = s.ANumChannels;
                edgeOut.TWidth = s.TWidth;
                edgeOut.THeight = s.THeight;
            }
        }
    }
}
