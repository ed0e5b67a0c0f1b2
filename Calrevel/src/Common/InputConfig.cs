/*
 * Holds one video input's settings as public fields: signal format and timing, stereo handling,
 * crop, colour keyer and sync options. CopyFrom copies every setting except Id into an existing
 * instance, and its flag can leave Name and the four crop offsets untouched. CopyFormatFrom copies
 * only the detected signal format. Clone goes through the copy constructor and is the basis for
 * the mono and alternate-eye copies. Equals compares almost every field, with switches to skip
 * VerticalFreq or Name and the crops. FormatEquals compares only the fields CopyFormatFrom copies.
 */
using System;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using Newtonsoft.Json;
using Calrevel.Extensions;



namespace Calrevel.Common
{
	/// <summary>
	/// The field initializers set the defaults a new config starts from: 59.94 Hz, 12-bit RGB
	/// 4:4:4, SDR, stereo off, keyer off.
	/// </summary>
	[Serializable]
	public class InputConfig: IIdentifiable<int>, ICloneable<InputConfig>
	{
		#region Fields

		/// <summary>
		/// Starts at -1, the same value GenerateStereoAlternateEye gives its copy; CopyFrom never
		/// copies Id and Equals never compares it.
		/// </summary>
		public int Id { get; set; } = -1;

		public string Name = string.Empty;

		public ConnectorType Connector;
		public float VerticalFreq = 59.94f;

		public int ResolutionWidth;
		public int ResolutionHeight;
		/// <summary>
		/// GetAOIBounds and SetRasterSizePos work on these two values; SetRasterSizePos keeps them
		/// no larger than ResolutionWidth and ResolutionHeight.
		/// </summary>
		public int HActive;
		public int VActive;
		/// <summary>
		/// Only SetRasterSizePos moves these, and only when the Top or Left edge changes; it keeps
		/// them at 0 or above.
		/// </summary>
		public int HHoldOff;
		public int VHoldOff;
		public BitDepth  BitDepth    = BitDepth.Bits12;
		public ColorSpace ColorSpace = ColorSpace.RGB;
		public ChromaSampling Chroma = ChromaSampling.YCbCr444;
		public float HDelay;
		public float VDelay;
		/// <summary>
		/// 16/9 rounded to four places.
		/// </summary>
		public float AspectRatio = 1.7778f;
		public int HTotal;
		public int VTotal;
		public bool Interlaced;

		public HDR HDR = HDR.SDR;
		public ColorRange ColorRange;
		public float Gamma = 1.0f;

		public InputStereoMode StereoMode = InputStereoMode.Off;
		public StereoFirstEye StereoFirstEye = StereoFirstEye.Left;
		public bool StereoInvertEyes;
		public bool AutoResetStereoSignal;
		public bool GenerateStereoSyncWhenMissing;
		public int  StereoElevation      = 0;

		public ColorLevelsData Levels = ColorLevelsData.Default;

		/// <summary>
		/// Together with Name these are the keyframe values: CopyFrom(other, false) leaves them
		/// alone and Equals(obj, x, false) ignores them.
		/// </summary>
		public int  CropOffsetTop;
		public int  CropOffsetBottom;
		public int  CropOffsetLeft;
		public int  CropOffsetRight;

		public KeyerMode KeyerMode = KeyerMode.Off;
		public Color	 KeyColor = Color.Blue;
		public byte   KeyRedWindow		= 10;
		public byte   KeyGreenWindow	= 10;
		public byte   KeyBlueWindow		= 10;
		public ushort KeyColorGain		= 255;
		public ushort KeyGain			= 255;
		public ushort KeyClip			= 10;

		public bool AutoSyncOnTimingChange;

		public bool UseAlternateInputSync = true;

		public bool IsSdiLevelA = true;

		#endregion

		#region Constructors

		public InputConfig()
		{
		}

