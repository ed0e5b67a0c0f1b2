/*
 * Holds one snapshot of 33 status values as a FlatSharp table: video modes, sizes, depths, frame
 * rates, colour and interlace settings, audio sample settings, two packet counters and three
 * byte-sized values. Each property maps to a field index from 0 to 32. Clone goes through the copy
 * constructor, while CopyFrom overwrites an existing instance in place. Equals and GetHashCode
 * walk the same 33 properties in the same order. Because every member repeats this property list,
 * adding or removing a field means editing the parameterless constructor, the copy constructor,
 * CopyFrom, Equals and GetHashCode together, or copies and comparisons will silently skip it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using FlatSharp.Attributes;
using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Echo.DataModels;

/// <summary>
/// No standalone serializer is requested for this table. Every property carries ForceWrite = true,
/// and the fs_forceWrite schema attribute carries the same setting, so FlatSharp writes each field
/// even when it equals its default and readers always find an explicit value. The debugger proxy
/// names the class itself, so the debugger shows its ordinary properties.
/// </summary>
[FlatBufferTable(BuildSerializer = false)]
[FlatBufferMetadata(FlatBufferMetadataKind.FbsAttribute, "fs_forceWrite", "0")]
[System.Diagnostics.DebuggerTypeProxy(typeof(EdgeInStatus))]
public class EdgeInStatus : FENVAVEL.ICloneable<EdgeInStatus>, IEquatable<EdgeInStatus>
{
	/// <summary>
	/// Clones this instance to a new EdgeInStatus instance.
	/// </summary>
	public EdgeInStatus Clone()
		=> new EdgeInStatus(this);

	/// <summary>
	/// Copies all of the members from the other instance into this instance. Note that, this method copies
	/// references to other instance's members, rather than cloning them, so this cannot be used in place of
	/// the CopyTo method. This can be more efficient than Clone, in cases where the source instance is immutable.
	/// </summary>
	public void CopyFrom(EdgeInStatus other)
	{
		// A null argument or the instance itself returns at once without throwing, so calling
		// CopyFrom with itself is a harmless no-op and a null source leaves every property
		// unchanged.
		if (other == null || object.ReferenceEquals(this, other)) return;
		// Each assignment reads one property from other and writes the matching property here,
		// with no property depending on another, so the order of the 33 steps does not matter.
		// Unlike Clone, this allocates nothing and reuses the existing object, which suits
		// refreshing a long-lived status holder from each new snapshot.
		Flags = other.Flags;
		ChId = other.ChId;
		EVideoMode = other.EVideoMode;
		EWidth = other.EWidth;
		EHeight = other.EHeight;
		EDepth = other.EDepth;
		EExactFrameRate = other.EExactFrameRate;
		EColorspace = other.EColorspace;
		EChroma = other.EChroma;
		EInterlaceMode = other.EInterlaceMode;
		EaSampleRate = other.EaSampleRate;
		EaPacketTime = other.EaPacketTime;
		EaSampleMode = other.EaSampleMode;
		EaNumChannels = other.EaNumChannels;
		VVideoMode = other.VVideoMode;
		VWidth = other.VWidth;
		VHeight = other.VHeight;
		VDepth = other.VDepth;
		VExactFrameRate = other.VExactFrameRate;
		VColorspace = other.VColorspace;
		VChroma = other.VChroma;
		VInterlaceMode = other.VInterlaceMode;
		ASampleRate = other.ASampleRate;
		APacketTime = other.APacketTime;
		ASampleMode = other.ASampleMode;
		ANumChannels = other.ANumChannels;
		TWidth = other.TWidth;
		THeight = other.THeight;
		VEdgeInPacketCount = other.VEdgeInPacketCount;
		AEdgeInPacketCount = other.AEdgeInPacketCount;
		DEdgeInUsbRevision = other.DEdgeInUsbRevision;
		DEdgeInUsbLock = other.DEdgeInUsbLock;
		// This is the last of the 33 properties; a newly added field must also get a line here, or
		// CopyFrom will leave it at its previous value.
		DEdgeInUsbMaxBuffersUsed = other.DEdgeInUsbMaxBuffersUsed;
	}

	/// <summary>
	/// Gets whether the two argument instances are equal.
	/// </summary>
	public bool Equals(EdgeInStatus? other)
	{
		// Null yields false. The Equals(object) override casts with as, so a null or any object of
		// another type also arrives here as null and compares unequal.
		if (other == null) return false;
		// Checking for the same reference first skips the 33 comparisons and makes an instance
		// always equal to itself, even when a frame rate holds NaN.
		if (object.ReferenceEquals(this, other)) return true;
		// Properties are compared in declaration order and the first mismatch returns false. For
		// example, two instances differing only in ChId (3 versus 4) stop here at the second
		// check.
		if (this.Flags != other.Flags) return false;
		if (this.ChId != other.ChId) return false;
		if (this.EVideoMode != other.EVideoMode) return false;
		if (this.EWidth != other.EWidth) return false;
		if (this.EHeight != other.EHeight) return false;
		if (this.EDepth != other.EDepth) return false;
		// Float fields are compared with !=, so a NaN frame rate makes two distinct instances
		// unequal even when both hold NaN, while 0.0f and -0.0f count as equal.
		if (this.EExactFrameRate != other.EExactFrameRate) return false;
		if (this.EColorspace != other.EColorspace) return false;
		if (this.EChroma != other.EChroma) return false;
		if (this.EInterlaceMode != other.EInterlaceMode) return false;
		if (this.EaSampleRate != other.EaSampleRate) return false;
		if (this.EaPacketTime != other.EaPacketTime) return false;
		if (this.EaSampleMode != other.EaSampleMode) return false;
		if (this.EaNumChannels != other.EaNumChannels) return false;
		if (this.VVideoMode != other.VVideoMode) return false;
		if (this.VWidth != other.VWidth) return false;
		if (this.VHeight != other.VHeight) return false;
		if (this.VDepth != other.VDepth) return false;
		// The same float rules as EExactFrameRate apply to VExactFrameRate: NaN never matches
		// across two distinct instances, and positive and negative zero match.
		if (this.VExactFrameRate != other.VExactFrameRate) return false;
		if (this.VColorspace != other.VColorspace) return false;
		if (this.VChroma != other.VChroma) return false;
		if (this.VInterlaceMode != other.VInterlaceMode) return false;
		if (this.ASampleRate != other.ASampleRate) return false;
		if (this.APacketTime != other.APacketTime) return false;
		if (this.ASampleMode != other.ASampleMode) return false;
		if (this.ANumChannels != other.ANumChannels) return false;
		if (this.TWidth != other.TWidth) return false;
		if (this.THeight != other.THeight) return false;
		if (this.VEdgeInPacketCount != other.VEdgeInPacketCount) return false;
		if (this.AEdgeInPacketCount != other.AEdgeInPacketCount) return false;
		if (this.DEdgeInUsbRevision != other.DEdgeInUsbRevision) return false;
		if (this.DEdgeInUsbLock != other.DEdgeInUsbLock) return false;
		if (this.DEdgeInUsbMaxBuffersUsed != other.DEdgeInUsbMaxBuffersUsed) return false;
		// Reaching this point means all 33 properties matched, so two fresh default-constructed
		// instances compare equal.
		return true;
	}

	/// <summary>
	/// Gets whether the current object is equal to another object of the same type.
	/// </summary>
	public override bool Equals(object? obj) => this.Equals(obj as EdgeInStatus);

	/// <summary>
	/// Returns a combined HashCode value for this instance.
	/// </summary>
	public override int GetHashCode()
	{
		// Adds the same 33 properties that Equals compares, in the same order, so instances that
		// Equals reports as equal produce equal hashes as long as the two lists stay in step. All
		// properties are settable, so changing any of them after using an instance as a dictionary
		// key or set member changes its hash and the entry can no longer be found.
		var hashCode = new System.HashCode();
		hashCode.Add(this.Flags);
		hashCode.Add(this.ChId);
		hashCode.Add(this.EVideoMode);
		hashCode.Add(this.EWidth);
		hashCode.Add(this.EHeight);
		hashCode.Add(this.EDepth);
		// EExactFrameRate is added as a float, so its hash follows float.GetHashCode rather than
		// the != comparison used by Equals.
		hashCode.Add(this.EExactFrameRate);
		hashCode.Add(this.EColorspace);
		hashCode.Add(this.EChroma);
		hashCode.Add(this.EInterlaceMode);
		hashCode.Add(this.EaSampleRate);
		hashCode.Add(this.EaPacketTime);
		hashCode.Add(this.EaSampleMode);
		hashCode.Add(this.EaNumChannels);
		hashCode.Add(this.VVideoMode);
		hashCode.Add(this.VWidth);
		hashCode.Add(this.VHeight);
		hashCode.Add(this.VDepth);
		hashCode.Add(this.VExactFrameRate);
		hashCode.Add(this.VColorspace);
		hashCode.Add(this.VChroma);
		hashCode.Add(this.VInterlaceMode);
		hashCode.Add(this.ASampleRate);
		hashCode.Add(this.APacketTime);
		hashCode.Add(this.ASampleMode);
		hashCode.Add(this.ANumChannels);
		hashCode.Add(this.TWidth);
		hashCode.Add(this.THeight);
		hashCode.Add(this.VEdgeInPacketCount);
		hashCode.Add(this.AEdgeInPacketCount);
		hashCode.Add(this.DEdgeInUsbRevision);
		hashCode.Add(this.DEdgeInUsbLock);
		hashCode.Add(this.DEdgeInUsbMaxBuffersUsed);
		// System.HashCode is seeded randomly per process, so this value differs between runs and
		// must not be stored or compared across processes.
		return hashCode.ToHashCode();
	}

	/// <summary>
	/// FlatSharp type. Do not use.
	/// </summary>
	public EdgeInStatus()
	{
		// Sets every property explicitly, so a new instance has a known state before any field is
		// assigned. Flags starts at None, and the numeric sizes, counts and channel numbers start
		// at zero.
		this.Flags = EdgeInStatusFlags.None;
		this.ChId = 0;
		this.EVideoMode = VideoMode.UNKNOWN;
		this.EWidth = 0;
		this.EHeight = 0;
		// Depth, video mode, sample rate and sample mode all start at their Unknown-named members,
		// so a default instance reports these as not yet known.
		this.EDepth = BitDepth.Unknown;
		// The frame rate starts at 0 rather than NaN, which keeps two default instances equal
		// under Equals.
		this.EExactFrameRate = 0;
		// Colorspace, chroma, interlace mode and packet time start at concrete members (RGB,
		// Ss444, Progressive, Us125) rather than an unknown marker. A default instance therefore
		// reports these values as if they had been set, and callers cannot tell them apart from
		// real readings without checking other fields.
		this.EColorspace = Colorspace.RGB;
		this.EChroma = Chroma.Ss444;
		this.EInterlaceMode = InterlaceMode.Progressive;
		this.EaSampleRate = SampleRate.Unknown;
		// EaPacketTime and APacketTime both default to Us125, so a default instance reports that
		// packet time on both audio sets.
		this.EaPacketTime = PacketTime.Us125;
		this.EaSampleMode = SampleMode.Unknown;
		this.EaNumChannels = 0;
		// The V-prefixed video group gets the same defaults as the E-prefixed group, so the two
		// groups compare equal on a fresh instance.
		this.VVideoMode = VideoMode.UNKNOWN;
		this.VWidth = 0;
		this.VHeight = 0;
		this.VDepth = BitDepth.Unknown;
		this.VExactFrameRate = 0;
		this.VColorspace = Colorspace.RGB;
		this.VChroma = Chroma.Ss444;
		this.VInterlaceMode = InterlaceMode.Progressive;
		this.ASampleRate = SampleRate.Unknown;
		this.APacketTime = PacketTime.Us125;
		this.ASampleMode = SampleMode.Unknown;
		this.ANumChannels = 0;
		// TWidth and THeight start at zero like the other sizes.
		this.TWidth = 0;
		this.THeight = 0;
		// Both packet counters start at zero. They are uint values, so they range from 0 to
		// 4294967295.
		this.VEdgeInPacketCount = 0;
		this.AEdgeInPacketCount = 0;
		this.DEdgeInUsbRevision = 0;
		this.DEdgeInUsbLock = 0;
		// Last of the 33 defaults; a new property also needs a default here, or it keeps whatever
		// its type defaults to.
		this.DEdgeInUsbMaxBuffersUsed = 0;
	}

	/// <summary>
	/// FlatSharp constructor. Do not use.
	/// </summary>
	protected EdgeInStatus(FlatSharp.FlatBufferDeserializationContext context)
	{
	}

	/// <summary>
	/// Copy constructor. Do not use.
	/// </summary>
	[SetsRequiredMembers]
	public EdgeInStatus(EdgeInStatus source)
	{
		// The source must not be null, because reading source.Flags would throw
		// NullReferenceException. Clone() calls this constructor, so the result is a separate
		// object, and setting its properties later does not change the source.
		this.Flags = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Flags);
		// Each property passes through the same clone helper. For the byte, ushort, float and uint
		// properties, the value is simply copied.
		this.ChId = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ChId);
		this.EVideoMode = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EVideoMode);
		this.EWidth = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EWidth);
		this.EHeight = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EHeight);
		this.EDepth = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EDepth);
		// Float values are copied as they are, so a NaN frame rate stays NaN in the copy, and
		// Equals will then report the copy unequal to its source.
		this.EExactFrameRate = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EExactFrameRate);
		this.EColorspace = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EColorspace);
		this.EChroma = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EChroma);
		this.EInterlaceMode = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EInterlaceMode);
		this.EaSampleRate = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EaSampleRate);
		this.EaPacketTime = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EaPacketTime);
		this.EaSampleMode = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EaSampleMode);
		this.EaNumChannels = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EaNumChannels);
		this.VVideoMode = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VVideoMode);
		this.VWidth = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VWidth);
		this.VHeight = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VHeight);
		this.VDepth = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VDepth);
		this.VExactFrameRate = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VExactFrameRate);
		this.VColorspace = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VColorspace);
		this.VChroma = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VChroma);
		this.VInterlaceMode = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VInterlaceMode);
		this.ASampleRate = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ASampleRate);
		this.APacketTime = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.APacketTime);
		this.ASampleMode = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ASampleMode);
		this.ANumChannels = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ANumChannels);
		this.TWidth = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.TWidth);
		this.THeight = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.THeight);
		// The uint counters are copied as values, so the copy keeps the source's counts, and later
		// changes to either counter do not reach the other.
		this.VEdgeInPacketCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.VEdgeInPacketCount);
		this.AEdgeInPacketCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.AEdgeInPacketCount);
		this.DEdgeInUsbRevision = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.DEdgeInUsbRevision);
		this.DEdgeInUsbLock = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.DEdgeInUsbLock);
		// Last of the 33 copied properties; it must stay in step with CopyFrom, Equals and
		// GetHashCode so that a clone compares equal to its source.
		this.DEdgeInUsbMaxBuffersUsed = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.DEdgeInUsbMaxBuffersUsed);
	}

	/// <summary>
	/// FlatSharp method. Do not use.
	/// </summary>
	protected void OnFlatSharpDeserialized(FlatSharp.FlatBufferDeserializationContext context)
	{
	}

	/// <summary>
	/// Field Flags
	/// </summary>
	[FlatBufferItem(0, ForceWrite = true)]
	public virtual FENVAVEL.Echo.DataModels.EdgeInStatusFlags Flags { get; set; }

	/// <summary>
	/// Field ChId
	/// </summary>
	[FlatBufferItem(1, ForceWrite = true)]
	public virtual byte ChId { get; set; }

	/// <summary>
	/// Field EVideoMode
	/// </summary>
	[FlatBufferItem(2, ForceWrite = true)]
	public virtual VideoMode EVideoMode { get; set; }

	/// <summary>
	/// Field EWidth
	/// </summary>
	[FlatBufferItem(3, ForceWrite = true)]
	public virtual ushort EWidth { get; set; }

	/// <summary>
	/// Field EHeight
	/// </summary>
	[FlatBufferItem(4, ForceWrite = true)]
	public virtual ushort EHeight { get; set; }

	/// <summary>
	/// Field EDepth
	/// </summary>
	[FlatBufferItem(5, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.BitDepth EDepth { get; set; }

	/// <summary>
	/// Field EExactFrameRate
	/// </summary>
	[FlatBufferItem(6, ForceWrite = true)]
	public virtual float EExactFrameRate { get; set; }

	/// <summary>
	/// Field EColorspace
	/// </summary>
	[FlatBufferItem(7, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.Colorspace EColorspace { get; set; }

	/// <summary>
	/// Field EChroma
	/// </summary>
	[FlatBufferItem(8, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.Chroma EChroma { get; set; }

	/// <summary>
	/// Field EInterlaceMode
	/// </summary>
	[FlatBufferItem(9, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.InterlaceMode EInterlaceMode { get; set; }

	/// <summary>
	/// Field EaSampleRate
	/// </summary>
	[FlatBufferItem(10, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.SampleRate EaSampleRate { get; set; }

	/// <summary>
	/// Field EaPacketTime
	/// </summary>
	[FlatBufferItem(11, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.PacketTime EaPacketTime { get; set; }

	/// <summary>
	/// Field EaSampleMode
	/// </summary>
	[FlatBufferItem(12, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.SampleMode EaSampleMode { get; set; }

	/// <summary>
	/// Field EaNumChannels
	/// </summary>
	[FlatBufferItem(13, ForceWrite = true)]
	public virtual byte EaNumChannels { get; set; }

	/// <summary>
	/// Field VVideoMode
	/// </summary>
	[FlatBufferItem(14, ForceWrite = true)]
	public virtual VideoMode VVideoMode { get; set; }

	/// <summary>
	/// Field VWidth
	/// </summary>
	[FlatBufferItem(15, ForceWrite = true)]
	public virtual ushort VWidth { get; set; }

	/// <summary>
	/// Field VHeight
	/// </summary>
	[FlatBufferItem(16, ForceWrite = true)]
	public virtual ushort VHeight { get; set; }

	/// <summary>
	/// Field VDepth
	/// </summary>
	[FlatBufferItem(17, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.BitDepth VDepth { get; set; }

	/// <summary>
	/// Field VExactFrameRate
	/// </summary>
	[FlatBufferItem(18, ForceWrite = true)]
	public virtual float VExactFrameRate { get; set; }

	/// <summary>
	/// Field VColorspace
	/// </summary>
	[FlatBufferItem(19, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.Colorspace VColorspace { get; set; }

	/// <summary>
	/// Field VChroma
	/// </summary>
	[FlatBufferItem(20, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.Chroma VChroma { get; set; }

	/// <summary>
	/// Field VInterlaceMode
	/// </summary>
	[FlatBufferItem(21, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.InterlaceMode VInterlaceMode { get; set; }

	/// <summary>
	/// Field ASampleRate
	/// </summary>
	[FlatBufferItem(22, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.SampleRate ASampleRate { get; set; }

	/// <summary>
	/// Field APacketTime
	/// </summary>
	[FlatBufferItem(23, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.PacketTime APacketTime { get; set; }

	/// <summary>
	/// Field ASampleMode
	/// </summary>
	[FlatBufferItem(24, ForceWrite = true)]
	public virtual global::FENVAVEL.Echo.DataModels.SampleMode ASampleMode { get; set; }

	/// <summary>
	/// Field ANumChannels
	/// </summary>
	[FlatBufferItem(25, ForceWrite = true)]
	public virtual byte ANumChannels { get; set; }

	/// <summary>
	/// Field TWidth
	/// </summary>
	[FlatBufferItem(26, ForceWrite = true)]
	public virtual ushort TWidth { get; set; }

	/// <summary>
	/// Field THeight
	/// </summary>
	[FlatBufferItem(27, ForceWrite = true)]
	public virtual ushort THeight { get; set; }

	/// <summary>
	/// Field VEdgeInPacketCount
	/// </summary>
	[FlatBufferItem(28, ForceWrite = true)]
	public virtual uint VEdgeInPacketCount { get; set; }

	/// <summary>
	/// Field AEdgeInPacketCount
	/// </summary>
	[FlatBufferItem(29, ForceWrite = true)]
	public virtual uint AEdgeInPacketCount { get; set; }

	/// <summary>
	/// Field DEdgeInUsbRevision
	/// </summary>
	[FlatBufferItem(30, ForceWrite = true)]
	public virtual byte DEdgeInUsbRevision { get; set; }

	/// <summary>
	/// Field DEdgeInUsbLock
	/// </summary>
	[FlatBufferItem(31, ForceWrite = true)]
	public virtual byte DEdgeInUsbLock { get; set; }

	/// <summary>
	/// Field DEdgeInUsbMaxBuffersUsed
	/// </summary>
	[FlatBufferItem(32, ForceWrite = true)]
	public virtual byte DEdgeInUsbMaxBuffersUsed { get; set; }
}
