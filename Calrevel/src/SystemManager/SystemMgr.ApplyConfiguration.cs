/*
 * Applies a complete Syrovio configuration to the running system manager. It rebuilds frame
 * configs, routers, pixel spaces, background content, output configs and mix effects, then saves
 * and restarts the hardware layer through Save, Shutdown, Post and AppInit. The same partial class
 * holds source configuration mode, in which ConfigureSource and ExitSourceConfiguration share the
 * LastConfiguration* properties and SourceConfigurationReturn. It also holds multiviewer view
 * validation, default source creation when none exist, and register operations that serialise
 * access to regDataMap through _registerDataMapLock. Several of these paths end with
 * PerformDataObjectChanged for the affected DataTypes so listeners can refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Calrevel.Common;
using FENVAVEL.Data;
using Calrevel.Peripherals.Routers;
using FENVAVEL.Drawing;
using Calrevel.Extensions;
using Calrevel.FunctionKeys;
using Calrevel.Hardware.Packets;
using FENVAVEL.Logging;
using FENVAVEL.Extensions;
using FENVAVEL.Tracy;
using System.Threading;
using FENVAVEL.Data.Multiviewer;
using Calrevel.Multiviewer;
using FENVAVEL.Drawing.Extensions;

namespace Calrevel.SystemManager
{
    public partial class SystemMgr : MarshalByRefObject, ISystemManager, Calrevel.Testing.ITestManager, ISystemManagerInternal, INameProvider, IApplicationExit
    {
        #region INIT

        /// <summary>
        /// Returns true with result "Success", or false with the exception message in result.
        /// Change notifications stay suppressed for the whole rebuild, and the finally block
        /// broadcasts DataTypes.All once, whether or not the apply succeeded.
        /// </summary>
        public virtual bool ApplySyrovioConfiguration(SyrovioConfiguration configuration, out string result)
        {
            this.SuppressDataObjectChanged = true;
            result = string.Empty;
            try
            {
                ClearAllLayers();
                // Frame configs, mix effects and background content are cleared on every apply,
                // whatever the caller put in DataTypesToClear.
                DataTypes dataTypesToClear = configuration.DataTypesToClear | DataTypes.FrameConfigs | DataTypes.MixEffects | DataTypes.BackgroundContent;
                ClearData(dataTypesToClear);

                //PixelSpaces might have isPreview flag set. We want to retain the preview pixel space IDs prior to applying configuration
                System.Collections.Generic.SortedList<int, int> prePvwPSs = previewPixelSpaces.ToSortedList();

                ClearFrameConfigs();

                var routers = new List<RouterData>();

                // This is the total layer count across all frames. Each internal crosspoint patch
                // is built against the whole layer range, with layerID as that frame's starting
                // offset.
                var layers = configuration.FrameConfigs.Sum(f => ModelInfoFactory.GetModelInfo(f.Model).Layers);

                // layerID is a running offset. For example, frames with 4 and 8 layers start at 0
                // and 4.
                int layerID = 0;
                // Generated ALL PGM pixel spaces take ids from 100 upward. The renaming step below
                // relies on that range.
                int allPGMID = 100;

                foreach (FrameConfig frame in configuration.FrameConfigs)
                {
                    var model = ModelInfoFactory.GetModelInfo(frame.Model);

                    var fc = new FrameConfig(frame);

                    AddFrameConfig(fc);

                    if (model.HasCapability(ModelCapability.InternalCrosspoint))
                    {
                        // The source count is twice the input count, and twice again when the
                        // model has preview. For example, 8 inputs with preview gives 32 sources.
                        var sources = model.Inputs * 2;
                        if (model.HasCapability(ModelCapability.Preview)) sources *= 2;

                        // Router ids are the current list position, so internal crosspoints are
                        // numbered 0, 1, 2 in frame order. The configuration's external routers
                        // follow after them.
                        var router = new RouterData(routers.Count, model.Inputs, sources, "Internal_Crosspoint", $"Syrovio Internal (Frame {frame.Id})") { ControlLevel = frame.Id, ConnectorType = model.Connector };

                        RouterPatchHelper.BuildDefaultPatch(model.Inputs, layers, layerID, router, null, model.Capabilities);

                        routers.Add(router);
                    }

                    // The offset advances for every frame, including frames without an internal
                    // crosspoint, so the layer ranges stay contiguous.
                    layerID += model.Layers;

                    if (configuration.EnableAllPGM)
                    {
                        var pixelspaces = configuration.PixelSpaces.Where(p => frame.FrameAOR.IntersectsWith(p.Rect)).ToList();

                        // An ALL PGM space is only made when at least two pixel spaces overlap
                        // this frame's area of responsibility.
                        if (pixelspaces.Count > 1)
                        {
                            // The combined bounds of those pixel spaces are clipped to the frame's
                            // area. If one pixel space already covers exactly that rectangle, no
                            // ALL PGM space is added.
                            RectangleI allProgramRect = RectangleI.Intersect(frame.FrameAOR, pixelspaces.Select(p => p.Rect).GetBounds());

                            if (!pixelspaces.Any(p => p.Rect == allProgramRect))
                            {
                                PixelSpace allpgm = new PixelSpace(allPGMID++, "ALL PGM", allProgramRect);

                                // If a pixel space with the same id already exists from the
                                // previous configuration, its name is reused so a user-chosen name
                                // survives the reapply.
                                PixelSpace dupe = this.PixelSpaces[allpgm.Id];

                                if (dupe != null) allpgm.Name = dupe.Name;

                                configuration.PixelSpaces.Add(allpgm);
                                if (configuration.EnableAllPVW) configuration.PreviewEnabledPixelSpaces.Add(allpgm.Id);
                            }
                        }
                    }
                }

                // The first internal crosspoint, if any, serves as the template for external
                // routers whose patch is empty.
                var def = routers.FirstOrDefault();

                foreach (var r in configuration.Routers)
                {
                    // External router ids are renumbered to follow the internal crosspoints. Any
                    // id supplied in the configuration is overwritten.
                    r.Id = routers.Count;

                    if (r.Patch.Count == 0 && def != null)
                    {
                        // This reuses layerID. Its frame-loop value is no longer needed, and it
                        // now holds the starting layer of the frame that owns the template router.
                        layerID = GetLayerIDFromControlLevel(def.ControlLevel);

                        RouterPatchHelper.BuildDefaultPatch(def.Inputs, layers, layerID, r, def);
                    }

                    routers.Add(r);
                }
                if (this.routerHAL != null)
                {
                    var sortedRouters = new System.Collections.Generic.SortedList<int, RouterData>();

                    // The HAL's routers are cleared. Of those it still lists afterwards, only the
                    // ones present in the new list are kept before the new routers are added.
                    this.routerHAL.ClearRouters();

                    foreach (System.Collections.Generic.KeyValuePair<int, RouterData> kvp in this.routerHAL.Routers)
                    {
                        if (routers.Contains(kvp.Value)) sortedRouters.Add(kvp.Key, kvp.Value);
                    }

                    this.routerHAL.Routers = sortedRouters;

                    this.routerHAL.AddRouters(routers.ToArray());
                }

                ClearPixelSpaces();

                // Every pixel space with id 100 or more is treated as ALL PGM, including any such
                // id that came in with the configuration.
                var allPGMs = configuration.PixelSpaces.Where(p => p.Id >= 100).ToList();

                // Numbering only happens when there are two or more. Id 100 becomes "ALL PGM 1"
                // and id 101 becomes "ALL PGM 2". A single one keeps its existing name.
                if (allPGMs.Count > 1) allPGMs.ForEach(p => p.Name = $"ALL PGM {(p.Id + 1) - 100}");

                configuration.PixelSpaces.ForEach(p => AddPixelSpace(p));

                configuration.PreviewEnabledPixelSpaces.ForEach(id => AddPreviewPixelSpace(id));

                // Content is added grouped by pixel space, and within each group BackgroundSource
                // items come before any other background content.
                foreach (var bc in configuration.BackgroundContents.OrderBy(bs => bs.PixelSpaceID).ThenBy(bs => bs is BackgroundSource ? 0 : 1))
                {
                    // Stills are skipped when the caller asked to clear BackgroundStills, so the
                    // cleared stills are not restored from the configuration.
                    if (bc is BackgroundStill && (configuration.DataTypesToClear & DataTypes.BackgroundStills) > 0) continue;

                    AddBackgroundContent(bc);
                }

                ClearOutputConfigs();

                // A virtual server accepts as many outputs as the configuration lists. Otherwise
                // the hardware output count caps them. For example, with 4 outputs, configs with
                // ids 0 to 3 are added and id 4 is dropped.
                var count = this.IsVirtualServer ? configuration.OutputConfigurations.Count : GetOutputCount();
                var emptyOutputConfigIds = new List<OutputConfig>();

                foreach (var oc in configuration.OutputConfigurations)
                {
                    if (oc == null) emptyOutputConfigIds.Add(oc);
                    else if (oc.Id < count)
                    {
                        AddOutputConfig(oc);
                    }
                }

                foreach (var frame in this.FrameConfigs)
                {
                    var frameModel = ModelInfoFactory.GetModelInfo(frame.Model);
                    var outputIDs = Enumerable.Range(0, frameModel.Outputs).Where(i => frameModel.GetOutputCapabilities(i).HasFlag(OutputCapability.MultiviewerMode));

                    // A frame only gets an automatic configuration output if it has a
                    // multiviewer-capable output and no assigned output yet, or its assigned
                    // output is -1.
                    if (outputIDs.Any() && (!this.ConfigurationOutputs.TryGetValue(frame.Id, out int outputID) || outputID == -1))
                    {
                        // Only outputs with a non-zero active raster whose id is among the frame's
                        // multiviewer-capable indices are candidates.
                        var outputs = this.OutputConfigs.Where(o => o.HActive > 0 && o.VActive > 0 && outputIDs.Contains(o.Id));

                        // A Quad, Dual3G or Single3G output is preferred. Failing that, the last
                        // candidate is taken. With no candidate, -1 is stored.
                        var oc = outputs.FirstOrDefault(o => o.Mode == OutputMode.Quad || o.Mode == OutputMode.Dual3G || o.Mode == OutputMode.Single3G);

                        if (oc == null) oc = outputs.LastOrDefault();

                        this.ConfigurationOutputs[frame.Id] = oc != null ? oc.Id : -1;
                    }
                }

                this.VIFieldRate = configuration.VIFieldRate;
                this.VIBitDepth = configuration.VIBitDepth;
                // Stereo mode is forced Off unless stereo is licensed, whatever the configuration
                // asks for.
                this.StereoMode = this.IsStereoLicensed ? configuration.StereoMode : StereoMode.Off;

                this.SystemLayerMode = configuration.SystemLayerMode;

                //check if there is a preview pixel space we should remap to for Input MV Views
                foreach (var mv in MultiviewerManager.Configurations)
                {
                    var setMV = false;

                    // Only full-section input views are considered, and only those that pointed at
                    // a pixel space which was a preview value in the snapshot.
                    foreach (var v in mv.Views.OfType<MultiviewerViewViData>().Where(v => v.SectionType == ViSectionType.All && v.ViewType == ViewType.Input && prePvwPSs.ContainsValue(v.PixelSpaceId)))
                    {
                        // The snapshot key is looked up from its value. The view is moved to
                        // whatever pixel space now sits under the same key.
                        var prevId = prePvwPSs.GetKeyOf(v.PixelSpaceId);

                        if (previewPixelSpaces.ContainsKey(prevId) && v.PixelSpaceId != previewPixelSpaces[prevId])
                        {
                            v.PixelSpaceId = previewPixelSpaces[prevId];
                            setMV = true;
                        }
                    }

                    // Each changed multiviewer configuration is pushed once, after all of its
                    // views have been remapped.
                    if (setMV) UpdateMultiviewerConfig(mv);
                }

                if (_mixEffectConfigs == null)
                {
                    _mixEffectConfigs = new SortedCollection<MixEffectConfig>();
                }
                _mixEffectConfigs.Clear();
                // The mix effect collection is rebuilt from the configuration, replacing any
                // previous entries.
                _mixEffectConfigs.Add(configuration.MixEffects);

                foreach (var layer in this.hal.Layers)
                {
                    // A null LockedLayers list leaves every layer unlocked.
                    SetLayerLock(layer.Id, configuration.LockedLayers?.Contains(layer.Id) ?? false);
                }

                CreateDefaultSourcesIfNoneExist();

                // The new configuration is saved before the hardware is shut down and brought back
                // up by Post and AppInit.
                Save();
                Shutdown(false);
                Post();
                AppInit();

                //we run through the configurations again as the Post changes will have zapped routes, pixelspaces, source assigments
                foreach (var outputBase in this.hal.Outputs) SaveOutputAsConfig(outputBase.Id, outputBase.Id);

                result = "Success";
                return true;
            }
            catch (Exception e)
            {
                Log.Warn("Applying Configuration exception: " + e.Message + "\n" + e.StackTrace);
                result = e.Message;
                return false;
            }
            finally
            {
                this.SuppressDataObjectChanged = false;
                PerformDataObjectChanged(DataTypes.All);
            }
        }

        /// <summary>
        /// Creates one source per router input, named "Source 1", "Source 2" and so on, but only
        /// when no sources exist and RouterHAL returns a router list.
        /// </summary>
        private void CreateDefaultSourcesIfNoneExist()
        {
            if (this.Sources?.Count > 0) return;

            var skipInternalSources = Array.Empty<int>();

            var routers = this.RouterHAL?.GetRouters();

            if (routers == null) return;

            // External routers are preferred. Internal crosspoints are used only when there are no
            // external routers.
            var validRouters = routers?.Where(r => !r.IsInternalCrosspoint()).ToList();

            if (!validRouters.Any())
            {
                validRouters = routers?.Where(r => r.IsInternalCrosspoint()).OrderBy(r => r.Id).ToList();

                // When falling back to internal crosspoints, inputs already used as background
                // source inputs are skipped. Their keys are matched against a running input index
                // across all those routers.
                skipInternalSources = this.BackgroundContents.OfType<BackgroundSource>().SelectMany(b => b.BackgroundInputs).Select(bi => bi.Key).ToArray();
            }

            int sourceCnt = 0;
            int routerSourceCount = 0;

            foreach (var router in validRouters)
            {
                for (int routerSourceID = 0; routerSourceID < router.Inputs; routerSourceID++)
                {
                    // routerSourceCount increments for every input, including skipped ones, while
                    // sourceCnt only counts created sources. For example, two 4-input crosspoints
                    // with background keys 1 and 5 skip router 0 input 1 and router 1 input 1, yet
                    // still give names Source 1 to Source 6 with no gaps.
                    if (skipInternalSources.Contains(routerSourceCount++)) continue;

                    var sourceName = $"Source {++sourceCnt}";

                    // -1 is passed as the input configuration id, which ConfigureSource treats as
                    // AutoSync.
                    AddSource(new Source(sourceName, -1, router.Id, routerSourceID), true);
                }
            }
        }

        /// <summary>
        /// Removes multiviewer configurations and views that no longer match the current hardware.
        /// Exceptions are logged and not rethrown.
        /// </summary>
        private void ValidateMultiviewerConfigs()
        {
            try
            {
                var isModified = false;

                //check the frameIDs and OutputPortIDs
                //if these frameIDs and OutputPortIDs are not found, then delete that config since we cannot use it with new config
                var outputsWithoutMultiviewerConfiguration = MultiviewerManager.Configurations.Where(m => IsOutputPortAssigned(m) && !this.hal.Outputs.Any(o => IsOutputOfConfig(m, o))).ToList();
                // A configuration whose assigned output port has no matching HAL output is deleted
                // entirely.
                foreach (var mv in outputsWithoutMultiviewerConfiguration)
                {
                    this.Log.Warn($"Output {mv.OutputPortId + 1} on Frame ID {mv.FrameId} is not available. Removing Multiviewer Configurations ID {mv.Id} ({mv.Name})");
                    MultiviewerManager.Configurations.Remove(mv.Id);
                    isModified = true;
                }

                var allOutputsNeedingMVUpdate = this.hal.Outputs.Where(o => IsMultiviewerConfig(OutputConfigs[o.Id])).ToList();
                // Each output whose config is a multiviewer config is refreshed before its views
                // are checked.
                foreach (var o in allOutputsNeedingMVUpdate) isModified |= MultiviewerManager.UpdateConfig(o);

                //Frame IDs and Output Port IDs are ok, check the views
                var inputCount = this.GetInputCount();
                var outputCount = this.GetOutputCount();
                foreach (var mv in MultiviewerManager.Configurations.ToList())
                {
                    // Capabilities fall back to 0 when no matching output is found, so the
                    // InputSwitchable exemption below does not apply.
                    var outputCap = allOutputsNeedingMVUpdate.FirstOrDefault(o => o.FrameID == mv.FrameId && o.PortID == mv.OutputPortId)?.Capabilities ?? 0;
                    var invalidData = new List<int>();
                    foreach (var view in mv.Views)
                    {
                        if (view is MultiviewerViewViData pixelSpaceView)
                        {
                            if (pixelSpaceView.SectionType == ViSectionType.All)
                            {
                                var px = GetPixelSpace(pixelSpaceView.PixelSpaceId);
                                if (px == null)
                                {
                                    this.Log.Warn($"PixelSpace ID {pixelSpaceView.PixelSpaceId} is invalid. Removing PixelSpace view from Multiviewer ID {mv.Id} ({mv.Name})");
                                    invalidData.Add(view.Id);
                                }
                            }
                        }
                        else if (view is MultiviewerViewInputData inputView)
                        {
                            // Input numbers are zero-based, so a number equal to the input count
                            // is already out of range. Input-switchable outputs keep such views.
                            if (inputView.InputNumber >= inputCount && !outputCap.HasFlag(OutputCapability.InputSwitchable))
                            {
                                this.Log.Warn($"Input {inputView.InputNumber + 1} is invalid. Removing Input view from Multiviewer ID {mv.Id} ({mv.Name})");
                                invalidData.Add(view.Id);
                            }
                        }
                        else if (view is MultiviewerViewOutputData outputView)
                        {
                            if (outputView.OutputNumber >= outputCount && !outputCap.HasFlag(OutputCapability.InputSwitchable))
                            {
                                this.Log.Warn($"Output {outputView.OutputNumber} is invalid. Removing Output view from Multiviewer ID {mv.Id} ({mv.Name})");
                                invalidData.Add(view.Id);
                            }
                        }
                    }

                    if (invalidData.Count > 0)
                    {
                        // Invalid views are filtered out by id, and the configuration is written
                        // back once.
                        mv.Views = mv.Views.Where(v => !invalidData.Contains(v.Id)).ToList();
                        MultiviewerManager.Configurations.Update(mv);
                        isModified = true;
                    }
                }
            }
            catch (Exception e) { this.Log.Error(e, $"Error validating Multiviewer configurations: {e.Message}"); }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Holds the output config that was in use before entering source configuration, so
        /// ExitSourceConfiguration can restore it.
        /// </summary>
        public OutputConfig SourceConfigurationReturn { get; protected set; }

        public virtual int LastConfigurationOutput
        {
            get { return _configOutput; }
            protected set
            {
                // Changing the output while a source is being configured first exits configuration
                // mode. That restores the saved config to the old output before the value moves.
                if (_configOutput != value)
                {
                    if (IsConfiguringSource) ExitSourceConfiguration();
                    _configOutput = value;
                }
            }
        }
        public MixerBus LastConfigurationBus { get; protected set; }
        /// <summary>
        /// Source configuration mode is active whenever LastConfigurationSource is non-empty.
        /// </summary>
        public bool IsConfiguringSource => this.LastConfigurationSource.IsNotNullOrEmpty();
        public InputBase LastConfigurationInput { get; protected set; }

        #endregion
        #region Properties used for Output Configuration.

        public IList<int> GetConfigurationOutputs() => ConfigurationOutputs.Values;

        public bool IsOutputConfiguringSource(int outputID) => LastConfigurationOutput == outputID && IsConfiguringSource;

        public void SetConfigurationOutput(int outputID)
        {
            // Maps the output's frame to this output and broadcasts OutputConfigs. Nothing happens
            // when the lookup yields null, which includes a null hal.
            var output = this.hal?.Outputs[outputID];

            if (output != null)
            {
                ConfigurationOutputs[output.FrameID] = outputID;
                PerformDataObjectChanged(DataTypes.OutputConfigs);
            }
        }

        #endregion

        #region Source Configuration

        /// <summary>
        /// Enters source configuration mode for the named source. It routes the source to program
        /// on the fixed configuration layer and turns the frame's configuration output into an aux
        /// view of it. Each failed check returns Success false with the reason in Details.
        /// </summary>
        public virtual SourceConfigurationResult ConfigureSource(string sourceName)
        {
            var result = new SourceConfigurationResult() { LayerID = -1, OutputID = LastConfigurationOutput, Success = false };
            try
            {
                var source = this.Sources[sourceName];

                if (source == null)
                {
                    result.Details = "Specified source (" + sourceName + ") does not exist.";
                    return result;
                }

                if (source.InputConfigID == -1)
                {
                    result.Details = "Input configuration for specified source is set to AutoSync. It is not possible to adjust a source without an associated input configuration.";
                    return result;
                }
                var inputConfig = this.GetInputConfig(source.InputConfigID);

                if (inputConfig == null)
                {
                    result.Details = "Input configuration ID assigned to source is invalid. It is not possible to adjust a source without a valid input configuration.";
                    return result;
                }

                // The first patchable frame is used. -1 means the source cannot reach any frame.
                var frameID = this.GetPatchableFrameIDsForSource(source).FirstOrDefault(-1);

                if (frameID == -1)
                {
                    result.Details = $"Cannot find a valid path for source {sourceName}.";
                    return result;
                }

                if (!this.ConfigurationOutputs.TryGetValue(frameID, out int outputID)) outputID = -1;

                // When switching from one source to another, the previous configuration layer and
                // its preview are hidden and its priority reset.
                if (IsConfiguringSource)
                {
                    var layer = GetLayer(LastConfigurationLayer);

                    if (layer != null)
                    {
                        layer.IsVisible = false;

                        if (layer.PreviewLayer != null) layer.PreviewLayer.IsVisible = false;

                        layer.Priority = 0;
                    }
                }

                // The output is set before the source name. If the output changes, the setter's
                // exit call clears the previous session while the old output is still current.
                LastConfigurationOutput = outputID;
                LastConfigurationSource = sourceName;

                if (LastConfigurationOutput > -1)
                {
                    // The return config is captured only on the first entry, so repeated
                    // ConfigureSource calls still restore the original output format.
                    if (this.SourceConfigurationReturn == null) SourceConfigurationReturn = GetOutputConfigFromOutput(LastConfigurationOutput);

                    if (this.SourceConfigurationReturn is IOutputConfigAux oca)
                    {
                        // An output with a zero active raster is first given the connector's
                        // factory 2048x1556 format so the aux view has a usable raster.
                        if (this.SourceConfigurationReturn.HActive == 0 || this.SourceConfigurationReturn.VActive == 0) oca.CopyFrom(GetFactoryOutputFormats(this.SourceConfigurationReturn.Connector)?[(int)VideoMode.VM_2048x1556_30_P]);

                        oca.SetAsAux(source, this.FrameConfiguration.ConfigModeRasterColor);

                        ApplyOutputConfig(LastConfigurationOutput, oca as OutputConfig);
                    }
                }

                LastConfigurationInput = SwitchToInput(source, frameID);

                result.LayerID = LastConfigurationLayer = Constants.SourceConfigurationLayerID;
                result.Bus = LastConfigurationBus = MixerBus.Program;
                result.Details = "Success";
                result.Success = true;
                return result;
            }
            catch (Exception e)
            {
                result.Details = "Exception occurred while entering config mode: " + e.Message;
                return result;
            }
        }

        /// <summary>
        /// Hides the configuration layer and clears all configuration-mode state. It restores the
        /// saved config to LastConfigurationOutput, which itself is left unchanged, and resets
        /// every layer's priority to 0.
        /// </summary>
        public virtual void ExitSourceConfiguration()
        {
            if (LastConfigurationLayer != -1)
            {
                var layer = GetLayer(LastConfigurationBus, LastConfigurationLayer);
                if (layer != null) layer.IsVisible = false;
            }

            LastConfigurationLayer = -1;
            LastConfigurationSource = string.Empty;
            LastConfigurationBus = MixerBus.Program;
            LastConfigurationInput = null;

            if (SourceConfigurationReturn != null) ApplyOutputConfig(LastConfigurationOutput, SourceConfigurationReturn);

            SourceConfigurationReturn = null;

            foreach (var l in this.hal.Layers)
            {
                l.Priority = 0;
            }
        }
        #endregion

        protected void SetHideLayersOnPVWPixelSpaces(bool hide, RectangleI intersectingRect)
        {
            for (int i = 0; i < pixelSpaces.Count; i++)
            {
                var pixelSpace = pixelSpaces.GetByIndex(i);
                // Each preview pixel space is hidden only when hide is true and it touches the
                // given rectangle. Every other preview pixel space is unhidden.
                if (pixelSpace.IsPreview) pixelSpace.SetHideLayers(hide && Calrevel.Drawing.RectUtils.RectanglesTouch(pixelSpace.Rect, intersectingRect));
            }

            foreach (var l in this.hal.Layers)
            {
                // Reapplying the current key frame pushes the new hide state to layers on preview
                // pixel spaces.
                if (l.PixelSpace != null && l.PixelSpace.IsPreview) l.ApplyKeyFrame(l.KeyFrame);
            }

            // The calling thread is blocked for 100 ms after the layers are updated.
            Thread.Sleep(100);
        }

        #region IBusInfo 

        /// <summary>
        /// Returns 0 when hal or its frame list is null.
        /// </summary>
        public int GetBusDeviceCount() => this.hal?.Frames?.Count ?? 0;

        /// <summary>
        /// Returns an empty array when hal is null.
        /// </summary>
        public IList<IdentPacket> GetIdentsFromFrame(int frameID) => this.hal != null ? this.hal.GetIdentsFromFrame(frameID) : Array.Empty<IdentPacket>();

        #endregion IBusInfo
        #region Register Management
        /// <summary>
        /// Defaults to the program bus, no layers and no element update. With null layers, only the
        /// FuncKey and DDR register types can succeed.
        /// </summary>
        public bool ApplyRegister(RegTypes regType, int registerID) => ApplyRegister(regType, registerID, MixerBus.Program, null, false);
        public bool ApplyRegister(RegTypes regType, int registerID, MixerBus bus, List<int> layerIDs) => ApplyRegister(regType, registerID, bus, layerIDs, false);
        public bool ApplyRegister(RegTypes regType, int registerID, MixerBus bus, List<int> layerIDs, bool updateElements)
        {
            // Returns false when there is no register map or the register does not exist.
            if (regDataMap == null) return false;

            var reg = regDataMap.GetRegister(regType, registerID);
            if (reg == null) return false;

            switch (regType)
            {
                case RegTypes.Treat:
                    {
                        // Treat, Still, Source and Effect registers need layer ids. Without them
                        // the switch breaks and the method returns false.
                        if (layerIDs != null)
                        {
                            ApplyTreatment(bus, layerIDs, reg.LookupID, updateElements);
                            return true;
                        }
                        break;
                    }
                case RegTypes.Still:
                    {
                        if (layerIDs != null)
                        {
                            // Still and Source registers are applied by register name. Treat,
                            // FuncKey, Effect and DDR registers use LookupID.
                            foreach (int id in layerIDs) LoadStillOnLayer(bus, id, reg.Name, null);
                            return true;
                        }
                        break;
                    }
                case RegTypes.Source:
                    {
                        if (layerIDs != null)
                        {
                            foreach (int id in layerIDs) SelectSource(reg.Name, bus, id, false, false, false, true);
                            return true;
                        }
                        break;
                    }
                case RegTypes.FuncKey:
                    {
                        // A null layer list becomes an empty array, so function keys run even with
                        // no layers selected.
                        var layerCount = layerIDs == null ? 0 : layerIDs.Count;
                        var layers = new int[layerCount];

                        for (int i = 0; i < layerCount; i++) layers[i] = layerIDs[i];

                        FunctionKeyArgs fka = new FunctionKeyArgs(layers);

                        ExecuteFunctionKey(reg.LookupID, fka);

                        return true;
                    }
                case RegTypes.Effect:
                    {
                        if (layerIDs != null)
                        {
                            foreach (var id in layerIDs)
                            {
                                RunEffect(reg.LookupID, id);
                            }
                            return true;
                        }
                        break;
                    }
                case RegTypes.DDR:
                    {
                        // DDR registers play the looked-up item and ignore the bus and layers.
                        var item = GetPlayItem(reg.LookupID);
                        Play(item);
                        return true;
                    }
            }

            return false;
        }

        public void RemoveRegisterSlot(RegTypes type, int regID)
        {
            try
            {
                if (regDataMap != null)
                {
                    lock (_registerDataMapLock)
                    {
                        regDataMap.RemoveRegisterSlot(type, regID);
                    }
                    // The change notification is raised after the lock is released. Exceptions are
                    // logged at Info and not rethrown.
                    PerformDataObjectChanged(type.GetDataType());
                }
            }
            catch (Exception e)
            {
                Log.Info($"Exception in Remove Register Slot: {e.Message}");
            }
        }

        public void InsertRegister(RegTypes type, int atIndex)
        {
            if (regDataMap != null)
            {
                // Locks _registerDataMapLock, like the other register methods.
                lock (_registerDataMapLock)
                {
                    regDataMap.InsertRegister(type, atIndex);
                    // Unlike RemoveRegisterSlot and ConsoleAutoMap, this notification is raised
                    // while the lock is still held.
                    PerformDataObjectChanged(type.GetDataType());
                }
            }
        }

        public void ConsoleAutoMap(RegTypes type)
        {
            if (regDataMap != null)
            {
                lock (_registerDataMapLock)
                {
                    regDataMap.Automap(this, type);
                }
                PerformDataObjectChanged(type.GetDataType());
            }
        }

        /// <summary>
        /// Same automap as ConsoleAutoMap, but no change notification is raised.
        /// </summary>
        public void ConsoleAutoMapWithoutBroadcast(RegTypes type)
        {
            if (regDataMap == null) return;
            lock (_registerDataMapLock)
            {
                regDataMap.Automap(this, type);
            }
        }

        public SortedCollection<ControlDevice> GetDevices()
        {
            // Returns null when there is no register map.
            if (regDataMap != null) return regDataMap.Devices;
            else return null;
        }

        public void SetDevice(int deviceID, ControlDevice device)
        {
            try
            {
                lock (_registerDataMapLock)
                {
                    // Replaces any device under this id. The incoming device's Id is overwritten
                    // to match deviceID. Exceptions are logged at Info and not rethrown.
                    regDataMap.Devices.Remove(deviceID);
                    device.Id = deviceID;
                    regDataMap.Devices.Add(device);
                }
                PerformDataObjectChanged(DataTypes.Devices);
            }
            catch (Exception e)
            {
                Log.Info("Exception in SetDevice: " + e.Message);
            }
        }
        #endregion Register Management
    }
}
