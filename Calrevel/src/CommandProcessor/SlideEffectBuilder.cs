/*
 * Turns a slide's layout entry into an animation Effect. A target KeyFrame is built from the
 * entry's size, position, border and shadow, and is wrapped in a SlideTargetDefinition together
 * with the layer's aspect ratio and absolute rectangle. That definition is then handed to a
 * builder picked by transition type from a table filled in the constructor. Builders return
 * keyframe lists that finish at the target keyframe or at an unchanged copy of it. Many builders
 * also rewrite the definition's MixDuration and TargetKf in place, so callers read MixDuration
 * back after building. BuildReverseEffect runs the same path, then plays the keyframes backward
 * while keeping the forward duration sequence.
 */
using System;
using System.Collections.Generic;

using Calrevel.SystemManager;
using Calrevel.Common;
using Calrevel.Net;

using FENVAVEL.Logging;
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.Extensions;

namespace Calrevel.CommandProcessor
{
    /// <summary>
    /// Builds an animation effect to display a single XPoint "slide" based on the provided transition
    /// type and animation parameters.
    /// </summary>
    public class SlideEffectBuilder
    {
		/// <summary>
		/// Shared signature of every transition builder; each receives the definition it may modify
		/// and returns the keyframe sequence.
		/// </summary>
		private delegate Effect EffectHandler(SystemMgr sys, SlideTargetDefinition slide);
        /// <summary>
        /// Maps each registered transition type to its builder; a type with no entry falls back to
        /// the Cut builder in BuildEffect.
        /// </summary>
        private SortedList<SlideTransitionType, EffectHandler> builders;

        /// <summary>
        /// Construct a new SlideEffectBuilder instance.
        /// </summary>
        public SlideEffectBuilder()
        {
            builders = new SortedList<SlideTransitionType, EffectHandler>();

            // SortedList.Add throws on a duplicate key, so each type can be registered only once.
            builders.Add(SlideTransitionType.Ascend, buildAscend);
            builders.Add(SlideTransitionType.Compress, buildCompress);
            builders.Add(SlideTransitionType.CurveUp, buildCurveUp);
            builders.Add(SlideTransitionType.Cut, buildCut);
            builders.Add(SlideTransitionType.Descend, buildDescend);
            builders.Add(SlideTransitionType.EaseIn, buildEaseIn);
            builders.Add(SlideTransitionType.Expand, buildExpand);
            builders.Add(SlideTransitionType.Fade, buildFade);
            builders.Add(SlideTransitionType.FadedZoom, buildFadedZoom);
            builders.Add(SlideTransitionType.Glide, buildGlide);
            builders.Add(SlideTransitionType.Magnify, buildMagnify);
            builders.Add(SlideTransitionType.RiseUp, buildRiseUp);
            builders.Add(SlideTransitionType.SpiralIn, buildSpiralIn);
            builders.Add(SlideTransitionType.Stretch, buildStretch);
            builders.Add(SlideTransitionType.Zoom, buildZoom);
        }

        /// <summary>
        /// Create a keyframe representing the final state of the layer for this slide, without an animation effect.
        /// </summary>
        /// <param name="sys">The SystemManager instance within which to operate.</param>
        /// <param name="slide">The metadata describing the slide according to its layer and transition configuration.</param>
        public KeyFrame BuildKeyFrame(SystemMgr sys, SlideLayoutEntry slide)
        {
            // Looks up the source aspect ratio here, so the overload below can also be called with
            // a ratio the caller already knows.
            return BuildKeyFrame(sys, slide, getSourceAspectRatio(sys, slide));
        }

