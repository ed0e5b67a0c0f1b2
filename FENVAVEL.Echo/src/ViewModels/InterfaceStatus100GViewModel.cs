/*
 * Holds a long, flat set of counters, register values and bandwidth readings as view-model
 * properties and moves them between this object and an InterfaceStatus100G data model. Values
 * arrive through the model constructor or CopyFrom, which write each one through its property
 * setter and so through the base class's UpdateProperty. CopyTo writes the same values back onto a
 * model, and Equals compares them one at a time against a model. The fields, properties, Equals,
 * CopyFrom and CopyTo all walk the members in the same order. A member left out of any of them
 * quietly drops out of that operation.
 */
using FENVAVEL.Echo.DataModels;

namespace FENVAVEL.Echo.ViewModels;
/// <summary>
/// Every public property is virtual and backed by a protected field, so a derived class can
/// override the property or work on the field directly. Writing the field directly skips
/// UpdateProperty, while writing through the property does not.
/// </summary>
public class InterfaceStatus100GViewModel : ViewModelBase
{
  /// <summary>
  /// Backing fields are plain value types with no initializers. A view model built by the
  /// parameterless constructor, or from a null model, reads 0 for every integer and 0.0f for every
  /// float until something assigns them.
  /// </summary>
  protected uint _ethInPacketCount;

  protected uint _ethOutPacketCount;

  protected uint _psInPacketCount;

  protected uint _psOutPacketCount;

  /// <summary>
  /// Status registers use the narrow types byte and ushort, unlike the uint counters around them.
  /// CopyFrom and CopyTo assign these directly, so the matching members on InterfaceStatus100G must
  /// be types that convert implicitly in both directions, or those lines will not compile.
  /// </summary>
  protected byte _ethTxStatusReg;

  protected ushort _ethRxStatusReg;

  protected byte _ethStatusReg1;

  protected uint _ethRxBlockLockReg;

  protected uint _ethRxLaneSyncReg;

  protected uint _ethRxLaneSyncErrReg;

  protected byte _ethRxBadCode;

  protected uint _ethTxFrameError;

  protected uint _ethTxTotalPackets;

  protected uint _ethTxTotalGoodPackets;

  protected uint _ethTxBadFcs;

  protected uint _ethRxTotalPackets;

  protected uint _ethRxTotalGoodPackets;

  protected uint _ethRxOversize;

  protected uint _ethRxBadFcs;

  protected uint _ethRxPacketBadFcs;

  /// <summary>
  /// The Rsfec members ending in Inc, and EthRxRsfecCwInc further down, are plain uint values.
  /// Nothing in this class adds to them, so each holds whatever the last CopyFrom or setter call
  /// supplied.
  /// </summary>
  protected uint _ethRxRsfecCorrectedCwInc;

  protected uint _ethRxRsfecUncorrectedCwInc;

  protected uint _ethRxRsfecErrCount0Inc;

  protected uint _ethRxRsfecErrCount1Inc;

  protected uint _ethRxRsfecErrCount2Inc;

  protected uint _ethRxRsfecErrCount3Inc;

  /// <summary>
  /// Bandwidth values are float, so Equals compares them with exact !=. Readings of 99.99999f and
  /// 100.0f count as different, and NaN never equals anything, including another NaN.
  /// </summary>
  protected float _ethTxTotalBandwidthGbps;

  protected float _ethRxTotalBandwidthGbps;

  protected float _ethTxMaxBandwidthGbps;

  protected float _ethTxMinBandwidthGbps;

  protected float _ethRxMaxBandwidthGbps;

  protected float _ethRxMinBandwidthGbps;

  protected uint _ethRxLaneAmErrReg;

  protected uint _ethRxLaneAmLenErrReg;

  protected uint _ethRxLaneAmRepeatErrReg;

  protected uint _ethRxPcslDemuxed;

  protected uint _ethRxPcsLaneNumReg1;

  protected uint _ethRxPcsLaneNumReg2;

  protected uint _ethRxPcsLaneNumReg3;

  protected uint _ethRxPcsLaneNumReg4;

  protected uint _ethRxBipOverrideReg;

  protected uint _ethCycleCount;

  /// <summary>
  /// The EthRxBipErr fields are twenty separate members numbered 0 through 19 rather than an array.
  /// Adding or removing one means editing the field, its property, Equals, CopyFrom and CopyTo by
  /// hand.
  /// </summary>
  protected uint _ethRxBipErr0;

  protected uint _ethRxBipErr1;

  protected uint _ethRxBipErr2;

  protected uint _ethRxBipErr3;

  protected uint _ethRxBipErr4;

  protected uint _ethRxBipErr5;

  protected uint _ethRxBipErr6;

  protected uint _ethRxBipErr7;

  protected uint _ethRxBipErr8;

  protected uint _ethRxBipErr9;

  protected uint _ethRxBipErr10;

  protected uint _ethRxBipErr11;

  protected uint _ethRxBipErr12;

  protected uint _ethRxBipErr13;

  protected uint _ethRxBipErr14;

  protected uint _ethRxBipErr15;

  protected uint _ethRxBipErr16;

  protected uint _ethRxBipErr17;

  protected uint _ethRxBipErr18;

  protected uint _ethRxBipErr19;

  /// <summary>
  /// EthRxFramingErr0 through EthRxFramingErr19 follow the same numbered pattern as the EthRxBipErr
  /// set and need the same five edits for each member added or removed.
  /// </summary>
  protected uint _ethRxFramingErr0;

  protected uint _ethRxFramingErr1;

  protected uint _ethRxFramingErr2;

  protected uint _ethRxFramingErr3;

  protected uint _ethRxFramingErr4;

  protected uint _ethRxFramingErr5;

  protected uint _ethRxFramingErr6;

  protected uint _ethRxFramingErr7;

  protected uint _ethRxFramingErr8;

  protected uint _ethRxFramingErr9;

  protected uint _ethRxFramingErr10;

  protected uint _ethRxFramingErr11;

  protected uint _ethRxFramingErr12;

  protected uint _ethRxFramingErr13;

  protected uint _ethRxFramingErr14;

  protected uint _ethRxFramingErr15;

  protected uint _ethRxFramingErr16;

  protected uint _ethRxFramingErr17;

  protected uint _ethRxFramingErr18;

  protected uint _ethRxFramingErr19;

  /// <summary>
  /// Byte totals are ulong, which holds up to 18446744073709551615, while the packet counters are
  /// uint and stop at 4294967295. A byte total can therefore grow far past any packet count here
  /// without wrapping.
  /// </summary>
  protected ulong _ethTxTotalBytes;

  protected ulong _ethTxTotalGoodBytes;

