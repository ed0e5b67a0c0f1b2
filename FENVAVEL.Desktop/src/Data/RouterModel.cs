/*
 * Holds a router's identity, connector, input and output counts, transport and control settings,
 * level information and patch table as bindable properties. Clone and the copy constructor fill a
 * new instance through CopyFrom. That method copies each value one by one and gives the patch
 * table its own SortedList, so two models can add or remove patches independently.
 */
using System.Collections.Generic;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using Calrevel.Common;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data;

public class RouterModel : BindableBase, IRouterModel
{
    #region Fields

    /// <summary>
    /// Starts at -1 until CopyFrom or a caller sets it.
    /// </summary>
    private int _id = -1;
    private string _name;
    private string _type;
    private ConnectorType _connector;
    private int _inputCount;
    private int _outputCount;
    private string _transportType;
    private bool _portConfigurable;
    private int _port;
    private bool _serialRouter;
    private bool _levelControlledRouter;
    private int _controlLevel;
    private int _levelCount;
    /// <summary>
    /// SortedList keeps the patches ordered by their int key. Null is allowed and is carried
    /// through copies as null.
    /// </summary>
    private SortedList<int, RouterPatch> _patch;
    private string _ipAddress;

    #endregion

    #region Properties

    public int Id
    {
        get => _id;
        set => SetProperty(ref _id, value);
    }

    public string Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    public string Type
    {
        get => _type;
        set => SetProperty(ref _type, value);
    }

    public ConnectorType Connector
    {
        get => _connector;
        set => SetProperty(ref _connector, value);
    }

    public int InputCount
    {
        get => _inputCount;
        set => SetProperty(ref _inputCount, value);
    }

    public int OutputCount
    {
        get => _outputCount;
        set => SetProperty(ref _outputCount, value);
    }

    public string TransportType
    {
        get => _transportType;
        set => SetProperty(ref _transportType, value);
    }

    public bool PortConfigurable
    {
        get => _portConfigurable;
        set => SetProperty(ref _portConfigurable, value);
    }

    public int Port
    {
        get => _port;
        set => SetProperty(ref _port, value);
    }

    public bool SerialRouter
    {
        get => _serialRouter;
        set => SetProperty(ref _serialRouter, value);
    }

    public bool LevelControlledRouter
    {
        get => _levelControlledRouter;
        set => SetProperty(ref _levelControlledRouter, value);
    }

    public int ControlLevel
    {
        get => _controlLevel;
        set => SetProperty(ref _controlLevel, value);
    }

    public int LevelCount
    {
        get => _levelCount;
        set => SetProperty(ref _levelCount, value);
    }

    public SortedList<int, RouterPatch> Patch
    {
        get => _patch;
        // SetProperty compares list references here, so adding or removing entries inside the same
        // list raises no PropertyChanged; only assigning a different list does.
        set => SetProperty(ref _patch, value);
    }

    public string IpAddress
    {
        get => _ipAddress;
        set => SetProperty(ref _ipAddress, value);
    }

    #endregion

    #region Constructors

    public RouterModel() { }
    public RouterModel(IRouterModel other) => CopyFrom(other);

    #endregion

    #region Methods

    public IRouterModel Clone() => new RouterModel(this);

    public void CopyFrom(IRouterModel other)
    {
        // A null source leaves every value, the patch table included, unchanged.
        if (other == null) return;

        Id = other.Id;
        Name = other.Name;
        Type = other.Type;
        Connector = other.Connector;
        InputCount = other.InputCount;
        OutputCount = other.OutputCount;
        TransportType = other.TransportType;
        PortConfigurable = other.PortConfigurable;
        Port = other.Port;
        SerialRouter = other.SerialRouter;
        LevelControlledRouter = other.LevelControlledRouter;
        ControlLevel = other.ControlLevel;
        LevelCount = other.LevelCount;
        // The new SortedList has its own keys and ordering, so edits to one model's table leave
        // the other's alone. Because it is always a new instance, Patch raises PropertyChanged
        // here whenever the source has a table, even if the entries are identical.
        Patch = other.Patch == null ? null : new SortedList<int, RouterPatch>(other.Patch);
        IpAddress = other.IpAddress;
    }

    #endregion
}
