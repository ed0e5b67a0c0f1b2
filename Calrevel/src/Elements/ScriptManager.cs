/*
 * Scripts are kept here as one ScriptsData object holding saved scripts, command keys and key
 * pages, plus a separate scratchpad script and a dictionary of running scripts keyed by id.
 * RunScript resolves an id to a saved script, the scratchpad, or a multi-script merged from a
 * command key's scripts, records the last cue state and hands the cue to that script, wrapped in
 * PerformScriptRun notifications. Startup subscribes to the system manager's TimeChanged event and
 * Shutdown removes it; each event counts down every running script's frames and runs its next cue
 * when the count reaches zero. ScriptFromScreens and its callers turn current layer state into
 * script elements. Save and Load persist the data, upgrading older XML through
 * UpgradeEventHandler.
 */
using FENVAVEL.Data;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.IO;
using Calrevel.CommandKeys;
using Calrevel.SystemManager;
using Calrevel.Common;
using Calrevel.Extensions;

namespace Calrevel.Elements
{
    [Serializable]
    [XmlSerializer(Version = 1)]
    public class ScriptManager
    {
        /// <summary>
        /// Id of the script last passed to a script's Run, or -1 after ClearAll;
        /// DisconnectLayersFromScripts reads it to copy that script into the scratchpad.
        /// </summary>
        public int LastScriptID { get; set; } = -1;
        /// <summary>
        /// Cue last run by RunScript, or -1 when nothing was run or after ClearAll.
        /// </summary>
        public int LastScriptCue { get; set; } = -1;
        /// <summary>
        /// Name of the cue after the last run cue, or empty when that cue is missing or has no
        /// name.
        /// </summary>
        public string NextCueLabel { get; set; } = string.Empty;
        /// <summary>
        /// Number of cue entries in the last run script, or -1 when none was run.
        /// </summary>
        public int LastScriptCueCount { get; set; } = -1;

        /// <summary>
        /// System manager used for layers, sources, devices and all change notifications; most
        /// methods use it without a null check, so only Startup, Shutdown and the screen-learning
        /// entry points tolerate a null value.
        /// </summary>
        private SystemMgr sys;
        /// <summary>
        /// Scripts currently running, keyed by script id; the dictionary itself is the lock object
        /// for every guarded access.
        /// </summary>
        private Dictionary<int, ScriptFile> runningList = new Dictionary<int, ScriptFile>();
        /// <summary>
        /// Backing store for Scripts, CommandKeys and CommandKeyPages; Load(ScriptsData) swaps the
        /// whole object, so all three properties change together.
        /// </summary>
        private ScriptsData _scriptsData = new ScriptsData();
        private bool previewOnlyScriptingEnabled;

        /// <summary>
        /// Scratchpad script, kept outside Scripts; GetScript creates it lazily with three default
        /// cues.
        /// </summary>
        private ScriptFile Scratch { get; set; }

        /// <summary>
        /// Script ids index this collection; the shown callers treat a null result from the indexer
        /// as a missing script.
        /// </summary>
        public SortedCollection<ScriptFile> Scripts { get => _scriptsData.Scripts; set => _scriptsData.Scripts = value; }
        public SortedCollection<CommandKey> CommandKeys { get => _scriptsData.CommandKeys; set => _scriptsData.CommandKeys = value; }
        public SortedList<int, string> CommandKeyPages { get => _scriptsData.CommandKeyPages; set => _scriptsData.CommandKeyPages = value; }

        [XmlSerializer(false)]
        public bool PreviewOnlyScriptingEnabled
        {
            // Plain wrapper over the field; nothing else in this class reads it.
            get { return previewOnlyScriptingEnabled; }
            set
            {
                previewOnlyScriptingEnabled = value;
            }
        }

        public ScriptManager(SystemMgr sys)
        {
            // The constructor only stores the system manager; Startup must be called before time
            // changes reach running scripts.
            this.sys = sys;
        }

        public void Startup()
        {
            if (sys != null)
            {
                // Each TimeChanged event drives the frame countdown in systemTimeChanged; calling
                // Startup twice would subscribe the handler twice.
                sys.TimeChanged += systemTimeChanged;
            }
        }
        public void Shutdown()
        {
            if (sys != null)
            {
                sys.TimeChanged -= systemTimeChanged;
            }
        }

        public List<ScriptFile> GetRunningScripts()
        {
            lock (runningList)
            {
                // Returns a copy so callers can enumerate without holding the lock while scripts
                // are added or removed.
                return new List<ScriptFile>(runningList.Values);
            }
        }

        public void AddRunningScript(ScriptFile script)
        {
            lock (runningList)
            {
                // A duplicate id is ignored, so the first instance registered under that id stays
                // in the list.
                if (runningList.ContainsKey(script.Id))
                {
                    return;
                }
                runningList.Add(script.Id, script);
            }
        }

        public void RemoveRunningScript(ScriptFile script)
        {
            lock (runningList)
            {
                // Removal is by id only, so any instance registered under the same id is removed,
                // not just this one.
                if (runningList.ContainsKey(script.Id))
                {
                    runningList.Remove(script.Id);
                }
            }
        }

        public bool IsScriptRunning(int id)
        {
            lock (runningList)
            {
                return runningList.ContainsKey(id);
            }
        }
        public bool IsScriptRunning(ScriptFile script)
        {
            lock (runningList)
            {
                return runningList.ContainsKey(script.Id);
            }
        }

        public void StopAllRunning()
        {
            lock (runningList)
            {
                // Only empties the list; scripts are not told they stopped.
                runningList.Clear();
            }
        }

