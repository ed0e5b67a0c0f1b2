/*
 * Routes script, command-key, function-key, timing and layer requests for the system manager.
 * Script and command-key calls mostly go to `scriptMgr`, while function keys and their pages live
 * in this object. Layers are read from `hal`, and a bus argument picks a layer or its preview
 * counterpart. A dedicated thread waits on `timeChangedEvent`, and `timeChangedHandler` signals
 * that event on each vertical interval. Most mutators end with `PerformDataObjectChanged` for the
 * data type they touched, and command-key registers are added to `regDataMap` only while holding
 * `_registerDataMapLock`.
 */
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Reflection;
using FENVAVEL.Sys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Calrevel.Extensions;


namespace Calrevel.SystemManager
{
    /// <summary>
    /// This is the System Manager object interface.
    /// </summary>
    public partial class SystemMgr : MarshalByRefObject, ISystemManager, Testing.ITestManager, ISystemManagerInternal, Multiviewer.INameProvider, IApplicationExit
    {
        #region Executable Elements Methods

        /// <summary>
        /// Stores the script under the given id through the script manager and returns that
        /// manager's result.
        /// </summary>
        public virtual int SetScript(int id, Elements.ScriptFile script)
        {
            return scriptMgr.SetScript(id, script);
        }

        public virtual void RunScript(int scriptID, int cue)
        {
            // Same as the three-argument overload with triggers enabled.
            RunScript(scriptID, cue, true);
        }

        public virtual void RunScript(int scriptID, int cue, bool enableTriggers)
        {
            // Source configuration mode is left first, so a script run never starts while
            // `IsConfiguringSource` is still true.
            if (IsConfiguringSource) ExitSourceConfiguration();

            scriptMgr.RunScript(scriptID, cue, enableTriggers);
        }

        public virtual int GetNextScriptID()
        {
            return scriptMgr.GetNextScriptID();
        }

        public virtual bool BuildSlaveLayers(int scriptID, List<string> errorMessages)
        {
            // Returns false and changes nothing when the id does not resolve to a `ScriptFile`.
            if (GetScriptFile(scriptID) is not Elements.ScriptFile script) return false;

            // The slave layers are built on a new `ScriptFile` constructed from the stored one.
            // That new script is stored under the same id whether or not the build reports
            // success, and failures are appended to `errorMessages`.
            var newScript = new Elements.ScriptFile(script);
            var result = newScript.BuildSlaveLayers(this, errorMessages);
            SetScript(scriptID, newScript);
            return result;
        }
        #endregion

        #region CommandKeys
        /// <summary>
        /// Creates a new command key with the current screens learned.
        /// </summary>
        public virtual CommandKeys.CommandKey LearnCommandKey(string name, int page, int keyID, bool learnPreview, bool learnProgram, bool isAbsolute, bool learnAsMixers)
        {
            // Takes the next free script id first, because the learned script must be stored under
            // it before the command key can point at `script.Id`.
            var scriptID = GetNextScriptID();

            var script = 
                ScriptFromScreens
                    (scriptID, name, learnPreview, learnProgram, isAbsolute, learnAsMixers);
            scriptMgr.SetScript(scriptID, script);

            // adding a new command key
            var key = new CommandKeys.CommandKey(id: -1, keyID, name, script.Id);
            // The key is created with id -1, and the register below is built from `key.Id` as read
            // after `SetCommandKey` has run.
            key.Page = page;
            key.UpdateScriptType(isAbsolute);
            scriptMgr.SetCommandKey(key);

            // add CommandKey to RegisterDataMap
            var id1Prefix = page * 1000;
            var regID = id1Prefix + keyID;
            var register = new Common.Register(Common.RegTypes.CmdKey, key.Id, key.DisplayText)
            {
                Id = regID
            };

            // `regDataMap` is only added to while holding `_registerDataMapLock`, the same lock
            // guarding it elsewhere.
            lock (_registerDataMapLock)
            {
                regDataMap.AddRegister(Common.RegTypes.CmdKey, id1Prefix + keyID, register);
            }

            // Listeners are told command keys changed only after both the key and its register
            // exist.
            PerformDataObjectChanged(Common.DataTypes.CommandKeys);

            return key;
        }

