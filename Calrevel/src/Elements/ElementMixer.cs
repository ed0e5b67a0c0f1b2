/*
 * Runs a two-layer mixer element over a pair of adjacent layers, StartLayer and StartLayer + 1,
 * across a sequence of cues. On preview layers it stages the cue's driving source and key frame on
 * whichever layer of the pair is off program. On program it normalizes a ControlDevice over the
 * pair, waits out busy layers, and then does one of three things: at cue 0 it starts the element
 * through the base class, at middle cues it transitions or stages content, and at cue NumCues or
 * later it mixes the element off. Content checks and loads go through isContentMatched,
 * IsLoadingContentRequired and LoadContent, and LoadContent retries router patch failures.
 * UpdateElementKeyFrame writes live key frame edits back to the nearest stored cue.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Threading;
using FENVAVEL.Data;
using FENVAVEL.Logging;
using Calrevel;
using Calrevel.Common;
using Calrevel.CommandProcessor;
using Calrevel.Controller;
using Calrevel.Extensions;
using Calrevel.Hardware.DataIO;
using Calrevel.Peripherals.Routers;
using Calrevel.SystemManager;

using static System.Math;

namespace Calrevel.Elements
{
    /// <summary>
    /// Serializable mixer element; CopyFrom always fixes its Type to Mixer and NumLayers to 2.
    /// </summary>
    [Serializable]
    public class ElementMixer : ElementBase
    {
        /// <summary>
        /// Both flags are passed to Mixer.Transition on middle cues and are copied only from
        /// another ElementMixer in CopyFrom.
        /// </summary>
        public bool Morph = true;
        public bool ThruBlack = false;

        public ElementMixer() : base(ElementType.Mixer) { }
        /// <summary>
        /// Copy constructor used by Clone: the base class is built with the Mixer type, then
        /// CopyFrom copies the shared settings and, from a mixer source, Morph and ThruBlack.
        /// </summary>
        public ElementMixer(ElementBase copyFrom) : base(ElementType.Mixer) { CopyFrom(copyFrom); }

        /// <summary>
        /// Called once per layer of the pair for each cue; only the StartLayer call does real work
        /// on each path, and program-path calls block on 16 ms sleep loops until layers stop
        /// mixing.
        /// </summary>
        public override void Run(SystemMgr sys, LayerBase layer, int scriptID, int cueOffset)
        {
            // Stored before any early return, so the instance field holds the current system even
            // when the element is disabled.
            this.sys = sys;

            // Read once so that the preview and program branches agree for the whole run.
            bool previewOnlyScriptingEnabled = sys.PreviewOnlyScriptingEnabled;
            
            if (Disabled || layer == null)
            {
                WaitHandle?.WaitOne(0);
                return;
            }

            // The element's own rates are the default; global frame rates replace them only when
            // the element does not override and the frame enables global element settings.
            int mixOnRate = MixOnRate;
            int mixOffRate = MixOffRate;

            // Optionally override settings per element
            if (OverrideGlobalSettings == false && sys.FrameConfiguration.EnableElementsGlobalSettings)
            {
                mixOnRate = sys.FrameConfiguration.ElementsGlobalMixOnRate;
                mixOffRate = sys.FrameConfiguration.ElementsGlobalMixOffRate;
            }

            // The preview path polls WaitHandle without blocking and never sleeps.
            if (layer.IsPreviewLayer)
            {
                WaitHandle?.WaitOne(0);

                // Buffer previews
                if (layer.LayerID == StartLayer && previewOnlyScriptingEnabled)
                {
                    // Only the StartLayer call stages the preview, and only in preview-only
                    // scripting mode; every other preview call clears its layer in the else branch
                    // below.
                    var botLayer = sys.GetLayer(StartLayer);
                    var topLayer = sys.GetLayer(StartLayer + 1);
                    var source = GetDrivingSourceNameAtCueOffset(sys, cueOffset);
                    var keyFrame = GetDrivingKeyFrameAtCueOffset(cueOffset);
                    var pixelSpace = sys.GetPreviewPixelSpace(PixelSpaceID);

                    // A missing layer, source, key frame or preview pixel space hides the calling
                    // layer and stops, leaving the staged layer as it was.
                    if (botLayer == null || topLayer == null || source == null || keyFrame == null || pixelSpace == null)
                    {
                        layer.IsVisible = false;
                        return;
                    }


                    // Choice of staging layer: if both layers are on program, the calling layer is
                    // used; if only the bottom one is, the top is used; in every other case the
                    // bottom is used.
                    LayerBase previewLayer;

                    // The mixer uses the layer that is not on program for previews
                    if ((botLayer.PixelSpace != null && botLayer.PixelSpace.IsProgram) &&
                        (topLayer.PixelSpace != null && topLayer.PixelSpace.IsProgram))
                    {
                        previewLayer = layer;
                    }
                    else if (botLayer.PixelSpace != null && botLayer.PixelSpace.IsProgram)
                    {
                        previewLayer = topLayer;
                    }
                    else
                    {
                        previewLayer = botLayer;
                    }

                    bool contentChanged = false;
                    // Computed before the pixel space is applied, so that ApplyPixelSpace receives
                    // its negation as the second argument.
                    bool requiresContentLoad = IsLoadingContentRequired(sys, previewLayer, source);

                    // Pixel spaces are compared by Id here, while the program path compares the
                    // objects themselves.
                    if (previewLayer.PixelSpace == null ||
                        (previewLayer.PixelSpace.Id != pixelSpace.Id))
                    {
                        previewLayer.IsVisible = false;
                        previewLayer.ApplyPixelSpace(pixelSpace, !requiresContentLoad);
                        contentChanged = true;
                    }

                    if (requiresContentLoad)
                    {
                        // Stills are loaded by name, and any other content type is routed through
                        // SelectSource.
                        if (source.Type == ContentType.Still)
                            previewLayer.LoadStill(source.Name);
                        else
                            sys.SelectSource(source.Name, previewLayer);

                        contentChanged = true;
                    }

                    // Apply positioning only if the key frame changed
                    if (!previewLayer.KeyFrame.Equals(keyFrame))
                    {
                        previewLayer.ApplyKeyFrame(keyFrame);
                        contentChanged = true;
                    }

                    // Border settings are reapplied once, with false, after any change to pixel
                    // space, content or key frame.
                    if (contentChanged)
                        previewLayer.ApplyBorderSettings(false);

                    // Visibility is switched on only after all changes, so the layer never shows a
                    // half-applied state.
                    if (!previewLayer.IsVisible)
                        previewLayer.IsVisible = true;
                }
                else
                {
                    layer.ClearOut();
                }
            }
            else
            {
                // On program only the StartLayer call proceeds; the StartLayer + 1 call returns at
                // once, and so does every call in preview-only scripting mode.
                if (layer.LayerID != StartLayer || previewOnlyScriptingEnabled)
                {
                    WaitHandle?.WaitOne(0);
                    return;
                }

                // First normalize to mixer Start Layer settings
                ControlDevice device = new ControlDevice();
                // The device starts with StartLayer on top, but the layers are always re-read from
                // the device after NormalizeDevice, so the top and bottom roles come from
                // normalization.
                device.TopLayer = StartLayer;
                device.BotLayer = StartLayer + 1;

                device.NormalizeDevice(sys);
                sys.GetMixerBus(device, out LayerBus topBus, out LayerBus botBus);

                // layerIsBusy treats a null layer as idle, so the wait loop below ends even if a
                // lookup fails.
                LayerBase topLayer = sys.GetLayer(device.TopLayer);
                LayerBase botLayer = sys.GetLayer(device.BotLayer);

                // If the target layers are still mixing, wait for them to complete
                while (layerIsBusy(topLayer) || layerIsBusy(botLayer)) Sleep(16);

                // The busy loop above polls every 16 ms with no timeout.
                device.NormalizeDevice(sys);

                // Perform second normalize now that any outstanding mix on/off
                // routines have retaken ownership of their respective layers.
                topLayer = sys.GetLayer(device.TopLayer);
                botLayer = sys.GetLayer(device.BotLayer);

                // Both layers are stamped with this script, cue and element; UpdateElementKeyFrame
                // relies on LastElement and LastCueOffset to route live edits back here.
                topLayer.LastScript = scriptID;
                topLayer.LastCueOffset = cueOffset;
                topLayer.LastElement = this;

                botLayer.LastScript = scriptID;
                botLayer.LastCueOffset = cueOffset;
                botLayer.LastElement = this;

                // Without both the program pixel space and its preview counterpart nothing can be
                // placed, so the run ends here.
                PixelSpace pixelSpace = sys.PixelSpaces[PixelSpaceID];
                PixelSpace previewPixelSpace = sys.GetPreviewPixelSpace(PixelSpaceID);

                if (pixelSpace == null || previewPixelSpace == null)
                {
                    WaitHandle?.WaitOne(0);
                    return;
                }

                KeyFrame keyframe = GetDrivingKeyFrameAtCueOffset(cueOffset);
                ContentData source = GetDrivingSourceNameAtCueOffset(sys, cueOffset);

                // Ensure off air layers are off air before determining the on air layer.
                if (topLayer.PixelSpace != previewPixelSpace &&
                    topLayer.PixelSpace != pixelSpace)
                {
                    // A layer on a foreign pixel space is mixed off (at mixOnRate) when it is
                    // visible on program; otherwise it is just hidden.
                    if (topLayer.IsVisible && topLayer.PixelSpace.IsProgram)
                        topLayer.MixOff(mixOnRate);
                    else
                        topLayer.IsVisible = false;
                }

                if (botLayer.PixelSpace != pixelSpace &&
                    botLayer.PixelSpace != previewPixelSpace)
                {
                    if (botLayer.IsVisible && botLayer.PixelSpace.IsProgram)
                        botLayer.MixOff(mixOnRate);
                    else
                        botLayer.IsVisible = false;
                }

                while (layerIsBusy(topLayer) || layerIsBusy(botLayer)) Sleep(16);

                // Cue 0 starts the element: the incoming content goes onto one layer while the
                // other is cleared.
                if (cueOffset == 0)
                {
                    WaitHandle?.WaitOne(0);

                    LayerBase keyFillLayer = null;
                    LayerBase keyPictureLayer = null;
                    LayerBase layerToContinue = null;

                    // Transition between old and new sources
                    if (topLayer.IsVisible && topLayer.PixelSpace == pixelSpace)
                    {
                        // A top layer already visible on the target pixel space is treated as the
                        // outgoing picture and the bottom receives the new content; otherwise the
                        // roles are swapped.
                        keyFillLayer = botLayer;
                        keyPictureLayer = topLayer;
                        layerToContinue = keyFillLayer;
                    }
                    else
                    {
                        keyFillLayer = topLayer;
                        keyPictureLayer = botLayer;
                        layerToContinue = keyPictureLayer;
                    }

                    // The outgoing layer is mixed off only when it is visible and either the
                    // script is absolute or the layer is a stereo primary.
                    ScriptFile script = sys.ScriptManager.GetScript(scriptID);

                    // If the keyfill layer is visible then it must have used a stereo loop secondary
                    // input, in which case the polarizer will be active until the PGM layer no longer
                    // uses the primary stereo loop input and the script explicitly clears it with
                    // SWITCHER LAYER <#> CLEAR.
                    if (keyPictureLayer.IsVisible &&
                        ((script != null && script.IsAbsolute) || keyPictureLayer.IsStereoPrimary()))
                        keyPictureLayer.MixOff(mixOnRate);
                    // Ensure any 3D preview overlay is cleared when a 3D test overlay
                    // is no longer being displayed on PGM.
                    if (keyPictureLayer.IsStereoPrimary() &&
                        keyPictureLayer.PreviewLayer != null &&
                        keyPictureLayer.PreviewLayer.IsVisible)
                    {
                        keyPictureLayer.PreviewLayer.ClearOut();
                    }

                    // A hidden outgoing layer gets LastScript -1, so it no longer counts as owned
                    // by a script.
                    if (!keyPictureLayer.IsVisible)
                        keyPictureLayer.LastScript = -1;

                    // The base class loads cue 0 onto the fill layer; the loop after it blocks
                    // until the outgoing layer has finished mixing off.
                    base.Run(sys, keyFillLayer, scriptID, cueOffset);

                    while (keyPictureLayer.IsMixingOff) Sleep(16);
                }
                else if (cueOffset < NumCues)
                {
                    // Middle cues, from 1 to NumCues - 1: useTop is true when the top layer is
                    // already on air on the target pixel space.
                    bool useTop = (topLayer.IsVisible && topLayer.PixelSpace == pixelSpace);

                    if (useTop)
                    {
                        // A stereo-primary top layer is fully taken down, together with its
                        // preview overlay, and useTop is cleared so the block below rebuilds the
                        // top layer from scratch.
                        if (topLayer.IsStereoPrimary())
                        {
                            botLayer.LastScript = -1;  // don't apply this script to this layer again
                            botLayer.IsVisible = false; // "hide" the layer early
                            topLayer.MixOff(mixOnRate);
                            while (topLayer.IsMixingOff) Sleep(16);

                            if (topLayer.PreviewLayer != null)
                                topLayer.PreviewLayer.IsVisible = false;

                            useTop = false;
                        }
                        else if (topLayer.KeyFrame.Equals(keyframe) == false || IsLoadingContentRequired(sys, topLayer, source))
                        {
                            // Key frame or content differs, so the new state is staged on the
                            // bottom layer, which is first mixed off if it is visible outside the
                            // preview pixel space.
                            if (botLayer.PixelSpace != previewPixelSpace && botLayer.IsVisible)
                            {
                                botLayer.MixOff(mixOnRate);
                                while (botLayer.IsMixingOff) Sleep(16);
                            }
                            botLayer.IsVisible = false;

                            // Evaluated before the pixel space changes, so ApplyPixelSpace is told
                            // whether a load follows.
                            bool requiresContentLoad = IsLoadingContentRequired(sys, botLayer, source);

                            if (botLayer.PixelSpace != pixelSpace)
                                botLayer.ApplyPixelSpace(pixelSpace, !requiresContentLoad);

                            botLayer.ApplyKeyFrame(keyframe);

                            if (requiresContentLoad)
                            {
                                // When the load fails, the transition is abandoned: the top layer
                                // mixes off and useTop is cleared, so the block below loads the
                                // content onto the top layer.
                                if (LoadContent(sys, botLayer, source))
                                {
                                    WaitHandle?.WaitOne(16);
                                    // Crossfades from top to bottom over the key frame's duration.
                                    // When the top already matches both key frame and content, no
                                    // transition runs at all.
                                    Mixer.Transition(sys, topLayer, botLayer, keyframe.Duration, this.Morph, this.ThruBlack, false);
                                }
                                else
                                {
                                    botLayer.LastScript = -1;
                                    botLayer.IsVisible = false;
                                    topLayer.MixOff(mixOnRate);
                                    while (topLayer.IsMixingOff) Sleep(16);
                                    useTop = false;
                                    TraceQueue.Warn(this, $"Mixer transition is disabled because no routing path was available to select source {source} to {layer}.");
                                }
                            }
                            else
                            {
                                WaitHandle?.WaitOne(16);
                                Mixer.Transition(sys, topLayer, botLayer, keyframe.Duration, this.Morph, this.ThruBlack, false);
                            }
                        }
                    }

                    // Reached when the top layer was not on air on the target pixel space, or was
                    // taken down above; content is then built directly on the top layer.
                    if (!useTop)
                    {
                        bool requiresContentLoad = IsLoadingContentRequired(sys, topLayer, source);

                        topLayer.IsVisible = false;
                        topLayer.ApplyPixelSpace(pixelSpace, !requiresContentLoad);

                        if (requiresContentLoad)
                        {
                            // The bottom layer's LastScript is -1 only while the top layer loads,
                            // and is set back to scriptID afterwards.
                            botLayer.LastScript = -1;
                            LoadContent(sys, topLayer, source);
                            botLayer.LastScript = scriptID;
                        }

                        // Cue 1 brings the element on air: the top layer starts at key frame 0,
                        // then either morphs to key frame 1 or runs an on-effect, and then mixes
                        // on.
                        if (cueOffset == 1)
                        {
                            topLayer.ApplyKeyFrame(KeyFrames[0]);
                            topLayer.ApplyBorderSettings(true);
                            WaitHandle?.WaitOne(16);

                            if (KeyFrames.ContainsKey(1))
                            {
                                KeyFrame kf = KeyFrames[1];
                                topLayer.MorphToKeyFrame(kf, kf.Duration);
                            }
                            else
                            {
                                // A slide effect is built only when the effect type is not Cut and
                                // the first content is an Input; otherwise a stored effect runs if
                                // OnEffectID is 0 or greater.
                                if (OnEffectType != Net.SlideTransitionType.Cut && 
                                    Contents[0]?.Type == ContentType.Input)
                                {
                                    // Do a simple slide between effect
                                    var builder = new SlideEffectBuilder();
                                    var def = SlideTargetDefinition.BuildForSource(sys, Contents[0].Name, PixelSpaceID, GetDrivingKeyFrameAtCueOffset(0));
                                    def.TransitionType = OnEffectType;
                                    def.MixDuration = mixOnRate;
                                    def.TransitionDuration = mixOnRate;
                                    Effect effect = builder.BuildEffect(sys, def);
                                    if (effect != null)
                                        topLayer.RunEffect(effect);
                                }
                                else if (OnEffectID >= 0)
                                {
                                    Effect effect = sys.GetEffect(OnEffectID);
                                    if (effect != null) topLayer.RunEffect(effect);
                                }
                            }
                            topLayer.MixOn(mixOnRate);

                            // After mixing on, the bottom layer is staged on the preview pixel
                            // space with the key frame of the following cue.
                            botLayer.ApplyPixelSpace(previewPixelSpace);
                            botLayer.ApplyKeyFrame(GetDrivingKeyFrameAtCueOffset(cueOffset + 1), false);
                            botLayer.ApplyBorderSettings();
                            botLayer.IsVisible = true;
                        }
                        else
                        {
                            // Later cues only reposition the top layer when its key frame differs,
                            // then put the pair's mixer bus on PGM with rate 60.
                            if (!topLayer.KeyFrame.Equals(keyframe))
                            {
                                topLayer.ApplyKeyFrame(keyframe);
                                topLayer.ApplyBorderSettings(true);
                            }

                            WaitHandle?.WaitOne(16);
                            sys.SetMixerBus(device, LayerBus.PGM, 60);
                        }
                    }

                    // A fixed one-second pause, then a busy wait and one more 16 ms, before the
                    // standby layer is restaged.
                    Sleep(1000);     // Let things settle

                    while (layerIsBusy(topLayer) || layerIsBusy(botLayer)) Sleep(16);
                    Sleep(16);

                    // The device is normalized again because the pair may have changed roles
                    // during the waits, and the layers are re-read from it.
                    device.NormalizeDevice(sys);

                    // If device changed after the wait for not busy, get the latest element from the device.
                    topLayer = sys.GetLayer(device.TopLayer);
                    botLayer = sys.GetLayer(device.BotLayer);

                    // Clean up the cues and update the next standby layer
                    int next = GetNextDrivingCueOffset(cueOffset);
                    // GetNextDrivingCueOffset returns the current offset when no later cue has a
                    // key frame or content, so the bottom layer is then restaged with the current
                    // cue's source.
                    ContentData nextSource = GetDrivingSourceNameAtCueOffset(sys, next);
                    KeyFrame nextKeyFrame = GetDrivingKeyFrameAtCueOffset(next);

                    bool requiresLoad = IsLoadingContentRequired(
                                        sys,
                                        botLayer,
                                        nextSource);

                    // Uses Equals, unlike the reference comparisons of pixel spaces earlier in
                    // this branch.
                    if (!botLayer.PixelSpace.Equals(previewPixelSpace))
                        botLayer.ApplyPixelSpace(previewPixelSpace, !requiresLoad);

                    if (!botLayer.KeyFrame.Equals(nextKeyFrame))
                    {
                        botLayer.ApplyKeyFrame(nextKeyFrame);
                        botLayer.ApplyBorderSettings();
                    }

                    if (requiresLoad)
                    {
                        // A still becomes visible in the load callback; routed input is made
                        // visible right after SelectSource.
                        if (nextSource.Type == ContentType.Still)
                            botLayer.LoadStill(nextSource.Name, () => botLayer.IsVisible = true);
                        else
                        {
                            sys.SelectSource(nextSource.Name, botLayer);
                            botLayer.IsVisible = true;
                        }
                    }
                    else
                    {
                        botLayer.IsVisible = true;
                    }
                }
                else
                {
                    // Cue offsets at or beyond NumCues take the element off air, either through an
                    // exit key frame or through an off-effect.
                    WaitHandle?.WaitOne(0);

                    KeyFrame keyFrame = KeyFrames[cueOffset];

                    if (keyFrame != null)
                    {
                        // The two actions are offset so that they end together, counting 16 ms per
                        // rate unit; for example, with mixoff 30 and endover 20 the bus goes OFF
                        // first, and after 160 ms the 20-unit morph starts.
                        int mixoff = mixOffRate;
                        int endover = keyFrame.Duration;

                        if (mixoff > endover)
                        {
                            int diff = Abs(mixoff - endover);

                            sys.SetMixerBus(device, LayerBus.OFF, mixoff);
                            Sleep(diff * 16);  // milliseconds
                            topLayer.MorphToKeyFrame(keyFrame, endover);
                        }
                        else
                        {
                            // With equal values diff is 0, so the morph and the bus change start
                            // back to back.
                            int diff = Abs(endover - mixoff);

                            topLayer.MorphToKeyFrame(keyFrame, endover);
                            Sleep(diff * 16);  // milliseconds
                            sys.SetMixerBus(device, LayerBus.OFF, mixoff);
                        }
                    }
                    else
                    {
                        // Without an exit key frame, a slide is played in reverse when the effect
                        // type is not Cut; otherwise a stored effect runs if OffEffectID is 0 or
                        // greater. Either way the top layer then mixes off and the bottom layer is
                        // hidden.
                        if (OffEffectType != Net.SlideTransitionType.Cut)
                        {
                            var builder = new SlideEffectBuilder();
                            // "Remove" the element by playing the effect in reverse
                            var def = SlideTargetDefinition.BuildForSource(
                                                            sys,
                                                            GetDrivingSourceNameAtCueOffset(sys, cueOffset)?.Name,
                                                            PixelSpaceID,
                                                            GetDrivingKeyFrameAtCueOffset(cueOffset));
                            def.TransitionType = OffEffectType;
                            def.MixDuration = mixOffRate;
                            def.TransitionDuration = mixOffRate;
                            Effect effect = builder.BuildReverseEffect(sys, def);
                            if (effect != null)
                            {
                                topLayer.RunEffect(effect);
                            }
                        }
                        else if (OffEffectID >= 0)
                        {
                            Effect effect = sys.GetEffect(OffEffectID);
                            if (effect != null) topLayer.RunEffect(sys.GetEffect(OffEffectID));
                        }
                        topLayer.MixOff(mixOffRate);
                        botLayer.IsVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Null-tolerant busy check used by every wait loop in Run, so a missing layer never
        /// blocks.
        /// </summary>
        protected bool layerIsBusy(LayerBase layer)
        {
            if (layer == null) return false;
            return layer.IsBusy;
        }
        
        /// <summary>
        /// Resolves the expected source for the cue and delegates to the overload.
        /// </summary>
        protected override bool isContentMatched(SystemMgr sys, LayerBase layer, int cueOffset)
        {
            var expectedSource = GetDrivingSourceNameAtCueOffset(sys, cueOffset);
            return isContentMatched(sys, layer, expectedSource, cueOffset);
        }
        /// <summary>
        /// Decides whether the layer already shows the expected content. Stills match by name
        /// alone. For sources, a source backup requires the layer to be on the backup source, and
        /// the remaining checks then run against that source; a still backup is decided by still
        /// name alone. Without a backup, the layer's CurrentContent must equal the expected
        /// content. Beyond that, the layer must not be frozen at cue 0, must not hold a still, and
        /// must have a valid router patch.
        /// </summary>
        protected bool isContentMatched(SystemMgr sys, LayerBase layer, ContentData expectedSource, int cueOffset)
        {
            if (expectedSource.Type == ContentType.Still)
                return layer.IsStillNameLoaded(expectedSource.Name);

            Source source = sys.Sources[expectedSource.Name];
            if (source == null)
                return false;    // Computed source is no longer present

            if (source.UseBackup)
            {
                if (source.BackupType == SourceBackup.Source)
                {
                    if (layer.CurrentSource != source.BackupSource)
                        return false;
                    source = sys.Sources[source.BackupSource];
                    if (source == null)
                        return false;
                }
                else if (source.BackupType == SourceBackup.Still)
                {
                    return layer.IsStillNameLoaded(source.BackupSource);
                }
            }
            else if (layer.CurrentContent != expectedSource)
            {
                return false;
            }

            if (cueOffset == 0 && layer.IsFrozen)
                return false;

            if (layer.IsStillLoaded)
                return false;

            // Does not meet the requirements for smart video frame loading?
            if (source.InputConfigID == -1 && cueOffset == -1)
                return false;

            // Is the current source disconnected from its input and needs to be reconnected?
            MixerBus expectedBus = (cueOffset != 0 && !sys.PreviewOnlyScriptingEnabled)
                                   ? MixerBus.Program
                                   : MixerBus.Preview;

            if (!RouterPatchHelper.SourcePatchIsValid(sys, expectedBus, layer.LayerID)) return false;

            return true;
        }

        /// <summary>
        /// Stills need loading unless their name is already loaded. Other content needs loading
        /// unless the layer holds no still, already shows that source, and has a valid patch on its
        /// own current bus.
        /// </summary>
        protected virtual bool IsLoadingContentRequired(SystemMgr sys, LayerBase layer, ContentData source)
        {
            if (source.Type == ContentType.Still)
            {
                return !layer.IsStillNameLoaded(source.Name);
            }
            else
            {
                Source src = sys.GetSource(source.Name);
                return ((layer.IsStillLoaded == false && layer.CurrentContent == src)== false ||
                        RouterPatchHelper.SourcePatchIsValid(sys, layer.Bus, layer.LayerID) == false);
            }
        }

        protected override bool LoadContent(SystemMgr sys, LayerBase layer, int cueOffset)
        {
            return LoadContent(sys, layer, GetDrivingSourceNameAtCueOffset(sys, cueOffset));
        }

        /// <summary>
        /// Stills load with the arguments true and 1000. For sources, SelectSource is called up to
        /// 10 times while it reports RouterPatchFailed, sleeping 100 ms and waiting for all layers
        /// to finish mixing between attempts. One final call follows if the result still failed,
        /// which makes at most 11 calls.
        /// </summary>
        protected virtual bool LoadContent(SystemMgr sys, LayerBase layer, ContentData content)
        {
            if (content.Type == ContentType.Still)
                return layer.LoadStill(content.Name, true, 1000);

            var result = SourceSelectionResult.RouterPatchFailed;
            int attempts = 0;
            // The warning is logged only on the first failed attempt, after which the flag is
            // cleared.
            bool warned = true;

            while (attempts++ < 10 && (result = sys.SelectSource(content.Name, layer)) == SourceSelectionResult.RouterPatchFailed)
            {
                if (warned)
                {
                    warned = false;
                    TraceQueue.Warn(this, $"Unable to select source {content} to {layer}. Waiting for other layers to complete transitioning before retry.");
                }
                Sleep(100);
                waitForAllLayersToCompleteMixing(sys);
            }

            if (result == SourceSelectionResult.RouterPatchFailed)
                result = sys.SelectSource(content.Name, layer);

            // After a successful selection, a source with a still backup waits until
            // DataIOProcessor is idle; any other source sleeps for its input's lock delay, which
            // is 0 when no input config is found.
            if (result == SourceSelectionResult.Success)
            {
                var src = sys.GetSource(content.Name);
                if (src.UseBackup && src.BackupType == SourceBackup.Still)
                {
                    // Prevent backup picture from displaying restored source before it is loaded
                    while (!DataIOProcessor.IsIdle) Sleep(16);
                }
                else
                {
                    Sleep(sys.GetInputConfig(src.InputConfigID)?.GetDelayForInputLock() ?? 0);
                }
            }

            // Any result other than Success, including a final RouterPatchFailed, reports failure.
            return result == SourceSelectionResult.Success;
        }

        public override ElementBase Clone() { return new ElementMixer(this); }
        /// <summary>
        /// Type and NumLayers are forced after the base copy; a copy from a non-mixer element keeps
        /// this instance's current Morph and ThruBlack.
        /// </summary>
        public override void CopyFrom(ElementBase e)
        {
            base.CopyFrom(e);
            Type = ElementType.Mixer;
            NumLayers = 2;

            if (e is ElementMixer em)
            {
                Morph = em.Morph;
                ThruBlack = em.ThruBlack;
            }
        }

        /// <summary>
        /// Applies a live key frame edit to the cue the layer last ran, but only when the layer was
        /// last driven by this element and live updates are enabled and not temporarily disabled.
        /// </summary>
        public override void UpdateElementKeyFrame(SystemMgr sys, LayerBase layer, KeyFrame keyframe)
        {
            if (sys == null ||
                layer == null ||
                layer.LastElement != this ||
                sys.LiveUpdatesTemporaryDisabled ||
                sys.LiveUpdatesEnabled == false)
                return;

            int lastCueOffset = layer.LastCueOffset;

            // Special mixer preview offset
            if (layer.LastCueOffset > 0)
            {
                // A layer on PVW shows the next cue, so the offset is advanced by one; for
                // example, LastCueOffset 3 on PVW becomes 4.
                LayerBus lb = sys.GetLayerBus(layer.LayerID);

                if (lb == LayerBus.PVW)
                    lastCueOffset++;           // Would like a better solution here but this is the least painful way to go...
            }

            if (lastCueOffset < 0)
                lastCueOffset = 0;

            // Find the nearest key frame at or before the cue offset
            while (lastCueOffset > 0 &&
                   !KeyFrames.ContainsKey(lastCueOffset))
                lastCueOffset--;

            // If there are no key frames, save one without a cut for the first source
            if (KeyFrames.Count == 0)
            {
                // With no key frames at all, a clone of the edit is stored at cue 0 and becomes
                // the target.
                KeyFrames.Add(0, keyframe.Clone());
                lastCueOffset = 0;
            }

            // Update the keyframe
            KeyFrames[lastCueOffset].CopyFrom(keyframe);
        }

        /// <summary>
        /// Scans the cues after cueOffset up to NumCues - 1 for the first one with a key frame or
        /// content; for example, with NumCues 5, key frames at 0, 1 and 4, and cueOffset 2, cue 3
        /// has neither and the result is 4.
        /// </summary>
        protected int GetNextDrivingCueOffset(int cueOffset)
        {
            for (int i = cueOffset + 1; i < NumCues; i++)
                if (KeyFrames.ContainsKey(i) ||
                    Contents.ContainsKey(i))
                    return i;

            return cueOffset;
        }
    }
}