        public void ClockUpdate(int clockSourceID, TimeCode time)
        {
            // The lock is held while every running script receives the clock update, so those
            // calls must not block on another thread that needs this list.
            lock (runningList)
            {
                foreach (var chase in runningList.Values)
                {
                    chase.ClockUpdate(sys, clockSourceID, time);
                }
            }
        }

        public int SetScript(int id, ScriptFile script)
        {
            // Every script change stops all running scripts first, so a replaced script cannot
            // keep running its old contents.
            StopAllRunning();
            // The scratchpad id replaces the Scratch reference and keeps whatever Id the script
            // carries; any other id is stamped onto the script before it goes into Scripts.
            if (id == (int)ElementsLID.Scratchpad)
            {
                Scratch = script;
            }
            else
            {
                script.Id = id;
                Scripts.Add(script);
            }
            sys.PerformScriptModifiedAndBroadcast(script.Id, true);

            // Returns the script's current revision; SetScript itself does not change it.
            return script.Revision;
        }

        public void IncrementVersion(int scriptID)
        {
            // An id that is not in Scripts falls back to the scratchpad, so an unknown id bumps
            // the scratchpad's revision.
            var script = Scripts[scriptID];
            if (script == null)
            {
                script = Scratch;
            }
            if (script != null)
            {
                script.Revision += 1;
            }
        }

        public ScriptFile GetScript(int id)
        {
            // Negative ids are either the scratchpad or a multi-script id derived from a command
            // key; non-negative ids are looked up in Scripts.
            if (id < 0)
            {
                if (id == (int)ElementsLID.Scratchpad)
                {
                    if (Scratch == null)
                    {
                        // Created on first request with cue 0 named "Preview", cue 1 named
                        // "Program" and an unnamed cue 2, the same layout ClearScratchPad builds.
                        Scratch = new ScriptFile();
                        Scratch.AddCueData(0, new CueData(id: 0, name: "Preview"));
                        Scratch.AddCueData(1, new CueData(id: 1, name: "Program"));
                        Scratch.AddCueData(2, new CueData(id: 2, name: string.Empty));
                    }
                    return Scratch;
                }
                else
                {
                    // A multi-script is rebuilt from its command key on every call and is not
                    // stored, so edits to it are not kept.
                    ScriptFile multiScript = CreateMultiScript(id);

                    return multiScript;
                }
            }
            else
            {
                return Scripts[id];
            }
        }

