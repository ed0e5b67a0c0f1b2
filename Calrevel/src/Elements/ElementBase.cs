using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FENVAVEL.Data;
using FENVAVEL.Serialization;
using Calrevel.Common;
using Calrevel.CommandProcessor;
using Calrevel.Net;
using Calrevel.SystemManager;

namespace Calrevel.Elements
{
    /// <summary>
    /// One block of a script: it covers NumCues cues from StartCue on NumLayers layers from
    /// StartLayer. Key frames and contents are keyed by cue offset, where offset 0 cues the
    /// element on preview, offset 1 takes it to program and offset NumCues takes it off air.
    /// </summary>
    [Serializable]
    public class ElementBase
    {
        #region Properties

        public ElementType Type { get; set; }
        public string Name = string.Empty;
        public string Thumbnail = string.Empty;
        public bool Disabled = false;
        public bool Valid = true;

        public ushort StartCue = 0;
        public ushort NumCues = 2;
        public ushort StartLayer = 0;
        public ushort NumLayers = 1;
        public int PixelSpaceID = 0;

        /// <summary>
        /// Mix rates in frames, used unless the frame configuration's global element settings
        /// are enabled and this element does not override them.
        /// </summary>
        public bool OverrideGlobalSettings = false;
        public int MixOnRate = 60;
        public int MixOffRate = 60;

        /// <summary>
        /// A slide other than Cut runs on entrance/exit; otherwise the stored effect runs when its
        /// ID is not negative.
        /// </summary>
        public SlideTransitionType OnEffectType = SlideTransitionType.Cut;
        public SlideTransitionType OffEffectType = SlideTransitionType.Cut;
        public int OnEffectID = -1;
        public int OffEffectID = -1;

        public ContentList Contents = new ContentList();
        public KeyFrameList KeyFrames = new KeyFrameList();
        public SortedCollection<SlaveLayerConfig> Slaves = new SortedCollection<SlaveLayerConfig>();

        /// <summary>
        /// The first cue and the cue on which the element goes off air.
        /// </summary>
        [XmlSerializer(false)]
        public int OnCue => StartCue;
        [XmlSerializer(false)]
        public int OffCue => StartCue + NumCues - 1;

        /// <summary>
        /// Signalled by Run once the element is cued, so the script can go on with the next layer.
        /// </summary>
        [XmlSerializer(false)]
        public WaitHandle WaitHandle { get; set; }

        [NonSerialized]
        protected ISystemManager sys;

        #endregion

        public ElementBase(ElementType type = ElementType.None)
        {
            Type = type;
        }

        #region Copying and comparing

        /// <summary>
        /// Copies everything but the element type, which belongs to the class.
        /// </summary>
        public virtual void CopyFrom(ElementBase e)
        {
            if (e == null) return;
            Name = e.Name;
            Thumbnail = e.Thumbnail;
            Disabled = e.Disabled;
            Valid = e.Valid;
            StartCue = e.StartCue;
            NumCues = e.NumCues;
            StartLayer = e.StartLayer;
            NumLayers = e.NumLayers;
            PixelSpaceID = e.PixelSpaceID;
            OverrideGlobalSettings = e.OverrideGlobalSettings;
            MixOnRate = e.MixOnRate;
            MixOffRate = e.MixOffRate;
            OnEffectType = e.OnEffectType;
            OffEffectType = e.OffEffectType;
            OnEffectID = e.OnEffectID;
            OffEffectID = e.OffEffectID;

            // Copies the entries first, so copying from itself keeps them.
            var contents = e.Contents.ToList();
            var keyFrames = e.KeyFrames.ToList();
            Contents.Clear();
            contents.ForEach(c => Contents.Add(c.Key, c.Value));
            KeyFrames.Clear();
            keyFrames.ForEach(k => KeyFrames.Add(k.Key, k.Value));
            Slaves = e.Slaves?.Clone() ?? new SortedCollection<SlaveLayerConfig>();
        }

        public virtual ElementBase Clone()
        {
            var e = (ElementBase)MemberwiseClone();
            e.Contents = new ContentList();
            e.KeyFrames = new KeyFrameList();
            e.WaitHandle = null;
            e.CopyFrom(this);
            return e;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ElementBase e) || e.GetType() != GetType()) return false;
            if (Type != e.Type || Name != e.Name || Thumbnail != e.Thumbnail || Disabled != e.Disabled) return false;
            if (StartCue != e.StartCue || NumCues != e.NumCues || StartLayer != e.StartLayer || NumLayers != e.NumLayers) return false;
            if (PixelSpaceID != e.PixelSpaceID || OverrideGlobalSettings != e.OverrideGlobalSettings || MixOnRate != e.MixOnRate || MixOffRate != e.MixOffRate) return false;
            if (OnEffectType != e.OnEffectType || OffEffectType != e.OffEffectType || OnEffectID != e.OnEffectID || OffEffectID != e.OffEffectID) return false;
            if (Contents.Count != e.Contents.Count || KeyFrames.Count != e.KeyFrames.Count) return false;
            if (Contents.Any(c => !(e.Contents[c.Key] is ContentData o) || o.Type != c.Value.Type || o.Name != c.Value.Name)) return false;
            return KeyFrames.All(k => k.Value.Equals(e.KeyFrames[k.Key]));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Cues, key frames and contents

