using System;
using System.Collections.Generic;
using System.Linq;
using Calrevel.Common;
using Calrevel.SystemManager;
using FENVAVEL.Data;
using Calrevel.Controller;
using FENVAVEL.Logging;

namespace Calrevel.Controller
{
    /// <summary>
    /// Runs transitions between program and preview layers. All state is static, so the completion
    /// handlers can find their data by layer ID after the effect ends.
    /// </summary>
    public class Mixer
        {


        #region Fields

        private static SystemMgr sysMgr = null;

        /// <summary>
        /// Guards flipFlopKeyFrames. Completion handlers may run on other threads, so reads and
        /// writes are taken under this lock.
        /// </summary>
        private static object flipFlopKeyFrameLock = new object();
        /// <summary>
        /// Guards both twoStageMixes and twoStageDuration, so the two lookups are updated together.
        /// </summary>
        private static object twoStageMixesLock = new object();

        /// <summary>
        /// Lookup of FlipFlopped Pgm keyframe by layerID
        /// </summary>
        private static SortedDictionary<int, KeyFrame> flipFlopKeyFrames = new SortedDictionary<int, KeyFrame>();

        /// <summary>
        /// Lookupo of second stage layerID by pgm layer id to use in completion delegates
        /// </summary>
        private static SortedDictionary<int, int> twoStageMixes = new SortedDictionary<int, int>();

        /// <summary>
        /// Lookupo of second stage time by layerID to use in completion delegates.
        /// </summary>
        private static SortedDictionary<int, int> twoStageDuration = new SortedDictionary<int, int>();

        #endregion 

        #region Constructors

        public Mixer()
            {
            }

        #endregion 

        #region Methods


        /// <summary>
        /// Swaps two layers at once with no effect. Nothing happens if either layer or its pixel
        /// space is null. A program layer on the OFF bus is left unchanged.
        /// </summary>
        public static void Cut(SystemMgr sys, LayerBase pgmLayer, LayerBase pvwLayer)
            {
            if (pgmLayer != null && pvwLayer != null && pgmLayer.PixelSpace != null && pvwLayer.PixelSpace != null)
                {
                LayerBus pgmBus = sys.GetLayerBus(pgmLayer.LayerID);
                LayerBus pvwBus = sys.GetLayerBus(pvwLayer.LayerID);
                int pgmPix = pgmLayer.PixelSpace.Id;
                int pvwPix = pvwLayer.PixelSpace.Id;
                if (pgmBus == LayerBus.PGM)
                    {
                    if (pvwBus == LayerBus.PVW)
                        {
                        // Live Show the PVW layer on program bus and live show the PGM layer on PVW.

                        sys.LiveShowLayer(MixerBus.Hardware, pvwLayer.LayerID, pgmPix, pvwLayer.KeyFrame, false, false);
                        // Each layer takes the other's pixel space, so the layers trade buses
                        // while each keeps its own keyframe.
                        sys.LiveShowLayer(MixerBus.Hardware, pgmLayer.LayerID, pvwPix, pgmLayer.KeyFrame, false, false);
                        }
                    else if (pvwBus == LayerBus.PGM)
                        {
                        // Live show the PVW layer on PVW and LiveShow the PGM layer on PGM
                        KeyFrame kf = pvwLayer.KeyFrame.Clone();
                        // The keyframes are cloned first, so the second call does not see a
                        // keyframe the first call already changed.
                        sys.LiveShowLayer(MixerBus.Hardware, pvwLayer.LayerID, pvwPix, pgmLayer.KeyFrame.Clone(), false, false);
                        sys.LiveShowLayer(MixerBus.Hardware, pgmLayer.LayerID, pgmPix, kf, false, false);
                        }
                    else if (pvwBus == LayerBus.OFF)
                        {

                        }
                    }
                else if (pgmBus == LayerBus.PVW)
                    {
                    //Live Show the PGM layer on PVW and make the PGM invisible
                    KeyFrame kf = pgmLayer.KeyFrame.Clone();
                    // Both layers are placed on the program layer's pixel space with its keyframe,
                    // and the program layer is then hidden.
                    sys.LiveShowLayer(MixerBus.Hardware, pgmLayer.LayerID, pgmPix, pgmLayer.KeyFrame, false, false);
                    sys.LiveShowLayer(MixerBus.Hardware, pvwLayer.LayerID, pgmPix, pgmLayer.KeyFrame, false, false);
                    pgmLayer.IsVisible = false;
                    }

                else if (pgmBus == LayerBus.OFF)
                    {

                    }
                }
            }

