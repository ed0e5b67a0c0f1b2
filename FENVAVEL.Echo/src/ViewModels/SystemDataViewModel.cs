using System;
using System.Collections.Generic;
using System.Linq;

using FENVAVEL;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Extensions;
using ReactiveUI;

namespace FENVAVEL.Echo.ViewModels;

/// <summary>
/// Mirrors one SystemData model for binding. Nested objects and lists are view models that are
/// updated in place where possible, so bindings held on them stay attached.
/// </summary>
public class SystemDataViewModel : ViewModelBase
{
    #region Constructors

    public SystemDataViewModel()
    {
    }

    /// <summary>
    /// Every field starts at its default. CopyFrom then creates the nested view models and lists
    /// from whatever the model carries.
    /// </summary>
    public SystemDataViewModel(SystemData model)
    {
        CopyFrom(model);
    }

    #endregion

    #region Public Properties

    public virtual ulong Timestamp
    {
        get => _timestamp;
        set => this.UpdateProperty(ref _timestamp, value);
    }

    public virtual VersionInfoViewModel FirmwareVersion
    {
        get => _firmwareVersion;
        set
        {
            this.UpdateProperty(ref _firmwareVersion, value);

            // Observe the value for property updates.
            if (_firmwareVersion != null)
            {
                // Forwards any change inside the version object as a change of FirmwareVersion
                // itself, so a binding to the whole object refreshes when only one of its fields
                // is edited.
                _firmwareVersion.PropertyChanged += (s, e) =>
                {
                    this.RaisePropertyChanged(nameof(FirmwareVersion));
                };
            }
        }
    }

    public virtual Guid NodeId
    {
        get => _nodeId;
        set => this.UpdateProperty(ref _nodeId, value);
    }

    public virtual String NodeName
    {
        get => _nodeName;
        set => this.UpdateProperty(ref _nodeName, value);
    }

    public virtual SystemDataFlagsViewModel Flags
    {
        get => _flags;
        set
        {
            // The reference check means setting the same flag set again raises nothing.
            if (_flags != value)
            {
                // Save the previous value.
                var pv = _flags;

                _flags = value;

                // Raise the default event first.
                this.RaisePropertyChanged(nameof(Flags));

                // Raise the property changed event in the same order as defined by the base type.
                if (pv.HasFlag(SystemDataFlagsViewModel.EnableVideoTestPatternScrollBars) != value.HasFlag(SystemDataFlagsViewModel.EnableVideoTestPatternScrollBars))
                {
                    this.RaisePropertyChanged(nameof(EnableVideoTestPatternScrollBars));
                }
                if (pv.HasFlag(SystemDataFlagsViewModel.ResetStatistics) != value.HasFlag(SystemDataFlagsViewModel.ResetStatistics))
                {
                    this.RaisePropertyChanged(nameof(ResetStatistics));
                }
            }
        }
    }

    public virtual DiagnosticsOutputViewModel DiagnosticsOutput
    {
        get => _diagnosticsOutput;
        set
        {
            this.UpdateProperty(ref _diagnosticsOutput, value);

            // Observe the value for property updates.
            if (_diagnosticsOutput != null)
            {
                // Same forwarding as for FirmwareVersion: an edit inside the diagnostics object is
                // reported as a change of DiagnosticsOutput.
                _diagnosticsOutput.PropertyChanged += (s, e) =>
                {
                    this.RaisePropertyChanged(nameof(DiagnosticsOutput));
                };
            }
        }
    }

    public virtual IList<EdgeInViewModel> EdgeInputs
    {
        get => _edgeInputs;
        set => this.UpdateProperty(ref _edgeInputs, value);
    }

    public virtual IList<EdgeOutViewModel> EdgeOutputs
    {
        get => _edgeOutputs;
        set => this.UpdateProperty(ref _edgeOutputs, value);
    }

    public virtual IList<InterfaceViewModel> Interfaces100G
    {
        get => _interfaces100G;
        set => this.UpdateProperty(ref _interfaces100G, value);
    }

    public virtual IList<InterfaceViewModel> Interfaces1G
    {
        get => _interfaces1G;
        set => this.UpdateProperty(ref _interfaces1G, value);
    }

    public virtual IList<ThumbnailSubscriptionViewModel> ThumbnailSubscriptions
    {
        get => _thumbnailSubscriptions;
        set => this.UpdateProperty(ref _thumbnailSubscriptions, value);
    }

    public virtual ulong ThumbnailsBaseAddress
    {
        get => _thumbnailsBaseAddress;
        set => this.UpdateProperty(ref _thumbnailsBaseAddress, value);
    }

