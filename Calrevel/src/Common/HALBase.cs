using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.Tracing;
using System.IO;
using System.Linq;
using System.Net;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Sys.Network;
using FENVAVEL.Tracy;
using System.Threading;
using Calrevel.Licensing;
using Calrevel.Net;
using DrawingData = Calrevel.Net.DrawingData;
using Calrevel.Peripherals.Routers;
using Calrevel.SystemManager;
using Calrevel.Hardware.Echo;
using Calrevel.Hardware.Packets;
using Calrevel.Testing;
using Calrevel.Extensions;
using Calrevel.Hardware;

namespace Calrevel.Common
{
	public class HALBase : IHal, IHardware
	{
		protected Thread _hdcpProcessingThread = null;
		protected bool _hdcpProcessingRunning = false;

		private readonly GcEventListener _gcEventListener;

		public Action InputStatusUpdated;
		public Action<InputBase, InputConfig> InputConfigApplied;

		protected MixerBase _tileMixer;

		protected SystemMgr _sys = null;
		protected Thread _verticalIntervalInterrupt = null;

		public HALConfiguration Configuration { get; set; } = new HALConfiguration();

		public int LayerMinimumAoiWidth { get; protected set; } = 26;
		public int LayerMinimumAoiHeight { get; protected set; } = 4;
		public int LayerContentHDivisibleBy { get; protected set; } = 2;
		public int LayerContentBaseWidth { get; protected set; } = 4236;
		public int LayerContentMaxWidth { get; protected set; } = 8176;
		public int LayerContentMaxPixels { get; protected set; } = 9742800;
		public int LayerTreatmentMaxWidth { get; protected set; } = 6144;
		public int LayerTreatmentMaxPixels { get; protected set; } = 8972880;
		public float LayerMinimumAspectRatio { get; protected set; } = 0.05f;

		public int CanvasHDivisibleBy { get; protected set; } = 64;
		public int CanvasPixelSpaceHStepSize { get; protected set; } = 16;
		public int CanvasLeftPreservedSize { get; protected set; } = 16;
		public int CanvasRightPreservedSize { get; protected set; } = 32;
		public int CanvasTopPreservedSize { get; protected set; } = 8;
		public int CanvasBottomPreservedSize { get; protected set; } = 1;
		public int CanvasPreservedHSize => CanvasLeftPreservedSize + CanvasRightPreservedSize;
		public int CanvasPreservedVSize => CanvasTopPreservedSize + CanvasBottomPreservedSize;

		public int CanvasMinWidth { get; protected set; } = 1280;

		public int CanvasMinHeight { get; protected set; } = 720;
		/// <summary>
		/// With the preserved sizes, 720 + 8 + 1 = 729 total lines. The 720 here is a literal and
		/// does not follow CanvasMinHeight.
		/// </summary>
		public int CanvasMinTotalHeight => 720 + CanvasPreservedVSize;

		public int CanvasDefaultHeight { get; protected set; } = 4320;
		public int CanvasSafeHeight { get; protected set; } = 4800;

		public int Canvas8BitTotalMaxHeight { get; protected set; } = 6489;
		public int Canvas8BitMinWidth { get; protected set; } = 12032;
		public int Canvas8BitTotalMaxWidth { get; protected set; } = 109824;

		/// <summary>
		/// Derived limits: 8-bit max height 6489-9 = 6480, max width 109824-48 = 109776, max pixels
		/// 12032*6480 = 77,967,360.
		/// </summary>
		public int Canvas8BitMaxHeight => Canvas8BitTotalMaxHeight - CanvasPreservedVSize;
		public int Canvas8BitMaxWidth => Canvas8BitTotalMaxWidth - CanvasPreservedHSize;
		public int Canvas8BitMaxPixels => Canvas8BitMinWidth * Canvas8BitMaxHeight;

		public int Canvas12BitTotalMaxHeight { get; protected set; } = 6489;
		public int Canvas12BitMinWidth { get; protected set; } = 8128;
		public int Canvas12BitTotalMaxWidth { get; protected set; } = 74180;

		/// <summary>
		/// Derived limits: 12-bit max height 6480, max width 74180-48 = 74132, max pixels 8128*6480
		/// = 52,669,440.
		/// </summary>
		public int Canvas12BitMaxHeight => Canvas12BitTotalMaxHeight - CanvasPreservedVSize;
		public int Canvas12BitMaxWidth => Canvas12BitTotalMaxWidth - CanvasPreservedHSize;
		public int Canvas12BitMaxPixels => Canvas12BitMinWidth * Canvas12BitMaxHeight;

		public int MVMaxMaxWidth { get; protected set; } = 4092;

		public int MaxImageCaptureWidth { get; protected set; } = 4096;
		public int MaxImageCaptureHeight { get; protected set; } = 2160;

		public int MstMaxPixels { get; protected set; } = 8847360;
		public int MstMaxWidth { get; protected set; } = 7680;

		public int InputHActiveMax { get; protected set; } = 8176;
		public int InputVActiveMax { get; protected set; } = 2880;

		public int OutputHActiveMax { get; protected set; } = 8192;
		public int OutputVActiveMax { get; protected set; } = 2880;

		public int HActiveMin { get; protected set; } = 128;
		public int VActiveMin { get; protected set; } = 128;

		protected readonly SortedCollection<MixEffectBase> _mixEffects = new SortedCollection<MixEffectBase>();
		protected SortedCollection<LayerBase> _layers = new SortedCollection<LayerBase>();
		protected SortedCollection<InputBase> _inputs = new SortedCollection<InputBase>();
		protected SortedCollection<OutputBase> _outputs = new SortedCollection<OutputBase>();
		protected SortedCollection<PixelSpace> _pixelSpaces = new SortedCollection<PixelSpace>();
		protected SortedCollection<TestPatternGenBase> _tpgs = new SortedCollection<TestPatternGenBase>();

		public virtual SortedCollection<LayerBase> BackgroundLayers { get; } = new SortedCollection<LayerBase>();

		protected VideoTimer _simTimer = null;

		protected bool _isGenlockEnabled = false;
		protected bool _isGenlocked = false;
		private AutoResetEvent _verticalIntervalEvent = new AutoResetEvent(false);

		protected string _dataRoot = string.Empty;


		protected bool _odd = false;

		protected ulong _lastServicedInterrupt = 0;
		protected ulong _interruptsSinceBoot = 0;

		protected int _imageWidth = 0;
		protected int _imageHeight = 0;

		protected ushort _layer0Transparency = 255;
		protected ushort _layer1Transparency = 255;

		// Current Frame Objects.
		protected List<FrameBase> _frames = new List<FrameBase>();

		protected AutoResetEvent _hdcpProcessingEvent = new AutoResetEvent(false);

		private FrontPanelDisplayCommand _lastFrontPanelMsg = FrontPanelDisplayCommand.Initializing;

		private readonly List<IHardware> _appInitRequestees = new List<IHardware>();
		private readonly List<IHardware> _appInitTargets = new List<IHardware>();
		private readonly ReaderWriterLockSlim _appInitRequesteesLock = new ReaderWriterLockSlim();

		private static readonly TraceQueue _log = new TraceQueue(typeof(HALBase));

		protected virtual TraceQueue Log { get { return _log; } }

		public HardwareType Type { get; private set; }

		/// <inheritdoc />
		public bool IsInitialized { get; protected set; }

		protected SortedCollection<FrameConfig> frameConfigs = new SortedCollection<FrameConfig>();
		/// <summary>
		/// Assigning null stores an empty collection, so FrameConfigs is never null.
		/// </summary>
		public virtual SortedCollection<FrameConfig> FrameConfigs { get { return frameConfigs; } set { frameConfigs = value ?? new SortedCollection<FrameConfig>(); } }

		/// <inheritdoc />
		public IList<IHardwareFrame> Frames { get => _frames.OfType<IHardwareFrame>().ToList(); }