        /// <summary>
        /// A transition is refused while either layer is mixing or running an effect. Starting one
        /// then would add a second set of completion handlers to a layer that already has them
        /// pending.
        /// </summary>
        private static bool CanTransition(LayerBase pgmLayer, LayerBase pvwLayer)
            {
            if (pvwLayer == null || pvwLayer.IsMixing || pvwLayer.EffectRunning)
                return false;
            if (pgmLayer == null || pgmLayer.IsMixing || pgmLayer.EffectRunning)
                return false;
            if (pgmLayer.PixelSpace == null || pvwLayer.PixelSpace == null)
                return false;
            return true;
            }

        public static void AutoTransition(SystemMgr sys, LayerBase pgmLayer, LayerBase pvwLayer, int dur, bool morph, bool thruBlack)
            {
            if (!CanTransition(pgmLayer, pvwLayer))
                return;

            PixelSpace pgmPix = pgmLayer.PixelSpace;
            PixelSpace pvwPix = pvwLayer.PixelSpace;

            // A cut is used when the layers sit on different spaces and the program space is not a
            // preview, or when the preview is already on a program space.
            if ((pgmPix != pvwPix && !pgmPix.IsPreview) || pvwPix.IsProgram)
                {
                Cut(sys, pgmLayer, pvwLayer);
                }
            else
                {
                //1. Hide the preview layer.
                pvwLayer.IsVisible = false;
                //2. Cut pvw to pgm
                pvwLayer.ApplyPixelSpace(pgmPix);
                //3. Transition(...)
                Transition(sys, pgmLayer, pvwLayer, dur, morph, thruBlack, true);
                }
            }

