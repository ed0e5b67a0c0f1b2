using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using FENVAVEL.Data;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Sys.Network;
using Calrevel.Common;
using Calrevel.Edids;
using Calrevel.Elements;
using Calrevel.IO;
using Calrevel.Extensions;
using Calrevel.Hardware;
using Calrevel.Hardware.DataIO;
using Calrevel.Hardware.Diagnostics;
using Calrevel.Net;
using Calrevel.Peripherals.Routers;
using Calrevel.Peripherals.Transports;
using Calrevel.QFT;
using Calrevel.Testing;

namespace Calrevel.SystemManager 
{
    public partial class SystemMgr : MarshalByRefObject, ISystemManager, ITestManager, ISystemManagerInternal, Calrevel.Multiviewer.INameProvider, IApplicationExit
    {
        #region Data Management

        /// <summary>
        /// Clears the specified data
        /// </summary>
        /// <remarks>
        /// Must be force-suppressed to prevent OnDataObjectChanged triggering during all the Clear calls
        /// </remarks>
        public void ClearData(DataTypes clearTypes)
        {
            if (regDataMap == null)
                return;

            try
            {
                // Raising change events is held off while the lists are cleared, so clients see
                // one change notification at the end and never a half-cleared state.
                SuppressDataObjectChanged = true;

                // this call clears the indicated data but keeps the RegDataMap (and thus its connections to RegisterLists) intact
                lock (_registerDataMapLock)
                {
                    // clearTypes is a flag set, so any combination of the blocks below can run in
                    // one call. Each block clears its own collection and, where one exists, the
                    // matching register list, so the two stay in step.
                    if ((clearTypes & DataTypes.Effects) > 0)
                    {
                        Effects.Clear();
                        regDataMap.ClearRegisterList(RegTypes.Effect);
                    }

                    if ((clearTypes & DataTypes.DigitalDesk) > 0)
                    {
                        PlayItems.Clear();
                        regDataMap.ClearRegisterList(RegTypes.DDR);
                    }

                    if ((clearTypes & DataTypes.InputConfigs) > 0)
                    {
                        InputConfigs.Clear();
                    }

                    if ((clearTypes & DataTypes.Sources) > 0)
                    {
                        Sources.Clear();
                        regDataMap.ClearRegisterList(RegTypes.Source);
                    }

                    if ((clearTypes & DataTypes.Stills) > 0)
                    {
                        // still/source data is now fully owned by the AllSources and related registers, so clearing them just removes
                        // the previously registered sources and registers
                        regDataMap.ClearRegisterList(RegTypes.Still);
                    }

                    if ((clearTypes & DataTypes.Treatments) > 0)
                    {
                        Treatments.Clear();
                        regDataMap.ClearRegisterList(RegTypes.Treat);
                    }

                    if ((clearTypes & DataTypes.CommandKeys) > 0)
                    {
                        scriptMgr.ClearAll();
                        regDataMap.ClearRegisterList(RegTypes.CmdKey);
                    }

                    if ((clearTypes & DataTypes.FrameConfigs) > 0)
                    {
                        FrameConfigs.Clear();
                    }

                    if ((clearTypes & DataTypes.FunctionKeys) > 0)
                    {
                        functionKeys.Clear();
                        functionKeyPages.Clear();
                        regDataMap.ClearRegisterList(RegTypes.FuncKey);
                    }

                    if ((clearTypes & DataTypes.BasicPresets) > 0)
                    {
                        // Null-conditional because basicPresets may not exist, unlike the
                        // collections cleared above.
                        basicPresets?.Clear();
                    }

                    if (clearTypes.Includes(DataTypes.Multiviewers))
                    {
                        MultiviewerManager.RemoveAll();
                    }

                    if (clearTypes.Includes(DataTypes.TilingPreset))
                    {
                        TiledOutputPresets.Clear();
                    }

                    if (clearTypes.Includes(DataTypes.Edids))
                    {
                        this.RemoveEdids(EdidUsage.User);
                    }

                    if (clearTypes.Includes(DataTypes.MixEffects))
                    {
                        // Null-conditional because _mixEffectConfigs may not exist, unlike the
                        // collections cleared above.
                        _mixEffectConfigs?.Clear();
                    }

                    if (clearTypes.Includes(DataTypes.BackgroundContent))
                    {
                        // Null-conditional because backgroundContents may not exist, unlike the
                        // collections cleared above.
                        backgroundContents?.Clear();
                        regDataMap.ClearRegisterList(RegTypes.BGContent);
                    }
                }
            }
            finally
            {
                // Runs even if a Clear call throws. Suppression is always lifted and a full
                // DataTypes.All change is always raised, whatever subset of clearTypes was
                // actually cleared.
                SuppressDataObjectChanged = false;
                PerformDataObjectChanged(DataTypes.All);
            }
        }