		public InputConfig(InputConfig other)
		{
			Id = other.Id;
			// Id is set here because CopyFrom never copies it, so a copy made with this
			// constructor matches the source in every field.
			CopyFrom(other);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// The active area left once the crop offsets are taken off its four sides.
		/// </summary>
		public RectangleI GetAOIBounds()
			=> new RectangleI(CropOffsetLeft, CropOffsetTop, HActive - CropOffsetLeft - CropOffsetRight, VActive - CropOffsetTop - CropOffsetBottom);

		public bool IsAutoSyncEnabled()
		{
			// A Sensor connector counts as auto-syncing even when AutoSyncOnTimingChange is false.
			return AutoSyncOnTimingChange || Connector == ConnectorType.Sensor;
		}

		public void CopyFrom(InputConfig other)
		{
			CopyFrom(other, true);
		}

		public void CopyFrom(InputConfig other, bool includeKeyframeValues)
		{
			// A null source leaves this config as it was instead of throwing.
			if (other == null)
				return;

			ColorSpace			= other.ColorSpace;
			Chroma				= other.Chroma;

			VerticalFreq		= other.VerticalFreq;
			ResolutionWidth		= other.ResolutionWidth;
			ResolutionHeight	= other.ResolutionHeight;
			VActive				= other.VActive;
			AspectRatio			= other.AspectRatio;
			HActive				= other.HActive;
			HTotal				= other.HTotal;
			VTotal				= other.VTotal;
			HDelay				= other.HDelay;
			VDelay				= other.VDelay;

			StereoMode			= other.StereoMode;
			StereoFirstEye		= other.StereoFirstEye;
			StereoInvertEyes	= other.StereoInvertEyes;
			AutoResetStereoSignal = other.AutoResetStereoSignal;
			GenerateStereoSyncWhenMissing = other.GenerateStereoSyncWhenMissing;

			Interlaced			= other.Interlaced;
			Connector			= other.Connector;
			UseAlternateInputSync = other.UseAlternateInputSync;
			Levels				= other.Levels;
			HHoldOff			= other.HHoldOff;
			VHoldOff			= other.VHoldOff;
			KeyerMode			= other.KeyerMode;
			KeyClip				= other.KeyClip;
			KeyGain				= other.KeyGain;
			KeyColor			= other.KeyColor;
			KeyRedWindow		= other.KeyRedWindow;
			KeyGreenWindow		= other.KeyGreenWindow;
			KeyBlueWindow		= other.KeyBlueWindow;
			KeyColorGain		= other.KeyColorGain;
			StereoElevation		= other.StereoElevation;
			AutoSyncOnTimingChange	= other.AutoSyncOnTimingChange;
			IsSdiLevelA				= other.IsSdiLevelA;
			HDR						= other.HDR;
			ColorRange				= other.ColorRange;
			Gamma					= other.Gamma;
			BitDepth				= other.BitDepth;

			// Without keyframe values, the config takes the source's format, stereo and keyer
			// settings but keeps its own Name and crop.
			if (includeKeyframeValues)
			{
				Name = other.Name;
				CropOffsetTop     = other.CropOffsetTop;
				CropOffsetBottom  = other.CropOffsetBottom;
				CropOffsetLeft    = other.CropOffsetLeft;
				CropOffsetRight   = other.CropOffsetRight;
			}
		}

		/// <summary>Use this method to set the input format (but doesn't change the keyframeable parameters)</summary>
		public void CopyFormatFrom(InputConfig other)
		{
			// Copies exactly the ten fields FormatEquals compares and leaves resolution, totals,
			// delays, hold-offs, stereo, keyer and crop as they are. Unlike CopyFrom there is no
			// null check, so other must not be null.
			VerticalFreq		= other.VerticalFreq; // use the detected VerticalFreq
			HActive				= other.HActive;
			VActive				= other.VActive;
			Interlaced			= other.Interlaced; // use the detected interlace
			ColorSpace			= other.ColorSpace;
			Chroma				= other.Chroma;
			ColorRange			= other.ColorRange;
			BitDepth			= other.BitDepth;
			HDR					= other.HDR;
			AspectRatio			= other.AspectRatio;
		}

		/// <summary>
		/// Returns a new instance with the same Id and every field copied.
		/// </summary>
		public InputConfig Clone()
		{
			return new InputConfig(this);
		}

		/// <summary>
		/// A copy that shows the input as plain (mono) video.
		/// </summary>
		public InputConfig GenerateMonoConfig()
		{
			InputConfig mono = Clone();
			// Sets StereoMode to the enum's zero value. Id and Name stay those of this config,
			// unlike GenerateStereoAlternateEye.
			mono.StereoMode = default;
			return mono;
		}

		/// <summary>
		/// A copy for the layer that shows the other eye of this stereo input (new Id, " - Alt"
		/// name).
		/// </summary>
		public InputConfig GenerateStereoAlternateEye()
		{
			InputConfig alt = Clone();
			// The copy gets Id -1 so it is not taken for this input, and its name gets " - Alt"
			// added: "Cam1" becomes "Cam1 - Alt".
			alt.Id = -1;
			alt.Name = Name + " - Alt";
			alt.StereoMode = StereoMode.GetStereoAlternateEye();
			return alt;
		}

		public bool IsStereoPrimary() => StereoMode.IsStereoPrimary();

		public bool IsStereoAlternate() => StereoMode.IsStereoAlternate();

		/// <summary>
		/// True when this config is the other eye of primary: an alternate mode whose primary's
		/// alternate eye it is.
		/// </summary>
		public bool IsStereoAlternateTo(InputConfig primary)
			=> primary != null && IsStereoAlternate() && primary.IsStereoPrimary() && StereoMode == primary.StereoMode.GetStereoAlternateEye();

		/// <summary>
		/// Milliseconds to wait after switching a router to this input before it has locked:
		/// three frames at its field rate (an interlaced frame is two fields).
		/// </summary>
		public int GetDelayForInputLock()
		{
			// A zero or negative rate falls back to 59.94 so the division below never divides by
			// zero.
			float fieldRate = VerticalFreq > 0 ? VerticalFreq : 59.94f;
			// Rounded up to whole milliseconds. 59.94 progressive: 3 × 1000 / 59.94 = 50.05, so 51
			// ms. 50 interlaced: 3 × 2 × 1000 / 50 = 120 ms.
			return (int)Math.Ceiling(3 * (Interlaced ? 2 : 1) * 1000f / fieldRate);
		}

		/// <summary>
		/// Moves one edge of the active raster by delta pixels. The hold-off and size start from
		/// their current values, so only the chosen edge's pair changes before the final clamp.
		/// </summary>
		public void SetRasterSizePos(BlendEdgeLocation edge, int delta)
		{
			int  hOffset = HHoldOff;
			int  vOffset    = VHoldOff;
			int  hWidth  = HActive; 
			int  vHeight = VActive; 
			
			if (edge == BlendEdgeLocation.Top)
			{
				// Example: VHoldOff 10, VActive 1080, delta 20 gives VHoldOff 30, VActive 1060.
				// The size still changes by the full delta when the offset is clamped at 0.
				vOffset = VHoldOff + delta;
				if (vOffset < 0)
					vOffset = 0;

				vHeight = VActive - delta;
			}
			else if (edge == BlendEdgeLocation.Left)
			{
				hOffset = HHoldOff + delta;
				if (hOffset < 0)
					hOffset = 0;

				hWidth = HActive - delta;
			}
			else if (edge == BlendEdgeLocation.Bottom)
			{
				// Only the height changes; the offset stays put.
				vHeight += delta;
			}
			else if (edge == BlendEdgeLocation.Right)
			{
				// Only the width changes; HHoldOff stays put.
				hWidth = HActive - delta;
			}

			HHoldOff = hOffset;
			VHoldOff = vOffset;
			// The size is capped at the resolution but has no lower bound. VActive 1080 with Top
			// delta -15 gives 1095, which the cap brings back to 1080 when ResolutionHeight is
			// 1080.
			HActive  = Math.Min(hWidth, ResolutionWidth);
			VActive  = Math.Min(vHeight, ResolutionHeight);
		}

		public override string ToString()
		{
			// A config without a name shows as its Id, for example "InputConfig-5".
			if (String.IsNullOrEmpty(Name))
				return $"{nameof(InputConfig)}-{Id}";
			else
				return Name;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj, true, true);
		}