        /// <summary>
        /// Starts one of four transitions: morph through black, morph, through black, or a plain
        /// mix. The pending state is kept in static lookups, and the completion handlers finish the
        /// work. sysMgr is overwritten on every call, so the handlers always use the most recent
        /// SystemMgr.
        /// </summary>
        public static void Transition(SystemMgr sys, LayerBase pgmLayer, LayerBase pvwLayer, int dur, bool morph, bool thruBlack, bool showPvw)
            {


            if (!CanTransition(pgmLayer, pvwLayer))
                return;

            //Save the sysMgr for use in this static class
            sysMgr = sys;

            // Save the PGM and PVW keyframes...
            KeyFrame pgmKeyFrame = pgmLayer.KeyFrame.Clone();
            // These clones are taken before ApplyKeyFrame runs below, so they hold the
            // pre-transition values.
            KeyFrame pvwKeyFrame = pvwLayer.KeyFrame.Clone();

            // Two stages, each taking half the time. For example, dur 60 gives a 30-frame mix-on
            // of the preview layer, then a 30-frame mix-off of the program layer.
            if (morph && thruBlack)
                {
                //Mix thru black mixes PVW on and, once it is opaque, mixes PGM out.
                int halfDuration = dur / 2;
                lock (twoStageMixesLock)
                    twoStageDuration[pvwLayer.LayerID] = halfDuration;

                lock (twoStageMixesLock)
                    twoStageMixes[pvwLayer.LayerID] = pgmLayer.LayerID;
                //Turn the PVW border on and on completion complete the transition.
                pvwLayer.ApplyBorderSettings(true);
                // The handler removes itself on first run, so one transition runs stage two only
                // once.
                Action<LayerBase> madeOpaque = null;
                madeOpaque = (LayerBase l) =>
                {
                    l.MadeOpaque -= madeOpaque;
                    MixPvwOnComplete(l, showPvw);
                };
                pvwLayer.MadeOpaque += madeOpaque;
                pvwLayer.MixOn(halfDuration);
                }
            else if (morph && pgmLayer.CanSmoothTransitionToKeyFrame(pvwKeyFrame) && pvwLayer.CanSmoothTransitionToKeyFrame(pvwKeyFrame))
                {
                // Determine if PGM layer should be mixed out (pvwTrans > 0 || pgmTrans > 0)
                //     
                bool mixOutPgm = pvwKeyFrame.Transparency > 0 || pgmKeyFrame.Transparency > 0;

                //2.Setup the PVW layer to look like PGM. This needed so that the smooth transition functionality converts the additional settings (besides position and size)
                //to the same starting settings in PVW.  Be sure to reverse the aspect ratio offset so that the correct animation occurs when we do a smooth transition.
                KeyFrame pvwProxyKeyframe = pgmKeyFrame.Clone();

                // The proxy starts from the program geometry, so both layers begin the morph
                // looking the same.
                pvwProxyKeyframe.Transparency = pvwKeyFrame.Transparency;  //Leave the pvw transparency - it will be dealt with when the pgm/pvw layer is faded in/out.

                // Calculate the aspect ratio offset so that the initial settings from pgm layer are mapped correctly to pvw animation
                pvwProxyKeyframe.AspectRatioOffset = pgmLayer.AspectRatio + pgmKeyFrame.AspectRatioOffset - pvwLayer.AspectRatio;

                // This 'proxy keyframe' will are a model of pvw animation frames...
                pvwLayer.ApplyKeyFrame(pvwProxyKeyframe);

                // Calculate the animation keyframe to morph pgm as if it were pvw...
                KeyFrame pgmMorphKeyframe = pvwKeyFrame.Clone();

                // This 'animation keyframe' will contain frames as if they were pvw animation frames but applied to pvw.  They will then get converted to the same kind of animation frames but for pgm.
                KeyFrame pgmAnimationFrame = pgmMorphKeyframe.Clone();
                // The aspect offset maps the preview target onto the program layer. For example, a
                // preview aspect of 1.78, an offset of 0, and a program aspect of 1.33 give 0.45.
                pgmAnimationFrame.AspectRatioOffset = pvwLayer.AspectRatio + pvwKeyFrame.AspectRatioOffset - pgmLayer.AspectRatio;

                Action<LayerBase> effectCompleted = null;
                effectCompleted = (LayerBase l) =>
                {
                    l.EffectCompleted -= effectCompleted;
                    MorphPgmComplete(l, showPvw);
                };
                pgmLayer.EffectCompleted += effectCompleted;
                // MorphPvwComplete is a named method, so it can unsubscribe itself by the same
                // reference.
                pvwLayer.EffectCompleted += MorphPvwComplete;


                pgmLayer.MorphToKeyFrame(pgmAnimationFrame, dur);
                pvwLayer.MorphToKeyFrame(pgmMorphKeyframe, dur);

                // Read by MorphPgmComplete, which settles the program layer on the preview
                // keyframe after its morph.
                lock (flipFlopKeyFrameLock)
                    flipFlopKeyFrames[pgmLayer.LayerID] = pvwKeyFrame;

                // The higher layer ID is mixed, and its border and shadow are held off during the
                // mix.
                if (pvwLayer.LayerID > pgmLayer.LayerID)
                    {
                    pvwLayer.BordShadSuppress = true;
                    pvwLayer.MixOn(dur);

                    if (mixOutPgm)
                        pgmLayer.MixOff(dur);

                    }
                else
                    {
                    if (mixOutPgm)
                        pvwLayer.MixOn(dur);
                    else
                        pvwLayer.IsVisible = true;

                    pgmLayer.BordShadSuppress = true;
                    pgmLayer.MixOff(dur);
                    }


                }
            else if (thruBlack)
                {

                TraceQueue.Info(typeof(Mixer), "Beginning 'thru black' mixer transition");
                int halfDuration = dur / 2;
                lock (twoStageMixesLock)
                    {
                    twoStageMixes[pgmLayer.LayerID] = pvwLayer.LayerID;
                    twoStageDuration[pgmLayer.LayerID] = halfDuration;
                    }
                //Setup the completion delegates and then mix down all layers
                //on the program bus.


                pvwLayer.ApplyBorderSettings(true);
                Action<LayerBase> madeInVisible = null;
                madeInVisible = (LayerBase l) =>
                {
                    l.MadeInVisible -= madeInVisible;
                    ThruBlackStageOneComplete(l, showPvw);
                };
                pgmLayer.MadeInVisible += madeInVisible;
                pgmLayer.MixOff(halfDuration);
                }
            else
                {
                //Setup the completion delegate to flip the layer after
                //the PGM layer has completed the MixOutLayer
                //command.
                if (showPvw)
                    pgmLayer.MadeInVisible += MixPgmOffComplete;



                pvwLayer.ApplyBorderSettings(true);

                //Initiate a basic mixer transition
                pgmLayer.MixOff(dur);
                pvwLayer.MixOn(dur);
                }
            }