        public KeyFrame BuildKeyFrame(SystemMgr sys, SlideLayoutEntry slide, float sourceAR)
        {
            if ((sys == null) || (slide == null)) return null;

            KeyFrame kf = new KeyFrame();
            // The entry's thickness is doubled for the keyframe and then added twice more to
            // HSize; e.g. width 400 and thickness 3 give BorderThickness 6 and HSize 412.
            kf.BorderThickness = slide.BorderThickness * 2;
            kf.BorderRed = slide.BorderColor.R;
            kf.BorderGreen = slide.BorderColor.G;
            kf.BorderBlue = slide.BorderColor.B;

            // The shadow is switched on only for a non-zero offset, but transparency is copied
            // either way and softness is always reset to 0.
            kf.ShadowIsEnabled = (slide.ShadowOffset.X != 0) || (slide.ShadowOffset.Y != 0);
            kf.ShadowHOffset = slide.ShadowOffset.X;
            kf.ShadowVOffset = slide.ShadowOffset.Y;
            kf.ShadowTransparency = slide.ShadowTransparency;
            kf.ShadowSoftness = 0;

            kf.HSize = (int)slide.Size.Width + kf.BorderThickness * 2;
            kf.HPos = (float)slide.Position.X;
            kf.VPos = (float)slide.Position.Y;

            // The offset is the slide's shape minus the source's shape; e.g. a 400x300 slide over
            // a 1.778 source gives 1.333 - 1.778 ≈ -0.444. A zero height makes the float ratio
            // infinite or NaN rather than throwing.
            float slideAR = ((float)slide.Size.Width / (float)slide.Size.Height);
            kf.AspectRatioOffset = slideAR - sourceAR;

            return kf;
        }

        public Effect BuildEffect(SystemMgr sys, SlideLayoutEntry slide, int pixelSpaceID, out int mixOnDuration)
        {
            // Assigned before any early return, so callers get 1 when sys is null or the
            // definition cannot be built.
            mixOnDuration = 1;
            if (sys == null) return null;

            KeyFrame targetKf = BuildKeyFrame(sys, slide);
            SlideTargetDefinition def = SlideTargetDefinition.BuildForSource(sys, slide.SourceName, pixelSpaceID, targetKf);
            if (def == null)
            {
                TraceQueue.Warn(this, "Failed to build slide target");
                return null;
            }
            // BuildForSource leaves these at the 60/60 defaults, so the entry's own transition
            // settings replace them here.
            def.TransitionType = slide.TransitionType;
            def.TransitionDuration = slide.TransitionDuration;
            def.MixDuration = slide.MixDuration;
            Effect ef = BuildEffect(sys, def);
            // Read only after building, because most builders overwrite MixDuration (Cut forces 1,
            // Fade copies the transition duration, EaseIn sets 0).
            mixOnDuration = def.MixDuration;
            return ef;
        }

		/// <summary>
		/// Create an animation effect which establishes the initial keyframe and provides an animation to move the
        /// slide layer to its final location in harmony with the layer's transition type.
		/// </summary>
        /// <param name="sys">The SystemManager instance within which to operate.</param>
        /// <param name="slide">The metadata describing the slide according to its layer and transition configuration.</param>
		public Effect BuildEffect(SystemMgr sys, SlideTargetDefinition slide)
        {
            if ((sys == null) || (slide == null)) return null;

			EffectHandler handler;
			// Any transition type missing from the table, such as Remove, is built as a Cut.
			if (builders.ContainsKey(slide.TransitionType)) handler = builders[slide.TransitionType];
            else handler = builders[SlideTransitionType.Cut];

            if (handler == null)
            {
                TraceQueue.Warn(this, "No transition handler available to generate effect: " + slide.TransitionType.ToString());
                handler = buildCut;
            }

            // Both durations are clamped to at least 1 before a builder sees them; builders that
            // set MixDuration afterwards are not clamped, which is how EaseIn's 0 gets through.
            if (slide.MixDuration < 1) slide.MixDuration = 1;
            if (slide.TransitionDuration < 1) slide.TransitionDuration = 1;

            // Builders that append TargetKf last use this as the length of the final segment;
            // builders that copy TargetKf start from it.
            slide.TargetKf.Duration = slide.TransitionDuration;

			return handler(sys, slide);
		}