  protected uint _ethTxPacketLarge;

  protected uint _ethTxPacketSmall;

  protected uint _ethTxUnicast;

  protected uint _ethTxMulticast;

  protected uint _ethTxBroadcast;

  protected uint _ethTxVlan;

  protected uint _ethTxPause;

  protected uint _ethTxUserPause;

  protected ulong _ethRxTotalBytes;

  protected ulong _ethRxTotalGoodBytes;

  protected uint _ethRxPacketLarge;

  protected uint _ethRxPacketSmall;

  protected uint _ethRxUndersize;

  protected uint _ethRxFragment;

  protected uint _ethRxRsfecCwInc;

  /// <summary>
  /// Leaves every field at its default, so values have to arrive later through CopyFrom or the
  /// setters.
  /// </summary>
  public InterfaceStatus100GViewModel()
  { }

  /// <summary>
  /// Fills the new instance by calling the virtual CopyFrom. C# dispatches a virtual call made from
  /// a base constructor to the most derived override, so a subclass that overrides CopyFrom or any
  /// setter runs that code before its own constructor body has set its fields. A null model leaves
  /// everything at zero, because CopyFrom returns at once.
  /// </summary>
  public InterfaceStatus100GViewModel(InterfaceStatus100G model)
  {
    CopyFrom(model);
  }

  /// <summary>
  /// Each property follows one pattern: the getter returns the protected field, and the setter
  /// passes that field by reference to ViewModelBase.UpdateProperty together with the new value.
  /// What counts as a change, and what happens on one, is decided there, not in this class.
  /// </summary>
  public virtual uint EthInPacketCount
  {
    get { return _ethInPacketCount; }
    set { UpdateProperty(ref _ethInPacketCount, value); }
  }

  public virtual uint EthOutPacketCount
  {
    get { return _ethOutPacketCount; }
    set { UpdateProperty(ref _ethOutPacketCount, value); }
  }

  /// <summary>
  /// The Ps counters sit beside the Eth counters with the same uint type. No code in this class
  /// relates the two sets or derives one from the other.
  /// </summary>
  public virtual uint PsInPacketCount
  {
    get { return _psInPacketCount; }
    set { UpdateProperty(ref _psInPacketCount, value); }
  }

  public virtual uint PsOutPacketCount
  {
    get { return _psOutPacketCount; }
    set { UpdateProperty(ref _psOutPacketCount, value); }
  }

  /// <summary>
  /// This is a byte property, so a caller holding a wider integer must cast it explicitly. In an
  /// unchecked context that cast keeps only the low 8 bits, so 300 is stored as 44.
  /// </summary>
  public virtual byte EthTxStatusReg
  {
    get { return _ethTxStatusReg; }
    set { UpdateProperty(ref _ethTxStatusReg, value); }
  }

  /// <summary>
  /// This is a ushort property with a range of 0 to 65535. A caller that casts 70000 down in an
  /// unchecked context stores 4464.
  /// </summary>
  public virtual ushort EthRxStatusReg
  {
    get { return _ethRxStatusReg; }
    set { UpdateProperty(ref _ethRxStatusReg, value); }
  }

  public virtual byte EthStatusReg1
  {
    get { return _ethStatusReg1; }
    set { UpdateProperty(ref _ethStatusReg1, value); }
  }

  public virtual uint EthRxBlockLockReg
  {
    get { return _ethRxBlockLockReg; }
    set { UpdateProperty(ref _ethRxBlockLockReg, value); }
  }

  public virtual uint EthRxLaneSyncReg
  {
    get { return _ethRxLaneSyncReg; }
    set { UpdateProperty(ref _ethRxLaneSyncReg, value); }
  }

  public virtual uint EthRxLaneSyncErrReg
  {
    get { return _ethRxLaneSyncErrReg; }
    set { UpdateProperty(ref _ethRxLaneSyncErrReg, value); }
  }

  /// <summary>
  /// EthRxBadCode is also a byte, so it is compared and copied at 8 bits wide like EthTxStatusReg
  /// and EthStatusReg1.
  /// </summary>
  public virtual byte EthRxBadCode
  {
    get { return _ethRxBadCode; }
    set { UpdateProperty(ref _ethRxBadCode, value); }
  }

  public virtual uint EthTxFrameError
  {
    get { return _ethTxFrameError; }
    set { UpdateProperty(ref _ethTxFrameError, value); }
  }

  /// <summary>
  /// Total and good packet counts are stored separately. Nothing here derives one from the other or
  /// checks that good does not exceed total, so a difference such as 1000 total minus 990 good has
  /// to be computed by whoever reads them.
  /// </summary>
  public virtual uint EthTxTotalPackets
  {
    get { return _ethTxTotalPackets; }
    set { UpdateProperty(ref _ethTxTotalPackets, value); }
  }

  public virtual uint EthTxTotalGoodPackets
  {
    get { return _ethTxTotalGoodPackets; }
    set { UpdateProperty(ref _ethTxTotalGoodPackets, value); }
  }

  public virtual uint EthTxBadFcs
  {
    get { return _ethTxBadFcs; }
    set { UpdateProperty(ref _ethTxBadFcs, value); }
  }

  public virtual uint EthRxTotalPackets
  {
    get { return _ethRxTotalPackets; }
    set { UpdateProperty(ref _ethRxTotalPackets, value); }
  }

  public virtual uint EthRxTotalGoodPackets
  {
    get { return _ethRxTotalGoodPackets; }
    set { UpdateProperty(ref _ethRxTotalGoodPackets, value); }
  }

  public virtual uint EthRxOversize
  {
    get { return _ethRxOversize; }
    set { UpdateProperty(ref _ethRxOversize, value); }
  }

  public virtual uint EthRxBadFcs
  {
    get { return _ethRxBadFcs; }
    set { UpdateProperty(ref _ethRxBadFcs, value); }
  }

  public virtual uint EthRxPacketBadFcs
  {
    get { return _ethRxPacketBadFcs; }
    set { UpdateProperty(ref _ethRxPacketBadFcs, value); }
  }

  public virtual uint EthRxRsfecCorrectedCwInc
  {
    get { return _ethRxRsfecCorrectedCwInc; }
    set { UpdateProperty(ref _ethRxRsfecCorrectedCwInc, value); }
  }

  public virtual uint EthRxRsfecUncorrectedCwInc
  {
    get { return _ethRxRsfecUncorrectedCwInc; }
    set { UpdateProperty(ref _ethRxRsfecUncorrectedCwInc, value); }
  }

  public virtual uint EthRxRsfecErrCount0Inc
  {
    get { return _ethRxRsfecErrCount0Inc; }
    set { UpdateProperty(ref _ethRxRsfecErrCount0Inc, value); }
  }

