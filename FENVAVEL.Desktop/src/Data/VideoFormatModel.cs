/*
 * Describes one video format as bindable properties: active size, refresh rate, scan, blanking
 * totals, porches and sync widths, color space, gamma, sync type and supported output standards.
 * OutputModel.SetFormat reads a timing subset of these onto an output. Copy and the copy
 * constructor duplicate all seventeen values through CopyFrom.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data;

public class VideoFormatModel : BindableBase, IVideoFormatModel
{
    #region Fields

    /// <summary>
    /// Starts at -1; CopyFrom overwrites it with the source's id.
    /// </summary>
    private int _id = -1;
    private string _name;
    private int _width;
    private int _height;
    private FrameRate _refreshRate;
    private bool _isInterlaced;
    private int _vTotal;
    /// <summary>
    /// Vertical porch and sync width are floats and the horizontal ones are ints. OutputModel
    /// stores them with the same types, so SetFormat assigns them directly.
    /// </summary>
    private float _vFrontPorch;
    private float _vSyncWidth;
    private int _hTotal;
    private int _hFrontPorch;
    private int _hSyncWidth;
    /// <summary>
    /// Stored and copied only; nothing in this class or in OutputModel.SetFormat reads it.
    /// </summary>
    private bool _isPrefered;
    private ColorSpace _colorSpace;
    private float _gamma;
    private OutputSyncType _syncType;
    /// <summary>
    /// Holds a ConnectorType value, the same type as OutputModel.Connector. Nothing here compares
    /// the two, and SetFormat does not copy it.
    /// </summary>
    private ConnectorType _supportedOutputStandards;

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

    public FrameRate RefreshRate
    {
        get => _refreshRate;
        set => SetProperty(ref _refreshRate, value);
    }

    public bool IsInterlaced
    {
        get => _isInterlaced;
        set => SetProperty(ref _isInterlaced, value);
    }

    public int VTotal
    {
        get => _vTotal;
        set => SetProperty(ref _vTotal, value);
    }

    public float VFrontPorch
    {
        get => _vFrontPorch;
        set => SetProperty(ref _vFrontPorch, value);
    }

    public float VSyncWidth
    {
        get => _vSyncWidth;
        set => SetProperty(ref _vSyncWidth, value);
    }

    public int HTotal
    {
        get => _hTotal;
        set => SetProperty(ref _hTotal, value);
    }

    public int HFrontPorch
    {
        get => _hFrontPorch;
        set => SetProperty(ref _hFrontPorch, value);
    }

    public int HSyncWidth
    {
        get => _hSyncWidth;
        set => SetProperty(ref _hSyncWidth, value);
    }

    public bool IsPrefered
    {
        get => _isPrefered;
        set => SetProperty(ref _isPrefered, value);
    }

    public ColorSpace ColorSpace
    {
        get => _colorSpace;
        set => SetProperty(ref _colorSpace, value);
    }

    public float Gamma
    {
        get => _gamma;
        set => SetProperty(ref _gamma, value);
    }

    public OutputSyncType SyncType
    {
        get => _syncType;
        set => SetProperty(ref _syncType, value);
    }

    public ConnectorType SupportedOutputStandards
    {
        get => _supportedOutputStandards;
        set => SetProperty(ref _supportedOutputStandards, value);
    }

    #endregion

    #region Constructors

    public VideoFormatModel() { }
    /// <summary>
    /// A null source gives default values with Id -1, because CopyFrom ignores null.
    /// </summary>
    public VideoFormatModel(IVideoFormatModel other) => CopyFrom(other);

    #endregion

    #region Methods

    public IVideoFormatModel Copy() => new VideoFormatModel(this);

    public void CopyFrom(IVideoFormatModel other)
    {
        // A null source leaves every value unchanged.
        if (other == null) return;

        Id = other.Id;
        Name = other.Name;
        Width = other.Width;
        Height = other.Height;
        RefreshRate = other.RefreshRate;
        IsInterlaced = other.IsInterlaced;
        VTotal = other.VTotal;
        VFrontPorch = other.VFrontPorch;
        VSyncWidth = other.VSyncWidth;
        HTotal = other.HTotal;
        HFrontPorch = other.HFrontPorch;
        HSyncWidth = other.HSyncWidth;
        IsPrefered = other.IsPrefered;
        ColorSpace = other.ColorSpace;
        Gamma = other.Gamma;
        SyncType = other.SyncType;
        // Each setter raises PropertyChanged only for values that differ, so copying an identical
        // format raises no events.
        SupportedOutputStandards = other.SupportedOutputStandards;
    }

    #endregion
}
