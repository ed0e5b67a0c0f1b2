/*
 * Puts sources onto mixer layers, keeps sources consistent after edits, switches to backups, moves
 * layers between the program and preview pixel spaces, and manages effects and pixel spaces.
 * Selecting a source is the central step: editing, backup handling and live-show all call
 * SelectSource. SelectSource either feeds a MixEffect or patches a router path while holding
 * routerCascadeSwitchLock. Program layers and their PreviewLayer counterparts are kept in step
 * throughout, often by handing follow-up work to the completion callback of a MixOn or MixOff.
 * Most changes end with PerformDataObjectChanged so listeners see the new Sources, Effects or
 * PixelSpaces data.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;

using FENVAVEL;

using Newtonsoft.Json;

using Calrevel.Common;
using Calrevel.Drawing;
using Calrevel.Elements;
using Calrevel.Extensions;
using Calrevel.Multiviewer;
using Calrevel.Peripherals;
using Calrevel.Peripherals.Routers;

using FENVAVEL.Data;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Extensions;



#endregion

namespace Calrevel.SystemManager
{
    public partial class SystemMgr
    {
        /// <summary>
        /// Disables the next/previous layer's input if it is in stereoscopic mode.
        /// This is because driving a dual-link device's second link degrades performance of the first link.
        /// </summary>
        void DisableActiveInputWhenFound(Calrevel.Common.LayerBase layer)
        {
            // With no layer or no current input there is no partner input to inspect, so nothing
            // is done.
            if (layer?.CurrentInput == null)
            {
                return;
            }

            try
            {
                Int32 inputID = layer.CurrentInput.Id;
                // Inputs are treated as even/odd pairs. Input 4 checks partner 5, and input 7
                // checks partner 6.
                Int32 increment = inputID % 2 == 0 ? 1 : -1;
                // A partner id that the indexer does not accept surfaces as an exception, which
                // the catch below logs as a warning instead of failing the selection.
                InputBase otherInput = hal.Inputs[inputID + increment];
                // Only a partner left in ActiveLeft stereo mode is shut down; any other mode is
                // left untouched.
                if (otherInput?.InputConfig?.StereoMode == InputStereoMode.ActiveLeft)
                {
                    //Power off this input
                    IEnumerable<LayerBase> otherLayers = hal.Layers.Where(l => Equals(l.CurrentInput, otherInput));
                    // otherLayers is a lazy query, so Any and the foreach each scan hal.Layers
                    // again.
                    if (otherLayers.Any())
                    {
                        foreach (LayerBase otherLayer in otherLayers)
                        {
                            // The layer is hidden first, then cleared with updateInput true so the
                            // mono config is also pushed to the input hardware.
                            otherLayer.IsVisible = false;
                            ClearLayerState(otherLayer, true);
                        }
                    }
                    else
                    {
                        //No layer is displaying this input currently.  We must explicitly apply mono config.
                        otherInput.ApplyInputConfig(otherInput.InputConfig.GenerateMonoConfig());
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged but not rethrown, so the caller's source selection carries on.
                Log.Warn(e, $"Error disabling active input.");
            }
        }

        /// <summary>
        /// Empties a layer's source and thumbnail and replaces its input config with the mono form
        /// of the current one; updateInput is passed through to ApplyInputConfig.
        /// </summary>
        private void ClearLayerState(LayerBase layer, bool updateInput = false)
        {
            if (layer == null)
            {
                return;
            }

            try
            {
                // updateElement false keeps this clearing from touching the layer's element or
                // script.
                layer.ApplySource(String.Empty, false, updateElement: false);
                layer.Thumbnail = String.Empty;
                layer.ApplyInputConfig(layer.InputConfig.GenerateMonoConfig(), updateInput);
            }
            catch (Exception e)
            {
                Log.Warn(e, "Error clearing Layer state.");
            }
        }

        #region Source

        /// <summary>
        /// Resolves the layer from bus and id and delegates to the layer overload. An unknown id is
        /// logged and returns LayerWasNull without running the completion callback.
        /// </summary>
        public virtual SourceSelectionResult SelectSource(String name, MixerBus bus, int layerID, bool updateElement = false,
            bool clearConfigMode = false, bool suppressMessages = false, bool applyBorderAndShadow = true,
            Action complete = null, SystemLayerMode? systemLayerModeOverride = null)
        {
            LayerBase layer = GetLayer(bus, layerID);
            if(layer != null)
                return SelectSource(name, layer, updateElement, clearConfigMode, suppressMessages, applyBorderAndShadow, complete, systemLayerModeOverride);

            Log.Error("Invalid layerID in Select Source (" + layerID + ")");
            return SourceSelectionResult.LayerWasNull;

        }

        /// <summary>
        /// Resolves the source and swaps in its backup if one is active. It then either routes the
        /// source through a MixEffect or patches a router path to the layer. Last come border
        /// settings, the change event, the script broadcast and the completion callback. Failure
        /// results return before complete is invoked.
        /// </summary>
        public virtual SourceSelectionResult SelectSource(String name, LayerBase layer, bool updateElement = false,
            bool clearConfigMode = false, bool suppressMessages = false, bool applyBorderAndShadow = true, Action complete = null,
            SystemLayerMode? systemLayerModeOverride = null)
        {
            if (layer == null)
            {
                return SourceSelectionResult.LayerWasNull;
            }
            
            // Source configuration mode is left only when the caller asks for it.
            if (clearConfigMode && IsConfiguringSource)
            {
                ExitSourceConfiguration();
            }

            Source source = null;
            if (name != null)
            {
                // A null name skips the lookup and falls through to the invalid-source branch.
                source = Sources[name];
            }
            if (source == null)
            {
                // An unknown or null source clears the layer's content. The change event, script
                // broadcast and callback are all skipped.
                layer.ApplyContent(null, updateElement, false);
                return SourceSelectionResult.InvalidSource;
            }

            // Substitution needs three things: UseBackup set, a backup type other than None, and a
            // non-empty backup name.
            if (source.UseBackup && source.BackupType != SourceBackup.None && source.BackupSource.IsNotNullOrEmpty())
            {
                if (source.BackupType == SourceBackup.Still)
                {
                    // PrimarySource keeps the requested name while the still is shown;
                    // ExitBackupSource relies on this to find the layer again.
                    layer.PrimarySource = name;
                    LoadStillOnLayer(layer, source.BackupSource, complete);
                    // This early return skips border, event and script handling here. The caller's
                    // complete callback runs through LoadStillOnLayer instead.
                    return SourceSelectionResult.Success;
                }
                
                // The backup source is the id of another source...
                if (Sources.ContainsID(source.BackupSource))
                    source = Sources[source.BackupSource];
            }

            // The MixEffect path is taken in MixEffects mode unless an override names a different
            // mode; such an override forces the router path.
            if (SystemLayerMode == SystemLayerMode.MixEffects &&
                (!systemLayerModeOverride.HasValue || (systemLayerModeOverride.Value == SystemLayerMode.MixEffects)))
            {
                // A layer already holding a MixEffect reuses it; otherwise an unused one is
                // claimed.
                MixEffectBase me = layer.CurrentContent as MixEffectBase;
                if (me == null)
                {
                    me = GetUnusedMixEffect();
                    if (me == null)
                    {
                        // No MEs available
                        if (!suppressMessages)
                        {
                            Log.Warn($"Unable to select source {source} to {layer} because no MixEffects were available.");
                        }
                        return SourceSelectionResult.MixEffectNotAvailable;
                    }

                    Log.Info($"Assigning MixEffect {me.Id} to layer {layer.Id} for source {source.Name}.");
                    // The same MixEffect is assigned to the layer and its preview layer, so both
                    // follow one MixEffect.
                    layer.ApplyContent(me, false, false);
                    if (layer.PreviewLayer != null)
                    {
                        layer.PreviewLayer.ApplyContent(me, false, false);
                    }
                }
                // With a preview layer, the source goes to the Top bus, and to the Bottom bus only
                // while Bottom is empty. Without a preview layer it goes straight to Bottom.
                if(layer.PreviewLayer != null)
                {
                    ApplyContentToMixEffect(me.Id, MixEffectBus.Top, source);
                    if(me.GetBottomVideoContent() == null)
                    {
                        ApplyContentToMixEffect(me.Id, MixEffectBus.Bottom, source);
                    }
                }
                else
                {
                    ApplyContentToMixEffect(me.Id, MixEffectBus.Bottom, source);
                }
            }
            else
            {
                // The lock serialises router patching, so two selections cannot interleave cascade
                // switches.
                lock (routerCascadeSwitchLock)
                {
                    // This list will contain any additional routers that were switched to make this new routing path work out.
                    List<RouterCrosspoint> additionalCrosspoints = new List<RouterCrosspoint>();
                    // SwitchToLayer may append extra crosspoints through the ref list. That list
                    // is handed on to AddAlternateLayerIfIfApplicable below.
                    if (!SwitchToLayer(source, layer, ref additionalCrosspoints, null, suppressMessages))
                    {
                        // No routing path available
                        if (!suppressMessages)
                        {
                            Log.Warn($"Unable to select source {source} to {layer} because no routing path was available.");
                        }

                        // On a failed patch the layer's current content is left as it was.
                        return SourceSelectionResult.RouterPatchFailed;
                    }

                    Log.Info($"Selecting Source {name} on {layer}.");
                    // Still, test pattern and freeze state are reset so the layer reports the live
                    // source only.
                    layer.ApplyContent(source, false, false);
                    layer.PrimarySource = name;
                    layer.Thumbnail = source.Thumbnail ?? String.Empty;
                    layer.LoadedStill = String.Empty;
                    layer.LoadedTestPattern = String.Empty;
                    layer.IsFrozen = false;
                    // The config is found by the source's InputConfigID. A missing config skips
                    // all stereo handling and the alternate-layer step.
                    InputConfig config = InputConfigs[source.InputConfigID];
                    if (config != null)
                    {
                        // A stored ActiveRight config is rewritten to ActiveLeft and saved back
                        // through SetInputConfig, so the change outlasts this call.
                        if (config.StereoMode == InputStereoMode.ActiveRight)
                        {
                            Log.Info("Encountered a right-eye active stereo configuration when applying source.  Updating to be ActiveLeft.");
                            config.StereoMode = InputStereoMode.ActiveLeft;
                            SetInputConfig(config);
                        }

                        // For any config other than ActiveLeft, a partner input still left in
                        // ActiveLeft is turned off.
                        if (config.StereoMode != InputStereoMode.ActiveLeft)
                        {
                            DisableActiveInputWhenFound(layer);
                        }

                        // The config is applied only after partner handling, so the partner is
                        // already off when this input is configured.
                        ApplyInputConfig(layer, config);
                        // if the other input is in active stereo mode, we need to display it
                        // StereoModes other than MONO require an input config to display properly,
                        // so we only need to check if there is an InputConfig for the source
                        AddAlternateLayerIfIfApplicable(layer, additionalCrosspoints);
                    }


                    // The preview layer receives the same source only when it is empty; existing
                    // preview content is kept.
                    LayerBase pvwLayer = layer.PreviewLayer;
                    if (pvwLayer != null && pvwLayer.CurrentContent == null)
                    {
                        pvwLayer.ApplyContent(source, false, false);
                        pvwLayer.PrimarySource = name;
                        pvwLayer.Thumbnail = source.Thumbnail ?? String.Empty;
                        pvwLayer.LoadedStill = String.Empty;
                        pvwLayer.LoadedTestPattern = String.Empty;
                        pvwLayer.IsFrozen = false;
                    }
                }
            }
            // Border settings are applied on the MixEffect and router paths alike, unless the
            // caller opts out.
            if (applyBorderAndShadow)
            {
                layer.ApplyBorderSettings();
            }
            // When SuppressDataObjectChanged is set, listeners are not told that the layer's
            // source changed.
            if (!SuppressDataObjectChanged)
            {
                SourceOnLayerChanged?.FireEvent(layer, EventArgs.Empty);
            }

            if (updateElement)
            {
                // Only when updateElement is set is the layer's last script marked modified and
                // broadcast.
                PerformScriptModifiedAndBroadcast(layer.LastScript, true);
            }

            // The callback runs synchronously, after every step above has finished.
            complete?.Invoke();

            return SourceSelectionResult.Success;
        }

        /// <summary>
        /// Register-map entries for sources are cleared along with the sources themselves, before
        /// listeners are notified.
        /// </summary>
        public virtual void ClearSources()
        {
            Sources.Clear();
            RegDataMap.SourceRegs.Clear();
            PerformDataObjectChanged(DataTypes.Sources);
        }

        /// <summary>
        /// An unchanged edit returns at once. Otherwise the old entry is removed, the edited source
        /// is added and propagated, and the script manager updates and broadcasts affected scripts.
        /// </summary>
        public virtual void EditSourceAndBroadcast(String origName, Source editedSource)
        {
            if (RemoveSourcesIfExistAndChanged(origName, editedSource))
            {
                return;
            }
            
            AddSourceAndRegister(origName, editedSource);

            scriptMgr.EditSourceAndBroadcastModifiedScripts(origName, editedSource);
        }

        /// <summary>
        /// Follows the same steps as EditSourceAndBroadcast but calls the script manager's
        /// non-broadcasting EditSource.
        /// </summary>
        public virtual void EditSource(String origName, Source editedSource)
        {
            if (RemoveSourcesIfExistAndChanged(origName, editedSource))
            {
                return;
            }
            
            AddSourceAndRegister(origName, editedSource);

            scriptMgr.EditSource(origName, editedSource);
        }

        /// <summary>
        /// A default input config is ensured before the add. Rename propagation and layer
        /// reselection then run before listeners are notified.
        /// </summary>
        private void AddSourceAndRegister(String origName, Source editedSource)
        {
            AddDefaultInputConfigIfNeeded(editedSource);
            Sources.Add(editedSource);
            OnSourceUpdated(origName, editedSource);
            PerformDataObjectChanged(DataTypes.Sources);
        }

        /// <summary>
        /// Rename-only steps run when the name changed. Layers showing the old name are reselected
        /// either way, so edited routing or config settings take effect.
        /// </summary>
        private void OnSourceUpdated(String origName, Source editedSource)
        {
            if (editedSource.Name != origName)
            {
                // Backup and linear-key references in other sources follow the rename.
                foreach (Source source in Sources)
                {
                    if (source.BackupSource == origName)
                        source.BackupSource = editedSource.Name;

                    if (source.LinearKeySource == origName)
                        source.LinearKeySource = editedSource.Name;
                }

                // Aux outputs that name the old source are repointed to the new name.
                foreach (IOutputConfigAux outputConfig in OutputConfigs.OfType<IOutputConfigAux>())
                    if (outputConfig.AuxSource == origName)
                        outputConfig.AuxSource = editedSource.Name;

                // The register map is edited under _registerDataMapLock.
                lock(_registerDataMapLock)
                {
                    regDataMap.EditSource(origName, editedSource.Name);
                }

                if (LastConfigurationSource == origName)
                    LastConfigurationSource = editedSource.Name;

                // Multiviewer labels may show the source name, so the affected configs are
                // refreshed.
                UpdateMultiviewerInputs(editedSource);
            }

            foreach (LayerBase layer in hal.Layers)
            {
                // Stereo alternate layers are skipped here.
                if (layer.IsStereoAlternate())
                    continue;

                // Frozen layers keep their current picture and are not reselected.
                if (layer.CurrentSource == origName && !layer.IsFrozen)
                    SelectSource(editedSource.Name, layer);

                LayerBase pvwLayer = layer.PreviewLayer;
                if (pvwLayer == null)
                    continue;

                // The preview layer is reselected when it shows the old name and is not frozen.
                if (pvwLayer.CurrentSource == origName && !pvwLayer.IsFrozen)
                    SelectSource(editedSource.Name, pvwLayer);
                else if (editedSource.Name != origName && !pvwLayer.IsFrozen)
                    SelectSource(layer.CurrentSource, layer);
            }
        }

        /// <summary>
        /// Refreshes only active multiviewer configs on the source's router frame that have a
        /// name-showing input view at its router input. A source on frame 2, input 14 matches a
        /// config with FrameId 2 and such a view with InputNumber 14.
        /// </summary>
        private void UpdateMultiviewerInputs(Source source)
        {
            if (source == null)
                return;

            IEnumerable<MultiviewerConfigData> configsWithSourceName = MultiviewerManager.GetActiveConfigs().Where(config =>
                config.FrameId == source.RouterID && config.Views.OfType<MultiviewerViewInputData>().Any(v =>
                    v.ShowSourceName && v.InputNumber == source.RouterInput));

            foreach (MultiviewerConfigData config in configsWithSourceName)
                OnMultiviewerConfigsChanged(config);
        }

        /// <summary>
        /// Returns true only when the stored source equals the edited one, meaning callers should
        /// stop. Otherwise any entry under origName is removed and false tells callers to add the
        /// edited source.
        /// </summary>
        private bool RemoveSourcesIfExistAndChanged(String origName, Source editedSource)
        {
            // if the source has changed, and the origName exists, we need to delete the original
            if (Sources.ContainsID(origName))
            {
                Source orig = Sources[origName];
                if (orig != null)
                {
                    // if the sources are equal, don't modify.
                    if (orig.Equals(editedSource))
                    {
                        return true;
                    }
                }
                // Removal still happens when the indexer returned null for an id that ContainsID
                // reported.
                Sources.Remove(origName);
            }

            return false;
        }

        /// <summary>
        /// Puts the specified source name into backup mode (if it has either backup source or still
        /// specified).  In backup mode, the source's signal, source, form and flavor flags are ignored.
        /// </summary>
        /// <param name="name">The name of the source.</param>
        /// <param name="immediateSwitch">Whether to do an immediate switch or trigger a mix.</param>
        public virtual void UseBackupSource(String name, bool immediateSwitch)
        {
            // Unknown names are ignored without logging.
            if (!Sources.ContainsID(name))
                return;

            Source source = Sources[name];
            // Without both a backup type and a backup name there is nothing to switch to.
            if (source.BackupType == SourceBackup.None || source.BackupSource.IsNullOrEmpty())
            {
                Log.Warn(name + " does not have backup source.");
                return;
            }

            // A source already in backup is left alone, so layers are not switched again.
            if (source.UseBackup)
                return;

            // The flag is set before layers are switched, so any later SelectSource by this name
            // substitutes the backup.
            source.UseBackup = true;

            foreach (LayerBase layer in hal.Layers)
            {
                // Only program-side layers currently showing this source, either visible or
                // mid-mix, are switched.
                if ((layer.IsVisible || layer.IsMixingOn) &&
                    layer.CurrentSource == name)
                {
                    if (immediateSwitch)
                    {
                        // Each completion callback restores PrimarySource to the original name
                        // once the backup is showing; ExitBackupSource matches on this.
                        if (source.BackupType == SourceBackup.Still)
                            LoadStillOnLayer(layer, source.BackupSource, () => layer.PrimarySource = name);
                        else
                            SelectSource(source.BackupSource, layer, applyBorderAndShadow: true,
                                complete: () => layer.PrimarySource = name);
                    }
                    else
                    {
                        // Without an immediate switch, SwapContent mixes the layer off and back on
                        // with the backup content.
                        SwapContent(layer, source.BackupSource, source.BackupType == SourceBackup.Still,
                            () => layer.PrimarySource = name);
                    }
                }
                // Preview layers are always switched at once, with no mix.
                if (layer.PreviewLayer != null &&
                    (layer.PreviewLayer.IsVisible || layer.PreviewLayer.IsMixingOn)
                    && layer.PreviewLayer.CurrentSource == name)
                {
                    if (source.BackupType == SourceBackup.Still)
                        layer.PreviewLayer.LoadStill(source.BackupSource);
                    else
                    {
                        SelectSource(source.BackupSource, layer.PreviewLayer);
                        layer.PreviewLayer.PrimarySource = name;
                    }
                }
            }

            // One Sources change notification covers all layer switches.
            PerformDataObjectChanged(DataTypes.Sources);
        }

        /// <summary>
        /// Removes the specified source name from backup mode.  The source's signal, source, form and flavor flags
        /// are in effect again.
        /// </summary>
        /// <param name="name">The name of the source.</param>
        /// <param name="immediateSwitch">Whether to do an immediate switch or trigger a mix.</param>
        public virtual void ExitBackupSource(String name, bool immediateSwitch)
        {
            // Unknown names are ignored without logging.
            if (!Sources.ContainsID(name))
                return;

            Source source = Sources[name];
            // Acts only when the source is currently in backup; otherwise nothing is switched or
            // notified.
            if (source.UseBackup)
            {
                source.UseBackup = false;

                foreach (LayerBase layer in hal.Layers)
                {
                    // A layer is switched back only if its PrimarySource is this source and it is
                    // actually showing the backup. For a Source backup, CurrentSource differs from
                    // PrimarySource. For a Still backup, LoadedStill ends with the backup name.
                    if ((layer.IsVisible || layer.IsMixingOn) &&
                        layer.PrimarySource == name &&
                        ((source.BackupType == SourceBackup.Source && layer.CurrentSource != layer.PrimarySource) || 
                         (source.BackupType == SourceBackup.Still && (layer.LoadedStill?.EndsWith(source.BackupSource) ?? false))))
                    {
                        // SwapContent is told the content is not a still, since the original
                        // source is being restored.
                        if (immediateSwitch)
                            SelectSource(name, layer);
                        else
                            SwapContent(layer, name, false);
                    }
                    if (layer.PreviewLayer != null &&
                        (layer.PreviewLayer.IsVisible || layer.PreviewLayer.IsMixingOn) &&
                        layer.PreviewLayer.PrimarySource == name &&
                        ((source.BackupType == SourceBackup.Source && layer.PreviewLayer.CurrentSource != layer.PreviewLayer.PrimarySource) ||
                         (source.BackupType == SourceBackup.Still && (layer.PreviewLayer.LoadedStill?.EndsWith(source.BackupSource) ?? false))))
                    {
                        // Preview layers return to the original source at once, with no mix.
                        SelectSource(name, layer.PreviewLayer);
                    }
                }
                // One Sources change notification covers all restored layers.
                PerformDataObjectChanged(DataTypes.Sources);
            }
        }

        /// <summary>
        /// Returns 0 for an unknown source or missing hal. Otherwise it asks hal about the first
        /// router frame that can patch the source.
        /// </summary>
        public int GetInputMaxHActive(String sourceName)
        {
            Source source = Sources[sourceName];
            if (source == null || hal == null)
            {
                return 0;
            }
            // -1 is passed to hal when no router frame can patch the source.
            int firstRouterID = GetPatchableFrameIDsForSource(source).FirstOrDefault(-1);
            return hal.GetInputMaxHActive(firstRouterID);
        }

        /// <summary>
        /// Loads a still or a source onto the layer and mixes it on over 60. A visible layer is
        /// first mixed off over 60, and the load runs as that mix's completion. The caller's
        /// complete runs after the final mix-on.
        /// </summary>
        public void SwapContent(LayerBase layer, String contentName, Boolean isStillContent, Action complete = null)
        {
            void execute() 
            {
                // If the now-live layer is still, set that immediately on the lower bus so there isn't a big flash when the
                // key is turned off.
                if (isStillContent)
                {
                    // complete is forwarded into MixOn, so it fires only when the mix-on ends.
                    LoadStillOnLayer(layer, contentName, () => {
                        layer.MixOn(60, complete);
                    });
                }
                else
                {
                    SelectSource(contentName, layer, complete: () => {
                        layer.MixOn(60, complete);
                    });
                }
            }
            // If the layer is already visible, then we need to mix it off before updating and mixing on.
            if (layer.IsVisible)
            {
                // execute runs as the completion of MixOff, so the content change happens while
                // the layer is off.
                layer.MixOff(60, execute);
            }
            // If the layer is not yet visible, just do the update and mix on
            else
            {
                execute();
            }

        }

        #endregion

        #region LiveShow

        /// <summary>
        /// The layer is assigned and shown before its source is selected, so treatments and preview
        /// mirroring in LiveShowLayer see the layer's previous source. clearConfigMode is true
        /// here.
        /// </summary>
        public void LiveShowLayer(MixerBus bus, int layerID, int pixelSpaceID, String sourceName, KeyFrame kf)
        {
            AssignLayerToPixelSpace(layerID, pixelSpaceID);
            LiveShowLayer(bus, layerID, pixelSpaceID, kf);
            SelectSource(sourceName, bus, layerID, false, true);
        }

        /// <summary>
        /// Applies the default treatment and mirrors onto the preview layer.
        /// </summary>
        public virtual void LiveShowLayer(MixerBus bus, int layerID, int pixelSpaceID, KeyFrame kf)
        {
            LiveShowLayer(bus, layerID, pixelSpaceID, kf, true, true);
        }

        /// <summary>
        /// Places a layer on a pixel space and applies treatments and the key frame. It then builds
        /// the layer's element and shows it. For program layers, the setup can also be mirrored
        /// onto the matching preview layer.
        /// </summary>
        public virtual void LiveShowLayer(MixerBus bus, int layerID, int pixelSpaceID, KeyFrame kf,
            bool applyDefaultTreatment = true, bool autoShowPreviewLayer = true)
        {
            PixelSpace pixelSpace = GetPixelSpace(pixelSpaceID);

            if (pixelSpace == null)
            {
                return;
            }

            // A program pixel space forces the program bus, whatever bus was passed.
            if (pixelSpace.IsProgram)
            {
                bus = MixerBus.Program;
            }

            LayerBase layer = GetLayer(bus, layerID);
            if(layer == null)
            {
                return;
            }

            // State is captured before the layer is changed; the preview mirroring below uses it.
            bool wasLiveOnPreview = layer.IsVisible && layer.PixelSpace != null && layer.PixelSpace.IsPreview;
            KeyFrame liveKf = layer.GetKeyFrame();
            string loadedStill = layer.LoadedStill;
            string sourceName = layer.CurrentSource;
            // A source not allowed on this layer's pixel space is dropped, and the layer's content
            // is cleared.
            if(!String.IsNullOrEmpty(sourceName) &&
                !IsAddingSourceToPixelSpaceAllowed(bus, layer.LayerID, sourceName))
            {
                sourceName = string.Empty;
                layer.ApplyContent(null, updateElement: false);
            }

            // First disable the layer for shading.
            layer.IsVisible = false;
            // Reassign the pixel space.
            layer.ApplyPixelSpace(pixelSpace);
            // The default treatment is applied to kf first. A source's PreferredTreatment, when
            // not -1, is then applied over it, so its values win.
            if (applyDefaultTreatment)
            {
                Treatment defaultTreatment = Treatments.DefaultTreatment;
                if (defaultTreatment != null && kf != null)
                {
                    defaultTreatment.ApplyTreatment(kf);
                }

                if (!string.IsNullOrEmpty(sourceName))
                {
                    Source source = Sources[layer.CurrentSource];
                    if (source != null && source.PreferredTreatment != -1)
                    {
                        defaultTreatment = Treatments[source.PreferredTreatment];
                        if (defaultTreatment != null && kf != null)
                        {
                            defaultTreatment.ApplyTreatment(kf);
                        }
                    }
                }
            }
            // A null kf leaves the layer's current key frame in place.
            if (kf != null)
            {
                layer.ApplyKeyFrame(kf);
            }


            // Set the layer's Element
            ElementBase element = layer.CreateElementFromLayer(this);
            // The element spans cues 0 and 1 over a single layer.
            if (element != null)
            {
                element.StartCue = 0;
                element.NumCues = 2;
                element.NumLayers = 1;
            }

            layer.LastElement = element;
            // Program layers point at the second cue (offset 1), others at the first (offset 0).
            if (layer.PixelSpace.IsProgram)
            {
                layer.LastCueOffset = 1;
            }
            else
            {
                layer.LastCueOffset = 0;
            }

            layer.ApplyBorderSettings(force: true); // "Live On" operation, so the border should be part of the logic we need
            // When this is a preview layer whose program counterpart sits hidden on the preview
            // bus, that counterpart is moved to the program pixel space paired with this one.
            if (layer.IsPreviewLayer && layer.ProgramLayer?.ActiveBus == MixerBus.Preview &&
                !layer.ProgramLayer.IsVisible)
            {
                layer.ProgramLayer.ApplyPixelSpace(GetProgramPixelSpace(layer.PixelSpace.Id));
            }
            // The layer is made visible only after pixel space, key frame, element and border are
            // all set.
            layer.IsVisible = true;

            // If this layer is not a preview layer and doesn't have a preview counterpart, attempt to create one
            if(bus == MixerBus.Program && autoShowPreviewLayer)
            {
                // The preview layer with the same id is set up too. It gets the old key frame if
                // this layer was live on preview, otherwise kf. It then receives the previously
                // loaded still if there was one, or else the source.
                LayerBase previewLayer = GetLayer(MixerBus.Preview, layerID);
                PixelSpace previewPixelSpace = GetPreviewPixelSpace(pixelSpaceID);
                if(previewLayer != null && previewPixelSpace != null)
                {
                    previewLayer.LastElement = null;
                    previewLayer.ApplyPixelSpace(previewPixelSpace);
                    previewLayer.ApplyKeyFrame(wasLiveOnPreview ? liveKf : kf);
                    previewLayer.ApplyBorderSettings(force: true); // "Live On" operation, so the border should be part of the logic we need
                    previewLayer.IsVisible = true;
                    if (!string.IsNullOrEmpty(loadedStill))
                    {
                        LoadStillOnLayer(MixerBus.Preview, layerID, loadedStill);
                    }
                    else
                    {
                        SelectSource(sourceName, previewLayer);
                    }
                }
            }
        }

        /// <summary>
        /// Null or empty id arrays return without action; otherwise the list overload does the
        /// work.
        /// </summary>
        public virtual void LiveOn(MixerBus bus, int duration, params int[] layerIDs)
        {
            if (layerIDs == null || layerIDs.Length == 0)
            {
                return;
            }

            LiveOn(bus, duration, new List<int>(layerIDs));
        }

        /// <summary>
        /// Layers with no PixelSpace are skipped. A layer on a preview pixel space is hidden, moved
        /// to the paired program pixel space, then mixed on. A layer already on program is just
        /// mixed on.
        /// </summary>
        public virtual void LiveOn(MixerBus bus, int duration, List<int> layerIDs)
        {
            if (layerIDs == null || layerIDs.Count == 0)
            {
                return;
            }

            foreach (int layerID in layerIDs)
            {
                LayerBase layer = GetLayer(bus, layerID);

                // Missing layers and layers without a pixel space are skipped.
                if(layer?.PixelSpace == null)
                {
                }
                else if (layer.PixelSpace.IsPreview)
                {
                    // Looked up by the preview pixel space's id to find its paired program pixel
                    // space.
                    PixelSpace pixelSpace = GetProgramPixelSpace(layer.PixelSpace.Id);

                    layer.IsVisible = false;
                    layer.ApplyPixelSpace(pixelSpace);
                    layer.MixOn(duration);
                }
                else
                {
                    layer.MixOn(duration);
                }
            }
        }

        /// <summary>
        /// Null or empty id arrays return without action; otherwise the list overload does the
        /// work.
        /// </summary>
        public virtual void LiveOff(MixerBus bus, int duration, params int[] layerIDs)
        {
            if (layerIDs == null || layerIDs.Length == 0)
            {
                return;
            }

            LiveOff(bus, duration, new List<int>(layerIDs));
        }

        /// <summary>
        /// Hidden layers and layers without a pixel space are skipped. A program layer mixes off
        /// and then takes over a visible preview's state. Any other layer and its preview are
        /// hidden at once.
        /// </summary>
        public virtual void LiveOff(MixerBus bus, int duration, List<int> layerIDs)
        {
            if (layerIDs == null || layerIDs.Count == 0)
            {
                return;
            }

            foreach (int layerID in layerIDs)
            {
                LayerBase layer = GetLayer(bus, layerID);

                // Layers that are already hidden or have no pixel space need no live-off.
                if(layer?.PixelSpace == null || !layer.IsVisible)
                {
                }
                else if (layer.PixelSpace.IsProgram)
                {
                    //If preview layer is live, mix off and swap with program
                    layer.MixOff(duration, () =>
                    {
                        // After the mix-off, a visible preview is copied into the program layer.
                        // The program layer is shown and the preview hidden, so the preview state
                        // becomes live.
                        if (layer.PreviewLayer?.IsVisible ?? false)
                        {
                            layer.CopyFrom(layer.PreviewLayer);
                            layer.IsVisible = true;
                            layer.PreviewLayer.IsVisible = false;
                        }
                    });
                }
                else
                {
                    layer.IsVisible = false;
                    if (layer.PreviewLayer != null)
                    {
                        layer.PreviewLayer.IsVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the preview layer as part of the transition.
        /// </summary>
        public virtual void LiveTrans(MixerTransType type, MixerBus bus, int duration, List<int> layerIDs)
        {
            LiveTrans(type, bus, duration, layerIDs, true);
        }

        /// <summary>
        /// Each id resolves to its program layer, the preview layer and the program/preview
        /// pixel-space pair. The transition then depends on whether a preview layer takes part and
        /// on which bus the program layer is active.
        /// </summary>
        public virtual void LiveTrans(MixerTransType type, MixerBus bus, int duration, List<int> layerIDs,
            bool showPreview)
        {
            foreach (int layerID in layerIDs)
            {
                LayerBase layer = GetLayer(bus, layerID);

                if(layer?.PixelSpace == null)
                {
                    continue;
                }
                LayerBase pgmLayer;
                PixelSpace pgmPs, pvwPs;
                LayerBase pvwLayer;

                // A preview id still resolves to its program layer, so the same logic runs
                // whichever bus was passed.
                pgmLayer = layer.IsPreviewLayer ? layer.ProgramLayer : layer;
                pvwLayer = pgmLayer.PreviewLayer;

                // A program pixel space is used as is; otherwise its paired program pixel space is
                // looked up. pvwPs is null when no program pixel space is found.
                pgmPs = layer.PixelSpace.IsProgram ? layer.PixelSpace : GetProgramPixelSpace(layer.PixelSpace.Id);
                pvwPs = pgmPs != null ? GetPreviewPixelSpace(pgmPs.Id) : null;

                // This branch runs when there is no preview layer or the preview is not wanted;
                // any preview layer is hidden first.
                if (pvwLayer == null || !showPreview)
                {
                    if (pvwLayer != null)
                        pvwLayer.IsVisible = false;
                    // A program layer active on the program bus either mixes off with the swap
                    // finishing after, or, if already hidden, is finished without a swap. A plain
                    // mix-off is used when no preview pixel space exists.
                    if (pgmLayer.ActiveBus == MixerBus.Program)
                    {
                        if (pvwPs != null)
                        {
                            if (pgmLayer.IsVisible || pgmLayer.IsMixing)
                                pgmLayer.MixOff(duration, () => FinishLayerTransition(pgmLayer, pgmPs, pvwPs, true));
                            else
                                FinishLayerTransition(pgmLayer, pgmPs, pvwPs, false);
                        }
                        else
                            pgmLayer.MixOff(duration);
                    }
                    else
                    {
                        // A program layer active on the preview bus is moved onto its program
                        // pixel space and mixed on.
                        pgmLayer.IsVisible = false;
                        if (pgmPs != null)
                        {
                            pgmLayer.ApplyPixelSpace(pgmPs);
                            pgmLayer.ApplyBorderSettings(force: true); // "Live On" operation, so the border should be part of the logic we need
                            pgmLayer.MixOn(duration);
                        }
                    }
                }
                else
                {
                    //LiveOff
                    if (pgmLayer.ActiveBus == MixerBus.Preview)
                    {
                        // Both layers are hidden at once. Moving the program layer and mixing it
                        // on runs on a thread-pool task, so this loop does not wait for it.
                        pvwLayer.IsVisible = false;
                        pgmLayer.IsVisible = false;
                        if (pgmPs != null)
                        {
                            Task.Run(() =>
                            {
                                pgmLayer.ApplyPixelSpace(pgmPs);
                                pgmLayer.ApplyBorderSettings(force: true); // "Live On" operation, so the border should be part of the logic we need
                                pgmLayer.MixOn(duration, () =>
                                {
                                    // After the mix-on, the preview layer copies the program
                                    // layer's key frame and content and is shown again.
                                    pvwLayer.ApplyPixelSpace(pvwPs, false);
                                    pvwLayer.ApplyKeyFrame(pgmLayer.KeyFrame);
                                    pvwLayer.LoadContentFrom(pgmLayer, true);
                                    pvwLayer.ApplyBorderSettings(force: true); // "Live On" operation, so the border should be part of the logic we need
                                    pvwLayer.IsVisible = true;
                                });
                            });
                        }
                    }
                    else
                    {
                        //LiveOff and swap with program
                        if (pvwPs != null)
                        {
                            // A visible program layer holding a MixEffect transitions that
                            // MixEffect alone. Otherwise it mixes off and then swaps with preview.
                            if (pgmLayer.IsVisible)
                            {
                                MixEffectBase me = layer.CurrentContent as MixEffectBase;
                                if (me != null)
                                {
                                    // MixEffects do not use the Program/Preview Virtual buses, and mainly Keyers-
                                    // So just transition this 1 ME.
                                    TransitionMixEffect(duration, me.Id);
                                }
                                else
                                {
                                    pgmLayer.MixOff(duration, () => FinishLayerTransition(pgmLayer, pgmPs, pvwPs, true));
                                }
                            }
                            else
                            {
                                // A hidden program layer needs no mix-off; the non-swapping finish
                                // runs on a thread-pool task.
                                Task.Run(() => FinishLayerTransition(pgmLayer, pgmPs, pvwPs, false));
                            }
                        }
                        else
                            pgmLayer.MixOff(duration);
                    }
                }
            }
        }

        /// <summary>
        ///     Either: Moves a layer from Preview to the Program bus in a mix, completing the transition of the layers.
        ///     Or: Does a standard MixOn of a layer, showing it on the Program metering bus and not affecting the Preview bus.
        /// </summary>
        /// <param name="pgmLayer">The <see cref="LayerBase" /> in which to perform the transition</param>
        /// <param name="pgmPs">The <see cref="PixelSpace" /> Program of the layer</param>
        /// <param name="pvwPs">The <see cref="PixelSpace" /> Preview of the layer</param>
        /// <param name="swap">
        ///     True: The Program bus of <paramref name="pgmLayer" /> needs to be assessed into
        ///     copying the Preview bus after the mix.
        ///     False: A standard MixOn of a layer, done when mixing on the Program without needing to triage the
        ///     Program/Preview.
        /// </param>
        private void FinishLayerTransition(LayerBase pgmLayer, PixelSpace pgmPs, PixelSpace pvwPs, bool swap)
        {
            // Returns at once without a preview pixel space.
            if (pvwPs == null)
            {
                return;
            }

            LayerBase pvwLayer = pgmLayer.PreviewLayer;
            // With a visible preview, the program layer's current state is saved, the preview's
            // content is pushed to program, and with swap the saved state is loaded onto preview.
            // Without a visible preview, the program layer is just moved onto the preview pixel
            // space.
            if (pvwLayer?.IsVisible ?? false)
            {
                //Store preview state
                var pgmTestPatternPath = pgmLayer.LoadedTestPattern;
                // Every saved value comes from pgmLayer, whatever its variable name says.
                var pvwStillPath = pgmLayer.LoadedStill;
                var pvwCurSource = pgmLayer.CurrentSource;
                var pgmPrimarySource = pgmLayer.PrimarySource;
                var pvwThumbnail = pgmLayer.Thumbnail;
                // The key frame is copied because pgmLayer's key frame is replaced just below.
                var pvwProgramKeyframe = new KeyFrame(pgmLayer.KeyFrame);

                //Push preview to program
                pgmLayer.IsVisible = false;
                pgmLayer.ApplyPixelSpace(pgmPs, false);
                pgmLayer.ApplyKeyFrame(pvwLayer.KeyFrame);
                pgmLayer.LoadContentFrom(pvwLayer, true);
                pgmLayer.ApplyBorderSettings(force: true); // "Live On" operation, so the border should be part of the logic we need
                // The program layer is mixed on over 60; the swap below runs straight after,
                // without waiting for the mix.
                pgmLayer.MixOn(60);
                if (swap)
                {
                    //Move previous live state back to preview and load it up
                    pvwLayer.IsVisible = false;
                    // The pixel space is reapplied only when the preview layer is not already on
                    // pvwPs.
                    if (pvwLayer.PixelSpace != pvwPs)
                    {
                        pvwLayer.ApplyPixelSpace(pvwPs, false);
                    }
                    pvwLayer.LoadedTestPattern = pgmTestPatternPath;
                    pvwLayer.LoadedStill = pvwStillPath;
                    pvwLayer.ApplySource(pvwCurSource);
                    pvwLayer.PrimarySource = pgmPrimarySource;
                    pvwLayer.Thumbnail = pvwThumbnail;
                    // Content is reloaded once the saved source, still and test-pattern fields are
                    // all in place.
                    pvwLayer.ReloadContent(true);
                    pvwLayer.ApplyKeyFrame(pvwProgramKeyframe);
                    pvwLayer.ApplyBorderSettings(force: true); // "Live On" operation, so the border should be part of the logic we need
                    pvwLayer.IsVisible = true;
                }
            }
            else
            {
                //Push preview to program
                pgmLayer.IsVisible = false;
                // The program layer is shown on the preview pixel space with no mix.
                pgmLayer.ApplyPixelSpace(pvwPs);
                pgmLayer.ApplyBorderSettings(force: true); // "Live On" operation, so the border should be part of the logic we need
                pgmLayer.IsVisible = true;
            }
        }

        #endregion

        #region Effect

        /// <summary>
        /// The layer is looked up directly in hal.Layers by id, and an unknown layer is ignored.
        /// The effect is stored on the layer and started.
        /// </summary>
        public virtual void RunEffect(int effectID, int layerID)
        {
            LayerBase layer = hal.Layers[layerID];

            if(layer == null)
            {
                return;
            }

            Effect effect = Effects[effectID];
            layer.Effect = effect;
            layer.RunEffectOn(effect);
        }

        /// <summary>
        /// Clearing the layer's Effect is all this does; unknown layers are ignored.
        /// </summary>
        public virtual void CancelEffect(int layerID)
        {
            LayerBase layer = hal.Layers[layerID];
            if(layer == null)
            {
                return;
            }
            layer.Effect = null;
        }

        public virtual Effect GetEffect(int effectID)
        {
            return Effects[effectID];
        }

        public virtual Effect GetEffectByIndex(int index)
        {
            return Effects.GetByIndex(index);
        }

        /// <summary>
        /// Listeners are notified only when an effect was actually removed.
        /// </summary>
        public virtual bool RemoveEffect(int effectID)
        {
            if(Effects.Remove(effectID))
            {
                PerformDataObjectChanged(DataTypes.Effects);
                return true;
            }
            else
            {
                return false;
            }
        }

        public virtual int GetEffectCount()
        {
            return Effects.Count;
        }

        /// <summary>
        /// A null effect returns -1 and nothing changes. Otherwise the effect is added and
        /// listeners are notified.
        /// </summary>
        public virtual int AddEffect(Effect effect)
        {
            if (effect == null)
            {
                return -1;
            }

            int id = effect.Id;
            // If the effect's id hasn't been set...
            if(effect.Id < 0)
            {
                // An id below zero counts as unset, so the collection assigns a new id.
                Effects.AddNewID(effect);
            }
            else
            {
                Effects.Add(effect);
            }

            PerformDataObjectChanged(DataTypes.Effects);
            return id;
        }

        /// <summary>
        /// One Effects notification follows the clear.
        /// </summary>
        public virtual void ClearEffects()
        {
            Effects.Clear();
            PerformDataObjectChanged(DataTypes.Effects);
        }

        #endregion

        #region PixelSpace

        /// <summary>
        /// Genlock state is read from hal and written straight through to it.
        /// </summary>
        public virtual Boolean IsGenlocked => hal.IsGenlocked;
        public virtual Boolean IsGenlockEnabled
        {
            get => hal.IsGenlockEnabled;
            set => hal.IsGenlockEnabled = value;
        }

        public virtual int GetPixelSpaceCount()
        {
            return PixelSpaces.Count;
        }

        public virtual PixelSpace GetPixelSpace(int id)
        {
            return PixelSpaces[id];
        }

        public virtual PixelSpace GetPixelSpaceByIndex(int index)
        {
            return PixelSpaces.GetByIndex(index);
        }

        /// <summary>
        /// Null is ignored. With enablePreview, a preview pixel space paired to the stored one is
        /// added afterwards.
        /// </summary>
        public virtual void AddPixelSpace(PixelSpace ps, bool enablePreview = false)
        {
            if (ps == null)
            {
                return;
            }
            SetPixelSpace(ps);
            if (enablePreview)
            {
                AddPreviewPixelSpace(ps.Id);
            }
        }

        /// <summary>
        /// Stores the pixel space, refreshes the layers on it and copies its settings onto the
        /// paired program or preview pixel space. It then raises the pixel-space change and
        /// data-change notifications.
        /// </summary>
        public virtual void SetPixelSpace(PixelSpace ps)
        {
            if (ps == null)
            {
                return;
            }

            //Suppress stereoscopic for "use either" modes.  Otherwise, a preview pixel space will be added.
            if (ps.Id == -1 && StereoMode != StereoMode.UseDefaultOutput)
            {
                //Only enable stereo pixel spaces if added through the UI.
                ps.Stereoscopic = true;
            }

            // The value from EnforceLicense is what gets added, and the layers on ps.Id are
            // refreshed straight after.
            this.PixelSpaces.Add(EnforceLicense(ps));
            UpdatePixelSpaceLayers(ps.Id);

            // If the modified PS is program, search for a
            // matching preview instance to modify.
            PixelSpace sync = ps.IsProgram
                ? GetPreviewPixelSpace(ps.Id)
                : GetProgramPixelSpace(ps.Id);

            // Without a paired pixel space on the other bus, only this one is updated.
            if (sync != null)
            {
                sync.CopyFromOtherBus(ps);

                UpdatePixelSpaceLayers(sync.Id);
            }

            // Both pixel-space notifications are raised after the pair has been synced.
            OnPixelSpacesChanged();
            PerformDataObjectChanged(DataTypes.PixelSpaces);
        }

        #endregion
    }
}
