/*
 * A bindable description of one frame: its id, IP address, hardware model and revision, layer,
 * input and output counts, renewal master settings, and a position and size. Clone and the copy
 * constructor go through CopyFrom, which copies every property from another frame.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data.Configuration;

public class FrameModel : BindableBase, IFrameModel
{
    #region Fields

    /// <summary>
    /// Id starts at -1 while every other number starts at 0, so a frame that was never filled from
    /// another still has Id -1.
    /// </summary>
    private int _id = -1;
    private string _ipAddress;
    private HardwareModel _hardwareModel;
    private int _hardwareRevision;
    private int _layerCount;
    private int _inputCount;
    private int _outputCount;
    private int _renewalMasterId;
    private bool _isRenewalMaster;
    private int _x;
    private int _y;
    private int _width;
    private int _height;

    #endregion

    #region Properties

    public int Id
    {
        get => _id;
        set => SetProperty(ref _id, value);
    }

    public string IpAddress
    {
        get => _ipAddress;
        set => SetProperty(ref _ipAddress, value);
    }

    public HardwareModel HardwareModel
    {
        get => _hardwareModel;
        set => SetProperty(ref _hardwareModel, value);
    }

    public int HardwareRevision
    {
        get => _hardwareRevision;
        set => SetProperty(ref _hardwareRevision, value);
    }

    public int LayerCount
    {
        get => _layerCount;
        set => SetProperty(ref _layerCount, value);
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

    public int RenewalMasterId
    {
        get => _renewalMasterId;
        set => SetProperty(ref _renewalMasterId, value);
    }

    /// <summary>
    /// RenewalMasterId and IsRenewalMaster are separate values, and nothing in this class keeps
    /// them consistent with each other.
    /// </summary>
    public bool IsRenewalMaster
    {
        get => _isRenewalMaster;
        set => SetProperty(ref _isRenewalMaster, value);
    }

    /// <summary>
    /// X, Y, Width and Height are stored as given, with no range check.
    /// </summary>
    public int X
    {
        get => _x;
        set => SetProperty(ref _x, value);
    }

    public int Y
    {
        get => _y;
        set => SetProperty(ref _y, value);
    }

    public int Width
    {
        get => _width;
        set => SetProperty(ref _width, value);
    }

    public int Height
    {
        get => _height;
        set => SetProperty(ref _height, value);
    }

    #endregion

    #region Constructors

    public FrameModel() { }
    /// <summary>
    /// CopyFrom ignores null, so new FrameModel(null) keeps Id -1 and all the other defaults.
    /// </summary>
    public FrameModel(IFrameModel other) => CopyFrom(other);

    #endregion

    #region Methods

    public IFrameModel Clone() => new FrameModel(this);

    public void CopyFrom(IFrameModel other)
    {
        if (other == null) return;

        // Each setter raises PropertyChanged only when the value differs, so listeners see just
        // the properties that changed, in this order.
        Id = other.Id;
        IpAddress = other.IpAddress;
        HardwareModel = other.HardwareModel;
        HardwareRevision = other.HardwareRevision;
        LayerCount = other.LayerCount;
        InputCount = other.InputCount;
        OutputCount = other.OutputCount;
        RenewalMasterId = other.RenewalMasterId;
        IsRenewalMaster = other.IsRenewalMaster;
        X = other.X;
        Y = other.Y;
        Width = other.Width;
        Height = other.Height;
    }

    #endregion
}
