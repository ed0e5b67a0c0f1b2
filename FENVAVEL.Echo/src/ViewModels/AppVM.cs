/*
 * Builds the view model tree the UI binds to, on top of separate system data and system status
 * models. The root wrapper pairs the data and status entries at the same index for four edge
 * inputs and four edge outputs, and passes the same applyChanges callback to itself and to each
 * output wrapper. Each thumbnail subscription gets a live on/off flag read from one bit of the
 * device status. The file also holds an ID-keyed node identifier, on-screen display settings that
 * raise change notifications, and a base class with an UpdateProperty helper.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Avalonia;
using FENVAVEL.Echo.Compositor;
using FENVAVEL.Extensions;
using ReactiveUI;

namespace FENVAVEL.Echo.ViewModels;

public class EchoViewModel : ViewModelBase
{
    public Action<Action>? ApplyChanges { get; set; }
    public SystemSettings SystemSettings { get; private set; }
    public SystemDataViewModel SystemData { get; private set; }
    public SystemStatusViewModel SystemStatus { get; private set; }
    public EdgeInVM InA { get; private set; }
    public EdgeInVM InB { get; private set; }
    public EdgeInVM InC { get; private set; }
    public EdgeInVM InD { get; private set; }
    public EdgeOutVM OutA { get; private set; }
    public EdgeOutVM OutB { get; private set; }
    public EdgeOutVM OutC { get; private set; }
    public EdgeOutVM OutD { get; private set; }
    public ThumbnailSubscriptionVM[] ThumbnailSubscriptions { get; private set; }
    public OsdVM Osd { get; private set; }

    public EchoViewModel(SystemSettings systemSettings, SystemDataViewModel systemData, SystemStatusViewModel systemStatus,
        OsdVM osd, Action<Action> applyChanges)
    {
        SystemSettings = systemSettings;
        SystemData = systemData;
        SystemStatus = systemStatus;
        ApplyChanges = applyChanges;

        // Slots 0 to 3 of the data and status lists are read at the same index, so entry i in each
        // list is taken to describe the same input. Outputs below follow the same pairing.
        InA = new EdgeInVM(systemData.EdgeInputs.GetAtIndexOrDefault(0), systemStatus.EdgeInputs.GetAtIndexOrDefault(0));
        InB = new EdgeInVM(systemData.EdgeInputs.GetAtIndexOrDefault(1), systemStatus.EdgeInputs.GetAtIndexOrDefault(1));
        InC = new EdgeInVM(systemData.EdgeInputs.GetAtIndexOrDefault(2), systemStatus.EdgeInputs.GetAtIndexOrDefault(2));
        InD = new EdgeInVM(systemData.EdgeInputs.GetAtIndexOrDefault(3), systemStatus.EdgeInputs.GetAtIndexOrDefault(3));
        OutA = new EdgeOutVM(systemData.EdgeOutputs.GetAtIndexOrDefault(0), systemStatus.EdgeOutputs.GetAtIndexOrDefault(0), applyChanges);
        OutB = new EdgeOutVM(systemData.EdgeOutputs.GetAtIndexOrDefault(1), systemStatus.EdgeOutputs.GetAtIndexOrDefault(1), applyChanges);
        OutC = new EdgeOutVM(systemData.EdgeOutputs.GetAtIndexOrDefault(2), systemStatus.EdgeOutputs.GetAtIndexOrDefault(2), applyChanges);
        OutD = new EdgeOutVM(systemData.EdgeOutputs.GetAtIndexOrDefault(3), systemStatus.EdgeOutputs.GetAtIndexOrDefault(3), applyChanges);

        // One wrapper is made per data subscription, and the count comes from systemData. Each
        // wrapper's position i is the bit it tests in ThumbnailStatus.
        ThumbnailSubscriptions = Enumerable.Range(0, systemData.ThumbnailSubscriptions.Count)
            .Select(i => new ThumbnailSubscriptionVM(systemData.ThumbnailSubscriptions[i], systemStatus, i))
            .ToArray();
        Osd = osd;
    }
}

public class EdgeInVM : ViewModelBase
{
    public EdgeInViewModel Data { get; private set; }
    public EdgeInStatusViewModel Status { get; private set; }

    public EdgeInVM(EdgeInViewModel data, EdgeInStatusViewModel status)
    {
        Data = data;
        Status = status;
    }
}

public class EdgeOutVM : ViewModelBase
{
    public EdgeOutViewModel Data { get; private set; }
    public EdgeOutStatusViewModel Status { get; private set; }
    /// <summary>
    /// Settable after construction, but reassigning it here does not change the root's ApplyChanges
    /// or any other output's copy.
    /// </summary>
    public Action<Action>? ApplyChanges { get; set; }

    public EdgeOutVM(EdgeOutViewModel data, EdgeOutStatusViewModel status, Action<Action> applyChanges)
    {
        Data = data;
        Status = status;
        ApplyChanges = applyChanges;
    }
}

public class NodeIdVM : ViewModelBase
{
    public Guid Id { get; set; }
    public string? Name { get; set; }

    public NodeIdVM()
    {
    }

    public NodeIdVM(Guid id, string? name)
    {
        Id = id;
        Name = name;
    }

    public override string ToString()
    {
        // Falls back to the Guid text only when Name is null, so an empty Name is returned as it
        // is.
        return Name ?? Id.ToString();
    }

    public override bool Equals(object? obj)
    {
        // Only Id is compared, and Name is ignored. Any object that is not a NodeIdVM goes to
        // Guid.Equals, so a boxed Guid with the same value counts as equal and everything else,
        // null included, does not.
        return obj is NodeIdVM mi ? Id == mi.Id : Id.Equals(obj);
    }

    public override int GetHashCode()
    {
        // Uses only Id, in line with Equals, so renaming an instance does not change its hash.
        return Id.GetHashCode();
    }
}

public class OsdVM : ViewModelBase
{
    /// <summary>
    /// Until a caller sets these, the display is 1920x1080 at scale 1.
    /// </summary>
    private PixelSize _resolution = new PixelSize(1920, 1080);
    private double _scaling = 1;
    private int _index;
    private EdgeOutVM? _output;
    public bool IsVirtual { get; private set; }

    public PixelSize Resolution
    {
        get => _resolution;
        set => this.RaiseAndSetIfChanged(ref _resolution, value);
    }

    public double Scaling
    {
        get => _scaling;
        set => this.RaiseAndSetIfChanged(ref _scaling, value);
    }

    public int Index
    {
        get => _index;
        set => this.RaiseAndSetIfChanged(ref _index, value);
    }

    public EdgeOutVM? Output
    {
        get => _output;
        set => this.RaiseAndSetIfChanged(ref _output, value);
    }

    public OsdVM(bool isVirtual)
    {
        IsVirtual = isVirtual;
    }
}

public class ThumbnailSubscriptionVM : ViewModelBase
{
    private bool _status;
    public int Index { get; private set; }
    public ThumbnailSubscriptionViewModel Data { get; private set; }

    public bool Status
    {
        get => _status;
        private set => this.RaiseAndSetIfChanged(ref _status, value);
    }

    public ThumbnailSubscriptionVM(ThumbnailSubscriptionViewModel thumbSub, SystemStatusViewModel systemStatus, int index)
    {
        Index = index;
        Data = thumbSub;

        // If DeviceStatus is null at construction, Status stays false and no handler is attached.
        // Setting DeviceStatus later will not update this wrapper.
        if (systemStatus.DeviceStatus == null)
            return;

        // For example, with ThumbnailStatus 5 (binary 101), index 2 gives 5 & 4 = 4, so true, and
        // index 1 gives 5 & 2 = 0, so false. The field is set directly, so no change notification
        // is raised during construction. The shift count of an int is masked to five bits, so
        // index 32 tests bit 0 again.
        _status = (systemStatus.DeviceStatus.ThumbnailStatus & (1 << index)) != 0;
        // The lambda is never removed, so DeviceStatus keeps this wrapper referenced. It reads
        // systemStatus.DeviceStatus afresh each time the event fires.
        systemStatus.DeviceStatus.PropertyChanged += (s, e) =>
        {
            if (e.PropertyName == nameof(DeviceStatusViewModel.ThumbnailStatus))
                Status = (systemStatus.DeviceStatus.ThumbnailStatus & (1 << index)) != 0;
        };
    }
}

public class ViewModelBase : ReactiveObject
{
    /// <summary>
    /// Empty hook that UpdateProperty calls only after a real change. Subclasses override it to
    /// react to that change.
    /// </summary>
    protected virtual void OnPropertyChanged(string propertyName)
    { 
    }

    protected bool UpdateProperty<T>(ref T member, T value, [CallerMemberName] string? propertyName = null)
    {
        // CallerMemberName supplies the name when the caller leaves it out, so only an explicit
        // null reaches this throw.
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        // Checking first lets the method return whether the value changed. RaiseAndSetIfChanged
        // then assigns the value and raises the notification.
        if (!Equals(member, value))
        {
            this.RaiseAndSetIfChanged(ref member, value, propertyName);
            OnPropertyChanged(propertyName);
            return true;
        }

        return false;
    }
}