        public Effect BuildReverseEffect(SystemMgr sys, SlideTargetDefinition slide)
        {
            // Captured before BuildEffect, whose builders overwrite MixDuration; Cut and Remove
            // are pinned to 1.
            int mixDuration = slide.MixDuration;
            if ((slide.TransitionType == SlideTransitionType.Cut) || (slide.TransitionType == SlideTransitionType.Remove)) mixDuration = 1;

            Effect reverseEffect = BuildEffect(sys, slide);
            // Restores the captured mix, so the definition keeps its pre-build value rather than
            // whatever the builder wrote.
            slide.MixDuration = mixDuration;

            List<int> durations = new List<int>();
            // Records durations in forward order before the list is reversed in place.
            foreach (KeyFrame kf in reverseEffect.KeyFrames) durations.Add(kf.Duration);

            reverseEffect.KeyFrames.Reverse();
            // Reapplies durations by position, so frames [A,B,C] with durations [a,b,c] become
            // [C,B,A] with durations [a,b,c]: positions play backward while the timing pattern
            // stays the same.
            for (int i = 0; i < durations.Count; i++) reverseEffect.KeyFrames[i].Duration = durations[i];

            return reverseEffect;
        }

        private float getSourceAspectRatio(SystemMgr sys, SlideLayoutEntry slide)
        {
            // Default returned when no image or input config supplies a ratio.
            float sourceAR = 1.333f;
            if (slide.ContentType == SlideContentType.Still)
            {
                // Stills take their ratio from the image file's pixel dimensions, and only when
                // the file exists on disk.
                if ((!string.IsNullOrEmpty(slide.FullFilePath)) &&
                    (System.IO.File.Exists(slide.FullFilePath)))
                {
                    SizeI sz = DrawingHelper.GetImageDimensions(slide.FullFilePath);
                    sourceAR = sz.Width / (float)sz.Height;
                }
            }
            else
            {
                Source s = sys.GetSource(slide.SourceName);
                // Live sources need both a known source and an input config id other than -1;
                // otherwise the default stays.
                if ((s != null) && (s.InputConfigID != -1))
                {
                    InputConfig ic = sys.GetInputConfig(s.InputConfigID);
                    if (ic != null) sourceAR = ic.AspectRatio;
                }
            }

            return sourceAR;
        }

        #region Transition Effect Builders

        /// <summary>
        /// Starts from Cut's single keyframe, then stretches it and the mix to the full transition
        /// duration; Cut had set both to 1.
        /// </summary>
        private Effect buildFade(SystemMgr sys, SlideTargetDefinition slide)
        {
            Effect ef = buildCut(sys, slide);
            if ((ef == null) || (ef.KeyFrames.Count == 0)) return null;
            ef.KeyFrames[0].Duration = slide.TransitionDuration;
            slide.MixDuration = slide.TransitionDuration;
            return ef;
        }

        /// <summary>
        /// Starts 0.25 higher in VPos than the target and moves to it.
        /// </summary>
        private Effect buildAscend(SystemMgr sys, SlideTargetDefinition slide)
        {
            return verticalSlideIn(sys, slide, 0.25f);
        }

        /// <summary>
        /// Mirror of Ascend, starting 0.25 lower in VPos.
        /// </summary>
        private Effect buildDescend(SystemMgr sys, SlideTargetDefinition slide)
        {
            return verticalSlideIn(sys, slide, -0.25f);
        }

        /// <summary>
        /// Two frames: a copy of the target shifted by vOffset, then the target itself; MixDuration
        /// is left at its clamped value.
        /// </summary>
        private Effect verticalSlideIn(SystemMgr sys, SlideTargetDefinition slide, float vOffset)
        {
            KeyFrame kf1 = new KeyFrame(slide.TargetKf);
            kf1.VPos += vOffset;

            Effect ef = new Effect();
            ef.KeyFrames.Add(kf1);
            ef.KeyFrames.Add(slide.TargetKf);

            return ef;
        }

        /// <summary>
        /// Starts with a scaled width and an aspect offset corrected to match. E.g. HSize 400 on a
        /// 1920x1080 layer gives sourceAR 1.778 and target_width 225. A factor of 0.75 gives HSize
        /// 300, new_ar 1.333, and the offset drops by 0.444. A factor of 2.25 gives HSize 900,
        /// new_ar 4.0, and the offset rises by 2.222.
        /// </summary>
        private Effect horizontalSlideIn(SystemMgr sys, SlideTargetDefinition slide, float initialWidthPercent)
        {
            KeyFrame kf1 = new KeyFrame(slide.TargetKf);

            // Determine source's Aspect Ratio
            float sourceAR = slide.LayerRect.Width / (float)slide.LayerRect.Height;

            // Compress the layer's width to hide its AR adjustment.
            float target_width = kf1.HSize / sourceAR;
            kf1.HSize = (int)(kf1.HSize * initialWidthPercent);
            float new_ar = (kf1.HSize / target_width);
            kf1.AspectRatioOffset -= sourceAR - new_ar;

            Effect ef = new Effect();
            ef.KeyFrames.Add(kf1);
            ef.KeyFrames.Add(slide.TargetKf);

            return ef;
        }

