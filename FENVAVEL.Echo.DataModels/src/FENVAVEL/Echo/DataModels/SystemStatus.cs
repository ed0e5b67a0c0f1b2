/*
 * Holds one node's status snapshot as a FlatBuffers table: a timestamp, device and multicast
 * status objects, four lists of per-edge and per-interface entries, and a write timestamp that
 * overrides a base-class member. Clone runs the copy constructor, while CopyFrom overwrites an
 * existing instance and reuses nested objects it already holds. Equals and GetHashCode give value
 * semantics over every field except FbWriteTimestamp. The static serializers read and write the
 * table, and the constructor taking counts builds an empty status sized for one node.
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
    /// The status a node reports: device, multicast, per-edge and per-interface status.
    /// </summary>
    [FlatBufferTable(BuildSerializer = true)]
    public partial class SystemStatus : SystemStatusMetaData, FENVAVEL.ICloneable<SystemStatus>, IEquatable<SystemStatus>, IFlatBufferSerializable<SystemStatus>
    {
        public SystemStatus Clone()
        {
            return new SystemStatus(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(SystemStatus other)
        {
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.Timestamp = other.Timestamp;
            // When both sides hold a DeviceStatus it is updated in place, so code holding
            // this.DeviceStatus sees the new values; otherwise the field becomes a clone of
            // other's, or null when other has none.
            if (this.DeviceStatus != null && other.DeviceStatus != null)
            {
                this.DeviceStatus.CopyFrom(other.DeviceStatus);
            }
            else
            {
                this.DeviceStatus = other.DeviceStatus?.Clone();
            }
            // Same rule as DeviceStatus: reuse the existing object when both exist, otherwise
            // clone or clear.
            if (this.NetworkMultiCast != null && other.NetworkMultiCast != null)
            {
                this.NetworkMultiCast.CopyFrom(other.NetworkMultiCast);
            }
            else
            {
                this.NetworkMultiCast = other.NetworkMultiCast?.Clone();
            }
            // Lists are replaced rather than updated in place, so a reference held to an old list
            // no longer reflects this instance.
            this.EdgeInputs = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.EdgeInputs);
            this.EdgeOutputs = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.EdgeOutputs);
            this.Interfaces100G = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.Interfaces100G);
            this.Interfaces1G = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(other.Interfaces1G);
            // Copied even though Equals ignores it, so after CopyFrom the two instances agree on
            // every field.
            this.FbWriteTimestamp = other.FbWriteTimestamp;
        }

        /// <summary>
        /// Value equality over the serialized fields except those marked NoEquality; lists compare item by item.
        /// </summary>
        public bool Equals(SystemStatus other)
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            // FbWriteTimestamp takes no part in the comparison, so two statuses with equal content
            // but different write times are equal.
            if (this.Timestamp != other.Timestamp) { return false; }
            // object.Equals treats two nulls as equal and null against non-null as different, and
            // otherwise uses the nested type's Equals.
            if (!object.Equals(this.DeviceStatus, other.DeviceStatus)) { return false; }
            if (!object.Equals(this.NetworkMultiCast, other.NetworkMultiCast)) { return false; }
            if (!this.EdgeInputs.SequenceEqualOrNull(other.EdgeInputs)) { return false; }
            if (!this.EdgeOutputs.SequenceEqualOrNull(other.EdgeOutputs)) { return false; }
            if (!this.Interfaces100G.SequenceEqualOrNull(other.Interfaces100G)) { return false; }
            if (!this.Interfaces1G.SequenceEqualOrNull(other.Interfaces1G)) { return false; }
            return true;
        }

        public override bool Equals(object obj) => this.Equals(obj as SystemStatus);

        /// <summary>
        /// Only the list counts are hashed, not the items, with -1 for a null list so null and
        /// empty hash differently; four inputs and a null outputs list add 4 and -1.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new System.HashCode();
            hash.Add(this.Timestamp);
            hash.Add(this.DeviceStatus);
            hash.Add(this.NetworkMultiCast);
            hash.Add(this.EdgeInputs?.Count ?? -1);
            hash.Add(this.EdgeOutputs?.Count ?? -1);
            hash.Add(this.Interfaces100G?.Count ?? -1);
            hash.Add(this.Interfaces1G?.Count ?? -1);
            return hash.ToHashCode();
        }

        public SystemStatus()
        {
        }

        protected SystemStatus(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// source must not be null: its fields are read without a check, whereas CopyFrom returns
        /// early on null.
        /// </summary>
        [SetsRequiredMembers]
        public SystemStatus(SystemStatus source)
        {
            this.Timestamp = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Timestamp);
            this.DeviceStatus = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.DeviceStatus);
            this.NetworkMultiCast = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.NetworkMultiCast);
            this.EdgeInputs = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EdgeInputs);
            this.EdgeOutputs = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EdgeOutputs);
            this.Interfaces100G = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Interfaces100G);
            this.Interfaces1G = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Interfaces1G);
            this.FbWriteTimestamp = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.FbWriteTimestamp);
        }

        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// The FlatBufferItem numbers are the field ids in the table; renumbering or reusing one
        /// makes existing buffers read into the wrong fields.
        /// </summary>
        [FlatBufferItem(0)]
        public virtual ulong Timestamp { get; set; }

        [FlatBufferItem(1)]
        public virtual DeviceStatus DeviceStatus { get; set; }

        [FlatBufferItem(2)]
        public virtual NetworkMultiCastStatus NetworkMultiCast { get; set; }

        [FlatBufferItem(3)]
        public virtual IList<EdgeInStatus> EdgeInputs { get; set; }

        [FlatBufferItem(4)]
        public virtual IList<EdgeOutStatus> EdgeOutputs { get; set; }

        [FlatBufferItem(5)]
        public virtual IList<InterfaceStatus100G> Interfaces100G { get; set; }

        [FlatBufferItem(6)]
        public virtual IList<InterfaceStatus1G> Interfaces1G { get; set; }

        /// <summary>
        /// Overrides the base-class member so it is written as field 7 of this table.
        /// </summary>
        [FlatBufferItem(7)]
        public override ulong FbWriteTimestamp { get; set; }

        /// <summary>
        /// The default serializer deserializes greedily into mutable objects; the three
        /// interface-only serializers below pair the same serializer type with the Lazy,
        /// Progressive and Greedy options.
        /// </summary>
        public static ISerializer<SystemStatus> Serializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<SystemStatus>(new FlatSharp.Compiler.Generated.N0560D8BF08F2D9C71D072974208A43F4887EC13ECBA3EB92B8F2557DE44F37C6.Serializer(), FlatBufferDeserializationOption.GreedyMutable);

        ISerializer IFlatBufferSerializable.Serializer => Serializer;

        ISerializer<SystemStatus> IFlatBufferSerializable<SystemStatus>.Serializer => Serializer;

        static ISerializer<SystemStatus> IFlatBufferSerializable<SystemStatus>.LazySerializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<SystemStatus>(new FlatSharp.Compiler.Generated.N0560D8BF08F2D9C71D072974208A43F4887EC13ECBA3EB92B8F2557DE44F37C6.Serializer(), FlatBufferDeserializationOption.Lazy);

        static ISerializer<SystemStatus> IFlatBufferSerializable<SystemStatus>.ProgressiveSerializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<SystemStatus>(new FlatSharp.Compiler.Generated.N0560D8BF08F2D9C71D072974208A43F4887EC13ECBA3EB92B8F2557DE44F37C6.Serializer(), FlatBufferDeserializationOption.Progressive);

        static ISerializer<SystemStatus> IFlatBufferSerializable<SystemStatus>.GreedySerializer { get; } = new FlatSharp.Internal.GeneratedSerializerWrapper<SystemStatus>(new FlatSharp.Compiler.Generated.N0560D8BF08F2D9C71D072974208A43F4887EC13ECBA3EB92B8F2557DE44F37C6.Serializer(), FlatBufferDeserializationOption.Greedy);

        /// <summary>
        /// Returns the same instance as Serializer instead of building another wrapper.
        /// </summary>
        static ISerializer<SystemStatus> IFlatBufferSerializable<SystemStatus>.GreedyMutableSerializer => Serializer;

        /// <summary>
        /// An empty status for a node with the given numbers of edges (numbered from 0) and
        /// interfaces; the device status carries the firmware version. The node id has no field
        /// in the status table and is not stored.
        /// </summary>
        public SystemStatus(int numInputs, int numOutputs, int numInterfaces100G, int numInterfaces1G, Guid nodeId, Version firmwareVersion)
        {
            // Timestamp and FbWriteTimestamp stay 0; only the firmware version is filled in.
            this.DeviceStatus = new DeviceStatus { FpgaVersion = new VersionInfo(firmwareVersion) };
            this.NetworkMultiCast = new NetworkMultiCastStatus();
            // Channel ids are list positions cast to byte, so they wrap past 255 and the input at
            // position 256 gets ChId 0. A zero count yields an empty list, not null; a negative
            // count makes Enumerable.Range throw ArgumentOutOfRangeException.
            this.EdgeInputs = Enumerable.Range(0, numInputs).Select(i => new EdgeInStatus { ChId = (byte)i }).ToList();
            this.EdgeOutputs = Enumerable.Range(0, numOutputs).Select(i => new EdgeOutStatus { ChId = (byte)i }).ToList();
            // Interface entries get no id here; each starts in its default state.
            this.Interfaces100G = Enumerable.Range(0, numInterfaces100G).Select(_ => new InterfaceStatus100G()).ToList();
            this.Interfaces1G = Enumerable.Range(0, numInterfaces1G).Select(_ => new InterfaceStatus1G()).ToList();
        }
    }
}
