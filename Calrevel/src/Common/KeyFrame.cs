/*
 * Holds every setting of a layer at one key frame as public mutable fields, with copy, clone and
 * equality built over the full field list. CopyFrom is the one place state is copied: the copy
 * constructor and Clone both run it, and it goes through SetCloneOffsets so two key frames never
 * share a CloneOffsets array. Equals compares every field, while GetHashCode mixes only a few of
 * them. A field added to the class must also be added to CopyFrom and Equals, or copies and
 * comparisons will leave it out.
 */
using System;
using System.Linq;
using FENVAVEL;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;

namespace Calrevel.Common
{
	/// <summary>
	/// The placement and look of a layer at one point of an effect: position (HPos/VPos, -1..1
	/// across the pixel space, centre of the window), width (HSize, pixels; height follows the
	/// aspect ratio), crop (fractions 0..1), border, shadow, clones, zoom/pan and the motion
	/// values used when blending towards the next key frame over Duration fields.
	/// </summary>
	[Serializable]
	public class KeyFrame : ICloneable<KeyFrame>
	{
		// Motion
		public float Tension;
		public float Cont;
		public float Bias;
		public float EaseIn;
		public float EaseOut;
		public bool UseDefaultMotionValues;
		public int Duration;

		// Placement
		public byte Transparency;
		public float HPos;
		public float VPos;
		public int HSize;
		public float AspectRatioOffset;

		// Crop
		public float TopCrop;
		public float LeftCrop;
		public float BottomCrop;
		public float RightCrop;
		public CropAnchorTypes CropAnchor;

		// Zoom and pan of the content inside the window
		public float Zoom;
		public int PanH;
		public int PanV;

		// Border
		public byte BorderRed;
		public byte BorderGreen;
		public byte BorderBlue;
		public int BorderInsideSoftness;
		/// <summary>
		/// Only counts as outside softness when some BorderOutsideSoft edge flag is also set: 5
		/// with just the left flag does, while 5 with no flag, or 0 with all four flags, does not.
		/// </summary>
		public int BorderOutsideSoftness;
		public bool BorderOutsideSoftTop;
		public bool BorderOutsideSoftLeft;
		public bool BorderOutsideSoftBottom;
		public bool BorderOutsideSoftRight;
		public int BorderLumaOSTop;
		public int BorderLumaOSLeft;
		public int BorderLumaOSBot;
		public int BorderLumaOSRight;
		public int BorderThickness;
		public TextureFillSource BorderFillSource;
		public TextureTileMode BorderTileMode;
		public TextureType BorderTextureType;
		public string BorderTextureFile = string.Empty;
		public ShapeSource BorderShapeSource;
		public ShapeType BorderShape;
		public string BorderShapeFile = string.Empty;
		public Stretch BorderShapeStretch;
		public float BorderShapeStretchAR;

		// Shadow
		public bool ShadowIsEnabled;
		public int ShadowHOffset;
		public int ShadowVOffset;
		public int ShadowSize;
		public int ShadowSoftness;
		public int ShadowTransparency;
		public byte ShadowRed;
		public byte ShadowGreen;
		public byte ShadowBlue;

		// Clones: horizontal offsets from HPos, in HPos units
		public CloneMode CloneMode;
		/// <summary>
		/// Starts as an empty array, and CopyFrom and SetCloneOffsets keep it a private copy,
		/// though the public field can still be assigned directly. MirrorOffset gives the mirrored
		/// spot: HPos 0.25 gives an offset of -0.5, placing the clone at -0.25, and HPos 0 gives 0.
		/// </summary>
		public float[] CloneOffsets = [];

		/// <summary>
		/// The offset that puts a clone at the position mirrored about the pixel space centre.
		/// </summary>
		public float MirrorOffset => -2f * HPos;

		public KeyFrame() { }
		/// <summary>
		/// Copies through CopyFrom, so the new frame gets its own CloneOffsets array.
		/// </summary>
		public KeyFrame(KeyFrame kf) { CopyFrom(kf); }

		/// <summary>
		/// Stores a copy, so the caller's array is not shared. Null gives no offsets.
		/// </summary>
		public void SetCloneOffsets(float[] offsets) { CloneOffsets = offsets?.ToArray() ?? []; }

		/// <summary>
		/// True when an outside softness is set and at least one edge takes it.
		/// </summary>
		public bool HasOutsideSoftness() => BorderOutsideSoftness > 0
			&& (BorderOutsideSoftTop || BorderOutsideSoftLeft || BorderOutsideSoftBottom || BorderOutsideSoftRight);

		/// <summary>
		/// Virtual so a derived frame can return its own type; this version always builds a plain
		/// KeyFrame.
		/// </summary>
		public virtual KeyFrame Clone() { return new KeyFrame(this); }