		/// <summary>
		/// Collection of the Tests this IHardware supports.
		/// </summary>
		internal virtual IReadOnlyList<TestBase> Tests { get; } = Array.Empty<TestBase>();

		/// <summary>
		/// Last message sent to the keystone front panel display
		/// </summary>
		public FrontPanelDisplayCommand LastFrontPanelMsg
		{
			get { return _lastFrontPanelMsg; }
		}

		public event EventHandler InterlacedFrame;
		public event EventHandler ProgressiveFrame;
		public event EventHandler PromCompleted;
		public event EventHandler ImageCompleted;
		public event EventHandler ShutdownApp;
		public event HardwareConfigDataEventHandler HardwareConfigDataRequestCompleted;
		public event HardwareStatusDataEventHandler HardwareStatusDataRequestCompleted;

		/// <summary>
		/// True while a firmware update or PROM erase is in progress
		/// </summary>
		public virtual bool FirmwareOperationInProgress
		{
			get
			{
				FrontPanelDisplayCommand msg = LastFrontPanelMsg;
				return msg == FrontPanelDisplayCommand.FirmwareUpdateBegin || msg == FrontPanelDisplayCommand.ErasePromsBegin;
			}
		}

		public MixerBase TileMixer => _tileMixer;

		public HALBase(SystemMgr sys, HardwareType type)
			: this(type)
		{
			_sys = sys;
			
			_sys.RemotingInterfaceStarted += RemotingInterfaceStarted;
		}


		public HALBase(HardwareType type)
		{
			// Profiling turns on only when ENABLE_PROFILING is exactly "1". The GC listener exists
			// only in that case.
			Profiler.Enable = "1".Equals(Environment.GetEnvironmentVariable("ENABLE_PROFILING"));
			Profiler.AppInfo(AppDomain.CurrentDomain.FriendlyName);
			_viFrame = Profiler.CreateFrame("VI");
			if (Profiler.Enable) _gcEventListener = new GcEventListener();

			try
			{
				Type = type;
				Log.Info("Constructing");
			}
			catch (Exception e)
			{
				Log.Warn("Exception installing performance counters: " + e.Message);
			}
		}


		public virtual SortedCollection<MixEffectBase> MixEffects
		{
			get { return _mixEffects; }
		}

		public bool HasNormalOrAuxMixEffects
		{
			get
			{
				SortedCollection<MixEffectBase> mixEffects = _mixEffects;
				// Only Normal and Aux effects count. A list that holds only Background effects
				// returns false.
				if (mixEffects is { Count: > 0 })
				{
					for (int i = 0; i < mixEffects.Count; ++i)
					{
						MixEffectBase mixEffect = mixEffects.GetByIndex(i)!;
						if (mixEffect.Type == MixEffectType.Normal || mixEffect.Type == MixEffectType.Aux)
						{
							return true;
						}
					}
				}

				return false;
			}
		}

		public virtual SortedCollection<LayerBase> Layers
		{
			get { return _layers; }
			set { _layers = value; }
		}

		public virtual SortedCollection<InputBase> Inputs
		{
			get { return _inputs; }
			set { _inputs = value; }
		}

		public virtual SortedCollection<OutputBase> Outputs
		{
			get { return _outputs; }
			set { _outputs = value; }
		}

		/// <summary>
		/// Get the TestPatternGens associated with the generic system
		/// HardwareConfiguration.
		/// </summary>
		public virtual SortedCollection<TestPatternGenBase> TestPatternGenerators
		{
			get => _tpgs;
			set => _tpgs = value;
		}

		/// <summary>
		/// The path to the tile data
		/// </summary>
		public string DataRoot
		{
			get { return _dataRoot; }
			set { _dataRoot = value; }
		}

		/// <summary>
		/// How Many Interrupts have occured since the computer was restarted.
		/// </summary>
		public ulong InterruptsSinceBoot
		{
			get { return _interruptsSinceBoot; }
		}

		/// <summary>
		/// Determines whether or not this object simulates a Vertical Interval interrupt.
		/// </summary>
		public virtual bool SimulatingInterrupt
		{
			get
			{
				return _simTimer != null;
			}
			set
			{
				// Turning simulation off stops and detaches the timer. Turning it on creates one
				// only if none exists, so repeated sets never stack handlers.
				if (!value && _simTimer != null)
				{
					_simTimer.Stop();
					_simTimer.Elapsed -= timer_Elapsed;
					_simTimer = null;
				}

				if (value && _simTimer == null)
				{
					_simTimer = new VideoTimer(5);
					_simTimer.Elapsed += timer_Elapsed;
				}

				Log.Info("Interrupt Simulating: " + value);
			}
		}

		/// <summary>
		/// Controls Genlocking.
		/// </summary>
		public virtual bool IsGenlockEnabled
		{
			get
			{
				return _isGenlockEnabled;
			}
			set
			{
				_isGenlockEnabled = value;
			}
		}

		/// <summary>
		/// Whether the hardware is currently genlocked.
		/// </summary>
		public virtual bool IsGenlocked
		{
			get { return _isGenlocked; }
		}

		internal StreamControlBase StreamControl { get; set; }

		/// <inheritdoc />
		public virtual SyrovioLicensedOptions GetLicensedOptions()
		{
			SyrovioLicensedOptions options = new();
			options.ProcessLicenseFile(true);
			return options;
		}

		protected bool IsRunning { get; set; }