  public virtual uint EthRxRsfecErrCount1Inc
  {
    get { return _ethRxRsfecErrCount1Inc; }
    set { UpdateProperty(ref _ethRxRsfecErrCount1Inc, value); }
  }

  public virtual uint EthRxRsfecErrCount2Inc
  {
    get { return _ethRxRsfecErrCount2Inc; }
    set { UpdateProperty(ref _ethRxRsfecErrCount2Inc, value); }
  }

  public virtual uint EthRxRsfecErrCount3Inc
  {
    get { return _ethRxRsfecErrCount3Inc; }
    set { UpdateProperty(ref _ethRxRsfecErrCount3Inc, value); }
  }

  /// <summary>
  /// The float setter takes the value as given. This class does no range check, so negative or NaN
  /// bandwidths are passed to UpdateProperty unchanged.
  /// </summary>
  public virtual float EthTxTotalBandwidthGbps
  {
    get { return _ethTxTotalBandwidthGbps; }
    set { UpdateProperty(ref _ethTxTotalBandwidthGbps, value); }
  }

  public virtual float EthRxTotalBandwidthGbps
  {
    get { return _ethRxTotalBandwidthGbps; }
    set { UpdateProperty(ref _ethRxTotalBandwidthGbps, value); }
  }

  public virtual float EthTxMaxBandwidthGbps
  {
    get { return _ethTxMaxBandwidthGbps; }
    set { UpdateProperty(ref _ethTxMaxBandwidthGbps, value); }
  }

  public virtual float EthTxMinBandwidthGbps
  {
    get { return _ethTxMinBandwidthGbps; }
    set { UpdateProperty(ref _ethTxMinBandwidthGbps, value); }
  }

  public virtual float EthRxMaxBandwidthGbps
  {
    get { return _ethRxMaxBandwidthGbps; }
    set { UpdateProperty(ref _ethRxMaxBandwidthGbps, value); }
  }

  public virtual float EthRxMinBandwidthGbps
  {
    get { return _ethRxMinBandwidthGbps; }
    set { UpdateProperty(ref _ethRxMinBandwidthGbps, value); }
  }

  public virtual uint EthRxLaneAmErrReg
  {
    get { return _ethRxLaneAmErrReg; }
    set { UpdateProperty(ref _ethRxLaneAmErrReg, value); }
  }

  public virtual uint EthRxLaneAmLenErrReg
  {
    get { return _ethRxLaneAmLenErrReg; }
    set { UpdateProperty(ref _ethRxLaneAmLenErrReg, value); }
  }

  public virtual uint EthRxLaneAmRepeatErrReg
  {
    get { return _ethRxLaneAmRepeatErrReg; }
    set { UpdateProperty(ref _ethRxLaneAmRepeatErrReg, value); }
  }

  public virtual uint EthRxPcslDemuxed
  {
    get { return _ethRxPcslDemuxed; }
    set { UpdateProperty(ref _ethRxPcslDemuxed, value); }
  }

  /// <summary>
  /// The EthRxPcsLaneNumReg set is numbered 1 to 4, while the EthRxBipErr and EthRxFramingErr sets
  /// start at 0. Keep each index exactly as written when mapping these members to the model.
  /// </summary>
  public virtual uint EthRxPcsLaneNumReg1
  {
    get { return _ethRxPcsLaneNumReg1; }
    set { UpdateProperty(ref _ethRxPcsLaneNumReg1, value); }
  }

  public virtual uint EthRxPcsLaneNumReg2
  {
    get { return _ethRxPcsLaneNumReg2; }
    set { UpdateProperty(ref _ethRxPcsLaneNumReg2, value); }
  }

  public virtual uint EthRxPcsLaneNumReg3
  {
    get { return _ethRxPcsLaneNumReg3; }
    set { UpdateProperty(ref _ethRxPcsLaneNumReg3, value); }
  }

  public virtual uint EthRxPcsLaneNumReg4
  {
    get { return _ethRxPcsLaneNumReg4; }
    set { UpdateProperty(ref _ethRxPcsLaneNumReg4, value); }
  }

  public virtual uint EthRxBipOverrideReg
  {
    get { return _ethRxBipOverrideReg; }
    set { UpdateProperty(ref _ethRxBipOverrideReg, value); }
  }

  public virtual uint EthCycleCount
  {
    get { return _ethCycleCount; }
    set { UpdateProperty(ref _ethCycleCount, value); }
  }

  /// <summary>
  /// First of the numbered EthRxBipErr properties. Each one is independent, and the number in its
  /// name is the only thing linking it to its neighbours.
  /// </summary>
  public virtual uint EthRxBipErr0
  {
    get { return _ethRxBipErr0; }
    set { UpdateProperty(ref _ethRxBipErr0, value); }
  }

  public virtual uint EthRxBipErr1
  {
    get { return _ethRxBipErr1; }
    set { UpdateProperty(ref _ethRxBipErr1, value); }
  }

  public virtual uint EthRxBipErr2
  {
    get { return _ethRxBipErr2; }
    set { UpdateProperty(ref _ethRxBipErr2, value); }
  }

  public virtual uint EthRxBipErr3
  {
    get { return _ethRxBipErr3; }
    set { UpdateProperty(ref _ethRxBipErr3, value); }
  }

  public virtual uint EthRxBipErr4
  {
    get { return _ethRxBipErr4; }
    set { UpdateProperty(ref _ethRxBipErr4, value); }
  }

  public virtual uint EthRxBipErr5
  {
    get { return _ethRxBipErr5; }
    set { UpdateProperty(ref _ethRxBipErr5, value); }
  }

  public virtual uint EthRxBipErr6
  {
    get { return _ethRxBipErr6; }
    set { UpdateProperty(ref _ethRxBipErr6, value); }
  }

  public virtual uint EthRxBipErr7
  {
    get { return _ethRxBipErr7; }
    set { UpdateProperty(ref _ethRxBipErr7, value); }
  }

  public virtual uint EthRxBipErr8
  {
    get { return _ethRxBipErr8; }
    set { UpdateProperty(ref _ethRxBipErr8, value); }
  }

  public virtual uint EthRxBipErr9
  {
    get { return _ethRxBipErr9; }
    set { UpdateProperty(ref _ethRxBipErr9, value); }
  }

  public virtual uint EthRxBipErr10
  {
    get { return _ethRxBipErr10; }
    set { UpdateProperty(ref _ethRxBipErr10, value); }
  }

  public virtual uint EthRxBipErr11
  {
    get { return _ethRxBipErr11; }
    set { UpdateProperty(ref _ethRxBipErr11, value); }
  }