        private static void MixPvwOnComplete(LayerBase pvwLayer, bool showPvw)
            {
            if (sysMgr == null)
                return;

            int pgmLayerID;
            int duration;
            lock (twoStageMixesLock)
                {
                if (twoStageMixes.TryGetValue(pvwLayer.LayerID, out pgmLayerID))
                    twoStageMixes.Remove(pvwLayer.LayerID);
                else
                    pgmLayerID = -1;

                if (twoStageDuration.TryGetValue(pvwLayer.LayerID, out duration))
                    twoStageDuration.Remove(pvwLayer.LayerID);
                else
                    duration = 60;//Traditionally 60 frames for field flip fixes (i.e. no morph) or 30 frames for mix thru black.
                }

            if (pgmLayerID > -1)
                {
                LayerBase pgmLayer = sysMgr.GetLayer(pgmLayerID);
                if (pgmLayer != null)
                    {
                    if (showPvw)
                        pgmLayer.MadeInVisible += MixPgmOffComplete;
                    pgmLayer.MixOff(duration);
                    }
                }

                

            }

        /// <summary>
        /// Runs once, because it unsubscribes itself. It moves the layer to the preview space that
        /// matches its current space, then shows it again.
        /// </summary>
        private static void MixPgmOffComplete(LayerBase layer)
            {
            if (sysMgr == null)
                return;

            if (layer != null)
                {
                layer.MadeInVisible -= MixPgmOffComplete;

                //8. Unhide the Program layer.

                PixelSpace pgmPixelSpace = sysMgr.PreviewPixelSpaces.GetPreviewPixelSpace(layer.PixelSpace.Id);
                if (pgmPixelSpace != null)
                    {
                    layer.ApplyPixelSpace(pgmPixelSpace);

                    layer.IsVisible = true;
                    }
                }
            }