		public virtual void Startup()
		{
			// Shutting down first makes Startup repeatable without duplicating frames, layers or
			// subscriptions. It also means _sys must already be set, because Shutdown touches
			// _sys.ServerList.
			Shutdown();

			IsRunning = true;

			Log.Info("Startup");

			StreamControl = new StreamControlBase(_sys);

			// Discovery runs before frames are built because on a virtual server it loads the
			// system and may add a default FrameConfig that the loops below depend on.
			PerformDiscovery();

			// it is critical that the StreamControl is started here since
			// some drivers will need it later in their startup methods
			StreamControl.Startup();

			foreach (FrameConfig frameCfg in FrameConfigs)
			{
				// Frames are added only when the factory reports success. Overrides can return
				// false to skip a config.
				if (CreateFrame(frameCfg, out FrameBase? frame))
					_frames.Add(frame);
			}

			List<(InputBase input, TestPatternGenBase tpg)> inputTpgs = new();
			List<(OutputBase output, TestPatternGenBase tpg)> outputTpgs = new();
			foreach (FrameConfig frameCfg in FrameConfigs)
			{
				ModelInfoBase info = ModelInfoFactory.GetModelInfo(frameCfg.Model);

				// Background layers are created only for frame 0, and only on models whose TPGs
				// live in layers. They use port ids -2 and -1 so they never collide with the
				// regular layer ports 0..Layers-1.
				if (frameCfg.Id == 0 && info.HasCapability(ModelCapability.HasTpgInLayers))
				{
					if (CreateBackgroundLayer(0, frameCfg, -2, out LayerBase? layer))
						BackgroundLayers.Add(layer);
					if (CreateBackgroundLayer(0, frameCfg, -1, out layer))
						BackgroundLayers.Add(layer);
				}

				for (int layerIdx = 0; layerIdx < info.Layers; layerIdx++)
				{
					// The layer id is the running count across all frames, so ids are sequential
					// system-wide. For example, frames with 4 layers each give frame 0 ids 0-3 and
					// frame 1 ids 4-7.
					if (CreateLayer(_layers.Count, frameCfg, layerIdx, true, out LayerBase? layer))
						_layers.Add(layer);
				}

				for (int inputIdx = 0; inputIdx < info.Inputs; inputIdx++)
				{
					// Input ids follow the same system-wide running count as layers. An input TPG
					// is created only when its input was created.
					if (CreateInput(_inputs.Count, frameCfg.Id, inputIdx, out InputBase? input))
					{
						_inputs.Add(input);

						if (info.InputHasTpg(inputIdx))
						{
							if (CreateInputTpg(_tpgs.Count, frameCfg.Id, inputIdx,
								out TestPatternGenBase? tpg))
							{
								_tpgs.Add(tpg);
								inputTpgs.Add((input, tpg));
							}
						}
					}
				}

				for (int outputIdx = 0; outputIdx < info.Outputs; outputIdx++)
				{
					OutputBase output = null;
					if (CreateOutput(_outputs.Count, frameCfg, outputIdx, out output))
						_outputs.Add(output);

					// An output TPG needs a created output. Its id continues the shared _tpgs
					// count, so input and output TPG ids are interleaved in creation order.
					if (output != null && info.OutputHasTpg(outputIdx))
					{
						if (CreateOutputTpg(_tpgs.Count, frameCfg.Id, outputIdx,
							out TestPatternGenBase? tpg))
						{
							_tpgs.Add(tpg);
							outputTpgs.Add((output, tpg));
						}
					}
				}
			}

			if (_tileMixer == null)
			{
				// A derived HAL may supply its own mixer before Startup. Only when none exists is
				// a default built.
				_tileMixer = new MixerBase(1023);
			}

			// Components start in the order mixer, outputs, inputs, layers, frames, TPGs. Changing
			// this order changes which objects exist when each Startup runs.
			_tileMixer.Startup();

			foreach (OutputBase output in _outputs)
				output.Startup();

			foreach (InputBase input in _inputs)
				input.Startup();

			foreach (LayerBase layer in _layers)
				layer.Startup();

			foreach (FrameBase frame in _frames)
				frame.Startup();

			foreach (TestPatternGenBase tpg in _tpgs)
				tpg.Startup();

			// Layer i is paired with input i, and its preview layer with the same input. With 8
			// layers and 6 inputs, only layers 0-5 get an input.
			int count = Math.Min(_layers.Count, _inputs.Count);
			for (int i = 0; i < count; i++)
			{
				// this is partially an optimization, partially to reserve Input 0
				// for the first channel
				_layers[i].SetInput(_inputs[i]);
				_layers[i].PreviewLayer?.SetInput(_inputs[i]);
			}

			// TPGs are attached only after every input, output and TPG has run Startup.
			for (int ii = 0; ii < inputTpgs.Count; ii++)
			{
				(InputBase? input, TestPatternGenBase? tpg) = inputTpgs[ii];
				input.TPG = tpg;
			}

			for (int oi = 0; oi < outputTpgs.Count; oi++)
			{
				(OutputBase? output, TestPatternGenBase? tpg) = outputTpgs[oi];
				output.TPG = tpg;
			}

			// The handler is removed again in Shutdown. Subscribing here, after a Shutdown that
			// unsubscribed, keeps exactly one subscription per Startup.
			_sys.ServerList.ListChanged += ServerListChanged;
			// The VI thread starts last, so per-interval processing never sees a half-built
			// component list.
			StartupVerticalInterruptThread();

			WriteFrontPanelMessage(FrontPanelDisplayCommand.Status);

		}

		/// <summary>
		/// On a virtual server, loads the system, simulates the interrupt and
		/// makes sure at least one frame is configured.
		/// </summary>
		protected virtual void PerformDiscovery()
		{
			// Only a virtual server loads the system and runs on the simulated interrupt timer.
			if (_sys.IsVirtualServer)
			{
				_sys.Load();
				SimulatingInterrupt = true;

				// A virtual server with no frames gets one Virtual frame with the default AOR, so
				// Startup always has at least one frame to build.
				if (FrameConfigs.Count == 0)
				{
					FrameConfig frameCfg = new FrameConfig { Model = HardwareModel.Unknown };
					SetDefaultAOR(frameCfg);
					_sys.AddFrameConfig(frameCfg);
				}
			}
		}

		/// <summary>
		/// Apply the HDCP enabled/simulation mode from the appropriate place
		/// </summary>
		public void ApplyHdcpMode()
		{
			//Enable HDCP Simulation mode default to disabled.
			HDCPMode mode = HDCPMode.Disabled;
			if (_sys != null && _sys.SystemSettings != null)
			{
				mode = _sys.FrameConfiguration.HDCPMode;

				// A custom flag turns a plain Enabled mode into RepeaterOffMode. No other mode is
				// affected.
				if (mode == HDCPMode.Enabled && Constants.CustomFlags.HasFlag(CustomFlags.EnableRepeaterOffMode))
					mode = HDCPMode.RepeaterOffMode;
			}
			SyrovioLicensedOptions options = GetLicensedOptions();
			// The license gates every non-disabled mode. A null options object counts as
			// unlicensed.
			if (mode != HDCPMode.Disabled && (options == null || !options.HDCP))
			{
				Log.Warn("HDCP is enabled in the config file, but is not enabled in the system license.  Disabling HDCP support.");
				mode = HDCPMode.Disabled;
			}

			if (mode == HDCPMode.Disabled)
			{
				// In Disabled mode the monitor is stopped before modes are pushed, so no refresh
				// runs against half-updated ports.
				shutdownHdcpMonitorThread();
				setHdcpModeOnOutputs(HDCPMode.Disabled);
				setHdcpModeOnInputs(HDCPMode.Disabled);
			}
			else if (mode == HDCPMode.Enabled)
			{
				setHdcpModeOnOutputs(HDCPMode.Enabled);
				setHdcpModeOnInputs(HDCPMode.Enabled);
				// The monitor thread starts only after outputs and inputs are already in Enabled
				// mode, so its first key refresh sees the new state.
				startupHdcpMonitorThread();
			}
			else if (mode == HDCPMode.RepeaterOffMode)
			{
				// In RepeaterOffMode and EngineeringTestMode outputs stay disabled while layers
				// are enabled (or repeater-off), and no key refresh thread runs.
				setHdcpModeOnOutputs(HDCPMode.Disabled);
				setHdcpModeOnInputs(HDCPMode.RepeaterOffMode);
				shutdownHdcpMonitorThread();
			}
			else if (mode == HDCPMode.EngineeringTestMode)
			{
				setHdcpModeOnOutputs(HDCPMode.Disabled);
				setHdcpModeOnInputs(HDCPMode.Enabled);
				shutdownHdcpMonitorThread();
			}
		}

		/// <summary>
		/// Start the HDCP Key list monitoring process.
		/// </summary>
		protected virtual void startupHdcpMonitorThread()
		{
			// Any running worker is stopped first, so at most one monitor thread exists.
			shutdownHdcpMonitorThread();

			_hdcpProcessingRunning = true;
			_hdcpProcessingThread = new Thread(hdcpProcessingWorker);
			_hdcpProcessingThread.Name = "HDCP Process Monitor";
			_hdcpProcessingThread.IsBackground = true;
			_hdcpProcessingThread.Start();

			// This signals the event once so the new worker does an initial key refresh without
			// waiting for an output change.
			_hdcpProcessingEvent.Set();
		}

		/// <summary>
		/// Shutdown the HDCP Key List monitoring process.
		/// </summary>
		public virtual void shutdownHdcpMonitorThread()
		{
			// The flag is cleared before the event is set, so the woken worker sees false and
			// exits. The join waits up to 10 seconds.
			_hdcpProcessingRunning = false;
			if (_hdcpProcessingThread != null)
			{
				_hdcpProcessingEvent.Set();
				// Thread.Abort is not supported on .NET 10: a worker that does not stop in time is left.
				_hdcpProcessingThread.Join(10000);
				_hdcpProcessingThread = null;
			}
		}