        public ulong GetSortKey() => ScriptFile.GetSortKey(StartLayer, StartCue);

        public void AddKeyFrame(int cueOffset, KeyFrame keyFrame) => KeyFrames.Add(cueOffset, keyFrame);

        public void AddContent(int cueOffset, ContentData content) => Contents.Add(cueOffset, content);

        public KeyFrame GetKeyFrame(int cueOffset) => KeyFrames[cueOffset];

        /// <summary>
        /// The key frame in force at the cue offset: the last one at or before it, else the
        /// first one.
        /// </summary>
        public KeyFrame GetDrivingKeyFrameAtCueOffset(int cueOffset)
        {
            int key = getDrivingKey(KeyFrames.Keys, cueOffset);
            return key < 0 ? null : KeyFrames[key];
        }

        /// <summary>
        /// The content in force at the cue offset, found as GetDrivingKeyFrameAtCueOffset finds
        /// its key frame.
        /// </summary>
        public ContentData GetDrivingSourceNameAtCueOffset(ISystemManager sys, int cueOffset)
        {
            int key = getDrivingKey(Contents.Keys, cueOffset);
            return key < 0 ? null : Contents[key];
        }

        /// <summary>
        /// The key of the key frame driving the layer at the script cue, or -1. Input arrays key
        /// their frames by layer, the others by cue offset (cue - StartCue + 1).
        /// </summary>
        public int GetDrivingKeyFrameIndex(int layer, int cue)
        {
            if (Type == ElementType.InputArray)
                return KeyFrames.ContainsKey(layer - StartLayer) ? layer - StartLayer : -1;

            int cueOffset = cue - StartCue + 1;
            return KeyFrames.Keys.LastOrDefault(k => k <= cueOffset, -1);
        }

        private static int getDrivingKey(IList<int> keys, int cueOffset)
        {
            if (keys.Count == 0) return -1;
            return keys.LastOrDefault(k => k <= cueOffset, keys[0]);
        }

        /// <summary>
        /// Inserts count cues at the cue offset: the element grows, and key frames and contents
        /// from that offset on move later.
        /// </summary>
        public virtual void InsertCue(int cueOffset, int count)
        {
            shiftKeys(cueOffset, count);
            NumCues = (ushort)(NumCues + count);
        }

        /// <summary>
        /// Removes count cues at the cue offset with their key frames and contents; later ones
        /// move earlier.
        /// </summary>
        public virtual void RemoveCue(int cueOffset, int count)
        {
            for (int i = cueOffset; i < cueOffset + count; i++)
            {
                KeyFrames.Remove(i);
                Contents.Remove(i);
            }
            shiftKeys(cueOffset + count, -count);
            NumCues = (ushort)(NumCues - count);
        }

        private void shiftKeys(int fromOffset, int delta)
        {
            var keyFrames = KeyFrames.ToList();
            var contents = Contents.ToList();
            KeyFrames.Clear();
            Contents.Clear();
            keyFrames.ForEach(k => KeyFrames.Add(k.Key >= fromOffset ? k.Key + delta : k.Key, k.Value));
            contents.ForEach(c => Contents.Add(c.Key >= fromOffset ? c.Key + delta : c.Key, c.Value));
        }

        #endregion

        #region Validation

        public virtual bool IsValid(ISystemManager sys) => true;

        public virtual void ForceValid(ISystemManager sys)
        {
        }

        protected bool entranceEffectIsValid(ISystemManager sys) => sys.GetEffect(OnEffectID) != null;

        protected bool exitEffectIsValid(ISystemManager sys) => sys.GetEffect(OffEffectID) != null;

        #endregion

        #region Running