        /// <summary>
        /// Deletes image files that are not in use by the system. This includes stills, graphics and UDKeys.
        /// </summary>
        public void ClearUnusedImageFiles(string directory)
        {
            if (!Directory.Exists(directory)) return;

            // The used-image list is taken once as a snapshot and then checked against every file.
            // Matching is by file name only and ignores case, so an image with the same name in
            // another folder still counts as used.
            var usedImages = GetUsedImages().ToList();

            // Deleted images that aren't in use
            var files = Directory.GetFiles(directory);
            // Only files directly in the directory are checked; subfolders are never visited.
            foreach (var file in files)
            {
                // Delete the data and thumbnail files
                if (usedImages.Any(f => f.EqualsIgnoreCase(Path.GetFileName(file))))
                    continue;

                // DO NOT USE IFileSystemManager. That will end up causing the main file to be overwritten at some point
                // Don't want to just close the file, as other processes might be reading it.
 
                FileSystemHelper.DeleteFile(file);
            }
        }
        #endregion

        #region Software Licenses
        /// <summary>
        /// Loads the system license. This license is not applied to the hardware, so the current running instance may be different than what was licensed at startup
        /// </summary>
        private void LoadLicense()
        {
            // An expired license is treated the same as no license: _license ends up null in both
            // cases.
            _license = hal.GetLicensedOptions();
            if (_license == null)
            {
                Log.Info("System license generated was null.");
            }
            else if (_license.LicenseIsExpired)
            {
                Log.Warn("System license has expired.");
                _license = null;
            }
            else
            {
                Log.Info("System license was loaded successfully");
            }
        }
        #endregion

        #region ISystemManager Members
        /// <summary>
        /// Executed after the constructor
        /// </summary>
        public virtual void Post()
        {
            // The order of HAL startup and license loading depends on the server type. A virtual
            // server loads the license before the HAL starts, and a physical server loads it
            // after.
            if (IsVirtualServer)
            {
                // virtual servers don't perform any board checks, so load the license right away to avoid some warning messages
                LoadLicense();
                hal?.Startup();
            }
            else
            {
                hal?.Startup();
                LoadLicense();
            }


            // Runs on every Post, including the Post called from Restart. Restart clears _tests in
            // Shutdown first, so the test list does not pile up.
            AddTest(new LayerTest(this));
        }

