/*
 * Base class for one hardware video input. It owns the input's InputConfig, EDID, optional
 * background-source config and the content currently routed to it. The constructor takes the
 * connector type from the frame's model info, falling back to the Unknown model. A config change
 * goes through ApplyInputConfig, which copies it into the existing instance, sets NeedsUpdate,
 * raises InputConfigLoaded through WriteInputConfig and then asks the HAL to initialise this
 * input. The next vertical interrupt clears NeedsUpdate. The hardware hooks for HDCP, capture,
 * hot-plug and reset are virtual and do nothing or return fixed defaults here.
 */
using System;
using FENVAVEL;
using FENVAVEL.Logging;
using FENVAVEL.Smpte;
using FENVAVEL.Edid;
using Calrevel.Common;
using FENVAVEL.Data;
using Calrevel.Edids;

namespace Calrevel.Common;

public class InputBase : FrameBufferCtrl, FENVAVEL.IIdentifiable<int>, IHardware
{
    protected SystemManager.SystemMgr _sys;
    protected EdidData _edid;
    protected InputConfig _inputConfig;
    protected BackgroundSourceInput _bgSourceConfig;

    private IVideoContent _currentContent;

    /// <summary>
    /// Set by ForceWriteInputConfig and cleared after base processing on each vertical interrupt,
    /// so it marks a config write since the last interrupt.
    /// </summary>
    public bool NeedsUpdate;

    [NonSerialized]
    private TestPatternGenBase _tpg;

    public InputBase(SystemManager.SystemMgr sys, int id, int frameID, int portID)
    {
        _sys = sys;
        Id = id;
        FrameID = frameID;
        PortID = portID;
        // With a null sys or a frame whose config lookup gives null, model info is looked up for
        // the Unknown hardware model instead.
        var frameConfig = sys?.GetFrameConfig(frameID);
        var modelInfo = frameConfig != null ? ModelInfoFactory.GetModelInfo(frameConfig.Model) : null;
        if (modelInfo == null)
            modelInfo = ModelInfoFactory.GetModelInfo(FENVAVEL.Data.HardwareModel.Unknown);
        Connector = modelInfo.Connector;
        // A fresh InputConfig is created here, and Connector is written into it.
        _inputConfig = new InputConfig();
        _inputConfig.Connector = Connector;
    }

    public bool Running { get; private set; } = false;
    public virtual int Id { get; set; } = -1;
    public int FrameID { get; }
    public int PortID { get; }

    /// <summary>
    /// The getter hands out the live instance, unlike GetInputConfig, which clones. The setter
    /// copies into that same instance, so references held elsewhere stay current.
    /// </summary>
    public InputConfig InputConfig
    {
        get
        {
            return _inputConfig;
        }
        set => ApplyInputConfig(value);
    }

    public EdidData Edid
    {
        get => _edid;
    }

    public string CurrentSource
    {
        get
        {
            // Only one level is unwrapped here: a mix effect reports the name of its top content,
            // or null if it has none. Plain content reports its own name, and no content reports
            // an empty string.
            var mixEffectBase = _currentContent as MixEffectBase;
            if (mixEffectBase != null)
            {
                return mixEffectBase.GetTopVideoContent()?.Name;
            }
            return _currentContent?.Name ?? string.Empty;
        }
    }

    public IVideoContent CurrentContent
    {
        get => _currentContent;
        internal set
        {
            // The comparison is by reference, so CurrentContentChanged fires only when a different
            // object, or null, is assigned.
            if (_currentContent == value) 
                return;

            _currentContent = value;
            CurrentContentChanged?.Invoke(this);
        }
    }

    public virtual IVideoContent UnwrapCurrentContent()
    {
        var content = _currentContent;
        // Descends through nested mix effects until it reaches content that is not a mix effect,
        // or null.
        while (content is MixEffectBase mix)
            content = mix.GetTopVideoContent();
        return content;
    }

    public event EventHandler InputConfigLoaded;

    public event EventHandler InputEdidLoaded;

    public event Action<InputBase> CurrentContentChanged;

    public FENVAVEL.Data.ConnectorType Connector { get; protected set; }

    public bool ConnectionDetected { get; protected set; } = false;

    public bool IsStereoActiveRight
    {
        get => _inputConfig.StereoMode == InputStereoMode.ActiveRight;
    }

    public override void Startup()
    {
        base.Startup();
        Running = true;
    }

    public override void VerticalInterruptProcessing(ulong viCount)
    {
        base.VerticalInterruptProcessing(viCount);
        NeedsUpdate = false;
    }

    public override void Shutdown()
    {
        base.Shutdown();
        Running = false;
        // Drops every InputConfigLoaded subscriber, including a TPG handler; InputEdidLoaded and
        // CurrentContentChanged keep theirs.
        InputConfigLoaded = null;
    }