		/// <summary>
		/// Id is never compared. The two flags let callers ignore the frame rate or the keyframe
		/// values (Name and crop), the same keyframe set CopyFrom's flag governs.
		/// </summary>
		public bool Equals(object obj, bool compareVerticalFreq, bool compareKeyframeValues)
		{
			if (ReferenceEquals(this, obj))
				return true;

			InputConfig o = obj as InputConfig;
			if (o == null)
				return false;

			if (compareVerticalFreq)
			{
				// Rounded to three decimals before comparing, so 59.9404 and 59.9396 both become
				// 59.94 and count as equal.
				double d1 = Math.Round(VerticalFreq, 3);
				double d2 = Math.Round(o.VerticalFreq, 3);
				if (d1 != d2) return false;
			}

			if (ColorSpace			!= o.ColorSpace)			return false;
			if (Chroma				!= o.Chroma)				return false;
			if (ResolutionWidth		!= o.ResolutionWidth)		return false;
			if (ResolutionHeight	!= o.ResolutionHeight)		return false;
			if (VTotal				!= o.VTotal)				return false;
			if (VActive				!= o.VActive)				return false;
			if (HTotal				!= o.HTotal)				return false;
			// Compared exactly here, whereas FormatEquals allows a 0.001 difference.
			if (AspectRatio			!= o.AspectRatio)			return false;
			if (HActive				!= o.HActive)				return false;
			if (VDelay				!= o.VDelay)				return false;
			if (HDelay				!= o.HDelay)				return false;


			if (StereoMode			!= o.StereoMode)			return false;
			if (StereoFirstEye		!= o.StereoFirstEye)		return false;
			if (StereoInvertEyes	!= o.StereoInvertEyes)		return false;
			if (AutoResetStereoSignal != o.AutoResetStereoSignal) return false;
			if (GenerateStereoSyncWhenMissing != o.GenerateStereoSyncWhenMissing) return false;
			if (Interlaced			!= o.Interlaced)			return false;
			if (Connector			!= o.Connector)				return false;
			if (UseAlternateInputSync != o.UseAlternateInputSync) return false;
			// Levels is compared through its own Equals rather than with !=.
			if (!Levels.Equals(o.Levels))							return false;

			if (HHoldOff			!= o.HHoldOff)				return false;
			if (VHoldOff			!= o.VHoldOff)				return false;
			if (KeyClip				!= o.KeyClip)				return false;
			if (KeyColor			!= o.KeyColor)				return false;
			if (KeyRedWindow		!= o.KeyRedWindow)			return false;
			if (KeyGreenWindow		!= o.KeyGreenWindow)		return false;
			if (KeyBlueWindow		!= o.KeyBlueWindow)			return false;
			if (KeyerMode			!= o.KeyerMode)				return false;
			if (KeyGain				!= o.KeyGain)				return false;
			if (KeyColorGain		!= o.KeyColorGain)			return false;
			if (StereoElevation		!= o.StereoElevation)		return false;
			if (AutoSyncOnTimingChange != o.AutoSyncOnTimingChange ) return false;
			if (IsSdiLevelA			!= o.IsSdiLevelA )			return false;
			if (HDR					!= o.HDR)					return false;
			if (ColorRange			!= o.ColorRange)			return false;
			if (Gamma				!= o.Gamma)					return false;
			if (BitDepth			!= o.BitDepth)				return false;

			
			if (compareKeyframeValues)
			{
				if (Name != o.Name) return false;
				if (CropOffsetTop		!= o.CropOffsetTop)		return false;
				if (CropOffsetBottom	!= o.CropOffsetBottom)	return false;
				if (CropOffsetLeft		!= o.CropOffsetLeft)	return false;
				if (CropOffsetRight		!= o.CropOffsetRight)	return false;
			}

			return true;
		}

