/*
 * Defines a script element that puts one named input source on a layer and on its slave layers.
 * The source name lives in Contents[0], and validation checks it against the system source list
 * and router input. When a cue runs, isContentMatched decides whether a layer already shows the
 * expected source, including the backup-source and backup-still cases. If it does not, LoadContent
 * selects the source with retries. After the start layer loads, AfterLoadStartLayerSource pushes
 * the same or an overridden source, plus the script state, to each configured slave layer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FENVAVEL.Concurrency;
using FENVAVEL.Data;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.Extensions;
using Calrevel.Peripherals.Routers;
using Calrevel.SystemManager;

namespace Calrevel.Elements
{
    [Serializable]
    public class ElementSource : ElementBase
    {
        /// <summary>
        /// Gets and sets the name of the content at key 0. Setting null or empty clears every
        /// content entry, not only key 0; any other value replaces key 0 with an input-type
        /// content.
        /// </summary>
        [FENVAVEL.Serialization.XmlSerializer(false)]
        public string Source
        {
            get { return Contents[0]?.Name; }
            set { if (value.IsNullOrEmpty()) Contents.Clear(); else Contents[0] = new ContentData(ContentType.Input, value); }
        }
        
        private string alphaMask = string.Empty;
        public string AlphaMask
        {
            get { return alphaMask; }
            // Only the file name is kept, so a value like masks/key.png is stored as key.png.
            set { alphaMask = Path.GetFileName(value); }
        }

        public ElementSource()
            : base(ElementType.Source)
        {
        }

        /// <summary>
        /// Builds the element from a layer's current state: the layer's keyframe becomes keyframe 0
        /// and its current source becomes the content. The layer and pixel-space IDs are recorded
        /// before the layer is pointed at this element.
        /// </summary>
        public ElementSource(LayerBase layer) : base(ElementType.Source)
        {
            KeyFrames.Add(0, layer.KeyFrame);
            Contents[0] = new ContentData(ContentType.Input, layer.CurrentSource);

            StartLayer = (UInt16)layer.LayerID;
            if (layer.PixelSpace != null) PixelSpaceID = layer.PixelSpace.Id;

            layer.LastElement = this;
        }

        public ElementSource(ElementBase copyFrom)
            : base(ElementType.Source)
        {
            CopyFrom(copyFrom);
        }

        public override string ToString()
        {
            return base.ToString() + " (" + Source + ")";
        }

        public override void CopyFrom(ElementBase e)
        {
            base.CopyFrom(e);

            // Copying from another source element keeps its alpha mask; any other element type is
            // cut down to one layer, and only content key 0 is kept.
            var src = e as ElementSource;
            if (src != null) AlphaMask = src.AlphaMask;
            else
            {
                NumLayers = 1;

                // Keys are copied to a list first, so entries are removed after enumeration rather
                // than during it.
                Contents.Keys
                    .Where(k => k > 0)
                    .ToList()
                    .ForEach(k => Contents.Remove(k));
            }
        }

        public override ElementBase Clone()
        {
            return new ElementSource(this);
        }

        public override bool IsValid(ISystemManager sys)
        {
            if (Contents.Count == 0 || KeyFrames.Count == 0) return false;
            if (!sys.Sources.ContainsID(Source)) return false;

            Source src = sys.Sources[Source];
            // A source with a negative router ID must sit on the router input equal to StartLayer;
            // for example, RouterID -1, RouterInput 3 and StartLayer 2 fails.
            if (src != null && src.RouterID < 0 && src.RouterInput != StartLayer) return false;
            
            return true;
        }

        public override void ForceValid(ISystemManager sys)
        {
            // Only missing content and keyframes are repaired; a source that exists but fails the
            // router-input check stays invalid.
            if (!IsValid(sys))
            {
                if (Contents.Count == 0)
                {
                    Source src = sys.Sources.FirstOrDefault();
                    if (src == null)
                    {
                        src = new Source("Source 1", -1, -1, -1);
                        sys.Sources.Add(src);
                    }

                    this.Contents.Add(0, new ContentData(ContentType.Input, src.Name));                
                }

                if (KeyFrames.Count == 0)
                {
                    KeyFrame key = new KeyFrame();
                    key.HSize = 600;
                    this.AddKeyFrame(0, key);
                }
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            ElementSource elem = obj as ElementSource;
            if (elem == null) return false;
            if (elem.alphaMask != this.alphaMask) return false;
            if (elem.Source != this.Source) return false;

            return base.Equals(obj);
        }

        public virtual void AfterLoadStartLayerSource(SystemMgr sys, LayerBase startLayer)
        {
            try
            {
                if (Slaves == null) Slaves = new SortedCollection<SlaveLayerConfig>();
                
                // Each slave is looked up on the start layer's active bus and given the start
                // layer's element, cue offset and script before its content is decided.
                foreach (int slaveNum in Slaves.Keys)
                {
                    LayerBase slaveLayer = sys.GetLayer(startLayer.ActiveBus, slaveNum);
                    SlaveLayerConfig config = Slaves[slaveNum];
                    
                    if ((config == null) || slaveLayer == null) continue;
                    
                    slaveLayer.LastElement = this;
                    slaveLayer.LastCueOffset = startLayer.LastCueOffset;
                    slaveLayer.LastScript = startLayer.LastScript;

                    string newSource = string.Empty;
                    if (config.IsOverrideFlagSet(SlaveLayerFlags.Content)) newSource = config.Content;
                    else newSource = startLayer.CurrentSource;

                    // If the slave is unfrozen, already shows the expected source and has a valid
                    // router patch, only its input config is reapplied, and only when it differs.
                    // Otherwise the source is fully loaded with cue offset -1.
                    if (!slaveLayer.IsFrozen && string.Compare(slaveLayer.CurrentSource, newSource) == 0 &&
                        RouterPatchHelper.SourcePatchIsValid(sys, slaveLayer.ActiveBus, slaveLayer.LayerID))
                    {
                        Source src = sys.GetSource(newSource);
                        if (src != null && src.InputConfigID != -1)
                        {
                            InputConfig inputConfigID = sys.GetInputConfig(src.InputConfigID);
                            if (inputConfigID != null && !inputConfigID.Equals(slaveLayer.InputConfig))
                                sys.ApplyInputConfig(startLayer.ActiveBus, slaveNum, inputConfigID);
                        }
                    }
                    else loadContent(sys, slaveLayer, -1, newSource);
                }
            }
            catch (Exception ex)
            {
                // Because the try wraps the whole loop, an exception is logged at info level and
                // also stops processing of any remaining slaves.
                TraceQueue.Info(this, "Exception processing Slave Load Source: " + ex.Message);
            }
        }

        protected override bool isContentMatched(SystemMgr sys, LayerBase layer, int cueOffset)
        {
            return isContentMatched(sys, layer, Source, cueOffset);
        }

        protected override bool isSlaveContentMatched(SystemMgr sys, LayerBase masterLayer, LayerBase slaveLayer, SlaveLayerConfig config, int cueOffset)
        {
            string expectedSource = this.Source;
            if (config != null && config.IsOverrideFlagSet(SlaveLayerFlags.Content))
                expectedSource = config.Content;

            return isContentMatched(sys, slaveLayer, expectedSource, cueOffset);
        }

        protected bool isContentMatched(SystemMgr sys, LayerBase layer, string expectedSource, int cueOffset)
        {
            Source src = sys.Sources[expectedSource];
            if (src == null) return false;

            // With a backup source, the layer must show the backup's name, and the remaining
            // checks run against the backup. With a backup still, the result is simply whether
            // that still is loaded. Other backup types skip the content comparison.
            if (src.UseBackup)
            {
                if (src.BackupType == SourceBackup.Source)
                {
                    if (layer.CurrentSource != src.BackupSource) return false;
                    src = sys.Sources[src.BackupSource];
                    if (src == null) return false;
                }
                else if (src.BackupType == SourceBackup.Still)
                {
                    return layer.IsStillNameLoaded(src.BackupSource);
                }
            }
            else if (layer.CurrentContent != src) return false;

            // A frozen layer never matches at cue offset 0, a loaded still never matches, and a
            // source without an input config never matches at cue offset -1.
            if (cueOffset == 0 && layer.IsFrozen) return false;
            if (layer.IsStillLoaded) return false;
            if (src.InputConfigID == -1 && cueOffset == -1) return false;
            
            if (!src.DirectToLayer)
            {
                // The patch is checked on the program bus for a nonzero cue offset unless
                // preview-only scripting is on, and on the preview bus otherwise. Direct-to-layer
                // sources skip this check.
                MixerBus bus = cueOffset != 0 && !sys.PreviewOnlyScriptingEnabled ? MixerBus.Program : MixerBus.Preview;
                if (!RouterPatchHelper.SourcePatchIsValid(sys, bus, layer.LayerID)) return false;
            }

            return true;
        }

        protected override bool LoadContent(SystemMgr sys, LayerBase layer, int cueOffset)
        {
            return loadContent(sys, layer, cueOffset, Source);
        }

        protected bool loadContent(SystemMgr sys, LayerBase layer, int cueOffset, string sourceName)
        {
            Source source = sys.GetSource(sourceName);
            if (source == null) return false;

            // The post-patch delay comes from the source's input config and is 0 when it has none.
            int patchLockDelay = sys.GetInputConfig(source.InputConfigID)?.GetDelayForInputLock() ?? 0;
            const int intervalDelay = 60;
            const int maxPatchAttempts = 10;

            // Makes up to 10 selection attempts, 60 ms apart, with a wait for mixing between them;
            // for example, success on i = 2 logs 180ms (3 attempts).
            for (int i = 0; i < maxPatchAttempts; i++)
            {
                var result = sys.SelectSource(sourceName, layer, false, false, false, true, null, SystemLayerMode.Layers);
                if (result == SourceSelectionResult.Success)
                {
                    if (i > 0)
                    {
                        var message = $"{layer}: Routing patch was delayed {intervalDelay * (i + 1)}ms ({i + 1} attempts) before patch succeeded";
                        TraceQueue.Warn(this, message); 
                    }

                    // A backup still waits, polling every 33 ms, until the data I/O processor is
                    // idle; other sources wait the input-lock delay.
                    if (source.UseBackup && source.BackupType == SourceBackup.Still)
                        while (!Hardware.DataIO.DataIOProcessor.IsIdle) Sleep(33);
                    else
                        Sleep(patchLockDelay);

                    return true;
                }

                // The last attempt logs a timeout of 600ms (10 attempts) and skips the sleep, so
                // the method returns false right after.
                if (i == 9)
                {
                    var message = $"{layer}: Patch attempts timing out after {intervalDelay * (i + 1)}ms ({i + 1} attempts).";
                    TraceQueue.Warn(this, message); 
                }
                else
                {
                    Sleep(intervalDelay);
                    waitForAllLayersToCompleteMixing(sys);
                }
            }

            return false;
        }
    }
} 