  public virtual uint EthRxBipErr12
  {
    get { return _ethRxBipErr12; }
    set { UpdateProperty(ref _ethRxBipErr12, value); }
  }

  public virtual uint EthRxBipErr13
  {
    get { return _ethRxBipErr13; }
    set { UpdateProperty(ref _ethRxBipErr13, value); }
  }

  public virtual uint EthRxBipErr14
  {
    get { return _ethRxBipErr14; }
    set { UpdateProperty(ref _ethRxBipErr14, value); }
  }

  public virtual uint EthRxBipErr15
  {
    get { return _ethRxBipErr15; }
    set { UpdateProperty(ref _ethRxBipErr15, value); }
  }

  public virtual uint EthRxBipErr16
  {
    get { return _ethRxBipErr16; }
    set { UpdateProperty(ref _ethRxBipErr16, value); }
  }

  public virtual uint EthRxBipErr17
  {
    get { return _ethRxBipErr17; }
    set { UpdateProperty(ref _ethRxBipErr17, value); }
  }

  public virtual uint EthRxBipErr18
  {
    get { return _ethRxBipErr18; }
    set { UpdateProperty(ref _ethRxBipErr18, value); }
  }

  public virtual uint EthRxBipErr19
  {
    get { return _ethRxBipErr19; }
    set { UpdateProperty(ref _ethRxBipErr19, value); }
  }

  /// <summary>
  /// First of the numbered EthRxFramingErr properties. It follows the same independent,
  /// one-member-per-index layout as the EthRxBipErr set.
  /// </summary>
  public virtual uint EthRxFramingErr0
  {
    get { return _ethRxFramingErr0; }
    set { UpdateProperty(ref _ethRxFramingErr0, value); }
  }

  public virtual uint EthRxFramingErr1
  {
    get { return _ethRxFramingErr1; }
    set { UpdateProperty(ref _ethRxFramingErr1, value); }
  }

  public virtual uint EthRxFramingErr2
  {
    get { return _ethRxFramingErr2; }
    set { UpdateProperty(ref _ethRxFramingErr2, value); }
  }

  public virtual uint EthRxFramingErr3
  {
    get { return _ethRxFramingErr3; }
    set { UpdateProperty(ref _ethRxFramingErr3, value); }
  }

  public virtual uint EthRxFramingErr4
  {
    get { return _ethRxFramingErr4; }
    set { UpdateProperty(ref _ethRxFramingErr4, value); }
  }

  public virtual uint EthRxFramingErr5
  {
    get { return _ethRxFramingErr5; }
    set { UpdateProperty(ref _ethRxFramingErr5, value); }
  }

  public virtual uint EthRxFramingErr6
  {
    get { return _ethRxFramingErr6; }
    set { UpdateProperty(ref _ethRxFramingErr6, value); }
  }

  public virtual uint EthRxFramingErr7
  {
    get { return _ethRxFramingErr7; }
    set { UpdateProperty(ref _ethRxFramingErr7, value); }
  }

  public virtual uint EthRxFramingErr8
  {
    get { return _ethRxFramingErr8; }
    set { UpdateProperty(ref _ethRxFramingErr8, value); }
  }

  public virtual uint EthRxFramingErr9
  {
    get { return _ethRxFramingErr9; }
    set { UpdateProperty(ref _ethRxFramingErr9, value); }
  }

  public virtual uint EthRxFramingErr10
  {
    get { return _ethRxFramingErr10; }
    set { UpdateProperty(ref _ethRxFramingErr10, value); }
  }

  public virtual uint EthRxFramingErr11
  {
    get { return _ethRxFramingErr11; }
    set { UpdateProperty(ref _ethRxFramingErr11, value); }
  }

  public virtual uint EthRxFramingErr12
  {
    get { return _ethRxFramingErr12; }
    set { UpdateProperty(ref _ethRxFramingErr12, value); }
  }

  public virtual uint EthRxFramingErr13
  {
    get { return _ethRxFramingErr13; }
    set { UpdateProperty(ref _ethRxFramingErr13, value); }
  }

  public virtual uint EthRxFramingErr14
  {
    get { return _ethRxFramingErr14; }
    set { UpdateProperty(ref _ethRxFramingErr14, value); }
  }

  public virtual uint EthRxFramingErr15
  {
    get { return _ethRxFramingErr15; }
    set { UpdateProperty(ref _ethRxFramingErr15, value); }
  }

  public virtual uint EthRxFramingErr16
  {
    get { return _ethRxFramingErr16; }
    set { UpdateProperty(ref _ethRxFramingErr16, value); }
  }

  public virtual uint EthRxFramingErr17
  {
    get { return _ethRxFramingErr17; }
    set { UpdateProperty(ref _ethRxFramingErr17, value); }
  }

  public virtual uint EthRxFramingErr18
  {
    get { return _ethRxFramingErr18; }
    set { UpdateProperty(ref _ethRxFramingErr18, value); }
  }

  public virtual uint EthRxFramingErr19
  {
    get { return _ethRxFramingErr19; }
    set { UpdateProperty(ref _ethRxFramingErr19, value); }
  }

  /// <summary>
  /// This is a ulong property. A caller that adds to the total wraps past 18446744073709551615 back
  /// to 0 without an exception unless the arithmetic runs in a checked context.
  /// </summary>
  public virtual ulong EthTxTotalBytes
  {
    get { return _ethTxTotalBytes; }
    set { UpdateProperty(ref _ethTxTotalBytes, value); }
  }

  public virtual ulong EthTxTotalGoodBytes
  {
    get { return _ethTxTotalGoodBytes; }
    set { UpdateProperty(ref _ethTxTotalGoodBytes, value); }
  }

  public virtual uint EthTxPacketLarge
  {
    get { return _ethTxPacketLarge; }
    set { UpdateProperty(ref _ethTxPacketLarge, value); }
  }

  public virtual uint EthTxPacketSmall
  {
    get { return _ethTxPacketSmall; }
    set { UpdateProperty(ref _ethTxPacketSmall, value); }
  }

  public virtual uint EthTxUnicast
  {
    get { return _ethTxUnicast; }
    set { UpdateProperty(ref _ethTxUnicast, value); }
  }

  public virtual uint EthTxMulticast
  {
    get { return _ethTxMulticast; }
    set { UpdateProperty(ref _ethTxMulticast, value); }
  }

  public virtual uint EthTxBroadcast
  {
    get { return _ethTxBroadcast; }
    set { UpdateProperty(ref _ethTxBroadcast, value); }
  }

