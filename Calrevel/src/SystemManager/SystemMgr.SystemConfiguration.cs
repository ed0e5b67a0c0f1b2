/*
 * Moves the whole system state in and out as a SystemConfiguration snapshot whose sections are
 * chosen by DataTypes flags, and raises the notifications that follow such changes. Reading builds
 * a new object and prunes the registration map so it only covers the sections returned. Writing
 * applies each requested, non-null section, then raises DataObjectChanged, which increments
 * dataObjectVersion; that counter is what the setters return. The rest exposes script manager
 * data, drawing data, alert settings and hardware passthroughs, and builds a reduced
 * SyrovioConfiguration from the same state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.BasicPresets;
using Calrevel.Elements;
using Calrevel.Extensions;
using Calrevel.FunctionKeys;
using Calrevel.Hardware;
using Calrevel.Multiviewer;
using Calrevel.Net;
using DrawingData = Calrevel.Net.DrawingData;
using Calrevel.Peripherals.MachineControl;
using Calrevel.Peripherals.Routers;
using Calrevel.Testing;

namespace Calrevel.SystemManager
{
    public partial class SystemMgr : MarshalByRefObject, ISystemManager, ITestManager, ISystemManagerInternal, INameProvider, IApplicationExit
    {
        /// <summary>
        /// Most sections are placed in the result by reference to the live collections, while
        /// RegDataMap, TilingConfig, TiledOutputPresets, MixEffects and BackgroundContents are
        /// cloned. Any exception is logged and null is returned, so callers must handle a null
        /// result.
        /// </summary>
        public virtual SystemConfiguration GetSystemConfiguration(DataTypes dataTypes)
        {
            try
            {
                var d = new SystemConfiguration();

                // This is an equality test rather than a flag test, so the global settings and
                // Machines are only included when exactly DataTypes.All is requested.
                if (dataTypes == DataTypes.All)
                {
                    d.FieldRate = VIFieldRate;
                    d.BitDepth = VIBitDepth;
                    d.StereoMode = StereoMode;
                    d.AlwaysRelativeLayers = AlwaysRelativeLayers;
                    d.LockedLayers = LockedLayers;
                    d.LiveUpdatesEnabled = LiveUpdatesEnabled;
                    d.SystemLayerMode = SystemLayerMode;

                    if (MachineHAL != null)
                        d.Machines = MachineHAL.Machines;
                }

                if (RegDataMap != null)
                {
                    // Sections are pruned on the clone stored in d, not on RegDataMap itself. Each
                    // excluded section below nulls its matching registration list here.
                    d.RegDataMap = RegDataMap.Clone();
                    if (!dataTypes.HasFlag(DataTypes.CommandKeys))
                        d.RegDataMap.CommandKeyRegs = null;
                }

                if (dataTypes.HasFlag(DataTypes.FrameConfigs))
                    d.FrameConfigs = FrameConfigs;

                if (RouterHAL != null && dataTypes.HasFlag(DataTypes.Routers))
                    d.Routers = RouterHAL.Routers;

                if (dataTypes.HasFlag(DataTypes.PixelSpaces))
                {
                    // Only pixel spaces flagged as program are returned. Previews travel
                    // separately in PreviewPixelSpaces, which stays null when there are none.
                    d.PixelSpaces = new SortedCollection<PixelSpace>(from ps in PixelSpaces where ps.IsProgram == true select ps);
                    d.PreviewPixelSpaces = PreviewPixelSpaces?.ToSortedList();
                }

                // The else branch runs when PlayItems is null as well as when the flag is absent,
                // so the play item registrations are dropped whenever no play items are returned.
                if (PlayItems != null && dataTypes.HasFlag(DataTypes.PlayItems))
                    d.PlayItems = PlayItems;
                else if (d.RegDataMap != null)
                    d.RegDataMap.PlayItemRegs = null;

                if (dataTypes.HasFlag(DataTypes.InputConfigs))
                {
                    d.InputConfigs = InputConfigs;
                    d.LastInputConfigurationLoaded = LastInputConfigurationLoaded;
                }

                if (dataTypes.HasFlag(DataTypes.OutputConfigs))
                {
                    d.OutputConfigs = OutputConfigs;
                    d.OpMonOverlay = OpMonOverlay;
                    d.ConfigurationOutputs = ConfigurationOutputs;
                }

                if (dataTypes.HasFlag(DataTypes.Effects))
                    d.Effects = Effects;
                else if (d.RegDataMap != null)
                    d.RegDataMap.EffectRegs = null;

                if (dataTypes.HasFlag(DataTypes.Sources))
                    d.Sources = Sources;
                else if (d.RegDataMap != null)
                    d.RegDataMap.SourceRegs = null;

                // When BackgroundContent is requested, this assignment is later replaced by the
                // clone taken in the second BackgroundContent block, so the clone is what is
                // returned.
                if (dataTypes.HasFlag(DataTypes.BackgroundContent))
                    d.BackgroundContents = BackgroundContents;
                else if (d.RegDataMap != null)
                    d.RegDataMap.BackgroundContentRegs = null;

                if (dataTypes.HasFlag(DataTypes.BasicPresets))
                    d.BasicPresets = BasicPresets;

                // A null Treatments collection takes the else branch even if the flag was
                // requested, which removes the treatment registrations too.
                if (Treatments != null && dataTypes.HasFlag(DataTypes.Treatments))
                {
                    d.Treatments = Treatments;
                    d.DefaultTreatmentID = Treatments.DefaultTreatmentID;
                }
                else if (d.RegDataMap != null)
                    d.RegDataMap.TreatmentRegs = null;

                if (dataTypes.HasFlag(DataTypes.FunctionKeys))
                {
                    d.FunctionKeys = FunctionKeys;
                    d.FunctionKeyPages = FunctionKeyPages;
                }
                else if (d.RegDataMap != null)
                    d.RegDataMap.FunctionKeyRegs = null;

                if (MultiviewerManager != null && dataTypes.HasFlag(DataTypes.Multiviewers))
                    d.MultiviewerConfigurations = MultiviewerManager.Configurations;

                if (dataTypes.HasFlag(DataTypes.Tiling))
                    d.TilingConfig = TilingConfig.Clone();

                if (dataTypes.HasFlag(DataTypes.TilingPreset))
                    d.TiledOutputPresets = TiledOutputPresets.Clone();

                if (dataTypes.HasFlag(DataTypes.MixEffects))
                    d.MixEffects = MixEffectConfigs?.Clone();

                if (dataTypes.HasFlag(DataTypes.BackgroundContent))
                    d.BackgroundContents = BackgroundContents?.Clone();

                if (dataTypes.HasFlag(DataTypes.Edids))
                {
                    // Only user-stored EDIDs are returned. The factory DVI and SDI entries that
                    // SetSystemConfiguration appends are filtered out here by their Usage.
                    var userEdids = _edids
                        ?.Where(edid => edid.Usage == EdidUsage.UserStore);
                    d.Edids = new SortedCollection<EdidData>(userEdids);
                    d.LastEdidIdLoadedByInputId = new SortedList<int, int>();
                    // Records the last EDID for each DVI or SDI input that has one, with -1
                    // standing for none. Example: DVI input 3 with EDID 7 gives {3: 7}. Inputs of
                    // any other connector type, or without an EDID, are skipped. Add throws on a
                    // repeated input Id, and the catch below then turns the whole result into
                    // null.
                    foreach (var input in hal.Inputs)
                    {
                        var lastEdidId = input.Edid?.Id ?? -1;
                        if (lastEdidId != -1 &&
                            (input.Connector == ConnectorType.DVI ||
                             input.Connector == ConnectorType.SDI))
                            d.LastEdidIdLoadedByInputId.Add(input.Id, lastEdidId);
                    }
                }

                return d;
            }
            catch (Exception e)
            {
                Log.Info("Exception setting data: " + e.Message);
            }

            return null;
        }

        /// <summary>
        ///     Sets a dataObject inside of the core.
        /// </summary>
        /// <param name="dataTypes">Which data to set.</param>
        /// <param name="config">incoming data object</param>
        /// <returns>dataObject version</returns>
        public virtual int SetSystemConfiguration(DataTypes dataTypes, SystemConfiguration config)
            => SetSystemConfiguration(dataTypes, config, true);
        

        /// <summary>
        /// A null config returns -1 without raising any change. Each section is applied only when
        /// its flag is set, and most also require a non-null value. An exception stops the
        /// remaining sections, but the change notification and version return still happen
        /// afterwards.
        /// </summary>
        protected virtual int SetSystemConfiguration(DataTypes dataTypes, SystemConfiguration config, bool performDataChanged)
        {
            Log.Info("Entering SetDataObject");

            if (config == null)
            {
                Log.Error("Object is null, SetDataObject Aborting");
                return -1;
            }

            try
            {
                if (dataTypes == DataTypes.All)
                {
                    VIFieldRate = config.FieldRate;
                    VIBitDepth = config.BitDepth;
                    // Stereo is forced off when it is not licensed, whatever the incoming setting.
                    StereoMode = IsStereoLicensed ? config.StereoMode : StereoMode.Off;
                    LiveUpdatesEnabled = config.LiveUpdatesEnabled;
                    SystemLayerMode = config.SystemLayerMode;

                    if (config.Machines != null && MachineHAL != null)
                        MachineHAL.Machines = config.Machines;

                    if(config.AlwaysRelativeLayers != null)
                        AlwaysRelativeLayers = config.AlwaysRelativeLayers;

                    if (config.LockedLayers != null)
                        LockedLayers = config.LockedLayers;
                }

                // The registration map is copied whenever one is supplied, independent of
                // dataTypes.
                if (config.RegDataMap != null)
                    regDataMap.CopyFrom(config.RegDataMap);

                if (dataTypes.HasFlag(DataTypes.FrameConfigs) && config.FrameConfigs != null)
                    FrameConfigs = config.FrameConfigs;

                if(dataTypes.HasFlag(DataTypes.BasicPresets) && config.BasicPresets != null)
                    basicPresets = config.BasicPresets;

                if (dataTypes.HasFlag(DataTypes.Effects) && config.Effects != null)
                    effects = config.Effects;

                if (dataTypes.HasFlag(DataTypes.InputConfigs))
                {
                    if (config.InputConfigs != null)
                    {
                        inputConfigs = config.InputConfigs;
                        // EnforceLicense is run on each input config. Its return value is not used
                        // here, unlike for pixel spaces below.
                        inputConfigs.ForEach(ic => EnforceLicense(ic));
                    }

                    // note: even if config.InputConfigs is null, we should respect a set of
                    // LastInputConfigurationLoaded if it has changed
                    if (config.LastInputConfigurationLoaded != null)
                        LastInputConfigurationLoaded = config.LastInputConfigurationLoaded;
                }

                if (dataTypes.HasFlag(DataTypes.OutputConfigs) && config.OutputConfigs != null)
                {
                    outputConfigs = config.OutputConfigs;
                    outputConfigs.ForEach(oc => EnforceLicense(oc));

                    // OpMonOverlay and ConfigurationOutputs are only applied when OutputConfigs is
                    // present as well.
                    OpMonOverlay = config.OpMonOverlay;

                    if(config.ConfigurationOutputs != null)
                        ConfigurationOutputs = config.ConfigurationOutputs;
                }

                // we always need to clear/add, otherwise we will "stack up" previously created pixelspaces
                // in disk-data based VirtualServers - UPDATE: VS's do indeed stack them up
                if (dataTypes.HasFlag(DataTypes.PixelSpaces) && config.PixelSpaces != null)
                {
                    pixelSpaces.Clear();
                    config.PixelSpaces.ForEach(ps => pixelSpaces.Add(EnforceLicense(ps)));

                    // Preview pixel spaces are cleared whenever pixel spaces are set. If
                    // config.PreviewPixelSpaces is null or empty, the system ends up with no
                    // previews.
                    previewPixelSpaces.Clear();
                    if (config.PreviewPixelSpaces?.Count > 0)
                    {
                        foreach (var kvp in config.PreviewPixelSpaces)
                            AddPreviewPixelSpace(kvp.Key, kvp.Value);
                    }
                }

                if (dataTypes.HasFlag(DataTypes.PlayItems) && config.PlayItems != null)
                    playItems = config.PlayItems;

                if (dataTypes.HasFlag(DataTypes.Sources) && config.Sources != null)
                    sources = config.Sources;

                // Routers arrive keyed, and only their values are handed to the router layer.
                if (dataTypes.HasFlag(DataTypes.Routers) && config.Routers != null && RouterHAL != null)
                    RouterHAL.SetRouters(config.Routers.Values);

                if (dataTypes.HasFlag(DataTypes.Treatments) && config.Treatments != null)
                {
                    treatments = config.Treatments;
                    treatments.DefaultTreatmentID = config.DefaultTreatmentID;
                }

                if (dataTypes.HasFlag(DataTypes.FunctionKeys))
                {
                    if (config.FunctionKeys != null)
                        functionKeys = config.FunctionKeys;
                    if (config.FunctionKeyPages != null)
                        functionKeyPages = config.FunctionKeyPages;
                }

                if (dataTypes.HasFlag(DataTypes.Multiviewers) && config.MultiviewerConfigurations != null)
                {
                    // The manager's existing collection is cleared and refilled rather than
                    // replaced, so it keeps the same instance.
                    MultiviewerManager.Configurations.Clear();
                    MultiviewerManager.Configurations.CopyFrom(config.MultiviewerConfigurations);
                }

                if (dataTypes.HasFlag(DataTypes.Tiling))
                    TilingConfig.CopyFrom(config.TilingConfig);

                if (dataTypes.HasFlag(DataTypes.TilingPreset))
                    TiledOutputPresets.CopyFrom(config.TiledOutputPresets);

                if (dataTypes.HasFlag(DataTypes.MixEffects))
                {
                    // When MixEffects is requested with no data, the mix effects are reset to an
                    // empty collection instead of being left unchanged.
                    _mixEffectConfigs = config.MixEffects ?? new SortedCollection<MixEffectConfig>();
                }

                if (dataTypes.HasFlag(DataTypes.BackgroundContent))
                {
                    // Background contents are emptied whenever the flag is set, even if the config
                    // carries none.
                    backgroundContents.Clear();
                    if (config.BackgroundContents != null)
                    {
                        backgroundContents.CopyFrom(config.BackgroundContents);
                    }
                }

                if (dataTypes.HasFlag(DataTypes.Edids))
                {
                    // The user EDID set is replaced, then the factory DVI and SDI EDIDs are
                    // appended. A missing mapping becomes an empty input-to-EDID map.
                    _edids = config.Edids ?? new SortedCollection<EdidData>();
                    _edids.Add(FactoryEdids.GetFactoryEdidForConnector(ConnectorType.DVI));
                    _edids.Add(FactoryEdids.GetFactoryEdidForConnector(ConnectorType.SDI));
                    _inputIdToEdidIdMappings = config.LastEdidIdLoadedByInputId ?? new SortedList<int, int>();
                }

             }
            catch (Exception e)
            {
                Log.Error($"Exception settings System Configuration for data types {dataTypes}: " + e.Message);
            }

            // The notification always reports DataTypes.All, regardless of which sections were
            // applied.
            if (performDataChanged)
                PerformDataObjectChanged(DataTypes.All);

            // This is the version after PerformDataObjectChanged incremented it. It is unchanged
            // when notification was skipped or suppressed.
            return dataObjectVersion;
        }

        public virtual ScriptsData GetScriptManagerData() => scriptMgr.GetScriptsData();

        public virtual void SetScriptManagerData(ScriptsData data)
        {
            scriptMgr.Load(data);
        }

        /// <summary>
        /// Gets the script file from the script manager.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public virtual ScriptFile GetScriptFile(int id)
        {
            var src = scriptMgr.GetScript(id);

            if (src == null)
                return null;

            // TestValid runs on a clone, so the script held by the script manager is not modified
            // by the check.
            var sf = src.Clone();
            sf.TestValid(this);
            return sf;
        }

        /// <summary>
        /// Gets copy of all the scripts doesn't require client to have knowledge of scripts in the scriptmanager
        /// </summary>
        public virtual SortedCollection<ScriptFile> GetScripts() => scriptMgr.Scripts;

        /// <summary>
        /// Whatever Remove returns is discarded, so callers get no indication of whether the id
        /// existed.
        /// </summary>
        public virtual void RemoveScript(int scriptID) => scriptMgr.Scripts.Remove(scriptID);

        /// <summary>
        /// Sets all of the scripts inside the script manager.
        /// </summary>
        /// <param name="scripts">scripts to be set.</param>
        public virtual void SetScripts(SortedCollection<ScriptFile> scripts)
        {
            scriptMgr.Scripts = scripts;
            // The id -1 is passed for the whole set, both to the version increment and to the
            // ScriptModified broadcast.
            PerformScriptModifiedAndBroadcast(-1, true);
        }

        /// <summary>
        /// Sets the play item list.
        /// </summary>
        /// <param name="playItems">The play items.</param>
        /// <returns></returns>
        public virtual int SetPlayItemList(SortedCollection<PlayItem> playItems)
        {
            try
            {
                // A null list leaves the current play items in place, but a PlayItems change is
                // still raised and the version still advances.
                if (playItems != null)
                    this.playItems = playItems;
            }
            catch
            {
                Log.Error("Exception Setting Play Items");
            }

            PerformDataObjectChanged(DataTypes.PlayItems);
            return dataObjectVersion;
        }

        public virtual void SetSystemConfiguration(DataTypes dataTypes, SystemConfiguration config, int version)
        {
            // The counter is set one below the requested version so that the increment in
            // PerformDataObjectChanged lands exactly on it. Example: version 10 sets 9, and the
            // notification makes it 10. If config is null or notifications are suppressed, the
            // counter stays at 9.
            dataObjectVersion = version - 1;
            SetSystemConfiguration(dataTypes, config);
        }

        #region notify

        public virtual void PerformDataObjectChanged(DataTypes changeTypes)
        {
            // Suppression is also checked in the args overload, so calls going straight there are
            // covered too.
            if (!SuppressDataObjectChanged)
            {
                PerformDataObjectChanged(new DataObjectChangedEventArgs(changeTypes));
            }
        }

        public virtual void PerformDataObjectChanged(DataObjectChangedEventArgs e)
        {
            if (SuppressDataObjectChanged)
                return;

            // The version is incremented before raising and stamped on the args, so handlers see
            // the new number. A handler exception is logged rather than propagated, and because
            // this is a multicast delegate, any handlers after the one that threw are not called.
            dataObjectVersion++;
            DataObjectLastChangeType = e.ChangeTypes;
            e.Version = dataObjectVersion;

            if (DataObjectChanged != null)
            {
                Log.Trace("Raising Data Object Changed Event " + dataObjectVersion);
                try
                {
                    DataObjectChanged(this, e);
                }
                catch(Exception ex)
                {
                    Log.Error(ex, "Error invoking Data Object Changed Event: " + ex.Message);
                }
            }
        }

        public virtual void PerformDrawingDataChanged()
        {
            if (DrawingDataChanged != null)
            {
                // A single cached DrawingData is built on first use and then updated in place, so
                // every raise passes the same instance.
                if (drawingDataCache == null)
                    drawingDataCache = new DrawingData(this);
                else
                    drawingDataCache.Update(this);

                DrawingDataChanged(this, drawingDataCache);
            }
        }

        /// <summary>
        /// a script has been run
        /// </summary>
        /// <param name="scriptID"></param>
        public virtual void PerformScriptRun(int scriptID, int cue, bool complete)
        {
            ScriptRun?.Invoke(this, scriptID, cue, complete);
        }

        /// <summary>
        /// a script has been modified on this core node.
        /// </summary>
        /// <param name="scriptID"></param>
        /// <param name="incrementRevision"></param>
        public virtual void PerformScriptModified(int scriptID, bool incrementRevision)
        {
            if (incrementRevision)
                IncrementScriptVersion(scriptID);
        }

        /// <summary>
        /// a script has been modified on this core node
        /// </summary>
        /// <param name="scriptID"></param>
        /// <param name="incrementRevision"></param>
        public virtual void PerformScriptModifiedAndBroadcast(int scriptID, bool incrementRevision)
        {
            PerformScriptModified(scriptID, incrementRevision);
            ScriptModified?.Invoke(this, scriptID);
        }

        private void IncrementScriptVersion(int scriptID) => scriptMgr.IncrementVersion(scriptID);

        /// <summary>
        /// a script has been modified on this core node.
        /// </summary>
        /// <param name="layerIDs"></param>
        /// <param name="incrementRevision"></param>
        public virtual void PerformScriptsModified(System.Collections.IEnumerable layerIDs, bool incrementRevision)
        {
            // Collects each distinct LastScript of the given layers so that each script is bumped
            // and broadcast only once. Example: layers 1, 2 and 3 all with LastScript 4 give one
            // broadcast for script 4. Layers that are missing, or whose LastScript is -1, are
            // ignored.
            var scriptedIds = new System.Collections.ArrayList();

            // Each element is cast to int, so a non-int element throws here.
            foreach (int layerId in layerIDs)
            {
                var layer = GetLayer(layerId);
                if (layer != null && layer.LastScript > -1)
                {
                    if (scriptedIds.Contains(layer.LastScript))
                    {
                        continue;
                    }

                    scriptedIds.Add(layer.LastScript);
                }
            }

            foreach (int id in scriptedIds)
            {
                PerformScriptModifiedAndBroadcast(id, true);
            }
        }

        #endregion notify

        /// <summary>
        /// Gets the DrawingData object.
        /// </summary>
        /// <returns>drawing data object for current output.</returns>
        public virtual DrawingData GetDrawingData() => new DrawingData(this);
        
        /// <summary>
        /// Sets the Alert Level
        /// </summary>
        public void SetAlertLevel(LogLevel level)
        {
            if(remotingInterface != null) 
                remotingInterface.UDPInterface.AlertLevel = level;
        }

        /// <summary>
        /// Gets the alert level
        /// </summary>
        public LogLevel GetAlertLevel() => remotingInterface?.UDPInterface?.AlertLevel ?? LogLevel.Information;

        // trace doesn't serialized! so, we have to force serialization on getting it
        public IList<LogEvent> GetAlertCache() => TraceQueue.GetLogCache().ToList();

        protected void system_Progress(object sender, EventArgs e)
        {
            try
            {
                if (Progress != null)
                {
                    // The cast and the handlers both sit inside an empty catch, so a wrong
                    // argument type or a failing handler is silently ignored.
                    var ea = (ProgressEventArgs)e;
                    Progress(this, ea);
                }
            }
            catch
            {
            }
        }

        void displayUpdater_DrawingUpdate(object sender, DrawingData e)
        {
            // Drawing updates are dropped while data change notifications are suppressed, matching
            // PerformDataObjectChanged.
            if (SuppressDataObjectChanged)
                return;

            DrawingDataChanged?.Invoke(sender, e);
        }

        public void AutoUpdateBinaries()
        {
            if (hal != null)
            {
                hal.AutoUpdateBinaries();
            }

        }

        public void AutoUpdateBinaries(bool doAll)
        {
            if (hal != null)
            {
                hal.AutoUpdateBinaries(doAll);
            }
        }

        public void EraseAllProms()
        {
            if (hal != null)
                hal.EraseAllProms();
        }

        void hal_ShutdownApp(object sender, EventArgs e)
        {
            ExitApplication();
        }

        public SyrovioConfiguration GetCurrentSyrovioConfiguration()
        {
            var d = new SyrovioConfiguration
            {
                VIFieldRate = VIFieldRate,
                VIBitDepth = VIBitDepth,
                StereoMode = StereoMode,
                SystemLayerMode = SystemLayerMode,
                EnableAllPGM = PixelSpaces.Any(ps => ps.IsAllProgram),
                EnableAllPVW = PixelSpaces.Any(ps => ps.IsAllPreview),
                DataTypesToClear = DataTypes.None
            };

            // A virtual server bounds frames by its configured count, while hardware uses the real
            // frame count. Example: four hardware frames keep only frame configs with Ids 0 to 3.
            var frameCount = IsVirtualServer ? FrameConfigs.Count : hal.Frames.Count;

            // Frame configs whose Id is at or above the frame count are left out of the result.
            d.FrameConfigs = FrameConfigs.Where(f => f.Id < frameCount).ToList();
            d.Routers = RouterHAL.Routers.Values.Where(r => !r.IsInternalCrosspoint()).ToList(); // sans internal routers!
            // Only program pixel spaces with an Id below 100 are kept, because Ids of 100 and up
            // are taken by preview pixel spaces.
            d.PixelSpaces = PixelSpaces.Where(x => x.IsProgram && x.Id < 100).ToList();
            d.PreviewEnabledPixelSpaces = PreviewPixelSpaces.Keys.ToList(); // we call all "keys" preview (base 100)
            d.BackgroundContents = BackgroundContents.ToList();
            d.MixEffects = MixEffectConfigs.ToList();
            d.OutputConfigurations = OutputConfigs.ToList();

            return d;
        }
    }
}
