/*
 * Keeps the complete settings of one video output as bindable properties for a UI to edit:
 * identity, placement, timing, color levels, blending, stereo links and capability flags. Each
 * setter goes through SetProperty, so listeners hear only of actual changes, and Mode also
 * announces the derived IsActive. Clone and the copy constructor take everything through the
 * one-argument CopyFrom. The three-argument CopyFrom lets a caller keep the target's position or
 * blending. SetFormat lays only the timing subset of a video format over the output and leaves
 * every other value alone.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Drawing;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data;

public class OutputModel : BindableBase, IOutputModel
{
    #region Fields

    /// <summary>
    /// Starts at -1; CopyFrom always overwrites it, so a copied output carries the source's id, not
    /// a new one.
    /// </summary>
    private int _id = -1;
    private VideoPortIdModel _portId;
    private string _name;
    private int _x;
    private int _y;
    private int _width;
    private int _height;
    private OutputMode _mode;
    private int _hActive;
    private int _vActive;
    private ConnectorType _connector;
    private FrameRate _refreshRate;
    private ColorSpace _colorSpace;
    private ChromaSampling _chroma;
    private ColorRange _colorRange;
    private BitDepth _bitDepth;
    private int _hTotal;
    private int _vTotal;
    private int _hFrontPorch;
    /// <summary>
    /// Vertical porch and sync width are floats while the horizontal ones are ints.
    /// VideoFormatModel uses the same types, so SetFormat copies them across with no conversion.
    /// </summary>
    private float _vFrontPorch;
    private int _hSyncWidth;
    private float _vSyncWidth;
    private float _brightness;
    private float _contrast;
    private float _hue;
    private float _saturation;
    private float _gamma;
    private bool _interlaced;
    private bool _frameLock;
    private RotationMode _rotation;
    private string _auxSource;
    private bool _useAlternateOutputSync;
    private int _timingHorizontalOffset;
    private int _timingVerticalOffset;
    private RectangleI _scaledSource;
    private RectangleI _scaledDest;
    private Color _backgroundColor;
    /// <summary>
    /// Held by reference, so two outputs copied with blending end up pointing at the same
    /// IBlendModel object.
    /// </summary>
    private IBlendModel _blendData;
    private SDIMode _sDIMode;
    private HDR _hDR;
    private MST _mST;
    private StereoFirstEye _stereoFirstEye;
    /// <summary>
    /// These hold ids of other outputs. CopyFrom moves the two blend neighbours only when blending
    /// is requested, but always moves the stereo link.
    /// </summary>
    private int _leftBlendAdjacentOutputId;
    private int _rightBlendAdjacentOutputId;
    private int _stereoLinkedOutputId;
    /// <summary>
    /// Min/max bounds are stored next to HActive and VActive, but nothing in this class clamps the
    /// active size to them; they are copied like any other value.
    /// </summary>
    private int _hActiveMin;
    private int _hActiveMax;
    private int _vActiveMin;
    private int _vActiveMax;
    /// <summary>
    /// The Has* flags and Capabilities are plain stored values. Nothing here derives them from each
    /// other or from the matching settings, so setting Rotation leaves HasRotation unchanged.
    /// </summary>
    private bool _hasRotation;
    private bool _hasColorLevels;
    private bool _hasBlend;
    private bool _hasBackgroundColor;
    private bool _hasMST;
    private OutputCapability _capabilities;
    private HardwareModel _hardwareModel;
    private UnscaledAuxSourceType _unscaledAuxSourceType;
    private int _unscaledAuxSourceId;

    #endregion

    #region Properties

    public int Id
    {
        get => _id;
        set => SetProperty(ref _id, value);
    }

    public VideoPortIdModel PortId
    {
        get => _portId;
        set => SetProperty(ref _portId, value);
    }

    public string Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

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

    public OutputMode Mode
    {
        get => _mode;
        set
        {
            // SetProperty returns true only on a real change, so IsActive is announced only when
            // the mode actually changes. IsActive has no setter or field of its own, so without
            // this line a binding on it would never refresh.
            if (SetProperty(ref _mode, value))
                RaisePropertyChanged(nameof(IsActive));
        }
    }

    /// <summary>
    /// Every mode but Inactive counts as active.
    /// </summary>
    public bool IsActive => Mode != OutputMode.Inactive;

    public int HActive
    {
        get => _hActive;
        set => SetProperty(ref _hActive, value);
    }

    public int VActive
    {
        get => _vActive;
        set => SetProperty(ref _vActive, value);
    }

    public ConnectorType Connector
    {
        get => _connector;
        set => SetProperty(ref _connector, value);
    }

    public FrameRate RefreshRate
    {
        get => _refreshRate;
        set => SetProperty(ref _refreshRate, value);
    }

    public ColorSpace ColorSpace
    {
        get => _colorSpace;
        set => SetProperty(ref _colorSpace, value);
    }

    public ChromaSampling Chroma
    {
        get => _chroma;
        set => SetProperty(ref _chroma, value);
    }

    public ColorRange ColorRange
    {
        get => _colorRange;
        set => SetProperty(ref _colorRange, value);
    }

    public BitDepth BitDepth
    {
        get => _bitDepth;
        set => SetProperty(ref _bitDepth, value);
    }

    public int HTotal
    {
        get => _hTotal;
        set => SetProperty(ref _hTotal, value);
    }

    public int VTotal
    {
        get => _vTotal;
        set => SetProperty(ref _vTotal, value);
    }

    public int HFrontPorch
    {
        get => _hFrontPorch;
        set => SetProperty(ref _hFrontPorch, value);
    }

    public float VFrontPorch
    {
        get => _vFrontPorch;
        set => SetProperty(ref _vFrontPorch, value);
    }

    public int HSyncWidth
    {
        get => _hSyncWidth;
        set => SetProperty(ref _hSyncWidth, value);
    }

    public float VSyncWidth
    {
        get => _vSyncWidth;
        set => SetProperty(ref _vSyncWidth, value);
    }

    public float Brightness
    {
        get => _brightness;
        set => SetProperty(ref _brightness, value);
    }

    public float Contrast
    {
        get => _contrast;
        set => SetProperty(ref _contrast, value);
    }

    public float Hue
    {
        get => _hue;
        set => SetProperty(ref _hue, value);
    }

    public float Saturation
    {
        get => _saturation;
        set => SetProperty(ref _saturation, value);
    }

    public float Gamma
    {
        get => _gamma;
        set => SetProperty(ref _gamma, value);
    }

    public bool Interlaced
    {
        get => _interlaced;
        set => SetProperty(ref _interlaced, value);
    }

    public bool FrameLock
    {
        get => _frameLock;
        set => SetProperty(ref _frameLock, value);
    }

    public RotationMode Rotation
    {
        get => _rotation;
        set => SetProperty(ref _rotation, value);
    }

    public string AuxSource
    {
        get => _auxSource;
        set => SetProperty(ref _auxSource, value);
    }

    public bool UseAlternateOutputSync
    {
        get => _useAlternateOutputSync;
        set => SetProperty(ref _useAlternateOutputSync, value);
    }

    public int TimingHorizontalOffset
    {
        get => _timingHorizontalOffset;
        set => SetProperty(ref _timingHorizontalOffset, value);
    }

    public int TimingVerticalOffset
    {
        get => _timingVerticalOffset;
        set => SetProperty(ref _timingVerticalOffset, value);
    }

    public RectangleI ScaledSource
    {
        get => _scaledSource;
        set => SetProperty(ref _scaledSource, value);
    }

    public RectangleI ScaledDest
    {
        get => _scaledDest;
        set => SetProperty(ref _scaledDest, value);
    }

    public Color BackgroundColor
    {
        get => _backgroundColor;
        set => SetProperty(ref _backgroundColor, value);
    }

    public IBlendModel BlendData
    {
        get => _blendData;
        set => SetProperty(ref _blendData, value);
    }

    public SDIMode SDIMode
    {
        get => _sDIMode;
        set => SetProperty(ref _sDIMode, value);
    }

    public HDR HDR
    {
        get => _hDR;
        set => SetProperty(ref _hDR, value);
    }

    public MST MST
    {
        get => _mST;
        set => SetProperty(ref _mST, value);
    }

    public StereoFirstEye StereoFirstEye
    {
        get => _stereoFirstEye;
        set => SetProperty(ref _stereoFirstEye, value);
    }

    public int LeftBlendAdjacentOutputId
    {
        get => _leftBlendAdjacentOutputId;
        set => SetProperty(ref _leftBlendAdjacentOutputId, value);
    }

    public int RightBlendAdjacentOutputId
    {
        get => _rightBlendAdjacentOutputId;
        set => SetProperty(ref _rightBlendAdjacentOutputId, value);
    }

    public int StereoLinkedOutputId
    {
        get => _stereoLinkedOutputId;
        set => SetProperty(ref _stereoLinkedOutputId, value);
    }

    public int HActiveMin
    {
        get => _hActiveMin;
        set => SetProperty(ref _hActiveMin, value);
    }

    public int HActiveMax
    {
        get => _hActiveMax;
        set => SetProperty(ref _hActiveMax, value);
    }

    public int VActiveMin
    {
        get => _vActiveMin;
        set => SetProperty(ref _vActiveMin, value);
    }

    public int VActiveMax
    {
        get => _vActiveMax;
        set => SetProperty(ref _vActiveMax, value);
    }

    public bool HasRotation
    {
        get => _hasRotation;
        set => SetProperty(ref _hasRotation, value);
    }

    public bool HasColorLevels
    {
        get => _hasColorLevels;
        set => SetProperty(ref _hasColorLevels, value);
    }

    public bool HasBlend
    {
        get => _hasBlend;
        set => SetProperty(ref _hasBlend, value);
    }

    public bool HasBackgroundColor
    {
        get => _hasBackgroundColor;
        set => SetProperty(ref _hasBackgroundColor, value);
    }

    public bool HasMST
    {
        get => _hasMST;
        set => SetProperty(ref _hasMST, value);
    }

    public OutputCapability Capabilities
    {
        get => _capabilities;
        set => SetProperty(ref _capabilities, value);
    }

    public HardwareModel HardwareModel
    {
        get => _hardwareModel;
        set => SetProperty(ref _hardwareModel, value);
    }

    public UnscaledAuxSourceType UnscaledAuxSourceType
    {
        get => _unscaledAuxSourceType;
        set => SetProperty(ref _unscaledAuxSourceType, value);
    }

    public int UnscaledAuxSourceId
    {
        get => _unscaledAuxSourceId;
        set => SetProperty(ref _unscaledAuxSourceId, value);
    }

    #endregion

    #region Constructors

    public OutputModel() { }
    /// <summary>
    /// Builds a full copy through CopyFrom, location and blending included. A null source gives a
    /// default instance with Id -1.
    /// </summary>
    public OutputModel(IOutputModel other) => CopyFrom(other);

    #endregion

    #region Methods

    /// <summary>
    /// Returns a separate model, but reference-held values such as BlendData stay shared with the
    /// source.
    /// </summary>
    public IOutputModel Clone() => new OutputModel(this);

    /// <summary>
    /// Copies location and blending too, so every value the three-argument form can set is
    /// overwritten.
    /// </summary>
    public void CopyFrom(IOutputModel other) => CopyFrom(other, true, true);

    /// <summary>
    /// Location is X and Y; blending is the blend data and the adjacent blend outputs.
    /// </summary>
    public void CopyFrom(IOutputModel other, bool withLocation, bool withBlending)
    {
        // A null source leaves the model as it is.
        if (other == null) return;

        // Skipping location lets a caller take another output's settings while keeping this one
        // where it sits. For example, with withLocation false an output at X 100, Y 0 stays there
        // while its Width, Height and timing change.
        if (withLocation)
        {
            X = other.X;
            Y = other.Y;
        }

        // With blending off, the target keeps its own BlendData and both neighbour ids. HasBlend
        // is still copied below whatever this flag says.
        if (withBlending)
        {
            BlendData = other.BlendData;
            LeftBlendAdjacentOutputId = other.LeftBlendAdjacentOutputId;
            RightBlendAdjacentOutputId = other.RightBlendAdjacentOutputId;
        }

        // Each assignment raises PropertyChanged only where the value differs, so copying an
        // identical model raises no events at all.
        Id = other.Id;
        PortId = other.PortId;
        Name = other.Name;
        Width = other.Width;
        Height = other.Height;
        // Going through the Mode setter rather than the field also re-announces IsActive when the
        // mode changes.
        Mode = other.Mode;
        HActive = other.HActive;
        VActive = other.VActive;
        Connector = other.Connector;
        RefreshRate = other.RefreshRate;
        ColorSpace = other.ColorSpace;
        Chroma = other.Chroma;
        ColorRange = other.ColorRange;
        BitDepth = other.BitDepth;
        HTotal = other.HTotal;
        VTotal = other.VTotal;
        HFrontPorch = other.HFrontPorch;
        VFrontPorch = other.VFrontPorch;
        HSyncWidth = other.HSyncWidth;
        VSyncWidth = other.VSyncWidth;
        Brightness = other.Brightness;
        Contrast = other.Contrast;
        Hue = other.Hue;
        Saturation = other.Saturation;
        Gamma = other.Gamma;
        Interlaced = other.Interlaced;
        FrameLock = other.FrameLock;
        Rotation = other.Rotation;
        AuxSource = other.AuxSource;
        UseAlternateOutputSync = other.UseAlternateOutputSync;
        TimingHorizontalOffset = other.TimingHorizontalOffset;
        TimingVerticalOffset = other.TimingVerticalOffset;
        ScaledSource = other.ScaledSource;
        ScaledDest = other.ScaledDest;
        BackgroundColor = other.BackgroundColor;
        SDIMode = other.SDIMode;
        HDR = other.HDR;
        MST = other.MST;
        StereoFirstEye = other.StereoFirstEye;
        StereoLinkedOutputId = other.StereoLinkedOutputId;
        HActiveMin = other.HActiveMin;
        HActiveMax = other.HActiveMax;
        VActiveMin = other.VActiveMin;
        VActiveMax = other.VActiveMax;
        HasRotation = other.HasRotation;
        HasColorLevels = other.HasColorLevels;
        HasBlend = other.HasBlend;
        HasBackgroundColor = other.HasBackgroundColor;
        HasMST = other.HasMST;
        Capabilities = other.Capabilities;
        HardwareModel = other.HardwareModel;
        UnscaledAuxSourceType = other.UnscaledAuxSourceType;
        UnscaledAuxSourceId = other.UnscaledAuxSourceId;
    }

    /// <summary>
    /// Takes the timing of a video format: active size, refresh rate, scan, totals, porches,
    /// sync widths, color space and gamma.
    /// </summary>
    public void SetFormat(IVideoFormatModel value)
    {
        // A null format changes nothing.
        if (value == null) return;

        // The format's Width and Height become the active size; the output's own Width and Height
        // properties are not touched.
        HActive = value.Width;
        VActive = value.Height;
        RefreshRate = value.RefreshRate;
        Interlaced = value.IsInterlaced;
        // Totals, porches and sync widths are taken as-is with no check against the active size.
        // For example, HTotal 2200 with HActive 1920 implies 280 blanking pixels only because the
        // format says so.
        HTotal = value.HTotal;
        VTotal = value.VTotal;
        HFrontPorch = value.HFrontPorch;
        VFrontPorch = value.VFrontPorch;
        HSyncWidth = value.HSyncWidth;
        VSyncWidth = value.VSyncWidth;
        ColorSpace = value.ColorSpace;
        // Only these twelve values come from the format. Its Id, Name, IsPrefered, SyncType and
        // SupportedOutputStandards are not read, and Mode, Chroma, ColorRange and BitDepth keep
        // their current values.
        Gamma = value.Gamma;
    }

    #endregion
}