    public virtual byte VideoHoldLastFrameCount
    {
        get => _videoHoldLastFrameCount;
        set => this.UpdateProperty(ref _videoHoldLastFrameCount, value);
    }

    public virtual VideoTestPatternViewModel VideoTestPattern
    {
        get => _videoTestPattern;
        set => this.UpdateProperty(ref _videoTestPattern, value);
    }

    public virtual UInt32 VideoTestPatternColor
    {
        get => _videoTestPatternColor;
        set => this.UpdateProperty(ref _videoTestPatternColor, value);
    }

    public virtual byte StatisticsRefreshIntervalSeconds
    {
        get => _statisticsRefreshIntervalSeconds;
        set => this.UpdateProperty(ref _statisticsRefreshIntervalSeconds, value);
    }

    public virtual byte OsdDim
    {
        get => _osdDim;
        set => this.UpdateProperty(ref _osdDim, value);
    }

    public virtual byte OsdOpacity
    {
        get => _osdOpacity;
        set => this.UpdateProperty(ref _osdOpacity, value);
    }

	#endregion

	#region Public Virtual Methods

    /// <summary>
    /// These bools have no storage of their own. They read and write a single bit of Flags. Setting
    /// one goes through the Flags setter, so Flags and this property both raise change
    /// notifications.
    /// </summary>
    public virtual bool EnableVideoTestPatternScrollBars
    {
        get => Flags.HasFlag(SystemDataFlagsViewModel.EnableVideoTestPatternScrollBars);
        set => Flags = Flags.SetFlag(SystemDataFlagsViewModel.EnableVideoTestPatternScrollBars, value);
    }

    public virtual bool ResetStatistics
    {
        get => Flags.HasFlag(SystemDataFlagsViewModel.ResetStatistics);
        set => Flags = Flags.SetFlag(SystemDataFlagsViewModel.ResetStatistics, value);
    }

    /// <summary>
    /// Compares field by field and returns at the first difference. Lists are compared by position,
    /// so the same items in a different order count as unequal.
    /// </summary>
    public virtual bool Equals(SystemData model)
    {
        // Un-assigned models are always unequal.
        if (model == null)
        {
            return false;
        }

        // Check the timestamp first.
        if (Timestamp != model.Timestamp)
        {
            return false;
        }

        // Check the complex object next.
        if (FirmwareVersion?.Equals(model.FirmwareVersion) != true)
        {
            return false;
        }

        // Check the value type next.
        if (NodeId != model.NodeId?.Value)
        {
            return false;
        }

        // Check the scalar property next.
        if (NodeName != model.NodeName?.Value)
        {
            return false;
        }

        // Check the enum next.
        if ((ushort)Flags != (ushort)model.Flags)
        {
            return false;
        }

        // Check the complex object next.
        if (DiagnosticsOutput?.Equals(model.DiagnosticsOutput) != true)
        {
            return false;
        }
        
        // Check the list next.
        if (EdgeInputs?.Count != model.EdgeInputs?.Count || Enumerable.Range(0, EdgeInputs?.Count ?? 0).Any(i => !(EdgeInputs[i]?.Equals(model.EdgeInputs[i]) ?? model.EdgeInputs[i] == null)))
        {
            return false;
        }

        // Check the list next.
        if (EdgeOutputs?.Count != model.EdgeOutputs?.Count || Enumerable.Range(0, EdgeOutputs?.Count ?? 0).Any(i => !(EdgeOutputs[i]?.Equals(model.EdgeOutputs[i]) ?? model.EdgeOutputs[i] == null)))
        {
            return false;
        }

        // Check the list next.
        if (Interfaces100G?.Count != model.Interfaces100G?.Count || Enumerable.Range(0, Interfaces100G?.Count ?? 0).Any(i => !(Interfaces100G[i]?.Equals(model.Interfaces100G[i]) ?? model.Interfaces100G[i] == null)))
        {
            return false;
        }

        // Check the list next.
        if (Interfaces1G?.Count != model.Interfaces1G?.Count || Enumerable.Range(0, Interfaces1G?.Count ?? 0).Any(i => !(Interfaces1G[i]?.Equals(model.Interfaces1G[i]) ?? model.Interfaces1G[i] == null)))
        {
            return false;
        }

        // Check the list next.
        if (ThumbnailSubscriptions?.Count != model.ThumbnailSubscriptions?.Count || Enumerable.Range(0, ThumbnailSubscriptions?.Count ?? 0).Any(i => !(ThumbnailSubscriptions[i]?.Equals(model.ThumbnailSubscriptions[i]) ?? model.ThumbnailSubscriptions[i] == null)))
        {
            return false;
        }

        // Check the scalar property next.
        if (ThumbnailsBaseAddress != model.ThumbnailsBaseAddress)
        {
            return false;
        }

        // Check the scalar property next.
        if (VideoHoldLastFrameCount != model.VideoHoldLastFrameCount)
        {
            return false;
        }

        // Check the enum next.
        if ((int)VideoTestPattern != (int)model.VideoTestPattern)
        {
            return false;
        }

        // Check the scalar property next.
        if (VideoTestPatternColor != model.VideoTestPatternColor)
        {
            return false;
        }

        // Check the scalar property next.
        if (StatisticsRefreshIntervalSeconds != model.StatisticsRefreshIntervalSeconds)
        {
            return false;
        }

        // Check the scalar property next.
        if (OsdDim != model.OsdDim)
        {
            return false;
        }

        // Check the scalar property next.
        if (OsdOpacity != model.OsdOpacity)
        {
            return false;
        }

        // All properties are equal.
        return true;
    }

