using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using Calrevel.SystemManager;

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
		protected SystemMgr _sys;
		// Set whenever the key frame, the transparency or the content changes; the next vertical
		// interrupt writes the key frame out and clears it.
		protected bool _frameNeedsUpdate = true;
		private bool _isFrozen;

		public int Id { get; set; } = -1;
		public int LayerID => Id;

		public KeyFrame KeyFrame { get; private set; } = new KeyFrame();
		public FrameConfig FrameConfig { get; set; }
		public int FrameID { get; }
		public int PortID { get; }
		public int Priority { get; set; }
		public string DataRoot { get; set; } = Constants.DataRoot;
		public string ImageFolder => System.IO.Path.Combine(DataRoot, Constants.ImageFolderName);

		/// <summary>
		/// The preview copy of a program layer (null on a preview layer or when none was made).
		/// </summary>
		public LayerBase PreviewLayer { get; private set; }

		/// <summary>
		/// The program layer a preview layer belongs to (null on a program layer).
		/// </summary>
		public LayerBase ProgramLayer { get; private set; }
		public bool IsPreviewLayer => ProgramLayer != null;
		public MixerBus Bus => IsPreviewLayer ? MixerBus.Preview : MixerBus.Program;

		/// <summary>
		/// The bus the layer shows on now: its pixel space's bus, the background bus for a
		/// background layer, or ME when a mix effect drives it.
		/// </summary>
		public MixerBus ActiveBus
		{
			get
			{
				if (IsBackground) return MixerBus.Background;
				if (CurrentContent is MixEffectBase) return MixerBus.ME;
				return PixelSpace?.IsPreview == true ? MixerBus.Preview : MixerBus.Program;
			}
		}

		public bool IsFrozen
		{
			get => _isFrozen;
			set { _isFrozen = value; _frameNeedsUpdate = true; }
		}

		/// <summary>
		/// Suppresses border and shadow while a mixer swaps program and preview.
		/// </summary>
		public bool BordShadSuppress { get; set; }
		public PixelSpace PixelSpace { get; private set; }
		public InputConfig InputConfig => _inputConfig;
		public float AspectRatio { get; set; } = new InputConfig().AspectRatio;
		public bool IsVisible { get; set; }
		public bool IsBackground { get; set; }
		public SizeI MaximumSize { get; set; } = new SizeI(int.MaxValue, int.MaxValue);
		/// <summary>
		/// The slave layers that follow this one: those of the element it last ran (null without one).
		/// </summary>
		public SortedCollection<SlaveLayerConfig> Slaves => LastElement?.Slaves;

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

		public LayerBase(SystemMgr sys, int id, int portID) : this(sys, id, null, portID, false)
		{
		}

		/// <summary>
		/// A layer on port portID of the frame frameCfg; with createPreview it makes its preview
		/// copy, which shares its id.
		/// </summary>
		public LayerBase(SystemMgr sys, int id, FrameConfig frameCfg, int portID, bool createPreview) : this(id)
		{
			_sys = sys;
			FrameConfig = frameCfg;
			FrameID = frameCfg?.Id ?? 0;
			PortID = portID;
			if (createPreview)
			{
				PreviewLayer = DoCreatePreviewLayer(sys, id, frameCfg, portID);
				if (PreviewLayer != null) PreviewLayer.ProgramLayer = this;
			}
		}

		// The transparency mixer (LayerBase.Mixing.cs) hooks in here.
		partial void InitMixer();
		partial void StepMixer(ulong viCount);


		#region Content and preview
		/// <summary>
		/// Shows content on the layer (null clears it). A mix effect is followed: its content
		/// changes reach OnCurrentContentMixEffectContentChanged. With updateElement the element
		/// the layer last ran takes the new content.
		/// </summary>
		public virtual void ApplyContent(IVideoContent content, bool updateElement = false, bool applyBorderAndShadow = false)
		{
			IVideoContent old = _currentContent;
			if (old is MixEffectBase oldMe) oldMe.ContentChanged -= OnMixEffectContentChanged;
			_currentContent = content;
			if (content is MixEffectBase me) me.ContentChanged += OnMixEffectContentChanged;
			if (content is Still still) LoadedStill = still.FileName ?? still.Name;
			else if (content != null) LoadedStill = string.Empty;
			_frameNeedsUpdate = true;

			if (updateElement && LastElement != null && _sys != null) LastElement.UpdateElementKeyFrame(_sys, this, KeyFrame);
			if (applyBorderAndShadow) ApplyBorderSettings();
		}

		private void OnMixEffectContentChanged(object sender, EventArgs e) => OnCurrentContentMixEffectContentChanged(sender as MixEffectBase);

		protected virtual void OnCurrentContentMixEffectContentChanged(MixEffectBase mixEffect)
		{
			_frameNeedsUpdate = true;
		}

		/// <summary>
		/// The preview copy of this layer; a plain layer makes a plain one.
		/// </summary>
		protected virtual LayerBase DoCreatePreviewLayer(SystemMgr sys, int id, FrameConfig frameConfig, int portID)
			=> new LayerBase(sys, id, frameConfig, portID, createPreview: false);

		/// <summary>
		/// Sends the key frame to the hardware. The derived drivers form their packets and call
		/// this last: the pending update is then done.
		/// </summary>
		protected virtual void writeKeyFrame()
		{
			_frameNeedsUpdate = false;
		}
		#endregion

		#region Key frame and geometry
		/// <summary>
		/// Takes a copy of kf. With updateElement the element the layer last ran stores it; with
		/// write the hardware is written at once instead of at the next vertical interrupt.
		/// </summary>
		public virtual void ApplyKeyFrame(KeyFrame kf, bool updateElement = false, bool write = false)
		{
			if (kf == null) return;
			KeyFrame = new KeyFrame(kf);
			_frameNeedsUpdate = true;
			if (updateElement && LastElement != null && _sys != null) LastElement.UpdateElementKeyFrame(_sys, this, KeyFrame);
			if (write) writeKeyFrame();
		}

		/// <summary>
		/// A copy of the key frame as it stands.
		/// </summary>
		public KeyFrame GetKeyFrame() => new KeyFrame(KeyFrame);

		/// <summary>
		/// A layer moves smoothly to kf when only position, size, crop and border values change:
		/// the clone mode and crop anchor must match and the layer must be on screen.
		/// </summary>
		public bool CanSmoothTransitionToKeyFrame(KeyFrame kf)
			=> kf != null && IsVisible && KeyFrame != null && KeyFrame.CloneMode == kf.CloneMode
			   && KeyFrame.CropAnchor == kf.CropAnchor && (KeyFrame.CloneOffsets?.Length ?? 0) == (kf.CloneOffsets?.Length ?? 0);

		public virtual void ApplyPixelSpace(PixelSpace ps) => ApplyPixelSpace(ps, true);

		/// <summary>
		/// Moves the layer to pixel space ps; with applyBorderAndShadow the border settings follow it.
		/// </summary>
		public virtual void ApplyPixelSpace(PixelSpace ps, bool applyBorderAndShadow)
		{
			PixelSpace = ps;
			_frameNeedsUpdate = true;
			if (applyBorderAndShadow) ApplyBorderSettings();
		}

		/// <summary>
		/// The window as drawn, in canvas pixels: HSize wide before the crop, its height from the
		/// aspect ratio, cropped by the crop fractions. With the anchor on the window centre the
		/// cropped window is centred on HPos/VPos; with the anchor on the input centre the whole
		/// input is centred there and the crop cuts into it. Empty without a pixel space.
		/// </summary>
		public RectangleI GetAbsoluteRectangle() => GetAbsoluteRectangle(KeyFrame);

		public RectangleI GetAbsoluteRectangle(KeyFrame kf)
		{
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
		public void MorphToKeyFrame(KeyFrame kf, int dur, bool updateElement = false)
		{
			if (kf == null) return;
			if (updateElement && LastElement != null && _sys != null) LastElement.UpdateElementKeyFrame(_sys, this, kf);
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
			if (IsMixing) _frameNeedsUpdate = true;
			StepMixer(viCount);
			StepEffect();
			if (_frameNeedsUpdate) writeKeyFrame();
		}
	}
}