        /// <summary>
        /// AppInit stage
        /// </summary>
        public virtual int AppInit()
        {
            try
            {
                // Change events stay suppressed for all of startup. Line 499 turns them back on
                // just before the single full notification, and the finally block turns them
                // off-suppression again if startup throws.
                SuppressDataObjectChanged = true;

                _actionQueue.Start();

                // remote servers are initialized in LoadFrameConfiguration, and we don't want to save the settings file in these servers
                if (!IsVirtualServer)
                    Load();

                // Resets system time to frame zero at the configured field rate.
                SetSystemTime(new TimeCode(VIFieldRate, 0));
                frontPanelInterface?.Startup();

                if (FrameConfiguration.LockFrontPanelOnStartup)
                    LockFrontPanel(null);

                List<MixEffectConfig> mixEffectConfigs;
                if (machineHAL != null)
                {
                    if (!IsVirtualServer)
                    {
                        // some older builds were using the default appliance address for SMs, but that address can be different on some systems
                        // so we need to use the NIC's reported address here instead of overriding it below
                        try
                        {
                            // this is kind of wasteful but the creation code is part of the driver, which we don't want to expose
                            var mixer = SourceMaster.Create();
                            // IPAddress.Parse throws on a bad or empty configured address. The
                            // catch logs it and startup continues with the HAL startup below.
                            mixer.MasterIP = IPAddress.Parse(FrameConfiguration.MasterSourceMasterIP);
                            mixer.SlaveIP = IPAddress.Parse(FrameConfiguration.SlaveSourceMasterIP);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Exception setting SourceMaster IP addresses: " + ex.Message);
                        }
                    }

                    machineHAL.Startup(IsVirtualServer);
                    machineHAL.ClockSourceUpdate += machineHAL_ClockSourceUpdate;
                }

                if (routerHAL != null)
                {
                    if (!IsVirtualServer)
                    {
                        // some older builds were using the default appliance address for SMs, but that address can be different on some systems
                        // so we need to use the NIC's reported address here instead of overriding it below
                        try
                        {
                            var router = SR208.Create();
                            // IPAddress.Parse throws on a bad or empty configured address. The
                            // catch logs it and startup continues with the router HAL startup
                            // below.
                            router.MasterIP = IPAddress.Parse(FrameConfiguration.MasterSR208IP);
                            router.SlaveIP = IPAddress.Parse(FrameConfiguration.SlaveSR208IP);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Exception setting SR208 IP addresses: " + ex.Message);
                        }
                    }

                    routerHAL.Startup(IsVirtualServer);
                    routerHAL.SwitchRouterWhenCrosspointAlreadySet = FrameConfiguration.SwitchRouterWhenCrosspointAlreadySet;
                    routerHAL.PhysicalCrosspointSwitched += routerHAL_PhysicalCrosspointSwitched;

                    // this needs to be done after LoadSystemConfiguration and after the routerHAL has had Startup called
                    hal.ValidateInternalRoutersCrosspoints();
                }

                // fill in the FrameConfigs
                foreach (var frame in hal.Frames)
                {
                    // A frame's own FrameConfig is only added when no config with that frame ID
                    // has been loaded, so a loaded config always wins over the hardware's.
                    var fc = FrameConfigs[frame.FrameID];
                    if (fc == null && frame.FrameConfig != null)
                        FrameConfigs.Add(frame.FrameConfig);
                }

                // apply frame configs and preview settings to background layers
                foreach (var bl in hal.BackgroundLayers)
                {
                    // assign the DataRoot folder, since we couldn't know it at the time of creation
                    bl.DataRoot = Constants.DataRoot;
                    // set the frame config
                    bl.FrameConfig = FrameConfigs?[bl.FrameID];
                }

                // apply frame configs and preview settings to layers
                foreach (var layer in hal.GetPgmAndPvwLayers())
                {
                    // assign the DataRoot folder, since we couldn't know it at the time of creation
                    layer.DataRoot = Constants.DataRoot;
                    // set the frame config
                    layer.FrameConfig = FrameConfigs?[layer.FrameID];

                    // get the first pixelspace of the matching type that intersects with the frame
                    // if it's not specified, set it
                    if (layer.PixelSpace == null)
                    {
                        IList<PixelSpace> pixelSpacesInFrame = GetPixelSpacesIntersectWithFrame(layer.FrameID);
                        // A preview layer takes the first preview pixel space in its frame and a
                        // program layer takes the first program one. If none match, the layer
                        // keeps a null PixelSpace.
                        PixelSpace pixelSpace = pixelSpacesInFrame.FirstOrDefault(p => layer.IsPreviewLayer ? p.IsPreview : p.IsProgram);
                        if (pixelSpace != null)
                            layer.ApplyPixelSpace(pixelSpace);
                    }


                    // Trigger an initial input config write. This ensure it will work
                    layer.ForceWriteInputConfig();

                    // Assign ElementSource here as the LayerBase cannot access the inputs just yet
                    layer.LastElement = new ElementSource(layer);

                    // Assign a default HSize
                    layer.KeyFrame.HSize = 1024;

                    // Hook up event handers
                    layer.EffectCompleted += LayterEffectCompleted;
                    layer.InputConfigLoaded += onInputConfigLoaded;
                    layer.StillLoaded += layer_StillLoaded;

                    // Applies the key frame only after HSize and the handlers are set, so the
                    // first apply uses 1024 and any events it raises reach this class.
                    layer.ApplyKeyFrame(layer.KeyFrame);
                }

                // apply input configs and set up event handlers
                foreach (var input in hal.Inputs)
                {
                    input.InputConfigLoaded += onInputConfigLoaded;
                    input.CurrentContentChanged += Input_CurrentSourceChanged;
                    // Only inputs recorded in LastInputConfigurationLoaded get a config. An ID
                    // whose config no longer exists is skipped without any message.
                    if (LastInputConfigurationLoaded.ContainsKey(input.Id))
                    {
                        var ic = GetInputConfig(LastInputConfigurationLoaded[input.Id]);
                        if (ic != null)
                        {
                            input.ApplyInputConfig(ic);
                        }
                        else
                        {
                            // couldn't find the config the driver wanted us to have. 
                        }
                    }
                    else
                    {
                        // we didn't find a last configuration for this input ID. leave it alone
                    }
                }

                // set up the mix effects
                mixEffectConfigs = _mixEffectConfigs?.ToList() ?? new List<MixEffectConfig>();
                // The HAL configuration must be set before hal.AppInit, which builds the mix
                // effects from it. An empty list is passed when no mix effect configs are stored.
                hal.Configuration = new Common.HALConfiguration { MixEffects = mixEffectConfigs };

                hal.AppInit();

                // Runs after hal.AppInit so that the mix effects it looks through already exist.
                InitializeMixEffectsWithContent();

                // apply output configs to the outputs and set up event handlers
                foreach (var output in hal.Outputs)
                {
                    output.OutputConfigApplied += outputConfigApplied;

                    var oc = OutputConfigs[output.Id];
                    if (oc != null)
                    {
                        output.ApplyOutputConfig(oc);
                        output.PermittedAs = oc.PermittedCapabilities;
                    }
                    else
                    {
                        // Stores a clone of the output's current config, so later edits to the
                        // stored copy are not shared with the live output object.
                        OutputConfigs.Add(output.Config.Clone());
                    }

                    // set the frame config
                    output.FrameConfig = FrameConfigs?[output.FrameID];

                }

                foreach (var input in hal.Inputs)
                {
                    if (input.Connector.SupportsEdid())
                    {
                        EdidData e = null;
                        if (_inputIdToEdidIdMappings.TryGetValue(input.Id, out int edidId))
                        {
                            e = GetEdid(edidId);
                        }
                        // Falls back to the factory EDID for the connector when there is no user
                        // mapping, or when the mapped EDID is missing or invalid. An input with
                        // neither is skipped and left unchanged.
                        if (e == null || !e.IsValidEdidData)
                        {
                            e = GetFactoryDefaultEdid(input.Connector);
                            if (e == null || !e.IsValidEdidData)
                            {
                                TraceQueue.Warn(this, $"No EDID found for input {input.Id} with connector {input.Connector} (User or Factory). Skipping...");
                                continue;
                            }
                        }

                        var success = ApplyEdid(e.Id, new[] { input.Id });
                        if (success != SetEdidResult.Success)
                        {
                            // The input number in this message is one-based (input.Id + 1), while
                            // the message at line 415 uses the zero-based ID.
                            TraceQueue.Warn(this, $"Failed to apply EDID {e.Id} to input {input.Id + 1} on startup: {success}");
                        }
                    }
                }

                // Startup background updates
                if (displayUpdater != null)
                {
                    // AppInit also runs from Restart, so any existing updater is shut down before
                    // a new one is made.
                    displayUpdater.Shutdown();
                    displayUpdater = null;
                }

                displayUpdater = new Net.ServerDisplayUpdater();
                displayUpdater.DrawingUpdate += displayUpdater_DrawingUpdate;
                displayUpdater.Startup(this);

                if (_systemSettings.UpdateBinariesIfPresent)
                {
                    AutoUpdateBinaries();
                }

                ValidateMultiviewerConfigs();

                // On Restart the QFT server was not shut down (Shutdown(false)), so it is only
                // started when it is not already running.
                if (!qftServer.IsRunning)
                    qftServer.Startup();
                // Shutdown removes this handler, so a Restart does not leave two subscriptions.
                qftServer.FileChanged += qftServer_FileChanged;


                // instanciate layer alignment engine
                if (layerAlignment == null)
                {
                    layerAlignment = new LayerAlignment<SystemMgr>(this);
                }

                // Startup Scripting Engine
                if (scriptMgr != null)
                {
                    scriptMgr.Load();
                    scriptMgr.Startup();
                }

                MqttTryConnect();


                // start the console (if console auto start requested in systemsetting)
                if (conServer != null)
                {
                    if (_systemSettings.EnableConsoleInterface)
                    {
                        conServer.Startup(this);
                        conServer.DataChanged += conServer_DataChanged;
                    }
                }

                // start the time changed thread
                timeChangeThreadRunning = true;
                // The thread is only created when none exists. Shutdown sets the field to null
                // after joining, so Restart creates a fresh thread.
                if (timeChangedThread == null)
                {
                    timeChangedThread = new Thread(timeChangedEntry);
                    timeChangedThread.IsBackground = true;
                    timeChangedThread.Name = "Time Changed Thread";
                    timeChangedThread.Priority = ThreadPriority.BelowNormal;
                    timeChangedThread.Start();
                }

                // start the serial command processor
                serialCommandProcessor?.Startup(this);

                RegDataMap.Automap(this, RegTypes.Device);


                SynchronizeRegisterListNames();


                diagnosticMonitor.StatusChanged += DiagnosticMonitor_StatusChanged;

                SuppressDataObjectChanged = false;

                // update clients
                PerformDataObjectChanged(DataTypes.All);

                // notify our clients that frame config/pixelspaces changed
                OnFrameInformationUpdated();
                OnServerSettingsUpdated();

                OnInitComplete();

                // begin critical startup commands
                _actionQueue.Add(RunStartupActions);

                return 0;
            }
            finally
            {
                SuppressDataObjectChanged = false;
            }
                
        }

