/*
 * Computes one interpolated keyframe for an effect at a given position inside a keyframe segment
 * and applies it to a layer. Transform picks four neighbouring keyframes and turns curPos into a
 * 0-to-1 fraction, which it reshapes by the effect's speed curve. It then blends position, size,
 * shadow and crop with the motion curve, and border, pan and zoom linearly. Clone offsets, crop
 * anchor and outside softness are handed to private helpers that write into the same result
 * keyframe. Those helpers receive endKey and prevKeyEnd as their own startKey and endKey, so the
 * names shift across the call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Calrevel.Drawing;

#nullable enable

namespace Calrevel.Common {

	[SuppressMessage("Style", "IDE0063:Use simple 'using' statement")]
	[SuppressMessage("Style", "IDE0160:Convert to block scoped namespace")]
	public class Transforms {

		/// <summary>
		/// Transform the specified effect with the given layer's keyframe data.
		/// </summary>
		public static void Transform(Effect e, LayerBase layer, int curKey, int curPos) {
			// Blends the segment that ends at curKey, using the keyframe before it, curKey itself
			// and the two after it. Returns without change when curKey reaches the list's count.
			if (curKey >= e.KeyFrames.Count) return;

			// Calculate keyframe indexes that need to be referenced
			KeyFrame startKey = e.KeyFrames[e.PrevFrame(curKey)];
			// The interpolation runs from endKey toward prevKeyEnd; startKey and nextKeyEnd are
			// only the outer control points of the Hermite spline.
			KeyFrame endKey = e.KeyFrames[curKey];
			KeyFrame prevKeyEnd = e.KeyFrames[e.NextFrame(curKey)];
			KeyFrame nextKeyEnd = e.KeyFrames[e.NextNextFrame(curKey)];

			// Fraction of the segment covered, measured against endKey's Duration: a Duration of
			// 50 with curPos 25 gives 0.5.
			float deltaPos = 1f / endKey.Duration * curPos;

			// Tension, continuity and bias are blended with the raw fraction, before the speed
			// curve below reshapes deltaPos.
			float sf_Tension = Drawing.Transforms.Linear(deltaPos, endKey.Tension, prevKeyEnd.Tension);
			float sf_Cont = Drawing.Transforms.Linear(deltaPos, endKey.Cont, prevKeyEnd.Cont);
			float sf_Bias = Drawing.Transforms.Linear(deltaPos, endKey.Bias, prevKeyEnd.Bias);

			// SpeedType Hermite is treated as Bezier here, using endKey's ease-out and
			// prevKeyEnd's ease-in as the inner control values between 0 and 1. Any SpeedType not
			// tested leaves deltaPos unchanged.
			if (e.SpeedType == CalcType.Bezier || e.SpeedType == CalcType.Hermite) {
				deltaPos = Drawing.Transforms.Bezier(deltaPos, 0.0f, endKey.EaseOut, prevKeyEnd.EaseIn, 1.0f);
			}
			else if (e.SpeedType == CalcType.Linear) {
				deltaPos = Drawing.Transforms.Linear(deltaPos, 0.0f, 1.0f);
			}
			else if (e.SpeedType == CalcType.Velocity) {
				deltaPos = Drawing.Transforms.Velocity(deltaPos, endKey.EaseOut, prevKeyEnd.EaseIn, 0.0f, 1.0f, endKey.Duration);
			}

			// Built from endKey; the branches and steps below overwrite the blended properties on
			// this instance, and it is the value finally applied to the layer.
			KeyFrame resultKF = new(endKey);

			// The Hermite path uses all four keyframes and the blended tension, continuity and
			// bias for every position, size, shadow, crop and aspect property.
			if (e.MotionType == CalcType.Hermite) {
				resultKF.HPos = Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, startKey.HPos, endKey.HPos, prevKeyEnd.HPos, nextKeyEnd.HPos);
				resultKF.VPos = Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, startKey.VPos, endKey.VPos, prevKeyEnd.VPos, nextKeyEnd.VPos);
				// HSize is rounded to the nearest integer, while the other integer properties are
				// truncated by the cast.
				resultKF.HSize = (int)Math.Round(Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, startKey.HSize, endKey.HSize, prevKeyEnd.HSize, nextKeyEnd.HSize));
				// Shadow offsets and size pass through GetShadowValue, so a keyframe with its
				// shadow disabled contributes zero instead of its stored value.
				resultKF.ShadowHOffset = (int)Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, GetShadowValue(startKey, startKey.ShadowHOffset), GetShadowValue(endKey, endKey.ShadowHOffset), GetShadowValue(prevKeyEnd, prevKeyEnd.ShadowHOffset), GetShadowValue(nextKeyEnd, nextKeyEnd.ShadowHOffset));
				resultKF.ShadowVOffset = (int)Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, GetShadowValue(startKey, startKey.ShadowVOffset), GetShadowValue(endKey, endKey.ShadowVOffset), GetShadowValue(prevKeyEnd, prevKeyEnd.ShadowVOffset), GetShadowValue(nextKeyEnd, nextKeyEnd.ShadowVOffset));
				resultKF.ShadowSize = (int)Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, GetShadowValue(startKey, startKey.ShadowSize), GetShadowValue(endKey, endKey.ShadowSize), GetShadowValue(prevKeyEnd, prevKeyEnd.ShadowSize), GetShadowValue(nextKeyEnd, nextKeyEnd.ShadowSize));
				resultKF.ShadowSoftness = (int)Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, startKey.ShadowSoftness, endKey.ShadowSoftness, prevKeyEnd.ShadowSoftness, nextKeyEnd.ShadowSoftness);
				resultKF.ShadowTransparency = (int)Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, startKey.ShadowTransparency, endKey.ShadowTransparency, prevKeyEnd.ShadowTransparency, nextKeyEnd.ShadowTransparency);
				resultKF.TopCrop = Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, startKey.TopCrop, endKey.TopCrop, prevKeyEnd.TopCrop, nextKeyEnd.TopCrop);
				resultKF.LeftCrop = Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, startKey.LeftCrop, endKey.LeftCrop, prevKeyEnd.LeftCrop, nextKeyEnd.LeftCrop);
				resultKF.BottomCrop = Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, startKey.BottomCrop, endKey.BottomCrop, prevKeyEnd.BottomCrop, nextKeyEnd.BottomCrop);
				resultKF.RightCrop = Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, startKey.RightCrop, endKey.RightCrop, prevKeyEnd.RightCrop, nextKeyEnd.RightCrop);
				resultKF.AspectRatioOffset = Drawing.Transforms.Hermite(deltaPos, sf_Tension, sf_Cont, sf_Bias, startKey.AspectRatioOffset, endKey.AspectRatioOffset, prevKeyEnd.AspectRatioOffset, nextKeyEnd.AspectRatioOffset);
			}
			else if (e.MotionType == CalcType.Velocity) {
				// Only position and size follow the velocity curve; the remaining properties in
				// this branch are blended linearly.
				resultKF.HPos = Drawing.Transforms.Velocity(deltaPos, endKey.EaseOut, prevKeyEnd.EaseIn, endKey.HPos, prevKeyEnd.HPos, endKey.Duration);
				resultKF.VPos = Drawing.Transforms.Velocity(deltaPos, endKey.EaseOut, prevKeyEnd.EaseIn, endKey.VPos, prevKeyEnd.VPos, endKey.Duration);
				resultKF.HSize = (int)Math.Round(Drawing.Transforms.Velocity(deltaPos, endKey.EaseOut, prevKeyEnd.EaseIn, endKey.HSize, prevKeyEnd.HSize, endKey.Duration));
				resultKF.ShadowHOffset = (int)Drawing.Transforms.Linear(deltaPos, GetShadowValue(endKey, endKey.ShadowHOffset), GetShadowValue(prevKeyEnd, prevKeyEnd.ShadowHOffset));
				resultKF.ShadowVOffset = (int)Drawing.Transforms.Linear(deltaPos, GetShadowValue(endKey, endKey.ShadowVOffset), GetShadowValue(prevKeyEnd, prevKeyEnd.ShadowVOffset));
				resultKF.ShadowSize = (int)Drawing.Transforms.Linear(deltaPos, GetShadowValue(endKey, endKey.ShadowSize), GetShadowValue(prevKeyEnd, prevKeyEnd.ShadowSize));
				resultKF.ShadowSoftness = (int)Drawing.Transforms.Linear(deltaPos, endKey.ShadowSoftness, prevKeyEnd.ShadowSoftness);
				resultKF.ShadowTransparency = (int)Drawing.Transforms.Linear(deltaPos, endKey.ShadowTransparency, prevKeyEnd.ShadowTransparency);
				resultKF.TopCrop = Drawing.Transforms.Linear(deltaPos, endKey.TopCrop, prevKeyEnd.TopCrop);
				resultKF.LeftCrop = Drawing.Transforms.Linear(deltaPos, endKey.LeftCrop, prevKeyEnd.LeftCrop);
				resultKF.BottomCrop = Drawing.Transforms.Linear(deltaPos, endKey.BottomCrop, prevKeyEnd.BottomCrop);
				resultKF.RightCrop = Drawing.Transforms.Linear(deltaPos, endKey.RightCrop, prevKeyEnd.RightCrop);
				resultKF.AspectRatioOffset = Drawing.Transforms.Linear(deltaPos, endKey.AspectRatioOffset, prevKeyEnd.AspectRatioOffset);
			}
			else {
				// Any other MotionType blends every property linearly between endKey and
				// prevKeyEnd.
				resultKF.HPos = Drawing.Transforms.Linear(deltaPos, endKey.HPos, prevKeyEnd.HPos);
				resultKF.VPos = Drawing.Transforms.Linear(deltaPos, endKey.VPos, prevKeyEnd.VPos);
				resultKF.HSize = (int)Math.Round(Drawing.Transforms.Linear(deltaPos, endKey.HSize, prevKeyEnd.HSize));
				resultKF.ShadowHOffset = (int)Drawing.Transforms.Linear(deltaPos, GetShadowValue(endKey, endKey.ShadowHOffset), GetShadowValue(prevKeyEnd, prevKeyEnd.ShadowHOffset));
				resultKF.ShadowVOffset = (int)Drawing.Transforms.Linear(deltaPos, GetShadowValue(endKey, endKey.ShadowVOffset), GetShadowValue(prevKeyEnd, prevKeyEnd.ShadowVOffset));
				resultKF.ShadowSize = (int)Drawing.Transforms.Linear(deltaPos, GetShadowValue(endKey, endKey.ShadowSize), GetShadowValue(prevKeyEnd, prevKeyEnd.ShadowSize));
				resultKF.ShadowSoftness = (int)Drawing.Transforms.Linear(deltaPos, endKey.ShadowSoftness, prevKeyEnd.ShadowSoftness);
				resultKF.ShadowTransparency = (int)Drawing.Transforms.Linear(deltaPos, endKey.ShadowTransparency, prevKeyEnd.ShadowTransparency);
				resultKF.TopCrop = Drawing.Transforms.Linear(deltaPos, endKey.TopCrop, prevKeyEnd.TopCrop);
				resultKF.LeftCrop = Drawing.Transforms.Linear(deltaPos, endKey.LeftCrop, prevKeyEnd.LeftCrop);
				resultKF.BottomCrop = Drawing.Transforms.Linear(deltaPos, endKey.BottomCrop, prevKeyEnd.BottomCrop);
				resultKF.RightCrop = Drawing.Transforms.Linear(deltaPos, endKey.RightCrop, prevKeyEnd.RightCrop);
				resultKF.AspectRatioOffset = Drawing.Transforms.Linear(deltaPos, endKey.AspectRatioOffset, prevKeyEnd.AspectRatioOffset);
			}

			// Runs after the motion branch because it reads the result's HSize and HPos, which
			// must already hold the blended values.
			TransformCloneOffset(deltaPos, layer, ref resultKF, endKey, prevKeyEnd, curPos);
			TransformCropAnchor(deltaPos, layer, ref resultKF, endKey, prevKeyEnd, curPos);
			TransformOutSideSoftness(deltaPos, layer, ref resultKF, endKey, prevKeyEnd, curPos);

			// Border colour, softness, luma offsets, thickness, pan and zoom are blended linearly
			// whatever the motion type; the byte cast truncates each channel.
			resultKF.BorderRed = (byte)Drawing.Transforms.Linear(deltaPos, endKey.BorderRed, prevKeyEnd.BorderRed);
			resultKF.BorderGreen = (byte)Drawing.Transforms.Linear(deltaPos, endKey.BorderGreen, prevKeyEnd.BorderGreen);
			resultKF.BorderBlue = (byte)Drawing.Transforms.Linear(deltaPos, endKey.BorderBlue, prevKeyEnd.BorderBlue);

			resultKF.BorderInsideSoftness = (int)Drawing.Transforms.Linear(deltaPos, endKey.BorderInsideSoftness, prevKeyEnd.BorderInsideSoftness);

			resultKF.BorderLumaOSBot = (int)Drawing.Transforms.Linear(deltaPos, endKey.BorderLumaOSBot, prevKeyEnd.BorderLumaOSBot);
			resultKF.BorderLumaOSLeft = (int)Drawing.Transforms.Linear(deltaPos, endKey.BorderLumaOSLeft, prevKeyEnd.BorderLumaOSLeft);
			resultKF.BorderLumaOSRight = (int)Drawing.Transforms.Linear(deltaPos, endKey.BorderLumaOSRight, prevKeyEnd.BorderLumaOSRight);
			resultKF.BorderLumaOSTop = (int)Drawing.Transforms.Linear(deltaPos, endKey.BorderLumaOSTop, prevKeyEnd.BorderLumaOSTop);

			resultKF.BorderThickness = (int)Drawing.Transforms.Linear(deltaPos, endKey.BorderThickness, prevKeyEnd.BorderThickness);

			// Recomputed from the blended values, so the result has a shadow when either offset is
			// non-zero or the size is positive; offsets of 0,0 with size 0 give false. It must
			// follow the shadow assignments above.
			resultKF.ShadowIsEnabled = !(resultKF.ShadowHOffset == 0 && resultKF.ShadowVOffset == 0) || resultKF.ShadowSize > 0;

			resultKF.PanH = (int)Drawing.Transforms.Linear(deltaPos, endKey.PanH, prevKeyEnd.PanH);
			resultKF.PanV = (int)Drawing.Transforms.Linear(deltaPos, endKey.PanV, prevKeyEnd.PanV);
			resultKF.Zoom = Drawing.Transforms.Linear(deltaPos, endKey.Zoom, prevKeyEnd.Zoom);

			// The layer receives the finished keyframe; nothing is returned.
			layer.ApplyKeyFrame(resultKF);
		}

		/// <summary>
		/// Masks a shadow property to zero when the keyframe's shadow is off, so a disabled shadow
		/// is blended in from or out to nothing.
		/// </summary>
		private static int GetShadowValue(KeyFrame kf, int value) {
			return (kf.ShadowIsEnabled ? value : 0);
		}

		/// <summary>
		/// The anchor is not blended; the result takes the target keyframe's anchor for the whole
		/// segment.
		/// </summary>
		private static void TransformCropAnchor(float fTime, LayerBase layer, ref KeyFrame kf, KeyFrame startKey, KeyFrame endKey, int curPos) {
			kf.CropAnchor = endKey.CropAnchor;
		}

		private static void TransformOutSideSoftness(float fTime, LayerBase layer, ref KeyFrame kf, KeyFrame startKey, KeyFrame endKey, int curPos) {
			// Interpolates the outside softness amount directly only when all four edge flags
			// agree between the two keyframes.
			if ((startKey.BorderOutsideSoftLeft == endKey.BorderOutsideSoftLeft) &&
		    (startKey.BorderOutsideSoftRight == endKey.BorderOutsideSoftRight) &&
		    (startKey.BorderOutsideSoftTop == endKey.BorderOutsideSoftTop) &&
		    (startKey.BorderOutsideSoftBottom == endKey.BorderOutsideSoftBottom)
	    ) {
				// Edges all match, can do straight linear transformation
				kf.BorderOutsideSoftness = (int)Drawing.Transforms.Linear(fTime, startKey.BorderOutsideSoftness, endKey.BorderOutsideSoftness);
			}
			else {
				// Edges don't match, will need to transform through the 0 point
				if (fTime < 0.5f) {
					// going negative
					kf.BorderOutsideSoftness = (int)Drawing.Transforms.Linear(fTime, startKey.BorderOutsideSoftness, 0 - startKey.BorderOutsideSoftness);
					// In the first half the softness runs from the start value toward its
					// negation, reaching zero at fTime 0.5; a start softness of 10 at fTime 0.25
					// gives 5. The start keyframe's edges are kept.
					kf.BorderOutsideSoftLeft = startKey.BorderOutsideSoftLeft;
					kf.BorderOutsideSoftRight = startKey.BorderOutsideSoftRight;
					kf.BorderOutsideSoftTop = startKey.BorderOutsideSoftTop;
					kf.BorderOutsideSoftBottom = startKey.BorderOutsideSoftBottom;
				}
				else {
					// going positive
					kf.BorderOutsideSoftness = (int)Drawing.Transforms.Linear(fTime, 0 - endKey.BorderOutsideSoftness, endKey.BorderOutsideSoftness);
					// In the second half the value climbs from zero at fTime 0.5 to the end
					// softness at fTime 1, with the end keyframe's edges.
					kf.BorderOutsideSoftLeft = endKey.BorderOutsideSoftLeft;
					kf.BorderOutsideSoftRight = endKey.BorderOutsideSoftRight;
					kf.BorderOutsideSoftTop = endKey.BorderOutsideSoftTop;
					kf.BorderOutsideSoftBottom = endKey.BorderOutsideSoftBottom;
				}
			}
		}

		/// <summary>
		/// Builds start and end offset arrays from the pair of clone modes, blends them, and stores
		/// the result. Each default is a single zero, which a mode pair leaves in place when it
		/// sets no offsets.
		/// </summary>
		private static void TransformCloneOffset(float fTime, LayerBase layer, ref KeyFrame kf, KeyFrame startKey, KeyFrame endKey, int curPos) {
			float[] start = [0.0f];
			float[] end = [0.0f];

			if (startKey.CloneMode == CloneMode.Off) {
				if (endKey.CloneMode == CloneMode.Mirror) {
					// Off to Mirror is animated as an Offset clone sliding in from the layer's
					// offscreen offset to the mirror offset; entries past the first are zeroed.
					start[0] = layer.GetOffscreenOffset(endKey.HSize);
					end[0] = kf.MirrorOffset;
					kf.CloneMode = CloneMode.Offset;
					for (int i = 1; i < kf.CloneOffsets.Length; i++) kf.CloneOffsets[i] = 0;
				}
				else if (endKey.CloneMode == CloneMode.Offset) {
					// One start value per target offset, each equal to the offscreen offset less
					// the blended horizontal position, so every clone slides in from the same
					// point.
					start = Enumerable.Repeat(layer.GetOffscreenOffset(kf.HSize) - kf.HPos, endKey.CloneOffsets.Length).ToArray();
					end = endKey.CloneOffsets.ToArray();
					kf.CloneMode = CloneMode.Offset;
				}
				else if (endKey.CloneMode == CloneMode.Off) kf.CloneMode = CloneMode.Off;
			}
			else if (startKey.CloneMode == CloneMode.Mirror) {
				if (endKey.CloneMode == CloneMode.Off) {
					// Mirror to Off is the reverse slide, from the mirror offset out to the
					// offscreen offset.
					start[0] = kf.MirrorOffset;
					end[0] = layer.GetOffscreenOffset(kf.HSize);
					kf.CloneMode = CloneMode.Offset;
					for (int i = 1; i < kf.CloneOffsets.Length; i++) kf.CloneOffsets[i] = 0;
				}
				else if (endKey.CloneMode == CloneMode.Offset) {
					start[0] = kf.MirrorOffset;
					// Only the first target offset is blended; FirstOrDefault yields 0 when the
					// target has none.
					end[0] = endKey.CloneOffsets.FirstOrDefault();
					kf.CloneMode = CloneMode.Offset;
				}
				else if (endKey.CloneMode == CloneMode.Mirror) {
					// Mirror to Mirror keeps Mirror mode, with start and end both equal to the
					// mirror offset, so the value stays fixed.
					kf.CloneMode = CloneMode.Mirror;
					kf.SetCloneOffsets([kf.MirrorOffset]);
					start[0] = kf.MirrorOffset;
					end[0] = kf.MirrorOffset;
				}
			}
			else if (startKey.CloneMode == CloneMode.Offset) {
				if (endKey.CloneMode == CloneMode.Mirror) {
					// Offset to Mirror blends only the first start offset toward the mirror
					// offset.
					start[0] = startKey.CloneOffsets.FirstOrDefault();
					end[0] = kf.MirrorOffset;
					kf.CloneMode = CloneMode.Offset;
				}
				else if (endKey.CloneMode == CloneMode.Off) {
					start = startKey.CloneOffsets.ToArray();
					// Each start offset slides out to the offscreen offset for the target's HSize.
					end = Enumerable.Repeat(layer.GetOffscreenOffset(endKey.HSize), startKey.CloneOffsets.Length).ToArray();
					kf.CloneMode = CloneMode.Offset;
				}
				else if (endKey.CloneMode == CloneMode.Offset) {
					// Both keyframes' arrays are used as they stand, without ToArray.
					start = startKey.CloneOffsets;
					end = endKey.CloneOffsets;
					kf.CloneMode = CloneMode.Offset;
				}
			}

			// If we are at the end of the keyframe, use the same mode as the keyframe we are going into.
			// This breaks the linear math, but we need to maintain consistency for the value[] array.
			if (startKey.Duration == curPos) {
				// This test uses curPos against the segment's Duration, so the snap happens on the
				// last frame even when the speed curve has reshaped fTime.
				kf.CloneMode = endKey.CloneMode;
				kf.SetCloneOffsets(kf.CloneMode == CloneMode.Mirror ? new float[] { kf.MirrorOffset } : endKey.CloneOffsets);
			}
			else {
				float[] value;
				if (!end.SequenceEqual(start)) {
					// Arrays of different lengths are blended only over the shorter one: a start
					// of three offsets and an end of one gives a single value.
					value = new float[Math.Min(start.Length, end.Length)];
					for (int i = 0; i < value.Length; i++) {
						value[i] = Drawing.Transforms.Linear(fTime, start[i], end[i]);
					}
				}
				else {
					// When start and end hold the same values nothing is interpolated and the end
					// array is stored directly.
					value = end;
				}

				kf.SetCloneOffsets(value);
			}
		}
	}
}
