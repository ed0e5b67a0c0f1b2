/*
 * Abstract base that holds the system-manager client for desktop services. The constructor
 * registers the instance with the message router. Startup and Shutdown set and clear _smc, while
 * Start and Stop toggle IsStarted, and Stop also calls the derived ClearData. The
 * CallSystemManager helpers and the properties read the current client on each call and fall back
 * to defaults when none is attached, passing its current access type so derived code targets local
 * or remote data.
 */
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Logging;
using Prism.Events;
using System;
using System.Threading.Tasks;
using Calrevel.Common;
using Calrevel.Controls;
using Calrevel.Net;
using DrawingData = Calrevel.Net.DrawingData;
using FENVAVEL.Data;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace FENVAVEL.Desktop.Services
{
    public abstract class SyrovioServiceBase : IControl, IDesktopService
    {
        #region Fields

        protected SystemManagerClient _smc;
        protected IEventAggregator _eventAggregator;
        protected ILogger _logger;

        /// <summary>
        /// Shared empty instance returned by DrawingData when there is no client, so callers need
        /// not check for null.
        /// </summary>
        private static readonly DrawingData _emptyDrawingData = new DrawingData();

        #endregion

        #region Members
        
        /// <summary>
        /// Starts as Unknown; each Startup publishes the hardware type of the new client, which is
        /// Unknown when that client is null.
        /// </summary>
        private readonly BehaviorSubject<HardwareType> _hardwareTypeUpdated = new BehaviorSubject<HardwareType>(HardwareType.Unknown);

        #endregion

        #region Constructor

        public SyrovioServiceBase(IMessageRouter messageRouter, IEventAggregator eventAggregator)
        {
            // The logger is named after the concrete derived type, not this base class.
            _logger = ILoggerFactory.CreateLogger(this.GetType().ToString());

            _eventAggregator = eventAggregator;

            // Subscribe to start event handler to subscribe to Controls events
            messageRouter.AddControlsAfterStart(new System.Collections.Generic.List<object>() { this });

            HardwareTypeUpdated = _hardwareTypeUpdated.AsObservable();
        }

        #endregion

        #region Methods

        public virtual void Startup(SystemManagerClient smc)
        {
            _smc = smc;
            // Read after _smc is assigned, so it reflects the new client.
            _hardwareTypeUpdated.OnNext(HardwareType);
        }
        public virtual void Shutdown()
        {
            _smc = null;
        }
        public ModelInfoBase GetModelInfo(int frameId)
        {
            // Falls back to the Unknown model's info when there is no client or the frame id is
            // not in the drawing data.
            return this._smc?.DrawingData.Frames.TryGetValue(frameId, out var frame) == true
                ? ModelInfoFactory.GetModelInfo(frame.Model)
                : ModelInfoFactory.GetModelInfo(HardwareModel.Unknown);
        }

        protected void ExecuteIfAccessTypeMatches(AccessType type, Action DoWork)
        {
            if (this._smc?.CurrentAccessType == type)
                DoWork();
        }
        protected void CallSystemManager(Action<SystemManagerClient, AccessType> action)
        {
            if (this._smc != null)
                action(this._smc, _smc.CurrentAccessType);
        }
        protected T CallSystemManager<T>(Func<SystemManagerClient, AccessType, T> function)
        {
            if (this._smc != null)
                return function(this._smc, _smc.CurrentAccessType);
            // With no client this yields default(T): null, false or zero.
            return default;
        }

        #endregion

        #region Properties

        public bool IsStarted { get; protected set; }
        public HardwareType HardwareType => _smc?.GetHardwareType(_smc.CurrentAccessType) ?? HardwareType.Unknown;
        public virtual bool IsVirtual
        {
            get
            {
                HardwareType type = this.HardwareType;
                // Unknown counts as virtual, so IsVirtual is true whenever no client is attached.
                return type == HardwareType.Virtual || type == HardwareType.Unknown;
            }
        }
        /// <summary>
        /// True only while the client uses remote access.
        /// </summary>
        public bool IsConnected => _smc?.CurrentAccessType == AccessType.Remote;
        public bool IsHDCPEnabled => _smc?.IsHDCPEnabled(_smc.CurrentAccessType) ?? false;
        public StereoMode StereoMode => _smc?.GetStereoMode(_smc.CurrentAccessType) ?? StereoMode.Off;
        /// <summary>
        /// With no client the whole chain is null, and the ?? gives false.
        /// </summary>
        public bool IsStereoLicensed => _smc?.GetLicense(_smc.CurrentAccessType).StereoScopic ?? false;
        public IObservable<HardwareType> HardwareTypeUpdated { get; }
        public DrawingData DrawingData => _smc?.DrawingData ?? _emptyDrawingData;
        #endregion Properties

        #region Abstract Methods

        /// <summary>
        /// Additional implementation in derived classes. Should call base.Start()
        /// </summary>
        public virtual Task Start()
        {
            IsStarted = true;
            // Task.Delay(0) returns an already completed task.
            return Task.Delay(0);
        }
        /// <summary>
        /// Additional implementation in derived classes. Should call base.Stop()
        /// </summary>
        public virtual Task Stop()
        {
            _logger.Debug($"Stopping {this.GetType()}");
            // ClearData runs before IsStarted turns false.
            ClearData();
            IsStarted = false;
            return Task.Delay(0);
        }
        protected abstract void ClearData();

        #endregion
    }
}