        protected void InitializeMixEffectsWithContent()
        {
            // map the first input to anything unassigned after loading
            Source defaultInput = Sources.FirstOrDefault();
            if (defaultInput != null)
            {
                foreach (MixEffectBase me in GetMixEffects())
                {
                    if (me.Type == MixEffectType.Normal || me.Type == MixEffectType.Aux)
                    {
                        var (top, bottom) = me.GetTopAndBottomInputs();
                        if (top == null)
                            ApplyContentToMixEffect(me.Id, MixEffectBus.Top, defaultInput);
                        if (bottom == null)
                            ApplyContentToMixEffect(me.Id, MixEffectBus.Bottom, defaultInput);
                    }
                }
            }
        }

        private void RunStartupActions()
        {
            try
            {
                // A negative value turns the startup preset off. The startup script runs only when
                // both the script ID and the cue ID are zero or more.
                if (FrameConfiguration.BasicPresetOnStartup >= 0)
                {
                    this.ApplyBasicPreset(FrameConfiguration.BasicPresetOnStartup, 0);
                }
                if (FrameConfiguration.CommandKeyScriptIDOnStartup >= 0 && FrameConfiguration.CommandKeyCueIDOnStartup >= 0)
                {
                    this.RunScript(FrameConfiguration.CommandKeyScriptIDOnStartup, FrameConfiguration.CommandKeyCueIDOnStartup);
                }
            }
            catch (Exception ex)
            {
                // Startup action failures are logged and swallowed so the diagnostic monitor below
                // still starts.
                Log.Error(ex, "Error running startup actions: " + ex.Message);
            }



            // start automatic system diagnostic checks which run either periodically or on startup
            diagnosticMonitor?.Startup(this);
        }

        private void AddDefaultPixelSpace()
        {
            AddPixelSpace(new PixelSpace(0, "MAIN", new FENVAVEL.Drawing.RectangleI(0, 0, 3840, 2160)), false);
        }