        /// <summary>
        /// Creates a command key that is not learned from the screens and carries a script type and
        /// a list of script ids instead. It registers the key in the register map the same way
        /// `LearnCommandKey` does.
        /// </summary>
        public virtual CommandKeys.CommandKey AddMultiCommandKey(string name, int page, int keyID, ScriptType scriptType)
        {
            // The key's first script id is the first script in the manager, or -1 when there are
            // no scripts.
            var script1Id = scriptMgr.Scripts.Count > 0 ? scriptMgr.Scripts.GetByIndex(0).Id : -1;
            // The script id given to the constructor is negative: a prospective key id of 5 gives
            // (5 + 1000) * -1 = -1005, which cannot collide with a non-negative script id.
            var key = new CommandKeys.CommandKey(id: -1, keyID, name, (scriptMgr.GetCommandKeyNewIdWithoutAddingToList() + 1000) * -1)
            {
                ScriptType = scriptType,
                ScriptIds = new List<int> { script1Id },
                Page = page
            };
            scriptMgr.SetCommandKey(key);
            
            // add CommandKey to RegisterDataMap
            var id1Prefix = page * 1000;
            var regID = id1Prefix + keyID;
            var register = new Common.Register(Common.RegTypes.CmdKey, key.Id, key.DisplayText)
            {
                Id = regID
            };

            lock (_registerDataMapLock)
            {
                regDataMap.AddRegister(Common.RegTypes.CmdKey, id1Prefix + keyID, register);
            }

            PerformDataObjectChanged(Common.DataTypes.CommandKeys);
            return key;
        }

        public virtual void SetCommandKey(CommandKeys.CommandKey key)
        {
            scriptMgr.SetCommandKey(key);
        }

        public virtual void RemoveCommandKey(int id)
        {
            scriptMgr.RemoveCommandKey(id);
        }

        public virtual Common.SortedCollection<CommandKeys.CommandKey> GetCommandKeys()
        {
            return scriptMgr.GetCommandKeys();
        }

        public virtual CommandKeys.CommandKey GetCommandKey(int id)
        {
            return scriptMgr.GetCommandKey(id);
        }

        public virtual void SetCommandKeys(Common.SortedCollection<CommandKeys.CommandKey> commandKeys)
        {
            // Replaces the whole collection and notifies. `SetCommandKey` and `RemoveCommandKey`
            // above only delegate and raise nothing here.
            scriptMgr.CommandKeys = commandKeys;
            PerformDataObjectChanged(Common.DataTypes.CommandKeys);
        }

        public virtual SortedList<int, string> GetCommandKeyPages()
        {
            return scriptMgr.GetCommandKeyPages();
        }

        public void SetCommandKeyPage(int id, string name)
        {
            scriptMgr.SetCommandKeyPage(id, name);
        }

        public void RemoveCommandKeyPage(int id)
        {
            scriptMgr.RemoveCommandKeyPage(id);
        }

        public void ScreensToScratchPad(bool learnAsMixers)
        {
            scriptMgr.ScreensToScratchPad(learnAsMixers);
        }

        public void ClearScratchPad()
        {
            scriptMgr.ClearScratchPad();
        }
        #endregion

        #region Executable Elements & Command Key properties

        /// <summary>
        /// Sets `LiveUpdatesTemporaryDisabled` before disconnecting, and nothing in this method
        /// sets it back.
        /// </summary>
        public void DisconnectLayersFromScripts()
        {
            LiveUpdatesTemporaryDisabled = true;
            scriptMgr.DisconnectLayersFromScripts();
        }

        /// <summary>
        /// Every delegating method in this file uses whatever instance this property last received.
        /// </summary>
        public Elements.ScriptManager ScriptManager
        {
            get { return scriptMgr; }
            set { scriptMgr = value; }
        }

        /// <summary>
        /// Returns (false, false) only if the drawing data leaves them so. The pair is filled
        /// entirely from the out parameters of `GetCommandKeyState`.
        /// </summary>
        public (bool found, bool active) GetCommandKeyState(int commandKeyId)
        {
            bool found = false, active = false;

            // calculate command key state in RegisterDataMap
            GetDrawingData().GetCommandKeyState(commandKeyId, out found, out active);

            return (found, active);
        }

        #endregion

        #region FunctionKeys
        public SortedList<int, string> GetFunctionKeyPages()
        {
            // Returns the stored list itself, not a copy, so changes made by callers affect this
            // object and raise no change notification.
            return functionKeyPages;
        }

        public void SetFunctionKeyPage(int id, string name)
        {
            // Adds the page or renames it when the id already exists, and notifies in both cases.
            if (functionKeyPages.ContainsKey(id))
                functionKeyPages[id] = name;
            else
                functionKeyPages.Add(id, name);

            PerformDataObjectChanged(Common.DataTypes.FunctionKeys);
        }

        public void RemoveFunctionKeyPage(int id)
        {
            // Unknown ids are ignored and raise no notification.
            if (functionKeyPages.ContainsKey(id))
            {
                functionKeyPages.Remove(id);
                PerformDataObjectChanged(Common.DataTypes.FunctionKeys);
            }
        }

        public void AddFunctionKey(FunctionKeys.FunctionKey key)
        {
            FunctionKeys.Add(key);
            PerformDataObjectChanged(Common.DataTypes.FunctionKeys);
        }

        public Common.SortedCollection<FunctionKeys.FunctionKey> GetFunctionKeys()
        {
            return FunctionKeys;
        }