		/// <summary>
		/// This procees monitors all output interfaces (HDMI, SDI, etc.) to see what's connected.
		/// It then should communicate that to all the input interfaces.
		/// </summary>
		protected virtual void hdcpProcessingWorker()
		{
			while (_hdcpProcessingRunning)
			{
				// The worker sleeps until the event is signalled. The flag is checked again after
				// waking because shutdown wakes it on purpose.
				_hdcpProcessingEvent.WaitOne();
				if (!_hdcpProcessingRunning)
					return;

				Log.Info("Beginning HDCP Key list refresh");

				// 1st Collect keys from all the connections.
				SortedList<int, HdcpConnectedDeviceInfo> connectedDevicesByFrame = new SortedList<int, HdcpConnectedDeviceInfo>();

				// Set HDCP keys in an easy to distribute format.
				foreach (OutputBase output in _outputs)
				{
					// Keys are grouped by output FrameID, with one HdcpConnectedDeviceInfo per
					// frame, created on first use.
					if (!connectedDevicesByFrame.ContainsKey(output.FrameID))
						connectedDevicesByFrame.Add(output.FrameID, new HdcpConnectedDeviceInfo());

					// Change detection is cleared before the keys are read, so a change that
					// arrives during collection is still flagged for the next pass.
					output.ClearHdcpChangeDetection();

					connectedDevicesByFrame[output.FrameID].Add(output.CollectHdcpKeys(), true);
				}

				// Syrovio will appear at the next greater depth
				foreach (HdcpConnectedDeviceInfo info in connectedDevicesByFrame.Values)
					info.RepeaterDepth++;

				// 2nd Distribute to all the ports.
				distributeHdcpKeysToInputs(connectedDevicesByFrame);
			}
		}

		/// <summary>
		/// Set HDCP settings on all the layers.  Called by this HALBase class to communicate
		/// new licensing states.
		/// </summary>
		/// <param name="mode"></param>
		protected virtual void setHdcpModeOnInputs(HDCPMode mode)
		{
			foreach (LayerBase l in _layers)
				l.SetHdcpMode(mode);
		}

		/// <summary>
		/// Set HDCP settings on all the Outputs.  Called by this HALBase class to communicate
		/// new licensing states.
		/// </summary>
		/// <param name="mode"></param>
		protected virtual void setHdcpModeOnOutputs(HDCPMode mode)
		{
			foreach (OutputBase o in _outputs)
				o.SetHdcpMode(mode);
		}

		/// <summary>
		/// Called by this HALBase class to set up inputs' interfaces with an up to date
		/// list of Connected Devices.
		/// </summary>
		/// <param name="connectedDevicesByFrame"></param>
		protected virtual void distributeHdcpKeysToInputs(SortedList<int, HdcpConnectedDeviceInfo> connectedDevicesByFrame)
		{
			// All frames' device lists are merged into one list, and every layer receives that
			// same merged list regardless of its frame. Null entries are skipped.
			HdcpConnectedDeviceInfo info = new HdcpConnectedDeviceInfo();

			foreach (HdcpConnectedDeviceInfo devices in connectedDevicesByFrame.Values)
			{
				if (devices != null)
					info.Add(devices, true);
			}

			foreach (LayerBase l in _layers)
				l.SetHdcpConnectedDeviceList(info);
		}

		/// <summary>
		/// Get all of the layers, including the preview layer
		/// </summary>
		/// <returns></returns>
		public virtual List<LayerBase> GetPgmAndPvwLayers()
		{
			List<LayerBase> allLayers = new List<LayerBase>();

			foreach (LayerBase l in _layers)
			{
				allLayers.Add(l);
				if (l.PreviewLayer != null)
					allLayers.Add(l.PreviewLayer);
			}

			return allLayers;
		}

		public virtual int Config()
		{
			Log.Info("Configure Phase");
			return 0;
		}

		public virtual int Program()
		{
			Log.Info("Program Phase");
			return 0;
		}

		public virtual void AppInit()
		{
			Log.Info("App Init Phase");

			_tileMixer.AppInit();

			foreach (FrameBase frame in _frames)
				frame.AppInit();

			foreach (LayerBase layer in _layers)
				layer.AppInit();

			foreach (InputBase input in _inputs)
				input.AppInit();

			foreach (OutputBase output in _outputs)
				output.AppInit();

			foreach (TestPatternGenBase tpg in _tpgs)
				tpg.AppInit();

			// do one final application of the HALConfiguration,
			// a new one is made for each HAL, so it is valid
			// to reuse it in the device
			if (Configuration != null)
			{
				// A null Configuration or a null MixEffects list both result in all mix effects
				// being removed and none created.
				SetMixEffectsFromConfig(Configuration.MixEffects ?? Array.Empty<MixEffectConfig>());
			}
			else
			{
				SetMixEffectsFromConfig(null);
			}

			// StreamControl.AppInit runs after the mix effects are rebuilt but before their own
			// AppInit.
			StreamControl.AppInit();

			foreach (MixEffectBase effect in _mixEffects)
				effect.AppInit();

			writeBackgroundLayers();

			WriteFrontPanelMessage(FrontPanelDisplayCommand.Status);

			// IsInitialized is set last. RequestAppInit ignores requests until this point, because
			// the full AppInit above already covers every component.
			IsInitialized = true;
		}

		private void SetMixEffectsFromConfig(IReadOnlyCollection<MixEffectConfig> configs)
		{
			configs ??= Array.Empty<MixEffectConfig>();

			// Existing mix effects are shut down and removed one at a time from index 0 before the
			// new set is created, so no old effect survives a reconfiguration.
			while (_mixEffects.Count > 0)
			{
				MixEffectBase effect = _mixEffects.GetByIndex(0)!;
				effect.Shutdown();
				_mixEffects.Remove(effect);
			}

			foreach (MixEffectConfig mixEffectConfig in configs)
			{
				if (CreateMixEffect(mixEffectConfig, out MixEffectBase? mixEffect))
					_mixEffects.Add(mixEffect);
			}
		}

		internal void OnLayerStillLoaded(LayerBase layer)
		{
			string s = string.Empty;
			if (layer != null)
				s = layer.ToString();
			Log.Info("Still Loaded on background Layer " + s);
			fireImageComplete();
		}

		public virtual void Shutdown()
		{
			IsRunning = false;
			IsInitialized = false;

			// This unsubscribes before the VI thread and components are torn down. Removing a
			// handler that was never added is harmless, so Shutdown can run before the first
			// Startup.
			_sys.ServerList.ListChanged -= ServerListChanged;

			// The VI thread is stopped before any collection is cleared, so the interval loop
			// never iterates a list that is being emptied.
			ShutdownVerticalInterruptThread();

			foreach (LayerBase layer in BackgroundLayers)
				layer.Shutdown();
			BackgroundLayers.Clear();

			foreach (LayerBase layer in _layers)
				layer.Shutdown();
			_layers.Clear();

			foreach (TestPatternGenBase tpg in _tpgs)
				tpg.Shutdown();
			_tpgs.Clear();

			foreach (OutputBase output in _outputs)
				output.Shutdown();
			_outputs.Clear();

			foreach (InputBase input in _inputs)
				input.Shutdown();
			_inputs.Clear();

			foreach (FrameBase frame in _frames)
				frame.Shutdown();
			_frames.Clear();
			
			// The mixer is set to null so the next Startup builds a fresh default, unless a
			// derived HAL supplies one again.
			_tileMixer?.Shutdown();
			_tileMixer = null;

			StreamControl?.Shutdown();
		}

		public void ClearVerticalIntervalEventHandlers()
		{
			if (ProgressiveFrame != null)
			{
				ProgressiveFrame = null;
			}

			if (InterlacedFrame != null)
			{
				InterlacedFrame = null;
			}
		}

		public ulong ProgressiveFramesElapsedSinceBoot
		{
			get { return _interruptsSinceBoot; }
		}

		public ulong MicrosecondsElapsedSinceBoot
		{
			get
			{
				if (_simTimer != null)
				{
					// Elapsed microseconds come only from the simulation timer. With real hardware
					// this base class reports 0.
					return (ulong)_simTimer.Microseconds;
				}
				else
				{
					return 0;
				}
			}
		}

		public virtual ulong InterlacedFramesElapsedSinceBoot
		{
			// An interlaced frame spans two progressive intervals. For example, 101 intervals give
			// 50 interlaced frames because of integer division.
			get { return ProgressiveFramesElapsedSinceBoot / 2; }
		}

		#region Vertical Interrupt Interface Glue

		/// <summary>
		/// Separate worker thread loops while this is true, processing
		/// for each progressive or interlaced frame.
		/// </summary>
		protected bool processingInterrupts = false;

