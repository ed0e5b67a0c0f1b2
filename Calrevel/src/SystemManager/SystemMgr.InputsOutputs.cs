/*
 * Part of the system manager that works on the mixer layers, hardware inputs and outputs, the
 * stored input and output configurations, tiled multiviewer outputs and op-monitor layouts, and
 * that clears stills and test patterns. Most calls resolve an ID through the hardware layer
 * (`hal`/`HAL`), through `GetLayer(bus, id)` for bus-aware layer lookups, or through the
 * `InputConfigs` and `OutputConfigs` collections. Every method that changes a stored collection
 * ends with `PerformDataObjectChanged` for that data type, so listeners learn of the edit.
 * Hardware events are forwarded to subscribers in two ways. Config-loaded and still-loaded events
 * are raised directly and suppressed while `SuppressDataObjectChanged` is set. Source-change and
 * effect-complete events go through `_actionQueue`.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Timers;
using FENVAVEL;
using FENVAVEL.Concurrency;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using FENVAVEL.Sys;
using Newtonsoft.Json;
using Calrevel.Common;
using Calrevel.Common.Tiling;
using Calrevel.Extensions;
using Calrevel.Hardware;
using Calrevel.Multiviewer;
using Calrevel.Peripherals.Routers;
using Calrevel.Testing;
using static FENVAVEL.Data.CommonExtensions;
using Timer = System.Timers.Timer;
using RouterCrosspoint = Calrevel.Peripherals.Routers.RouterCrosspoint;
using FENVAVEL.Echo.Network;
using MixerBus = FENVAVEL.Data.MixerBus;
using File = System.IO.File;

namespace Calrevel.SystemManager
{
    public partial class SystemMgr : MarshalByRefObject, ISystemManager, ITestManager, ISystemManagerInternal, INameProvider, IApplicationExit
    {
        /// <summary>
        /// Falls back to an empty list when no hardware layer is present, so callers can enumerate
        /// the result without a null check.
        /// </summary>
        public IList<LayerBase> GetProgramAndPreviewLayers() => hal?.GetPgmAndPvwLayers() ?? [];


        #region Stills
        /// <summary>
        /// A null or empty list does nothing. Each ID goes through `ClearStillOnLayer`, which also
        /// reselects that layer's current source.
        /// </summary>
        public virtual void ClearStill(List<int> layerIDs)
        {
            if (layerIDs != null && layerIDs.Count > 0)
            {
                foreach (int layerID in layerIDs)
                    ClearStillOnLayer(layerID);
            }
        }

        /// <summary>
        /// Looks a still up only by file existence and returns a `Still` built from the bare file
        /// name, or null when the name is blank or no such file exists.
        /// </summary>
        public virtual Still GetStillByName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;

            // Any directory part of the caller's name is dropped, so the lookup only ever searches
            // `Constants.StillsPath`. For example, "sub/logo.png" becomes "logo.png".
            string filename = Path.GetFileName(name);
            string fullPath = Path.Combine(Constants.StillsPath, filename);

            if (!File.Exists(fullPath))
                return null;

            var still = new Still(filename);

            return still;
        }
        #endregion Stills

        /// <summary>
        /// Hides every program layer and its preview counterpart without a transition. Compare the
        /// bus overload, which fades only the live layers through `LiveOff`.
        /// </summary>
        public virtual void ClearAllLayers()
        {
            if (hal == null)
                return;

            // Leaves source configuration first, so the configuration layer is not left active
            // while the mixer layers are hidden.
            if (IsConfiguringSource)
                ExitSourceConfiguration();

            foreach (LayerBase layer in hal.Layers)
            {
                layer.IsVisible = false;
                if (layer.PreviewLayer != null)
                    layer.PreviewLayer.IsVisible = false;
            }
            // The caller is blocked for 33 ms after the visibility changes are set.
            Thread.Sleep(33);
        }

        /// <summary>
        /// Builds the list of layer indices whose pixel space belongs to the requested bus, then
        /// hands them to `LiveOff` with the given duration.
        /// </summary>
        public virtual void ClearAllLayers(MixerBus bus, int duration)
        {
            if (IsConfiguringSource)
                ExitSourceConfiguration();

            int layerCount = GetLayerCount();
            List<int> liveLayers = [];

            for (int i = 0; i < layerCount; i++)
            {
                LayerBase layer = GetLayer(bus, i);
                // A layer counts only when its pixel space matches the bus. For example, with
                // `bus` = Preview, a layer whose pixel space is program-only is skipped. Layers
                // without a pixel space are never included.
                if (layer != null && layer.PixelSpace != null && ((layer.PixelSpace.IsProgram && bus == MixerBus.Program) || (layer.PixelSpace.IsPreview && bus == MixerBus.Preview)))
                    liveLayers.Add(i);
            }
            LiveOff(bus, duration, liveLayers);
        }

        /// <summary>
        /// Lowers the layer's priority by one, never below zero. The layer comes from `hal.Layers`
        /// directly rather than through a bus lookup.
        /// </summary>
        public virtual void LayerSendBack(int layerID)
        {
            LayerBase layer = hal.Layers[layerID];
            if (layer != null)
            {
                if (layer.Priority > 0)
                    layer.Priority--;

                // Reapplies the layer's own key frame after the priority change, whether or not
                // the priority actually changed.
                layer.ApplyKeyFrame(layer.KeyFrame);
            }
        }


        /// <summary>
        /// Resets every layer index from 0 to `GetLayerCount() - 1` on the given bus.
        /// </summary>
        public void LayerResetAllPriority(MixerBus bus) => LayerResetPriority(bus, Enumerable.Range(0, GetLayerCount()));

        /// <summary>
        /// Drives each layer down to priority zero one step at a time. For example, a layer at
        /// priority 3 gets three `LayerSendBack` calls, and each of them reapplies the key frame. A
        /// null ID list is ignored, and unknown layers are skipped.
        /// </summary>
        public void LayerResetPriority(MixerBus bus, IEnumerable<int> layerIDs)
        {
            if (layerIDs == null)
                return;
            foreach (int layerID in layerIDs)
            {
                LayerBase layer = GetLayer(bus, layerID);
                if (layer == null)
                    continue;
                while (layer.Priority > 0)
                    LayerSendBack(layerID);
            }
        }

        /// <summary>
        /// Toggles as a group. If any found layer is not frozen, all the listed layers are frozen.
        /// Only when every found layer is already frozen are they all unfrozen. For example,
        /// [frozen, unfrozen] freezes both. An empty list, or one where no layer is found, counts
        /// as all frozen and leads to an unfreeze request.
        /// </summary>
        public virtual void LayerFreezeToggle(MixerBus bus, List<int> layerIDs)
        {
            var allLayersFrozen = true;
            foreach (int layerID in layerIDs)
            {
                LayerBase layer = GetLayer(bus, layerID);
                if (layer != null && !layer.IsFrozen)
                {
                    allLayersFrozen = false;
                    break;
                }
            }

            bool freeze = !allLayersFrozen;
            foreach (int layerID in layerIDs)
                LayerFreeze(bus, layerID, freeze);
        }

        /// <summary>
        /// The freeze flag is only written when no still is loaded. With a still loaded, a freeze
        /// request is ignored, and an unfreeze reselects the layer's current source, if it has one.
        /// </summary>
        public virtual void LayerFreeze(MixerBus bus, int layerID, bool freeze)
        {
            LayerBase layer = GetLayer(bus, layerID);
            if (layer != null)
            {
                if (!layer.IsStillLoaded)
                {
                    layer.IsFrozen = freeze;
                }
                else if (layer.HasSource && !freeze)
                {
                    //Reset the showing source using SelectSource
                    SelectSource(layer.CurrentSource, layer, false, false, false, true, null);
                }
            }
        }

        /// <summary>
        /// Creates the list on first use. Turning the flag off removes every occurrence of the ID.
        /// Turning it on adds the ID only once, so the list holds no duplicates.
        /// </summary>
        public virtual void LayerAlwaysRelative(int id, bool alwaysRelative)
        {
            if (AlwaysRelativeLayers == null)
                AlwaysRelativeLayers = [];

            if (!alwaysRelative)
                AlwaysRelativeLayers.RemoveAll(i => i == id);
            else if (!AlwaysRelativeLayers.Contains(id))
                AlwaysRelativeLayers.Add(id);
        }

        /// <summary>
        /// A bare file name such as "cap.png" has an empty directory part and is placed under
        /// `Constants.ImageFolder`. A name that already has a directory is used as given. Returns
        /// false when the input entry is null.
        /// </summary>
        public virtual bool CaptureInputToImage(int inputID, string fileName)
        {
            if (Path.GetDirectoryName(fileName).IsNullOrEmpty())
                fileName = Path.Combine(Constants.ImageFolder, fileName);

            return hal.Inputs[inputID]?.CaptureToImage(fileName) ?? false;
        }

        /// <summary>
        /// Uses the same path rule as input capture. The layer comes from `hal.Layers` without a
        /// bus.
        /// </summary>
        public virtual bool CaptureLayerToImage(int layerID, string fileName)
        {
            if (Path.GetDirectoryName(fileName).IsNullOrEmpty())
                fileName = Path.Combine(Constants.ImageFolder, fileName);

            return hal.Layers[layerID]?.CaptureToImage(fileName) ?? false;
        }

        /// <summary>
        /// Uses the same path rule. The source configuration layer ID is served by the input
        /// currently being configured, not by a mixer layer.
        /// </summary>
        public virtual bool CaptureLayerToThumbnail(MixerBus bus, int layerID, string fileName)
        {
            if (Path.GetDirectoryName(fileName).IsNullOrEmpty())
                fileName = Path.Combine(Constants.ImageFolder, fileName);

            if (layerID == Constants.SourceConfigurationLayerID)
            {
                return LastConfigurationInput?.CaptureThumbnail(fileName) ?? false;
            }
            else
            {
                var layer = GetLayer(bus, layerID);
                bool wasCapture = layer?.CaptureThumbnail(fileName) ?? false;
                // Only the file name, without its folder, is recorded on the layer, and only when
                // the capture succeeded.
                if (wasCapture)
                    layer.Thumbnail = Path.GetFileName(fileName);
                return wasCapture;
            }
        }

        /// <remarks>
        /// Sender may not actually be a LayerBase in all cases, but pretend it is so that LastConfigurationLayer isn't invalid in these cases (Calrevel CONFIG LAYER)
        /// </remarks>
        protected void onInputConfigLoaded(object sender, EventArgs e)
        {
            // While data-object change notifications are suppressed, config loads are not reported
            // either.
            if (SuppressDataObjectChanged)
                return;

            if (InputConfigLoaded != null)
            {
                try
                {
                    // A layer sender reports its own ID. An input sender is reported only when it
                    // is the input under configuration, and it is reported as
                    // `LastConfigurationLayer`. Any other sender raises nothing.
                    if (sender is LayerBase layer)
                    {
                        InputConfigLoaded(layer.Id);
                    }
                    else if (sender is InputBase input && input.Id == LastConfigurationInput?.Id)
                    {
                        InputConfigLoaded(LastConfigurationLayer);
                    }
                }
                catch
                {
                    // A failing handler is swallowed and logged without its details, so the
                    // hardware event that raised it is not interrupted.
                    Log.Error("Exception in InputConfigLoaded Handler");
                }
            }
        }

        /// <summary>
        /// The event is queued on `_actionQueue` rather than raised inline, so subscribers run
        /// later on the queue. The null check is repeated inside the action because handlers can
        /// detach before it runs. Exceptions go to the second delegate and are logged.
        /// </summary>
        protected void Input_CurrentSourceChanged(InputBase sender)
        {
            if (InputSourceChanged != null)
                _actionQueue.Add(() => { InputSourceChanged?.Invoke(sender.Id); },
                    (e) => Log.Error(e, $"Error invoking {nameof(InputSourceChanged)}: {e.Message}"));
        }

        /// <summary>
        /// Unlike the source-change and effect-complete events, this one is raised synchronously on
        /// the calling thread and honours `SuppressDataObjectChanged`.
        /// </summary>
        private void layer_StillLoaded(LayerBase layer)
        {
            if (SuppressDataObjectChanged)
                return;

            if (StillLoaded != null)
            {
                try
                {
                    StillLoaded(layer, null);
                }
                catch (Exception e)
                {
                    Log.Error(e, $"Exception in {nameof(StillLoaded)} Handler: {e.Message}");
                }
            }
        }

        /// <summary>
        /// Queued the same way as `InputSourceChanged`, with the handler re-checked when the action
        /// runs.
        /// </summary>
        private void LayterEffectCompleted(LayerBase layer)
        {
            if (EffectComplete != null)
                _actionQueue.Add(() => { EffectComplete?.Invoke(layer, EventArgs.Empty); },
                    (e) => Log.Error(e, $"Error invoking {nameof(EffectComplete)} event: {e.Message}"));
        }

        /// <summary>
        /// Uses the same folder rule as the other captures. Returns false when the output entry is
        /// null.
        /// </summary>
        public virtual bool CaptureOutputToImage(int outputID, string fileName)
        {
            if (Path.GetDirectoryName(fileName).IsNullOrEmpty())
                fileName = Path.Combine(Constants.ImageFolder, fileName);

            return hal.Outputs[outputID]?.CaptureImage(fileName) ?? false;
        }

        /// <summary>
        /// Keeps the same lazy-creation and no-duplicate rules as `LayerAlwaysRelative`.
        /// </summary>
        public virtual void SetLayerLock(int id, bool isLocked)
        {
            if (LockedLayers == null)
                LockedLayers = [];

            if (!isLocked)
                LockedLayers.RemoveAll(i => i == id);
            else if (!LockedLayers.Contains(id))
                LockedLayers.Add(id);
        }

        /// <summary>
        /// On a virtual server, the count comes from the configured frame model's nominal input
        /// count. A missing frame config falls back to `HardwareModel.Unknown`, and a model with
        /// value zero yields 0. On hardware, the count is read from the live frame.
        /// </summary>
        public int GetInputCount(int frameId)
        {
            if (IsVirtualServer)
            {
                var model = FrameConfigs[frameId]?.Model ?? HardwareModel.Unknown;

                return model == 0 ? 0 : ModelInfoFactory.GetModelInfo(model).Inputs;
            }
            else
            {
                // When `hal` or `Frames` is null, the lifted comparison is false and the result is
                // 0.
                return frameId < hal?.Frames?.Count ? hal.Frames[frameId].InputCount : 0;
            }

        }

        /// <summary>
        /// Total input count over all frames, using the same virtual-server or hardware split as
        /// the per-frame overload.
        /// </summary>
        public int GetInputCount() => IsVirtualServer
            ? FrameConfigs.Sum(f => ModelInfoFactory.GetModelInfo(f.Model).Inputs)
            : hal?.Frames.Sum(f => f.InputCount) ?? 0;

        /// <summary>
        /// Input IDs are numbered contiguously in frame order, so a frame's first ID is the sum of
        /// the counts of all earlier frames. For example, with frames of 8 and 4 inputs, frame 1
        /// gives IDs 8 to 11.
        /// </summary>
        public IList<int> GetInputIDs(int frameID)
        {
            int start;
            if (frameID > 0)
            {
                start = Enumerable.Range(0, frameID).Sum(i => GetInputCount(i));
                return Enumerable.Range(start, GetInputCount(frameID)).ToList();
            }
            return Enumerable.Range(start = 0, GetInputCount(frameID)).ToList();
        }

        public virtual int GetInputIdBySource(string source) => GetInputIdBySource(Sources[source]);

        /// <summary>
        /// Resolution order: a null source gives -1. A direct-to-layer source uses its router input
        /// number as the input ID. A source on an internal-crosspoint router maps to the input on
        /// the frame matching the router's control level with a matching port. Otherwise, each
        /// frame is searched for a free crosspoint path and the last hop's input is used. If
        /// nothing matches, the result is -1.
        /// </summary>
        public virtual int GetInputIdBySource(Source source)
        {
            if (source == null)
                return -1;

            if (source.DirectToLayer)
                return source.RouterInput;

            if (routerHAL?.GetRouterData(source.RouterID) is RouterData router && router.IsInternalCrosspoint())
                return hal?.Inputs.FirstOrDefault(i => i.FrameID == router.ControlLevel
                                                    && i.PortID == source.RouterInput)?.Id ?? -1;

            foreach (IHardwareFrame frame in hal.Frames)
            {
                IList<RouterCrosspoint> path = RouterPatchHelper.FindAvailableCrosspointPath(this, source, frame.FrameID);
                if (path != null && path.Count > 0)
                    return path.Last().Input;
            }
            return -1;
        }

        #region Resetting Stereo Metadata Signaling

        public void ResetStereoSignal()
        {
        }

        #endregion Resetting Stereo Metadata Signaling

        #region InputConfig

        /// <summary>
        /// Writes the ID into the caller's config object before adding it, so the caller sees the
        /// new ID.
        /// </summary>
        public virtual void AddInputConfig(int id, InputConfig ic)
        {
            if (ic == null)
                return;
            ic.Id = id;
            AddInputConfig(ic);
        }

        public virtual void AddInputConfig(InputConfig ic)
        {
            if (ic == null)
                return;

            // The config is stored as returned by `EnforceLicense`.
            InputConfigs.Add(EnforceLicense(ic));
            PerformDataObjectChanged(DataTypes.InputConfigs);
        }

        /// <summary>
        /// Listeners are notified even when no config had that ID.
        /// </summary>
        public virtual void RemoveInputConfig(int id)
        {
            InputConfigs.Remove(id);
            PerformDataObjectChanged(DataTypes.InputConfigs);
        }

        public virtual InputConfig GetInputConfig(int id)
        {
            return InputConfigs[id];
        }

        public virtual InputConfig GetInputConfig(string sourceName)
        {
            Source source = GetSource(sourceName);
            // An `InputConfigID` of -1 means the source has no stored config.
            if (source == null || source.InputConfigID == -1)
                return null;
            return GetInputConfig(source.InputConfigID);
        }

        /// <summary>
        /// Re-adds the config only when nothing is stored under its ID or the stored one differs.
        /// This avoids a change notification for an identical config. A negative ID skips the
        /// lookup and always adds.
        /// </summary>
        public virtual void SetInputConfig(InputConfig config)
        {
            if (config == null)
                return;
            InputConfig existing = null;
            if (config.Id > -1)
                existing = InputConfigs[config.Id];
            if (existing == null || !existing.Equals(config))
                AddInputConfig(config);
        }


        /// <summary>
        /// Saves the live input config of a layer, or of the configuration input when the
        /// configuration layer ID is given. With no source on the layer, the config gets a fresh,
        /// unlinked ID. A source without a config gets a fresh ID that is written back to the
        /// source. A source with a config has that slot overwritten.
        /// </summary>
        public virtual void SaveInputAsConfig(MixerBus bus, int layerID)
        {
            if (layerID == -1)
                return;
            LayerBase layer = GetLayer(bus, layerID);
            InputBase input = layerID == Constants.SourceConfigurationLayerID
                ? LastConfigurationInput
                : layer?.CurrentInput;

            if (input != null)
            {
                Source source = GetSourceOnLayer(bus, layerID);
                if (source == null)
                {
                    // The new ID is not kept anywhere, so the saved config is not linked to any
                    // source.
                    InputConfigs.AddNewID(input.InputConfig);
                }
                else
                {
                    if (source.InputConfigID < 0)
                    {
                        source.InputConfigID = InputConfigs.AddNewID(input.InputConfig);
                    }
                    else
                    {
                        // Stamps the source's existing ID on the input's own config object, which
                        // is then stored by reference rather than copied.
                        input.InputConfig.Id = source.InputConfigID;
                        InputConfigs.Add(input.InputConfig);
                    }
                }
            }

            // slaves
            if (layer?.LastElement?.Slaves != null && layer.LastElement.StartLayer == layer.LayerID && layer.LastElement.Slaves.Count > 0)
            {
                foreach (var id in layer.LastElement.Slaves.Keys)
                {
                    var slave = GetLayer(layer.ActiveBus, id);
                    if (slave != null && slave.InputConfig != null)
                        SaveInputAsConfig(bus, id);
                }
            }
            PerformDataObjectChanged(DataTypes.InputConfigs);
        }

        /// <summary>
        /// Always sends a change notification, even when no layer exists at that index.
        /// </summary>
        public virtual void SaveInputAsNextConfig(int layerID)
        {
            LayerBase layer = hal.Layers[layerID];
            if (layer != null)
            {
                InputConfigs.AddNewID(layer.InputConfig);
            }
            PerformDataObjectChanged(DataTypes.InputConfigs);
        }

        public virtual InputConfig GetInputConfigFromLayer(MixerBus bus, int layerID)
        {
            // A layer's config is returned as a clone, so caller edits do not reach the layer. The
            // configuration input's config is returned as is.
            return layerID == Constants.SourceConfigurationLayerID
                ? LastConfigurationInput?.InputConfig
                : GetLayer(bus, layerID)?.InputConfig?.Clone();
        }

        public virtual void ClearInputConfigs()
        {
            InputConfigs.Clear();
            PerformDataObjectChanged(DataTypes.InputConfigs);
        }

        public virtual int GetInputConfigCount()
        {
            return InputConfigs.Count;
        }

        /// <summary>
        /// Builds a config from the factory format for the given type but keeps the layer's current
        /// connector, then applies it through `ApplyInputConfig`.
        /// </summary>
        public virtual void LoadFactoryInputConfig(MixerBus bus, int layerID, VideoFormatType type)
        {
            LayerBase layer = GetLayer(bus, layerID);
            VideoFormat format = FactoryFormats[type];
            if (layer == null || format == null)
                return;

            InputConfig ic = format.ToInputConfig(layer.InputConfig.Connector);
            ApplyInputConfig(bus, layerID, ic);
        }

        #endregion InputConfig

        #region OutputConfigs

        public virtual OutputBase GetHardwareOutput(int outputID) => hal?.Outputs[outputID];

        public virtual int GetOutputCount() => hal?.GetOutputCount() ?? 0;

        /// <summary>
        /// Same virtual-server and hardware split as `GetInputCount(int)`. On hardware, the frame
        /// is indexed directly, and a null `hal` or a null frame gives 0.
        /// </summary>
        public int GetOutputCount(int frameId)
        {
            if (IsVirtualServer)
            {
                var model = FrameConfigs[frameId]?.Model ?? HardwareModel.Unknown;

                return model == 0 ? 0 : ModelInfoFactory.GetModelInfo(model).Outputs;
            }
            else
            {
                return hal?.Frames[frameId]?.OutputCount ?? 0;
            }
        }

        /// <summary>
        /// Same contiguous numbering as `GetInputIDs`. For example, with frames of 16 and 8
        /// outputs, frame 1 gives IDs 16 to 23.
        /// </summary>
        public IList<int> GetOutputIDs(int frameID)
        {
            int start;
            if (frameID > 0)
            {
                start = Enumerable.Range(0, frameID).Sum(i => GetOutputCount(i));
                return Enumerable.Range(start, GetOutputCount(frameID)).ToList();
            }
            return Enumerable.Range(start = 0, GetOutputCount(frameID)).ToList();
        }

        /// <summary>
        /// Replaces the stored config at the output's own ID with a clone of the live config. The
        /// `configID` argument plays no part. Removal comes first, so an output with no live config
        /// leaves that slot empty.
        /// </summary>
        public virtual void SaveOutputAsConfig(int outputID, int configID)
        {
            OutputBase output = hal.Outputs[outputID];
            if (output == null)
                return;

            OutputConfigs.Remove(outputID);
            OutputConfig config = output.Config?.Clone();
            if (config != null)
            {
                config.Id = outputID;
                OutputConfigs.Add(config);
            }
            PerformDataObjectChanged(DataTypes.OutputConfigs);
        }

        /// <summary>
        /// Unlike `SaveInputAsNextConfig`, the notification is sent only when the output exists.
        /// </summary>
        public virtual void SaveOutputAsNextConfig(int outputID)
        {
            OutputBase output = hal.Outputs[outputID];
            if (output != null)
            {
                OutputConfigs.AddNewID(output.Config);
                PerformDataObjectChanged(DataTypes.OutputConfigs);
            }
        }

        /// <summary>
        /// Licensing is enforced on the config before it is pushed to the hardware output. The
        /// stored `OutputConfigs` collection is not touched.
        /// </summary>
        public virtual void ApplyOutputConfig(int outputID, OutputConfig oc)
        {
            OutputBase hardwareOutput = hal?.Outputs[outputID];
            if (hardwareOutput == null || oc == null)
                return;

            EnforceLicense(oc);
            hardwareOutput.ApplyOutputConfig(oc);
        }

        public virtual bool IsOutputFrameLocked(int outputID)
        {
            // Guards against an index past the end of the output list. A missing `hal` reports the
            // output as not frame-locked.
            if (hal == null || !(hal.Outputs.Count > outputID))
                return false;

            var output = hal.Outputs[outputID];
            if (output == null)
                return false;

            return output.IsFrameLocked();
        }

        public virtual OutputConfig GetOutputConfigFromOutput(int outputID) => hal?.Outputs[outputID]?.Config?.Clone();

        public virtual IList<OutputData> GetOutputsData() => hal.Outputs.Select(o => o.GetOutputData()).ToList();

        public virtual OutputConfig GetOutputConfig(int id) => OutputConfigs[id];

        /// <summary>
        /// Returns only as many stored configs as there are hardware outputs, taken in collection
        /// order.
        /// </summary>
        public virtual IList<OutputConfig> GetOutputConfigs() => OutputConfigs.Take(hal.Outputs.Count).ToList();

        public virtual void AddOutputConfig(OutputConfig oc)
        {
            if (oc == null)
                return;

            EnforceLicense(oc);
            OutputConfigs.Add(oc);
            PerformDataObjectChanged(DataTypes.OutputConfigs);
        }

        public virtual void AddOutputConfig(int id, OutputConfig oc)
        {
            if (oc == null)
                return;
            oc.Id = id;
            AddOutputConfig(oc);
        }

        public virtual void ClearOutputConfigs()
        {
            OutputConfigs.Clear();
            PerformDataObjectChanged(DataTypes.OutputConfigs);
        }

        public virtual void RemoveOutputConfig(int id)
        {
            OutputConfigs.Remove(id);
            PerformDataObjectChanged(DataTypes.OutputConfigs);
        }

        public virtual int GetOutputConfigCount() => OutputConfigs.Count;

        public virtual void OutputFreeze(int outputID, bool freeze)
        {
            GetHardwareOutput(outputID)?.SetFreeze(freeze);
        }

        public virtual void LoadStillOnOutput(int outputID, string fileName)
        {
            GetHardwareOutput(outputID)?.LoadStill(fileName);
        }

        public virtual void ClearStillOnOutput(int outputID)
        {
            OutputBase hwOut = GetHardwareOutput(outputID);
            if (hwOut == null)
                return;

            hwOut.ClearStill();
        }

        private void outputConfigApplied(object sender, EventArgs e)
        {
            if (SuppressDataObjectChanged)
                return;

            try
            {
                OutputConfigLoaded?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"Exception in OutputConfigLoaded Handler: {ex.Message}");
            }
        }

        #endregion OutputConfigs

        #region TILING


        /// <summary>
        /// Edits a clone of the output's tiled config, so nothing changes live until
        /// `ApplyOutputConfig`. Returns false only when there is no `hal`, no output, or the output
        /// config is not tiled. Otherwise it returns true, even when nothing changed.
        /// </summary>
        public virtual bool ApplySourcesToTileGroups(int outputId, TileGroupType type, int startGroupIndex, int mixDuration, params int[] sourceIds)
        {
            if (hal == null)
                return false;
            OutputBase output = hal.Outputs[outputId];
            if (output == null)
                return false;
            TiledOutputConfig tiled = (output.Config as ICloneable<TiledOutputConfig>)?.Clone();
            if (tiled == null)
                return false;

            int mixRate = 1;
            int frameRate = (int)VIFieldRate;

            // The mix duration is capped at 5 frames' worth of the field rate. For a fractional
            // rate such as 59.94, the cast gives 59, and 5*60*1000/1001 = 299. For 50, the cap is
            // 250. A requested duration of 1000 with 59.94 is therefore clipped to 299.
            if (VIFieldRate.IsFractional())
                mixRate = 5 * (frameRate + 1) * 1000 / 1001;
            else
                mixRate = 5 * frameRate;

            if (tiled.ApplySourceIds(type, startGroupIndex, sourceIds) != TiledOutputConfig.ApplyResult.NoChange)
            {
                ApplyOutputConfig(outputId, tiled);
                // The tile mixer is only restarted when it is not already mixing. Its transparency
                // is set to 1023 first. A zero duration skips the mix-on.
                if (!hal.TileMixer.IsMixing)
                {
                    hal.TileMixer.Transparency = 1023;
                    if (mixDuration != 0)
                    {
                        hal.TileMixer.MixOn(Math.Min(mixDuration, mixRate));
                    }
                }
            }

            return true;
        }

        public virtual bool ApplyThemeToOutput(int outputId, OsdOutputMode mode, int themeId)
        {
            // Only the upper bound of the theme ID is checked.
            if (themeId >= OsdThemes.Count)
            {
                return false;
            }

            // Works on the stored config for the output, not the live hardware config, and changes
            // it in place before applying it.
            OutputConfig oc = OutputConfigs[outputId];
            if (oc == null)
                return false;

            // Multiviewer mode needs a tiled config and op-monitor mode needs an `OpMonConfig`.
            // Any mismatch, or any other mode, returns false without changes.
            switch (mode)
            {
                case OsdOutputMode.MultiViewer:
                    {
                        if (oc is TiledOutputConfig o)
                        {
                            o.OsdThemeId = themeId;
                            ApplyOutputConfig(outputId, o);
                            return true;
                        }
                        break;
                    }
                case OsdOutputMode.OpMon:
                    {
                        if (oc is OpMonConfig o)
                        {
                            o.OsdThemeIdOpMon = themeId;
                            ApplyOutputConfig(outputId, o);
                            return true;
                        }
                        break;
                    }
                default:
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Collects clones of the configs of outputs currently in tiled mode, so callers cannot
        /// change live configs through the result.
        /// </summary>
        public virtual IList<TiledOutputConfig> GetTiledOutputConfigs() => hal.Outputs.Where(o => o.Mode == OutputMode.Tiled).Select(o => o.Config).OfType<TiledOutputConfig>()
            .Select(o => (TiledOutputConfig)o.Clone()).ToList();

        public virtual void ApplyTiledOutputConfig(TiledOutputConfig config) => ApplyOutputConfig(config.Id, config);

        public virtual void AddOrUpdateTiledOutputPreset(TiledOutputPreset preset)
        {
            if (preset == null)
                return;
            TiledOutputPreset existing = TiledOutputPresets[preset.Id];
            // The static `Equals` copes with a missing existing preset. An identical preset is
            // neither re-added nor announced.
            if (!Equals(preset, existing))
            {
                TiledOutputPresets.Add(preset);
                PerformDataObjectChanged(DataTypes.TilingPreset);
            }
        }

        public virtual void RemoveTiledOutputPreset(int id)
        {
            // A notification is sent only when something was actually removed.
            if (TiledOutputPresets.Remove(id))
                PerformDataObjectChanged(DataTypes.TilingPreset);
        }

        public virtual bool IsSourceTileSizeAvailable(string sourceName, TileGroupType tileSize)
        {
            // A source that cannot be resolved to an input (-1), or a missing stream control,
            // reports the tile size as unavailable.
            var inputId = GetInputIdBySource(sourceName);
            if (inputId < 0) return false;

            return HAL.StreamControl?.IsInputTileSizeAvailable(inputId, tileSize) ?? false;
        }

        #endregion TILING

        #region OPMON

        public virtual bool GetOpMonOverlay()
        {
            return OpMonOverlay;
        }

        public virtual void SetOpMonOverlay(bool enabled)
        {
            OpMonOverlay = enabled;
        }

        /// <summary>
        /// Writes source IDs into consecutive large-tile slots of the stored op-monitor config,
        /// starting at `index`. The whole run must fit. For example, with 4 slots, index 2 and 3
        /// IDs reach 5 &gt; 4, so the call returns false and nothing is written.
        /// </summary>
        public virtual bool SetOpMonLargeTiles(int outputId, int index, params int[] sourceIds)
        {
            OpMonConfig opMon = OutputConfigs[outputId] as OpMonConfig;

            if (opMon == null)
            {
                return false;
            }
            else if (index < 0 || sourceIds.Length <= 0)
            {
                return false;
            }
            else if (index + sourceIds.Length > opMon.LargeTileSourceIds.Length)
            {
                return false;
            }
            else
            {
                bool modified = false;
                // Every slot is overwritten, and `modified` records whether any value differed.
                // The config is reapplied only in that case, yet the call returns true either way.
                for (int i = 0; i < sourceIds.Length; i++)
                {
                    modified |= opMon.LargeTileSourceIds[index + i] != sourceIds[i];
                    opMon.LargeTileSourceIds[index + i] = sourceIds[i];
                }

                if (modified)
                {
                    ApplyOutputConfig(outputId, opMon);
                }

                return true;
            }
        }

        /// <summary>
        /// Same rules as `SetOpMonLargeTiles`, but it checks against the small-tile list's `Count`.
        /// </summary>
        public virtual bool SetOpMonSmallTiles(int outputId, int index, params int[] sourceIds)
        {
            OpMonConfig opMon = OutputConfigs[outputId] as OpMonConfig;

            if (opMon == null)
            {
                return false;
            }
            else if (index < 0 || sourceIds.Length <= 0)
            {
                return false;
            }
            else if (index + sourceIds.Length > opMon.SmallTileSourceIds.Count)
            {
                return false;
            }
            else
            {
                bool modified = false;
                for (int i = 0; i < sourceIds.Length; i++)
                {
                    modified |= opMon.SmallTileSourceIds[index + i] != sourceIds[i];
                    opMon.SmallTileSourceIds[index + i] = sourceIds[i];
                }

                if (modified)
                {
                    ApplyOutputConfig(outputId, opMon);
                }

                return true;
            }
        }

        // OpMon - Allow setting tile dimensions & offsets
        public virtual bool SetOpMonDimensions(int outputId, int row, RectangleI rect, ushort offset)
        {
            OpMonConfig opMon = OutputConfigs[outputId] as OpMonConfig;

            if (opMon == null)
            {
                return false;
            }
            else
            {
                bool modified = false;

                // Row 0 is rejected, row 1 is the large-tile row, and rows 2 and 3 are the two
                // small-tile rows. Rows 2 and 3 share one `SmallTileSize`, so setting either row
                // also resizes the other. Each row keeps its own start position and offset.
                switch (row)
                {
                    case 0:
                        return false;
                    case 1:
                        modified |= !opMon.LargeTileSize.Equals(rect.Size);
                        opMon.LargeTileSize = rect.Size;

                        modified |= !opMon.LargeTileRowStart.Equals(rect.Location);
                        opMon.LargeTileRowStart = rect.Location;

                        modified |= opMon.LargeTileOffset != offset;
                        opMon.LargeTileOffset = offset;
                        break;
                    case 2:
                        modified |= !opMon.SmallTileSize.Equals(rect.Size);
                        opMon.SmallTileSize = rect.Size;

                        modified |= !opMon.SmallTileRowStart1.Equals(rect.Location);
                        opMon.SmallTileRowStart1 = rect.Location;

                        modified |= opMon.SmallTileOffset1 != offset;
                        opMon.SmallTileOffset1 = offset;
                        break;
                    case 3:
                        modified |= !opMon.SmallTileSize.Equals(rect.Size);
                        opMon.SmallTileSize = rect.Size;

                        modified |= !opMon.SmallTileRowStart2.Equals(rect.Location);
                        opMon.SmallTileRowStart2 = rect.Location;

                        modified |= opMon.SmallTileOffset2 != offset;
                        opMon.SmallTileOffset2 = offset;
                        break;
                    default:
                        return false;
                }

                if (modified)
                {
                    ApplyOutputConfig(outputId, opMon);
                }

                return true;
            }
        }

        #endregion OPMON

        #region MiscITestManagerMethods

        /// <summary>
        /// A pixel space's test pattern is cleared as stills on every output that intersects it.
        /// </summary>
        public void ClearTestPatternOnPixelSpace(int pixelSpaceId)
        {
            PixelSpace ps  = GetPixelSpace(pixelSpaceId);
            SortedList<int, OutputConfig> outputs = GetOutputsIntersecting(ps);
            foreach (int id in outputs.Keys)
                ClearStillOnOutput(id);
        }

        /// <summary>
        /// When the output has a test pattern generator, an enabled pattern is disabled by
        /// assigning a modified clone back, rather than by editing the live config. Outputs without
        /// a generator fall back to clearing their still.
        /// </summary>
        public void ClearTestPatternOnOutput(int outputId)
        {
            TestPatternGenBase tpg;
            if ((tpg = HAL?.Outputs?[outputId]?.TPG) != null)
            {
                TestPatternConfig newConfig = tpg.Config.Clone();
                if (newConfig.Enabled)
                {
                    newConfig.Enabled = false;
                    tpg.Config = newConfig;
                }
            }
            else
                ClearStillOnOutput(outputId);
        }

        /// <summary>
        /// Same clone-and-assign rule as for outputs, but an input without a generator is left as
        /// it is.
        /// </summary>
        public void ClearTestPatternOnInput(int inputId)
        {
            TestPatternGenBase tpg;
            if ((tpg = HAL?.Inputs?[inputId]?.TPG) != null)
            {
                TestPatternConfig newConfig = tpg.Config.Clone();
                if (newConfig.Enabled)
                {
                    newConfig.Enabled = false;
                    tpg.Config = newConfig;
                }
            }
        }

        public void ClearTestPatternOnLayer(MixerBus bus, int layerId)
        {
            LayerBase layer = GetLayer(bus, layerId);

            if (layer == null)
                return;

            // The stereo alternate layer, if any, is cleared as well, so both eyes stay in step.
            layer.ClearTestPattern();
            LayerBase stereoAlternateLayer = GetStereoAlternateLayer(layer);
            stereoAlternateLayer?.ClearTestPattern();
        }

        #endregion MiscITestManagerMethods

        #region Stills and TPGs

        /// <summary>
        /// After the stills are cleared, the layer's current source is reselected with the same
        /// arguments `LayerFreeze` uses, so the layer shows its live source again.
        /// </summary>
        public virtual void ClearStillOnLayer(int layerID)
        {
            LayerBase layer = hal.Layers[layerID];
            if (layer == null)
                return;
            layer.ClearStills();
            SelectSource(layer.CurrentSource, layer, false, false, false, true, null);
        }

        #endregion Stills and TPGs
    }
}
