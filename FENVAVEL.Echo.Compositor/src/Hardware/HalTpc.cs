/*
 * Drives the board's hardware abstraction through an RPU sync device and an FPGA core mapped via
 * /dev/mem. The constructor reads the node ID from the stream generator core to build BusStatus,
 * then wires up the RPU device, HID manager and LED controller. On each vertical interval the
 * status block is read from the RPU and applied, serialized system data is written back, and when
 * the status changed ProcessSystemStatusActions is queued to push per-output clock rates and SPI
 * lock values into sysfs files and refresh the LEDs. Startup starts the queue and RPU device and
 * fills the clock file table and its existence maps before base startup runs.
 */
using FENVAVEL.Concurrency;
using FENVAVEL.Logging;
using FENVAVEL.Data;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Echo.Compositor.Hid;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Compositor.Network;

namespace FENVAVEL.Echo.Compositor.Hardware
    {
    public class HalTpc : HalBase
        {
        #region Static Fields and Constants

        private static TraceQueue Log = new TraceQueue("HalTpc");

        // Root path of the clock
        private const string clockRootPath = "/sys/bus/platform/drivers/si5341-init";

        // HDMI Clock
        private const string hdmiClockTemplate = "amba_pl@0:hdmi{0}_clock";

        // DP Clock
        private static readonly string[] dpOutputClockNames =
            {
            "amba_pl@0:gth229_gtrefclk0",
            "amba_pl@0:gth230_gtrefclk0",
            "amba_pl@0:gth227_gtrefclk0",
            "amba_pl@0:gth226_gtrefclk0"
            };

        // v1.7, v1.8 and v2.0+ have different clock files
        private const string clockRateFileName = "rate";
        /// <summary>
        /// Both names are joined under each clock's directory by GenerateClockFileNames, giving for
        /// example clockRootPath/amba_pl@0:hdmi2_clock/rate and
        /// clockRootPath/amba_pl@0:hdmi2_clock/clk_reg_access/spilock.
        /// </summary>
        private const string clockSpiLockFileName = "clk_reg_access/spilock";

        #endregion Static Fields and Constants

        #region Fields

        /// <summary>
        /// Runs the status-driven work queued from ProcessVerticalIntervalTasks; it is started in
        /// Startup and stopped in Close.
        /// </summary>
        private readonly AsyncActionQueue _actionQueue = new AsyncActionQueue(nameof(HalTpc));
        private RpuDevice _rpuSync = null;

        /// <summary>
        /// Both 16384-byte buffers are reused on every vertical interval: _dataBuffer receives
        /// serialized system data for the RPU and _statusuffer receives the status block read from
        /// it.
        /// </summary>
        private byte[] _dataBuffer = new byte[16384];   // write buffer
        private byte[] _statusuffer = new byte[16384];  // read buffer

        private LedController _ledController = null;

        #endregion Fields

        #region Properties

        public AsyncActionQueue ActionsQueue => _actionQueue;

        /// <summary>
        /// Reports the RPU device's PollInCount, which works because the constructor always assigns
        /// _rpuSync.
        /// </summary>
        internal override ulong VerticalInterrupts => _rpuSync.PollInCount;
        #endregion

        #region Constructors

        public HalTpc(
            SystemSettings systemSettings,
            SystemDataManager systemDataManager,
            SystemStatusManager systemStatusManager,
            NodeManager nodeManager
            ) : base(systemSettings, systemDataManager, systemStatusManager)
            {
            // DevMem must be initialized before OpenCore can locate the stream generator core by
            // its type string and name suffix.
            DevMem.Initialize("/dev/mem", "/etc/echo/platform.xsa"); // Start devmem access

            if (!DevMem.OpenCore("fenvavel.int:user:stream_generate_top:1.0", m => m.FullName.EndsWith("stream_generator"),
                out _streamGeneratorCore))
                {
                Log.Error("Unable to find module 'stream_generator' of type fenvavel.int:user:stream_generate_top:1.0 for getting master/slave node status");
                // Construction fails outright without the core, since the node ID, and with it
                // BusStatus, cannot be derived.
                throw new KeyNotFoundException();
                }

            Log.Info($"Using stream_generate_top @ 0x{_streamGeneratorCore.Info.BaseAddress:X8} for reading information about Node ID");

            _nodeId = GetCurrentNodeId();
            Log.Debug($"Node Id from Stream Generator Core is {_nodeId}");

            // Bus IDs are node IDs shifted down by one, with node 0 also mapping to bus 0; e.g.
            // node 3 gives bus 2, while nodes 0 and 1 both give bus 0.
            byte _busId = (byte)((_nodeId > 0) ? (_nodeId - 1) : 0);

            BusStatus = new BusStatus(_busId);
            BusConfig = new BusConfig();

            _rpuSync = new RpuDevice("/dev/rpu_sync", systemSettings);
            _hidManager = new HidManager(this);
            // HID changes update the HID input green LEDs directly through this handler,
            // separately from the status-driven LED refresh.
            _hidManager.HidChanged += HidManager_HidChanged;
            _systemSettings = systemSettings; // Needed for LEDs
            _ledController = new LedController(this);
            }
        #endregion Constructors

        #region Methods

        public override void Startup()
            {
            // The action queue is started first so it is running before anything later in startup
            // can queue work onto it.
            _actionQueue.Start();

            // A failure starting the RPU device is logged inside InitRpuSync rather than thrown,
            // so startup continues and the clock files are still checked.
            InitRpuSync();

            // File existence is recorded once here; SetEdgeOutClock and SetEdgeOutClkSpiLock
            // consult only these maps, so files that appear later are not written by this class.
            CheckSysfsFiles();
            
            base.Startup();
            }

        private void InitRpuSync()
            {
            try
                {
                _rpuSync.Start();
                }
            catch (Exception ex)
                {
                Log.Error(ex, "Error while starting RpuDevice: " + ex.Message);
                }
            }

        private void CheckSysfsFiles()
            {
            GenerateClockFileNames();

            // Both maps are keyed by clock index; an IO interface other than HDMI or DP leaves
            // _clockFiles empty, so no keys exist and every clock and SPI lock update returns
            // early.
            for (int i = 0; i < _clockFiles.Length; i++)
                {
                ClockFile file = _clockFiles[i];
                _EdgeOutClockFileExists[i] = File.Exists(file.RateFile);
                _EdgeOutClockSpiLockFileExists[i] = File.Exists(file.SpiLockFile);
                }
            }

        public override void Close()
            {
            _isRunning = false;

            // The handler is detached before the device is closed so OnVerticalInterrupt is no
            // longer subscribed to a closed device.
            _rpuSync.VerticalInterrupt -= OnVerticalInterrupt;
            _rpuSync.Close();

            _actionQueue.Stop();

            base.Close();
            }

        protected override void StartVerticalIntervalHandling()
            {
            // Vertical interval processing begins only once OnVerticalInterrupt is attached to the
            // RPU device here; Close detaches it.
            _rpuSync.VerticalInterrupt += OnVerticalInterrupt;
            }

        protected override void ProcessVerticalIntervalTasks()
            {
            bool hasNewStatus = false;

            // Read and apply system status
            int bytesRead = _rpuSync.Read(_statusuffer);
            // A read of zero or fewer bytes leaves hasNewStatus false, so no status actions are
            // queued this interval, but system data is still written below.
            if (bytesRead > 0)
                {
                // ApplySystemStatus reports whether the status changed, and that result gates the
                // queued actions below.
                hasNewStatus = _systemStatusManager.ApplySystemStatus(_statusuffer, _systemDataManager.Timestamp);
                }
            else
                {
                Log.Warn($"Failed to read SystemStatus from RPU: Bytes read = {bytesRead}");
                }

            // Write system data
            int dataLength = _systemDataManager.WriteSerializedSystemDataForRpu(_dataBuffer);

            // A short write is only logged; the next interval serializes and writes fresh data
            // anyway.
            int bytesWritten = _rpuSync.Write(_dataBuffer, dataLength);
            if (bytesWritten != dataLength)
                {
                Log.Warn($"Failed to write SystemData to RPU: Data size = {dataLength}, Bytes written = {bytesWritten}");
                }

            // Handle system status
            if (hasNewStatus)
                _actionQueue.Add(
                    () =>
                        {
                        // Status actions run on the action queue rather than inline, so the sysfs
                        // writes and LED process launches in ProcessSystemStatusActions stay out
                        // of this per-interval method.
                        ProcessSystemStatusActions();
                        });

            // HID handling runs every interval whatever the outcome of the status read and data
            // write.
            _hidManager.ProcessVerticalIntervalTasks();
            }

        private void ProcessSystemStatusActions()
            {
            try
                {
                // The status is read when the queued action runs, which can be later than the
                // interval that queued it.
                SystemStatus systemStatus = _systemStatusManager.GetSystemStatus();

                uint[] clocks = systemStatus.EdgeOutputs.Select(i => i.EClock).ToArray();
                byte[] spilocks = systemStatus.EdgeOutputs.Select(i => i.Clkspilock).ToArray(); 

                // Each index is set separately and each setter catches its own exceptions, so one
                // failing clock does not stop the remaining ones.
                for (int i = 0; i < clocks.Length; i++)
                    SetEdgeOutClock(i, clocks[i]);

                for (int i = 0; i < spilocks.Length; i++)
                    SetEdgeOutClkSpiLock(i, spilocks[i]);

                _ledController.UpdateLeds();

                // The HID output green LED for each index follows whether video is connected on
                // the matching edge input.
                var inputStates = systemStatus.EdgeInputs.Select(i => i.Flags.HasFlag(EdgeInStatusFlags.VidConnected)).ToArray();
                for (int i = 0; i < inputStates.Length; i++)
                    OldLedController.SetHidOutputGreenLed(i, inputStates[i]);
                }
            catch (Exception ex)
                {
                // Catching here keeps an exception from a status or LED step from leaving the
                // queued action.
                Log.Error(ex, "ProcessSystemStatusActions Error: " + ex.Message);
                }
            }

        private void SetEdgeOutClock(int clockIndex, uint clockRate_hz)
            {
            try
                {
                // A rate of 0 Hz is treated as no request and leaves the clock untouched.
                if (clockRate_hz == 0)
                    return;

                // Indices without an existing rate file recorded by CheckSysfsFiles, such as DP
                // indices past the fourth, are skipped.
                if (!(_EdgeOutClockFileExists.TryGetValue(clockIndex, out bool exists) && exists))
                    return;

                // The first rate seen for an index is always written, and after that only changes
                // are; e.g. rates 148500000, 148500000, 74250000 produce writes for the first and
                // third only.
                if (!_currentEdgeOutClockRate.ContainsKey(clockIndex))
                    {
                    _currentEdgeOutClockRate[clockIndex] = clockRate_hz;
                    }
                else
                    {
                    if (_currentEdgeOutClockRate[clockIndex] == clockRate_hz)
                        return;
                    }

                Log.Debug($"Setting EdgeOut {DataModelsUtils.GetChannelCharacter(clockIndex)} Clock ({clockIndex}) to {clockRate_hz} hz");

                // The rate file takes the rate in hertz as decimal text.
                File.WriteAllText(_clockFiles[clockIndex].RateFile, clockRate_hz.ToString());
                _currentEdgeOutClockRate[clockIndex] = clockRate_hz;
                }
            catch (Exception ex)
                {
                Log.Warn(ex, $"Failed to set Edge Out {DataModelsUtils.GetChannelCharacter(clockIndex)} Clock to {clockRate_hz}");
                }
            }

        /// <summary>
        /// Update the Hid LED status.  Called each time the HidManager detects a change.
        /// </summary>
        private void HidManager_HidChanged()
            {
            // Builds one entry per output of the model, where index i is true when the HID manager
            // reports HID input i connected.
            bool[] HidInputState = Enumerable.Range(0, _systemSettings.ModelId.Outputs)
                .Select(i => _hidManager.IsHidInputConnected(i))
                .ToArray();

            for (int i = 0; i < HidInputState.Length; i++)
                {
                OldLedController.SetHidInputGreenLed(i, HidInputState[i]);
                }
            }

        private void SetEdgeOutClkSpiLock(int clockIndex, int outClkClkSpiLock)
            {
            try
                {
                // Negative values are treated as no request.
                if (outClkClkSpiLock < 0)
                    return;

                if (!(_EdgeOutClockSpiLockFileExists.TryGetValue(clockIndex, out bool exists) && exists))
                    return;

                // Same change-only rule as SetEdgeOutClock: the first value for an index is
                // written, later ones only when they differ.
                if (!_currentEdgeOutClkSpiLock.ContainsKey(clockIndex))
                    {
                    _currentEdgeOutClkSpiLock[clockIndex] = outClkClkSpiLock;
                    }
                else
                    {
                    if (_currentEdgeOutClkSpiLock[clockIndex] == outClkClkSpiLock)
                        return;
                    }
                File.WriteAllText(_clockFiles[clockIndex].SpiLockFile, outClkClkSpiLock.ToString());
                _currentEdgeOutClkSpiLock[clockIndex] = outClkClkSpiLock;
                }
            catch (Exception ex)
                {
                Log.Error(ex, $"Failed to set Edge Out {DataModelsUtils.GetChannelCharacter(clockIndex)} ClkSpiLock to {outClkClkSpiLock}");
                }
            }

        private void GenerateClockFileNames()
            {
            SystemStatus systemStatus = _systemStatusManager.GetSystemStatus();

            // Clock names depend on the IO interface; any other interface string leaves
            // _clockFiles unchanged.
            switch (_systemSettings.ModelId.IOInterface)
                {
                case "HDMI":
                    // HDMI has one clock per edge output, named by index; e.g. index 2 gives
                    // amba_pl@0:hdmi2_clock.
                    _clockFiles = new ClockFile[systemStatus.EdgeOutputs.Count];
                    for (int i = 0; i < _clockFiles.Length; i++)
                        {
                        string clockName = string.Format(hdmiClockTemplate, i);
                        _clockFiles[i] = new ClockFile(Path.Combine(clockRootPath, clockName, clockRateFileName),
                                                       Path.Combine(clockRootPath, clockName, clockSpiLockFileName));
                        }

                    break;

                case "DP":
                    // Weird - the way the clock names work is that there can be up to 4 DP clocks (0..3) 
                    // They are found in sysfs names by their reference to their DRM controllers.  
                    // BUT they only control an output that is actually running. 
                    // That is, the IDs don't have any relationship to which DP Output the clock controls.
                    // So we need to determine how many actual clocks there should be (from our system status)
                    // and then attempt to remap a list of "possible" dp clock names to the list of actually existing 
                    // ones. This code assumes that the clock numbers match the DRM numbers, which ARE mapped to the hardware
                    // so we should be all set.
                    _clockFiles = new ClockFile[Math.Min(systemStatus.EdgeOutputs.Count, dpOutputClockNames.Length)];
                    // The count is capped at the four known DP names, so with eight edge outputs
                    // only indices 0 to 3 get clock files.
                    for (int i = 0; i < _clockFiles.Length; i++)
                        {
                        string clockName = dpOutputClockNames[i];
                        _clockFiles[i] = new ClockFile(Path.Combine(clockRootPath, clockName, clockRateFileName),
                                                       Path.Combine(clockRootPath, clockName, clockSpiLockFileName));
                        }

                    break;
                }
            }

        /// <summary>
        /// The node ID is the low byte of register NODE_ID_IDX in the stream generator core; higher
        /// bits are masked off.
        /// </summary>
        private int GetCurrentNodeId() => (int)(_streamGeneratorCore[NODE_ID_IDX] & 0xFF);

        const int NODE_ID_IDX = 4;

        private readonly FpgaCore _streamGeneratorCore;

        private int _nodeId;

        public void EnsureBusStatus()
            {
            // Re-reads the node ID and rebuilds BusStatus only when it changed, using the same
            // node-to-bus mapping as the constructor; BusConfig is left as it is.
            int newId = GetCurrentNodeId();

            if (newId != _nodeId)
                {
                Log.Debug($"Node Id from Stream Generator Core changed from {_nodeId} to {newId}");

                // sync IDs
                _nodeId = newId;

                byte _busId = (byte)((_nodeId > 0) ? (_nodeId - 1) : 0);

                BusStatus = new BusStatus(_busId);
                }
            }
        public int NodeID => _nodeId;

        /// <summary>
        /// BusStatus is replaced rather than mutated when the node ID changes, and LedController
        /// reads both fields together with NodeID.
        /// </summary>
        public BusStatus BusStatus;
        public BusConfig BusConfig;
        #endregion Methods

        /// <summary>
        /// Keyed by clock index and filled by CheckSysfsFiles; the two current-value maps below
        /// hold the last value written per index so repeats are skipped.
        /// </summary>
        private Dictionary<int, bool> _EdgeOutClockFileExists = new();
        private Dictionary<int, bool> _EdgeOutClockSpiLockFileExists = new();
        private Dictionary<int, uint> _currentEdgeOutClockRate = new();
        private Dictionary<int, int> _currentEdgeOutClkSpiLock = new();
        private ClockFile[] _clockFiles = [];

        /// <summary>
        /// Pairs the rate file and SPI lock file paths for one clock index.
        /// </summary>
        private record struct ClockFile(string RateFile, string SpiLockFile)
            {
            }
        }
    }
