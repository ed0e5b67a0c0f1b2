using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL;
using FENVAVEL.Drawing;

namespace Calrevel.Common
{
	/// <summary>
	/// One window of the video processor: its key frame placed in a pixel space, its
	/// transparency (0 opaque .. 255 invisible, faded by a mixer) and the effect it runs. The
	/// effect and the fades advance one step per vertical interrupt. A layer made with only an id
	/// is detached: it serves to work out geometry and to sample effects.
	/// </summary>
	public partial class LayerBase : IIdentifiable<int>
	{
		public const int MaxTransparency = 255;

		private readonly object _effectLock = new object();
		private Effect _effect;
		private bool _effectRunning;
		private int _effectKey;
		private int _effectPos;
		private int _effectHoldoff;
		protected InputConfig _inputConfig = new InputConfig();

		public int Id { get; set; } = -1;
		public int LayerID => Id;

		public KeyFrame KeyFrame { get; private set; } = new KeyFrame();
		public PixelSpace PixelSpace { get; private set; }
		public InputConfig InputConfig => _inputConfig;
		public float AspectRatio { get; set; } = new InputConfig().AspectRatio;
		public bool IsVisible { get; set; }
		public bool IsBackground { get; set; }
		public SizeI MaximumSize { get; set; } = new SizeI(int.MaxValue, int.MaxValue);
		public SortedCollection<SlaveLayerConfig> Slaves { get; set; } = new SortedCollection<SlaveLayerConfig>();

		/// <summary>
		/// Clones nearer than this many pixels to the layer are not drawn.
		/// </summary>
		protected virtual int MinimumCloneDistance => 1;

		public event Action<LayerBase> EffectCompleted;

		private void ClearEffectCompleted() => EffectCompleted = null;

		public LayerBase(int id)
		{
			Id = id;
			InitMixer();
		}

		// The transparency mixer (LayerBase.Mixing.cs) hooks in here.
		partial void InitMixer();
		partial void StepMixer(ulong viCount);


		#region Key frame and geometry
		public virtual void ApplyKeyFrame(KeyFrame kf, bool updateElement = false)
		{
			if (kf == null) return;
			KeyFrame = new KeyFrame(kf);
		}

		public virtual void ApplyPixelSpace(PixelSpace ps) => PixelSpace = ps;

		public virtual void ApplyInputConfig(InputConfig ic)
		{
			if (ic == null) return;
			_inputConfig.CopyFrom(ic);
			AspectRatio = ic.AspectRatio;
		}

		/// <summary>
		/// The window as drawn, in canvas pixels: HSize wide before the crop, its height from the
		/// aspect ratio, cropped by the crop fractions. With the anchor on the window centre the
		/// cropped window is centred on HPos/VPos; with the anchor on the input centre the whole
		/// input is centred there and the crop cuts into it. Empty without a pixel space.
		/// </summary>
		public RectangleI GetAbsoluteRectangle()
		{
			KeyFrame kf = KeyFrame;
			if (PixelSpace == null || kf == null) return RectangleI.Empty;
			RectangleI ps = PixelSpace.Rect;

			double width = kf.HSize;
			double height = width / (AspectRatio + kf.AspectRatioOffset);
			double cx = ps.X + (kf.HPos + 1.0) * ps.Width / 2.0;
			double cy = ps.Y + (kf.VPos + 1.0) * ps.Height / 2.0;

			double left, top;
			double cropWidth = width * (1.0 - kf.LeftCrop - kf.RightCrop);
			double cropHeight = height * (1.0 - kf.TopCrop - kf.BottomCrop);
			if (kf.CropAnchor == CropAnchorTypes.InputCenter)
			{
				left = cx - width / 2.0 + width * kf.LeftCrop;
				top = cy - height / 2.0 + height * kf.TopCrop;
			}
			else
			{
				left = cx - cropWidth / 2.0;
				top = cy - cropHeight / 2.0;
			}

			return new RectangleI((int)Math.Round(left), (int)Math.Round(top),
				(int)Math.Round(Math.Max(0, cropWidth)), (int)Math.Round(Math.Max(0, cropHeight)));
		}

