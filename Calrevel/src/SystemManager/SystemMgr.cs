/*
 * Central server-side controller: on construction it loads the settings file and the frame
 * configuration, builds the hardware abstraction layer (HAL) and wires its events, then creates
 * the optional front panel, script manager, router and machine HALs, the console server, the
 * multiviewer parts and an MQTT client. The instance owns the configuration collections (pixel
 * spaces, inputs, outputs, effects, function keys and more) that other members read and replace,
 * and ClearAll empties them all before raising a single change notification. A saved system
 * configuration is loaded through an upgrade handler that rewrites older XML layouts step by step
 * before the data is applied. Hardware tests live in one list that combines an optional UDP
 * interface test with the tests the HAL allocates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using System.Xml.XPath;

using FENVAVEL.Concurrency;
using FENVAVEL.Data;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;
using FENVAVEL.Reflection;
using FENVAVEL.Smpte;
using FENVAVEL.Sys;
using FENVAVEL.Drawing.TestPatterns;

using SkiaSharp;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;

using Calrevel.Common;
using Calrevel.Common.Tiling;
using Calrevel.Controller;
using Calrevel.Controller.Net;
using Calrevel.CommandProcessor;
using Calrevel.Elements;
using Calrevel.FrontPanel;
using Calrevel.FunctionKeys;
using Calrevel.Licensing;
using Calrevel.Net;
using Calrevel.Peripherals.MachineControl;
using Calrevel.Peripherals.Routers;
using Calrevel.QFT;
using Calrevel.Hardware.Diagnostics;
using Calrevel.Multiviewer;
using Calrevel.Testing;
using File = System.IO.File;
using TestPatternType = FENVAVEL.Data.TestPatternType;

namespace Calrevel.SystemManager
{
    /// <summary>
    /// Contains all methods needed by the remoting interface to control
    /// the video processor hardware of the server.
    /// </summary>
    public partial class SystemMgr : MarshalByRefObject, ISystemManager, ITestManager, ISystemManagerInternal, INameProvider, IApplicationExit
    {
        /// <summary>
        /// Compile-time constant, so its value is copied into any assembly that reads it; those
        /// callers must be rebuilt to see a change.
        /// </summary>
        public const int Build = 551;

        #region DataMembers
        /// <summary>
        /// Trace queue tagged with this type; the constructor and the configuration loaders report
        /// their failures here instead of throwing.
        /// </summary>
        private readonly TraceQueue Log = new TraceQueue(typeof(SystemMgr));

        /// <summary>
        /// Created unsignaled; as an auto-reset event, each Set releases a single waiting thread
        /// and then resets itself.
        /// </summary>
        protected AutoResetEvent timeChangedEvent = new AutoResetEvent(false);
        protected bool timeChangeThreadRunning;
        protected Thread timeChangedThread;
        protected TimeCode systemTime = new TimeCode();

        /// <summary>
        /// Set by the constructor through CreateHal and replaceable through the HAL property;
        /// AllocateHardwareTests and DestroyHardwareTests dereference it without a null check, so
        /// it must not be null when they run.
        /// </summary>
        protected HALBase hal;
        protected bool shuttingDown;
        protected RouterHAL routerHAL;
        protected MachineHAL machineHAL;
        protected ScriptManager scriptMgr;
        protected SystemSettings _systemSettings;

        protected int _configOutput = -1;

        protected SortedCollection<PixelSpace> pixelSpaces = new SortedCollection<PixelSpace>(true);
        protected SortedCollection<PlayItem> playItems = new SortedCollection<PlayItem>(true);
        protected SourceList sources = new SourceList();
        protected SortedCollection<BackgroundContent> backgroundContents = new SortedCollection<BackgroundContent>(true);

        protected SortedCollection<InputConfig> inputConfigs = new SortedCollection<InputConfig>();
        protected SortedCollection<OutputConfig> outputConfigs = new SortedCollection<OutputConfig>();
        protected SortedCollection<Effect> effects = new SortedCollection<Effect>();
        protected VideoFormatSortedList factoryFormats = new VideoFormatSortedList();
        protected OutputFormatFactorySortedList factoryOutputFormats = new OutputFormatFactorySortedList();
        protected SortedCollection<BasicPresets.BasicPreset> basicPresets = new SortedCollection<BasicPresets.BasicPreset>();
        /// <summary>
        /// Stays null until the constructor wraps the pixelSpaces collection in it.
        /// </summary>
        protected PreviewPixelSpaceList previewPixelSpaces;

        protected string masterIPAddress = string.Empty;
        protected ServerRemotingInterface remotingInterface;
        protected int dataObjectVersion;
        protected DataTypes dataObjectLastChangeType;
        protected SortedCollection<OsdThemeConfig> _osdThemes = new SortedCollection<OsdThemeConfig>();
        protected ServerDisplayUpdater displayUpdater;
        protected LayerAlignment<SystemMgr> layerAlignment;
        private SortedCollection<MixEffectConfig> _mixEffectConfigs = new SortedCollection<MixEffectConfig>(true);
        protected QFTServer qftServer;
        protected ConsoleServer conServer;
        protected TreatmentList treatments = new TreatmentList();
        protected SortedCollection<FunctionKey> functionKeys = new SortedCollection<FunctionKey>();

        /// <summary>
        /// Nesting counter behind SuppressDataObjectChanged; it is never negative.
        /// </summary>
        private int _suppressDataObjectChanged;

        public readonly MultiviewerManager MultiviewerManager;
        public readonly MultiviewerDataGenerator MultiviewerDataGenerator;
        public readonly MultiviewerLabelMaker MultiviewerLabelMaker;

        private DrawingData drawingDataCache;

        public bool OpMonOverlay = true;
        protected RegisterDataMap regDataMap = new RegisterDataMap();
        protected SyrovioLicensedOptions _license;
        protected InteractiveFrontPanel frontPanelInterface;
        protected SortedList<int, string> functionKeyPages = new SortedList<int, string>();

        protected SerialCommandProcessor serialCommandProcessor = new SerialCommandProcessor();
        protected ServerDiagnosticsManager diagnosticMonitor = new ServerDiagnosticsManager();

        protected SystemLayerMode systemLayersMode;
        protected bool liveUpdatesEnabled = true;
        protected bool liveUpdatesTemporaryDisabled;
        protected FrameConfiguration _frameConfiguration = new FrameConfiguration();
        protected TestPatternGenerator _testPatternGenerator = new TestPatternGenerator();
        protected MqttClient mqttClient = null;
        public IServerList ServerList { get; }

        #endregion DataMembers

        /// <summary>
        /// Counts nested suppressions: setting true increments, setting false decrements with a
        /// floor of zero, and the getter reports true while the count is above zero. Example: true,
        /// true, false leaves the count at 1, so notifications are still suppressed; a false at
        /// count 0 stays at 0.
        /// </summary>
        protected bool SuppressDataObjectChanged
        {
            get => _suppressDataObjectChanged > 0;
            set
            {
                if (value)
                    _suppressDataObjectChanged++;
                else
                    _suppressDataObjectChanged = Math.Max(0, _suppressDataObjectChanged - 1);
            }
        }

        #region Events
        public event Action InitComplete;

        public event EventHandler VerticalInterval;
        public event EventHandler TimeChanged;
        public event EventHandler Progress;
        public event EventHandler EffectComplete;
        public event Action<int> InputConfigLoaded;
        public event Action<int> InputSourceChanged;
        public event EventHandler OutputConfigLoaded;
        public event EventHandler PixelSpacesChanged;
        public event DataObjectChangeHandler DataObjectChanged;
        public event DrawingDataUpdateHandler DrawingDataChanged;
        public event FrontPanelRefreshHandler FrontPanelChanged;
        public event EventHandler StillLoaded;
        public event EventHandler SourceOnLayerChanged;
        public event EventHandler ShutdownApp;
        public event ScriptExecutionHandler ScriptRun;
        public event ScriptModifiedHandler ScriptModified;
        public event FunctionKeyExecutedHandler FunctionKeyExecuted;
        public event FileChangedHandler FileChanged;
        public event EventHandler UserDiagnosticDataRefreshed;
        public event EventHandler FrameInformationUpdated;
        public event EventHandler ServerSettingsUpdated;
        public event EventHandler FrameConfigsChanged;
        public event EventHandler RoutersChanged;
        public event EventHandler MultiviewerConfigAdded;
        public event EventHandler MultiviewerConfigsChanged;
        public event NetworkUpdatedHandler IP4AddressChanged;
        public event EventHandler StartRemotingInterfaceFailed;
        public event EventHandler FrontPanelCommandKeysUpdated;
        public event EventHandler FrontPanelFunctionKeysUpdated;
        public event EventHandler FrontPanelTestPatternsUpdated;
        public event EventHandler FrontPanelLockUpdated;
        public event Action RemotingInterfaceStarted;
        public event EventHandler RestartServerRequired;
        public event EventHandler NetworkGeneralErrorReported;
        public event EventHandler NetworkConnectionRecovered;
        public event EventHandler InputStatusUpdated;
        #endregion Events

        #region "Handlers"

        #region Configuration Change Handlers

        /// <summary>
        /// Returns the one instance created with this object; the setter copies into that instance
        /// instead of replacing it, so existing references stay valid, then saves it. A null value
        /// is ignored.
        /// </summary>
        public virtual FrameConfiguration FrameConfiguration
        {
            get
            {
                return _frameConfiguration;
            }
            set
            {
                if (value != null)
                {
                    _frameConfiguration.CopyFrom(value);
                    _frameConfiguration.Save();
                }
            }
        }

        /// <summary>
        /// Reads false and ignores writes while no script manager exists.
        /// </summary>
        public virtual bool PreviewOnlyScriptingEnabled
        {
            get => scriptMgr != null && scriptMgr.PreviewOnlyScriptingEnabled;
            set
            {
                if (scriptMgr != null) scriptMgr.PreviewOnlyScriptingEnabled = value;
            }
        }

        public virtual InteractiveFrontPanel FrontPanelInterface => frontPanelInterface;

        public SyrovioLicensedOptions License => _license;

        public bool LiveUpdatesEnabled { get => liveUpdatesEnabled; set => liveUpdatesEnabled = value; }
        public SystemLayerMode SystemLayerMode { get => systemLayersMode; set => systemLayersMode = value; }
        /// <summary>
        /// The drawing-data change is raised only when the value actually flips, so repeated writes
        /// of the same value trigger no redraw.
        /// </summary>
        public bool LiveUpdatesTemporaryDisabled
        {
            get => liveUpdatesTemporaryDisabled;
            set
            {
                if (liveUpdatesTemporaryDisabled != value)
                {
                    liveUpdatesTemporaryDisabled = value;
                    PerformDrawingDataChanged();
                }
            }
        }

        public bool IsVirtualServer => _systemSettings.IsVirtualServer;
        /// <summary>
        /// False when no remoting interface has been created yet.
        /// </summary>
        public bool IsRemotingInterfaceRunning => remotingInterface?.IsRunning ?? false;
        #endregion Configuration Change Handlers

        #endregion Handlers

        #region Properties

        public FENVAVEL.Data.HardwareType HardwareType => _systemSettings.HardwareType;

        public SerialCommandProcessor SerialCommandProcessor { get => serialCommandProcessor; set => serialCommandProcessor = value; }

        public SortedList<int, String> FunctionKeyPages { get => functionKeyPages; set => functionKeyPages = value; }

        public HALBase HAL { get => hal; set => hal = value; }

        public RouterHAL RouterHAL { get => routerHAL; set => routerHAL = value; }

        public MachineHAL MachineHAL { get => machineHAL; set => machineHAL = value; }

        public virtual SortedCollection<FunctionKey> FunctionKeys => functionKeys;

        public virtual TreatmentList Treatments { get => treatments; set => treatments = value; }

        /// <summary>
        /// Without a HAL the getter returns a new empty collection on each call, so changes made to
        /// it are not kept, and the setter does nothing.
        /// </summary>
        public virtual SortedCollection<FrameConfig> FrameConfigs
        {
            get => (hal != null) ? hal.FrameConfigs : new SortedCollection<FrameConfig>();
            set
            {
                if ((hal != null))
                {
                    // An existing HAL list is filled in place so holders of that list see the new
                    // items; only when the HAL has none is the given instance adopted.
                    if(hal.FrameConfigs != null)
                        hal.FrameConfigs.CopyFrom(value);
                    else
                        hal.FrameConfigs = value;
                    // Lets make sure we have a valid list of FrameConfigs at all time.
                    hal.ValidateFrameConfigs();
                }
            }
        }

        public virtual SortedCollection<PlayItem> PlayItems => playItems;

        public virtual SortedCollection<Effect> Effects => effects;

        public virtual SortedCollection<OutputConfig> OutputConfigs => outputConfigs;

        public virtual SortedCollection<InputConfig> InputConfigs => inputConfigs;

        public virtual SourceList Sources => sources;

        public virtual SortedCollection<BackgroundContent> BackgroundContents => backgroundContents;

        public virtual SortedCollection<PixelSpace> PixelSpaces => pixelSpaces;

        public virtual PreviewPixelSpaceList PreviewPixelSpaces => previewPixelSpaces;

        public virtual VideoFormatSortedList FactoryFormats => factoryFormats;

        /// <summary>
        /// Built per connector type on each call by the static factory; the factoryOutputFormats
        /// field is not used here.
        /// </summary>
        public virtual OutputFormatFactorySortedList GetFactoryOutputFormats(ConnectorType type) => OutputFormatFactorySortedList.GetFactoryFormats(type);
        public virtual SortedCollection<BasicPresets.BasicPreset> BasicPresets => basicPresets;

        public virtual SystemSettings SystemSettings => _systemSettings;

        public virtual int DataObjectVersion { get => dataObjectVersion; set => dataObjectVersion = value; }

        public virtual DataTypes DataObjectLastChangeType { get => dataObjectLastChangeType; set => dataObjectLastChangeType = value; }

        public virtual string MasterIPAddress { get => masterIPAddress; set => masterIPAddress = value; }

        public virtual RegisterDataMap RegDataMap { get => regDataMap; set => regDataMap = value; }

        public SortedCollection<OsdThemeConfig> OsdThemes => _osdThemes;

        /// <summary>
        /// Null while no HAL is present.
        /// </summary>
        public SortedCollection<MixEffectBase> MixEffects => hal?.MixEffects;

        internal SortedCollection<MixEffectConfig> MixEffectConfigs => _mixEffectConfigs;

        /// <summary>
        /// Dynamic list with operations to create/destroy hardware tests
        /// </summary>
        protected readonly List<ITest> _tests = new List<ITest>();

        protected readonly AsyncActionQueue _actionQueue = new AsyncActionQueue("SystemMgr");
        /// <summary>
        /// Maps an input id to the id of the input configuration most recently applied to it;
        /// filled by HAL_InputConfigApplied and emptied by ClearAll.
        /// </summary>
        public SortedList<int, int> LastInputConfigurationLoaded = new SortedList<int, int>();
        public List<int> AlwaysRelativeLayers { get; protected set; } = new List<int>();
        public List<int> LockedLayers { get; protected set; } = new List<int>();

        /// <summary>
        /// Destroys the current tests first, so calling this again does not duplicate entries. The
        /// UDP interface test is added only when a remoting interface exists, and the HAL's tests
        /// are appended after it.
        /// </summary>
        public void AllocateHardwareTests()
        {
            DestroyHardwareTests();
            if (remotingInterface != null)
            {
                AddTest(new UDPInterfaceTest(this, remotingInterface.UDPInterface));
            }
            hal.AllocateTests();
            _tests.AddRange(hal.Tests);
        }

        /// <summary>
        /// Removes the first UDP interface test and every test the HAL currently reports before the
        /// HAL destroys them, so the list never holds destroyed HAL tests. Other tests added
        /// through AddTest stay in the list.
        /// </summary>
        public void DestroyHardwareTests()
        {
            UDPInterfaceTest interfaceTest = _tests.OfType<UDPInterfaceTest>().FirstOrDefault();
            if (interfaceTest != null)
            {
                _tests.Remove(interfaceTest);
            }
            foreach (TestBase test in hal.Tests)
            {
                _tests.Remove(test);
            }

            hal.DestroyTests();
        }

        /// <summary>
        /// Exposes the same list object, so readers see later additions and removals.
        /// </summary>
        public IReadOnlyList<ITest> Tests => _tests;

        internal void AddTest(TestBase test) => _tests.Add(test);

        /// <summary>
        /// The upgrade handler turns a single old ConfigOutput value into the entry with key 0 of
        /// this list.
        /// </summary>
        public SortedList<int, int> ConfigurationOutputs { get; private set; } = new SortedList<int, int>();
        public SortedCollection<Calrevel.Common.Tiling.TiledOutputPreset> TiledOutputPresets { get; } = new SortedCollection<Calrevel.Common.Tiling.TiledOutputPreset>();

        public Calrevel.Common.Tiling.TilingConfig TilingConfig { get; } = new Calrevel.Common.Tiling.TilingConfig();

        /// <summary>
        /// This value and the bit depth and stereo mode below are restored to these same defaults
        /// by ClearAll.
        /// </summary>
        public virtual FENVAVEL.Data.FrameRate VIFieldRate { get; protected set; } = FENVAVEL.Data.FrameRate.FR_59_94;
        public virtual FENVAVEL.Data.BitDepth VIBitDepth { get; protected set; } = FENVAVEL.Data.BitDepth.Bits10;
        public virtual FENVAVEL.Data.StereoMode StereoMode { get; protected set; } = FENVAVEL.Data.StereoMode.Off;

        public int LastConfigurationLayer { get; protected set; } = -1;

        public string LastConfigurationSource { get; protected set; } = string.Empty;

        protected object routerCascadeSwitchLock = new object();

        // MQTT Stuff
        protected string hardwareConfigMqttTopicFormat = "compositor/HwConfig/{0}";
        /// <summary>
        /// The {0} placeholder takes a node number; for example, 3 yields
        /// "compositor/HwStatus/Node3".
        /// </summary>
        protected string hardwareStatusMqttTopicFormat = "compositor/HwStatus/Node{0}";
        /// <summary>
        /// Starts with no pending sources and no pending status request.
        /// </summary>
        protected HardwareConfigDataSource hardwareConfigDataRequestPendingSources = HardwareConfigDataSource.None;
        protected bool hardwareStatusDataRequestPending = false;

        #endregion Properties

        #region Constructors / Destructors
        /// <summary>
        /// Uses the default settings file name.
        /// </summary>
        public SystemMgr() : this(Constants.SystemSettingsFileName) { }
        public SystemMgr(string fileName)
        {
            // The settings are read first because the custom flags, the frame id, the HAL type and
            // the optional router, machine and console features are all taken from them.
            _systemSettings = new SystemSettings(fileName);
            Constants.CustomFlags = (CustomFlags)_systemSettings.CustomFlags;
            FrameId = _systemSettings.FrameID;
            FrameGuid = GetFrameGuid();

            Calrevel.Hardware.DataIO.DataIOProcessor.LoadSettingsFile(Constants.DataIOSettingsFileName);

            // Must run before the MQTT client is created, because the broker address and port are
            // read from the frame configuration.
            LoadFrameConfiguration();

            // Wraps the same pixelSpaces instance, so both views share its contents.
            previewPixelSpaces = new PreviewPixelSpaceList(pixelSpaces);

            EnsureDirectories();

            // Remove old temp files.
            Calrevel.IO.FileSystemHelper.DeleteFilesInDirectory(Constants.TempImageFolder);

            ServerList = new ServerList();
            ServerList.Startup();

            // The HAL is created and its events are subscribed before anything else can make it
            // raise them.
            hal = CreateHal(_systemSettings);
            hal.InputConfigApplied += HAL_InputConfigApplied;
            hal.InputStatusUpdated += Hal_InputStatusUpdated;
            // Only a HAL that provides front-panel hardware gets its button presses forwarded.
            if (hal is IFrontPanelHardwareProvider provider)
                provider.FrontPanelButtonPressed += SystemMgr_FrontPanelButtonPressed;

            // The base implementation returns null, so the Refresh subscription is skipped unless
            // a subclass supplies a panel.
            frontPanelInterface = createFrontPanel(_systemSettings);
            if (frontPanelInterface != null)
                frontPanelInterface.Refresh += frontPanelInterface_Refresh;

            // Each progressive frame from the HAL drives timeChangedHandler.
            hal.ProgressiveFrame += timeChangedHandler;
            hal.ShutdownApp += hal_ShutdownApp;

            scriptMgr = new ScriptManager(this);

            qftServer = new QFTServer();
            // The router and machine HALs stay null unless enabled in the settings; ClearAll uses
            // null-conditional calls on both for this reason.
            if (_systemSettings.UseRouterHAL)
                routerHAL = new RouterHAL();
            if (_systemSettings.UseMachineHAL)
                machineHAL = new MachineHAL();

            if (_systemSettings.EnableConsoleInterface)
                conServer = new ConsoleServer();

            // Created before the label maker and data generator because the generator takes both
            // the manager and the label maker.
            MultiviewerManager = new MultiviewerManager(this, new MultiviewerList());
            MultiviewerManager.ConfigAdded += () =>
            {
                MultiviewerConfigAdded?.Invoke(this, EventArgs.Empty);
            };
            MultiviewerManager.ConfigUpdated += OnMultiviewerConfigsChanged;
            MultiviewerLabelMaker = new MultiviewerLabelMaker(this);
            MultiviewerDataGenerator = new MultiviewerDataGenerator(MultiviewerManager, MultiviewerLabelMaker, this);

            // A failure is logged and leaves mqttClient null, and construction carries on, so code
            // using the client must allow for null.
            try
            {
                mqttClient = new MqttClient(this.FrameConfiguration.MqttBrokerIp, this.FrameConfiguration.MqttBrokerPort, false, null, null, MqttSslProtocols.None);
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Error creating new MQTT client");
                mqttClient = null;
            }

            // Subscribed last, through the HAL property, which still returns the HAL created above
            // unless it has been replaced.
            HAL.HardwareConfigDataRequestCompleted += HAL_HwConfigDataRequestCompleted;
            HAL.HardwareStatusDataRequestCompleted += HAL_HwStatusDataRequestCompleted;
        }

        /// <summary>
        /// A missing file keeps the defaults already in _frameConfiguration. Load failures and
        /// exceptions are only logged, and only the exception message is kept.
        /// </summary>
        public void LoadFrameConfiguration()
        {
            try
            {
                if (File.Exists(Constants.FrameConfigurationFileName))
                {
                    Log.Info("Loading Frame Configuration...");

                    if (_frameConfiguration.Load(true))
                        Log.Debug("Loading Frame Configuration Complete.");
                    else
                        Log.Error("Failed to load Frame Configuration.");
                }
                else
                {
                    Log.Info("Frame Configuration file not found. Loading defaults.");
                }
            }
            catch (Exception e)
            {
                Log.Error("Exception Loading Frame Configuration: " + e.Message);
            }
        }

        /// <summary>
        /// Loads with UpgradeEventHandler so older files are rewritten first, then applies every
        /// data type through SetSystemConfiguration. A missing file, a failed load or an exception
        /// is only logged and changes nothing.
        /// </summary>
        protected void LoadSystemConfiguration()
        {
            try
            {
                if (File.Exists(Constants.SystemConfigurationFileName))
                {
                    Log.Info("Loading System Configuration...");

                    SystemConfiguration systemConfiguration = new SystemConfiguration();
                    if (systemConfiguration.Load(true, UpgradeEventHandler))
                    {
                        Log.Debug("Loading System Configuration Complete.");
                        SetSystemConfiguration(DataTypes.All, systemConfiguration, false);
                    }
                    else
                        Log.Error("Failed to load System Configuration.");
                }
                else
                {
                    Log.Info("System Configuration file not found. Loading defaults.");
                }
            }
            catch (Exception e)
            {
                Log.Error("Exception Loading System: " + e.Message);
            }
        }

        /// <summary>
        /// Handles only SystemConfiguration data and edits args.CurrentData in place. The version
        /// steps are cumulative: data from version 1 passes both the below-2 and the below-3
        /// blocks, while data from version 2 passes only the second.
        /// </summary>
        private void UpgradeEventHandler(XmlSerializer sender, UpgradeEventArgs args)
        {
            if (args.Type != typeof(SystemConfiguration))
                return;

            XmlSerializer serializer = new XmlSerializer();
            var currentData = args.CurrentData;
            Log.Info($"Upgrading System Configuration to version {args.ToVersion}.");

            // Version 1 to 2.
            if (args.FromVersion < 2)
            {
                // Renames the preset type value "UserCreated" to "Custom" on every function key
                // preset.
                var presetTypes = currentData.XPathSelectElements("./FunctionKeys/Item/Preset/PresetType")?.ToList();
                if (presetTypes != null)
                {
                    foreach (var key in presetTypes)
                    {
                        if (key.Value == "UserCreated") key.Value = "Custom";
                    }
                }

                // For each model info, copies the text of UniOutputs into a new Outputs element
                // and the text of Layers into a new Inputs element; the old elements are left in
                // place.
                var frameConfigs = currentData.XPathSelectElements("./FrameConfigs/Item/ModelInfoBase");
                if (frameConfigs != null)
                {
                    // The query result is materialized with ToList before elements are added to
                    // the tree.
                    foreach (var config in frameConfigs.ToList())
                    {
                        XElement uniOutputs;
                        // The same variable is reused for the Layers lookup below.
                        if ((uniOutputs = config.Element("UniOutputs")) != null)
                            config.Add(new XElement("Outputs", uniOutputs.Value));
                        if ((uniOutputs = config.Element("Layers")) != null)
                            config.Add(new XElement("Inputs", uniOutputs.Value));
                    }
                }

                int configOutput;
                XElement configOutputs;
                // An integer ConfigOutput becomes a one-entry list keyed 0; for example,
                // ConfigOutput 4 yields ConfigurationOutputs {0: 4}. A missing or non-integer
                // value adds nothing, and the old element is kept.
                if ((configOutputs = currentData.Element("ConfigOutput")) != null && int.TryParse(configOutputs.Value, out configOutput))
                {
                    SortedList<int, int> newOutputs = new SortedList<int, int>();
                    newOutputs[0] = configOutput;
                    currentData.Add(new XElement("ConfigurationOutputs", serializer.SerializeToXml(newOutputs).Elements()));
                }
            }

            // Version 2 to 3.
            if (args.FromVersion < 3)
            {
                // Maps old test pattern names to current enum names; values not listed in the
                // switch are left unchanged.
                var testPatterns = currentData.XPathSelectElements("./FrontPanelTestPatterns/Item/Type")?.ToList();
                if (testPatterns != null)
                {
                    foreach (var testPattern in testPatterns)
                    {
                        switch (testPattern.Value)
                        {
                            case "ColorBarsGray":
                                testPattern.Value = TestPatternType.ColorBarsGrayscaleLower.ToString();
                                break;
                            case "ColorBarsPluge":
                                testPattern.Value = TestPatternType.ColorBarsPlugeLower.ToString();
                                break;
                            case "ColorRamp8Bit":
                                testPattern.Value = TestPatternType.ColorRamps8Bit.ToString();
                                break;
                            case "RGBColorGradient8Bit":
                                testPattern.Value = TestPatternType.RGBCheckerboard8Bit.ToString();
                                break;
                            case "GrayGamma":
                                testPattern.Value = TestPatternType.GammaOnOff50.ToString();
                                break;
                            case "GrillH":
                                testPattern.Value = TestPatternType.GrillHorizontal.ToString();
                                break;
                            case "GrillV":
                                testPattern.Value = TestPatternType.GrillVertical.ToString();
                                break;
                        }
                    }
                }
            }

            // The modified data is returned to the serializer through the event arguments.
            args.UpgradedData = currentData;
        }

        /// <summary>
        /// Ignored when no front panel interface exists.
        /// </summary>
        private void SystemMgr_FrontPanelButtonPressed(int portID, int buttonIndex, bool pressed) =>
            frontPanelInterface?.ButtonAction(portID, buttonIndex, pressed);

        /// <summary>
        /// Pushes the presentation to the panel hardware when the HAL supports it, then notifies
        /// subscribers.
        /// </summary>
        void frontPanelInterface_Refresh(object sender, FrontPanelPresentation display)
        {
            (hal as IFrontPanelHardwareProvider)?.UpdateFrontPanel(display);
            FrontPanelChanged?.Invoke(this, display);
        }

        /// <summary>
        /// Ignores a null input, a null configuration or a configuration id of -1; a later
        /// configuration for the same input overwrites the earlier entry.
        /// </summary>
        private void HAL_InputConfigApplied(Calrevel.Common.InputBase input, InputConfig config)
        {
            if (input != null && config != null && config.Id != -1)
            {
                if (LastInputConfigurationLoaded.ContainsKey(input.Id))
                    LastInputConfigurationLoaded[input.Id] = config.Id;
                else
                    LastInputConfigurationLoaded.Add(input.Id, config.Id);
            }
        }

        private void Hal_InputStatusUpdated() =>
            InputStatusUpdated?.FireEvent(this, EventArgs.Empty);

        /// <summary>
        /// Only Echo_EVLEDEX gets a dedicated HAL; any other configured type falls back to a
        /// HALBase created as Virtual, whatever type the settings named.
        /// </summary>
        protected virtual HALBase CreateHal(SystemSettings config)
        {
            switch (config.HardwareType)
            {
                case FENVAVEL.Data.HardwareType.Echo_EVLEDEX:
                    return new Calrevel.Hardware.Echo.HalEVLEDEX(this);
                default:
                    return new HALBase(this, FENVAVEL.Data.HardwareType.Virtual);
            }
        }

        /// <summary>
        /// Returns no panel here; subclasses can override it to supply one.
        /// </summary>
        protected virtual InteractiveFrontPanel createFrontPanel(SystemSettings config)
        {
            return null;
        }

        /// <summary>
        /// Runs on the finalizer thread when the garbage collector reclaims the object, at an
        /// undetermined time.
        /// </summary>
        ~SystemMgr()
        {
            Shutdown();
        }
        #endregion Constructors / Destructors

        /// <summary>
        /// Restores the scalar defaults, empties every configuration collection, the EDIDs, the
        /// register map and the scripts, and raises one change notification for all data types at
        /// the end. Listeners are therefore told once, after everything is already empty.
        /// </summary>
        public virtual void ClearAll()
        {
            VIFieldRate = FENVAVEL.Data.FrameRate.FR_59_94;
            VIBitDepth = FENVAVEL.Data.BitDepth.Bits10;

            StereoMode = FENVAVEL.Data.StereoMode.Off;
            LastConfigurationOutput = -1;
            OpMonOverlay = true;
            LiveUpdatesEnabled = true;

            // Without a HAL this clears only the throwaway collection the FrameConfigs getter
            // returns.
            FrameConfigs.Clear();
            InputConfigs.Clear();
            OutputConfigs.Clear();
            machineHAL?.ClearMachines();
            routerHAL?.ClearRouters();
            PixelSpaces.Clear();
            PreviewPixelSpaces.Clear();
            PlayItems.Clear();
            Effects.Clear();
            Sources.Clear();
            BasicPresets.Clear();
            Treatments.Clear();
            // -1 is stored after Clear, so the default treatment id is reset along with the items.
            Treatments.DefaultTreatmentID = -1;
            FunctionKeys.Clear();
            FunctionKeyPages.Clear();
            MultiviewerManager.RemoveAll();
            TiledOutputPresets.Clear();
            AlwaysRelativeLayers.Clear();
            LockedLayers.Clear();
            ConfigurationOutputs.Clear();
            LastInputConfigurationLoaded.Clear();
            _edids.Clear();

            // Uses the same lock object that guards the register map elsewhere in this class.
            lock (_registerDataMapLock)
            {
                regDataMap.ClearAll();
            }
            scriptMgr.ClearAll();
            PerformDataObjectChanged(DataTypes.All);
        }

        #region Private Members
        /// <summary>
        /// Starts at 1.
        /// </summary>
        private int _testPatternFileId = 1;

        private readonly object _registerDataMapLock = new object();

        private System.Collections.Generic.SortedList<int, int> _inputIdToEdidIdMappings = new SortedList<int, int>();
        /// <summary>
        /// Emptied by ClearAll along with the other collections.
        /// </summary>
        private SortedCollection<EdidData> _edids = new SortedCollection<FENVAVEL.Edid.EdidData>();
        #endregion Private Members
    }
}
