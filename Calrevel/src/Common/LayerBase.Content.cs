using System;
using System.IO;
using System.Threading;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using Calrevel.Elements;
using Calrevel.SystemManager;

namespace Calrevel.Common
{
	/// <summary>
	/// What the layer shows: its content (a source, a still, a mix effect), the input feeding it,
	/// the still or test pattern loaded into its frame buffer, and the script element it last ran.
	/// </summary>
	public partial class LayerBase
	{
		private IVideoContent _currentContent;
		private int _loadingStills;

		public event EventHandler InputConfigLoaded;
		public event Action<LayerBase> StillLoaded;

		public IVideoContent CurrentContent => _currentContent;
		public InputBase CurrentInput { get; private set; }

		/// <summary>
		/// The source the layer was asked for; it stays while a backup replaces it.
		/// </summary>
		public string PrimarySource { get; set; } = string.Empty;
		public string Thumbnail { get; set; } = string.Empty;
		public string LoadedStill { get; set; } = string.Empty;
		public string LoadedTestPattern { get; set; } = string.Empty;
		public bool IsStillLoaded => !string.IsNullOrEmpty(LoadedStill);

		public ElementBase LastElement { get; set; }
		public int LastScript { get; set; } = -1;
		public int LastCueOffset { get; set; } = -1;

		/// <summary>
		/// The name of what the layer shows: the top content of a mix effect, else the content's own.
		/// </summary>
		public string CurrentSource
		{
			get
			{
				if (_currentContent is MixEffectBase me) return me.GetTopVideoContent()?.Name ?? string.Empty;
				return _currentContent?.Name ?? string.Empty;
			}
		}

		public bool HasSource => CurrentSource.Length > 0 && _sys?.Sources[CurrentSource] != null;
		public bool HasFrameBuffer => CurrentInput != null;
		public bool IsDrawingApplicable => PixelSpace != null && !IsBackground;
		public bool IsBusy => IsMixing || EffectRunning || Volatile.Read(ref _loadingStills) > 0;

		/// <summary>
		/// Mix effects can nest: this follows their top content down to a source or still.
		/// </summary>
		public IVideoContent UnwrapCurrentContent()
		{
			IVideoContent content = _currentContent;
			while (content is MixEffectBase me) content = me.GetTopVideoContent();
			return content;
		}

		#region Input
		public void SetInput(InputBase input)
		{
			if (CurrentInput == input) return;
			CurrentInput = input;
			_frameNeedsUpdate = true;
		}

		public virtual void ApplyInputConfig(InputConfig ic) => ApplyInputConfig(ic, true);

