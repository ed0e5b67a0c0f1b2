#region Using Directives

using System;

using Calrevel.Hardware;

using FENVAVEL;
using FENVAVEL.Data;
using Calrevel.SystemManager;

#endregion // Using Directives

namespace Calrevel.Common
{
    /// <summary>
    /// Base hardware frame object.
    /// This is implemented external of <b>CalrevelCore</b> assembly to allow
    /// device independence in hardware and platform implementations.
    /// </summary>
    public class FrameBase : IHardwareFrame
    {
        /// <summary>
        /// The description is cached lazily and rebuilt whenever FrameID or the configuration
        /// changes.
        /// </summary>
        private Lazy<string> toStringValue;
        /// <summary>
        /// Reference to top-level system object.
        /// </summary>
        protected SystemMgr _sys;
        /// <summary>
        /// Constructs a new instance of the <see cref="FrameBase"/> class.
        /// </summary>
        /// <param name="sys">
        /// The <see cref="SystemMgr"/> reference.
        /// </param>
        /// <param name="id">
        /// The frame identifier.
        /// </param>
        public FrameBase(SystemMgr sys , int id)
            : this(sys , new FrameConfig {Id = id})
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="FrameBase"/> class.
        /// </summary>
        /// <param name="sys">
        /// The <see cref="SystemMgr"/> reference.
        /// </param>
        /// <param name="config">
        /// Configuration restored from persistence.
        /// </param>
        public FrameBase(SystemMgr sys , FrameConfig config)
        {
            // This must run before any ToString call, because toStringValue is null until it is
            // assigned.
            ResetToStringValue();
            _sys = sys;
            // The same config instance is kept rather than copied, so the caller's object stays
            // linked to this frame.
            _config = config;
            FrameID = config.Id;
            // Only frame 0 takes the system GUID; other frames leave FrameGuid empty unless a
            // subclass sets it.
            if (FrameID == 0) FrameGuid = sys.FrameGuid;
            // Layer, input and output counts are fixed at construction from the model and are not
            // refreshed if the configuration changes later.
            var modelInfo = ModelInfoFactory.GetModelInfo(config.Model);
            LayerCount = modelInfo.Layers;
            InputCount = modelInfo.Inputs;
            OutputCount = modelInfo.Outputs;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return toStringValue.Value;
        }

        /// <summary>
        /// Reset the current string value.
        /// </summary>
        protected void ResetToStringValue()
        {
            // The lambda reads FrameID and _config when first evaluated, not when the Lazy is
            // created.
            toStringValue = new Lazy<string>(() => $@"Frame {FrameID} {_config.Model}");
        }

        /// <summary>
        /// The order of the frame in the system, zero-based.
        /// NOTE: this builds array indices so cannot start anywhere but
        /// zero for a contiguous set of frames.
        /// </summary>
        public int FrameID 
        {
            get => _frameID;
            private set
            {
                // Skipping equal values avoids needlessly discarding the cached string.
                if (_frameID != value)
                {
                    _frameID = value;
                    ResetToStringValue();
                }
            }
        }
        /// <summary>
        /// Starting at 0 means assigning Id 0 takes the equal-value branch and does not reset the
        /// cache, which the constructor has already done.
        /// </summary>
        private int _frameID = 0;

        /// <summary>
        /// The Unique ID for this frame created on manufacturing.
        /// </summary>
        public Guid FrameGuid { get; protected set; }

        /// <summary>
        /// The number of layers in this frame.
        /// </summary>
        public int LayerCount { get; protected set; }

        /// <summary>
        /// The number of inputs in this frame.
        /// </summary>
        public int InputCount { get; protected set; }

        /// <summary>
        /// The number of outputs in this frame.
        /// </summary>
        public int OutputCount { get; protected set; }

        /// <summary>
        /// The frame model type.
        /// Virtual for specialization such as a <i>dummy</i> device for
        /// development or testing.
        /// </summary>
        public virtual HardwareModel Model => _config.Model;

        /// <summary>
        /// The frame model rev.
        /// Virtual for specialization such as a <i>dummy</i> device for
        /// development or testing.
        /// </summary>
        public virtual int ModelRevision => _config.ModelRevision;

        /// <summary>
        /// Gets or sets the current frame configuration.
        /// </summary>
        public virtual FrameConfig FrameConfig
        {
            get => _config;
            set
            {
                // A null assignment is silently ignored, so the configuration can never become
                // null.
                if(value == null) return;
                // Only the fields copied by CopyFrom change; Id, Model and ModelRevision keep
                // their values from construction.
                _config.CopyFrom(value);
                ResetToStringValue();
            }
        }
        private readonly FrameConfig _config;

        /// <inheritdoc/>
        public virtual void Startup()
        {
        }

        /// <inheritdoc/>
        public virtual void AppInit()
        {
        }

        /// <inheritdoc/>
        public virtual void VerticalInterruptProcessing(ulong viCount)
        {
        }

        /// <inheritdoc/>
        public virtual void Shutdown()
        {
        }
    }
}