    /// <summary>
    /// A null model changes nothing. Within a model, a null nested object or a null list leaves the
    /// current view-model value as it is. A null NodeId or NodeName, however, overwrites the
    /// current value with an empty Guid or a null name.
    /// </summary>
    public virtual void CopyFrom(SystemData model)
    {
        // Return if not properly assigned.
        if (model == null)
        {
            return;
        }

        // Copy the timestamp first.
        Timestamp = model.Timestamp;

        // Copy the complex object next.
        if (model.FirmwareVersion != null)
        {
            // Updating the existing object keeps its reference, so bindings and the forwarding
            // handler attached to it stay in place. Only the first time is a new object assigned
            // through the property.
            if (_firmwareVersion != null)
            {
                _firmwareVersion.CopyFrom(model.FirmwareVersion);
            }
            else
            {
                FirmwareVersion = new VersionInfoViewModel(model.FirmwareVersion);
            }
        }

        // Copy the value type next.
        NodeId = model.NodeId?.Value ?? default;

        // Copy the scalar property next.
        NodeName = model.NodeName?.Value;

        // Copy the enum next.
        Flags = (SystemDataFlagsViewModel)model.Flags;

        // Copy the complex object next.
        if (model.DiagnosticsOutput != null)
        {
            if (_diagnosticsOutput != null)
            {
                _diagnosticsOutput.CopyFrom(model.DiagnosticsOutput);
            }
            else
            {
                DiagnosticsOutput = new DiagnosticsOutputViewModel(model.DiagnosticsOutput);
            }
        }

        // Copy the list next. Re-use the existing view model to preserve binding.
        if (model.EdgeInputs != null)
        {
            // With equal counts each item is copied in place, and null view-model entries are
            // skipped. With any count difference, or no list yet, the whole list is replaced by a
            // new fixed-size array. For example, 4 existing items and 4 in the model are updated
            // in place; 4 existing and 5 in the model gives a new array of 5. Null model entries
            // stay null in the new array.
            if (_edgeInputs?.Count == model.EdgeInputs.Count)
            {
                Enumerable.Range(0, _edgeInputs?.Count ?? 0).ForEach(i => _edgeInputs[i]?.CopyFrom(model.EdgeInputs[i]));
            }
            else
            {
                // Allocate a new list of view models.
                EdgeInputs = model.EdgeInputs.Select(x => x == null ? null : new EdgeInViewModel(x)).ToArray();
            }
        }

        // Copy the list next. Re-use the existing view model to preserve binding.
        if (model.EdgeOutputs != null)
        {
            if (_edgeOutputs?.Count == model.EdgeOutputs.Count)
            {
                Enumerable.Range(0, _edgeOutputs?.Count ?? 0).ForEach(i => _edgeOutputs[i]?.CopyFrom(model.EdgeOutputs[i]));
            }
            else
            {
                // Allocate a new list of view models.
                EdgeOutputs = model.EdgeOutputs.Select(x => x == null ? null : new EdgeOutViewModel(x)).ToArray();
            }
        }

        // Copy the list next. Re-use the existing view model to preserve binding.
        if (model.Interfaces100G != null)
        {
            if (_interfaces100G?.Count == model.Interfaces100G.Count)
            {
                Enumerable.Range(0, _interfaces100G?.Count ?? 0).ForEach(i => _interfaces100G[i]?.CopyFrom(model.Interfaces100G[i]));
            }
            else
            {
                // Allocate a new list of view models.
                Interfaces100G = model.Interfaces100G.Select(x => x == null ? null : new InterfaceViewModel(x)).ToArray();
            }
        }

        // Copy the list next. Re-use the existing view model to preserve binding.
        if (model.Interfaces1G != null)
        {
            if (_interfaces1G?.Count == model.Interfaces1G.Count)
            {
                Enumerable.Range(0, _interfaces1G?.Count ?? 0).ForEach(i => _interfaces1G[i]?.CopyFrom(model.Interfaces1G[i]));
            }
            else
            {
                // Allocate a new list of view models.
                Interfaces1G = model.Interfaces1G.Select(x => x == null ? null : new InterfaceViewModel(x)).ToArray();
            }
        }

        // Copy the list next. Re-use the existing view model to preserve binding.
        if (model.ThumbnailSubscriptions != null)
        {
            if (_thumbnailSubscriptions?.Count == model.ThumbnailSubscriptions.Count)
            {
                Enumerable.Range(0, _thumbnailSubscriptions?.Count ?? 0).ForEach(i => _thumbnailSubscriptions[i]?.CopyFrom(model.ThumbnailSubscriptions[i]));
            }
            else
            {
                // Allocate a new list of view models.
                ThumbnailSubscriptions = model.ThumbnailSubscriptions.Select(x => x == null ? null : new ThumbnailSubscriptionViewModel(x)).ToArray();
            }
        }

        // Copy the scalar property next.
        ThumbnailsBaseAddress = model.ThumbnailsBaseAddress;

        // Copy the scalar property next.
        VideoHoldLastFrameCount = model.VideoHoldLastFrameCount;

        // Copy the enum next.
        VideoTestPattern = (VideoTestPatternViewModel)model.VideoTestPattern;

        // Copy the scalar property next.
        VideoTestPatternColor = model.VideoTestPatternColor;

        // Copy the scalar property next.
        StatisticsRefreshIntervalSeconds = model.StatisticsRefreshIntervalSeconds;

        // Copy the scalar property next.
        OsdDim = model.OsdDim;

        // Copy the scalar property last.
        OsdOpacity = model.OsdOpacity;
    }

