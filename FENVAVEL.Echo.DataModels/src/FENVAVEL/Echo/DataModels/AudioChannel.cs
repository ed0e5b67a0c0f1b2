/*
 * Holds one audio channel's mix settings in four value-typed fields, and gives them copy and
 * value-equality behaviour. Clone goes through the copy constructor, and CopyFrom assigns field by
 * field onto an existing instance. Equals and GetHashCode read the same four fields. A field added
 * to the table must therefore be added to all four members, or clones, copies and comparisons will
 * silently ignore it.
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
    /// One mixed audio channel of an output: source channel, gain, stereo down-mix and weight.
    /// </summary>
    [FlatBufferTable(BuildSerializer = false)]
    public partial class AudioChannel : FENVAVEL.ICloneable<AudioChannel>, IEquatable<AudioChannel>
    {
        public AudioChannel Clone()
        {
            return new AudioChannel(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(AudioChannel other)
        {
            // Plain assignment is enough here because every field is a byte, sbyte or enum, so
            // nothing is shared between the two instances afterwards.
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            this.InputChNr = other.InputChNr;
            this.Gain = other.Gain;
            this.StereoDownMix = other.StereoDownMix;
            this.MixingWeight = other.MixingWeight;
        }

        /// <summary>
        /// Value equality over the serialized fields; lists compare item by item.
        /// </summary>
        public bool Equals(AudioChannel other)
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            if (this.InputChNr != other.InputChNr) { return false; }
            if (this.Gain != other.Gain) { return false; }
            if (this.StereoDownMix != other.StereoDownMix) { return false; }
            if (this.MixingWeight != other.MixingWeight) { return false; }
            return true;
        }

        public override bool Equals(object obj) => this.Equals(obj as AudioChannel);

        public override int GetHashCode()
        {
            // The hash uses exactly the fields that Equals compares, so equal channels always hash
            // alike.
            var hash = new System.HashCode();
            hash.Add(this.InputChNr);
            hash.Add(this.Gain);
            hash.Add(this.StereoDownMix);
            hash.Add(this.MixingWeight);
            return hash.ToHashCode();
        }

        public AudioChannel()
        {
        }

        /// <summary>
        /// Takes a deserialization context and sets nothing, so every property starts at its
        /// default until it is read from the buffer.
        /// </summary>
        protected AudioChannel(FlatBufferDeserializationContext context)
        {
        }

        [SetsRequiredMembers]
        public AudioChannel(AudioChannel source)
        {
            this.InputChNr = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.InputChNr);
            this.Gain = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Gain);
            this.StereoDownMix = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.StereoDownMix);
            this.MixingWeight = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MixingWeight);
        }

        /// <summary>
        /// Empty deserialization hook: the instance is left exactly as it was read.
        /// </summary>
        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// The FlatBufferItem numbers are the schema field ids; changing or reusing one makes
        /// existing buffers read into the wrong property.
        /// </summary>
        [FlatBufferItem(0)]
        public virtual byte InputChNr { get; set; }

        /// <summary>
        /// Gain and MixingWeight are sbyte, so they range from -128 to 127 and may be negative.
        /// </summary>
        [FlatBufferItem(1)]
        public virtual sbyte Gain { get; set; }

        [FlatBufferItem(2)]
        public virtual StereoChannels StereoDownMix { get; set; }

        [FlatBufferItem(3)]
        public virtual sbyte MixingWeight { get; set; }
    }
}