  public virtual uint EthTxVlan
  {
    get { return _ethTxVlan; }
    set { UpdateProperty(ref _ethTxVlan, value); }
  }

  public virtual uint EthTxPause
  {
    get { return _ethTxPause; }
    set { UpdateProperty(ref _ethTxPause, value); }
  }

  public virtual uint EthTxUserPause
  {
    get { return _ethTxUserPause; }
    set { UpdateProperty(ref _ethTxUserPause, value); }
  }

  public virtual ulong EthRxTotalBytes
  {
    get { return _ethRxTotalBytes; }
    set { UpdateProperty(ref _ethRxTotalBytes, value); }
  }

  public virtual ulong EthRxTotalGoodBytes
  {
    get { return _ethRxTotalGoodBytes; }
    set { UpdateProperty(ref _ethRxTotalGoodBytes, value); }
  }

  public virtual uint EthRxPacketLarge
  {
    get { return _ethRxPacketLarge; }
    set { UpdateProperty(ref _ethRxPacketLarge, value); }
  }

  public virtual uint EthRxPacketSmall
  {
    get { return _ethRxPacketSmall; }
    set { UpdateProperty(ref _ethRxPacketSmall, value); }
  }

  public virtual uint EthRxUndersize
  {
    get { return _ethRxUndersize; }
    set { UpdateProperty(ref _ethRxUndersize, value); }
  }

  public virtual uint EthRxFragment
  {
    get { return _ethRxFragment; }
    set { UpdateProperty(ref _ethRxFragment, value); }
  }

  /// <summary>
  /// EthRxRsfecCwInc is declared last, apart from the other Rsfec members. It is also handled last
  /// in Equals, CopyFrom and CopyTo.
  /// </summary>
  public virtual uint EthRxRsfecCwInc
  {
    get { return _ethRxRsfecCwInc; }
    set { UpdateProperty(ref _ethRxRsfecCwInc, value); }
  }

  /// <summary>
  /// Compares this view model against a data model member by member through the virtual getters. It
  /// returns false at the first difference and true only when every listed value matches. This is
  /// an overload taking InterfaceStatus100G, separate from object.Equals(object), so code that
  /// calls the object version or uses == does not reach it.
  /// </summary>
  public virtual bool Equals(InterfaceStatus100G model)
  {
    // The null check comes first so that none of the member reads below touch a missing model; a
    // null model simply compares as not equal.
    if (model == null)
      return false;

    // Checks run in declaration order. If two objects differ only in EthRxRsfecCwInc, every
    // earlier comparison passes and the method returns false at the last line. A difference in
    // EthInPacketCount ends the walk at the first line.
    if (EthInPacketCount != model.EthInPacketCount) return false;
    if (EthOutPacketCount != model.EthOutPacketCount) return false;
    if (PsInPacketCount != model.PsInPacketCount) return false;
    if (PsOutPacketCount != model.PsOutPacketCount) return false;
    if (EthTxStatusReg != model.EthTxStatusReg) return false;
    if (EthRxStatusReg != model.EthRxStatusReg) return false;
    if (EthStatusReg1 != model.EthStatusReg1) return false;
    if (EthRxBlockLockReg != model.EthRxBlockLockReg) return false;
    if (EthRxLaneSyncReg != model.EthRxLaneSyncReg) return false;
    if (EthRxLaneSyncErrReg != model.EthRxLaneSyncErrReg) return false;
    if (EthRxBadCode != model.EthRxBadCode) return false;
    if (EthTxFrameError != model.EthTxFrameError) return false;
    if (EthTxTotalPackets != model.EthTxTotalPackets) return false;
    if (EthTxTotalGoodPackets != model.EthTxTotalGoodPackets) return false;
    if (EthTxBadFcs != model.EthTxBadFcs) return false;
    if (EthRxTotalPackets != model.EthRxTotalPackets) return false;
    if (EthRxTotalGoodPackets != model.EthRxTotalGoodPackets) return false;
    if (EthRxOversize != model.EthRxOversize) return false;
    if (EthRxBadFcs != model.EthRxBadFcs) return false;
    if (EthRxPacketBadFcs != model.EthRxPacketBadFcs) return false;
    if (EthRxRsfecCorrectedCwInc != model.EthRxRsfecCorrectedCwInc) return false;
    if (EthRxRsfecUncorrectedCwInc != model.EthRxRsfecUncorrectedCwInc) return false;
    if (EthRxRsfecErrCount0Inc != model.EthRxRsfecErrCount0Inc) return false;
    if (EthRxRsfecErrCount1Inc != model.EthRxRsfecErrCount1Inc) return false;
    if (EthRxRsfecErrCount2Inc != model.EthRxRsfecErrCount2Inc) return false;
    if (EthRxRsfecErrCount3Inc != model.EthRxRsfecErrCount3Inc) return false;
    // These float comparisons follow IEEE rules. 0.0f and -0.0f compare equal, so they do not
    // cause a false result. A NaN on either side always makes != true, so the method returns false
    // even when both sides hold NaN.
    if (EthTxTotalBandwidthGbps != model.EthTxTotalBandwidthGbps) return false;
    if (EthRxTotalBandwidthGbps != model.EthRxTotalBandwidthGbps) return false;
    if (EthTxMaxBandwidthGbps != model.EthTxMaxBandwidthGbps) return false;
    if (EthTxMinBandwidthGbps != model.EthTxMinBandwidthGbps) return false;
    if (EthRxMaxBandwidthGbps != model.EthRxMaxBandwidthGbps) return false;
    if (EthRxMinBandwidthGbps != model.EthRxMinBandwidthGbps) return false;
    if (EthRxLaneAmErrReg != model.EthRxLaneAmErrReg) return false;
    if (EthRxLaneAmLenErrReg != model.EthRxLaneAmLenErrReg) return false;
    if (EthRxLaneAmRepeatErrReg != model.EthRxLaneAmRepeatErrReg) return false;
    if (EthRxPcslDemuxed != model.EthRxPcslDemuxed) return false;
    if (EthRxPcsLaneNumReg1 != model.EthRxPcsLaneNumReg1) return false;
    if (EthRxPcsLaneNumReg2 != model.EthRxPcsLaneNumReg2) return false;
    if (EthRxPcsLaneNumReg3 != model.EthRxPcsLaneNumReg3) return false;
    if (EthRxPcsLaneNumReg4 != model.EthRxPcsLaneNumReg4) return false;
    if (EthRxBipOverrideReg != model.EthRxBipOverrideReg) return false;
    if (EthCycleCount != model.EthCycleCount) return false;
    // The numbered sets are compared index to index: EthRxBipErr3 is checked only against the
    // model's EthRxBipErr3. The same counts sitting in swapped positions still give false.
    if (EthRxBipErr0 != model.EthRxBipErr0) return false;
    if (EthRxBipErr1 != model.EthRxBipErr1) return false;
    if (EthRxBipErr2 != model.EthRxBipErr2) return false;
    if (EthRxBipErr3 != model.EthRxBipErr3) return false;
    if (EthRxBipErr4 != model.EthRxBipErr4) return false;
    if (EthRxBipErr5 != model.EthRxBipErr5) return false;
    if (EthRxBipErr6 != model.EthRxBipErr6) return false;
    if (EthRxBipErr7 != model.EthRxBipErr7) return false;
    if (EthRxBipErr8 != model.EthRxBipErr8) return false;
    if (EthRxBipErr9 != model.EthRxBipErr9) return false;
    if (EthRxBipErr10 != model.EthRxBipErr10) return false;
    if (EthRxBipErr11 != model.EthRxBipErr11) return false;
    if (EthRxBipErr12 != model.EthRxBipErr12) return false;
    if (EthRxBipErr13 != model.EthRxBipErr13) return false;
    if (EthRxBipErr14 != model.EthRxBipErr14) return false;
    if (EthRxBipErr15 != model.EthRxBipErr15) return false;
    if (EthRxBipErr16 != model.EthRxBipErr16) return false;
    if (EthRxBipErr17 != model.EthRxBipErr17) return false;
    if (EthRxBipErr18 != model.EthRxBipErr18) return false;
    if (EthRxBipErr19 != model.EthRxBipErr19) return false;
    if (EthRxFramingErr0 != model.EthRxFramingErr0) return false;
    if (EthRxFramingErr1 != model.EthRxFramingErr1) return false;
    if (EthRxFramingErr2 != model.EthRxFramingErr2) return false;
    if (EthRxFramingErr3 != model.EthRxFramingErr3) return false;
    if (EthRxFramingErr4 != model.EthRxFramingErr4) return false;
    if (EthRxFramingErr5 != model.EthRxFramingErr5) return false;
    if (EthRxFramingErr6 != model.EthRxFramingErr6) return false;
    if (EthRxFramingErr7 != model.EthRxFramingErr7) return false;
    if (EthRxFramingErr8 != model.EthRxFramingErr8) return false;
    if (EthRxFramingErr9 != model.EthRxFramingErr9) return false;
    if (EthRxFramingErr10 != model.EthRxFramingErr10) return false;
    if (EthRxFramingErr11 != model.EthRxFramingErr11) return false;
    if (EthRxFramingErr12 != model.EthRxFramingErr12) return false;
    if (EthRxFramingErr13 != model.EthRxFramingErr13) return false;
    if (EthRxFramingErr14 != model.EthRxFramingErr14) return false;
    if (EthRxFramingErr15 != model.EthRxFramingErr15) return false;
    if (EthRxFramingErr16 != model.EthRxFramingErr16) return false;
    if (EthRxFramingErr17 != model.EthRxFramingErr17) return false;
    if (EthRxFramingErr18 != model.EthRxFramingErr18) return false;
    if (EthRxFramingErr19 != model.EthRxFramingErr19) return false;
    if (EthTxTotalBytes != model.EthTxTotalBytes) return false;
    if (EthTxTotalGoodBytes != model.EthTxTotalGoodBytes) return false;
    if (EthTxPacketLarge != model.EthTxPacketLarge) return false;
    if (EthTxPacketSmall != model.EthTxPacketSmall) return false;
    if (EthTxUnicast != model.EthTxUnicast) return false;
    if (EthTxMulticast != model.EthTxMulticast) return false;
    if (EthTxBroadcast != model.EthTxBroadcast) return false;
    if (EthTxVlan != model.EthTxVlan) return false;
    if (EthTxPause != model.EthTxPause) return false;
    if (EthTxUserPause != model.EthTxUserPause) return false;
    if (EthRxTotalBytes != model.EthRxTotalBytes) return false;
    if (EthRxTotalGoodBytes != model.EthRxTotalGoodBytes) return false;
    if (EthRxPacketLarge != model.EthRxPacketLarge) return false;
    if (EthRxPacketSmall != model.EthRxPacketSmall) return false;
    if (EthRxUndersize != model.EthRxUndersize) return false;
    if (EthRxFragment != model.EthRxFragment) return false;
    if (EthRxRsfecCwInc != model.EthRxRsfecCwInc) return false;
    // This line is reached only when no check above found a difference. A member missing from this
    // list is never compared, so two objects that differ only in that member would still return
    // true.
    return true;
  }