    /// <summary>
    /// The reverse of CopyFrom. A null model changes nothing. A null nested view-model object or a
    /// null view-model list leaves the model's value untouched.
    /// </summary>
    public virtual void CopyTo(SystemData model)
    {
        // Return if not properly assigned.
        if (model == null)
        {
            return;
        }

        // Copy the timestamp first.
        model.Timestamp = Timestamp;

        // Copy the complex object next.
        if (_firmwareVersion != null)
        {
            if (model.FirmwareVersion == null)
            {
                // The model object is created first and then filled, so the new object receives
                // every field the nested view model copies.
                model.FirmwareVersion = new VersionInfo();
                _firmwareVersion.CopyTo(model.FirmwareVersion);
            }
            else
            {
                _firmwareVersion.CopyTo(model.FirmwareVersion);
            }
        }

        // Copy the value type next.
        if (model.NodeId != null)
        {
            model.NodeId.Value = NodeId;
        }
        else
        {
            model.NodeId = new Uuid(NodeId);
        }

        // Copy the scalar property next.
        if (model.NodeName != null)
        {
            model.NodeName.Value = NodeName;
        }
        else
        {
            model.NodeName = new StringFixed32(NodeName);
        }

        // Copy the enum next.
        model.Flags = (SystemDataFlags)Flags;

        // Copy the complex object next.
        if (_diagnosticsOutput != null)
        {
            if (model.DiagnosticsOutput == null)
            {
                model.DiagnosticsOutput = new DiagnosticsOutput();
                _diagnosticsOutput.CopyTo(model.DiagnosticsOutput);
            }
            else
            {
                _diagnosticsOutput.CopyTo(model.DiagnosticsOutput);
            }
        }

        // Copy the list next. Re-use the existing model to preserve binding.
        if (_edgeInputs != null)
        {
            // Model items are written in place only when the counts match. Otherwise the model
            // list is replaced, and each non-null view model is copied into a fresh EdgeIn. Null
            // view-model entries become null model entries at the same position.
            if (_edgeInputs.Count == model.EdgeInputs?.Count)
            {
                Enumerable.Range(0, _edgeInputs.Count).ForEach(i => _edgeInputs[i]?.CopyTo(model.EdgeInputs[i]));
            }
            else
            {
                // Allocate a new list of models.
                model.EdgeInputs = _edgeInputs.Select(x =>
                {
                    if (x == null)
                    {
                        return null;
                    }
                    var edgeIn = new EdgeIn();
                    x.CopyTo(edgeIn);
                    return edgeIn;
                }).ToArray();
            }
        }

        // Copy the list next. Re-use the existing model to preserve binding.
        if (_edgeOutputs != null)
        {
            if (_edgeOutputs.Count == model.EdgeOutputs?.Count)
            {
                Enumerable.Range(0, _edgeOutputs.Count).ForEach(i => _edgeOutputs[i]?.CopyTo(model.EdgeOutputs[i]));
            }
            else
            {
                // Allocate a new list of models.
                model.EdgeOutputs = _edgeOutputs.Select(x =>
                {
                    if (x == null)
                    {
                        return null;
                    }
                    var edgeOut = new EdgeOut();
                    x.CopyTo(edgeOut);
                    return edgeOut;
                }).ToArray();
            }
        }

        // Copy the list next. Re-use the existing model to preserve binding.
        if (_interfaces100G != null)
        {
            if (_interfaces100G.Count == model.Interfaces100G?.Count)
            {
                Enumerable.Range(0, _interfaces100G.Count).ForEach(i => _interfaces100G[i]?.CopyTo(model.Interfaces100G[i]));
            }
            else
            {
                // Allocate a new list of models.
                model.Interfaces100G = _interfaces100G.Select(x =>
                {
                    if (x == null)
                    {
                        return null;
                    }
                    var networkInterface = new Interface();
                    x.CopyTo(networkInterface);
                    return networkInterface;
                }).ToArray();
            }
        }

        // Copy the list next. Re-use the existing model to preserve binding.
        if (_interfaces1G != null)
        {
            if (_interfaces1G.Count == model.Interfaces1G?.Count)
            {
                Enumerable.Range(0, _interfaces1G.Count).ForEach(i => _interfaces1G[i]?.CopyTo(model.Interfaces1G[i]));
            }
            else
            {
                // Allocate a new list of models.
                model.Interfaces1G = _interfaces1G.Select(x =>
                {
                    if (x == null)
                    {
                        return null;
                    }
                    var networkInterface = new Interface();
                    x.CopyTo(networkInterface);
                    return networkInterface;
                }).ToArray();
            }
        }

        // Copy the list next. Re-use the existing model to preserve binding.
        if (_thumbnailSubscriptions != null)
        {
            if (_thumbnailSubscriptions.Count == model.ThumbnailSubscriptions?.Count)
            {
                Enumerable.Range(0, _thumbnailSubscriptions.Count).ForEach(i => _thumbnailSubscriptions[i]?.CopyTo(model.ThumbnailSubscriptions[i]));
            }
            else
            {
                // Allocate a new list of models.
                model.ThumbnailSubscriptions = _thumbnailSubscriptions.Select(x =>
                {
                    if (x == null)
                    {
                        return null;
                    }
                    var subscription = new ThumbnailSubscription();
                    x.CopyTo(subscription);
                    return subscription;
                }).ToArray();
            }
        }

        // Copy the scalar property next.
        model.ThumbnailsBaseAddress = ThumbnailsBaseAddress;

        // Copy the scalar property next.
        model.VideoHoldLastFrameCount = VideoHoldLastFrameCount;

        // Copy the enum next.
        model.VideoTestPattern = (VideoTestPattern)VideoTestPattern;

        // Copy the scalar property next.
        model.VideoTestPatternColor = VideoTestPatternColor;

        // Copy the scalar property next.
        model.StatisticsRefreshIntervalSeconds = StatisticsRefreshIntervalSeconds;

        // Copy the scalar property next.
        model.OsdDim = OsdDim;

        // Copy the scalar property last.
        model.OsdOpacity = OsdOpacity;
    }
	#endregion

	#region Protected Fields

    /// <summary>
    /// The fields are protected and read directly by the copy methods. Writing them directly skips
    /// the change notifications and the child forwarding that the property setters add.
    /// </summary>
    protected UInt64 _timestamp;
    protected VersionInfoViewModel _firmwareVersion;
    protected Guid _nodeId;
    protected String _nodeName;
    protected SystemDataFlagsViewModel _flags;
    protected DiagnosticsOutputViewModel _diagnosticsOutput;
    protected IList<EdgeInViewModel> _edgeInputs;
    protected IList<EdgeOutViewModel> _edgeOutputs;
    protected IList<InterfaceViewModel> _interfaces100G;
    protected IList<InterfaceViewModel> _interfaces1G;
    protected IList<ThumbnailSubscriptionViewModel> _thumbnailSubscriptions;
    protected UInt64 _thumbnailsBaseAddress;
    protected Byte _videoHoldLastFrameCount;
    protected VideoTestPatternViewModel _videoTestPattern;
    protected UInt32 _videoTestPatternColor;
    protected Byte _statisticsRefreshIntervalSeconds;
    protected Byte _osdDim;
    protected Byte _osdOpacity;

    #endregion
}
