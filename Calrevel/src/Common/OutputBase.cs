/*
 * Holds the base state of one hardware output port: its configuration, EDID, freeze state and
 * optional test-pattern generator. The constructor derives the connector and capabilities from the
 * frame's model info and starts from a default config when none is given. ApplyOutputConfig is the
 * route for changes. It skips null or equal configs, lets subclasses adjust the incoming one,
 * copies it into the held config, sets NeedsUpdate, raises OutputConfigApplied and asks the HAL
 * for AppInit, which reloads the field rate and the hardware-limited size. Hardware-specific
 * subclasses override the virtual hooks, many of which do nothing here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FENVAVEL;
using FENVAVEL.Drawing;
using FENVAVEL.Data;
using FENVAVEL.Data.System;
using FENVAVEL.Edid;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using FENVAVEL.Echo.Hardware;
using Calrevel.Hardware;
using System.Xml.Serialization;

namespace Calrevel.Common
{
    [Serializable]
    public class OutputBase : IIdentifiable<int>, IHardware
    {
        #region Variables (Protecteds)

        protected readonly SystemManager.SystemMgr _sys;
        protected EdidData _edid;
        /// <summary>
        /// Set by ApplyOutputConfig and cleared on each vertical interrupt by the base processing.
        /// </summary>
        public bool NeedsUpdate;

        protected OutputConfig _config;
        #endregion

        #region Variables (Privates)
        /// <summary>
        /// One log shared by all instances; Log is virtual, so a subclass can return its own
        /// instead.
        /// </summary>
        static readonly TraceQueue _log = new TraceQueue(typeof(OutputBase));
        private OutputCapability _permittedAs = OutputCapability.None;

        /// <summary>
        /// Not serialized, so the generator is null after deserialization until it is assigned
        /// again.
        /// </summary>
        [NonSerialized]
        private TestPatternGenBase _tpg;
        #endregion

        #region Properties
        protected virtual TraceQueue Log
        {
            get { return _log; }
        }

        public int Id { get; set; }

        public ConnectorType Connector { get; protected set; }

        public FrameRate VIFieldRate { get; protected set; }
        public int VIWidth { get; protected set; }
        public int VIHeight { get; protected set; }

        public int FrameID { get; protected set; }
        public int PortID { get; protected set; }

        public bool IsFrozen { get; private set; }

        /// <summary>
        /// The setter never replaces the held object; it copies values in through
        /// ApplyOutputConfig. The getter returns the live instance, so changes made on it directly
        /// raise no event.
        /// </summary>
        public virtual OutputConfig Config
        {
            get
            {
                return _config;
            }
            set
            {
                ApplyOutputConfig(value);
            }
        }

        public FrameConfig FrameConfig { get; set; }

        /// <summary>
        /// Inactive while no config is held.
        /// </summary>
        public OutputMode Mode => _config?.Mode ?? OutputMode.Inactive;

        public virtual OutputCapability Capabilities { get; protected set; }

        /// <summary>
        /// Only a real change pushes the value into the config's PermittedCapabilities and raises
        /// OutputConfigApplied; assigning the same value does nothing.
        /// </summary>
        public OutputCapability PermittedAs
        {
            get => _permittedAs;
            internal set
            {
                if (value != _permittedAs)
                {
                    _permittedAs = value;
                    _config.PermittedCapabilities = _permittedAs;
                    FireConfigApplied();
                }
            }
        }
        #endregion

        public event EventHandler OutputConfigApplied;
        public event EventHandler PromCompleted;
        public event EventHandler ImageCompleted;

        #region Constructors
        public OutputBase(SystemManager.SystemMgr sys, int id, FrameConfig frameConfig, int portID, OutputConfig config = null)
        {
            NeedsUpdate = false;
            _config = null;

            _sys = sys;
            Id = id;

            // frameConfig is dereferenced here, so it must not be null.
            FrameID = frameConfig.Id;
            PortID = portID;
            FrameConfig = frameConfig;

            ModelInfoBase modelInfo = ModelInfoFactory.GetModelInfo(frameConfig?.Model ?? HardwareModel.Unknown);

            Connector = modelInfo.Connector;
            // Capabilities come from the port number. With the base model info, port 5 gets
            // Multiviewer only.
            Capabilities = modelInfo.GetOutputCapabilities(PortID);

            // A passed config becomes the held instance itself, so the caller shares it with the
            // output. The default name is 1-based, so id 0 becomes "Output 1".
            var defaultConfig = config ?? new OutputConfig
            {
                Id = id,
                Name = $"Output {id + 1}",
                Connector = Connector,
                PermittedCapabilities = Capabilities
            };

            _config = defaultConfig;
            _permittedAs = Capabilities;

            // The EDID starts as the factory EDID for the port's connector.
            _edid = FactoryEdids.GetFactoryEdidForConnector(Connector);
        }
        #endregion

        #region Methods: Activate, Deactivate
        public virtual void Startup()
        {
            // Here Startup just returns the output to its shut-down state.
            Shutdown();
        }

        public virtual void AppInit()
        {
            // Depends on the system manager and HAL already being set up; ApplyOutputConfig
            // requests this after each applied change.
            VIFieldRate = _sys.VIFieldRate;

            SizeI viSize_ = _sys.HAL.GetHardwareLimitedVISize(FrameID);
            VIWidth = viSize_.Width;
            VIHeight = viSize_.Height;
        }

        public virtual void VerticalInterruptProcessing(ulong viCount)
        {
            NeedsUpdate = false;
        }

        public virtual void Shutdown()
        {
        }

        public TestPatternGenBase TPG
        {
            get => _tpg;
            // Moves the OutputConfigApplied subscription from the old generator to the new one, so
            // only the current generator hears config changes; null just unsubscribes.
            set
            {
                if (_tpg != null) OutputConfigApplied -= _tpg.OnChannelConfigApplied;
                _tpg = value;
                if (_tpg != null) OutputConfigApplied += _tpg.OnChannelConfigApplied;
            }
        }

        public virtual void LoadStill(string fileName) { fireImageComplete(); }
        public virtual bool CaptureImage(string fileName) { return false; }
        public virtual void ClearStill() { }

        #endregion

        #region Apply Configuration
        protected void FireConfigApplied() 
        {
            // An exception from a handler is caught and logged, so ApplyOutputConfig continues,
            // but handlers after the one that threw do not run for that event.
            try
            {
                OutputConfigApplied?.Invoke(this, new EventArgs());
            }
            catch
            {
                TraceQueue.Error(this, "Exception in OutputConfigApplied Handler");
            }
        }

        protected void fireImageComplete()
        {
            ImageCompleted?.Invoke(this, new EventArgs());
        }

        protected void firePromComplete()
        {
            PromCompleted?.Invoke(this, new EventArgs());
        }

        public void ApplyOutputConfig(OutputConfig config)
        {
            // Uses the config's overridden equality, so an unchanged config triggers no copy,
            // event or AppInit.
            if (config == null || Equals(_config, config)) return;

            // The hook runs before the copy, so whatever it changes on the caller's object is
            // copied in with the rest.
            PreConfigApplied(config);

            // Copies into the existing instance, so any holder of the config reference sees the
            // new values.
            _config.CopyFrom(config);

            NeedsUpdate = true;

            FireConfigApplied();

            PostConfigApplied();

            _sys.HAL.RequestAppInit(this);
        }

        protected virtual void PreConfigApplied(OutputConfig newConfig)
        {
            // Forces the incoming connector to the port's own connector, since the copy that follows
            // would otherwise overwrite it.
            newConfig.Connector = Connector;
        }

        protected virtual void PostConfigApplied()
        {
        }

        /// <summary>
        /// Unlike ApplyOutputConfig, this skips the equality check, NeedsUpdate and AppInit, and
        /// the edge argument is unused here.
        /// </summary>
        public virtual void ApplyEdgeBlend(BlendEdgeLocation edge, OutputConfig config)
        {
            _config.CopyFrom(config);
            FireConfigApplied();
        }

        public virtual void ApplyOverlay(ArrayList overlays)
        {
        }

        public virtual void ApplyOverlay(Dictionary<int, Rectangle> overlays)
        {
        }


        public virtual void ApplyGamma(OutputConfig config)
        {
        }
        #endregion 
        #region Methods: Edid
        public virtual EdidData ReadEdidData() => _edid;
        /// <summary>
        /// The first write clones data, and later writes copy into the existing object, so
        /// references returned by ReadEdidData stay current; data must not be null.
        /// </summary>
        public virtual void WriteEdidData(EdidData data)
        {
            if (_edid == null)
            {
                _edid = data.Clone();
            }
            else
            {
                _edid.CopyFrom(data);
            }
        }
        #endregion

        /// <summary>
        /// Needs a positive active width and height and a refresh rate that can lock to
        /// VIFieldRate, which AppInit sets.
        /// </summary>
        public virtual bool IsFrameLocked() => _config.HActive > 0 && _config.VActive > 0 &&
                                               _config.RefreshRate.CanFrameLock(VIFieldRate);

        #region Methods: HDCP
        public virtual void SetHdcpMode(HDCPMode mode)
        {
        }

        public virtual HdcpConnectedDeviceInfo CollectHdcpKeys() => null;

        public virtual void ClearHdcpChangeDetection()
        {
        }

        public virtual HdcpLinkStatus GetHdcpLinkStatus() => HdcpLinkStatus.HdcpModeNotEnabled;
        #endregion

        #region Methods: Security

        public virtual bool ProgramHDCPKey(byte[] key) => true; // accept it until implemented by each derived class
        
        #endregion

        /// <summary>
        /// Set an output to be frozen or unfrozen. This does not affect the configured OutputConfig
        /// for the output but it will change the IsFrozen property on the output and any instances of
        /// OutputConfig associated with it.
        /// 
        /// This is implemented by the SystemMgr in concert with Echo and it is overridden in the hardware
        /// environment. In the appliance, this fails if the output is not in the Program/Multiview mode.
        /// </summary>
        public virtual bool SetFreeze(bool isFrozen)
        {
            // Here the flag is only recorded and logged; the hardware is not touched.
            Log.Debug($"Setting {this} IsFrozen: {isFrozen}");
            IsFrozen = isFrozen;
            return true;
        }

        public override string ToString() => $"Output ID {Id}";
    }
}