        /// <summary>
        /// Runs when the program morph ends. It uses the stored preview keyframe, or reapplies the
        /// layer's own keyframe if none is stored. The layer is returned to preview only when
        /// showPvw is set and a matching space exists.
        /// </summary>
        private static void MorphPgmComplete(LayerBase pgmLayer, bool showPvw)
            {
            if (sysMgr == null)
                return;

            //Hide the physical layer which is on the preview bus so that it doesn't show up
            //while we are setting the state of the layer before swapping it onto the
            //program bus.

            pgmLayer.IsVisible = false;//Hide the layer so that when it gets swapped.
            pgmLayer.BordShadSuppress = false;


            //Get PGM pixel space incoming from PVW.  We'll need to put it back once we're done with the animations...
            PixelSpace pgmPixelSpace = sysMgr.PreviewPixelSpaces.GetPreviewPixelSpace(pgmLayer.PixelSpace.Id);
            KeyFrame pvwKeyframe;
            lock (flipFlopKeyFrameLock)
                flipFlopKeyFrames.TryGetValue(pgmLayer.LayerID, out pvwKeyframe);

            if (pvwKeyframe == null)
                {
                pgmLayer.ApplyKeyFrame(pgmLayer.KeyFrame);
                }
            else
                {
                pgmLayer.ApplyKeyFrame(pvwKeyframe);
                }

            // The offset is cleared after the morph, so the next transition starts with no aspect
            // correction.
            pgmLayer.KeyFrame.AspectRatioOffset = 0;

            if (showPvw && pgmPixelSpace != null)
                {
                // Pull PGM back into PGM mode
                pgmLayer.ApplyPixelSpace(pgmPixelSpace);
                pgmLayer.IsVisible = true;
                }
            }

        private static void MorphPvwComplete(LayerBase pvwLayer)
            {
            if (sysMgr == null || pvwLayer == null)
                return;

            pvwLayer.EffectCompleted -= MorphPvwComplete;
            pvwLayer.BordShadSuppress = false;
            pvwLayer.ApplyKeyFrame(pvwLayer.KeyFrame);
            }
        /// <summary>
        /// Stage two of the through-black mix, which runs after the program layer is hidden. It
        /// mixes the preview layer on for the stored half duration. A missing lookup entry gives
        /// -1, and then nothing is mixed.
        /// </summary>
        private static void ThruBlackStageOneComplete(LayerBase pgmLayer, bool showPvw)
            {
            TraceQueue.Info(typeof(Mixer), "Processing 'thru black transition' stage two.");

            if (sysMgr == null)
                TraceQueue.Warn(typeof(Mixer), "Unable to complete 'mix thru black' transition because SystemMgr instance was null");
            else if (pgmLayer == null)
                TraceQueue.Warn(typeof(Mixer), "Unable to complete 'mix thru black' transition because specified program layer was null");
            else
                {
                int pvwLayerId;
                int duration;

                lock (twoStageMixesLock)
                    {
                    if (twoStageMixes.TryGetValue(pgmLayer.LayerID, out pvwLayerId))
                        twoStageMixes.Remove(pgmLayer.LayerID);
                    else
                        pvwLayerId = -1;

                    if (twoStageDuration.TryGetValue(pgmLayer.LayerID, out duration))
                        twoStageDuration.Remove(pgmLayer.LayerID);
                    else
                        duration = 60;//Traditionally 60 frames for field flip fixes (i.e. no morph) or 30 frames for mix thru black.
                    }

                if (pvwLayerId > -1)
                    {

                    LayerBase pvwLayer = sysMgr.GetLayer(pvwLayerId);
                    if (pvwLayer != null)
                        {

                        //4.Mix the pvw layer onto the hardware bus
                        pvwLayer.MixOn(duration);

                        if (showPvw)
                            {
                            PixelSpace pgmPixelSpace = sysMgr.PreviewPixelSpaces.GetPreviewPixelSpace(pgmLayer.PixelSpace.Id);
                            if (pgmPixelSpace != null)
                                {
                                pgmLayer.ApplyPixelSpace(pgmPixelSpace);
                                pgmLayer.IsVisible = true;
                                }
                            else
                                TraceQueue.Warn(typeof(Mixer), "Unable to assign pvw pixelspace to program layer in 'mix thru black' transition because pixelspace was null.");
                            }
                        }
                    else
                        {
                        TraceQueue.Warn(typeof(Mixer), "Unable to complete 'mix thru black' transition because preview layer is null.");
                        }


                    }
                }
            }

        #endregion
        }
}
