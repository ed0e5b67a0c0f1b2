/*
 * Holds one device status snapshot as a FlatBuffers table for FlatSharp: two nested VersionInfo
 * tables and fourteen unsigned integer fields, each in a fixed table slot. Clone builds a new
 * object through the copy constructor, while CopyFrom overwrites an existing object in place and
 * reuses any VersionInfo instance it already holds. Equals and GetHashCode walk the same sixteen
 * properties in the same order, so objects with equal values compare equal and hash alike. A
 * property added later must go into both constructors, CopyFrom, Equals and GetHashCode together,
 * or copies and comparisons will silently skip it.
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
    /// With BuildSerializer=false, FlatSharp builds no standalone serializer for this table, so it
    /// is read and written through the serializer of a type that contains it.
    /// </summary>
    [FlatBufferTable(BuildSerializer=false)]
    [FlatBufferMetadata(FlatBufferMetadataKind.FbsAttribute, "fs_forceWrite", "0")]
    [DebuggerTypeProxy("FENVAVEL.Echo.DataModels.DeviceStatus")]
    public class DeviceStatus : FENVAVEL.ICloneable<DeviceStatus>, System.IEquatable<DeviceStatus> 
    {
        #region ICloneable<DeviceStatus> impl
        /// <summary>
        /// The result is a separate object, so changing its scalar fields leaves this instance
        /// unchanged.
        /// </summary>
        public DeviceStatus Clone()
        {
            return new DeviceStatus(this);
        }
        
        public void CopyFrom(DeviceStatus other)
        {
            // A null source or a copy onto itself returns with every field unchanged.
            if (other == null || object.ReferenceEquals(this, other)) { return; }
            
            // When a VersionInfo is already present, its contents are overwritten in place, so
            // code holding a reference to that instance sees the new values.
            if (FpgaVersion != null)
            {
                this.FpgaVersion.CopyFrom(other.FpgaVersion);            
            }
            else
            {
                // The null-conditional keeps the field null when the source has none; otherwise
                // the field takes Clone's result instead of the source's reference.
                this.FpgaVersion = other.FpgaVersion?.Clone();
            }
            
            if (Rpu0Version != null)
            {
                this.Rpu0Version.CopyFrom(other.Rpu0Version);            
            }
            else
            {
                this.Rpu0Version = other.Rpu0Version?.Clone();
            }
            // The scalars are value types, so plain assignment copies each one, and later changes
            // on either object do not affect the other.
            this.SysMonPLTemperatureCurrent = other.SysMonPLTemperatureCurrent;
            this.SysMonPLTemperatureMaxMeasured = other.SysMonPLTemperatureMaxMeasured;
            this.ThumbnailStatus = other.ThumbnailStatus;
            this.MaxNumThumbnails = other.MaxNumThumbnails;
            this.R5OverrunCount = other.R5OverrunCount;
            this.A53OverrunCount = other.A53OverrunCount;
            this.LoopTime = other.LoopTime;
            this.LoopTimeFsync2SysData = other.LoopTimeFsync2SysData;
            this.LoopTimeSysData = other.LoopTimeSysData;
            this.LoopTimeSysStatus = other.LoopTimeSysStatus;
            this.MaxLoopTime = other.MaxLoopTime;
            this.MaxloopTimeFsync2SysData = other.MaxloopTimeFsync2SysData;
            this.MaxloopTimeSysData = other.MaxloopTimeSysData;
            this.MaxloopTimeSysStatus = other.MaxloopTimeSysStatus;
            
        }
        #endregion // ICloneable impl fulfillment.
        
        /// <summary>
        /// Compares all sixteen properties in declaration order and returns false at the first
        /// mismatch.
        /// </summary>
        public  bool Equals(DeviceStatus other) 
        {
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            // object.Equals treats two nulls as equal, a null and a non-null as unequal, and
            // otherwise defers to VersionInfo's own Equals.
            if (!object.Equals(FpgaVersion, other.FpgaVersion)) { return false; }
            if (!object.Equals(Rpu0Version, other.Rpu0Version)) { return false; }
            if (SysMonPLTemperatureCurrent != other.SysMonPLTemperatureCurrent) { return false; }
            if (SysMonPLTemperatureMaxMeasured != other.SysMonPLTemperatureMaxMeasured) { return false; }
            if (ThumbnailStatus != other.ThumbnailStatus) { return false; }
            if (MaxNumThumbnails != other.MaxNumThumbnails) { return false; }
            if (R5OverrunCount != other.R5OverrunCount) { return false; }
            if (A53OverrunCount != other.A53OverrunCount) { return false; }
            if (LoopTime != other.LoopTime) { return false; }
            if (LoopTimeFsync2SysData != other.LoopTimeFsync2SysData) { return false; }
            if (LoopTimeSysData != other.LoopTimeSysData) { return false; }
            if (LoopTimeSysStatus != other.LoopTimeSysStatus) { return false; }
            if (MaxLoopTime != other.MaxLoopTime) { return false; }
            if (MaxloopTimeFsync2SysData != other.MaxloopTimeFsync2SysData) { return false; }
            if (MaxloopTimeSysData != other.MaxloopTimeSysData) { return false; }
            if (MaxloopTimeSysStatus != other.MaxloopTimeSysStatus) { return false; }
            return true;
        }
        
        /// <summary>
        /// The as cast yields null for any other type, which the typed overload turns into false.
        /// Because the properties are virtual, a FlatSharp subclass holding the same values still
        /// compares equal to a plain instance.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as DeviceStatus);
        
        /// <summary>
        /// Hashes exactly the fields Equals compares, so equal objects get equal hashes. Every
        /// property is settable, so mutating an object used as a dictionary key or stored in a hash
        /// set changes its hash and can make it unfindable.
        /// </summary>
        public override int GetHashCode() 
        {
            var hash = new System.HashCode();
            hash.Add(FpgaVersion);
            hash.Add(Rpu0Version);
            hash.Add(SysMonPLTemperatureCurrent);
            hash.Add(SysMonPLTemperatureMaxMeasured);
            hash.Add(ThumbnailStatus);
            hash.Add(MaxNumThumbnails);
            hash.Add(R5OverrunCount);
            hash.Add(A53OverrunCount);
            hash.Add(LoopTime);
            hash.Add(LoopTimeFsync2SysData);
            hash.Add(LoopTimeSysData);
            hash.Add(LoopTimeSysStatus);
            hash.Add(MaxLoopTime);
            hash.Add(MaxloopTimeFsync2SysData);
            hash.Add(MaxloopTimeSysData);
            hash.Add(MaxloopTimeSysStatus);
            return hash.ToHashCode();
        }
        #region Constructors
        
        static DeviceStatus()
        {
        }
        
        /// <summary>
        /// Both version tables start as null and every scalar starts at zero. Because the scalars
        /// are ForceWrite, those zeros are still written out when the object is serialized.
        /// </summary>
        public DeviceStatus()
        {
            this.FpgaVersion = null;
            this.Rpu0Version = null;
            this.SysMonPLTemperatureCurrent = 0;
            this.SysMonPLTemperatureMaxMeasured = 0;
            this.ThumbnailStatus = 0;
            this.MaxNumThumbnails = 0;
            this.R5OverrunCount = 0;
            this.A53OverrunCount = 0;
            this.LoopTime = 0;
            this.LoopTimeFsync2SysData = 0;
            this.LoopTimeSysData = 0;
            this.LoopTimeSysStatus = 0;
            this.MaxLoopTime = 0;
            this.MaxloopTimeFsync2SysData = 0;
            this.MaxloopTimeSysData = 0;
            this.MaxloopTimeSysStatus = 0;
        }
        /// <summary>
        /// FlatSharp's deserializing subclasses call this constructor. It sets nothing, so field
        /// values come from the buffer rather than from the defaults above.
        /// </summary>
        protected DeviceStatus(FlatBufferDeserializationContext context)
        {
        
        }
        
        /// <summary>
        /// A null source throws NullReferenceException at the first field access, before any field
        /// is set.
        /// </summary>
        [SetsRequiredMembers]
        public DeviceStatus(DeviceStatus source)
        {
            this.FpgaVersion = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.FpgaVersion);
            this.Rpu0Version = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Rpu0Version);
            this.SysMonPLTemperatureCurrent = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.SysMonPLTemperatureCurrent);
            this.SysMonPLTemperatureMaxMeasured = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.SysMonPLTemperatureMaxMeasured);
            this.ThumbnailStatus = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.ThumbnailStatus);
            this.MaxNumThumbnails = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MaxNumThumbnails);
            this.R5OverrunCount = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.R5OverrunCount);
            this.A53OverrunCount = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.A53OverrunCount);
            this.LoopTime = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.LoopTime);
            this.LoopTimeFsync2SysData = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.LoopTimeFsync2SysData);
            this.LoopTimeSysData = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.LoopTimeSysData);
            this.LoopTimeSysStatus = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.LoopTimeSysStatus);
            this.MaxLoopTime = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MaxLoopTime);
            this.MaxloopTimeFsync2SysData = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MaxloopTimeFsync2SysData);
            this.MaxloopTimeSysData = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MaxloopTimeSysData);
            this.MaxloopTimeSysStatus = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MaxloopTimeSysStatus);
        }
        #endregion
        /// <summary>
        /// FlatSharp calls this hook after deserializing an instance; it does nothing here.
        /// </summary>
        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// Each FlatBufferItem index is the field's slot in the table, and indices 0 to 15 are
        /// fixed. Renumbering or reusing a slot makes existing buffers read into the wrong
        /// properties. This field has no ForceWrite, so a null version is simply left out of the
        /// buffer.
        /// </summary>
        [FlatBufferItem(0)]
        public virtual FENVAVEL.Echo.DataModels.VersionInfo FpgaVersion { get; set; }
        
        [FlatBufferItem(1)]
        public virtual FENVAVEL.Echo.DataModels.VersionInfo Rpu0Version { get; set; }
        
        /// <summary>
        /// ForceWrite writes the field even when it holds the default 0, so a reader can find it
        /// present in the buffer.
        /// </summary>
        [FlatBufferItem(2, ForceWrite = true)]
        public virtual uint SysMonPLTemperatureCurrent { get; set; }

        [FlatBufferItem(3, ForceWrite = true)]
        public virtual uint SysMonPLTemperatureMaxMeasured { get; set; }

        /// <summary>
        /// A ushort holds 0 to 65535.
        /// </summary>
        [FlatBufferItem(4, ForceWrite = true)]
        public virtual ushort ThumbnailStatus { get; set; }

        /// <summary>
        /// A byte holds 0 to 255. An unchecked cast of a larger count wraps; for example, (byte)300
        /// stores 44.
        /// </summary>
        [FlatBufferItem(5, ForceWrite = true)]
        public virtual byte MaxNumThumbnails { get; set; }

        [FlatBufferItem(6, ForceWrite = true)]
        public virtual uint R5OverrunCount { get; set; }

        [FlatBufferItem(7, ForceWrite = true)]
        public virtual uint A53OverrunCount { get; set; }

        [FlatBufferItem(8, ForceWrite = true)]
        public virtual uint LoopTime { get; set; }

        [FlatBufferItem(9, ForceWrite = true)]
        public virtual uint LoopTimeFsync2SysData { get; set; }

        [FlatBufferItem(10, ForceWrite = true)]
        public virtual uint LoopTimeSysData { get; set; }

        [FlatBufferItem(11, ForceWrite = true)]
        public virtual uint LoopTimeSysStatus { get; set; }

        [FlatBufferItem(12, ForceWrite = true)]
        public virtual uint MaxLoopTime { get; set; }

        [FlatBufferItem(13, ForceWrite = true)]
        public virtual uint MaxloopTimeFsync2SysData { get; set; }

        [FlatBufferItem(14, ForceWrite = true)]
        public virtual uint MaxloopTimeSysData { get; set; }

        [FlatBufferItem(15, ForceWrite = true)]
        public virtual uint MaxloopTimeSysStatus { get; set; }
    }
}
