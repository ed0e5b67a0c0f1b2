/*
 * Wraps a DrawingKeyFrame, held in BaseObject, for data binding. Most properties pass straight
 * through to the wrapped object, and each setter raises PropertyChanged only when the new value
 * differs. Patch validity, dual-layer mode, the frame-buffer flag and the mix-effect wrapper are
 * kept in fields of this wrapper rather than on BaseObject. CopyFrom refreshes the wrapper from a
 * newer DrawingKeyFrame through those setters, then copies the whole source onto BaseObject and
 * raises notifications for the get-only properties whose values changed. UpdateIsValidPatch sets
 * IsPatchValid from router patch data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Calrevel.Elements;
using Calrevel.Net;
using Calrevel.Peripherals.Routers;
using WpfControls.Bindable.Common;

namespace WpfControls.Bindable.Net;

/// <summary>
/// IsReference = true makes the data contract serializer keep object identity, so an instance
/// reached twice in one graph is written once and referenced after that.
/// </summary>
[DataContract(IsReference = true)]
public class BindableDrawingKeyFrame : BindingWrapper<DrawingKeyFrame> {
	/// <summary>
	/// Used as the property-grid category of IsPatchValid.
	/// </summary>
	private const string debugCategory = "Debug";
	/// <summary>
	/// Built once in each constructor around BaseObject.KeyFrame and never replaced. CopyFrom
	/// refreshes its content in place, so bindings to it stay attached.
	/// </summary>
	private readonly BindableKeyframe keyframe;
	private BindableMixEffect mixEffect;
	/// <summary>
	/// Starts true and keeps its last value until UpdateIsValidPatch gets valid patch data.
	/// </summary>
	private bool isPatchValid = true;
	private bool _isDualLayerMode = false;
	private bool _hasFrameBuffer = false;

	/// <summary>
	/// Reads BaseObject.KeyFrame, so BaseObject must already be non-null when this body runs, or
	/// the constructor throws.
	/// </summary>
	public BindableDrawingKeyFrame() {
		keyframe = new BindableKeyframe(BaseObject.KeyFrame);
	}

	/// <summary>
	/// BaseObject is assigned first because the next line reads its KeyFrame.
	/// </summary>
	public BindableDrawingKeyFrame(DrawingKeyFrame source) {
		BaseObject = source;
		keyframe = new BindableKeyframe(BaseObject.KeyFrame);
	}

	/// <summary>
	/// Builds patch calculation data from the client. When that data is not valid, IsPatchValid
	/// keeps its previous value. Any exception is logged as a warning and swallowed, which also
	/// leaves IsPatchValid unchanged.
	/// </summary>
	public void UpdateIsValidPatch(SystemManagerClient smc) {
		try {
			RouterPatchCalculationData data = new RouterPatchCalculationData(smc, null);
			if (data.IsValid) {
				var pixelSpace = data.DrawingData.GetPixelSpace(PixelSpaceID);
				// An unknown pixel space is treated like a program one, so its layer is checked on
				// the Program bus. Only a known non-program pixel space is checked on Preview.
				MixerBus mixerBus = (pixelSpace?.IsProgram ?? true) ? MixerBus.Program : MixerBus.Preview;
				// Assigned through the property, so bindings are notified only when the validity
				// actually flips.
				IsPatchValid = RouterPatchHelper.SourcePatchIsValid(data, mixerBus, LayerID);
			}
		} catch (Exception ex) {
			TraceQueue.Warn(this, $"Exception checking valid patch: {ex.Message}");
		}
	}

	/// <summary>
	/// Each value goes through this wrapper's setter, so only the values that differ raise
	/// PropertyChanged. KeyFrame is refreshed in place, and the mix effect is matched by Id.
	/// </summary>
	public override void CopyFrom(DrawingKeyFrame copyFrom) {
		IsWithinPixelSpace = copyFrom.IsWithinPixelSpace;
		AbsoluteCloneOffsets = copyFrom.AbsoluteCloneOffsets;
		LayerID = copyFrom.LayerID;
		LayerIndex = copyFrom.LayerIndex;
		LayerRect = copyFrom.LayerRect;
		AoiRect = copyFrom.AoiRect;
		Thumbnail = copyFrom.Thumbnail;
		// Converts the source's byte into this wrapper's 0..1 scale. For example, a byte of 51
		// gives (255 - 51) / 255 = 0.8, and the setter maps 0.8 back to 51.
		Transparency = (decimal)(255 - copyFrom.Transparency) / 255;
		WindowLabel = copyFrom.WindowLabel;
		IsFrozen = copyFrom.IsFrozen;
		HActive = copyFrom.HActive;
		VActive = copyFrom.VActive;
		KeyFrame.CopyFrom(copyFrom.KeyFrame);
		PixelSpaceID = copyFrom.PixelSpaceID;
		AspectRatio = copyFrom.AspectRatio;
		SourceRouterID = copyFrom.SourceRouterID;//source router
		SourceRouterInput = copyFrom.SourceRouterInput;
		CurrentInputID = copyFrom.CurrentInputID;
		InputConfigID = copyFrom.InputConfigID;
		ElementType = copyFrom.ElementType;
		IsSlave = copyFrom.IsSlave;
		AlwaysRelative = copyFrom.AlwaysRelative;
		AutoSyncOnTimingChange = copyFrom.AutoSyncOnTimingChange;
		StereoMode = copyFrom.StereoMode;
		IsHardwarePreview = copyFrom.IsHardwarePreview;
		IsBackground = copyFrom.IsBackground;
		IsLocked = copyFrom.IsLocked;
		LastScript = copyFrom.LastScript;
		LastCue = copyFrom.LastCue;
		Source = copyFrom.Source;
		LoadedStill = copyFrom.LoadedStill;
		IsDrawingApplicable = copyFrom.IsDrawingApplicable;
		IsDualLayerMode = copyFrom.IsDualLayerMode;
		HasFrameBuffer = copyFrom.HasFrameBuffer;

		MixEffectID = copyFrom.MixEffectID;
		InputConnectionDetected = copyFrom.InputConnectionDetected;

		// There are three cases. A null source clears the wrapper. A missing wrapper or a
		// different Id gets a new wrapper. The same Id is updated in place, so anything bound to
		// the existing instance keeps working.
		if (copyFrom.MixEffect is null) {
			MixEffect = null;
		} else if (MixEffect is null || MixEffect.Id != copyFrom.MixEffect.Id) {
			MixEffect = new BindableMixEffect(copyFrom.MixEffect);
		} else {
			MixEffect.CopyFrom(copyFrom.MixEffect);
		}

		// The get-only properties have no setter to notify, so their differences are collected
		// here. This must happen before BaseObject.CopyFrom, because after it the getters already
		// return the new values and nothing would differ.
		List<string> props = new List<string>();
		if (IsMixing != copyFrom.IsMixing) props.Add(nameof(IsMixing));
		if (HardwareType != copyFrom.HardwareType) props.Add(nameof(HardwareType));
		if (FrameModel != copyFrom.FrameModel) props.Add(nameof(FrameModel));
		if (FrameAOR != copyFrom.FrameAOR) props.Add(nameof(FrameAOR));
		if (LoadedTestPattern != copyFrom.LoadedTestPattern) props.Add(nameof(LoadedTestPattern));
		if (IsTestPatternLoaded != copyFrom.IsTestPatternLoaded) props.Add(nameof(IsTestPatternLoaded));
		// Brings every remaining value across to the wrapped object, including the get-only ones
		// compared above.
		BaseObject.CopyFrom(copyFrom);
		// Raised only after the copy, so handlers read the new values.
		props.ForEach(p => OnPropertyChanged(p));
	}

	/// <summary>
	/// Like the other pass-through properties below, assigning an equal value is a no-op. Only a
	/// real change is written to BaseObject and announced.
	/// </summary>
	[DataMember]
	[Category("Advanced")]
	public bool IsWithinPixelSpace {
		get { return BaseObject.IsWithinPixelSpace; }
		set {
			if (BaseObject.IsWithinPixelSpace != value) {
				BaseObject.IsWithinPixelSpace = value;
				OnPropertyChanged("IsWithinPixelSpace");
			}
		}
	}

	/// <summary>
	/// Stored only in this wrapper and filled by UpdateIsValidPatch. It is not read from
	/// BaseObject.
	/// </summary>
	[DataMember]
	[Category(debugCategory)]
	public bool IsPatchValid {
		get => isPatchValid;
		set {
			if (isPatchValid != value) {
				isPatchValid = value;
				OnPropertyChanged(nameof(IsPatchValid));
			}
		}
	}

	/// <summary>
	/// Stored in this wrapper. CopyFrom takes it from the source's IsDualLayerMode.
	/// </summary>
	[DataMember]
	[Category("Advanced")]
	public bool IsDualLayerMode {
		get => _isDualLayerMode;
		set {
			if (_isDualLayerMode != value) {
				_isDualLayerMode = value;
				OnPropertyChanged(nameof(IsDualLayerMode));
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public bool HasFrameBuffer {
		get => _hasFrameBuffer;
		set {
			if (_hasFrameBuffer != value) {
				_hasFrameBuffer = value;
				OnPropertyChanged(nameof(HasFrameBuffer));
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int MixEffectID {
		get { return BaseObject.MixEffectID; }
		set {
			if (BaseObject.MixEffectID != value) {
				BaseObject.MixEffectID = value;
				OnPropertyChanged("MixEffectID");
			}
		}
	}

	/// <summary>
	/// Holds the wrapper that CopyFrom creates or updates. The != check decides whether bindings
	/// are told about a new instance.
	/// </summary>
	[DataMember]
	[Category("General")]
	public BindableMixEffect MixEffect {
		get { return mixEffect; }
		set {
			if (mixEffect != value) {
				mixEffect = value;
				OnPropertyChanged("MixEffect");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int LayerID {
		get { return BaseObject.LayerID; }
		set {
			if (BaseObject.LayerID != value) {
				BaseObject.LayerID = value;
				OnPropertyChanged("LayerID");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int LayerIndex {
		get { return BaseObject.LayerIndex; }
		set {
			if (BaseObject.LayerIndex != value) {
				BaseObject.LayerIndex = value;
				OnPropertyChanged("LayerIndex");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public string Source {
		get { return BaseObject.Source; }
		set {
			if (BaseObject.Source != value) {
				BaseObject.Source = value;
				OnPropertyChanged("Source");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public string LoadedStill {
		get { return BaseObject.LoadedStill; }
		set {
			if (BaseObject.LoadedStill != value) {
				BaseObject.LoadedStill = value;
				OnPropertyChanged("LoadedStill");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int PixelSpaceID {
		get { return BaseObject.PixelSpaceID; }
		set {
			if (BaseObject.PixelSpaceID != value) {
				BaseObject.PixelSpaceID = value;
				OnPropertyChanged("PixelSpaceID");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int HActive {
		get { return BaseObject.HActive; }
		set {
			if (BaseObject.HActive != value) {
				BaseObject.HActive = value;
				OnPropertyChanged("HActive");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int VActive {
		get { return BaseObject.VActive; }
		set {
			if (BaseObject.VActive != value) {
				BaseObject.VActive = value;
				OnPropertyChanged("VActive");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public float AspectRatio {
		get { return BaseObject.AspectRatio; }
		set {
			if (BaseObject.AspectRatio != value) {
				BaseObject.AspectRatio = value;
				OnPropertyChanged("AspectRatio");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public string WindowLabel {
		get { return BaseObject.WindowLabel; }
		set {
			if (BaseObject.WindowLabel != value) {
				BaseObject.WindowLabel = value;
				OnPropertyChanged("WindowLabel");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public bool InputConnectionDetected {
		get { return BaseObject.InputConnectionDetected; }
		set {
			if (BaseObject.InputConnectionDetected != value) {
				BaseObject.InputConnectionDetected = value;
				OnPropertyChanged("InputConnectionDetected");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public string Thumbnail {
		get { return BaseObject.Thumbnail; }
		set {
			if (BaseObject.Thumbnail != value) {
				BaseObject.Thumbnail = value;
				OnPropertyChanged("Thumbnail");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public virtual RectangleI LayerRect {
		get { return BaseObject.LayerRect; }
		set {
			if (BaseObject.LayerRect != value) {
				BaseObject.LayerRect = value;
				OnPropertyChanged("LayerRect");
			}
		}
	}

	/// <summary>
	/// SequenceEqualOrNull decides whether anything changed. The stored value is a fresh array from
	/// ToArray, so later edits to the caller's array do not reach BaseObject. A null value is
	/// stored as an empty array.
	/// </summary>
	[DataMember]
	[Category("General")]
	public virtual int[] AbsoluteCloneOffsets {
		get { return BaseObject.AbsoluteCloneOffsets; }
		set {
			if (!BaseObject.AbsoluteCloneOffsets.SequenceEqualOrNull(value)) {
				BaseObject.AbsoluteCloneOffsets = value?.ToArray() ?? new int[0];
				OnPropertyChanged("AbsoluteCloneOffsets");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public RectangleI AoiRect {
		get { return BaseObject.AoiRect; }
		set {
			if (BaseObject.AoiRect != value) {
				BaseObject.AoiRect = value;
				OnPropertyChanged("AoiRect");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public bool IsFrozen {
		get { return BaseObject.IsFrozen; }
		set {
			if (BaseObject.IsFrozen != value) {
				BaseObject.IsFrozen = value;
				OnPropertyChanged("IsFrozen");
			}
		}
	}

	/// <summary>
	/// The private setter does nothing, so the same BindableKeyframe instance is kept for the life
	/// of this wrapper.
	/// </summary>
	[DataMember]
	[Category("General")]
	public BindableKeyframe KeyFrame {
		get { return keyframe; }
		private set { }
	}

	/// <summary>
	/// The getter maps byte 0 to 1 and byte 255 to 0. The setter truncates when casting to byte:
	/// 0.5 gives 255 - 127.5 = 127.5, stored as 127, and read back as about 0.502. Values outside
	/// 0..1 give a result outside the byte range, and the decimal-to-byte conversion throws
	/// OverflowException.
	/// </summary>
	[DataMember]
	[Category("General")]
	public decimal Transparency {
		get { return 1 - (decimal)BaseObject.Transparency / 255; }
		set {
			byte v8Transparency = (byte)(255 - (value * 255));
			if (BaseObject.Transparency != v8Transparency) {
				BaseObject.Transparency = v8Transparency;
				OnPropertyChanged("Transparency");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public int SourceRouterInput {
		get { return BaseObject.SourceRouterInput; }
		set {
			if (BaseObject.SourceRouterInput != value) {
				BaseObject.SourceRouterInput = value;
				OnPropertyChanged("SourceRouterInput");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public int SourceRouterID {
		get { return BaseObject.SourceRouterID; }
		set {
			if (BaseObject.SourceRouterID != value) {
				BaseObject.SourceRouterID = value;
				OnPropertyChanged("SourceRouterID");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public int CurrentInputID {
		get { return BaseObject.CurrentInputID; }
		set {
			if (BaseObject.CurrentInputID != value) {
				BaseObject.CurrentInputID = value;
				OnPropertyChanged("CurrentInputID");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public int InputConfigID {
		get { return BaseObject.InputConfigID; }
		set {
			if (BaseObject.InputConfigID != value) {
				BaseObject.InputConfigID = value;
				OnPropertyChanged("InputConfigID");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public ElementType ElementType {
		get { return BaseObject.ElementType; }
		set {
			if (BaseObject.ElementType != value) {
				BaseObject.ElementType = value;
				OnPropertyChanged("ElementType");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public bool IsSlave {
		get { return BaseObject.IsSlave; }
		set {
			if (BaseObject.IsSlave != value) {
				BaseObject.IsSlave = value;
				OnPropertyChanged("IsSlave");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public bool AlwaysRelative {
		get { return BaseObject.AlwaysRelative; }
		set {
			if (BaseObject.AlwaysRelative != value) {
				BaseObject.AlwaysRelative = value;
				OnPropertyChanged("AlwaysRelative");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public bool AutoSyncOnTimingChange {
		get { return BaseObject.AutoSyncOnTimingChange; }
		set {
			if (BaseObject.AutoSyncOnTimingChange != value) {
				BaseObject.AutoSyncOnTimingChange = value;
				OnPropertyChanged("AutoSyncOnTimingChange");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public InputStereoMode StereoMode {
		get { return BaseObject.StereoMode; }
		set {
			if (BaseObject.StereoMode != value) {
				BaseObject.StereoMode = value;
				OnPropertyChanged("StereoMode");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public bool IsHardwarePreview {
		get { return BaseObject.IsHardwarePreview; }
		set {
			if (BaseObject.IsHardwarePreview != value) {
				BaseObject.IsHardwarePreview = value;
				OnPropertyChanged("IsHardwarePreview");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public bool IsBackground {
		get { return BaseObject.IsBackground; }
		set {
			if (BaseObject.IsBackground != value) {
				BaseObject.IsBackground = value;
				OnPropertyChanged("IsBackground");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public bool IsLocked {
		get { return BaseObject.IsLocked; }
		set {
			if (BaseObject.IsLocked != value) {
				BaseObject.IsLocked = value;
				OnPropertyChanged("IsLocked");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public bool IsMixer {
		get { return BaseObject.IsMixer; }
		set {
			if (BaseObject.IsMixer != value) {
				BaseObject.IsMixer = value;
				OnPropertyChanged("IsMixer");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int LastScript {
		get { return BaseObject.LastScript; }
		set {
			if (BaseObject.LastScript != value) {
				BaseObject.LastScript = value;
				OnPropertyChanged("LastScript");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int LastCue {
		get { return BaseObject.LastCue; }
		set {
			if (BaseObject.LastCue != value) {
				BaseObject.LastCue = value;
				OnPropertyChanged("LastCue");
			}
		}
	}

	/// <summary>
	/// Read-only pass-through with an empty private setter, so this property never raises its own
	/// notification.
	/// </summary>
	[DataMember]
	[Category("General")]
	public bool IsVisible {
		get { return BaseObject.IsVisible; }
		private set { }
	}

	/// <summary>
	/// Read-only like IsVisible. CopyFrom raises its notification when the source's value differs.
	/// </summary>
	[DataMember]
	[Category("General")]
	public bool IsMixing {
		get { return BaseObject.IsMixing; }
		private set { }
	}

	[DataMember]
	[Category("General")]
	public bool IsDrawingApplicable {
		get { return BaseObject.IsDrawingApplicable; }
		set {
			if (BaseObject.IsDrawingApplicable != value) {
				BaseObject.IsDrawingApplicable = value;
				OnPropertyChanged("IsDrawingApplicable");
			}
		}
	}

	/// <summary>
	/// These get-only members carry no DataMember, so the data contract serializer skips them.
	/// CopyFrom raises notifications for HardwareType, FrameModel, FrameAOR and the test-pattern
	/// members when they change.
	/// </summary>
	public HardwareType HardwareType { get => BaseObject.HardwareType; }
	public HardwareModel FrameModel { get => BaseObject.FrameModel; }
	public int FrameID { get => BaseObject.FrameID; }
	public int RenewMasterFrameID { get => BaseObject.RenewMasterFrameID; }
	public RectangleI FrameAOR { get => BaseObject.FrameAOR; }

	public string LoadedTestPattern { get => BaseObject.LoadedTestPattern; }
	public bool IsTestPatternLoaded { get => BaseObject.IsTestPatternLoaded; }
}