        /// <summary>
        /// Starts at a quarter of the target width (e.g. 412 becomes 103) and grows to the target;
        /// the mix is forced to 1.
        /// </summary>
        private Effect buildZoom(SystemMgr sys, SlideTargetDefinition slide)
        {
            KeyFrame kf1 = new KeyFrame(slide.TargetKf);
            kf1.HSize = (int)(kf1.HSize * 0.25f);

            Effect ef = new Effect();
            ef.KeyFrames.Add(kf1);
            ef.KeyFrames.Add(slide.TargetKf);
            slide.MixDuration = 1;
            
            return ef;
        }

        /// <summary>
        /// Same keyframes as Zoom, but the mix then spans the whole transition instead of 1.
        /// </summary>
        private Effect buildFadedZoom(SystemMgr sys, SlideTargetDefinition slide)
        {
            Effect ef = buildZoom(sys, slide);
            slide.MixDuration = slide.TransitionDuration;
            return ef;
        }

        private Effect buildExpand(SystemMgr sys, SlideTargetDefinition slide)
        {
            return horizontalSlideIn(sys, slide, 0.75f);
        }

        /// <summary>
        /// Widens from 2.25 times the width with a mix of 1, where Expand widens from 0.75 times
        /// and keeps the clamped mix.
        /// </summary>
        private Effect buildCompress(SystemMgr sys, SlideTargetDefinition slide)
        {
            slide.MixDuration = 1;
            return horizontalSlideIn(sys, slide, 2.25f);
        }
        
        /// <summary>
        /// Needs the definition's pixel space to place the start frame and returns null with a
        /// warning if it is missing.
        /// </summary>
        private Effect buildEaseIn(SystemMgr sys, SlideTargetDefinition slide)
        {
            PixelSpace ps = sys.GetPixelSpace(slide.PixelSpaceID);
            if (ps == null)
            {
                TraceQueue.Warn(this, "Failed to build ease in effect, because specified PixelSpace did not exist.");
                return null;
            }

            // Determine pixel space's horizontal center position in abstract space, -1 left, +1 right.
            float pixHPosCenter = (slide.LayerRect.Left - (float)ps.Rect.Left) / (ps.Rect.Width / 2f) - 1f;

            Effect ef = new Effect();
            KeyFrame kf1 = new KeyFrame(slide.TargetKf);

            // The start frame is cropped almost entirely from the left and sits 0.1 right of that
            // point, so the layer is revealed as the crop opens.
            kf1.LeftCrop = 0.99f;
            kf1.HPos = pixHPosCenter + 0.1f;
            kf1.CropAnchor = CropAnchorTypes.WindowCenter;
            ef.KeyFrames.Add(kf1);

            // The target gets the same anchor, so the crop is measured the same way in both
            // frames.
            slide.TargetKf.CropAnchor = CropAnchorTypes.WindowCenter;
            ef.KeyFrames.Add(slide.TargetKf);

            slide.MixDuration = 0;

            return ef;
        }

        /// <summary>
        /// One keyframe of duration 1 and a mix of 1, ignoring TransitionDuration; also the
        /// fallback for unregistered types.
        /// </summary>
        private Effect buildCut(SystemMgr sys, SlideTargetDefinition slide)
        {
            slide.MixDuration = 1;
            slide.TargetKf.Duration = 1;

            Effect ef = new Effect();
            ef.KeyFrames.Add(slide.TargetKf);
            return ef;
        }

        private Effect buildGlide(SystemMgr sys, SlideTargetDefinition slide)
        {
            // Starts 0.25 left of the target with 0.99 right crop, anchored at the input centre in
            // both frames.
            KeyFrame kf1 = new KeyFrame(slide.TargetKf);
            kf1.HPos += -0.25f;
            kf1.RightCrop = 0.99f;
            kf1.CropAnchor = CropAnchorTypes.InputCenter;
            slide.TargetKf.CropAnchor = CropAnchorTypes.InputCenter;

            Effect ef = new Effect();
            ef.KeyFrames.Add(kf1);
            ef.KeyFrames.Add(slide.TargetKf);
            return ef;
        }