        private void routerHAL_PhysicalCrosspointSwitched(object sender, int routerID, int output, int input)
        {
            // call back into the HAL to control the real crosspoints
            var card = routerHAL.GetRouterData(routerID);
            // Only internal crosspoints whose control level matches a known frame ID are passed on
            // to the HAL. All other switches are ignored here.
            if (card != null && card.IsInternalCrosspoint() && FrameConfigs.ContainsID(card.ControlLevel))
                hal.SetCrosspoint(card.ControlLevel, output, input);
        }

        /// <summary>
        /// Handles the DataChanged event of the conServer control. Update the data map
        /// </summary>
        private void conServer_DataChanged(object sender, DataObjectChangedEventArgs e)
        {
            PerformDataObjectChanged(e);
        }

        #region Configuration

        /// <summary>
        /// Configuration stage
        /// </summary>
        /// <returns></returns>
        public virtual int Config()
        {
            Log.Info("Configuration Phase");

            Log.Info("Configuration Report Here... ");

            return 0;
        }
        #endregion

        #region Shutdown

        /// <summary>
        /// Shutdown method. overriding this is weird. Do not overwrite (ReDefine or ReImplement) or overload, keep only one Shutdown method. 
        /// You should shutdown specific items inside the method, not override it
        /// </summary>
        public virtual void Shutdown()
        {
            this.Shutdown(true);
        }

        /// <summary>
        /// Shutdown method
        /// </summary>
        public virtual void Shutdown(bool shutdownRemoting)
        {
            if (scriptMgr != null)
            {
                scriptMgr.StopAllRunning();
                scriptMgr.Shutdown();
            }

            // shutdown the queue. Note that pending actions will NOT execute
            _actionQueue.Stop();

            displayUpdater?.Shutdown();

            DataIOProcessor.Shutdown();

            frontPanelInterface?.Shutdown();

            // shutdown HAL
            hal?.Shutdown();

            serialCommandProcessor?.Shutdown();

            _tests.Clear();

            if (diagnosticMonitor != null)
            {
                diagnosticMonitor.StatusChanged -= DiagnosticMonitor_StatusChanged;
                diagnosticMonitor.Shutdown();
            }

            timeChangeThreadRunning = false;
            if (timeChangedThread != null)
            {
                if (timeChangedEvent != null)
                    timeChangedEvent.Set();

                // Waits up to 10 seconds after waking the thread through timeChangedEvent (Thread.Abort
                // is not supported on .NET 10).
                timeChangedThread.Join(10000);
                timeChangedThread = null;
            }

            if (remotingInterface != null & shutdownRemoting)
            {
                // Clearing ShutdownApp before remoting goes down means a later ExitApplication
                // call raises nothing.
                ShutdownApp = null;
                remotingInterface.Shutdown();
            }

            if (conServer != null)
            {
                conServer.DataChanged -= conServer_DataChanged;
                conServer.Shutdown();
            }

            if (qftServer != null)
            {
                qftServer.FileChanged -= qftServer_FileChanged;
                // With shutdownRemoting false (Restart), only the handler is removed and the QFT
                // server keeps running.
                if (shutdownRemoting) qftServer.Shutdown();
            }

            if (routerHAL != null)
            {
                routerHAL.PhysicalCrosspointSwitched -= routerHAL_PhysicalCrosspointSwitched;
                routerHAL.Shutdown();
            }

            if (machineHAL != null)
            {
                machineHAL.ClockSourceUpdate -= machineHAL_ClockSourceUpdate;
                machineHAL.Shutdown();
            }

            if (mqttClient != null && mqttClient.IsConnected)
            {
                try
                {
                    mqttClient.Disconnect();
                }
                catch (Exception ex)
                {
                    Log.Warn(ex, "Error while Disconnecting from MQTT broker");
                }
            }
        }

        /// <summary>
        /// Shutdown the frame and frame manager processes
        /// </summary>
        public void ShutdownFrame(int frameId, ShutdownMode shutdownMode)
        {
            var frame = hal.Frames.FirstOrDefault(f => f.FrameID == frameId);
            if (frame == null)
            {
                Log.Warn($"Cannot {shutdownMode} Frame {frameId}. Frame not found.");
                return;
            }

            // frame 0 is always local
            IPAddress address;
            // Frame 0 uses this machine's address. Other frames are looked up by GUID, and null
            // means that server is not in the list.
            if (frameId == 0)
                address = NetworkStatusMgr.GetFirstLocalIPAddress();
            else
                address = ServerList.GetServerByGuid(frame.FrameGuid)?.Address;

            if (address == null)
            {
                Log.Warn($"Cannot {shutdownMode} Frame {frameId}. Could not connect to the server.");
                return;
            }
            
             var client = new Net.ClientUdpInterface();
             // The shutdown request is only sent if the UDP client starts. The client is shut down
             // either way.
             if (client.Startup(address))
             {
                 client.ServerShutdown(shutdownMode);
             }
             client.Shutdown();
        }

        #endregion