  /// <summary>
  /// Pulls every value from the model into this view model through the property setters rather than
  /// the fields. Each assignment therefore passes through UpdateProperty and through any override a
  /// subclass defines. A null model returns before any write, leaving the current values in place.
  /// </summary>
  public virtual void CopyFrom(InterfaceStatus100G model)
  {
    if (model == null) return;
    // Assignments run one at a time in declaration order. Between any two of them this object
    // holds a mix of new and old values, so code that reacts to a single setter sees that mixed
    // state.
    EthInPacketCount = model.EthInPacketCount;
    EthOutPacketCount = model.EthOutPacketCount;
    PsInPacketCount = model.PsInPacketCount;
    PsOutPacketCount = model.PsOutPacketCount;
    EthTxStatusReg = model.EthTxStatusReg;
    EthRxStatusReg = model.EthRxStatusReg;
    EthStatusReg1 = model.EthStatusReg1;
    EthRxBlockLockReg = model.EthRxBlockLockReg;
    EthRxLaneSyncReg = model.EthRxLaneSyncReg;
    EthRxLaneSyncErrReg = model.EthRxLaneSyncErrReg;
    EthRxBadCode = model.EthRxBadCode;
    EthTxFrameError = model.EthTxFrameError;
    EthTxTotalPackets = model.EthTxTotalPackets;
    EthTxTotalGoodPackets = model.EthTxTotalGoodPackets;
    EthTxBadFcs = model.EthTxBadFcs;
    EthRxTotalPackets = model.EthRxTotalPackets;
    EthRxTotalGoodPackets = model.EthRxTotalGoodPackets;
    EthRxOversize = model.EthRxOversize;
    EthRxBadFcs = model.EthRxBadFcs;
    EthRxPacketBadFcs = model.EthRxPacketBadFcs;
    EthRxRsfecCorrectedCwInc = model.EthRxRsfecCorrectedCwInc;
    EthRxRsfecUncorrectedCwInc = model.EthRxRsfecUncorrectedCwInc;
    EthRxRsfecErrCount0Inc = model.EthRxRsfecErrCount0Inc;
    EthRxRsfecErrCount1Inc = model.EthRxRsfecErrCount1Inc;
    EthRxRsfecErrCount2Inc = model.EthRxRsfecErrCount2Inc;
    EthRxRsfecErrCount3Inc = model.EthRxRsfecErrCount3Inc;
    // Float values are copied as they are, NaN included. After copying a NaN, Equals against the
    // same model returns false, because NaN never compares equal.
    EthTxTotalBandwidthGbps = model.EthTxTotalBandwidthGbps;
    EthRxTotalBandwidthGbps = model.EthRxTotalBandwidthGbps;
    EthTxMaxBandwidthGbps = model.EthTxMaxBandwidthGbps;
    EthTxMinBandwidthGbps = model.EthTxMinBandwidthGbps;
    EthRxMaxBandwidthGbps = model.EthRxMaxBandwidthGbps;
    EthRxMinBandwidthGbps = model.EthRxMinBandwidthGbps;
    EthRxLaneAmErrReg = model.EthRxLaneAmErrReg;
    EthRxLaneAmLenErrReg = model.EthRxLaneAmLenErrReg;
    EthRxLaneAmRepeatErrReg = model.EthRxLaneAmRepeatErrReg;
    EthRxPcslDemuxed = model.EthRxPcslDemuxed;
    EthRxPcsLaneNumReg1 = model.EthRxPcsLaneNumReg1;
    EthRxPcsLaneNumReg2 = model.EthRxPcsLaneNumReg2;
    EthRxPcsLaneNumReg3 = model.EthRxPcsLaneNumReg3;
    EthRxPcsLaneNumReg4 = model.EthRxPcsLaneNumReg4;
    EthRxBipOverrideReg = model.EthRxBipOverrideReg;
    EthCycleCount = model.EthCycleCount;
    // The numbered sets are copied index to index, so the model's EthRxBipErr0 lands only in
    // EthRxBipErr0, and so on through 19.
    EthRxBipErr0 = model.EthRxBipErr0;
    EthRxBipErr1 = model.EthRxBipErr1;
    EthRxBipErr2 = model.EthRxBipErr2;
    EthRxBipErr3 = model.EthRxBipErr3;
    EthRxBipErr4 = model.EthRxBipErr4;
    EthRxBipErr5 = model.EthRxBipErr5;
    EthRxBipErr6 = model.EthRxBipErr6;
    EthRxBipErr7 = model.EthRxBipErr7;
    EthRxBipErr8 = model.EthRxBipErr8;
    EthRxBipErr9 = model.EthRxBipErr9;
    EthRxBipErr10 = model.EthRxBipErr10;
    EthRxBipErr11 = model.EthRxBipErr11;
    EthRxBipErr12 = model.EthRxBipErr12;
    EthRxBipErr13 = model.EthRxBipErr13;
    EthRxBipErr14 = model.EthRxBipErr14;
    EthRxBipErr15 = model.EthRxBipErr15;
    EthRxBipErr16 = model.EthRxBipErr16;
    EthRxBipErr17 = model.EthRxBipErr17;
    EthRxBipErr18 = model.EthRxBipErr18;
    EthRxBipErr19 = model.EthRxBipErr19;
    EthRxFramingErr0 = model.EthRxFramingErr0;
    EthRxFramingErr1 = model.EthRxFramingErr1;
    EthRxFramingErr2 = model.EthRxFramingErr2;
    EthRxFramingErr3 = model.EthRxFramingErr3;
    EthRxFramingErr4 = model.EthRxFramingErr4;
    EthRxFramingErr5 = model.EthRxFramingErr5;
    EthRxFramingErr6 = model.EthRxFramingErr6;
    EthRxFramingErr7 = model.EthRxFramingErr7;
    EthRxFramingErr8 = model.EthRxFramingErr8;
    EthRxFramingErr9 = model.EthRxFramingErr9;
    EthRxFramingErr10 = model.EthRxFramingErr10;
    EthRxFramingErr11 = model.EthRxFramingErr11;
    EthRxFramingErr12 = model.EthRxFramingErr12;
    EthRxFramingErr13 = model.EthRxFramingErr13;
    EthRxFramingErr14 = model.EthRxFramingErr14;
    EthRxFramingErr15 = model.EthRxFramingErr15;
    EthRxFramingErr16 = model.EthRxFramingErr16;
    EthRxFramingErr17 = model.EthRxFramingErr17;
    EthRxFramingErr18 = model.EthRxFramingErr18;
    EthRxFramingErr19 = model.EthRxFramingErr19;
    EthTxTotalBytes = model.EthTxTotalBytes;
    EthTxTotalGoodBytes = model.EthTxTotalGoodBytes;
    EthTxPacketLarge = model.EthTxPacketLarge;
    EthTxPacketSmall = model.EthTxPacketSmall;
    EthTxUnicast = model.EthTxUnicast;
    EthTxMulticast = model.EthTxMulticast;
    EthTxBroadcast = model.EthTxBroadcast;
    EthTxVlan = model.EthTxVlan;
    EthTxPause = model.EthTxPause;
    EthTxUserPause = model.EthTxUserPause;
    EthRxTotalBytes = model.EthRxTotalBytes;
    EthRxTotalGoodBytes = model.EthRxTotalGoodBytes;
    EthRxPacketLarge = model.EthRxPacketLarge;
    EthRxPacketSmall = model.EthRxPacketSmall;
    EthRxUndersize = model.EthRxUndersize;
    EthRxFragment = model.EthRxFragment;
    EthRxRsfecCwInc = model.EthRxRsfecCwInc;
  }