		/// <summary>
		/// Creates the generic interrupt thread
		/// </summary>
		public virtual void StartupVerticalInterruptThread()
		{
			// Restarting replaces any existing thread, so only one VI thread runs at a time.
			if (_verticalIntervalInterrupt != null)
				ShutdownVerticalInterruptThread();

			processingInterrupts = true;

			_verticalIntervalInterrupt = new Thread(VerticalIntervalInterruptThread);

			_verticalIntervalInterrupt.Name = "HAL Base Interrupt Processing Thread";
			_verticalIntervalInterrupt.IsBackground = true;
			// The thread runs at the highest priority because every component's per-interval work
			// happens on it.
			_verticalIntervalInterrupt.Priority = ThreadPriority.Highest;
			_verticalIntervalInterrupt.Start();
		}

		/// <summary>
		/// Stops the interrupt related threads
		/// </summary>
		public virtual void ShutdownVerticalInterruptThread()
		{
			processingInterrupts = false;

			if (_verticalIntervalInterrupt != null)
			{
				// The event is signalled after the flag is cleared, so a thread blocked in WaitOne
				// wakes, sees false and returns. It is joined for up to 10 seconds.
				SignalInterruptOccurred();

				_verticalIntervalInterrupt.Join(10000);

				_verticalIntervalInterrupt = null;
			}
		}

		// If this changes, update Syrovio's VSyncSecondHalfAttribute
		private readonly Frame _viFrame;

		/// <summary>
		/// 
		/// This method runs in a seperate thread continuously while
		/// waiting for the presence of an Iteration Interrupt.
		/// 
		/// When the interrupt is pending, all derived components in
		/// this object get a chance to perform some work.
		/// 
		/// </summary>
		private void VerticalIntervalInterruptThread()
		{
			DiscontinuousFrame frame = Profiler.CreateDiscontinuousFrame("VI Thread");

			while (processingInterrupts)
			{
				// The event is set by the timer or the hardware interrupt. The flag is checked
				// again after waking because shutdown also signals the event.
				_verticalIntervalEvent.WaitOne();

				if (!processingInterrupts)
					return;

				frame.Begin();

				try
				{
					// A wake without a new interrupt count is skipped. The `continue` still runs
					// inside the try, so the Reset and frame.End below it are bypassed for that
					// pass.
					if (_lastServicedInterrupt == _interruptsSinceBoot)
						continue;

					// Perform Santity Checking

					try
					{
						// If more than 10 intervals went unserviced, the backlog is dropped. The
						// last-serviced mark moves to count-1, so processing resumes at the
						// current interval without catching up. For example, last=100 and
						// count=115 sets last to 114.
						if (_interruptsSinceBoot - _lastServicedInterrupt > 10)
						{
							Log.Info(string.Format("Time Correction {0}", _interruptsSinceBoot - _lastServicedInterrupt));
							_lastServicedInterrupt = _interruptsSinceBoot - 1;
						}
					}
					catch
					{
						Log.Info("Exception sanity checking");
					}

					// Do real work

					using (Zone zone = Profiler.BeginZone("VI Processing"))
					{
						VerticalInterruptProcessing(_interruptsSinceBoot);
					}

					using (Zone zone = Profiler.BeginZone("Process App Init Requests"))
					{
						// If any modules have asked to be buffered and re-called at appInit, buffer
						// them now.
						try
						{
							// Pending requests are moved to a separate list under the write lock.
							// Their AppInit calls then run outside the lock, so a component
							// calling RequestAppInit from its own AppInit cannot deadlock.
							_appInitRequesteesLock.EnterWriteLock();
							_appInitTargets.AddRange(_appInitRequestees);
							_appInitRequestees.Clear();
						}
						finally
						{
							_appInitRequesteesLock.ExitWriteLock();
						}

						for (int i = 0; i < _appInitTargets.Count; i++)
						{
							IHardware appIniter = _appInitTargets[i];
							using (var innerZone = Profiler.BeginZone(appIniter.ToString()!))
								try
								{
									// Each AppInit failure is logged on its own, and the remaining
									// targets are still initialised.
									appIniter.AppInit();
								}
								catch (Exception e)
								{
									Log.Info(String.Format("Exception during {0}.AppInit call: {1}", appIniter.GetType(), e.Message));
								}
						}
						_appInitTargets.Clear();
					}
				}
				catch (Exception e)
				{
					Log.Error(e, e.GetType().Name + " in Vertical Interval Interrupt Subscriber: " + e.Message);
				}

				// The event is reset after processing, so signals raised during this pass are
				// dropped rather than queued. The counter check at the top catches up on the next
				// wake.
				_verticalIntervalEvent.Reset();

				frame.End();
			}
		}
		

