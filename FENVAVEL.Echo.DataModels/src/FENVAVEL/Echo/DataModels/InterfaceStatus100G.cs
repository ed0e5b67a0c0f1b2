/*
 * Holds 99 mutable numeric properties for one network interface: counters, register values and
 * bandwidth figures. Each property is bound to a FlatSharp table field index from 0 to 98 and is
 * written even when it holds its default. The parameterless constructor starts every property at
 * zero. Clone builds a second instance through the copy constructor, and CopyFrom overwrites an
 * existing instance in place. Equals and GetHashCode compare and hash by value. CopyFrom, Equals,
 * GetHashCode and both property-assigning constructors each walk the same property list in index
 * order, so adding, removing or retyping a property means editing all of them together with the
 * property block.
 */
#pragma warning disable //Remove all build warnings

namespace FENVAVEL.Echo.DataModels
{
    /// <summary>
    /// Marks the class as a FlatSharp table. BuildSerializer = false asks FlatSharp not to build a
    /// root serializer for this type itself.
    /// </summary>
    [global::FlatSharp.Attributes.FlatBufferTable(BuildSerializer = false)]
    [global::FlatSharp.Attributes.FlatBufferMetadata(global::FlatSharp.Attributes.FlatBufferMetadataKind.ForceWrite, "fs_forceWrite","0")]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::FENVAVEL.Echo.DataModels.InterfaceStatus100G))]
    public class InterfaceStatus100G : FENVAVEL.ICloneable<InterfaceStatus100G>, global::System.IEquatable<InterfaceStatus100G>
    {
        /// <summary>
        /// Returns a new, separate instance built by the copy constructor. Every property is a
        /// value type, so changing a property on the clone afterwards leaves the original
        /// unchanged, and the reverse also holds.
        /// </summary>
        public InterfaceStatus100G Clone()
        {
            // Routing through the copy constructor keeps the property-by-property duplication in
            // one place. Clone needs no list of its own to keep in step with the properties.
            return new InterfaceStatus100G(this);
        }
    
        /// <summary>
        /// Overwrites every property of this instance with the values of other, so references
        /// already held elsewhere to this object see the new values. The object's identity is kept,
        /// unlike Clone, which hands back a different object.
        /// </summary>
        public void CopyFrom(InterfaceStatus100G other)
        {
            // A null source returns at once and leaves this instance untouched instead of
            // throwing. Copying onto itself would change nothing, so the self case also returns
            // early and skips 99 assignments.
            if (other == null || object.ReferenceEquals(this, other))
            {
                return;
            }
    
            // Writes go through the virtual setters in field-index order 0 to 98, the same order
            // used by Equals and GetHashCode. A subclass that overrides a setter therefore sees
            // each write here.
            this.EthInPacketCount = other.EthInPacketCount;
            this.EthOutPacketCount = other.EthOutPacketCount;
            this.PsInPacketCount = other.PsInPacketCount;
            this.PsOutPacketCount = other.PsOutPacketCount;
            this.EthTxStatusReg = other.EthTxStatusReg;
            this.EthRxStatusReg = other.EthRxStatusReg;
            this.EthStatusReg1 = other.EthStatusReg1;
            this.EthRxBlockLockReg = other.EthRxBlockLockReg;
            this.EthRxLaneSyncReg = other.EthRxLaneSyncReg;
            this.EthRxLaneSyncErrReg = other.EthRxLaneSyncErrReg;
            this.EthRxBadCode = other.EthRxBadCode;
            this.EthTxFrameError = other.EthTxFrameError;
            this.EthTxTotalPackets = other.EthTxTotalPackets;
            this.EthTxTotalGoodPackets = other.EthTxTotalGoodPackets;
            this.EthTxBadFcs = other.EthTxBadFcs;
            this.EthRxTotalPackets = other.EthRxTotalPackets;
            this.EthRxTotalGoodPackets = other.EthRxTotalGoodPackets;
            this.EthRxOversize = other.EthRxOversize;
            this.EthRxBadFcs = other.EthRxBadFcs;
            this.EthRxPacketBadFcs = other.EthRxPacketBadFcs;
            // The RS-FEC group at indices 20 to 25 is copied as plain uint values, so a counter
            // that has wrapped in the source arrives here with the same wrapped value.
            this.EthRxRsfecCorrectedCwInc = other.EthRxRsfecCorrectedCwInc;
            this.EthRxRsfecUncorrectedCwInc = other.EthRxRsfecUncorrectedCwInc;
            this.EthRxRsfecErrCount0Inc = other.EthRxRsfecErrCount0Inc;
            this.EthRxRsfecErrCount1Inc = other.EthRxRsfecErrCount1Inc;
            this.EthRxRsfecErrCount2Inc = other.EthRxRsfecErrCount2Inc;
            this.EthRxRsfecErrCount3Inc = other.EthRxRsfecErrCount3Inc;
            // The six float bandwidth values are copied bit for bit as stored, NaN included. A NaN
            // copied here will still make Equals report the two objects as different.
            this.EthTxTotalBandwidthGbps = other.EthTxTotalBandwidthGbps;
            this.EthRxTotalBandwidthGbps = other.EthRxTotalBandwidthGbps;
            this.EthTxMaxBandwidthGbps = other.EthTxMaxBandwidthGbps;
            this.EthTxMinBandwidthGbps = other.EthTxMinBandwidthGbps;
            this.EthRxMaxBandwidthGbps = other.EthRxMaxBandwidthGbps;
            this.EthRxMinBandwidthGbps = other.EthRxMinBandwidthGbps;
            this.EthRxLaneAmErrReg = other.EthRxLaneAmErrReg;
            this.EthRxLaneAmLenErrReg = other.EthRxLaneAmLenErrReg;
            this.EthRxLaneAmRepeatErrReg = other.EthRxLaneAmRepeatErrReg;
            this.EthRxPcslDemuxed = other.EthRxPcslDemuxed;
            this.EthRxPcsLaneNumReg1 = other.EthRxPcsLaneNumReg1;
            this.EthRxPcsLaneNumReg2 = other.EthRxPcsLaneNumReg2;
            this.EthRxPcsLaneNumReg3 = other.EthRxPcsLaneNumReg3;
            this.EthRxPcsLaneNumReg4 = other.EthRxPcsLaneNumReg4;
            this.EthRxBipOverrideReg = other.EthRxBipOverrideReg;
            this.EthCycleCount = other.EthCycleCount;
            // The twenty EthRxBipErr properties, numbered 0 to 19, follow in ascending suffix
            // order. Missing one in this run would leave that property with its earlier value
            // after CopyFrom.
            this.EthRxBipErr0 = other.EthRxBipErr0;
            this.EthRxBipErr1 = other.EthRxBipErr1;
            this.EthRxBipErr2 = other.EthRxBipErr2;
            this.EthRxBipErr3 = other.EthRxBipErr3;
            this.EthRxBipErr4 = other.EthRxBipErr4;
            this.EthRxBipErr5 = other.EthRxBipErr5;
            this.EthRxBipErr6 = other.EthRxBipErr6;
            this.EthRxBipErr7 = other.EthRxBipErr7;
            this.EthRxBipErr8 = other.EthRxBipErr8;
            this.EthRxBipErr9 = other.EthRxBipErr9;
            this.EthRxBipErr10 = other.EthRxBipErr10;
            this.EthRxBipErr11 = other.EthRxBipErr11;
            this.EthRxBipErr12 = other.EthRxBipErr12;
            this.EthRxBipErr13 = other.EthRxBipErr13;
            this.EthRxBipErr14 = other.EthRxBipErr14;
            this.EthRxBipErr15 = other.EthRxBipErr15;
            this.EthRxBipErr16 = other.EthRxBipErr16;
            this.EthRxBipErr17 = other.EthRxBipErr17;
            this.EthRxBipErr18 = other.EthRxBipErr18;
            this.EthRxBipErr19 = other.EthRxBipErr19;
            // The twenty EthRxFramingErr properties, numbered 0 to 19, are copied in suffix order,
            // matching their field indices 62 to 81.
            this.EthRxFramingErr0 = other.EthRxFramingErr0;
            this.EthRxFramingErr1 = other.EthRxFramingErr1;
            this.EthRxFramingErr2 = other.EthRxFramingErr2;
            this.EthRxFramingErr3 = other.EthRxFramingErr3;
            this.EthRxFramingErr4 = other.EthRxFramingErr4;
            this.EthRxFramingErr5 = other.EthRxFramingErr5;
            this.EthRxFramingErr6 = other.EthRxFramingErr6;
            this.EthRxFramingErr7 = other.EthRxFramingErr7;
            this.EthRxFramingErr8 = other.EthRxFramingErr8;
            this.EthRxFramingErr9 = other.EthRxFramingErr9;
            this.EthRxFramingErr10 = other.EthRxFramingErr10;
            this.EthRxFramingErr11 = other.EthRxFramingErr11;
            this.EthRxFramingErr12 = other.EthRxFramingErr12;
            this.EthRxFramingErr13 = other.EthRxFramingErr13;
            this.EthRxFramingErr14 = other.EthRxFramingErr14;
            this.EthRxFramingErr15 = other.EthRxFramingErr15;
            this.EthRxFramingErr16 = other.EthRxFramingErr16;
            this.EthRxFramingErr17 = other.EthRxFramingErr17;
            this.EthRxFramingErr18 = other.EthRxFramingErr18;
            this.EthRxFramingErr19 = other.EthRxFramingErr19;
            // The ulong byte totals are assigned whole, so values above the uint range, for
            // example 5,000,000,000, come across without truncation.
            this.EthTxTotalBytes = other.EthTxTotalBytes;
            this.EthTxTotalGoodBytes = other.EthTxTotalGoodBytes;
            this.EthTxPacketLarge = other.EthTxPacketLarge;
            this.EthTxPacketSmall = other.EthTxPacketSmall;
            this.EthTxUnicast = other.EthTxUnicast;
            this.EthTxMulticast = other.EthTxMulticast;
            this.EthTxBroadcast = other.EthTxBroadcast;
            this.EthTxVlan = other.EthTxVlan;
            this.EthTxPause = other.EthTxPause;
            this.EthTxUserPause = other.EthTxUserPause;
            this.EthRxTotalBytes = other.EthRxTotalBytes;
            this.EthRxTotalGoodBytes = other.EthRxTotalGoodBytes;
            this.EthRxPacketLarge = other.EthRxPacketLarge;
            this.EthRxPacketSmall = other.EthRxPacketSmall;
            this.EthRxUndersize = other.EthRxUndersize;
            this.EthRxFragment = other.EthRxFragment;
            // This is the last property copied, at field index 98. A property added after it must
            // also be added here, or CopyFrom will leave the destination's old value in place.
            this.EthRxRsfecCwInc = other.EthRxRsfecCwInc;
        }
    
        /// <summary>
        /// Returns false for null and true for the same reference. Otherwise it compares the
        /// properties one by one in index order and stops at the first mismatch. Example: two
        /// instances that differ only in EthRxRsfecCwInc pass 98 comparisons and then return false
        /// on the last one.
        /// </summary>
        public bool Equals(InterfaceStatus100G other)
        {
            // A null argument is never equal, which also covers the null that the object overload
            // produces for arguments of another type.
            if (other == null)
            {
                return false;
            }
            // Same-reference check: it returns true without comparing fields, so an instance
            // holding a NaN bandwidth still equals itself, even though the float comparisons below
            // would say otherwise.
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
    
            // The first property checked. Two instances differing here, for example
            // EthInPacketCount 10 against 11, return false after a single comparison.
            if (this.EthInPacketCount != other.EthInPacketCount)
            {
                return false;
            }
            if (this.EthOutPacketCount != other.EthOutPacketCount)
            {
                return false;
            }
            if (this.PsInPacketCount != other.PsInPacketCount)
            {
                return false;
            }
            if (this.PsOutPacketCount != other.PsOutPacketCount)
            {
                return false;
            }
            // The register-like properties are compared as whole numbers. Equals does not mask or
            // inspect individual bits, so any bit difference counts as unequal.
            if (this.EthTxStatusReg != other.EthTxStatusReg)
            {
                return false;
            }
            if (this.EthRxStatusReg != other.EthRxStatusReg)
            {
                return false;
            }
            if (this.EthStatusReg1 != other.EthStatusReg1)
            {
                return false;
            }
            if (this.EthRxBlockLockReg != other.EthRxBlockLockReg)
            {
                return false;
            }
            if (this.EthRxLaneSyncReg != other.EthRxLaneSyncReg)
            {
                return false;
            }
            if (this.EthRxLaneSyncErrReg != other.EthRxLaneSyncErrReg)
            {
                return false;
            }
            if (this.EthRxBadCode != other.EthRxBadCode)
            {
                return false;
            }
            if (this.EthTxFrameError != other.EthTxFrameError)
            {
                return false;
            }
            if (this.EthTxTotalPackets != other.EthTxTotalPackets)
            {
                return false;
            }
            if (this.EthTxTotalGoodPackets != other.EthTxTotalGoodPackets)
            {
                return false;
            }
            if (this.EthTxBadFcs != other.EthTxBadFcs)
            {
                return false;
            }
            if (this.EthRxTotalPackets != other.EthRxTotalPackets)
            {
                return false;
            }
            if (this.EthRxTotalGoodPackets != other.EthRxTotalGoodPackets)
            {
                return false;
            }
            if (this.EthRxOversize != other.EthRxOversize)
            {
                return false;
            }
            if (this.EthRxBadFcs != other.EthRxBadFcs)
            {
                return false;
            }
            if (this.EthRxPacketBadFcs != other.EthRxPacketBadFcs)
            {
                return false;
            }
            if (this.EthRxRsfecCorrectedCwInc != other.EthRxRsfecCorrectedCwInc)
            {
                return false;
            }
            if (this.EthRxRsfecUncorrectedCwInc != other.EthRxRsfecUncorrectedCwInc)
            {
                return false;
            }
            if (this.EthRxRsfecErrCount0Inc != other.EthRxRsfecErrCount0Inc)
            {
                return false;
            }
            if (this.EthRxRsfecErrCount1Inc != other.EthRxRsfecErrCount1Inc)
            {
                return false;
            }
            if (this.EthRxRsfecErrCount2Inc != other.EthRxRsfecErrCount2Inc)
            {
                return false;
            }
            if (this.EthRxRsfecErrCount3Inc != other.EthRxRsfecErrCount3Inc)
            {
                return false;
            }
            // The float comparisons use IEEE semantics. NaN != NaN is true, so two distinct
            // objects both holding NaN here compare unequal, while 0.0f and -0.0f compare equal.
            // Bandwidths computed separately that differ only in the last bit also count as
            // different.
            if (this.EthTxTotalBandwidthGbps != other.EthTxTotalBandwidthGbps)
            {
                return false;
            }
            if (this.EthRxTotalBandwidthGbps != other.EthRxTotalBandwidthGbps)
            {
                return false;
            }
            if (this.EthTxMaxBandwidthGbps != other.EthTxMaxBandwidthGbps)
            {
                return false;
            }
            if (this.EthTxMinBandwidthGbps != other.EthTxMinBandwidthGbps)
            {
                return false;
            }
            if (this.EthRxMaxBandwidthGbps != other.EthRxMaxBandwidthGbps)
            {
                return false;
            }
            if (this.EthRxMinBandwidthGbps != other.EthRxMinBandwidthGbps)
            {
                return false;
            }
            if (this.EthRxLaneAmErrReg != other.EthRxLaneAmErrReg)
            {
                return false;
            }
            if (this.EthRxLaneAmLenErrReg != other.EthRxLaneAmLenErrReg)
            {
                return false;
            }
            if (this.EthRxLaneAmRepeatErrReg != other.EthRxLaneAmRepeatErrReg)
            {
                return false;
            }
            if (this.EthRxPcslDemuxed != other.EthRxPcslDemuxed)
            {
                return false;
            }
            if (this.EthRxPcsLaneNumReg1 != other.EthRxPcsLaneNumReg1)
            {
                return false;
            }
            if (this.EthRxPcsLaneNumReg2 != other.EthRxPcsLaneNumReg2)
            {
                return false;
            }
            if (this.EthRxPcsLaneNumReg3 != other.EthRxPcsLaneNumReg3)
            {
                return false;
            }
            if (this.EthRxPcsLaneNumReg4 != other.EthRxPcsLaneNumReg4)
            {
                return false;
            }
            if (this.EthRxBipOverrideReg != other.EthRxBipOverrideReg)
            {
                return false;
            }
            if (this.EthCycleCount != other.EthCycleCount)
            {
                return false;
            }
            // The EthRxBipErr0 to EthRxBipErr19 run, checked in suffix order. Equality needs all
            // twenty to match.
            if (this.EthRxBipErr0 != other.EthRxBipErr0)
            {
                return false;
            }
            if (this.EthRxBipErr1 != other.EthRxBipErr1)
            {
                return false;
            }
            if (this.EthRxBipErr2 != other.EthRxBipErr2)
            {
                return false;
            }
            if (this.EthRxBipErr3 != other.EthRxBipErr3)
            {
                return false;
            }
            if (this.EthRxBipErr4 != other.EthRxBipErr4)
            {
                return false;
            }
            if (this.EthRxBipErr5 != other.EthRxBipErr5)
            {
                return false;
            }
            if (this.EthRxBipErr6 != other.EthRxBipErr6)
            {
                return false;
            }
            if (this.EthRxBipErr7 != other.EthRxBipErr7)
            {
                return false;
            }
            if (this.EthRxBipErr8 != other.EthRxBipErr8)
            {
                return false;
            }
            if (this.EthRxBipErr9 != other.EthRxBipErr9)
            {
                return false;
            }
            if (this.EthRxBipErr10 != other.EthRxBipErr10)
            {
                return false;
            }
            if (this.EthRxBipErr11 != other.EthRxBipErr11)
            {
                return false;
            }
            if (this.EthRxBipErr12 != other.EthRxBipErr12)
            {
                return false;
            }
            if (this.EthRxBipErr13 != other.EthRxBipErr13)
            {
                return false;
            }
            if (this.EthRxBipErr14 != other.EthRxBipErr14)
            {
                return false;
            }
            if (this.EthRxBipErr15 != other.EthRxBipErr15)
            {
                return false;
            }
            if (this.EthRxBipErr16 != other.EthRxBipErr16)
            {
                return false;
            }
            if (this.EthRxBipErr17 != other.EthRxBipErr17)
            {
                return false;
            }
            if (this.EthRxBipErr18 != other.EthRxBipErr18)
            {
                return false;
            }
            if (this.EthRxBipErr19 != other.EthRxBipErr19)
            {
                return false;
            }
            // The EthRxFramingErr0 to EthRxFramingErr19 run. As with the other runs, the first
            // differing counter ends the method.
            if (this.EthRxFramingErr0 != other.EthRxFramingErr0)
            {
                return false;
            }
            if (this.EthRxFramingErr1 != other.EthRxFramingErr1)
            {
                return false;
            }
            if (this.EthRxFramingErr2 != other.EthRxFramingErr2)
            {
                return false;
            }
            if (this.EthRxFramingErr3 != other.EthRxFramingErr3)
            {
                return false;
            }
            if (this.EthRxFramingErr4 != other.EthRxFramingErr4)
            {
                return false;
            }
            if (this.EthRxFramingErr5 != other.EthRxFramingErr5)
            {
                return false;
            }
            if (this.EthRxFramingErr6 != other.EthRxFramingErr6)
            {
                return false;
            }
            if (this.EthRxFramingErr7 != other.EthRxFramingErr7)
            {
                return false;
            }
            if (this.EthRxFramingErr8 != other.EthRxFramingErr8)
            {
                return false;
            }
            if (this.EthRxFramingErr9 != other.EthRxFramingErr9)
            {
                return false;
            }
            if (this.EthRxFramingErr10 != other.EthRxFramingErr10)
            {
                return false;
            }
            if (this.EthRxFramingErr11 != other.EthRxFramingErr11)
            {
                return false;
            }
            if (this.EthRxFramingErr12 != other.EthRxFramingErr12)
            {
                return false;
            }
            if (this.EthRxFramingErr13 != other.EthRxFramingErr13)
            {
                return false;
            }
            if (this.EthRxFramingErr14 != other.EthRxFramingErr14)
            {
                return false;
            }
            if (this.EthRxFramingErr15 != other.EthRxFramingErr15)
            {
                return false;
            }
            if (this.EthRxFramingErr16 != other.EthRxFramingErr16)
            {
                return false;
            }
            if (this.EthRxFramingErr17 != other.EthRxFramingErr17)
            {
                return false;
            }
            if (this.EthRxFramingErr18 != other.EthRxFramingErr18)
            {
                return false;
            }
            if (this.EthRxFramingErr19 != other.EthRxFramingErr19)
            {
                return false;
            }
            // The ulong totals are compared across their full 64-bit value.
            if (this.EthTxTotalBytes != other.EthTxTotalBytes)
            {
                return false;
            }
            if (this.EthTxTotalGoodBytes != other.EthTxTotalGoodBytes)
            {
                return false;
            }
            if (this.EthTxPacketLarge != other.EthTxPacketLarge)
            {
                return false;
            }
            if (this.EthTxPacketSmall != other.EthTxPacketSmall)
            {
                return false;
            }
            if (this.EthTxUnicast != other.EthTxUnicast)
            {
                return false;
            }
            if (this.EthTxMulticast != other.EthTxMulticast)
            {
                return false;
            }
            if (this.EthTxBroadcast != other.EthTxBroadcast)
            {
                return false;
            }
            if (this.EthTxVlan != other.EthTxVlan)
            {
                return false;
            }
            if (this.EthTxPause != other.EthTxPause)
            {
                return false;
            }
            if (this.EthTxUserPause != other.EthTxUserPause)
            {
                return false;
            }
            if (this.EthRxTotalBytes != other.EthRxTotalBytes)
            {
                return false;
            }
            if (this.EthRxTotalGoodBytes != other.EthRxTotalGoodBytes)
            {
                return false;
            }
            if (this.EthRxPacketLarge != other.EthRxPacketLarge)
            {
                return false;
            }
            if (this.EthRxPacketSmall != other.EthRxPacketSmall)
            {
                return false;
            }
            if (this.EthRxUndersize != other.EthRxUndersize)
            {
                return false;
            }
            if (this.EthRxFragment != other.EthRxFragment)
            {
                return false;
            }
            // This is the final comparison and must stay in step with the property list. A
            // property left out here would make objects that differ only in that property compare
            // equal.
            if (this.EthRxRsfecCwInc != other.EthRxRsfecCwInc)
            {
                return false;
            }
    
            // Reached only when every compared property matched.
            return true;
        }
    
        /// <summary>
        /// The as cast turns null or an object of another type into null, which the typed overload
        /// maps to false. An instance of a derived type passes the cast and is compared on these
        /// properties alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as InterfaceStatus100G);
        }
    
        /// <summary>
        /// Feeds every property into System.HashCode in the same order and over the same set that
        /// Equals compares, so instances that are equal produce equal hashes. System.HashCode is
        /// seeded per process, so the value changes between runs and is not suitable for storing.
        /// Because the properties are mutable, changing one after the object is placed in a
        /// hash-based collection makes it impossible to find there.
        /// </summary>
        public override int GetHashCode()
        {
            // The HashCode accumulator is a struct local to this call, so concurrent calls on
            // different instances do not share state.
            var hashCode = new System.HashCode();
            // The order of the Add calls affects the result. Swapping two of them changes the hash
            // for most inputs, although equal objects would still hash alike.
            hashCode.Add(this.EthInPacketCount);
            hashCode.Add(this.EthOutPacketCount);
            hashCode.Add(this.PsInPacketCount);
            hashCode.Add(this.PsOutPacketCount);
            hashCode.Add(this.EthTxStatusReg);
            hashCode.Add(this.EthRxStatusReg);
            hashCode.Add(this.EthStatusReg1);
            hashCode.Add(this.EthRxBlockLockReg);
            hashCode.Add(this.EthRxLaneSyncReg);
            hashCode.Add(this.EthRxLaneSyncErrReg);
            hashCode.Add(this.EthRxBadCode);
            hashCode.Add(this.EthTxFrameError);
            hashCode.Add(this.EthTxTotalPackets);
            hashCode.Add(this.EthTxTotalGoodPackets);
            hashCode.Add(this.EthTxBadFcs);
            hashCode.Add(this.EthRxTotalPackets);
            hashCode.Add(this.EthRxTotalGoodPackets);
            hashCode.Add(this.EthRxOversize);
            hashCode.Add(this.EthRxBadFcs);
            hashCode.Add(this.EthRxPacketBadFcs);
            hashCode.Add(this.EthRxRsfecCorrectedCwInc);
            hashCode.Add(this.EthRxRsfecUncorrectedCwInc);
            hashCode.Add(this.EthRxRsfecErrCount0Inc);
            hashCode.Add(this.EthRxRsfecErrCount1Inc);
            hashCode.Add(this.EthRxRsfecErrCount2Inc);
            hashCode.Add(this.EthRxRsfecErrCount3Inc);
            // The float properties are hashed through float.GetHashCode, each as its own value.
            hashCode.Add(this.EthTxTotalBandwidthGbps);
            hashCode.Add(this.EthRxTotalBandwidthGbps);
            hashCode.Add(this.EthTxMaxBandwidthGbps);
            hashCode.Add(this.EthTxMinBandwidthGbps);
            hashCode.Add(this.EthRxMaxBandwidthGbps);
            hashCode.Add(this.EthRxMinBandwidthGbps);
            hashCode.Add(this.EthRxLaneAmErrReg);
            hashCode.Add(this.EthRxLaneAmLenErrReg);
            hashCode.Add(this.EthRxLaneAmRepeatErrReg);
            hashCode.Add(this.EthRxPcslDemuxed);
            hashCode.Add(this.EthRxPcsLaneNumReg1);
            hashCode.Add(this.EthRxPcsLaneNumReg2);
            hashCode.Add(this.EthRxPcsLaneNumReg3);
            hashCode.Add(this.EthRxPcsLaneNumReg4);
            hashCode.Add(this.EthRxBipOverrideReg);
            hashCode.Add(this.EthCycleCount);
            hashCode.Add(this.EthRxBipErr0);
            hashCode.Add(this.EthRxBipErr1);
            hashCode.Add(this.EthRxBipErr2);
            hashCode.Add(this.EthRxBipErr3);
            hashCode.Add(this.EthRxBipErr4);
            hashCode.Add(this.EthRxBipErr5);
            hashCode.Add(this.EthRxBipErr6);
            hashCode.Add(this.EthRxBipErr7);
            hashCode.Add(this.EthRxBipErr8);
            hashCode.Add(this.EthRxBipErr9);
            hashCode.Add(this.EthRxBipErr10);
            hashCode.Add(this.EthRxBipErr11);
            hashCode.Add(this.EthRxBipErr12);
            hashCode.Add(this.EthRxBipErr13);
            hashCode.Add(this.EthRxBipErr14);
            hashCode.Add(this.EthRxBipErr15);
            hashCode.Add(this.EthRxBipErr16);
            hashCode.Add(this.EthRxBipErr17);
            hashCode.Add(this.EthRxBipErr18);
            hashCode.Add(this.EthRxBipErr19);
            hashCode.Add(this.EthRxFramingErr0);
            hashCode.Add(this.EthRxFramingErr1);
            hashCode.Add(this.EthRxFramingErr2);
            hashCode.Add(this.EthRxFramingErr3);
            hashCode.Add(this.EthRxFramingErr4);
            hashCode.Add(this.EthRxFramingErr5);
            hashCode.Add(this.EthRxFramingErr6);
            hashCode.Add(this.EthRxFramingErr7);
            hashCode.Add(this.EthRxFramingErr8);
            hashCode.Add(this.EthRxFramingErr9);
            hashCode.Add(this.EthRxFramingErr10);
            hashCode.Add(this.EthRxFramingErr11);
            hashCode.Add(this.EthRxFramingErr12);
            hashCode.Add(this.EthRxFramingErr13);
            hashCode.Add(this.EthRxFramingErr14);
            hashCode.Add(this.EthRxFramingErr15);
            hashCode.Add(this.EthRxFramingErr16);
            hashCode.Add(this.EthRxFramingErr17);
            hashCode.Add(this.EthRxFramingErr18);
            hashCode.Add(this.EthRxFramingErr19);
            // The ulong totals contribute their full 64-bit values to the hash.
            hashCode.Add(this.EthTxTotalBytes);
            hashCode.Add(this.EthTxTotalGoodBytes);
            hashCode.Add(this.EthTxPacketLarge);
            hashCode.Add(this.EthTxPacketSmall);
            hashCode.Add(this.EthTxUnicast);
            hashCode.Add(this.EthTxMulticast);
            hashCode.Add(this.EthTxBroadcast);
            hashCode.Add(this.EthTxVlan);
            hashCode.Add(this.EthTxPause);
            hashCode.Add(this.EthTxUserPause);
            hashCode.Add(this.EthRxTotalBytes);
            hashCode.Add(this.EthRxTotalGoodBytes);
            hashCode.Add(this.EthRxPacketLarge);
            hashCode.Add(this.EthRxPacketSmall);
            hashCode.Add(this.EthRxUndersize);
            hashCode.Add(this.EthRxFragment);
            // Must mirror the last comparison in Equals. A property hashed here but not compared
            // there, or the reverse, breaks the rule that equal objects hash equally.
            hashCode.Add(this.EthRxRsfecCwInc);
            // Finalizes the accumulated values into a single int. The accumulator is used once, in
            // this call only.
            return hashCode.ToHashCode();
        }
    
        /// <summary>
        /// Sets every property to zero through its virtual setter. Two fresh instances are
        /// therefore equal and produce the same hash, and with ForceWrite each zero still gets
        /// written out.
        /// </summary>
        public InterfaceStatus100G()
        {
            // The uint properties start at 0, the low end of their 0 to 4,294,967,295 range.
            this.EthInPacketCount = default(uint);
            this.EthOutPacketCount = default(uint);
            this.PsInPacketCount = default(uint);
            this.PsOutPacketCount = default(uint);
            // The byte and ushort properties also start at 0. Their upper limits are 255 and
            // 65,535.
            this.EthTxStatusReg = default(byte);
            this.EthRxStatusReg = default(ushort);
            this.EthStatusReg1 = default(byte);
            this.EthRxBlockLockReg = default(uint);
            this.EthRxLaneSyncReg = default(uint);
            this.EthRxLaneSyncErrReg = default(uint);
            this.EthRxBadCode = default(byte);
            this.EthTxFrameError = default(uint);
            this.EthTxTotalPackets = default(uint);
            this.EthTxTotalGoodPackets = default(uint);
            this.EthTxBadFcs = default(uint);
            this.EthRxTotalPackets = default(uint);
            this.EthRxTotalGoodPackets = default(uint);
            this.EthRxOversize = default(uint);
            this.EthRxBadFcs = default(uint);
            this.EthRxPacketBadFcs = default(uint);
            this.EthRxRsfecCorrectedCwInc = default(uint);
            this.EthRxRsfecUncorrectedCwInc = default(uint);
            this.EthRxRsfecErrCount0Inc = default(uint);
            this.EthRxRsfecErrCount1Inc = default(uint);
            this.EthRxRsfecErrCount2Inc = default(uint);
            this.EthRxRsfecErrCount3Inc = default(uint);
            // The bandwidth floats start at 0.0f, not NaN, so a fresh instance compares equal to
            // another fresh one.
            this.EthTxTotalBandwidthGbps = default(float);
            this.EthRxTotalBandwidthGbps = default(float);
            this.EthTxMaxBandwidthGbps = default(float);
            this.EthTxMinBandwidthGbps = default(float);
            this.EthRxMaxBandwidthGbps = default(float);
            this.EthRxMinBandwidthGbps = default(float);
            this.EthRxLaneAmErrReg = default(uint);
            this.EthRxLaneAmLenErrReg = default(uint);
            this.EthRxLaneAmRepeatErrReg = default(uint);
            this.EthRxPcslDemuxed = default(uint);
            this.EthRxPcsLaneNumReg1 = default(uint);
            this.EthRxPcsLaneNumReg2 = default(uint);
            this.EthRxPcsLaneNumReg3 = default(uint);
            this.EthRxPcsLaneNumReg4 = default(uint);
            this.EthRxBipOverrideReg = default(uint);
            this.EthCycleCount = default(uint);
            this.EthRxBipErr0 = default(uint);
            this.EthRxBipErr1 = default(uint);
            this.EthRxBipErr2 = default(uint);
            this.EthRxBipErr3 = default(uint);
            this.EthRxBipErr4 = default(uint);
            this.EthRxBipErr5 = default(uint);
            this.EthRxBipErr6 = default(uint);
            this.EthRxBipErr7 = default(uint);
            this.EthRxBipErr8 = default(uint);
            this.EthRxBipErr9 = default(uint);
            this.EthRxBipErr10 = default(uint);
            this.EthRxBipErr11 = default(uint);
            this.EthRxBipErr12 = default(uint);
            this.EthRxBipErr13 = default(uint);
            this.EthRxBipErr14 = default(uint);
            this.EthRxBipErr15 = default(uint);
            this.EthRxBipErr16 = default(uint);
            this.EthRxBipErr17 = default(uint);
            this.EthRxBipErr18 = default(uint);
            this.EthRxBipErr19 = default(uint);
            this.EthRxFramingErr0 = default(uint);
            this.EthRxFramingErr1 = default(uint);
            this.EthRxFramingErr2 = default(uint);
            this.EthRxFramingErr3 = default(uint);
            this.EthRxFramingErr4 = default(uint);
            this.EthRxFramingErr5 = default(uint);
            this.EthRxFramingErr6 = default(uint);
            this.EthRxFramingErr7 = default(uint);
            this.EthRxFramingErr8 = default(uint);
            this.EthRxFramingErr9 = default(uint);
            this.EthRxFramingErr10 = default(uint);
            this.EthRxFramingErr11 = default(uint);
            this.EthRxFramingErr12 = default(uint);
            this.EthRxFramingErr13 = default(uint);
            this.EthRxFramingErr14 = default(uint);
            this.EthRxFramingErr15 = default(uint);
            this.EthRxFramingErr16 = default(uint);
            this.EthRxFramingErr17 = default(uint);
            this.EthRxFramingErr18 = default(uint);
            this.EthRxFramingErr19 = default(uint);
            // The ulong byte totals start at 0 of their 0 to 18,446,744,073,709,551,615 range.
            this.EthTxTotalBytes = default(ulong);
            this.EthTxTotalGoodBytes = default(ulong);
            this.EthTxPacketLarge = default(uint);
            this.EthTxPacketSmall = default(uint);
            this.EthTxUnicast = default(uint);
            this.EthTxMulticast = default(uint);
            this.EthTxBroadcast = default(uint);
            this.EthTxVlan = default(uint);
            this.EthTxPause = default(uint);
            this.EthTxUserPause = default(uint);
            this.EthRxTotalBytes = default(ulong);
            this.EthRxTotalGoodBytes = default(ulong);
            this.EthRxPacketLarge = default(uint);
            this.EthRxPacketSmall = default(uint);
            this.EthRxUndersize = default(uint);
            this.EthRxFragment = default(uint);
            // This is the last assignment and must stay in step with field index 98.
            this.EthRxRsfecCwInc = default(uint);
        }
        /// <summary>
        /// This constructor takes a FlatSharp deserialization context and assigns no property.
        /// Properties of an instance built this way hold the runtime's zero values unless a
        /// subclass supplies them.
        /// </summary>
        protected InterfaceStatus100G(global::FlatSharp.FlatBufferDeserializationContext context)
        {
        }
    
        /// <summary>
        /// SetsRequiredMembers tells the C# compiler that this constructor sets all required
        /// members, so new InterfaceStatus100G(other) compiles without an object initializer. A
        /// null source throws NullReferenceException on the first property read, before anything is
        /// assigned.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        public InterfaceStatus100G(InterfaceStatus100G source)
        {
            // Each source value passes through the shared Clone helper and is then assigned
            // through the virtual setter, in the same index order used elsewhere.
            this.EthInPacketCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthInPacketCount);
            this.EthOutPacketCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthOutPacketCount);
            this.PsInPacketCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.PsInPacketCount);
            this.PsOutPacketCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.PsOutPacketCount);
            // The byte and ushort values pass through the same helper, which is called with each
            // property's own type.
            this.EthTxStatusReg = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxStatusReg);
            this.EthRxStatusReg = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxStatusReg);
            this.EthStatusReg1 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthStatusReg1);
            this.EthRxBlockLockReg = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBlockLockReg);
            this.EthRxLaneSyncReg = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxLaneSyncReg);
            this.EthRxLaneSyncErrReg = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxLaneSyncErrReg);
            this.EthRxBadCode = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBadCode);
            this.EthTxFrameError = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxFrameError);
            this.EthTxTotalPackets = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxTotalPackets);
            this.EthTxTotalGoodPackets = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxTotalGoodPackets);
            this.EthTxBadFcs = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxBadFcs);
            this.EthRxTotalPackets = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxTotalPackets);
            this.EthRxTotalGoodPackets = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxTotalGoodPackets);
            this.EthRxOversize = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxOversize);
            this.EthRxBadFcs = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBadFcs);
            this.EthRxPacketBadFcs = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxPacketBadFcs);
            this.EthRxRsfecCorrectedCwInc = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxRsfecCorrectedCwInc);
            this.EthRxRsfecUncorrectedCwInc = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxRsfecUncorrectedCwInc);
            this.EthRxRsfecErrCount0Inc = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxRsfecErrCount0Inc);
            this.EthRxRsfecErrCount1Inc = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxRsfecErrCount1Inc);
            this.EthRxRsfecErrCount2Inc = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxRsfecErrCount2Inc);
            this.EthRxRsfecErrCount3Inc = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxRsfecErrCount3Inc);
            // The float bandwidths are routed through the helper like every other property, so NaN
            // values in the source pass through to the new instance as well.
            this.EthTxTotalBandwidthGbps = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxTotalBandwidthGbps);
            this.EthRxTotalBandwidthGbps = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxTotalBandwidthGbps);
            this.EthTxMaxBandwidthGbps = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxMaxBandwidthGbps);
            this.EthTxMinBandwidthGbps = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxMinBandwidthGbps);
            this.EthRxMaxBandwidthGbps = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxMaxBandwidthGbps);
            this.EthRxMinBandwidthGbps = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxMinBandwidthGbps);
            this.EthRxLaneAmErrReg = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxLaneAmErrReg);
            this.EthRxLaneAmLenErrReg = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxLaneAmLenErrReg);
            this.EthRxLaneAmRepeatErrReg = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxLaneAmRepeatErrReg);
            this.EthRxPcslDemuxed = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxPcslDemuxed);
            this.EthRxPcsLaneNumReg1 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxPcsLaneNumReg1);
            this.EthRxPcsLaneNumReg2 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxPcsLaneNumReg2);
            this.EthRxPcsLaneNumReg3 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxPcsLaneNumReg3);
            this.EthRxPcsLaneNumReg4 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxPcsLaneNumReg4);
            this.EthRxBipOverrideReg = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipOverrideReg);
            this.EthCycleCount = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthCycleCount);
            // The EthRxBipErr run, numbered 0 to 19, is handled in suffix order.
            this.EthRxBipErr0 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr0);
            this.EthRxBipErr1 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr1);
            this.EthRxBipErr2 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr2);
            this.EthRxBipErr3 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr3);
            this.EthRxBipErr4 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr4);
            this.EthRxBipErr5 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr5);
            this.EthRxBipErr6 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr6);
            this.EthRxBipErr7 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr7);
            this.EthRxBipErr8 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr8);
            this.EthRxBipErr9 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr9);
            this.EthRxBipErr10 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr10);
            this.EthRxBipErr11 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr11);
            this.EthRxBipErr12 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr12);
            this.EthRxBipErr13 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr13);
            this.EthRxBipErr14 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr14);
            this.EthRxBipErr15 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr15);
            this.EthRxBipErr16 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr16);
            this.EthRxBipErr17 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr17);
            this.EthRxBipErr18 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr18);
            this.EthRxBipErr19 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxBipErr19);
            // The EthRxFramingErr run, numbered 0 to 19, is handled in suffix order.
            this.EthRxFramingErr0 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr0);
            this.EthRxFramingErr1 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr1);
            this.EthRxFramingErr2 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr2);
            this.EthRxFramingErr3 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr3);
            this.EthRxFramingErr4 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr4);
            this.EthRxFramingErr5 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr5);
            this.EthRxFramingErr6 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr6);
            this.EthRxFramingErr7 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr7);
            this.EthRxFramingErr8 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr8);
            this.EthRxFramingErr9 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr9);
            this.EthRxFramingErr10 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr10);
            this.EthRxFramingErr11 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr11);
            this.EthRxFramingErr12 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr12);
            this.EthRxFramingErr13 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr13);
            this.EthRxFramingErr14 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr14);
            this.EthRxFramingErr15 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr15);
            this.EthRxFramingErr16 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr16);
            this.EthRxFramingErr17 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr17);
            this.EthRxFramingErr18 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr18);
            this.EthRxFramingErr19 = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFramingErr19);
            // The ulong totals go through the same helper at their full width.
            this.EthTxTotalBytes = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxTotalBytes);
            this.EthTxTotalGoodBytes = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxTotalGoodBytes);
            this.EthTxPacketLarge = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxPacketLarge);
            this.EthTxPacketSmall = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxPacketSmall);
            this.EthTxUnicast = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxUnicast);
            this.EthTxMulticast = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxMulticast);
            this.EthTxBroadcast = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxBroadcast);
            this.EthTxVlan = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxVlan);
            this.EthTxPause = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxPause);
            this.EthTxUserPause = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthTxUserPause);
            this.EthRxTotalBytes = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxTotalBytes);
            this.EthRxTotalGoodBytes = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxTotalGoodBytes);
            this.EthRxPacketLarge = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxPacketLarge);
            this.EthRxPacketSmall = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxPacketSmall);
            this.EthRxUndersize = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxUndersize);
            this.EthRxFragment = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxFragment);
            // This last assignment must stay in step with CopyFrom, Equals and GetHashCode.
            this.EthRxRsfecCwInc = global::FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.EthRxRsfecCwInc);
        }
    
        /// <summary>
        /// Takes the FlatSharp deserialization context, but its body is empty, so calling it leaves
        /// every property as it was.
        /// </summary>
        protected void OnFlatSharpDeserialized(global::FlatSharp.FlatBufferDeserializationContext context)
        {
        }
        /// <summary>
        /// Field index 0. The index fixes where FlatBuffers stores the value, not the declaration
        /// order, so renumbering stops older buffers from reading back into the same properties.
        /// ForceWrite = true makes a zero still be written instead of being left out as a default.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(0, ForceWrite = true)]
        public virtual uint EthInPacketCount { get; set; }
    
        /// <summary>
        /// uint, so a count can reach 4,294,967,295. A larger count cannot be stored here without
        /// changing the type.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(1, ForceWrite = true)]
        public virtual uint EthOutPacketCount { get; set; }
    
        /// <summary>
        /// Paired with PsOutPacketCount at index 3. Both are written even when zero.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(2, ForceWrite = true)]
        public virtual uint PsInPacketCount { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(3, ForceWrite = true)]
        public virtual uint PsOutPacketCount { get; set; }
    
        /// <summary>
        /// One of three byte properties, together with EthStatusReg1 and EthRxBadCode, holding 0 to
        /// 255. Changing the type alters the stored width, so existing buffers would no longer read
        /// back the same.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(4, ForceWrite = true)]
        public virtual byte EthTxStatusReg { get; set; }
    
        /// <summary>
        /// The only ushort property, holding 0 to 65,535.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(5, ForceWrite = true)]
        public virtual ushort EthRxStatusReg { get; set; }
    
        /// <summary>
        /// A byte property like EthTxStatusReg. The two are compared and hashed separately.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(6, ForceWrite = true)]
        public virtual byte EthStatusReg1 { get; set; }
    
        /// <summary>
        /// The register-style uint properties at indices 7 to 9 are stored, compared and hashed as
        /// whole 32-bit values.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(7, ForceWrite = true)]
        public virtual uint EthRxBlockLockReg { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(8, ForceWrite = true)]
        public virtual uint EthRxLaneSyncReg { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(9, ForceWrite = true)]
        public virtual uint EthRxLaneSyncErrReg { get; set; }
    
        /// <summary>
        /// A byte-wide property, so values above 255 cannot be held.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(10, ForceWrite = true)]
        public virtual byte EthRxBadCode { get; set; }
    
        /// <summary>
        /// The uint counters from here to index 19 wrap or saturate only in whatever code writes
        /// them. These setters store any uint as given.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(11, ForceWrite = true)]
        public virtual uint EthTxFrameError { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(12, ForceWrite = true)]
        public virtual uint EthTxTotalPackets { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(13, ForceWrite = true)]
        public virtual uint EthTxTotalGoodPackets { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(14, ForceWrite = true)]
        public virtual uint EthTxBadFcs { get; set; }
    
        /// <summary>
        /// The receive-side counters start at index 15, after the transmit-side ones at 11 to 14.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(15, ForceWrite = true)]
        public virtual uint EthRxTotalPackets { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(16, ForceWrite = true)]
        public virtual uint EthRxTotalGoodPackets { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(17, ForceWrite = true)]
        public virtual uint EthRxOversize { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(18, ForceWrite = true)]
        public virtual uint EthRxBadFcs { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(19, ForceWrite = true)]
        public virtual uint EthRxPacketBadFcs { get; set; }
    
        /// <summary>
        /// The RS-FEC group covers indices 20 to 25, with the numbered error counters 0 to 3 at
        /// indices 22 to 25. A suffix maps to its index by adding 22, so ErrCount2 is at 24.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(20, ForceWrite = true)]
        public virtual uint EthRxRsfecCorrectedCwInc { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(21, ForceWrite = true)]
        public virtual uint EthRxRsfecUncorrectedCwInc { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(22, ForceWrite = true)]
        public virtual uint EthRxRsfecErrCount0Inc { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(23, ForceWrite = true)]
        public virtual uint EthRxRsfecErrCount1Inc { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(24, ForceWrite = true)]
        public virtual uint EthRxRsfecErrCount2Inc { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(25, ForceWrite = true)]
        public virtual uint EthRxRsfecErrCount3Inc { get; set; }
    
        /// <summary>
        /// The first of the six float properties, at indices 26 to 31 and the only floats in the
        /// table. Their NaN behaviour in Equals is the one exception to plain value comparison.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(26, ForceWrite = true)]
        public virtual float EthTxTotalBandwidthGbps { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(27, ForceWrite = true)]
        public virtual float EthRxTotalBandwidthGbps { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(28, ForceWrite = true)]
        public virtual float EthTxMaxBandwidthGbps { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(29, ForceWrite = true)]
        public virtual float EthTxMinBandwidthGbps { get; set; }
    
        /// <summary>
        /// The receive-side maximum and minimum at indices 30 and 31 mirror the transmit pair at 28
        /// and 29.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(30, ForceWrite = true)]
        public virtual float EthRxMaxBandwidthGbps { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(31, ForceWrite = true)]
        public virtual float EthRxMinBandwidthGbps { get; set; }
    
        /// <summary>
        /// The lane AM register values at indices 32 to 34 are plain uint values, compared whole.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(32, ForceWrite = true)]
        public virtual uint EthRxLaneAmErrReg { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(33, ForceWrite = true)]
        public virtual uint EthRxLaneAmLenErrReg { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(34, ForceWrite = true)]
        public virtual uint EthRxLaneAmRepeatErrReg { get; set; }
    
        /// <summary>
        /// uint at index 35, placed just before the numbered PcsLaneNumReg run.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(35, ForceWrite = true)]
        public virtual uint EthRxPcslDemuxed { get; set; }
    
        /// <summary>
        /// EthRxPcsLaneNumReg1 to EthRxPcsLaneNumReg4 sit at indices 36 to 39. The index is the
        /// suffix plus 35, so Reg4 is at 39.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(36, ForceWrite = true)]
        public virtual uint EthRxPcsLaneNumReg1 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(37, ForceWrite = true)]
        public virtual uint EthRxPcsLaneNumReg2 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(38, ForceWrite = true)]
        public virtual uint EthRxPcsLaneNumReg3 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(39, ForceWrite = true)]
        public virtual uint EthRxPcsLaneNumReg4 { get; set; }
    
        /// <summary>
        /// uint at index 40, placed between the lane number registers and EthCycleCount.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(40, ForceWrite = true)]
        public virtual uint EthRxBipOverrideReg { get; set; }
    
        /// <summary>
        /// Index 41 sits between EthRxBipOverrideReg and the first EthRxBipErr counter. A uint
        /// holds up to 4,294,967,295.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(41, ForceWrite = true)]
        public virtual uint EthCycleCount { get; set; }
    
        /// <summary>
        /// The first of twenty EthRxBipErr counters at indices 42 to 61. The index is the suffix
        /// plus 42, so EthRxBipErr19 is at 61.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(42, ForceWrite = true)]
        public virtual uint EthRxBipErr0 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(43, ForceWrite = true)]
        public virtual uint EthRxBipErr1 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(44, ForceWrite = true)]
        public virtual uint EthRxBipErr2 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(45, ForceWrite = true)]
        public virtual uint EthRxBipErr3 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(46, ForceWrite = true)]
        public virtual uint EthRxBipErr4 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(47, ForceWrite = true)]
        public virtual uint EthRxBipErr5 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(48, ForceWrite = true)]
        public virtual uint EthRxBipErr6 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(49, ForceWrite = true)]
        public virtual uint EthRxBipErr7 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(50, ForceWrite = true)]
        public virtual uint EthRxBipErr8 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(51, ForceWrite = true)]
        public virtual uint EthRxBipErr9 { get; set; }
    
        /// <summary>
        /// EthRxBipErr10 at index 52, in line with the suffix-plus-42 rule.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(52, ForceWrite = true)]
        public virtual uint EthRxBipErr10 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(53, ForceWrite = true)]
        public virtual uint EthRxBipErr11 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(54, ForceWrite = true)]
        public virtual uint EthRxBipErr12 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(55, ForceWrite = true)]
        public virtual uint EthRxBipErr13 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(56, ForceWrite = true)]
        public virtual uint EthRxBipErr14 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(57, ForceWrite = true)]
        public virtual uint EthRxBipErr15 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(58, ForceWrite = true)]
        public virtual uint EthRxBipErr16 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(59, ForceWrite = true)]
        public virtual uint EthRxBipErr17 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(60, ForceWrite = true)]
        public virtual uint EthRxBipErr18 { get; set; }
    
        /// <summary>
        /// The last EthRxBipErr counter. The framing run begins at the next index.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(61, ForceWrite = true)]
        public virtual uint EthRxBipErr19 { get; set; }
    
        /// <summary>
        /// The first of twenty EthRxFramingErr counters at indices 62 to 81. The index is the
        /// suffix plus 62, so EthRxFramingErr10 is at 72.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(62, ForceWrite = true)]
        public virtual uint EthRxFramingErr0 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(63, ForceWrite = true)]
        public virtual uint EthRxFramingErr1 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(64, ForceWrite = true)]
        public virtual uint EthRxFramingErr2 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(65, ForceWrite = true)]
        public virtual uint EthRxFramingErr3 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(66, ForceWrite = true)]
        public virtual uint EthRxFramingErr4 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(67, ForceWrite = true)]
        public virtual uint EthRxFramingErr5 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(68, ForceWrite = true)]
        public virtual uint EthRxFramingErr6 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(69, ForceWrite = true)]
        public virtual uint EthRxFramingErr7 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(70, ForceWrite = true)]
        public virtual uint EthRxFramingErr8 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(71, ForceWrite = true)]
        public virtual uint EthRxFramingErr9 { get; set; }
    
        /// <summary>
        /// EthRxFramingErr10 at index 72, in line with the suffix-plus-62 rule.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(72, ForceWrite = true)]
        public virtual uint EthRxFramingErr10 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(73, ForceWrite = true)]
        public virtual uint EthRxFramingErr11 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(74, ForceWrite = true)]
        public virtual uint EthRxFramingErr12 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(75, ForceWrite = true)]
        public virtual uint EthRxFramingErr13 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(76, ForceWrite = true)]
        public virtual uint EthRxFramingErr14 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(77, ForceWrite = true)]
        public virtual uint EthRxFramingErr15 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(78, ForceWrite = true)]
        public virtual uint EthRxFramingErr16 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(79, ForceWrite = true)]
        public virtual uint EthRxFramingErr17 { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(80, ForceWrite = true)]
        public virtual uint EthRxFramingErr18 { get; set; }
    
        /// <summary>
        /// The last framing counter, at index 81.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(81, ForceWrite = true)]
        public virtual uint EthRxFramingErr19 { get; set; }
    
        /// <summary>
        /// One of four ulong totals, together with EthTxTotalGoodBytes, EthRxTotalBytes and
        /// EthRxTotalGoodBytes. It can hold values above 4,294,967,295, which the uint counters
        /// cannot.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(82, ForceWrite = true)]
        public virtual ulong EthTxTotalBytes { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(83, ForceWrite = true)]
        public virtual ulong EthTxTotalGoodBytes { get; set; }
    
        /// <summary>
        /// The transmit size and type counters at indices 84 to 91 are uint, not ulong like the
        /// byte totals before them.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(84, ForceWrite = true)]
        public virtual uint EthTxPacketLarge { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(85, ForceWrite = true)]
        public virtual uint EthTxPacketSmall { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(86, ForceWrite = true)]
        public virtual uint EthTxUnicast { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(87, ForceWrite = true)]
        public virtual uint EthTxMulticast { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(88, ForceWrite = true)]
        public virtual uint EthTxBroadcast { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(89, ForceWrite = true)]
        public virtual uint EthTxVlan { get; set; }
    
        /// <summary>
        /// EthTxPause and EthTxUserPause at 90 and 91 are separate counters, compared and hashed
        /// separately.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(90, ForceWrite = true)]
        public virtual uint EthTxPause { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(91, ForceWrite = true)]
        public virtual uint EthTxUserPause { get; set; }
    
        /// <summary>
        /// The receive byte totals at 92 and 93 mirror the transmit totals at 82 and 83, both as
        /// ulong.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(92, ForceWrite = true)]
        public virtual ulong EthRxTotalBytes { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(93, ForceWrite = true)]
        public virtual ulong EthRxTotalGoodBytes { get; set; }
    
        /// <summary>
        /// The receive size counters at 94 and 95 mirror the transmit ones at 84 and 85.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(94, ForceWrite = true)]
        public virtual uint EthRxPacketLarge { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(95, ForceWrite = true)]
        public virtual uint EthRxPacketSmall { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(96, ForceWrite = true)]
        public virtual uint EthRxUndersize { get; set; }
    
        [global::FlatSharp.Attributes.FlatBufferItem(97, ForceWrite = true)]
        public virtual uint EthRxFragment { get; set; }
    
        /// <summary>
        /// The highest field index, 98. A new property has to take 99 or above and be added to both
        /// constructors, CopyFrom, Equals and GetHashCode.
        /// </summary>
        [global::FlatSharp.Attributes.FlatBufferItem(98, ForceWrite = true)]
        public virtual uint EthRxRsfecCwInc { get; set; }
    }
}