  /// <summary>
  /// Writes every value of this view model onto the given model, reading through the virtual
  /// getters, so a subclass override of a getter changes what lands in the model. A null model is
  /// ignored. If no float is NaN and the model's members store what they are given, Equals against
  /// the same model afterwards returns true.
  /// </summary>
  public virtual void CopyTo(InterfaceStatus100G model)
  {
    if (model == null) return;
    // Only the model is changed here. This view model's fields are only read and no setter of this
    // class runs, so UpdateProperty is not called during the copy.
    model.EthInPacketCount = EthInPacketCount;
    model.EthOutPacketCount = EthOutPacketCount;
    model.PsInPacketCount = PsInPacketCount;
    model.PsOutPacketCount = PsOutPacketCount;
    model.EthTxStatusReg = EthTxStatusReg;
    model.EthRxStatusReg = EthRxStatusReg;
    model.EthStatusReg1 = EthStatusReg1;
    model.EthRxBlockLockReg = EthRxBlockLockReg;
    model.EthRxLaneSyncReg = EthRxLaneSyncReg;
    model.EthRxLaneSyncErrReg = EthRxLaneSyncErrReg;
    model.EthRxBadCode = EthRxBadCode;
    model.EthTxFrameError = EthTxFrameError;
    model.EthTxTotalPackets = EthTxTotalPackets;
    model.EthTxTotalGoodPackets = EthTxTotalGoodPackets;
    model.EthTxBadFcs = EthTxBadFcs;
    model.EthRxTotalPackets = EthRxTotalPackets;
    model.EthRxTotalGoodPackets = EthRxTotalGoodPackets;
    model.EthRxOversize = EthRxOversize;
    model.EthRxBadFcs = EthRxBadFcs;
    model.EthRxPacketBadFcs = EthRxPacketBadFcs;
    model.EthRxRsfecCorrectedCwInc = EthRxRsfecCorrectedCwInc;
    model.EthRxRsfecUncorrectedCwInc = EthRxRsfecUncorrectedCwInc;
    model.EthRxRsfecErrCount0Inc = EthRxRsfecErrCount0Inc;
    model.EthRxRsfecErrCount1Inc = EthRxRsfecErrCount1Inc;
    model.EthRxRsfecErrCount2Inc = EthRxRsfecErrCount2Inc;
    model.EthRxRsfecErrCount3Inc = EthRxRsfecErrCount3Inc;
    model.EthTxTotalBandwidthGbps = EthTxTotalBandwidthGbps;
    model.EthRxTotalBandwidthGbps = EthRxTotalBandwidthGbps;
    model.EthTxMaxBandwidthGbps = EthTxMaxBandwidthGbps;
    model.EthTxMinBandwidthGbps = EthTxMinBandwidthGbps;
    model.EthRxMaxBandwidthGbps = EthRxMaxBandwidthGbps;
    model.EthRxMinBandwidthGbps = EthRxMinBandwidthGbps;
    model.EthRxLaneAmErrReg = EthRxLaneAmErrReg;
    model.EthRxLaneAmLenErrReg = EthRxLaneAmLenErrReg;
    model.EthRxLaneAmRepeatErrReg = EthRxLaneAmRepeatErrReg;
    model.EthRxPcslDemuxed = EthRxPcslDemuxed;
    model.EthRxPcsLaneNumReg1 = EthRxPcsLaneNumReg1;
    model.EthRxPcsLaneNumReg2 = EthRxPcsLaneNumReg2;
    model.EthRxPcsLaneNumReg3 = EthRxPcsLaneNumReg3;
    model.EthRxPcsLaneNumReg4 = EthRxPcsLaneNumReg4;
    model.EthRxBipOverrideReg = EthRxBipOverrideReg;
    model.EthCycleCount = EthCycleCount;
    // The numbered EthRxBipErr and EthRxFramingErr sets use the same index-to-index mapping as in
    // CopyFrom.
    model.EthRxBipErr0 = EthRxBipErr0;
    model.EthRxBipErr1 = EthRxBipErr1;
    model.EthRxBipErr2 = EthRxBipErr2;
    model.EthRxBipErr3 = EthRxBipErr3;
    model.EthRxBipErr4 = EthRxBipErr4;
    model.EthRxBipErr5 = EthRxBipErr5;
    model.EthRxBipErr6 = EthRxBipErr6;
    model.EthRxBipErr7 = EthRxBipErr7;
    model.EthRxBipErr8 = EthRxBipErr8;
    model.EthRxBipErr9 = EthRxBipErr9;
    model.EthRxBipErr10 = EthRxBipErr10;
    model.EthRxBipErr11 = EthRxBipErr11;
    model.EthRxBipErr12 = EthRxBipErr12;
    model.EthRxBipErr13 = EthRxBipErr13;
    model.EthRxBipErr14 = EthRxBipErr14;
    model.EthRxBipErr15 = EthRxBipErr15;
    model.EthRxBipErr16 = EthRxBipErr16;
    model.EthRxBipErr17 = EthRxBipErr17;
    model.EthRxBipErr18 = EthRxBipErr18;
    model.EthRxBipErr19 = EthRxBipErr19;
    model.EthRxFramingErr0 = EthRxFramingErr0;
    model.EthRxFramingErr1 = EthRxFramingErr1;
    model.EthRxFramingErr2 = EthRxFramingErr2;
    model.EthRxFramingErr3 = EthRxFramingErr3;
    model.EthRxFramingErr4 = EthRxFramingErr4;
    model.EthRxFramingErr5 = EthRxFramingErr5;
    model.EthRxFramingErr6 = EthRxFramingErr6;
    model.EthRxFramingErr7 = EthRxFramingErr7;
    model.EthRxFramingErr8 = EthRxFramingErr8;
    model.EthRxFramingErr9 = EthRxFramingErr9;
    model.EthRxFramingErr10 = EthRxFramingErr10;
    model.EthRxFramingErr11 = EthRxFramingErr11;
    model.EthRxFramingErr12 = EthRxFramingErr12;
    model.EthRxFramingErr13 = EthRxFramingErr13;
    model.EthRxFramingErr14 = EthRxFramingErr14;
    model.EthRxFramingErr15 = EthRxFramingErr15;
    model.EthRxFramingErr16 = EthRxFramingErr16;
    model.EthRxFramingErr17 = EthRxFramingErr17;
    model.EthRxFramingErr18 = EthRxFramingErr18;
    model.EthRxFramingErr19 = EthRxFramingErr19;
    model.EthTxTotalBytes = EthTxTotalBytes;
    model.EthTxTotalGoodBytes = EthTxTotalGoodBytes;
    model.EthTxPacketLarge = EthTxPacketLarge;
    model.EthTxPacketSmall = EthTxPacketSmall;
    model.EthTxUnicast = EthTxUnicast;
    model.EthTxMulticast = EthTxMulticast;
    model.EthTxBroadcast = EthTxBroadcast;
    model.EthTxVlan = EthTxVlan;
    model.EthTxPause = EthTxPause;
    model.EthTxUserPause = EthTxUserPause;
    model.EthRxTotalBytes = EthRxTotalBytes;
    model.EthRxTotalGoodBytes = EthRxTotalGoodBytes;
    model.EthRxPacketLarge = EthRxPacketLarge;
    model.EthRxPacketSmall = EthRxPacketSmall;
    model.EthRxUndersize = EthRxUndersize;
    model.EthRxFragment = EthRxFragment;
    // This is the last assignment. Any member added to the fields and properties needs a matching
    // line here, in CopyFrom and in Equals; otherwise it will not be copied or compared, and
    // nothing reports the gap.
    model.EthRxRsfecCwInc = EthRxRsfecCwInc;
  }
}