        #region Startup

        /// <summary>
        /// Program stage
        /// </summary>
        public virtual int Program()
        {
            hal.Program();
            return 0;
        }
        #endregion

        /// <summary>
        /// Raise the shutdown event
        /// </summary>
        public virtual void ExitApplication()
        {
            if (ShutdownApp != null)
            {
                // exceptions in the shutdown event handler get sent backt 
                // to the calling process and kill the proper execution of this method
                try
                {
                    // Subscriber exceptions are caught and logged so they do not propagate back to
                    // the caller.
                    ShutdownApp(this, EventArgs.Empty);
                }
                catch
                {
                    Log.Warn("Exception in ShutdownApp subscriber");
                }
            }
        }

        /// <summary>
        /// Restarts the system in the same way that FULL BOOTS work and resets back to the FULL BOOTS state. Currently, only the system
        /// configuration is reset.
        /// </summary>
        public bool Restart()
        {
            try
            {
                // Remoting and the QFT server are kept alive across Restart (Shutdown(false)), so
                // connected clients stay attached.
                ClearAllLayers();
                Shutdown(false);
                Post();
                AppInit();
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Exception in Restart: " + ex.Message);
                return false;
            }
            finally
            {
                // Runs whether the restart succeeds or fails.
                ResetSystemMgrState();
            }
        }
        private void ResetSystemMgrState()
        {
            ScriptModified(this, -1);
        }

        /// <summary>
        /// Perform a factory reset
        /// </summary>
        public virtual void FactoryReset()
        {
            Log.Info("Performing Factory Reset.");

            // All files are deleted first, then all directories. A failure on any single entry is
            // logged and the loop moves on to the next one.
            if (Directory.Exists(Constants.DataRoot))
            {
                // remove all files
                foreach (string file in Directory.GetFiles(Constants.DataRoot, "*", SearchOption.AllDirectories))
                {
                    try
                    {
                        FileSystemHelper.DeleteFile(file);
                    }
                    catch (Exception ex)
                    {
                        Log.Warn("Error deleting file " + file + ": " + ex.Message);
                    }
                }

                // remove all directories.
                foreach (string directory in Directory.GetDirectories(Constants.DataRoot, "*", SearchOption.AllDirectories))
                {
                    try
                    {
                        FileSystemHelper.DeleteDirectory(directory);
                    }
                    catch (Exception ex)
                    {
                        Log.Warn("Error deleting folder " + directory + ": " + ex.Message);
                    }
                }
            }

            // In-memory data and the frame configuration are reset after the files are gone. The
            // application then exits instead of reloading.
            ClearAll();
            _frameConfiguration.Reset();

            ExitApplication();
        }


        #region Remote Connectivity

        /// <summary>
        /// Get a ServerInfo object by its GUID
        /// </summary>
        public virtual ServerInfo GetServerInfo(Guid guid)
        {
            return ServerList?.GetServerByGuid(guid);
        }

        /// <summary>
        /// Get a ServerInfo object by its IP address
        /// </summary>
        public virtual ServerInfo GetServerInfo(string ipAddress)
        {
            return ServerList?.GetServer(ipAddress);
        }
        #endregion

        #region Diagnostic Monitoring

        protected virtual void DiagnosticMonitor_StatusChanged()
        {
            UserDiagnosticDataRefreshed?.Invoke(this, EventArgs.Empty);
        }

        public virtual bool ResetUserDiagnosticErrorCounters()
        {
            if (diagnosticMonitor == null) return false;
            return diagnosticMonitor.ResetErrorCounters();
        }

        public virtual bool RunUserDiagnosticsNow()
        {
            if (diagnosticMonitor == null) return false;
            return diagnosticMonitor.UpdateAllModules();
        }

        public virtual ServerDiagnosticsData GetUserDiagnosticData()
        {
            if (diagnosticMonitor == null) return null;
            return new ServerDiagnosticsData(diagnosticMonitor.Frames);
        }

        #endregion