        private Effect buildCurveUp(SystemMgr sys, SlideTargetDefinition slide)
        {
            Effect ef = new Effect();

            // Integer division; e.g. 60 gives three frames of 20, while durations below 3 give 0.
            int subDuration = slide.TransitionDuration / 3;

            for (int i = 0; i < 3; i++)
            {
                // All three frames are copies, so the target keyframe itself is not in the list;
                // frame 2 stays an unchanged copy and ends the curve.
                ef.KeyFrames.Add(new KeyFrame(slide.TargetKf));
                ef.KeyFrames[i].Duration = subDuration;
            }

            // Frame 0 starts at VPos 1.25 and 1.9 times the width, e.g. 400 becomes 760; frame 1
            // shrinks to 570 and moves right.
            int valAtBottom = (int)(ef.KeyFrames[0].HSize * 1.9f);

            ef.KeyFrames[0].VPos = 1.25f;
            ef.KeyFrames[0].HPos -= 0.45f;
            ef.KeyFrames[0].HSize = valAtBottom;

            ef.KeyFrames[1].HPos += 0.5f;
            ef.KeyFrames[1].VPos = (1.25f - slide.TargetKf.VPos) / 3f;
            ef.KeyFrames[1].HSize = (int)(valAtBottom * 0.75f);

            // The mix spans half the transition, e.g. 30 for 60.
            slide.MixDuration = slide.TransitionDuration / 2;

            return ef;
        }

        private Effect buildSpiralIn(SystemMgr sys, SlideTargetDefinition slide)
        {
            Effect ef = new Effect();

            // Five copies, each a fifth of the transition with tension 0.25; frame 4 stays an
            // unchanged copy of the target.
            int subDuration = slide.TransitionDuration / 5;

            for (int i = 0; i < 5; i++)
            {
                ef.KeyFrames.Add(new KeyFrame(slide.TargetKf));
                ef.KeyFrames[i].Duration = subDuration;
                ef.KeyFrames[i].Tension = 0.25f;
            }

            // Frame 0 is set absolutely to VPos -1.5; frames 1 to 3 are nudged relative to the
            // target, and frame 3 is cut to a duration of 2.
            KeyFrame kfi = ef.KeyFrames[0];
            kfi.VPos = -1.5f;
            kfi.HPos -= 0.5f;
            kfi.HSize = (int)(kfi.HSize * 0.75f);
            kfi = ef.KeyFrames[1];
            kfi.HPos += 0.6f;
            kfi.VPos -= 0.25f;
            kfi = ef.KeyFrames[2];
            kfi.HPos += 0.25f;
            kfi.VPos += 0.25f;
            kfi = ef.KeyFrames[3];
            kfi.VPos += 0.005f;
            kfi.Duration = 2;

            return ef;
        }

        private Effect buildStretch(SystemMgr sys, SlideTargetDefinition slide)
        {
            KeyFrame kf1 = new KeyFrame(slide.TargetKf);
            kf1.LeftCrop = 0.75f;
            kf1.RightCrop = 0.75f;
            
            Effect ef = new Effect();
            ef.KeyFrames.Add(kf1);
            ef.KeyFrames.Add(slide.TargetKf);
            slide.MixDuration = 1;
            return ef;
        }