		/// <summary>
		/// Takes the input settings; with updateInput the input feeding the layer is set up the same
		/// way, with updateAlternateEyeIfApplicable a stereo primary passes the other eye's settings
		/// to its alternate layer.
		/// </summary>
		public virtual void ApplyInputConfig(InputConfig ic, bool updateInput, bool updateAlternateEyeIfApplicable = true,
			bool applyBorderAndShadow = true)
		{
			if (ic == null) return;
			_inputConfig.CopyFrom(ic);
			_inputConfig.Id = ic.Id;
			AspectRatio = ic.AspectRatio;
			_frameNeedsUpdate = true;
			if (updateInput) CurrentInput?.ApplyInputConfig(ic);
			if (updateAlternateEyeIfApplicable && IsStereoPrimary())
				_sys?.GetStereoAlternateLayer(this)?.ApplyInputConfig(ic.GenerateStereoAlternateEye(), updateInput, false, applyBorderAndShadow);
			if (applyBorderAndShadow) ApplyBorderSettings();
			InputConfigLoaded?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Writes the input settings out again, changed or not.
		/// </summary>
		public void ForceWriteInputConfig()
		{
			_frameNeedsUpdate = true;
			CurrentInput?.ForceWriteInputConfig();
			InputConfigLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsStereoPrimary() => _inputConfig.IsStereoPrimary();
		public bool IsStereoAlternate() => _inputConfig.IsStereoAlternate();

		public void SetRasterSizePos(BlendEdgeLocation edge, int delta)
		{
			_inputConfig.SetRasterSizePos(edge, delta);
			CurrentInput?.ApplyInputConfig(_inputConfig);
			_frameNeedsUpdate = true;
		}

		public void AssertHotPlug() => CurrentInput?.AssertHotPlug();
		public void ResetInput() => CurrentInput?.ResetInput();
		public void SetHdcpMode(HDCPMode mode) => CurrentInput?.SetHdcpMode(mode);
		public void SetHdcpConnectedDeviceList(HdcpConnectedDeviceInfo info) => CurrentInput?.SetHdcpConnectedDeviceList(info);
		public virtual bool CaptureToImage(string fileName) => CurrentInput?.CaptureToImage(fileName) ?? false;
		public virtual bool CaptureThumbnail(string fileName) => CurrentInput?.CaptureThumbnail(fileName) ?? false;

		/// <summary>
		/// The size of what the layer shows: the input's active raster, else the still's, else the
		/// frame buffer's.
		/// </summary>
		public SizeI GetContentResolution()
		{
			if (_inputConfig.HActive > 0 && _inputConfig.VActive > 0) return new SizeI(_inputConfig.HActive, _inputConfig.VActive);
			if (_inputConfig.ResolutionWidth > 0 && _inputConfig.ResolutionHeight > 0)
				return new SizeI(_inputConfig.ResolutionWidth, _inputConfig.ResolutionHeight);
			return CurrentInput?.StillSize ?? SizeI.Empty;
		}

		/// <summary>
		/// The area of the input that is shown: the content raster cut by the key frame's crop.
		/// </summary>
		public RectangleI GetAOIRectangle()
		{
			SizeI r = GetContentResolution();
			return GetAOIRectangle(r.Width, r.Height);
		}

		/// <summary>
		/// The shown area of a raster width x height (a tile in the preview stream).
		/// </summary>
		public RectangleI GetAOIRectangle(int width, int height)
		{
			KeyFrame kf = KeyFrame;
			if (kf == null) return new RectangleI(0, 0, width, height);
			int left = (int)Math.Round(width * kf.LeftCrop);
			int top = (int)Math.Round(height * kf.TopCrop);
			int right = (int)Math.Round(width * (1f - kf.RightCrop));
			int bottom = (int)Math.Round(height * (1f - kf.BottomCrop));
			return new RectangleI(left, top, Math.Max(0, right - left), Math.Max(0, bottom - top));
		}
		#endregion

		#region Content
		/// <summary>
		/// Shows the named source (empty clears the layer).
		/// </summary>
		public void ApplySource(string name, bool applyBorderAndShadow = false, bool updateElement = false)
		{
			Source source = string.IsNullOrEmpty(name) ? null : _sys?.Sources[name];
			ApplyContent(source, updateElement, applyBorderAndShadow);
			PrimarySource = name ?? string.Empty;
			if (source != null)
			{
				Thumbnail = source.Thumbnail ?? string.Empty;
				LoadedTestPattern = string.Empty;
			}
		}

		/// <summary>
		/// Takes the content of another layer: its content, still, test pattern, names and, with
		/// includeInputConfig, its input settings.
		/// </summary>
		public void LoadContentFrom(LayerBase other, bool includeInputConfig)
		{
			if (other == null) return;
			ApplyContent(other.CurrentContent);
			SetInput(other.CurrentInput);
			LoadedStill = other.LoadedStill;
			LoadedTestPattern = other.LoadedTestPattern;
			PrimarySource = other.PrimarySource;
			Thumbnail = other.Thumbnail;
			IsFrozen = other.IsFrozen;
			if (includeInputConfig) ApplyInputConfig(other.InputConfig, false, false, false);
		}

		/// <summary>
		/// Loads again what the layer holds: its test pattern, its still or its content.
		/// </summary>
		public void ReloadContent(bool includeInputConfig)
		{
			if (!string.IsNullOrEmpty(LoadedTestPattern)) LoadTestPattern(LoadedTestPattern);
			else if (IsStillLoaded) LoadStill(LoadedStill);
			else ApplyContent(_currentContent);
			if (includeInputConfig) ForceWriteInputConfig();
		}

		/// <summary>
		/// Loads a still from the image folder (or a full path) into the layer's frame buffer, which
		/// is then frozen on it; complete runs once it shows. False when the file is missing.
		/// </summary>
		public virtual bool LoadStill(string fileName, Action complete = null)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				complete?.Invoke();
				return false;
			}

			string path = Path.IsPathRooted(fileName) ? fileName : Path.Combine(ImageFolder, fileName);
			Interlocked.Increment(ref _loadingStills);
			try
			{
				if (!File.Exists(path)) return false;
				ApplyContent(new Still(path));
				LoadedStill = path;
				LoadedTestPattern = string.Empty;
				Thumbnail = Path.GetFileName(path);
				IsFrozen = true;
			}
			finally
			{
				Interlocked.Decrement(ref _loadingStills);
			}
			StillLoaded?.Invoke(this);
			complete?.Invoke();
			return true;
		}