		/// <summary>
		/// Assigns every field from kf; numbers, enums and strings are assigned directly, and only
		/// CloneOffsets is copied element by element.
		/// </summary>
		public virtual void CopyFrom(KeyFrame kf)
		{
			Tension = kf.Tension;
			Cont = kf.Cont;
			Bias = kf.Bias;
			EaseIn = kf.EaseIn;
			EaseOut = kf.EaseOut;
			UseDefaultMotionValues = kf.UseDefaultMotionValues;
			Duration = kf.Duration;
			Transparency = kf.Transparency;
			HPos = kf.HPos;
			VPos = kf.VPos;
			HSize = kf.HSize;
			AspectRatioOffset = kf.AspectRatioOffset;
			TopCrop = kf.TopCrop;
			LeftCrop = kf.LeftCrop;
			BottomCrop = kf.BottomCrop;
			RightCrop = kf.RightCrop;
			CropAnchor = kf.CropAnchor;
			Zoom = kf.Zoom;
			PanH = kf.PanH;
			PanV = kf.PanV;
			BorderRed = kf.BorderRed;
			BorderGreen = kf.BorderGreen;
			BorderBlue = kf.BorderBlue;
			BorderInsideSoftness = kf.BorderInsideSoftness;
			BorderOutsideSoftness = kf.BorderOutsideSoftness;
			BorderOutsideSoftTop = kf.BorderOutsideSoftTop;
			BorderOutsideSoftLeft = kf.BorderOutsideSoftLeft;
			BorderOutsideSoftBottom = kf.BorderOutsideSoftBottom;
			BorderOutsideSoftRight = kf.BorderOutsideSoftRight;
			BorderLumaOSTop = kf.BorderLumaOSTop;
			BorderLumaOSLeft = kf.BorderLumaOSLeft;
			BorderLumaOSBot = kf.BorderLumaOSBot;
			BorderLumaOSRight = kf.BorderLumaOSRight;
			BorderThickness = kf.BorderThickness;
			BorderFillSource = kf.BorderFillSource;
			BorderTileMode = kf.BorderTileMode;
			BorderTextureType = kf.BorderTextureType;
			BorderTextureFile = kf.BorderTextureFile;
			BorderShapeSource = kf.BorderShapeSource;
			BorderShape = kf.BorderShape;
			BorderShapeFile = kf.BorderShapeFile;
			BorderShapeStretch = kf.BorderShapeStretch;
			BorderShapeStretchAR = kf.BorderShapeStretchAR;
			ShadowIsEnabled = kf.ShadowIsEnabled;
			ShadowHOffset = kf.ShadowHOffset;
			ShadowVOffset = kf.ShadowVOffset;
			ShadowSize = kf.ShadowSize;
			ShadowSoftness = kf.ShadowSoftness;
			ShadowTransparency = kf.ShadowTransparency;
			ShadowRed = kf.ShadowRed;
			ShadowGreen = kf.ShadowGreen;
			ShadowBlue = kf.ShadowBlue;
			CloneMode = kf.CloneMode;
			// Going through SetCloneOffsets rather than assigning the field is what stops the two
			// frames from sharing one array.
			SetCloneOffsets(kf.CloneOffsets);
		}

		public override bool Equals(object obj)
		{
			// Null and any object that is not a KeyFrame compare unequal.
			if (obj is not KeyFrame kf) return false;
			// Floats are compared with ==, so values must match exactly; a NaN field makes a frame
			// unequal even to itself.
			return Tension == kf.Tension && Cont == kf.Cont && Bias == kf.Bias
				&& EaseIn == kf.EaseIn && EaseOut == kf.EaseOut
				&& UseDefaultMotionValues == kf.UseDefaultMotionValues && Duration == kf.Duration
				&& Transparency == kf.Transparency && HPos == kf.HPos && VPos == kf.VPos
				&& HSize == kf.HSize && AspectRatioOffset == kf.AspectRatioOffset
				&& TopCrop == kf.TopCrop && LeftCrop == kf.LeftCrop && BottomCrop == kf.BottomCrop
				&& RightCrop == kf.RightCrop && CropAnchor == kf.CropAnchor
				&& Zoom == kf.Zoom && PanH == kf.PanH && PanV == kf.PanV
				&& BorderRed == kf.BorderRed && BorderGreen == kf.BorderGreen && BorderBlue == kf.BorderBlue
				&& BorderInsideSoftness == kf.BorderInsideSoftness && BorderOutsideSoftness == kf.BorderOutsideSoftness
				&& BorderOutsideSoftTop == kf.BorderOutsideSoftTop && BorderOutsideSoftLeft == kf.BorderOutsideSoftLeft
				&& BorderOutsideSoftBottom == kf.BorderOutsideSoftBottom && BorderOutsideSoftRight == kf.BorderOutsideSoftRight
				&& BorderLumaOSTop == kf.BorderLumaOSTop && BorderLumaOSLeft == kf.BorderLumaOSLeft
				&& BorderLumaOSBot == kf.BorderLumaOSBot && BorderLumaOSRight == kf.BorderLumaOSRight
				&& BorderThickness == kf.BorderThickness && BorderFillSource == kf.BorderFillSource
				&& BorderTileMode == kf.BorderTileMode && BorderTextureType == kf.BorderTextureType
				&& BorderTextureFile == kf.BorderTextureFile && BorderShapeSource == kf.BorderShapeSource
				&& BorderShape == kf.BorderShape && BorderShapeFile == kf.BorderShapeFile
				&& BorderShapeStretch == kf.BorderShapeStretch && BorderShapeStretchAR == kf.BorderShapeStretchAR
				&& ShadowIsEnabled == kf.ShadowIsEnabled && ShadowHOffset == kf.ShadowHOffset
				&& ShadowVOffset == kf.ShadowVOffset && ShadowSize == kf.ShadowSize
				&& ShadowSoftness == kf.ShadowSoftness && ShadowTransparency == kf.ShadowTransparency
				&& ShadowRed == kf.ShadowRed && ShadowGreen == kf.ShadowGreen && ShadowBlue == kf.ShadowBlue
				&& CloneMode == kf.CloneMode && CloneOffsets.SequenceEqualOrNull(kf.CloneOffsets);
		}

		/// <summary>
		/// Uses six fields that Equals also compares, so equal frames always hash alike; since
		/// every field is mutable, changing any of these six changes the hash.
		/// </summary>
		public override int GetHashCode() => HashCode.Combine(HPos, VPos, HSize, Duration, Transparency, CloneMode);
	}
}