        /// <summary>
        /// Runs the element on its start layer and slave layers at the cue offset: offset 0 cues
        /// the content on the preview pixel space, later offsets take it to program and move it
        /// between key frames, and offset NumCues (or later) takes it off air.
        /// </summary>
        public virtual void Run(SystemMgr sys, LayerBase masterLayer, int scriptID, int cueOffset)
        {
            // Duration of the fast mix-off used before the layer is re-cued.
            const int OFF_TIME = 60;
            this.sys = sys;

            if (Disabled || masterLayer == null)
            {
                WaitHandle?.WaitOne(0);
                return;
            }

            int onRate = MixOnRate;
            int offRate = MixOffRate;
            if (!OverrideGlobalSettings && sys.FrameConfiguration.EnableElementsGlobalSettings)
            {
                onRate = sys.FrameConfiguration.ElementsGlobalMixOnRate;
                offRate = sys.FrameConfiguration.ElementsGlobalMixOffRate;
            }

            bool previewRun = masterLayer.IsPreviewLayer || sys.PreviewOnlyScriptingEnabled;

            // The master layer and its slaves, each slave with its overrides
            var layers = new List<(LayerBase layer, SlaveLayerConfig config)> { (masterLayer, null) };
            foreach (SlaveLayerConfig slave in Slaves)
            {
                LayerBase layer = sys.GetLayer(previewRun ? MixerBus.Preview : masterLayer.ActiveBus, slave.Id);
                if (layer != null && layer != masterLayer) layers.Add((layer, slave));
            }

            // Past the last cue the element leaves air; a preview still shows its last cue.
            if (cueOffset > NumCues || (cueOffset == NumCues && !masterLayer.IsPreviewLayer))
            {
                WaitHandle?.WaitOne(0);
                KeyFrame offKeyFrame = cueOffset == NumCues ? KeyFrames[cueOffset] : null;
                foreach ((LayerBase layer, SlaveLayerConfig config) in layers)
                {
                    if (!layer.IsVisible) continue;
                    if (previewRun || layer.PixelSpace == null || !layer.PixelSpace.IsProgram)
                        layer.IsVisible = false;
                    else if (offKeyFrame != null)
                    {
                        // Mix off and morph back together, so both end at about the same time
                        KeyFrame kf = slaveKeyFrame(offKeyFrame, config);
                        int sleepDiff = Math.Abs(offRate - kf.Duration);
                        if (offRate > kf.Duration)
                        {
                            layer.MixOff(offRate);
                            Sleep(sleepDiff * 16);
                            layer.MorphToKeyFrame(kf, kf.Duration);
                        }
                        else
                        {
                            layer.MorphToKeyFrame(kf, kf.Duration);
                            Sleep(sleepDiff * 16);
                            layer.MixOff(offRate);
                        }
                    }
                    else
                        layer.MixOff(layer == masterLayer ? runEffect(sys, layer, false, cueOffset, offRate) : offRate);
                }
                return;
            }

            // Cue 0 and preview runs place the layers on the preview pixel space.
            PixelSpace targetPixelSpace(SlaveLayerConfig config)
            {
                PixelSpace ps = sys.GetPixelSpace(config != null && config.IsOverrideFlagSet(SlaveLayerFlags.PixelSpace) ? config.PixelSpaceID : PixelSpaceID);
                if (ps != null && (cueOffset == 0 || previewRun)) ps = sys.GetPreviewPixelSpace(ps.Id);
                return ps;
            }

            KeyFrame keyFrame = GetDrivingKeyFrameAtCueOffset(cueOffset);
            if (keyFrame == null || targetPixelSpace(null) == null)
            {
                WaitHandle?.WaitOne(0);
                return;
            }

            foreach ((LayerBase layer, SlaveLayerConfig config) in layers)
            {
                layer.LastScript = scriptID;
                layer.LastCueOffset = cueOffset;
                layer.LastElement = this;
            }

            bool placed = layers.All(l => l.layer.IsVisible && l.layer.PixelSpace == targetPixelSpace(l.config));
            bool content = isContentMatched(sys, masterLayer, cueOffset) &&
                           layers.Skip(1).All(l => isSlaveContentMatched(sys, masterLayer, l.layer, l.config, cueOffset));

            // Layers in the wrong pixel space or showing other content leave air before they are re-cued
            if (!placed || !content)
            {
                foreach ((LayerBase layer, SlaveLayerConfig config) in layers)
                {
                    if (layer.IsVisible && layer.PixelSpace != null && layer.PixelSpace.IsProgram) layer.MixOff(OFF_TIME);
                    else layer.IsVisible = false;
                }
                foreach ((LayerBase layer, SlaveLayerConfig config) in layers)
                {
                    while (layer.IsMixingOff) Sleep(16);
                    PixelSpace ps = targetPixelSpace(config);
                    if (ps != null && layer.PixelSpace != ps) layer.ApplyPixelSpace(ps);
                }
            }

            if (!content && LoadContent(sys, masterLayer, cueOffset) && this is ElementSource source)
                source.AfterLoadStartLayerSource(sys, masterLayer);

            // The first take enters at key frame 0 and morphs to key frame 1 when there is one.
            bool morphIn = cueOffset == 1 && !previewRun && KeyFrames.ContainsKey(0) && KeyFrames.ContainsKey(1);
            foreach ((LayerBase layer, SlaveLayerConfig config) in layers)
            {
                if (layer.IsVisible) continue;
                layer.ApplyKeyFrame(slaveKeyFrame(morphIn ? KeyFrames[0] : keyFrame, config));
                layer.ApplyBorderSettings(true);
            }

            WaitHandle?.WaitOne(16);

            foreach ((LayerBase layer, SlaveLayerConfig config) in layers)
            {
                KeyFrame kf = slaveKeyFrame(keyFrame, config);
                if (cueOffset == 0 || previewRun)
                {
                    if (!layer.KeyFrame.Equals(kf))
                    {
                        layer.ApplyKeyFrame(kf);
                        layer.ApplyBorderSettings(true);
                    }
                    if (!layer.IsVisible) layer.IsVisible = true;
                }
                else if (!layer.IsVisible)
                {
                    if (morphIn) layer.MorphToKeyFrame(kf, kf.Duration);
                    layer.MixOn(layer == masterLayer && !morphIn ? runEffect(sys, layer, true, cueOffset, onRate) : onRate);
                }
                else
                {
                    if (!layer.KeyFrame.Equals(kf)) layer.MorphToKeyFrame(kf, kf.Duration);
                    if (layer.Transparency != kf.Transparency) layer.MixTo(kf.Duration, kf.Transparency);
                }
            }
        }