        /// <summary>
        /// Builds one script by merging, cue by cue, every script listed by a command key,
        /// combining matching elements and letting later scripts cut or replace earlier ones. The
        /// command key id is the absolute id minus 1000, so id -1005 reads command key 5; a missing
        /// key gives null.
        /// </summary>
        private ScriptFile CreateMultiScript(int id)
        {
            CommandKey cmdKey = GetCommandKey(Math.Abs(id) - 1000);
            if (cmdKey == null)
            {
                return null;
            }
            ScriptFile multiScript = new ScriptFile { Id = id, IsAbsolute = cmdKey.Absolute, ClockSourceID = cmdKey.ClockSourceId };
            // Only ids above the scratchpad id are used, and ids that resolve to no script are
            // dropped; the order of ScriptIds sets merge priority.
            List<ScriptFile> scripts = cmdKey.ScriptIds.Where(i => i > (int)ElementsLID.Scratchpad).Select(i => GetScript(i)).Where(c => c != null).ToList();
            List<int> layerIDs = sys.HAL.Layers.Select(l => l.LayerID).ToList();

            foreach (var script in scripts)
            {
                foreach (var cd in script.CueDatas)
                {
                    // A cue id seen before is merged into the existing entry; a new cue id gets a
                    // copy of the source cue data.
                    if (multiScript.CueDatas.ContainsID(cd.Id))
                    {
                        var masterCueData = multiScript.CueDatas[cd.Id];
                        if (!string.IsNullOrEmpty(cd.Name))
                        {
                            masterCueData.Description = cd.Name;
                        }
                        if (!string.IsNullOrEmpty(cd.Description))
                        {
                            masterCueData.Description = cd.Description;
                        }
                        // A later script overrides trigger, days-of-week and jump settings only
                        // when it sets a non-empty value, so empty settings never erase earlier
                        // ones.
                        if (cd.TriggerTime != null && cd.TriggerTime.GetTotalSeconds() > 0)
                        {
                            masterCueData.TriggerTime = cd.TriggerTime;
                        }
                        if (cd.TriggerType != CueTrigger.None)
                        {
                            masterCueData.TriggerType = cd.TriggerType;
                        }
                        if (cd.TriggerDaysOfWeek != 0)
                        {
                            masterCueData.TriggerDaysOfWeek = cd.TriggerDaysOfWeek;
                        }
                        if (cd.JumpType != JumpType.None)
                        {
                            masterCueData.JumpType = cd.JumpType;
                            // JumpTo is copied only together with a non-None JumpType, so a target
                            // without a type is never taken.
                            masterCueData.JumpTo = cd.JumpTo;
                        }
                        // Function keys and play items are unioned; for a play item key already
                        // present, the first script's value wins.
                        foreach (var fk in cd.FunctionKeyIDs)
                        {
                            if (!masterCueData.FunctionKeyIDs.Contains(fk))
                            {
                                masterCueData.FunctionKeyIDs.Add(fk);
                            }
                        }
                        foreach (var item in cd.PlayItems)
                        {
                            if (!masterCueData.PlayItems.ContainsKey(item.Key))
                            {
                                masterCueData.PlayItems.Add(item.Key, item.Value);
                            }
                        }
                    }
                    else
                    {
                        multiScript.AddCueData(cd.Id, new CueData(cd));
                    }
                    var elements = script.GetElementsIntersectingCue(cd.Id);
                    foreach (var srcElement in elements)
                    {
                        // Elements that began before this cue are skipped, so each source element
                        // is handled once, at its start cue.
                        if (cd.Id > srcElement.StartCue)
                        {
                            continue;
                        }
                        // Looks for an element already occupying the source element's start cue
                        // and start layer in the merged script.
                        ElementBase destElement = multiScript.GetElementIntersecting(srcElement.StartCue, srcElement.StartLayer);
                        if (destElement == null)
                        {
                            multiScript.AddElement(srcElement.Clone());
                        }
                        else
                        {
                            // Elements combine only when types match and either both are Off
                            // elements, both are mixers on the same start layer, or both are
                            // sources or stills whose first content entries compare equal.
                            if (destElement.Type == srcElement.Type && (srcElement.Type == ElementType.Off || (srcElement.Type == ElementType.Mixer && srcElement.StartLayer == destElement.StartLayer) || ((srcElement.Type == ElementType.Source || srcElement.Type == ElementType.Still) && srcElement.Contents[0] == destElement.Contents[0])))
                            {
                                // combine elements
                                if (srcElement is ElementOff)
                                {
                                    // Extent is how far the source Off element's layer span
                                    // reaches past the existing one's end. Example: existing
                                    // layers start 2 with 3 layers (end 5), source starts 2 with 5
                                    // layers (end 7), extent 2, so the existing element grows to 5
                                    // layers.
                                    int extent = (srcElement.StartLayer + srcElement.NumLayers) - (destElement.StartLayer + destElement.NumLayers);
                                    if (extent > 0)
                                    {
                                        // The element leaves the collection under its current sort
                                        // key before its span changes and is added back afterwards
                                        // rather than being edited in place.
                                        multiScript.RemoveElement(destElement.GetSortKey());
                                        destElement.NumLayers = (ushort)(destElement.NumLayers + extent);
                                        multiScript.AddElement(destElement);
                                    }
                                }
                                else
                                {
                                    // cueOffset maps source cue indices onto the existing element;
                                    // offCueExtent is how many cues the source runs past the
                                    // existing element's end, and only a positive value lengthens
                                    // it.
                                    int cueOffset = srcElement.StartCue - destElement.StartCue;
                                    int offCueExtent = srcElement.OffCue - destElement.OffCue;
                                    if (offCueExtent > 0)
                                    {
                                        multiScript.RemoveElement(destElement.GetSortKey());
                                        destElement.NumCues = (ushort)(destElement.NumCues + offCueExtent);
                                        multiScript.AddElement(destElement);
                                    }
                                    bool isMixer = srcElement is ElementMixer;
                                    // Key frames are copied for indices up to NumCues minus 2,
                                    // shifted by cueOffset. Example: source starting one cue later
                                    // with 3 cues copies indices 0 and 1 to indices 1 and 2.
                                    for (int i = 0; i < srcElement.NumCues - 1; i++)
                                    {
                                        KeyFrame kf = srcElement.GetKeyFrame(i);
                                        if (kf != null)
                                        {
                                            destElement.AddKeyFrame(i + cueOffset, kf);
                                        }
                                        if (isMixer)
                                        {
                                            // For mixers, content index 1 is skipped on both the
                                            // source and the destination side, and content is
                                            // written only when the destination entry is a
                                            // different object.
                                            if (i != 1)
                                            {
                                                ContentData src = srcElement.Contents[i];
                                                if (src != null)
                                                {
                                                    if (i + cueOffset != 1)
                                                    {
                                                        ContentData dest = destElement.Contents[i + cueOffset];
                                                        if (dest != src)
                                                        {
                                                            destElement.AddContent(i + cueOffset, src);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An Off element wider than the incoming element has its start
                                // moved up by the incoming layer count and its width reduced by
                                // the same. Example: start 0 with 4 layers and a 2-layer incoming
                                // element becomes start 2 with 2 layers.
                                if (destElement is ElementOff && destElement.NumLayers - srcElement.NumLayers > 0)
                                {
                                    multiScript.RemoveElement(destElement.GetSortKey());
                                    destElement.StartLayer = (ushort)(destElement.StartLayer + srcElement.NumLayers);
                                    destElement.NumLayers = (ushort)(destElement.NumLayers - srcElement.NumLayers);
                                    multiScript.AddElement(destElement);
                                }
                                else
                                {
                                    // Otherwise the existing element is cut to end at this cue
                                    // when more than one cue separates them, or removed outright.
                                    // Example: existing start 3 and cue 6 give 3 cues kept; cue 4
                                    // removes it.
                                    if (cd.Id - destElement.StartCue > 1)
                                    {
                                        multiScript.RemoveElement(destElement.GetSortKey());
                                        destElement.NumCues = (ushort)(cd.Id - destElement.StartCue);
                                        multiScript.AddElement(destElement);
                                    }
                                    else
                                    {
                                        multiScript.RemoveElement(destElement.GetSortKey());
                                    }
                                }
                                // In every non-combining case the incoming element is added as a
                                // clone, so the source script's elements are never shared with the
                                // merged script.
                                multiScript.AddElement(srcElement.Clone());
                            }
                        }
                    }
                }
            }

            return multiScript;
        }

        public bool Save()
        {
            TraceQueue.Info(this, "Saving Scrips...");
            // Writes the whole ScriptsData, including command keys and pages, to the fixed file
            // name; the scratchpad is not part of it.
            if (_scriptsData.Save(Constants.ScriptFileName))
            {
                TraceQueue.Debug(this, "Saving Scripts Complete.");
                return true;
            }
            else
            {
                TraceQueue.Error(this, "Failed to save Scripts.");
                return false;
            }
        }

        public void Load()
        {
            // Data is cleared before the file check, so a missing or unreadable file leaves an
            // empty set rather than the previous scripts.
            ClearAll();
            if (File.Exists(Constants.ScriptFileName))
            {
                TraceQueue.Info(this, "Loading Scripts...");
                // Passes UpgradeEventHandler so XML written by an older ScriptsData version is
                // rewritten before deserialising.
                if (_scriptsData.Load(true, UpgradeEventHandler))
                    TraceQueue.Debug(this, "Loading Scripts Complete.");
                else
                    TraceQueue.Error(this, "Failed to load Scripts.");
            }
            else
            {
                TraceQueue.Info(this, "Scripts file not found. Loading defaults.");
            }
        }

        private void UpgradeEventHandler(XmlSerializer sender, UpgradeEventArgs args)
        {
            // Only the ScriptsData upgrade to version 1 is handled; other types and versions leave
            // UpgradedData untouched.
            if (args.Type == typeof(ScriptsData))
            {
                if (args.ToVersion == 1)
                {
                    var serializer = new XmlSerializer();
                    XElement data = args.CurrentData;
                    // for any script elements that are oldstyle StringData, convert to actual Contents (which we should have added for this occasion)
                    List<XElement> srcElements = data.XPathSelectElements("./Scripts/Item/Elements/Item/Value/Sources").ToList();
                    foreach(XElement srcElement in srcElements)
                    {
                        // Each Sources node holds a map from content index to input name; every
                        // entry becomes an Input content at the same index under a new Contents
                        // node.
                        SortedList<int, string> srcs = serializer.Deserialize<SortedList<int, string>>(srcElement, true);
                        if (srcs.Count > 0)
                        {
                            ContentList contents = new ContentList();
                            foreach (var src in srcs)
                            {
                                contents.Add(src.Key, new ContentData(ContentType.Input, src.Value));
                            }
                            srcElement.Parent.Add(new XElement("Contents", serializer.SerializeToXml(contents).Elements()));
                            // The Sources node is removed only when it had entries; an empty one
                            // stays in place.
                            srcElement.Remove();
                        }
                    }

                    // Each non-empty FileName gains a Contents node with one Still entry at index
                    // 0 holding just the file name part, so "stills/logo.png" becomes "logo.png";
                    // the FileName node itself stays.
                    srcElements = data.XPathSelectElements("./Scripts/Item/Elements/Item/Value/FileName").ToList();
                    foreach (XElement srcElement in srcElements)
                    {
                        if (srcElement.Value.IsNotNullOrEmpty())
                        {
                            ContentList contents = new ContentList();
                            contents[0] = new ContentData(ContentType.Still, Path.GetFileName(srcElement.Value));
                            srcElement.Parent.Add(new XElement("Contents", serializer.SerializeToXml(contents).Elements()));
                        }
                    }
                    args.UpgradedData = data;
                }
            }
        }

        /// <summary>
        /// Only scripts whose EditSource reports a change are notified; this variant also
        /// broadcasts, while EditSource below uses PerformScriptModified only. The scratchpad is
        /// not in Scripts and is not edited here.
        /// </summary>
        public void EditSourceAndBroadcastModifiedScripts(string origName, Source editedSource)
        {
            foreach (var s in Scripts)
            {
                if(s.EditSource(origName, editedSource))
                    sys.PerformScriptModifiedAndBroadcast(s.Id, true);
            }
        }

        public void EditSource(string origName, Source editedSource)
        {
            foreach (var s in Scripts)
            {
                if (s.EditSource(origName, editedSource))
                    sys.PerformScriptModified(s.Id, true);
            }
        }

        /// <summary>
        /// Renames a still across every saved script, notifying and broadcasting only for scripts
        /// that changed.
        /// </summary>
        public void EditStill(string stillName, string newName)
        {
            foreach (var s in Scripts)
            {
                if (s.EditStill(stillName, newName))
                    sys.PerformScriptModifiedAndBroadcast(s.Id, true);
            }
        }

        public void RunScript(int scriptID, int cue)
        {
            // Triggers are enabled by default.
            RunScript(scriptID, cue, true);
        }

        public void RunScript(int scriptID, int cue, bool enableTriggers)
        {
            // A negative cue returns before any notification or state change.
            if (cue < 0)
            {
                // this should never happen
                return;
            }

            // All running scripts are stopped when another script is already running and this one
            // is not, or always when triggers are disabled.
            if ((!IsScriptRunning(scriptID) && runningList.Count > 0) || !enableTriggers)
            {
                StopAllRunning();
            }

            ScriptFile s = null;
            if (scriptID < 0)
            {
                if (scriptID == (int)ElementsLID.Scratchpad)
                {
                    s = Scratch;
                }
                else
                {
                    s = CreateMultiScript(scriptID);
                }
            }
            else
            {
                s = Scripts[scriptID];
            }
            int origID = scriptID;
            // For any script other than the scratchpad, the temporary live-update block is lifted.
            // When live updates are off, the resolved script is cloned into the scratchpad and
            // scriptID switches to the scratchpad id, while origID keeps the requested id for Run.
            if (scriptID != (int)ElementsLID.Scratchpad)
            {
                sys.LiveUpdatesTemporaryDisabled = false;
                if (s != null && !sys.LiveUpdatesEnabled)
                {
                    s = s.Clone();
                    s.Id = scriptID = (int)ElementsLID.Scratchpad;
                    Scratch = s;
                    sys.PerformScriptModifiedAndBroadcast(scriptID, false);
                }
            }

            // PerformScriptRun is sent with false before the run and with true after it.
            sys.PerformScriptRun(scriptID, cue, false);

            if (s != null)
            {
                var startCue = s.GetCueData(cue);
                // A Direct jump from the requested cue is followed only when the target cue exists
                // and has no jump of its own, so at most one jump is taken. The wait for the cue
                // before this one is resolved first, then the target cue runs recursively and this
                // call returns without its own closing PerformScriptRun, which the recursive call
                // sends.
                if (startCue != null && startCue.JumpType == JumpType.Direct)
                {
                    var jumpToCue = s.GetCueData(startCue.JumpTo);
                    if (jumpToCue != null && jumpToCue.JumpType == JumpType.None)
                    {
                        s.ResolveWaitXTimeIfNeeded(sys, cue - 1);
                        // scriptID may already be the scratchpad here, so the jump runs on the
                        // clone made above, not on the original script.
                        RunScript(scriptID, startCue.JumpTo, enableTriggers);
                        return;
                    }
                }

                LastScriptID = scriptID;
                LastScriptCue = cue;
                // Last cue state is recorded before Run so the next cue's name is known even if
                // Run changes the running list.
                LastScriptCueCount = s.CueDatas.Count;
                var nextCue = s.GetCueData(cue + 1);
                if (nextCue != null && nextCue.Name != null && nextCue.Name != string.Empty)
                    NextCueLabel = nextCue.Name;
                else
                    NextCueLabel = string.Empty;

                s.Run(sys, origID, cue, enableTriggers);
            }
            else
            {
                // When no script was found, all last-run state is reset, and the script id is set
                // to None rather than -1.
                LastScriptID = (int)ElementsLID.None;
                LastScriptCue = -1;
                NextCueLabel = string.Empty;
                LastScriptCueCount = -1;
            }
            sys.PerformScriptRun(scriptID, cue, true);
        }

        public void ClearAll()
        {
            StopAllRunning();
            // The scratchpad keeps its cues and only loses its elements; last-run state goes back
            // to -1.
            _scriptsData.Clear();
            LastScriptID = -1;
            LastScriptCue = -1;
            NextCueLabel = string.Empty;
            LastScriptCueCount = -1;
            if (Scratch != null)
            {
                Scratch.Elements.Clear();
            }
            sys.PerformDataObjectChanged(DataTypes.CommandKeys);
        }

        public int GetNextScriptID()
        {
            if (Scripts.Count == 0)
            {
                // With no scripts the first id is one above None; otherwise it is one above the
                // highest key. Example: keys 1, 4 and 7 give 8.
                return (int)ElementsLID.None + 1;
            }
            return Scripts.Keys[Scripts.Count - 1] + 1;
        }

        /// <summary>
        /// The new id comes from the collection without reserving it, so two calls before an add
        /// can return the same id.
        /// </summary>
        public int GetCommandKeyNewIdWithoutAddingToList() => CommandKeys.GetNewID();

        public void SetCommandKey(CommandKey key)
        {
            CommandKeys.Add(key);
            // When the key points at a script, the script takes the key's absolute flag and clock
            // source and is stored again through SetScript, which stops all running scripts and
            // broadcasts the change.
            if (key is CommandKey cKey && cKey.ScriptID > (int)ElementsLID.None)
            {
                var script = GetScript(cKey.ScriptID);
                if (script != null)
                {
                    script.IsAbsolute = cKey.Absolute;
                    script.ClockSourceID = cKey.ClockSourceId;
                    SetScript(script.Id, script);
                }
            }
            sys.PerformDataObjectChanged(DataTypes.CommandKeys);
        }

        public void RemoveCommandKey(int id)
        {
            var sKey = CommandKeys[id];
            if (sKey != null)
            {
                CommandKeys.Remove(id);
                var scriptId = sKey.ScriptID;
                // The script is deleted only when no remaining key refers to it, so shared scripts
                // survive until their last key goes.
                if (!CommandKeys.Any(c => c.ScriptID == scriptId))
                {
                    if (Scripts.Remove(scriptId))
                    {
                        sys.PerformScriptModifiedAndBroadcast(scriptId, true);
                    }
                }
                sys.PerformDataObjectChanged(DataTypes.CommandKeys);
            }
        }

        public CommandKey GetCommandKey(int id)
        {
            var sKey = CommandKeys[id];
            if (sKey != null && sKey.ScriptID > (int)ElementsLID.None)
            {
                // Reading a key refreshes it from its script, the reverse direction of
                // SetCommandKey.
                UpdateCommandKeyFromScript(sKey);
            }
            return sKey;
        }

        /// <summary>
        /// Refreshes every script-backed key before returning the live collection, not a copy.
        /// </summary>
        public SortedCollection<CommandKey> GetCommandKeys()
        {
            foreach (var sKey in CommandKeys)
            {
                if (sKey != null && sKey.ScriptID > (int)ElementsLID.None)
                {
                    UpdateCommandKeyFromScript(sKey);
                }
            }
            return CommandKeys;
        }

        private void UpdateCommandKeyFromScript(CommandKey sKey)
        {
            var script = GetScript(sKey.ScriptID);
            if (script != null)
            {
                // Keys marked multiple keep their own script type; all script-backed keys take the
                // script's clock source.
                if (!sKey.IsMultiple)
                    sKey.UpdateScriptType(script.IsAbsolute);
                sKey.ClockSourceId = script.ClockSourceID;
            }
        }

        public SortedList<int, string> GetCommandKeyPages()
        {
            return CommandKeyPages;
        }

        public void SetCommandKeyPage(int id, string name)
        {
            // Adds a page or renames an existing one, then notifies a command key change.
            if (CommandKeyPages.ContainsKey(id))
            {
                CommandKeyPages[id] = name;
            }
            else
            {
                CommandKeyPages.Add(id, name);
            }
            sys.PerformDataObjectChanged(DataTypes.CommandKeys);
        }

        public void RemoveCommandKeyPage(int id)
        {
            if (CommandKeyPages.ContainsKey(id))
            {
                // The notification is sent only when a page was actually removed.
                CommandKeyPages.Remove(id);
                sys.PerformDataObjectChanged(DataTypes.CommandKeys);
            }
        }

        public void ScreensToCmdKey(int id, bool isAbsolute)
        {
            ScreensToCmdKey(id, isAbsolute, true);
        }
        /// <summary>
        /// Learns both preview and program layers into a fresh script at cue 1, replaces any script
        /// with this id, and points every layer at it with its cue offset reset to -1.
        /// </summary>
        public void ScreensToCmdKey(int id, bool isAbsolute, bool learnAsMixers)
        {
            if (sys == null)
            {
                return;
            }
            ScriptFile layout = new ScriptFile();
            layout.Id = id;
            layout.IsAbsolute = isAbsolute;
            ScriptFromScreens(layout, 1, true, true, learnAsMixers);
            // Removing first makes the add a replacement even when the id already exists.
            Scripts.Remove(id);
            Scripts.Add(layout);

            foreach (var layer in sys.HAL.Layers)
            {
                layer.LastScript = id;
                layer.LastCueOffset = -1;
            }
            sys.PerformScriptModifiedAndBroadcast(id, false);
        }

        public void DisconnectLayersFromScripts()
        {
            if (sys == null || sys.HAL == null || sys.HAL.Layers == null)
            {
                return;
            }

            // Running scripts stop before layers forget which script they came from.
            StopAllRunning();

            foreach (var layer in sys.HAL.Layers)
            {
                layer.ClearLastScript();
                // Preview layers are cleared too when present, so neither bus stays linked to a
                // script.
                layer.PreviewLayer?.ClearLastScript();
            }
            
            // if scratchpad is own script then force a save - this will trigger a preview update as well
            if (LastScriptID != (int)ElementsLID.None)
            {
                ScriptFile escape = GetScript(LastScriptID);
                if (escape != null)
                {
                    // The last run script is cloned into the scratchpad through SetScript, which
                    // stops running scripts and broadcasts the scratchpad change; a clone keeps
                    // later scratchpad edits away from the saved script.
                    escape = escape.Clone();
                    escape.Id = (int)ElementsLID.Scratchpad;
                    SetScript((int)ElementsLID.Scratchpad, escape);
                }
            }
        }

        public void ScreensToScratchPad(bool learnAsMixers)
        {
            if (sys == null)
            {
                return;
            }

            ScriptFile layout = new ScriptFile();
            layout.Id = (int)ElementsLID.Scratchpad;
            // The new scratchpad keeps the old one's absolute flag, and is absolute when none
            // existed.
            layout.IsAbsolute = Scratch == null || Scratch.IsAbsolute;
            ScriptFromScreens(layout, 1, true, true, learnAsMixers);
            Scratch = layout;

            DisconnectLayersFromScripts();

            sys.PerformScriptModifiedAndBroadcast((int)ElementsLID.Scratchpad, false);
        }

        public void ClearScratchPad()
        {
            // Builds the same three default cues as the lazily created scratchpad, always
            // absolute, then detaches layers from scripts.
            ScriptFile layout = new ScriptFile();
            layout.Id = (int)ElementsLID.Scratchpad;
            layout.IsAbsolute = true;
            layout.AddCueData(0, new CueData(id: 0, name: "Preview"));
            layout.AddCueData(1, new CueData(id: 1, name: "Program"));
            layout.AddCueData(2, new CueData(id: 2, name: string.Empty));
            Scratch = layout;

            DisconnectLayersFromScripts();

            sys.PerformScriptModifiedAndBroadcast((int)ElementsLID.Scratchpad, true);
        }

        public void Load(ScriptsData data)
        {
            // The old data is cleared even when the new data is null, which leaves an empty set
            // without notifications.
            ClearAll();
            if (data == null)
            {
                return;
            }
            // The given object becomes the live store, so later edits here change the caller's
            // instance too.
            _scriptsData = data;
            sys.PerformScriptModifiedAndBroadcast((int)ElementsLID.Scratchpad, true);
            sys.PerformDataObjectChanged(DataTypes.CommandKeys);
        }

        public ScriptsData GetScriptsData()
        {
            return _scriptsData;
        }

        // would love to put this in ScriptFile, but it needs access to System Manager to get current layers
        public void ScriptFromScreens(ScriptFile script, int learnStartCue, bool learnPreview, bool learnProgram, bool learnAsMixers)
        {
            // A null script is ignored; otherwise layers are learned in order as mix effects, then
            // two-layer mixers, then single sources or stills, each layer used at most once.
            if (script == null)
            {
                return;
            }
            // make sure we have enough cues to learn
            while (script.CueDatas.Count < learnStartCue + 2)
            {
                int count = script.CueDatas.Count;
                if (count == 0)
                    script.AddCueData(count, new CueData(id: count, name: "Preview"));
                else if (count == 1)
                    script.AddCueData(count, new CueData(id: count, name: "Program"));
                else
                    script.AddCueData(count, new CueData(id: count, name: string.Empty));
            }

            int totalLayerCount = sys.GetLayerCount();

            // collect relevant layers
            Dictionary<int, LayerBase> layers = new Dictionary<int, LayerBase>(totalLayerCount);
            List<int> lIds = new List<int>();
            for (int i = 0; i < totalLayerCount; i++)
            {
                // Layers come from the program bus when learnProgram is set, else from preview;
                // hidden layers, layers without a pixel space and stereo-alternate inputs are
                // skipped.
                var layer = sys.GetLayer(learnProgram ? MixerBus.Program : MixerBus.Preview, i);
                if (layer == null || !layer.IsVisible || layer.PixelSpace == null) continue;
                InputConfig inputConfig = layer.InputConfig;
                if (inputConfig != null && inputConfig.StereoMode.IsStereoAlternate()) continue;
                // Layers whose pixel space is a preview space are kept only when learnPreview is
                // set; all others only when learnProgram is set.
                if (sys.PreviewPixelSpaces.ContainsValue(layer.PixelSpace.Id))
                {
                    if (learnPreview)
                    {
                        layers.Add(layer.LayerID, layer);
                    }
                }
                else if (learnProgram)
                {
                    layers.Add(layer.LayerID, layer);
                }
            }

            // remove slaves
            lIds = layers.Keys.ToList();
            // A layer's slaves are dropped from the set; after any removal the key list is rebuilt
            // and the same index is checked again, because positions may have shifted.
            for (int i = 0; i < lIds.Count;)
            {
                int lId = lIds[i];
                var layer = layers[lId];
                bool removedSlave = false;
                if (layer.Slaves != null && layer.Slaves.Count > 0)
                {
                    foreach (var slave in layer.Slaves)
                    {
                        if (layers.ContainsKey(slave.Id))
                        {
                            layers.Remove(slave.Id);
                            removedSlave = true;
                        }
                    }
                }
                if (removedSlave)
                {
                    lIds = layers.Keys.ToList();
                }
                else
                {
                    i++;
                }
            }

            // create mixeffects
            lIds = layers.Keys.ToList();
            // The index advances only when no element was added; an added layer is removed and the
            // key list rebuilt, so the same index then names the next layer.
            for (int i = 0; i < layers.Count;)
            {
                var lId = lIds[i];
                var layer = layers[lId];
                var me = layer.CurrentContent as MixEffectBase;
                if (me != null)
                {
                    IVideoContent source = layer.UnwrapCurrentContent(); // what's our current source
                    if (source == null)
                    {
                        // A layer with no unwrapped source falls back to the first system source,
                        // adding a default source first when the system has none.
                        if (sys.Sources.Count == 0)
                        {
                            sys.AddSource(new Source("DefaultSource", -1, -1, 0), true);
                        }
                        source = sys.Sources.First();
                    }
                    PixelSpace pSpace = null;
                    // Preview layers use their mapped program pixel space; a layer without one is
                    // skipped and left for later stages.
                    if (sys.PreviewPixelSpaces.ContainsValue(layer.PixelSpace.Id))
                        pSpace = sys.PreviewPixelSpaces.GetProgramPixelSpace(layer.PixelSpace.Id);
                    else
                        pSpace = layer.PixelSpace;
                    if (pSpace == null)
                    {
                        i++;
                        continue;
                    }
                    ElementMixEffect elem = new ElementMixEffect { StartCue = (ushort)learnStartCue, NumCues = 2, StartLayer = (ushort)lId, Name = "Mix Effect", Thumbnail = source.Thumbnail, PixelSpaceID = pSpace.Id, MixEffectID = me.Id };

                    elem.AddContent(0, new ContentData(source.ToContentType(), source.Name));
                    elem.AddKeyFrame(0, layer.KeyFrame);
                    // add slaves to element if we can
                    if (layer.Slaves != null && layer.Slaves.Count > 0)
                    {
                        elem.Slaves.Add(layer.Slaves);
                    }
                    // Check if conflicts
                    if (script.BusinessLogicCanDrop(elem.StartCue, elem.StartLayer, elem, totalLayerCount))
                    {
                        script.AddElement(elem);
                        layers.Remove(layer.LayerID);
                        lIds = layers.Keys.ToList();
                        continue;
                    }
                }
                i++;
            }

            // create mixers
            if (learnAsMixers)
            {
                var devices = sys.GetDevices();
                if (devices != null)
                {
                    foreach (var dev in devices)
                    {
                        if (dev == null || dev.Type != DeviceTypes.MIXR)
                        {
                            continue;
                        }
                        int LayerID = dev.TopLayer;
                        int LayerID2 = dev.BotLayer;
                        // A mixer is learned only when exactly one of its two layers is still
                        // collected; both present or both absent skips it.
                        if (layers.ContainsKey(LayerID) && layers.ContainsKey(LayerID2)) // don't learn individual layers of mixer
                        {
                            continue;
                        }
                        if (script.GetElementIntersecting(learnStartCue, LayerID) != null
                            || script.GetElementIntersecting(learnStartCue, LayerID2) != null) // ignore mixers that intersect an existing element
                        {
                            continue;
                        }
                        LayerBase l = null;
                        if (layers.ContainsKey(LayerID)) l = layers[LayerID];
                        else if (layers.ContainsKey(LayerID2)) l = layers[LayerID2];
                        else continue;
                        if (l.IsStillLoaded) // ignore stills
                        {
                            continue;
                        }
                        InputConfig inputConfig = l.InputConfig;
                        if (inputConfig != null && inputConfig.StereoMode != InputStereoMode.Off)
                        {
                            continue;
                        }
                        // The mixer needs a source on the layer's active bus that is not direct to
                        // layer.
                        Source src = sys.GetSourceOnLayer(l.ActiveBus, l.LayerID);
                        if (src == null || src.DirectToLayer) // if direct to layer, we're probably a sequence of some kind
                        {
                            continue;
                        }
                        PixelSpace pixelSpace = null;
                        if (sys.PreviewPixelSpaces.ContainsValue(l.PixelSpace.Id))
                            pixelSpace = sys.PreviewPixelSpaces.GetProgramPixelSpace(l.PixelSpace.Id);
                        else
                            pixelSpace = l.PixelSpace;
                        if (pixelSpace == null)
                        {
                            continue;
                        }
                        ElementMixer mixer = new ElementMixer();
                        mixer.AddKeyFrame(0, l.KeyFrame);
                        mixer.AddContent(0, new ContentData(ContentType.Input, l.CurrentSource));
                        mixer.NumCues = 2;
                        mixer.NumLayers = 2;
                        mixer.StartCue = (ushort)learnStartCue;
                        mixer.Name = src.Name;
                        // The mixer starts on the lower of its two layers and spans two layers and
                        // two cues.
                        mixer.StartLayer = (ushort)(LayerID2 > LayerID ? LayerID : LayerID2);
                        mixer.Thumbnail = l.Thumbnail;
                        mixer.ThruBlack = dev.ThruBlack;
                        mixer.Morph = dev.MorphEnabled;
                        mixer.PixelSpaceID = pixelSpace.Id;
                        if (l.Slaves != null && l.Slaves.Count > 0)
                            mixer.Slaves.Add(l.Slaves);
                        if (script.BusinessLogicCanDrop(mixer.StartCue, mixer.StartLayer, mixer, totalLayerCount))
                        {
                            script.AddElement(mixer);
                            // Only the collected layer is removed; the other mixer layer was not
                            // in the set.
                            layers.Remove(l.LayerID);
                        }
                    }
                }

            }

            // create single sources
            foreach (var layer1 in layers.Values)
            {
                PixelSpace pixelSpace = null;
                // Preview layers use their mapped program pixel space; program layers are used
                // only when learnProgram is set, otherwise they get no pixel space and are
                // skipped.
                if (sys.PreviewPixelSpaces.ContainsValue(layer1.PixelSpace.Id))
                    pixelSpace = sys.PreviewPixelSpaces.GetProgramPixelSpace(layer1.PixelSpace.Id);
                else
                    if(learnProgram)
                        pixelSpace = layer1.PixelSpace;
                if (pixelSpace == null)
                {
                    continue;
                }
                ElementBase ele = null;
                // A layer with a still loaded becomes a still element named after the file name
                // part; any other becomes a source element holding the layer's current source as
                // input content 0.
                if (layer1.IsStillLoaded)
                {
                    ele = new ElementStill { Still = layer1.LoadedStill };
                    ele.Name = Path.GetFileName(layer1.LoadedStill);
                }
                else
                {
                    ele = new ElementSource();
                    ele.AddContent(0, new ContentData(ContentType.Input, layer1.CurrentSource));
                    ele.Name = layer1.CurrentSource;
                }
                ele.AddKeyFrame(0, layer1.KeyFrame);
                ele.StartCue = (ushort)learnStartCue;
                ele.NumCues = 2;
                ele.Thumbnail = layer1.Thumbnail;
                ele.StartLayer = (ushort)layer1.LayerID;
                ele.PixelSpaceID = pixelSpace.Id;
                // add slaves to element if we can
                if (layer1.Slaves != null && layer1.Slaves.Count > 0)
                {
                    ele.Slaves.Add(layer1.Slaves);
                }
                // Elements the script refuses are dropped without notice.
                if (script.BusinessLogicCanDrop(ele.StartCue, ele.StartLayer, ele, totalLayerCount))
                    script.AddElement(ele);
            }
        }

        private void systemTimeChanged(object sender, EventArgs e)
        {
            // Returns at once when nothing is running, before taking the lock.
            if (runningList.Count == 0)
            {
                return;
            }

            // Running scripts are copied to a stack under the lock and processed after it is
            // released, because RunScript can clear the running list, which would break
            // enumeration of its values.
            Stack<ScriptFile> cleanUp = new Stack<ScriptFile>();
            lock (runningList)
            {
                foreach (var script in runningList.Values)
                {
                    cleanUp.Push(script);
                }
            }

            while (cleanUp.Count > 0)
            {
                ScriptFile script = cleanUp.Pop();

                // Each time change takes one frame off every running script; only an exact hit of
                // zero runs the script's next cue.
                script.FrameCountDown--;
                if (script.FrameCountDown == 0)
                {
                    // The script is rerun by id, which may stop other running scripts still
                    // waiting on the stack; they are still counted down on this pass.
                    RunScript(script.Id, script.NextCueToRun);
                }
            }
        }
    }
}
