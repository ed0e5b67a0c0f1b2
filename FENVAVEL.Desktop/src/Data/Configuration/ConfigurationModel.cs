/*
 * Holds a whole system configuration as bindable scalar settings plus get-only collections of
 * frames, outputs, monitors, mix effects, pixel spaces, routers and elements. CopyFrom replaces
 * everything from another configuration inside an IsUpdating bracket, copying the scalars first
 * and then each collection in place. Listeners can therefore skip the single-property changes and
 * react once when IsUpdating returns to false. The copy constructor and Clone both go through
 * CopyFrom.
 */
using System;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Collections;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Data.Configuration.Configuration;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data.Configuration;

public class ConfigurationModel : BindableBase, IConfigurationModel
{
    #region Fields

    /// <summary>
    /// Backs IsUpdating, which is true only while CopyFrom runs.
    /// </summary>
    private bool _isUpdating;
    private bool _isValid;
    private string _validationMessage;
    private FrameRate _frameRate;
    private BitDepth _bitDepth;
    private StereoMode _stereoMode;
    private bool _layerMode;
    private FrameRate _mixEffectFrameRate;
    private int _uhdMixEffectCount;
    private int _hdMixEffectCount;
    private bool _enableAllPGM;
    private bool _enableAllPVW;

    #endregion

    #region Properties

    /// <summary>
    /// True while CopyFrom replaces the whole configuration; the change back to false tells
    /// listeners that the update is complete.
    /// </summary>
    public bool IsUpdating
    {
        get => _isUpdating;
        private set => SetProperty(ref _isUpdating, value);
    }

    public bool IsValid
    {
        get => _isValid;
        set => SetProperty(ref _isValid, value);
    }

    public string ValidationMessage
    {
        get => _validationMessage;
        set => SetProperty(ref _validationMessage, value);
    }

    public FrameRate FrameRate
    {
        get => _frameRate;
        set => SetProperty(ref _frameRate, value);
    }

    public BitDepth BitDepth
    {
        get => _bitDepth;
        set => SetProperty(ref _bitDepth, value);
    }

    public StereoMode StereoMode
    {
        get => _stereoMode;
        set => SetProperty(ref _stereoMode, value);
    }

    /// <summary>
    /// Read from the licence of the connected system through StereoLicense; false while none is set.
    /// </summary>
    public bool IsStereoLicensed => StereoLicense?.Invoke() ?? false;

    /// <summary>
    /// CopyFrom does not copy this delegate, so the copy constructor leaves it null and only Clone
    /// carries it across.
    /// </summary>
    public Func<bool> StereoLicense { get; set; }

    public bool LayerMode
    {
        get => _layerMode;
        set => SetProperty(ref _layerMode, value);
    }

    public FrameRate MixEffectFrameRate
    {
        get => _mixEffectFrameRate;
        set => SetProperty(ref _mixEffectFrameRate, value);
    }

    public int UHDMixEffectCount
    {
        get => _uhdMixEffectCount;
        set => SetProperty(ref _uhdMixEffectCount, value);
    }

    public int HDMixEffectCount
    {
        get => _hdMixEffectCount;
        set => SetProperty(ref _hdMixEffectCount, value);
    }

    public bool EnableAllPGM
    {
        get => _enableAllPGM;
        set => SetProperty(ref _enableAllPGM, value);
    }

    public bool EnableAllPVW
    {
        get => _enableAllPVW;
        set => SetProperty(ref _enableAllPVW, value);
    }

    /// <summary>
    /// Each collection is created once and never replaced, so CopyFrom fills the same instances and
    /// bindings to them stay attached.
    /// </summary>
    public NotifyingObservableCollection<IFrameModel> Frames { get; } = new NotifyingObservableCollection<IFrameModel>();
    public NotifyingObservableCollection<IOutputModel> Outputs { get; } = new NotifyingObservableCollection<IOutputModel>();
    public NotifyingObservableCollection<IMonitorModel> Monitors { get; } = new NotifyingObservableCollection<IMonitorModel>();
    public NotifyingObservableCollection<IMixEffectModel> MixEffects { get; } = new NotifyingObservableCollection<IMixEffectModel>();
    public NotifyingObservableCollection<IPixelSpaceSetupModel> PixelSpaces { get; } = new NotifyingObservableCollection<IPixelSpaceSetupModel>();
    public NotifyingObservableCollection<IRouterModel> Routers { get; } = new NotifyingObservableCollection<IRouterModel>();
    public NotifyingObservableCollection<IConfigurationElementModel> Elements { get; } = new NotifyingObservableCollection<IConfigurationElementModel>();

    #endregion

    #region Constructors

    /// <summary>
    /// Starts with empty collections, zero counts and default values.
    /// </summary>
    public ConfigurationModel() { }
    public ConfigurationModel(IConfigurationModel other) => CopyFrom(other);

    #endregion

    #region Methods

    /// <summary>
    /// A deep copy: every item of every collection is cloned.
    /// </summary>
    public IConfigurationModel Clone() => new ConfigurationModel(this) { StereoLicense = StereoLicense };

    public void CopyFrom(IConfigurationModel other)
    {
        // A null argument returns before IsUpdating is touched, so no update bracket is raised.
        if (other == null) return;

        // This is set before any value changes, and it can change only here because its setter is
        // private.
        IsUpdating = true;
        // The finally block always clears IsUpdating, so if a collection copy throws, listeners
        // still see the end of the update with only part of the data copied.
        try
        {
            // Validation state is copied as stored and is not recomputed from the new values.
            IsValid = other.IsValid;
            ValidationMessage = other.ValidationMessage;
            FrameRate = other.FrameRate;
            BitDepth = other.BitDepth;
            StereoMode = other.StereoMode;
            LayerMode = other.LayerMode;
            MixEffectFrameRate = other.MixEffectFrameRate;
            UHDMixEffectCount = other.UHDMixEffectCount;
            HDMixEffectCount = other.HDMixEffectCount;
            EnableAllPGM = other.EnableAllPGM;
            EnableAllPVW = other.EnableAllPVW;

            // Collections are copied after every scalar, so a handler that reacts to a collection
            // change already sees the new frame rate and counts.
            Frames.CopyFrom(other.Frames);
            Outputs.CopyFrom(other.Outputs);
            Monitors.CopyFrom(other.Monitors);
            MixEffects.CopyFrom(other.MixEffects);
            PixelSpaces.CopyFrom(other.PixelSpaces);
            Routers.CopyFrom(other.Routers);
            Elements.CopyFrom(other.Elements);
        }
        finally
        {
            IsUpdating = false;
        }
    }

    #endregion
}