		/// <summary>
		/// The rectangles of the clones: layerRect moved sideways by each clone offset (HPos units,
		/// half the pixel space width each). None with cloning off or without a pixel space.
		/// </summary>
		public RectangleI[] GetCloneRectangles(RectangleI layerRect)
		{
			KeyFrame kf = KeyFrame;
			if (PixelSpace == null || kf == null || kf.CloneMode == CloneMode.Off || kf.CloneOffsets == null) return [];

			float[] offsets = kf.CloneMode == CloneMode.Mirror ? [kf.MirrorOffset] : kf.CloneOffsets;
			return offsets
				.Select(o => (int)Math.Round(o * PixelSpace.Rect.Width / 2.0))
				.Where(dx => Math.Abs(dx) >= MinimumCloneDistance)
				.Select(dx => new RectangleI(layerRect.X + dx, layerRect.Y, layerRect.Width, layerRect.Height))
				.ToArray();
		}

		/// <summary>
		/// The HPos at which a window hSize pixels wide lies just past the right edge of the pixel
		/// space.
		/// </summary>
		public float GetOffscreenOffset(int hSize)
		{
			int width = PixelSpace?.Rect.Width ?? 0;
			if (width <= 0) return 1f;
			return 1f + (float)hSize / width;
		}
		#endregion

		#region Effects
		/// <summary>
		/// The effect running or last run. Setting null stops it where it is.
		/// </summary>
		public Effect Effect
		{
			get { lock (_effectLock) return _effect; }
			set { lock (_effectLock) { _effect = value; if (value == null) _effectRunning = false; } }
		}

		public bool EffectRunning { get { lock (_effectLock) return _effectRunning; } }

		/// <summary>
		/// Runs the effect from its first key frame, after its Holdoff fields.
		/// </summary>
		public void RunEffect(Effect effect)
		{
			if (effect == null || effect.KeyFrames.Count == 0) return;
			lock (_effectLock)
			{
				_effect = new Effect(effect);
				_effectKey = 0;
				_effectPos = 0;
				_effectHoldoff = effect.Holdoff;
				_effectRunning = true;
			}
		}

		/// <summary>
		/// Moves from the current key frame to kf over dur fields.
		/// </summary>
		public void MorphToKeyFrame(KeyFrame kf, int dur)
		{
			if (kf == null) return;
			if (dur <= 0) { ApplyKeyFrame(kf); return; }
			KeyFrame start = new KeyFrame(KeyFrame) { Duration = dur };
			KeyFrame end = new KeyFrame(kf) { Duration = 1 };
			Effect e = new Effect { MotionType = CalcType.Linear, SpeedType = CalcType.Linear, ParamType = CalcType.Linear };
			e.KeyFrames.Add(start);
			e.KeyFrames.Add(end);
			RunEffect(e);
		}

		/// <summary>
		/// One field of the running effect: the segment from the current key frame to the next is
		/// sampled at the next position; at the end of the last segment a non-looping effect stops
		/// on its last key frame.
		/// </summary>
		private void StepEffect()
		{
			bool completed = false;
			lock (_effectLock)
			{
				if (!_effectRunning || _effect == null) return;
				if (_effectHoldoff > 0) { _effectHoldoff--; return; }

				List<KeyFrame> kfs = _effect.KeyFrames;
				if (kfs.Count == 1)
				{
					ApplyKeyFrame(kfs[0]);
					_effectRunning = false;
					completed = true;
				}
				else
				{
					// Zero-length segments are passed over.
					int guard = kfs.Count;
					while (kfs[_effectKey].Duration <= 0 && guard-- > 0)
					{
						if (!_effect.IsLoop && _effectKey >= kfs.Count - 2) { _effectKey = kfs.Count - 1; break; }
						_effectKey = _effect.NextFrame(_effectKey);
					}

					if (!_effect.IsLoop && _effectKey >= kfs.Count - 1)
					{
						ApplyKeyFrame(kfs[kfs.Count - 1]);
						_effectRunning = false;
						completed = true;
					}
					else
					{
						_effectPos++;
						Transforms.Transform(_effect, this, _effectKey, _effectPos);
						if (_effectPos >= kfs[_effectKey].Duration)
						{
							_effectPos = 0;
							if (!_effect.IsLoop && _effectKey >= kfs.Count - 2)
							{
								_effectRunning = false;
								completed = true;
							}
							else _effectKey = _effect.NextFrame(_effectKey);
						}
					}
				}
			}
			if (completed) EffectCompleted?.Invoke(this);
		}
		#endregion

		/// <summary>
		/// One vertical interrupt: the fade and the effect each move one field.
		/// </summary>
		public virtual void VerticalInterruptProcessing(ulong viCount)
		{
			StepMixer(viCount);
			StepEffect();
		}
	}
}