        public FunctionKeys.FunctionKey GetFunctionKey(int id)
        {
            return FunctionKeys[id];
        }

        public void RemoveFunctionKey(int id)
        {
            FunctionKeys.Remove(id);
            PerformDataObjectChanged(Common.DataTypes.FunctionKeys);
        }

        public void ClearFunctionKeys()
        {
            FunctionKeys.Clear();
            PerformDataObjectChanged(Common.DataTypes.FunctionKeys);
        }

        public void SetFunctionKeys(Common.SortedCollection<FunctionKeys.FunctionKey> keys)
        {
            // A null collection is ignored. Otherwise the keys are copied into the existing
            // `functionKeys` collection, so the instance other code holds stays the same.
            if (keys != null)
            {
                functionKeys.CopyFrom(keys);
                PerformDataObjectChanged(Common.DataTypes.FunctionKeys);
            }
        }

        public void ExecuteFunctionKey(int id, FunctionKeys.FunctionKeyArgs args)
        {
            try
            {
                // A null lookup result means nothing is executed and `FunctionKeyExecuted` is not
                // raised.
                var key = FunctionKeys[id];
                if (key != null)
                {
                    key.Execute(this, args);
                    // The event fires only after `Execute` returns normally; if it throws, the
                    // catch below logs a fixed message without the exception details and the event
                    // is skipped.
                    FunctionKeyExecuted?.Invoke(id);
                }
            }
            catch
            {
                Log.Error("Exception in ExecuteFunctionKey.");
            }
        }
        #endregion

        #region timing events interface & methods
        /// <summary>
        /// Event fired when TimeChanged is called
        /// used when simulating interrupt
        /// </summary>
        protected void fireVerticalInterval(object sender, EventArgs e)
        {
            // Subscribers receive a fresh `EventArgs` instance instead of the incoming `e`.
            if (VerticalInterval != null)
                VerticalInterval(sender, new EventArgs());
        }

        /// <summary>
        /// Set the system's time to value "t"
        /// </summary>
        /// <param name="t">TimeCode value</param>
        public virtual void SetSystemTime(Common.TimeCode t)
        {
            SystemTime.Set(t);
        }

        /// <summary>
        /// Clear the queue of time change events
        /// </summary>
        public virtual void ClearVerticalInterruptEvents()
        {
            // Setting the delegate to null drops every subscriber at once.
            VerticalInterval = null;
        }

        /// <summary>
        /// Gets or sets if time changed events are being simulated.
        /// </summary>
        public virtual bool IsSimulatingInterrupt
        {
            // Whether intervals are simulated is held by the hardware layer, not by this object.
            get { return hal.SimulatingInterrupt; }
            set { hal.SimulatingInterrupt = value; }
        }

        /// <summary>
        /// Get the number of microseconds since the rack booted
        /// </summary>
        public virtual ulong MicroSecondsSinceBoot
        {
            get { return hal.MicrosecondsElapsedSinceBoot; }
        }