		/// <summary>
		/// Compares only the signal format that CopyFormatFrom copies, ignoring Id, Name,
		/// resolution, totals, delays, stereo, keyer, crop and sync settings.
		/// </summary>
		public bool FormatEquals(object obj)
		{
			if (ReferenceEquals(this, obj))
				return true;

			InputConfig o = obj as InputConfig;
			if (o == null)
				return false;

			double d1 = Math.Round(VerticalFreq, 3);
			double d2 = Math.Round(o.VerticalFreq, 3);
			if (d1 != d2) return false;

			if (ColorSpace		!= o.ColorSpace)		return false;
			if (HActive			!= o.HActive)			return false;
			if (VActive			!= o.VActive)			return false;
			if (Interlaced		!= o.Interlaced)		return false;
			if (Chroma			!= o.Chroma)			return false;
			if (ColorRange		!= o.ColorRange)		return false;
			if (BitDepth		!= o.BitDepth)			return false;
			if (HDR				!= o.HDR)				return false;
			
			float  aspectDelta					= Math.Abs(AspectRatio - o.AspectRatio);
			// 1.7778 against 1.7772 differs by 0.0006 and passes; 1.7778 against 1.7760 differs by
			// 0.0018 and fails.
			if (aspectDelta >= 0.001)		return false;

			return true;
		}
		
		public override int GetHashCode()
		{
			// Built from fields every Equals overload compares, so equal configs hash alike.
			return HashCode.Combine(Connector, ResolutionWidth, ResolutionHeight, HActive, VActive, Interlaced, ColorSpace, Chroma);
		}

		#endregion
	}

	
}