    public virtual void ApplyInputConfig(InputConfig inputConfig)
    {
        // A config equal to the current one causes no write, no event and no HAL request.
        if (_inputConfig.Equals(inputConfig) || inputConfig == null) 
            return;
        TraceQueue.Info(this, string.Format("Applying Input Config to {0}.", this));
        _inputConfig.CopyFrom(inputConfig);
        // Id and Connector are assigned after CopyFrom, so the stored Id is the incoming one and
        // Connector stays the model-derived value, whatever the incoming config holds.
        _inputConfig.Id = inputConfig.Id;
        _inputConfig.Connector = Connector;
        ForceWriteInputConfig();
        // Runs after the write and the InputConfigLoaded event, so subscribers have already seen
        // the new config.
        _sys.HAL.RequestAppInit(this);
    }

    /// <summary>
    /// Writes and flags an update even when the config is unchanged, unlike ApplyInputConfig.
    /// </summary>
    public virtual void ForceWriteInputConfig()
    {
        NeedsUpdate = true;
        WriteInputConfig();
    }

    public virtual void ApplyBackgroundSourceConfig(BackgroundSourceInput backgroundInput)
    {
        if (backgroundInput == null)
        {
            ClearBackgroundSourceConfig();
            return;
        }
        // On the first apply, a copy is constructed; later applies copy into the existing object.
        // Neither path writes the input config or raises an event.
        if (_bgSourceConfig != null && _bgSourceConfig.Equals(backgroundInput))
        {
            TraceQueue.Debug(this, "BackgroundSourceInput config for input {0} is already applied.", this.Id);
            return;
        }
        TraceQueue.Info(this, "Applying BackgroundSourceInput config to input {0}.", this.Id);
        if (_bgSourceConfig == null)
            _bgSourceConfig = new BackgroundSourceInput(backgroundInput);
        else
            _bgSourceConfig.CopyFrom(backgroundInput);
    }

    public virtual void ClearBackgroundSourceConfig()
    {
        if (_bgSourceConfig == null) 
            return;
        TraceQueue.Info(this, "Clearing BackgroundSourceInput config for input {0}.", this.Id);
        _bgSourceConfig = null;
    }

    public TestPatternGenBase TPG
    {
        get => _tpg;
        set
        {
            // The handler is moved from the old generator to the new one, so only the current
            // generator receives InputConfigLoaded.
            if (_tpg != null)
                InputConfigLoaded -= _tpg.OnChannelConfigApplied;
            _tpg = value;
            if (_tpg != null)
                InputConfigLoaded += _tpg.OnChannelConfigApplied;
        }
    }

    public void ApplyDetailNR(InputConfig inputConfig)
    {
        TraceQueue.Info(this, "Applying Detail NR to layer " + Id);
        // The whole config is copied, not only the noise-reduction fields. There is no equality
        // check, NeedsUpdate or HAL request, and Connector is not restored afterwards. ApplyLevels
        // behaves the same way.
        _inputConfig.CopyFrom(inputConfig);
        writeDetailNR();
    }

    public void ApplyLevels(InputConfig inputConfig)
    {
        TraceQueue.Info(this, "Applying Levels to layer " + Id);
        _inputConfig.CopyFrom(inputConfig);
        writeLevels();
    }

    public InputConfig GetInputConfig()
    {
        return _inputConfig.Clone();
    }

    /// <summary>
    /// Use to call event that the InputConfig is loaded
    /// </summary>
    protected virtual void WriteInputConfig()
    {
        OnInputConfigLoaded(EventArgs.Empty);
    }

    protected void OnInputConfigLoaded(EventArgs e)
    {
        InputConfigLoaded?.Invoke(this, EventArgs.Empty);
    }

    protected void OnInputEdidLoaded(EventArgs e)
    {
        InputEdidLoaded?.Invoke(this, EventArgs.Empty);
    }

    public virtual EdidData ReadEdidData()
    {
        return _edid;
    }

    public virtual SetEdidResult WriteEdidData(EdidData data)
    {
        // The first write clones the data, and later writes copy into the held instance.
        // InputEdidLoaded fires only when the data differs, and this base version reports Success
        // either way.
        if (!Equals(_edid, data))
        {
            if (_edid == null)
                _edid = data.Clone();
            else
                _edid.CopyFrom(data);
            OnInputEdidLoaded(EventArgs.Empty);
        }
        return SetEdidResult.Success;
    }

    protected virtual void writeDetailNR()
    {
        WriteInputConfig();
    }

    protected virtual void writeLevels()
    {
        WriteInputConfig();
    }

    public virtual void AssertHotPlug()
    {
    }

    public virtual void ResetInput()
    {
    }

    public virtual bool CaptureToImage(string fileName)
    {
        return false;
    }

    public virtual bool CaptureThumbnail(string fileName) => false;

    protected virtual void clearFrameBuffers()
    {
    }

    public virtual bool GetHdcpAuthenticationStatus()
    {
        return false;
    }

    public virtual void SetHdcpMode(HDCPMode mode)
    {
    }

    public virtual bool ProgramHDCPKey(byte[] key)
    {
        return true;
    }

    public virtual void SetHdcpConnectedDeviceList(HdcpConnectedDeviceInfo connectedDevices)
    {
    }

    /// <summary>
    /// Shown one-based, so Id 0 prints "Input 1" and the default Id of -1 prints "Input 0".
    /// </summary>
    public override string ToString() => $"Input {Id + 1}";
}