        private Effect buildMagnify(SystemMgr sys, SlideTargetDefinition slide)
        {
            Effect ef = new Effect();

            // E.g. 60 gives 15 for the first frame, 7 for the second, 30 for the hold and 60 for
            // the target.
            int subDuration = slide.TransitionDuration / 4;

            KeyFrame kf = new KeyFrame(slide.TargetKf);
            kf.Duration = subDuration;
            kf.HSize = 100;
            // The offset is chosen so that SourceAspectRatio plus offset gives 0.195, matching how
            // BuildKeyFrame stores the offset as a difference from the source ratio.
            kf.AspectRatioOffset = (0.195f - slide.SourceAspectRatio);
            kf.HPos = 0f;
            kf.VPos = 1f;
            ef.KeyFrames.Add(kf);

            kf = new KeyFrame(slide.TargetKf);
            kf.Duration = subDuration / 2;
            kf.HSize = 1500;
            kf.AspectRatioOffset = (0.455f - slide.SourceAspectRatio);
            kf.HPos = 0f;
            kf.VPos = 0.2f;
            kf.Tension = 0.98f;
            kf.EaseOut = 0.35f;
            ef.KeyFrames.Add(kf);

            // Copies the second frame unchanged to hold that enlarged state for twice the segment
            // length.
            kf = new KeyFrame(kf);
            kf.Duration = subDuration * 2;
            ef.KeyFrames.Add(kf);

            slide.MixDuration = 1;
            // The real target closes the sequence with the full TransitionDuration set by
            // BuildEffect, and the mix is 1.
            ef.KeyFrames.Add(slide.TargetKf);
            
            return ef;
        }

        private Effect buildRiseUp(SystemMgr sys, SlideTargetDefinition slide)
        {
            Effect ef = new Effect();

            // Starts at VPos 1 absolute, then overshoots the target by 0.025 and settles on it.
            KeyFrame kf0 = new KeyFrame(slide.TargetKf);
            kf0.VPos = 1f;
            ef.KeyFrames.Add(kf0);

            KeyFrame kf1 = new KeyFrame(slide.TargetKf);
            kf1.VPos += -0.025f;
            // The last 10 units go to the settle; e.g. 60 gives 50 then 10.
            kf1.Duration = slide.TransitionDuration - 10;
            ef.KeyFrames.Add(kf1);

            slide.TargetKf.Duration = 10;
            ef.KeyFrames.Add(slide.TargetKf);
            return ef;
        }

        #endregion
    }

    /// <summary>
    /// Mutable carrier passed to the builders, which rewrite MixDuration and TargetKf on it; both
    /// durations default to 60 until the caller copies its own values in.
    /// </summary>
    [Serializable]
    public class SlideTargetDefinition
    {
        public int MixDuration { get; set; }
        public int TransitionDuration { get; set; }
        public KeyFrame TargetKf { get; set; }
        public RectangleI LayerRect { get; set; }
        public int PixelSpaceID { get; set; }
        public string SourceName { get; set; }
        public float SourceAspectRatio { get; set; }
        public SlideTransitionType TransitionType { get; set; }
        public SlideTargetDefinition()
        {
            MixDuration = 60;
            TransitionDuration = 60;
        }

        public static SlideTargetDefinition BuildForSource(SystemMgr sys, string sourceName, int pixelSpaceID,
            KeyFrame targetKf)
        {
            // Always returns a new definition; transition type and durations stay at their
            // defaults for the caller to set.
            SlideTargetDefinition def = new SlideTargetDefinition();
            def.SourceName = sourceName;
            def.PixelSpaceID = pixelSpaceID;
            def.TargetKf = targetKf;
  
            InputConfig cfg = sys.GetInputConfig(sourceName);
            // Falls back to a generated 1280x1024 config at 59.94 when the source has no input
            // config.
            if(cfg==null)
                cfg = VesaFormats.GenerateInputConfig(1280, 1024, false, 59.94f);

            // Rendering the target layer seperately from the actual output will produce a more accurate AR calculation,
            // since certain modes (i.e. side-by-side) adjust the effective input AR, which should then be returned to
            // its real values upon actual display.
            LayerBase lb = new LayerBase(sys, -1, 0);
            // A detached layer with id -1 is set up with the pixel space, source and input config
            // in that order, so its rectangle is computed against the pixel space.
            lb.ApplyPixelSpace(sys.GetPixelSpace(pixelSpaceID));
            lb.ApplySource(sourceName, false, false);
            lb.ApplyInputConfig(cfg);
            // Assigned after ApplyInputConfig, so the stored ratio is the config's value whatever
            // the earlier calls set.
            lb.AspectRatio = cfg.AspectRatio;

            def.SourceAspectRatio = lb.AspectRatio;
            // horizontalSlideIn and buildEaseIn read this rectangle to size and place their start
            // frames.
            def.LayerRect = lb.GetAbsoluteRectangle();
            
            return def;
        }
    }
}