		/// <summary>
		/// 
		/// This method is the method that needs to be overridden by
		/// when derived HALs need to perform vertical processing.
		/// 
		/// The method takes one parameter - the count of vertical interirupt 
		/// events since computer boot.
		/// 
		/// </summary>
		public virtual void VerticalInterruptProcessing(ulong viCount)
		{
			using (Zone zone = Profiler.BeginZone("Tile Control"))
			{
				try
				{
					// StreamControl runs before inputs and layers in every interval. Its failure
					// is logged and does not stop the rest of the pass.
					StreamControl.VerticalInterruptProcessing(viCount);
				}
				catch (Exception e)
				{
					Log.Error(e, "Exception in Input VI Loop");
				}
			}

			using (Zone zone = Profiler.BeginZone("Inputs"))
			{
				foreach (InputBase input in _inputs)
				{
					using (Zone inputZone = Profiler.BeginZone(input.ToString()!))
					{
						try
						{
							input.VerticalInterruptProcessing(viCount);
						}
						catch (Exception e)
						{
							Log.Error(e, "Exception in Input VI Loop");
							// A failure in one input breaks out of the loop, so later inputs skip
							// this interval. Layers, outputs and the rest still run. The Layer,
							// Output, TPG, Frame and MixEffect loops follow the same rule.
							break;
						}
					}
				}
			}

			using (Zone zone = Profiler.BeginZone("Layers"))
			{
				foreach (LayerBase layer in _layers)
				{
					using (Zone layerZone = Profiler.BeginZone(layer.ToString()!))
					{
						try
						{
							layer.VerticalInterruptProcessing(viCount);
						}
						catch (Exception e)
						{
							Log.Error(e, "Exception in Layer VI Loop");
							break;
						}
					}
				}
			}

			using (Zone zone = Profiler.BeginZone("ProgressiveFrame"))
			{
				try
				{
					// Subscribers receive null for both the sender and the arguments.
					ProgressiveFrame?.Invoke(null, null);
				}
				catch (Exception e)
				{
					Log.Error(e, "Exception in ProgressiveFrame Subscriber");
				}
			}

			// _odd alternates each interval, so InterlacedFrame fires on every second
			// ProgressiveFrame.
			if (_odd)
			{
				using (Zone zone = Profiler.BeginZone("InterlacedFrame"))
				{
					try
					{
						InterlacedFrame?.Invoke(null, null);
					}
					catch (Exception e)
					{
						Log.Error(e, e.GetType().Name + " in Interlaced Frame Subscriber: " + e.Message);
					}
				}
			}

			// The interval is marked as serviced before the mixer, outputs, TPGs, frames and mix
			// effects run. A failure in those later stages does not cause a retry.
			_lastServicedInterrupt = _interruptsSinceBoot;

			_odd = !_odd;

			using (Zone zone = Profiler.BeginZone("TileMixer"))
			{
				try
				{
					_tileMixer.VerticalInterruptProcessing(viCount);
				}
				catch (Exception e)
				{
					Log.Error(e, "Exception in MixerBase VI Loop");
				}
			}

			using (Zone zone = Profiler.BeginZone("Outputs"))
			{
				foreach (OutputBase output in _outputs)
				{
					using (Zone outputZone = Profiler.BeginZone(output.ToString()!))
					{
						try
						{
							output.VerticalInterruptProcessing(viCount);
						}
						catch (Exception e)
						{
							Log.Error(e, "Exception in Output VI Loop");
							break;
						}
					}
				}
			}

			using (Zone zone = Profiler.BeginZone("Tpgs"))
			{
				foreach (TestPatternGenBase tpg in _tpgs)
				{
					using (Zone tpgZone = Profiler.BeginZone(tpg.ToString()!))
					{
						try
						{
							tpg.VerticalInterruptProcessing(viCount);
						}
						catch (Exception e)
						{
							Log.Error(e, "Exception in tpg VI Loop");
							break;
						}
					}
				}
			}

			using (Zone zone = Profiler.BeginZone("Frames"))
			{
				foreach (FrameBase frame in _frames)
				{
					using (Zone frameZone = Profiler.BeginZone(frame.ToString()!))
					{
						try
						{
							frame.VerticalInterruptProcessing(viCount);
						}
						catch (Exception e)
						{
							Log.Error(e, "Exception in Frame VI Loop");
							break;
						}
					}
				}
			}

			using (Zone zone = Profiler.BeginZone("MixEffects"))
			{
				foreach (MixEffectBase layer in MixEffects)
				{
					using (Zone mixEffectZone = Profiler.BeginZone(layer.ToString()!))
					{
						try
						{
							layer.VerticalInterruptProcessing(viCount);
						}
						catch (Exception e)
						{
							Log.Error(e, "Exception in MixEffect VI Loop");
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// 
		/// Vertical Interval Simulation Timer Handler.
		/// 
		/// This is not the interrupt, but instead is executed when
		/// the timer has actually elapsed.
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer_Elapsed(object sender, EventArgs e)
		{
			// The counter is raised before signalling, so the VI thread always sees a value
			// greater than the last one serviced.
			_interruptsSinceBoot++;

			SignalInterruptOccurred();
		}

		#endregion

		#region Frame Hacks

		public virtual SizeI GetVISize(int frameID)
		{
			// A frame with no config, or with an empty AOR, falls back to the default AOR size.
			SizeI? aorSize = frameConfigs[frameID]?.FrameAOR.Size;
			if (aorSize.HasValue && aorSize.Value != SizeI.Empty)
				return aorSize.Value;

			// the defaults use the same nominal size for all frames
			return GetDefaultAOR().Size;
		}

		public virtual SizeI GetHardwareVISize(int frameID)
		{
			return GetVISize(frameID);
		}

		public virtual SizeI GetHardwareLimitedVISize(int frameID)
		{
			return GetVISize(frameID);
		}

		public virtual int GetInputMaxHActive(int frameID)
		{
			var maxVActive = FrameConfigs[frameID]?.FrameAOR.Height ?? 0;
			if (maxVActive > 0)
			{
				// With Canvas12BitMaxHeight = 6489-9 = 6480, the product is 4236*6480 =
				// 27,449,280. A 4320-high AOR gives 6354. A 2160-high AOR gives 12708, which is
				// capped at 8176.
				var maxHActive = Math.Min(LayerContentBaseWidth * Canvas12BitMaxHeight / maxVActive, LayerContentMaxWidth);
				// The result is rounded down to a multiple of LayerContentHDivisibleBy, for
				// example 6355 becomes 6354 when the divisor is 2.
				maxHActive -= maxHActive % LayerContentHDivisibleBy;
				return maxHActive;
			}
			// An AOR height of 0, or a frame with no config, returns the base width unchanged.
			return LayerContentBaseWidth;
		}

		public virtual OutputConfig GetOutputConfig(int id) => GetOutput(id)?.Config;

		#endregion

		#region Layer Hacks

		public virtual int GetLayerCount()
		{
			return _layers.Count;
		}

		public virtual LayerBase GetLayer(int index)
		{
			try
			{
				if (index <= _layers.Count)
					return _layers[index];
			}
			catch { }
			return null;
		}

		#endregion

		#region Output Hacks
		public virtual OutputBase GetOutput(int id)
		{
			// A negative id is not checked here.
			if (id < _outputs.Count)
				return _outputs[id];
			return null;
		}

		public virtual int GetOutputCount()
		{
			if (_outputs != null)
				return _outputs.Count;
			return 0;
		}

		#endregion

		public virtual void ValidateFrameConfigs()
		{
			foreach (var frameConfig in frameConfigs)
			{
				FrameBase frameBase = _frames.FirstOrDefault(f => f.FrameID == frameConfig.Id);

				// Addresses are filled in only for built frames, and on a virtual server only
				// while remoting is running. Otherwise the address is blanked.
				if (frameBase != null && (!_sys.IsVirtualServer || _sys.IsRemotingInterfaceRunning))
				{
					// Frame 0 is this machine, so it takes the first local IP address. Other
					// frames are resolved from the server list by their GUID.
					if (frameBase.FrameID == 0)
						frameConfig.IPAddress = NetworkStatusMgr.GetFirstLocalIPAddress()?.ToString();
					else if (!frameBase.FrameGuid.IsEmpty())
					{
						ServerInfo server = _sys.ServerList.GetServerByGuid(frameBase.FrameGuid);
						if (server != null)
							frameConfig.IPAddress = server.Address?.ToString();
					}
				}
				else
					frameConfig.IPAddress = string.Empty;

				// An empty AOR is replaced with the default before the config is copied into the
				// running frame.
				if (frameConfig.FrameAOR.IsEmpty)
					SetDefaultAOR(frameConfig);

				if (frameBase != null)
					frameBase.FrameConfig.CopyFrom(frameConfig);
			}
		}

		/// <summary>
		/// Set crosspoints on ECHO platform.
		/// </summary>
		public virtual void SetCrosspoint(int frameID, int outputIndex, int inputIndex)
		{
			// need to skip for control layers
			IHardwareFrame frame = Frames[frameID];
			if (frame == null || outputIndex < 0)
				return;

			var capabilities = ModelInfoFactory.GetModelInfo(frame.Model);
			if (!capabilities.HasCapability(ModelCapability.InternalCrosspoint))
				return;

			// Each layer has a program and a preview crosspoint output, and PIP models double
			// this. For example, 4 layers give outputs 0-7, or 0-15 with PIP. Indices from
			// LayerCount upward count as preview.
			var outputCount = frame.LayerCount * 2;
			if (capabilities.HasCapability(ModelCapability.HasPipLayers))
				outputCount *= 2;

			if (outputIndex >= outputCount)
				return;

			var isPreview = outputIndex >= frame.LayerCount;
			// A missing input yields null, which is passed on to SetInput as-is.
			var input = Inputs.FirstOrDefault(i => i.FrameID == frame.FrameID && i.PortID == inputIndex);
			// The modulo maps a preview index back to its layer. For example, with 4 layers,
			// output 6 is the preview of layer 2.
			var layerIndex = outputIndex % frame.LayerCount;
			var layer = Layers.FirstOrDefault(l => l.FrameID == frame.FrameID && l.PortID == layerIndex);

			// currently this only works on layers, there is no function to get a background layer
			if (layer == null)
				return;

			if (isPreview)
			{
				// don't crosspoint the preview layer to the input
				// allow all the other checks to not return until after
				// we apply to the preview layer
				layer.PreviewLayer?.SetInput(input);
			}

			// A preview crosspoint also drives the program layer when that layer's active bus is
			// Background.
			if (!isPreview || layer.ActiveBus == MixerBus.Background)
			{
				layer.SetInput(input);
			}
		}

		#region Internal Router Hacks

		public virtual void ValidateInternalRoutersCrosspoints()
		{
			IList<RouterData> routers = _sys.GetRouters();
			var toAdd = new List<RouterData>();
			DrawingData dd = _sys.GetDrawingData();

			foreach (IHardwareFrame frame in Frames)
			{
				var capabilities = ModelInfoFactory.GetCapabilities(frame.Model);
				if (!capabilities.HasFlag(ModelCapability.InternalCrosspoint))
					continue;

				RouterData router = routers.FirstOrDefault(r => r.IsInternalCrosspoint() && r.ControlLevel == frame.FrameID);
				if (router != null)
					continue;

				var newID = 0;
				// The new router takes the lowest id not already used by any router, for example 2
				// when ids 0, 1 and 3 exist.
				while (routers.Any(r => r.Id == newID) || toAdd.Any(r => r.Id == newID))
					newID++;

				// The output count uses the same program/preview and PIP doubling rule as
				// SetCrosspoint, so router outputs line up with crosspoint indices.
				int layerOutputs = frame.LayerCount * 2;
				if (capabilities.HasFlag(ModelCapability.HasPipLayers))
					layerOutputs *= 2;

				// Internal routers are matched to frames through ControlLevel. A frame that
				// already has one is skipped, so repeated calls add none.
				router = new RouterData(newID, frame.InputCount, layerOutputs, "Internal_Crosspoint", "Syrovio Internal (Frame " + frame.FrameID + ")") { ControlLevel = frame.FrameID };

				RouterPatchHelper.BuildDefaultPatch(dd, router, -1, capabilities);

				toAdd.Add(router);
			}

			// New routers are added in a single batch after all frames have been checked.
			if (toAdd.Count > 0)
				_sys.AddRouters(toAdd);
		}

		private void RemotingInterfaceStarted()
		{
			for (int i = 0; i < Frames.Count; ++i)
			{
				IHardwareFrame frame = Frames[i];
				if (frame.FrameID == 0)
				{
					IPAddress frameIp = NetworkStatusMgr.GetFirstLocalIPAddress();

					// The address is written only when it changed. It is mirrored into
					// FrameConfigs when that frame id has a config.
					if (frameIp != null && frame.FrameConfig.IPAddress != frameIp.ToString())
					{
						frame.FrameConfig.IPAddress = frameIp.ToString();
						FrameConfig frameCfg = FrameConfigs[frame.FrameID];
						if (frameCfg != null)
							frameCfg.IPAddress = frame.FrameConfig.IPAddress;
					}

					// Only frame 0 is local, so the search stops there.
					break;
				}
			}
		}

		private void ServerListChanged()
		{
			foreach (var frame in Frames)
				if (frame.FrameID > 0 && !frame.FrameGuid.IsEmpty())
				{
					ServerInfo server = _sys.ServerList.GetServerByGuid(frame.FrameGuid);
					if (server != null && frame.FrameConfig.IPAddress != server.Address.ToString())
					{
						frame.FrameConfig.IPAddress = server.Address.ToString();
						FrameConfig frameCfg = FrameConfigs[frame.FrameID];
						if (frameCfg != null)
							frameCfg.IPAddress = frame.FrameConfig.IPAddress;
					}
				}
		}

		#endregion

		#region "Indirect VI Counter"

		/// <summary>
		/// Indirection function to help shim this into classes who rely
		/// on a vertical interval frame counter.
		/// 
		/// Required to make the vertical interval interrupt automatically
		/// fire the ProgressiveFrame event.
		/// </summary>
		protected void FireProgressive()
		{
			ProgressiveFrame?.Invoke(null, null);
		}

		/// <summary>
		/// Indirection function to help shim this into classes who rely
		/// on a vertical interval frame counter.
		/// 
		/// Required to make the vertical interval interrupt automatically
		/// fire the InterlaceFrame event.
		/// </summary>
		protected void FireInterlaced()
		{
			InterlacedFrame?.Invoke(null, null);
		}
		#endregion

		public virtual void LoadImageToBackgroundLayer(int frameID, int layerID, string fileName)
		{

		}

		public virtual void ClearBackgroundStills()
		{
		}

		internal void OnBackgroundLayerUpdated(LayerBase layer)
		{
			if (layer?.IsBackground ?? false)
			{
				// The stored value is the 8-bit complement of the layer transparency. For example,
				// a transparency of 0 stores 255 and 255 stores 0. Layer id 0 updates the first
				// value, and any other id updates the second.
				if (layer.LayerID == 0)
					_layer0Transparency = (ushort)(~layer.Transparency & 255);
				else
					_layer1Transparency = (ushort)(~layer.Transparency & 255);

				// push them out to the software
				writeBackgroundLayers();
			}
		}

		#region Constants

		protected void fireImageComplete()
		{
			if (ImageCompleted != null)
				ImageCompleted(this, new EventArgs());
		}

		protected void firePromComplete()
		{
			if (PromCompleted != null)
				PromCompleted(this, new EventArgs());
		}

		/// <summary>
		/// Allow this HAL to perform background layers inside
		/// 
		/// The HALG5 performs this in hardware, so it has no
		/// need to implement this.
		/// </summary>
		protected virtual void writeBackgroundLayers()
		{
		}

		public virtual string PixelsWriteSpeed(int count)
		{
			return "Pixel writing is HAL specific and must be overriden";
		}

		#endregion

		public virtual void SetBackgroundImageSize(int width, int height)
		{
		}

		public virtual void SetBackgroundImageSize(int frameID, int width, int height)
		{
		}

		#region xDEVICE
		/// <summary>
		/// This function will Auto Update the PROM and/or the SYSTEM Binaries stored on the device
		/// </summary>
		public virtual void AutoUpdateBinaries()
		{

		}

		public virtual void AutoUpdateBinaries(bool doAll)
		{
		}

		/// <summary>
		/// This function will erase all the PROMs on the device
		/// </summary>
		public virtual void EraseAllProms()
		{
		}

		#endregion

		/// <summary>
		/// Fires the ShutdownApp Event.
		/// </summary>
		public void PerformShutdownApp()
		{
			if (ShutdownApp != null)
				ShutdownApp(this, EventArgs.Empty);
		}

		/// <summary>
		/// Set number on front panel LED display.
		/// HALBase tries to wrap this with a cache to prevent this from making large JTAG chains.
		/// </summary>
		public virtual void WriteFrontPanelMessage(FrontPanelDisplayCommand cmd)
		{
			_lastFrontPanelMsg = cmd;
		}

		protected virtual void SetDefaultAOR(FrameConfig config)
		{
			if (config != null)
				config.FrameAOR = GetDefaultAOR(config.RenewMasterFrameID);
		}

		/// <summary>
		/// Returns a default system AOR
		/// </summary>
		protected virtual RectangleI GetDefaultAOR(int frameID = 0)
		{
			// The default AOR starts at the origin, with width = CanvasMaxPixels / CanvasMaxHeight
			// using integer division, so the width is truncated.
			RectangleI aor = new RectangleI(0, 0, FENVAVEL.Data.Constants.CanvasMaxPixels / FENVAVEL.Data.Constants.CanvasMaxHeight, FENVAVEL.Data.Constants.CanvasMaxHeight);

			return aor;
		}

		public virtual object GetDataIOWriter(int frameID, int portID)
		{
			return null;
		}

		public virtual IList<IdentPacket> GetIdentsFromFrame(int frameID)
		{
			return Array.Empty<IdentPacket>();
		}

		public virtual void RequestHardwareConfigData(HardwareConfigDataSource sources)
		{
		}

		public virtual void RequestHardwareStatusData(int nodeId)
		{
		}

		public virtual bool RequestHardwareConfigCSV(HardwareConfigDataSource sources, Stream stream)
		{
			return false;
		}

		public virtual bool RequestHardwareStatusCSV(int nodeId, Stream stream)
		{
			return false;
		}

		protected void Invoke_HardwareConfigDataRequestCompleted(HardwareConfigDataSource source, byte[] data)
		{
			HardwareConfigDataRequestCompleted?.Invoke(source, data);
		}

		protected void Invoke_HardwareStatusDataRequestCompleted(int index, byte[] data)
		{
			HardwareStatusDataRequestCompleted?.Invoke(index, data);
		}

		/// <summary>
		/// The intent of this method is to avoid timing issues
		/// when creating lower level objects within this one.
		/// 
		/// Particularly crossbar effects.
		/// 
		/// </summary>
		/// <param name="hardware"></param>
		internal void RequestAppInit(IHardware hardware)
		{
			// Requests made before AppInit has completed are ignored, because the full AppInit
			// pass will reach those components anyway.
			if (IsInitialized)
			{
				bool validRequest;
				// Layers and inputs must belong to this HAL. Outputs, frames and TPGs are accepted
				// without a membership check. Any other type throws.
				switch (hardware)
				{
					case LayerBase layer:
						validRequest = _layers.Contains(layer);
						break;
					case InputBase input:
						validRequest = _inputs.Contains(input);
						break;
					case OutputBase:
					case FrameBase:
					case TestPatternGenBase:
						validRequest = true;
						break;
					default:
						throw new NotImplementedException(string.Format("{0} not handled", hardware.GetType()));
				}

				try
				{
					// The upgradeable read lock lets the duplicate check and the add happen
					// without another request slipping in between. Each component is queued at
					// most once per interval.
					_appInitRequesteesLock.EnterUpgradeableReadLock();
					validRequest &= !_appInitRequestees.Contains(hardware);

					if (validRequest)
					{
						try
						{
							_appInitRequesteesLock.EnterWriteLock();
							_appInitRequestees.Add(hardware);
						}
						finally
						{
							_appInitRequesteesLock.ExitWriteLock();
						}
					}
				}
				finally
				{
					_appInitRequesteesLock.ExitUpgradeableReadLock();
				}
			}
		}

		protected void SignalInterruptOccurred()
		{
			// The VI profiler frame is marked on every signal, including the shutdown wake.
			_viFrame.Mark();
			_verticalIntervalEvent?.Set();
		}

		protected virtual bool CreateMixEffect(MixEffectConfig cfg, out MixEffectBase mixEffect)
		{
			// A null config produces no mix effect, and the caller skips it.
			if (cfg is null)
			{
				mixEffect = null;
				return false;
			}

			switch (cfg)
			{
				// Background configs get the background-specific type. Every other config type
				// falls back to the plain MixEffectBase.
				case BackgroundMixEffectConfig bmeCfg:
					mixEffect = new BackgroundMixEffectBase(_sys, bmeCfg);
					return true;
				default:
					mixEffect = new MixEffectBase(_sys, cfg);
					return true;
			}
		}

		protected virtual bool CreateFrame(FrameConfig cfg, out FrameBase frame)
		{
			frame = new FrameBase(_sys, cfg);
			return true;
		}

		protected virtual bool CreateInput(int id, int frameId, int portId,
			out InputBase input)
		{
			input = new InputBase(_sys, id, frameId, portId);
			return true;
		}

		protected virtual bool CreateLayer(int id, FrameConfig frameCfg, int portId,
			bool createPreview, out LayerBase layer)
		{
			layer = new LayerBase(_sys, id, frameCfg, portId, createPreview);
			return true;
		}

		protected virtual bool CreateBackgroundLayer(int id, FrameConfig frameCfg, int portId,
			out LayerBase layer)
		{
			// Background layers never get a preview layer and start out visible.
			layer = new LayerBase(_sys, id, frameCfg, portId, false)
			{
				IsBackground = true,
				IsVisible = true
			};
			return true;
		}

		protected virtual bool CreateOutput(int id, FrameConfig frameCfg, int portId,
			out OutputBase output)
		{
			// The base HAL builds OutputEVLEDEXBase outputs. Derived HALs override this to supply
			// their own type.
			output = new OutputEVLEDEXBase(_sys, id, frameCfg, portId);
			return true;
		}

		protected virtual bool CreateInputTpg(int id, int frameId, int portId,
			out TestPatternGenBase tpg)
		{
			tpg = new TestPatternGenBase(_sys, id, frameId, portId);
			return true;
		}

		protected virtual bool CreateOutputTpg(int id, int frameId, int portId,
			out TestPatternGenBase tpg)
		{
			tpg = new TestPatternGenBase(_sys, id, frameId, portId);
			return true;
		}

		#region Test Constructing/Destructing

		/// <summary>
		/// Allocates a Test's required hardware resources.
		/// Runs synchronously and does not listen for interrupts.
		/// </summary>
		internal virtual void AllocateTests()
		{
		}

		/// <summary>
		/// Reverts the hardware back to its pre-test setup.
		/// </summary>
		internal virtual void DestroyTests()
		{
		}

		#endregion

		/// <summary>
		/// This class wraps the EventListener and formats the events as they arrive.
		/// </summary>
		private sealed class GcEventListener : EventListener
		{
			// GC Keywords
			private const int GC_KEYWORD = 0x0001;

			// GC Opcodes
			private const int EventId_GCSuspendEEBegin = 9;
			private const int EventId_GCSuspendEEEnd = 8;
			private const int EventId_GCStart = 1;
			private const int EventId_GCEnd = 2;
			private const int EventId_GCRestartEEBegin = 7;
			private const int EventId_GCRestartEEEnd = 3;

			private EventSource _eventSource;

			private static readonly string[] _suspendReasons = { "Other", "GC", "AppDomain Shutdown", "Code pitching", "Shutdown", "Debugger", "GCPrep", "Debugger Sweep" };
			private static readonly string[] _gcTypes = { "NonConcurrentGC", "BackgroundGC", "ForegroundGC" };
			private static readonly string[] _gcReasons = { "AllocSmall", "Induced", "LowMemory", "Empty", "AllocLarge", "OoSSmall", "OoSLarge", "InducedNoForce", "Stress", "InducedLowMem" };

			public GcEventListener()
			{ }

			protected override void OnEventSourceCreated(EventSource eventSource)
			{
				// Watch for the .NET runtime EventSource and enable its GC events.
				if (eventSource.Name.Equals("Microsoft-Windows-DotNETRuntime"))
				{
					_eventSource = eventSource;
					// Only GC-keyword events from the runtime source are enabled, at verbose
					// level.
					EnableEvents(eventSource, EventLevel.Verbose, (EventKeywords)GC_KEYWORD);
				}
			}

			public void Stop()
			{
				if (_eventSource is null)
					return;

				DisableEvents(_eventSource);
			}

			private T GetFieldValue<T>(EventWrittenEventArgs e, string fieldName)
			{
				// A payload field that is missing yields default(T), so a missing reason or type
				// reads as 0 and picks the first name in the lookup tables.
				int idx = e.PayloadNames.IndexOf(fieldName);
				if (idx == -1)
					return default(T);

				return (T)e.Payload[idx];
			}

			/// <summary>
			/// Called whenever an event has been written by an event source for which the event
			/// listener has enabled events.
			/// </summary>
			protected override void OnEventWritten(EventWrittenEventArgs eventData)
			{
				if (eventData.EventId == EventId_GCSuspendEEBegin)
				{
					uint reason = GetFieldValue<uint>(eventData, "Reason");
					// The numeric reason indexes the name table directly. A value beyond the table
					// length throws from inside the listener.
					Profiler.Message(eventData.EventName + " " + _suspendReasons[reason]);
				}
				else if (eventData.EventId == EventId_GCStart)
				{
					uint count = GetFieldValue<uint>(eventData, "Count");
					uint type = GetFieldValue<uint>(eventData, "Type");
					uint reason = GetFieldValue<uint>(eventData, "Reason");
					// The GC type and reason index their tables the same way. The count is printed
					// as a raw number.
					Profiler.Message($"{eventData.EventName} {count} {_gcTypes[type]} {_gcReasons[reason]}");
				}
				else if (eventData.EventId == EventId_GCEnd)
				{
					uint count = GetFieldValue<uint>(eventData, "Count");
					Profiler.Message($"{eventData.EventName} {count}");
				}
				else if (eventData.EventId == EventId_GCRestartEEEnd)
				{
					Profiler.Message(eventData.EventName ?? "");
				}
				else
				{
					// Any other GC event is logged by id and name, which includes the suspend-end
					// and restart-begin events.
					Profiler.Message($"{eventData.EventId} {eventData.EventName}");
				}
			}
		}
	}
}