        /// <summary>
        /// Body of the time-change thread. It blocks on `timeChangedEvent` and raises `TimeChanged`
        /// with null sender and args on each wake. Exceptions from subscribers are logged as
        /// warnings and the loop continues, while a `ThreadAbortException` ends the thread.
        /// </summary>
        private void timeChangedEntry()
        {
            while (timeChangeThreadRunning)
            {
                try
                {
                    timeChangedEvent.WaitOne();
                    // The running flag is checked again after waking, so the thread is stopped by
                    // clearing `timeChangeThreadRunning` and then setting the event, without
                    // raising `TimeChanged` one more time.
                    if (!timeChangeThreadRunning)
                        return;

                    TimeChanged?.Invoke(null, null);
                }
                catch (ThreadAbortException) { return; }
                catch (Exception ex)
                {
                    Log.Warn("Exception in timechangedevent handler thread: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs on each vertical interval. It advances the system frame count at once and leaves
        /// the `TimeChanged` subscribers to the waiting thread, so they do not run on the caller's
        /// thread.
        /// </summary>
        protected void timeChangedHandler(object sender, EventArgs e)
        {
            try
            {
                systemTime.Frames++;
                timeChangedEvent.Set();
            }
            catch (Exception ex)
            {
                Log.Error("Exception in timeChangedHandler. " + ex.Message);
            }
        }
        #endregion

        #region Layer Methods
        /// <summary>
        /// Get background layer from the hal cards
        /// </summary>
        public virtual Common.LayerBase? GetBackgroundLayer(int index) => hal?.BackgroundLayers[index];

        /// <summary>
        /// Returns 0 when there is no hardware layer, so loops over the count simply do nothing.
        /// </summary>
        public virtual int GetLayerCount() => hal?.Layers.Count ?? 0;
        public virtual Common.LayerBase? GetLayer(int index) => hal?.Layers[index];

        /// <summary>
        /// Resolves a layer index for a bus. Program always gets the indexed layer itself. For
        /// Preview, an invisible layer is returned as is, and a visible one is returned only when
        /// its pixel space is a preview space; otherwise its `PreviewLayer` is returned, which may
        /// be null. Example: a visible layer on a program pixel space, asked for Preview, yields
        /// its `PreviewLayer`.
        /// </summary>
        public virtual Common.LayerBase? GetLayer(MixerBus bus, int index)
        {
            if (hal == null) return null;

            var layerBase = hal.Layers[index];
            if (layerBase == null)
                return null;

            if (bus == MixerBus.Program)
                return layerBase;

            return !layerBase.IsVisible ||
                    (layerBase.IsVisible || layerBase.IsMixingOn) &&
                    layerBase.PixelSpace?.IsPreview == true
                        ? layerBase
                        : layerBase.PreviewLayer;
        }

        public virtual Common.LayerBase? GetActiveLayerOrProgram(int index)
        {
            // Preference order: the indexed layer if it is visible with a pixel space, then its
            // visible preview layer with a pixel space, and otherwise the indexed layer even
            // though it is not showing.
            var layer = GetLayer(index);
            if (layer == null) return null;

            if (layer.IsVisible && layer.PixelSpace != null)
                return layer;

            if (layer.PreviewLayer?.IsVisible == true
                    && layer.PreviewLayer.PixelSpace != null)
                return layer.PreviewLayer;

            return layer;
        }

        /// <summary>
        /// The alternate is the next layer id on the same bus: layer 4 on Preview gives Preview
        /// layer 5.
        /// </summary>
        public Common.LayerBase? GetAlternateLayer(Common.LayerBase layer) => GetLayer(layer.ActiveBus, layer.LayerID + 1);

        public Common.LayerBase? GetStereoAlternateLayer(Common.LayerBase layer)
        {
            // Returns the next layer only when this layer is a stereo primary and the next layer's
            // input config marks it as this layer's alternate eye.
            if (layer.IsStereoPrimary()
                    && GetAlternateLayer(layer) is Common.LayerBase alt
                    && alt.InputConfig.IsStereoAlternateTo(layer.InputConfig))
                return alt;

            return null;
        }

        public virtual IList<Common.LayerBase> GetVisibleLayers()
        {
            var list = new List<Common.LayerBase>();

            if (hal != null)
            {
                // A layer and its own preview layer can both be in the result when both are
                // visible.
                foreach (var layer in hal.Layers)
                {
                    if (layer.IsVisible)
                        list.Add(layer);

                    if (layer.PreviewLayer?.IsVisible == true)
                        list.Add(layer.PreviewLayer);
                }
            }

            return list;
        }

        /// <summary>
        /// Collects distinct source names, first from visible layers, skipping layers whose input
        /// is in stacked stereo mode, and then from aux outputs. It returns them in that order as
        /// `Source` objects.
        /// </summary>
        public List<Common.Source> GetCurrentUsedSources()
        {
            var names = new List<string>();

            foreach (var layer in GetVisibleLayers())
            {
                if (layer.CurrentSource.IsNotNullOrEmpty()
                        && layer.InputConfig?.StereoMode != InputStereoMode.Stacked
                        && !names.Contains(layer.CurrentSource))
                {
                    names.Add(layer.CurrentSource);
                }
            }

            if (hal != null)
                foreach (var output in hal.Outputs)
                {
                    var config = output.Config; // call GetOutputConfigData only once
                    // An aux source counts only when the output is in aux mode, its source name is
                    // not yet listed, and its patch is valid for that output's frame.
                    if (config.Mode == OutputMode.Aux
                            && config is Common.IOutputConfigAux ocAux
                            && ocAux.AuxSource.IsNotNullOrEmpty()
                            && !names.Contains(ocAux.AuxSource)
                            && SourcePatchIsValid(Sources[ocAux.AuxSource], output.FrameID))
                    {
                        names.Add(ocAux.AuxSource);
                    }
                }

            // Names that resolve to null in `Sources` are dropped instead of being returned as
            // null entries.
            return names.Select(s => Sources[s]).Where(s => s != null).ToList();
        }

        public List<Common.Source> GetSourcesOnCueWith(string sourceName, int scriptID)
        {
            // pass a script id to check that single script
            if (scriptID > -1)
                return GetSourcesOnCueWith(sourceName, GetScriptFile(scriptID));

            // -1 indicates check all scripts
            var cueWithSources = new List<Common.Source>();
            // Results are concatenated per script, and duplicates are removed only inside each
            // script, so a source can appear more than once across scripts.
            foreach (var script in scriptMgr.Scripts)
            {
                cueWithSources.AddRange(GetSourcesOnCueWith(sourceName, script));
            }
            return cueWithSources;
        }
        
        /// <summary>
        /// Finds the first source element using `sourceName` and returns the other sources whose
        /// cue range overlaps it. Taking that element as cues 10 to 20, an element at 5 to 12 (off
        /// cue inside), 15 to 30 (on cue inside) or 0 to 40 (spanning) is included, while 21 to 30
        /// is not.
        /// </summary>
        public List<Common.Source> GetSourcesOnCueWith(string sourceName, Elements.ScriptFile? script)
        {
            var sources = new List<Common.Source>();

            if (script != null)
            {
                var elements = script.Elements.Values.OfType<Elements.ElementSource>();
                var element = elements.FirstOrDefault(e => e.Source == sourceName);

                if (element != null)
                {
                    // The `Where` is evaluated lazily during this loop, so the `sources.Any` check
                    // sees sources added in earlier iterations and keeps names unique.
                    foreach (var otherElement in 
                       elements.Where
                           (e =>
                                e.Source != sourceName
                                    && !sources.Any(s => s.Name == e.Source)
                                    && (e.OnCue >= element.OnCue && e.OnCue <= element.OffCue
                                            || e.OffCue >= element.OnCue && e.OffCue <= element.OffCue
                                            || e.OnCue <= element.OnCue && e.OffCue >= element.OffCue)))
                    {
                        // Element source names missing from `Sources` are skipped rather than
                        // added as null.
                        if (Sources.ContainsID(otherElement.Source))
                        {
                            sources.Add(Sources[otherElement.Source]);
                        }
                    }
                }
            }

            return sources;
        }

        /// <summary>
        /// Gathers the distinct names of input-type contents across every element of every script,
        /// in first-seen order.
        /// </summary>
        public List<string> GetScriptSourceNames()
        {
            var list = new List<string>();

            foreach (var script in scriptMgr.Scripts)
            {
                foreach (var element in script.Elements.Values)
                {
                    foreach (var content in element.Contents.Values)
                        if (content.Type == ContentType.Input && !list.Contains(content.Name))
                            list.Add(content.Name);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the distinct known sources used by relative (non-absolute) scripts.
        /// </summary>
        public List<Common.Source> GetRelativeScriptSources(int ignoredLayerId)
        {
            var list = new List<Common.Source>();

            foreach (var script in scriptMgr.Scripts.Where(s => !s.IsAbsolute))
            {
                var elements = script.Elements.Values
                                             .OfType<Elements.ElementSource>();

                // A whole script is skipped when any of its source elements starts on
                // `ignoredLayerId`; a negative id disables the skip.
                if (ignoredLayerId >= 0 && elements.Any(es => es.StartLayer == ignoredLayerId))
                {
                    continue;
                }

                foreach (var element in elements)
                {
                    if (Sources.ContainsID(element.Source) && !list.Any(s => s.Name == element.Source))
                    {
                        list.Add(Sources[element.Source]);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns false only when the source goes through an internal-crosspoint router and
        /// another currently used source with a different name occupies the same router input. A
        /// missing router HAL, an unknown source, or a router that is not found or not internal
        /// always allows the add.
        /// </summary>
        public bool IsAddingSourceToPixelSpaceAllowed(MixerBus bus, int targetLayerID, string sourceName)
        {
            if (routerHAL != null)
            {
                var source = GetSource(sourceName);

                if (source != null)
                {
                    var router = routerHAL.Routers.Values
                                     .FirstOrDefault(r => r.Id == source.RouterID);

                    if (router == null || !router.IsInternalCrosspoint())
                        return true;

                    // The list holds sources on visible layers and aux outputs, across both buses.
                    var selectedSources = GetCurrentUsedSources();

                    // remove the source at toLayerID 
                    if (targetLayerID > -1)
                    {
                        var targetLayer = GetLayer(bus, targetLayerID);
                        if (targetLayer != null && targetLayer.IsVisible && !string.IsNullOrEmpty(targetLayer.CurrentSource))
                        {

                            // Putting the same source back on its own layer is always allowed.
                            if (sourceName == targetLayer.CurrentSource)
                                return true;

                            var currentLayerSource = GetSource(targetLayer.CurrentSource);

                            if (currentLayerSource != null
                                    && selectedSources.Contains(currentLayerSource))
                            {
                                selectedSources.Remove(currentLayerSource);
                            }
                        }
                    }

                    // Example: if source A is on internal router 1 input 4 and B is already in use
                    // on router 1 input 4, adding A returns false unless B sits on the target
                    // layer being replaced.
                    if (selectedSources.Any
                            (s => s.RouterID == source.RouterID
                                    && s.RouterInput == source.RouterInput
                                    && s.Name != source.Name))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the other currently used sources on the same internal-crosspoint router as
        /// `sourceName`. Unlike the check above, the router input is not compared. The result is
        /// empty when there is no router HAL or `sourceName` is not currently used on such a
        /// router.
        /// </summary>
        public IList<Common.Source> GetConflictedSources(string sourceName)
        {
            if (routerHAL != null)
            {
                // The query is lazy and runs again for each source tested in the filter below.
                var internalRouters = 
                        routerHAL.Routers.Values
                            .Where(r => r.IsInternalCrosspoint())
                            .Select(r => r.Id);

                var filteredSources = 
                    GetCurrentUsedSources()
                        .Where(s => internalRouters.Contains(s.RouterID));

                if (filteredSources
                        .FirstOrDefault(s => s.Name == sourceName) is Common.Source source)
                {
                    return
                        filteredSources
                            .Where
                                (s => 
                                        s.RouterID == source.RouterID 
                                            && s.Name != sourceName)
                            .Distinct()
                            .ToList();
                }
            }

            return Array.Empty<Common.Source>();
        }

        /// <summary>
        /// Renames input configs after the sources that reference them. It renames the stored
        /// configs first, then the configs on every layer's program and preview sides, and
        /// reapplies those to the layers.
        /// </summary>
        public virtual void SetInputConfigNamesFromSourceNames()
        {
            try
            {
                // Per-item change notifications are suppressed during the bulk update. The finally
                // block raises a single `InputConfigs` change, even when an exception leaves the
                // update part-done.
                SuppressDataObjectChanged = true;

                var dictionary = new SortedList<int, string>();
                foreach (var source in sources)
                {
                    var id = source.InputConfigID;
                    var name = source.Name;
                    // Sources without a config (-1) or without a name are ignored. When several
                    // sources share a config id, the first one wins.
                    if (id != -1 && !string.IsNullOrEmpty(name) && !dictionary.ContainsKey(id))
                        dictionary.Add(id, name);
                }

                foreach (var ic in inputConfigs)
                {
                    if (dictionary.ContainsKey(ic.Id))
                    {
                        ic.Name = dictionary[ic.Id];
                        SetInputConfig(ic);
                    }
                }

                // go through the layers and check if the input config is there
                var count = GetLayerCount();
                for (var i = 0; i < count; i++)
                {
                    // Program and preview are handled separately because each bus can resolve to a
                    // different layer object for the same index.
                    var ic = GetInputConfigFromLayer(MixerBus.Program, i);
                    if (ic != null
                            && dictionary.ContainsKey(ic.Id))
                    {
                        ic.Name = dictionary[ic.Id];
                        ApplyInputConfig(MixerBus.Program, i, ic);
                    }

                    ic = GetInputConfigFromLayer(MixerBus.Preview, i);
                    if (ic != null && dictionary.ContainsKey(ic.Id))
                    {
                        ic.Name = dictionary[ic.Id];
                        ApplyInputConfig(MixerBus.Preview, i, ic);
                    }
                }
            }
            finally
            {
                SuppressDataObjectChanged = false;
                PerformDataObjectChanged(Common.DataTypes.InputConfigs);
            }
        }

        public virtual void ApplyInputConfig(MixerBus bus, int layerID, Common.InputConfig ic)
        {
            // -1 = current layer
            // 65535 = last used configuration layer (for "configure current source")
            if (layerID == -1 || ic == null)
                return;

            // The configuration layer id targets the input being configured instead of a mixer
            // layer.
            if (layerID == Constants.SourceConfigurationLayerID)
            {
                LastConfigurationInput?.ApplyInputConfig(ic);
            }
            else
            {
                var layer = GetLayer(bus, layerID);
                ApplyInputConfig(layer, ic);
            }
        }

        /// <summary>
        /// Unfreezes the layer and applies the license-adjusted config. When this layer is the
        /// start layer of its last element, it then reapplies each slave layer's own input config,
        /// not `ic`, with the same flags.
        /// </summary>
        public virtual void ApplyInputConfig(Common.LayerBase? layer, Common.InputConfig? ic, 
                                             bool updateInput = true, 
                                             bool updateAlternateEyeIfApplicable = true,
                                             bool applyBorderAndShadow = true)
        {
            if (layer == null || ic == null)
                return;

            layer.IsFrozen = false;
            layer.ApplyInputConfig
                (EnforceLicense(ic), updateInput, updateAlternateEyeIfApplicable, applyBorderAndShadow);

            // apply input config for every slave layer
            if (layer.LastElement is Elements.ElementBase element
                    && element.StartLayer == layer.LayerID
                    && element.Slaves?.Count > 0)
            {
                foreach (var slaveID in element.Slaves.Keys)
                {
                    // Slaves are looked up on the master's active bus.
                    var slaveLayer = GetLayer(layer.ActiveBus, slaveID);

                    if (slaveLayer != null && slaveLayer.InputConfig != null)
                        ApplyInputConfig(slaveLayer, slaveLayer.InputConfig,  
                                updateInput, updateAlternateEyeIfApplicable, applyBorderAndShadow);
                }
            }
        }

        /// <summary>
        /// Null when the layer or its key frame is missing.
        /// </summary>
        public virtual Common.KeyFrame? GetKeyFrameFromLayer(MixerBus bus, int layerID)
            => GetLayer(bus, layerID)?.KeyFrame?.Clone();

        public virtual Common.Source? GetSourceOnLayer(MixerBus bus, int layerID)
        {
            // The configuration layer id maps to the last configured source.
            if (layerID == Constants.SourceConfigurationLayerID)
                return GetSource(LastConfigurationSource);

            if (GetLayer(bus, layerID) is Common.LayerBase layer)
            {
                // When content is set it takes precedence. A content that is not a `Source` yields
                // null, without falling back to `CurrentSource`.
                if (layer.CurrentContent != null)
                    return layer.UnwrapCurrentContent() as Common.Source;

                if (!string.IsNullOrEmpty(layer.CurrentSource))
                    return GetSource(layer.CurrentSource);
            }

            return null;
        }

        public virtual void ClearThumbNailsFromLayers()
        {
            // Uses the `HAL` property, not the `hal` field that the other layer methods read.
            foreach (var layer in HAL.Layers)
                layer.Thumbnail = "";
        }

        public virtual void AssertInputHotPlug(MixerBus bus, int layerID)
        {
            // The configuration input is handled directly and has no slaves.
            if (layerID == Constants.SourceConfigurationLayerID)
            {
                LastConfigurationInput?.AssertHotPlug();
                return;
            }

            DoActionToLayerAndSlaves
                (layer => layer.AssertHotPlug(), bus, layerID);
        }

        public virtual void ResetInput(MixerBus bus, int layerID)
        {
            if (layerID == Constants.SourceConfigurationLayerID)
            {
                LastConfigurationInput?.ResetInput();
                return;
            }

            DoActionToLayerAndSlaves
                (layer => layer.ResetInput(), bus, layerID);
        }

        /// <summary>
        /// Runs the action on the resolved layer, then on each slave of that layer's last element
        /// on the layer's active bus. Slaves run only when this layer is that element's start
        /// layer, and nothing happens if the layer does not resolve.
        /// </summary>
        protected void DoActionToLayerAndSlaves
                (Action<Calrevel.Common.LayerBase> action, 
                 MixerBus bus, 
                 int layerID)
        {
            if (GetLayer(bus, layerID) is Common.LayerBase layer)
            {
                action.Invoke(layer);

                // apply settings for every slave layer
                if (layer.LastElement != null
                        && layer.LastElement.StartLayer == layer.LayerID
                        && layer.LastElement.Slaves != null
                        && layer.LastElement.Slaves.Count > 0)
                {
                    foreach (var slaveID in layer.LastElement.Slaves.Keys)
                    {
                        var slaveLayer = GetLayer(layer.ActiveBus, slaveID);

                        if (slaveLayer != null)
                            action.Invoke(slaveLayer);
                    }
                }
            }
        }

        public virtual void ApplyBitmapBorder(MixerBus bus, int layerID)
        {
            if (GetLayer(bus, layerID) is Common.LayerBase layer)
                layer.ApplyBorderSettings();
        }

        public virtual void ApplyKeyFrame(MixerBus bus, int layerID, Common.KeyFrame? kf, bool updateElement)
        { 
            if (GetLayer(bus, layerID) is not Common.LayerBase layerBase)
                return;

            ApplyKeyFrame(layerBase, kf, updateElement);
        }

        /// <summary>
        /// With a null key frame the layer is left unchanged, but `updateElement` still broadcasts
        /// a modification of the layer's last script.
        /// </summary>
        public virtual void ApplyKeyFrame(Common.LayerBase layer, Common.KeyFrame? kf, bool updateElement)
        { 
            if (layer == null)
                return;

            if (kf != null)
                layer.ApplyKeyFrame(kf, updateElement, true);

            if (updateElement)
                PerformScriptModifiedAndBroadcast(layer.LastScript, true);
        }

        /// <summary>
        /// Applies a keyframe (KF) to the current layer. (does not update stored KF for affected script element)
        /// </summary>
        public virtual void ApplyKeyFrame(MixerBus bus, int layerID, Common.KeyFrame? kf)
        {
            // Passes false, so the stored element key frame is not updated.
            ApplyKeyFrame(bus, layerID, kf, false);
        }

        public void BumpWindows(List<int> layerIDs, Common.LayerRepositionOptions options)
        {
            // With no `layerAlignment` nothing moves, but the scripts are still marked modified
            // when `UpdateElements` is set.
            if (layerAlignment != null)
                layerAlignment.BumpWindows(layerIDs, options);

            if (options.UpdateElements)
                PerformScriptsModified(layerIDs, true);
        }

        public virtual void BumpWindows(List<int> layerIDs, Common.LayerResizeOptions resizeOptions)
        {
            // Returns without effect for a null or empty id list or null options.
            if (layerIDs == null || layerIDs.Count == 0 || resizeOptions == null)
                return;

            if (layerAlignment != null)
                layerAlignment.BumpWindows(layerIDs, resizeOptions);

            if (resizeOptions.UpdateElements)
                PerformScriptsModified(layerIDs, true);
        }

        public virtual void ApplyLayerAlignment(Common.LayerAlignmentOptions options)
        {
            // The pattern requires non-null options with a non-null `LayerIDs`.
            if (options is not { LayerIDs: not null } || layerAlignment == null)
                    return;

            layerAlignment.ApplyLayerAlignment(options);

            if (options.UpdateElements)
                PerformScriptsModified(options.LayerIDs, true);
        }

        public virtual void ApplyTransparency(int layerID, byte transparency)
        {
            // Indexes `hal.Layers` directly, so no bus selection applies here.
            hal?.Layers[layerID]?.ApplyTransparency(transparency, true);
        }

        public virtual byte GetTransparency(int layerID)
        {
            // Yields 0 when there is no hardware layer or no layer at that index.
            return hal?.Layers[layerID]?.Transparency ?? default;
        }

        public virtual bool IsLayerVisible(int layerID)
        {
            return hal?.Layers[layerID]?.IsVisible ?? false;
        }

        /// <summary>
        /// The bus comes from the pixel space, so a preview pixel space resolves the preview-side
        /// layer.
        /// </summary>
        public virtual void AssignLayerToPixelSpace(int layerID, int pixelSpaceID)
        {
            if (GetPixelSpace(pixelSpaceID) is not Common.PixelSpace pixelSpaceData) 
                return;

            var layer = GetLayer(pixelSpaceData.Bus, layerID);
            if (layer == null) return;

            layer.ApplyPixelSpace(pixelSpaceData);
            // also update program layer pixel space when updating preview layer
            if (layer.IsPreviewLayer 
                    && layer.ProgramLayer?.ActiveBus is MixerBus.Preview 
                    && !layer.ProgramLayer.IsVisible)
                layer.ProgramLayer.ApplyPixelSpace(GetProgramPixelSpace(pixelSpaceData.Id));
        }

        public virtual void MoveLayersToPixelSpace(MixerBus bus, List<int> layerIDs, int pixelSpaceID)
        {
            if (layerIDs != null)
            {
                foreach (var layerID in layerIDs)
                    MoveLayertoPixelSpace(bus, layerID, pixelSpaceID);
            }
        }

        /// <summary>
        /// Moves a layer to another pixel space. An invisible layer, or one without a pixel space,
        /// is just reassigned. A visible one keeps its on-screen center by re-expressing it in the
        /// new space's -1..1 coordinates.
        /// </summary>
        public virtual void MoveLayertoPixelSpace(MixerBus bus, int layerID, int pixelSpaceID)
        {
            var layer = GetLayer(bus, layerID);
            var pixelSpaceData = GetPixelSpace(pixelSpaceID);

            if (layer == null || pixelSpaceData == null)
                return;

            // if layer is invisible, no need to try move the layer
            if (!layer.IsVisible || layer.PixelSpace == null)
            {
                AssignLayerToPixelSpace(layerID, pixelSpaceID);
            }
            else
            {
                // The absolute rectangle is read before reassignment, while the layer still
                // belongs to its old pixel space.
                var abs = layer.GetAbsoluteRectangle();
                var center = new Point
                {
                    X = abs.Left + abs.Width / 2.0,
                    Y = abs.Top + abs.Height / 2.0
                };

                var pixelSpaceRect = pixelSpaceData.Rect;

                var kf = GetKeyFrameFromLayer(bus, layerID);
                // Maps the center into -1..1 across the new space. With X = 1920 and Width = 1920,
                // a center at 2880 gives 2 * (960 / 1920) - 1 = 0, the middle, and a center at
                // 1920 gives -1, the left edge.
                kf.HPos = (float)(2.0 * ((center.X - pixelSpaceRect.X) / pixelSpaceRect.Width)) - 1f;
                kf.VPos = (float)(2.0 * ((center.Y - pixelSpaceRect.Y) / pixelSpaceRect.Height)) - 1f;

                AssignLayerToPixelSpace(layerID, pixelSpaceID);
                // The element's stored key frame is not updated by this call.
                ApplyKeyFrame(bus, layerID, kf);
            }
        }
        #endregion

        public virtual void SetRasterSizePos(int layerID, BlendEdgeLocation edge, int delta)
        {
            // Does nothing without a hardware layer or a layer at that index; the edge and delta
            // are passed on unchanged.
            if (hal == null) return;
            var layer = hal.Layers[layerID];
            if (layer == null)
                return;

            layer.SetRasterSizePos(edge, delta);
        }
    }
}