        public virtual bool CreateSupportBundle(out string filename)
        {
            // On success the caller owns the temp file and must delete it. On failure it is
            // deleted here and filename is empty.
            var tempFile = Path.GetTempFileName();

            try
            {
                using (var zipArchive = new ZipArchive(File.Create(tempFile), ZipArchiveMode.Create, false))
                {
                    // current user config, logs, and config
                    string backupFile = Backup(saveStills: false);
                    zipArchive.CreateEntryFromFile(backupFile, "current..sprojx", CompressionLevel.NoCompression);
                    // The backup is already copied into the archive, so its own file is removed.
                    File.Delete(backupFile);

                    // peek @ the syslog directly since we don't want to cache this potentially very large data
                    string syslogFilename = "/var/log/syslog";
                    if (File.Exists(syslogFilename))
                    {
                        // peek @ the syslog directly since we don't want to cache this potentially very large data
                        zipArchive.CreateEntryFromFile(syslogFilename, "syslog.txt");
                    }

                    // explicit user diagnostics 
                    var diagnostics = new ServerDiagnosticsData(diagnosticMonitor.Frames);
                    var diagnosticEntry = zipArchive.CreateEntry("UserDiagnostics.xml");
                    // diagnosticMonitor is used without a null check here, unlike the diagnostic
                    // methods above.
                    diagnostics.ToXml(diagnosticEntry.Open());

                    // log of user alerts since starting
                    if ((TraceQueue.GetLogCache()).Any())
                    {
                        var alertLogEntry = zipArchive.CreateEntry("Alerts.log");
                        using (var outputStream = new StreamWriter(alertLogEntry.Open(), Encoding.UTF8))
                        {
                            foreach (var ev in TraceQueue.GetLogCache())
                            {
                                outputStream.WriteLine(ev.ToString());
                            }
                            outputStream.Flush();
                        }
                    }

                    using (var backplaneContents = new MemoryStream())
                    {
                        if (HAL.RequestHardwareConfigCSV(HardwareConfigDataSource.Frame, backplaneContents))
                        {
                            backplaneContents.Position = 0;
                            var csvConfigFile = zipArchive.CreateEntry("config.csv", CompressionLevel.NoCompression);
                            using (var destStream = csvConfigFile.Open())
                            {
                                backplaneContents.CopyTo(destStream);
                            }
                        }
                    }

                    // backplane status and frame status 
                    for (int i = 0; i < HAL.FrameConfigs.Count; i++)
                    {
                        using (var backplaneStatus = new MemoryStream())
                        {
                            // Frames are requested one-based (i + 1), but the entry name uses
                            // zero-based i. For example, frame 1 is written to status-0.csv.
                            if (HAL.RequestHardwareStatusCSV(i + 1, backplaneStatus))
                            {
                                backplaneStatus.Position = 0;
                                var csvConfigFile = zipArchive.CreateEntry($"status-{i}.csv", CompressionLevel.NoCompression);
                                using (var destStream = csvConfigFile.Open())
                                {
                                    backplaneStatus.CopyTo(destStream);
                                }
                            }
                        }
                    }
                }

                filename = tempFile;
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"{nameof(CreateSupportBundle)} caught exception");
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }

                filename = string.Empty;
                return false;
            }
        }

        public (bool Success, string Message) SetCurrentSystemTime(DateTime time)
        {
            // The MinValue and MaxValue sentinels are rejected before any comparison.
            if (time == DateTime.MinValue || time == DateTime.MaxValue)
            {
                return (false, "Invalid time provided to SetCurrentSystemTime.");
            }
            // The lock makes concurrent callers set the clock one at a time.
            lock (timeChangeLock)
            {
                // A time less than one hour from now counts as success without changing the clock.
                // For example, a value 59 minutes off returns true and nothing is set.
                if (Math.Abs((time - DateTime.UtcNow).TotalHours) < 1)
                {
                    return (true, "Ignoring SetCurrentSystemTime call. Time is within 1 hour of current time.");
                }
                if (!Constants.IsEmbeddedPlatform)
                {
                    return (false, "Ignoring SetCurrentSystemTime call on non-embedded platform.");
                }
                if (this.SystemSettings.PreventSettingSystemDateTime)
                {
                    return (false, "Setting system time is prevented by SystemSettings.");
                }
                try
                {
                    // A DateTime whose Kind is Unspecified is treated as local time when converted
                    // to UTC.
                    DateTime timeUtc = time.ToUniversalTime();
                    string date = timeUtc.ToString("yyyy-MM-dd HH:mm:ss");
                    var processStartInfo = new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = "/bin/bash",
                        Arguments = $"-c \"date -u -s '{date}'\"",
                        RedirectStandardOutput = true,
                        RedirectStandardError = true,
                        UseShellExecute = false,
                        CreateNoWindow = true
                    };

                    using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(processStartInfo))
                    {
                        process.WaitForExit();
                        // Standard error is only read when the exit code is non-zero.
                        if (process.ExitCode != 0)
                        {
                            string error = process.StandardError.ReadToEnd();
                            return (false, $"Failed to set system time. Exit code: {process.ExitCode}. Error: {error}");
                        }
                        return (true, $"System time successfully set to {date} UTC.");
                    }
                }
                catch (Exception ex)
                {
                    TraceQueue.Warn(this, ex, "Exception while setting system time");
                    return (false, "Exception occurred while setting system time");
                }
            }
        }

        public virtual bool Save()
        {
            Log.Info("Saving System Configuration...");

            var config = GetSystemConfiguration(DataTypes.All);
            if (config.Save(Constants.SystemConfigurationFileName))
                Log.Debug("Saving System Configuration Complete.");
            else
            {
                Log.Error("Failed to save System Configuration.");
                return false;
            }

            // Scripts are saved only after the system configuration saves, and the result is
            // whatever scriptMgr.Save returns.
            return scriptMgr.Save();
        }

        public virtual void Load()
        {
            // this isn't a great place to put this, but it beats adding a bunch of extra code somewhere else
            string restoreFlag = Path.Combine(Constants.ConfigRoot, "RestoreOnStartup.sprojx");
            // The restore file is deleted whether or not the restore succeeds, so a failed restore
            // is not tried again on the next start.
            if (File.Exists(restoreFlag))
            {
                // when restoring, also restore the frame configuration since this can change the number of frames in the system either way,
                // and we wouldn't want the file we're restoring to specify a set of frames that this system is not capable of supporting.
                if (BackupRestore.Restore(restoreFlag, this))
                {
                    // The frame configuration is reloaded only after a successful restore, because
                    // the restored file can change the number of frames.
                    LoadFrameConfiguration();
                }
                FileSystemHelper.DeleteFile(restoreFlag);
            }

            scriptMgr.ClearAll();

            LoadSystemConfiguration();

            // Makes sure at least one pixel space exists, a 3840x2160 "MAIN" space at the origin.
            if (pixelSpaces.Count == 0)
                AddDefaultPixelSpace();

            // Masks every output connector type with a fixed value when HDCP is enabled.
            if (FrameConfiguration.HDCPMode == HDCPMode.Enabled)
                OutputConfigs.ForEach(oc => oc.Connector &= (ConnectorType)3);

            hal?.ValidateFrameConfigs();

            PerformDataObjectChanged(DataTypes.All);
        }

        private void ClearUnusedFiles()
        {
            ClearUnusedImageFiles(Constants.ImageFolder);
            ClearUnusedImageFiles(Constants.TempImageFolder);
        }

        public virtual void SaveConfigFile()
        {
            this.SystemSettings.Save();
        }

        public virtual string GetApplicationPath()
        {
            string relativePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return relativePath;
        }
        #endregion

        #region Utility
        /// <summary>
        /// Create any data directories that we need but are missing
        /// </summary>
        public void EnsureDirectories()
        {
            Log.Info("Performing directory check.");

            // data directories
            EnsureDirectory(Constants.DataRoot);
            EnsureDirectory(Constants.ImageFolder);
            EnsureDirectory(Constants.TempImageFolder);
            EnsureDirectory(Constants.DataDumpsFolder);

            Log.Info("Directory check completed.");
        }

        private void EnsureDirectory(string directoryName)
        {
            if (!Directory.Exists(directoryName))
            {
                try
                {
                    Directory.CreateDirectory(directoryName);
                }
                catch (Exception ex)
                {
                    Log.Error("Data directory " + directoryName + " could not be created: " + ex.Message);
                }
            }
        }


        /// <summary>
        /// utility function to get the next key in a sortedList. 
        /// </summary>
        /// <param name="sl"></param>
        /// <returns></returns>
        protected int getNextKey(SortedList sl)
        {
            if (sl != null && sl.Count != 0)
            {
                // Returns the largest key plus one. For example, keys 0, 3 and 7 give 8, and an
                // empty or null list gives 0. The cast requires the keys to be ints.
                return (int)sl.GetKey(sl.Count - 1) + 1;
            }
            return 0;
        }
        #endregion



        #region Timecode (To be implement per server)
        private void machineHAL_ClockSourceUpdate(object sender, ClockSourceEventArgs args)
        {
            try
            {
                // Null event args are ignored. Any exception from ClockUpdate is logged without
                // details.
                if (args != null)
                    ClockUpdate(args.ClockSourcePort, args.TimeCode);
                
            }
            catch
            {
                Log.Error("Exception in machine HAL Clock Source Update");
            }
        }
        /// <summary>
        /// Get the current system time
        /// </summary>
        public virtual TimeCode SystemTime { get { return systemTime; } }

        /// <summary>
        /// Cancels any pending time triggered events
        /// </summary>
        public virtual void CancelTrigger()
        {
            Log.Info("Cancelling pending time triggers");

            if (scriptMgr != null) scriptMgr.StopAllRunning();

        }

        #region Not Yet Implemeneted
        public virtual TimeCode GetTimeToTrigger()
        {
            
            return new TimeCode(FrameRate.FR_59_94, 0);
        }
        public virtual ulong GetFramesToTrigger()
        {
            return 0;
        }


        #endregion
        /// <summary>
        /// Clock update event from timeCode card
        /// </summary>
        public virtual void ClockUpdate(int clockSourceID, TimeCode time)
        {
            if (scriptMgr != null)
            {
                try
                {
                    scriptMgr.ClockUpdate(clockSourceID, time);
                }
                catch(Exception ex)
                {
                    Log.Error("Exception in SystemManager ClockUpdate "+ ex.Message);
                }
            }
        }

        #endregion

        public ScriptFile ScriptFromScreens(int id, string name, bool learnPreview, bool learnProgram, bool isAbsolute, bool learnAsMixers)
        {
            ScriptFile script = new ScriptFile();
            script.Id = id;
            // The new script gets three cues: 0 "Preview", 1 "Program" and 2 unnamed. It is then
            // filled in from the current screens.
            script.AddCueData(0, new CueData(0, "Preview", ""));
            script.AddCueData(1, new CueData(1, "Program", ""));
            script.AddCueData(2, new CueData(2, "", ""));
            script.IsAbsolute = isAbsolute;
            scriptMgr.ScriptFromScreens(script, 1, learnPreview, learnProgram, learnAsMixers);
            return script;
        }
    }
}
