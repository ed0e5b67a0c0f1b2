/*
 * Mirrors a DataModels.SystemStatus: two timestamps, two nested status view models and four lists
 * of status view models. CopyFrom and CopyTo reuse nested objects that already exist and update
 * list items in place when the counts match. They create new objects or arrays only when a part is
 * missing or its length differs, and a null source part leaves the target part untouched. Changes
 * inside DeviceStatus or NetworkMultiCast are raised again as a change of the parent property, so
 * observers of this object see nested edits.
 */
using FENVAVEL.Extensions;
using ReactiveUI;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Echo.ViewModels
{
    public class SystemStatusViewModel : ViewModelBase
    {
        protected IList<EdgeInStatusViewModel>? _edgeInputs;
        protected IList<EdgeOutStatusViewModel>? _edgeOutputs;
        protected IList<InterfaceStatus100GViewModel>? _interfaces100G;
        protected IList<InterfaceStatus1GViewModel>? _interfaces1G;
        protected ulong _timestamp;
        protected DeviceStatusViewModel _deviceStatus;
        protected NetworkMultiCastStatusViewModel _networkMultiCast;
        protected ulong _fbWriteTimestamp;

        public SystemStatusViewModel()
        {
        }

        public SystemStatusViewModel(DataModels.SystemStatus model)
        {
            CopyFrom(model);
        }

        public virtual ulong Timestamp
        {
            get => _timestamp;
            set => this.UpdateProperty(ref _timestamp, value);
        }
        public virtual DeviceStatusViewModel DeviceStatus
        { 
            get => _deviceStatus;
            set
            {
                this.UpdateProperty(ref _deviceStatus, value);
                if (_deviceStatus is not null)
                {
                    // Any property change in the child raises a change for DeviceStatus itself, so
                    // bindings on this view model refresh when a nested value changes.
                    _deviceStatus.PropertyChanged += (s, e) => this.RaisePropertyChanged(nameof(DeviceStatus));
                }
            }
        }
        public virtual NetworkMultiCastStatusViewModel NetworkMultiCast
        {
            get => _networkMultiCast;
            set
            {
                this.UpdateProperty(ref _networkMultiCast, value);
                if (_networkMultiCast is not null)
                {
                    // Any property change in the child raises a change for NetworkMultiCast on
                    // this view model.
                    _networkMultiCast.PropertyChanged += (s, e) => this.RaisePropertyChanged(nameof(NetworkMultiCast));
                }
            }
        }
        public virtual IList<EdgeInStatusViewModel>? EdgeInputs { get => _edgeInputs; set => this.UpdateProperty(ref _edgeInputs, value); }
        public virtual IList<EdgeOutStatusViewModel>? EdgeOutputs { get => _edgeOutputs; set => this.UpdateProperty(ref _edgeOutputs, value); }
        public virtual IList<InterfaceStatus100GViewModel>? Interfaces100G { get => _interfaces100G; set => this.UpdateProperty(ref _interfaces100G, value); }
        public virtual IList<InterfaceStatus1GViewModel>? Interfaces1G { get => _interfaces1G; set => this.UpdateProperty(ref _interfaces1G, value); }
        public virtual ulong FbWriteTimestamp
        {
            get => _fbWriteTimestamp;
            set => this.UpdateProperty(ref _fbWriteTimestamp, value);
        }

        /// <summary>
        /// Two states that differ only in FbWriteTimestamp compare equal, because that field is not
        /// checked. A null DeviceStatus or NetworkMultiCast on this side always makes the result
        /// false.
        /// </summary>
        public virtual bool Equals(DataModels.SystemStatus? model)
        {
            if (model is null)
            {
                return false;
            }
            if (Timestamp != model.Timestamp)
            {
                return false;
            }
            if (DeviceStatus?.Equals(model.DeviceStatus) != true)
            {
                return false;
            }
            if (NetworkMultiCast?.Equals(model.NetworkMultiCast) != true)
            {
                return false;
            }
            // The counts must match first. Two null lists pass because null equals null and the
            // index range is empty, while a null list against an empty one fails. Items are then
            // compared by index, and a null item on this side fails. Example: 2 items here against
            // 3 in the model gives a count mismatch, so the result is false.
            if (EdgeInputs?.Count != model.EdgeInputs?.Count || Enumerable.Range(0, EdgeInputs?.Count ?? 0).Any(i => EdgeInputs![i]?.Equals(model.EdgeInputs![i]) != true))
            {
                return false;
            }
            if (EdgeOutputs?.Count != model.EdgeOutputs?.Count || Enumerable.Range(0, EdgeOutputs?.Count ?? 0).Any(i => EdgeOutputs![i]?.Equals(model.EdgeOutputs![i]) != true))
            {
                return false;
            }
            if (Interfaces100G?.Count != model.Interfaces100G?.Count || Enumerable.Range(0, Interfaces100G?.Count ?? 0).Any(i => Interfaces100G![i]?.Equals(model.Interfaces100G![i]) != true))
            {
                return false;
            }
            if (Interfaces1G?.Count != model.Interfaces1G?.Count || Enumerable.Range(0, Interfaces1G?.Count ?? 0).Any(i => Interfaces1G![i]?.Equals(model.Interfaces1G![i]) != true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null model is ignored. Each nested part is skipped when the model's copy of it is
        /// null, so existing view-model data stays in place.
        /// </summary>
        public virtual void CopyFrom(DataModels.SystemStatus? model)
        {
            if (model is null)
            {
                return;
            }
            Timestamp = model.Timestamp;
            if (model.DeviceStatus is not null)
            {
                // The existing child is reused so its change subscription stays attached. Only
                // when none exists is a new one assigned through the setter, which hooks the
                // forwarding handler.
                if (_deviceStatus is not null)
                {
                    _deviceStatus.CopyFrom(model.DeviceStatus);
                }
                else
                {
                    DeviceStatus = new(model.DeviceStatus);
                }
            }
            if (model.NetworkMultiCast is not null)
            {
                if (_networkMultiCast is not null)
                {
                    _networkMultiCast.CopyFrom(model.NetworkMultiCast);
                }
                else
                {
                    NetworkMultiCast = new(model.NetworkMultiCast);
                }
            }
            if (model.EdgeInputs is not null)
            {
                // With equal counts each item is refreshed in place, and null items here are
                // skipped and stay null. Otherwise the whole list is replaced: for example, 4
                // items here and 5 in the model gives a new 5-item array, with null model entries
                // kept as null.
                if (_edgeInputs?.Count == model.EdgeInputs.Count)
                {
                    Enumerable.Range(0, _edgeInputs?.Count ?? 0).ForEach(i => _edgeInputs![i]?.CopyFrom(model.EdgeInputs![i]));
                }
                else
                {
                    // The replacement is an array, so the IList is fixed-size and Add or Remove on
                    // it throws NotSupportedException.
                    EdgeInputs = model.EdgeInputs.Select(x => x is null ? null : new EdgeInStatusViewModel(x)).ToArray();
                }
            }
            if (model.EdgeOutputs is not null)
            {
                if (_edgeOutputs?.Count == model.EdgeOutputs.Count)
                {
                    Enumerable.Range(0, _edgeOutputs?.Count ?? 0).ForEach(i => _edgeOutputs![i]?.CopyFrom(model.EdgeOutputs![i]));
                }
                else
                {
                    EdgeOutputs = model.EdgeOutputs.Select(x => x is null ? null : new EdgeOutStatusViewModel(x)).ToArray();
                }
            }
            if (model.Interfaces100G is not null)
            {
                if (_interfaces100G?.Count == model.Interfaces100G.Count)
                {
                    Enumerable.Range(0, _interfaces100G?.Count ?? 0).ForEach(i => _interfaces100G![i]?.CopyFrom(model.Interfaces100G![i]));
                }
                else
                {
                    Interfaces100G = model.Interfaces100G.Select(x => x is null ? null : new InterfaceStatus100GViewModel(x)).ToArray();
                }
            }
            if (model.Interfaces1G is not null)
            {
                if (_interfaces1G?.Count == model.Interfaces1G.Count)
                {
                    Enumerable.Range(0, _interfaces1G?.Count ?? 0).ForEach(i => _interfaces1G![i]?.CopyFrom(model.Interfaces1G![i]));
                }
                else
                {
                    Interfaces1G = model.Interfaces1G.Select(x => x is null ? null : new InterfaceStatus1GViewModel(x)).ToArray();
                }
            }
            // FbWriteTimestamp is copied last and, unlike the nested parts, is always overwritten.
            FbWriteTimestamp = model.FbWriteTimestamp;
        }

        /// <summary>
        /// Mirrors CopyFrom in the other direction. Parts that are null in this view model leave
        /// the model's matching parts as they were.
        /// </summary>
        public virtual void CopyTo(DataModels.SystemStatus? model)
        {
            if (model is null)
            {
                return;
            }
            model.Timestamp = Timestamp;
            if (_deviceStatus is not null)
            {
                if (model.DeviceStatus is null)
                {
                    // A fresh model object is filled completely before it is attached, so
                    // model.DeviceStatus is never left pointing at an empty object.
                    var x = new DataModels.DeviceStatus();
                    _deviceStatus.CopyTo(x);
                    model.DeviceStatus = x;
                }
                else
                {
                    _deviceStatus.CopyTo(model.DeviceStatus);
                }
            }
            if (_networkMultiCast is not null)
            {
                if (model.NetworkMultiCast is null)
                {
                    var x = new DataModels.NetworkMultiCastStatus();
                    _networkMultiCast.CopyTo(x);
                    model.NetworkMultiCast = x;
                }
                else
                {
                    _networkMultiCast.CopyTo(model.NetworkMultiCast);
                }
            }
            if (_edgeInputs is not null)
            {
                // A null model list yields a null count, which never equals an int, so that case
                // goes to the rebuild branch. With equal counts, null items here leave the model's
                // item at that index unchanged.
                if (_edgeInputs.Count == model.EdgeInputs?.Count)
                {
                    Enumerable.Range(0, _edgeInputs.Count).ForEach(i => _edgeInputs[i]?.CopyTo(model.EdgeInputs![i]));
                }
                else
                {
                    // The rebuild gives a new array the same length as this list, turning each
                    // null view-model item into a null model entry.
                    model.EdgeInputs = _edgeInputs.Select(x =>
                    {
                        if (x is null)
                        {
                            return null;
                        }
                        var v = new DataModels.EdgeInStatus();
                        x.CopyTo(v);
                        return v;
                    }).ToArray();
                }
            }
            if (_edgeOutputs is not null)
            {
                if (_edgeOutputs.Count == model.EdgeOutputs?.Count)
                {
                    Enumerable.Range(0, _edgeOutputs.Count).ForEach(i => _edgeOutputs[i]?.CopyTo(model.EdgeOutputs![i]));
                }
                else
                {
                    model.EdgeOutputs = _edgeOutputs.Select(x =>
                    {
                        if (x is null)
                        {
                            return null;
                        }
                        var v = new DataModels.EdgeOutStatus();
                        x.CopyTo(v);
                        return v;
                    }).ToArray();
                }
            }
            if (_interfaces100G is not null)
            {
                if (_interfaces100G.Count == model.Interfaces100G?.Count)
                {
                    Enumerable.Range(0, _interfaces100G.Count).ForEach(i => _interfaces100G[i]?.CopyTo(model.Interfaces100G![i]));
                }
                else
                {
                    model.Interfaces100G = _interfaces100G.Select(x =>
                    {
                        if (x is null)
                        {
                            return null;
                        }
                        var v = new DataModels.InterfaceStatus100G();
                        x.CopyTo(v);
                        return v;
                    }).ToArray();
                }
            }
            if (_interfaces1G is not null)
            {
                if (_interfaces1G.Count == model.Interfaces1G?.Count)
                {
                    Enumerable.Range(0, _interfaces1G.Count).ForEach(i => _interfaces1G[i]?.CopyTo(model.Interfaces1G![i]));
                }
                else
                {
                    model.Interfaces1G = _interfaces1G.Select(x =>
                    {
                        if (x is null)
                        {
                            return null;
                        }
                        var v = new DataModels.InterfaceStatus1G();
                        x.CopyTo(v);
                        return v;
                    }).ToArray();
                }
            }
            // The write timestamp is copied unconditionally, after all nested parts.
            model.FbWriteTimestamp = FbWriteTimestamp;
        }
    }
}