		/// <summary>
		/// Loads a still; the load finishes before LoadStill returns, so there is never anything to wait for.
		/// </summary>
		public bool LoadStill(string fileName, bool wait, uint timeoutMs) => LoadStill(fileName);

		/// <summary>
		/// True when the still named (by file name, any folder, any case) is on the layer.
		/// </summary>
		public bool IsStillNameLoaded(string name)
			=> IsStillLoaded && !string.IsNullOrEmpty(name)
			   && string.Equals(Path.GetFileName(LoadedStill), Path.GetFileName(name), StringComparison.OrdinalIgnoreCase);

		public void ClearStills()
		{
			if (!IsStillLoaded) return;
			LoadedStill = string.Empty;
			if (_currentContent is Still) ApplyContent(null);
			IsFrozen = false;
		}

		/// <summary>
		/// Shows a test pattern image (saved like a still) on the layer.
		/// </summary>
		public void LoadTestPattern(string fileName)
		{
			if (string.IsNullOrEmpty(fileName)) return;
			if (LoadStill(fileName)) LoadedTestPattern = fileName;
		}

		public void ClearTestPattern()
		{
			if (string.IsNullOrEmpty(LoadedTestPattern)) return;
			LoadedTestPattern = string.Empty;
			ClearStills();
		}

		/// <summary>
		/// Empties the layer: hidden, no content, still, test pattern or script.
		/// </summary>
		public void ClearOut()
		{
			IsVisible = false;
			Effect = null;
			ApplyContent(null);
			LoadedStill = string.Empty;
			LoadedTestPattern = string.Empty;
			PrimarySource = string.Empty;
			Thumbnail = string.Empty;
			IsFrozen = false;
			LastElement = null;
			ClearLastScript();
		}
		#endregion

		#region Scripts and effects
		public void ClearLastScript()
		{
			LastScript = -1;
			LastCueOffset = -1;
		}

		/// <summary>
		/// Runs a script element from cue cueOffset on this layer for script scriptID.
		/// </summary>
		public void RunElement(ElementBase element, int cueOffset, int scriptID)
		{
			if (element == null) return;
			LastScript = scriptID;
			element.Run(_sys, this, scriptID, cueOffset);
		}

		/// <summary>
		/// The element that shows what is on the layer now: a mix effect, a still or a source.
		/// </summary>
		public ElementBase CreateElementFromLayer(ISystemManager sys)
		{
			if (_currentContent is MixEffectBase) return new ElementMixEffect(this);
			if (IsStillLoaded)
			{
				var still = new ElementStill { Still = Path.GetFileName(LoadedStill), StartLayer = (ushort)LayerID };
				still.KeyFrames.Add(0, KeyFrame);
				if (PixelSpace != null) still.PixelSpaceID = PixelSpace.Id;
				return still;
			}
			return new ElementSource(this);
		}

		public void RunEffectOn(Effect effect) => RunEffect(effect);
		#endregion

		/// <summary>
		/// Applies the border and shadow of the key frame; a suppressed layer (mid swap) keeps them
		/// off unless forced.
		/// </summary>
		public virtual void ApplyBorderSettings(bool force = false)
		{
			if (BordShadSuppress && !force) return;
			_frameNeedsUpdate = true;
		}
	}
}