        /// <summary>
        /// The key frame moved by the slave's offsets when it overrides size and position.
        /// </summary>
        private static KeyFrame slaveKeyFrame(KeyFrame keyFrame, SlaveLayerConfig config)
        {
            if (config == null || !config.IsOverrideFlagSet(SlaveLayerFlags.SizePos)) return keyFrame;
            KeyFrame kf = new KeyFrame(keyFrame);
            kf.HPos += config.HOffset;
            kf.VPos += config.VOffset;
            return kf;
        }

        /// <summary>
        /// Runs the entrance (or exit) effect on the layer and returns the mix rate to use: a
        /// slide when its type is not Cut, else the stored effect when its ID is set.
        /// </summary>
        private int runEffect(SystemMgr sys, LayerBase layer, bool entrance, int cueOffset, int rate)
        {
            SlideTransitionType type = entrance ? OnEffectType : OffEffectType;
            int effectID = entrance ? OnEffectID : OffEffectID;
            if (type != SlideTransitionType.Cut)
            {
                var builder = new SlideEffectBuilder();
                var target = SlideTargetDefinition.BuildForSource(sys, GetDrivingSourceNameAtCueOffset(sys, cueOffset)?.Name, PixelSpaceID,
                                                                  new KeyFrame(GetDrivingKeyFrameAtCueOffset(entrance ? 0 : cueOffset)));
                target.TransitionType = type;
                target.MixDuration = rate;
                target.TransitionDuration = rate;
                Effect fx = entrance ? builder.BuildEffect(sys, target) : builder.BuildReverseEffect(sys, target);
                if (fx != null)
                {
                    layer.RunEffect(fx);
                    return target.MixDuration;
                }
            }
            else if (effectID >= 0 && sys.GetEffect(effectID) is Effect effect)
                layer.RunEffect(effect);
            return rate;
        }

        /// <summary>
        /// Live updates: a layer change made while this element drives the start layer is
        /// written back into the key frame in force at the layer's cue offset.
        /// </summary>
        public virtual void UpdateElementKeyFrame(SystemMgr sys, LayerBase layer, KeyFrame keyframe)
        {
            if (sys == null || layer == null || keyframe == null || layer.LastElement != this ||
                layer.LayerID != StartLayer || sys.LiveUpdatesTemporaryDisabled || !sys.LiveUpdatesEnabled)
                return;

            int cueOffset = Math.Max(0, layer.LastCueOffset);
            while (cueOffset > 0 && !KeyFrames.ContainsKey(cueOffset))
                cueOffset--;

            if (KeyFrames.ContainsKey(cueOffset)) KeyFrames[cueOffset].CopyFrom(keyframe);
            else KeyFrames.Add(cueOffset, keyframe);
        }

        protected virtual bool isContentMatched(SystemMgr sys, LayerBase layer, int cueOffset) => false;

        protected virtual bool isSlaveContentMatched(SystemMgr sys, LayerBase masterLayer, LayerBase slaveLayer, SlaveLayerConfig config, int cueOffset) => false;

        protected virtual bool LoadContent(SystemMgr sys, LayerBase layer, int cueOffset) => false;

        /// <summary>
        /// Waits until no layer of the system is mixing.
        /// </summary>
        protected void waitForAllLayersToCompleteMixing(SystemMgr sys)
        {
            while (sys.HAL.Layers.Any(l => l.IsMixing)) Sleep(16);
        }

        protected static void Sleep(int milliseconds) => Thread.Sleep(milliseconds);

        #endregion
    }
}
