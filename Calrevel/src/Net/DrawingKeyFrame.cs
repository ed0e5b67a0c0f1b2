/*
 * Holds a serializable, cloneable snapshot of one layer's drawing state: source and router input,
 * geometry and clone offsets, mix effect, frame configuration, flags, and script and cue
 * positions. Update reads this state from a live LayerBase and the SystemMgr. It also scans every
 * layer to decide whether this layer is another layer's slave. CopyFrom copies another snapshot
 * field by field, reusing this instance's KeyFrame, FrameConfig and MixEffect objects, and Clone
 * builds a fresh instance through it. Equals checks a fixed list of fields, including values
 * derived from FrameConfig, so two snapshots can be compared for change.
 */
using System;
using System.Linq;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;
using Calrevel.Common;
using Calrevel.Elements;
using Calrevel.Extensions;
using Calrevel.SystemManager;

namespace Calrevel.Net
{
    [Serializable]
    public class DrawingKeyFrame : ICloneable
    {
        public string Source = string.Empty;
        public int SourceRouterID;
        public int SourceRouterInput;
        public bool HdcpAuthenticated;
        public int CurrentInputID;
        public int InputConfigID;
        public KeyFrame KeyFrame = new KeyFrame();
        public RectangleI AoiRect;
        public RectangleI LayerRect;
        public float AspectRatio;
        /// <summary>
        /// -1 when the layer's current content is not a mix effect.
        /// </summary>
        public int MixEffectID = -1;
        public int LayerID;
        public int LayerIndex;
        public int HActive;
        public int VActive;
        public int PixelSpaceID = -1;
        public string Thumbnail = string.Empty;
        public int Priority;
        public int EffectID;
        public byte Transparency;
        public bool IsVisible;
        public bool IsFrozen;
        public bool IsMixer;
        public bool IsMixing;
        public ElementType ElementType;
        public string WindowLabel = string.Empty;
        public string LoadedStill = string.Empty;
        /// <summary>
        /// X offset of each clone rectangle relative to LayerRect.X, filled by Update; zero entries
        /// are skipped by IsInsideOfPixelSpace.
        /// </summary>
        public int[] AbsoluteCloneOffsets = [];
        /// <summary>
        /// -1 means no script was recorded.
        /// </summary>
        public int LastScript = -1;
        /// <summary>
        /// -1 when the layer has no last element or the cue could not be computed.
        /// </summary>
        public int LastCue = -1;
        public bool IsSlave;
        public bool AlwaysRelative;
        public bool AutoSyncOnTimingChange;
        public InputStereoMode StereoMode;
        public DrawingFrame FrameConfig = new DrawingFrame();
        public bool IsHardwarePreview;
        public bool IsBackground;
        public bool IsLocked;
        public bool IsWithinPixelSpace;
        public bool IsDrawingApplicable;
        public bool IsDualLayerMode;
        public bool HasFrameBuffer;
        public bool InputConnectionDetected;

        /// <summary>
        /// Non-null only while the layer's content is a mix effect; Update and CopyFrom reuse an
        /// existing instance rather than replacing it.
        /// </summary>
        public DrawingMixEffect MixEffect;

        public bool IsStillLoaded => LoadedStill.IsNotNullOrEmpty();
        public string LoadedTestPattern { get; internal set; } = string.Empty;
        /// <summary>
        /// Uses the one-based layer number, e.g. LayerID 0 on a background layer gives "Background
        /// Layer 1" and LayerID 4 on another layer gives "Layer 5".
        /// </summary>
        public string Name => $"{(IsBackground ? "Background Layer" : "Layer")} {LayerID + 1}";

        /// <summary>
        /// Determines whether the layer, or any of its horizontally offset clones, intersects the given pixel space rectangle
        /// </summary>
        /// <param name="psRect">The pixel space bounding rectangle</param>
        public bool IsInsideOfPixelSpace(RectangleI psRect)
        {
            // An empty pixel space never counts as intersected, even when the layer rectangle
            // overlaps its position.
            if (psRect.IsEmpty)
                return false;

            if (LayerRect.IntersectsWith(psRect))
                return true;

            // Each non-zero offset shifts a copy of LayerRect horizontally. For example, LayerRect
            // X=100, width 200 with offset 1920 tests X 2020 to 2220, which hits a pixel space
            // starting at X=1920. Zero offsets are skipped because they match LayerRect, which was
            // already tested.
            if (AbsoluteCloneOffsets.Any(o => o != 0 && new RectangleI(LayerRect.X + o, LayerRect.Y, LayerRect.Width, LayerRect.Height).IntersectsWith(psRect)))
                return true;

            return false;
        }

        /// <summary>
        /// These values are read from FrameConfig and fall back to Unknown, -1 or Empty when
        /// FrameConfig is null.
        /// </summary>
        public HardwareModel FrameModel => FrameConfig?.Model ?? HardwareModel.Unknown;
        public HardwareType HardwareType => FrameConfig == null ? HardwareType.Unknown : ModelInfoFactory.GetHardwareType(FrameConfig.Model);
        public int FrameID => FrameConfig?.FrameID ?? -1;
        public int RenewMasterFrameID => FrameConfig?.RenewMasterFrameID ?? -1;
        public RectangleI FrameAOR => FrameConfig?.FrameAOR ?? RectangleI.Empty;
        /// <summary>
        /// A whitespace-only pattern name counts as not loaded.
        /// </summary>
        public bool IsTestPatternLoaded => !string.IsNullOrWhiteSpace(LoadedTestPattern);

        public DrawingKeyFrame()
        {

        }

        public DrawingKeyFrame(DrawingKeyFrame copyFrom)
        {
            CopyFrom(copyFrom);
        }

        public override string ToString()
        {
            return Name;
        }


        /// <summary>
        /// A null sys or an unknown layer ID leaves the snapshot unchanged.
        /// </summary>
        public void Update(int layerID, SystemMgr sys)
        {
            if (sys == null) return;
            var layer = sys.GetLayer(layerID);
            if (layer == null)
                return;

            Update(sys.GetLayer(layerID), sys);
        }

        /// <summary>
        /// Overwrites the snapshot from a live layer; layer and sys are dereferenced without
        /// checks, so both must be non-null. Later steps read fields set earlier in this method.
        /// LayerID feeds the locked and relative lookups and the slave scan, and LayerRect and the
        /// clone offsets feed IsWithinPixelSpace, so keep this order.
        /// </summary>
        public void Update(LayerBase layer, SystemMgr sys)
        {
            var c1 = layer.CurrentContent;
            // The mix effect test uses the content as returned. The source test below uses the
            // unwrapped content.
            if (c1 is MixEffectBase mixEffect)
            {
                MixEffectID = mixEffect.Id;

                if (MixEffect != null)
                    MixEffect.CopyFrom(sys, mixEffect);
                else MixEffect = new DrawingMixEffect(sys, mixEffect);
            }
            else
            {
                MixEffectID = -1;
                MixEffect = null;
            }

            var c2 = layer.UnwrapCurrentContent();
            if (c2 is Source src)
            {
                Source = src.Name;
                SourceRouterInput = src.RouterInput;
                SourceRouterID = src.RouterID;
            }
            else
            {
                // Any content that is not a Source clears the name and sets both router fields to
                // -1.
                Source = string.Empty;
                SourceRouterInput = -1;
                SourceRouterID = -1;
            }

            // Null when the layer has no unwrapped content.
            WindowLabel = c2?.Name;
            LoadedStill = layer.LoadedStill;
            LoadedTestPattern = layer.LoadedTestPattern;

            // When the layer has no key frame, the previous KeyFrame values are kept.
            if (layer.KeyFrame != null)
                KeyFrame.CopyFrom(layer.KeyFrame);

            HdcpAuthenticated = layer.CurrentInput?.GetHdcpAuthenticationStatus() ?? false;
            CurrentInputID = layer.CurrentInput?.Id ?? -1;
            InputConfigID = layer.InputConfig?.Id ?? -1;
            PixelSpaceID = layer.PixelSpace?.Id ?? -1;

            // Update always clears this flag; only CopyFrom carries over a true value.
            IsMixer = false;
            IsFrozen = layer.IsFrozen;
            IsMixing = layer.IsMixing;
            IsHardwarePreview = layer.IsPreviewLayer;
            IsBackground = layer.IsBackground;
            IsVisible = layer.IsVisible;
            Transparency = layer.Transparency;
            ElementType = layer.LastElement?.Type ?? ElementType.None;
            AspectRatio = layer.AspectRatio;
            Thumbnail = layer.Thumbnail;
            LayerID = layer.LayerID;
            LayerIndex = layer.PortID;
            LayerRect = layer.GetAbsoluteRectangle();
            // Stores each clone's X distance from the layer. For example, LayerRect.X=100 with
            // clones at X=100 and X=2020 gives offsets [0, 1920].
            AbsoluteCloneOffsets = [.. layer.GetCloneRectangles(LayerRect).Select(r => r.X - LayerRect.X)];
            AoiRect = layer.GetAOIRectangle();
            Priority = layer.Priority;
            // HActive and VActive take the content resolution, not the on-screen LayerRect size.
            var r = layer.GetContentResolution();
            HActive = r.Width;
            VActive = r.Height;
            EffectID = layer.Effect == null ? -1 : layer.Effect.Id;
            LastScript = layer.LastScript;
            // A null list counts as not containing the layer.
            AlwaysRelative = sys.AlwaysRelativeLayers?.Contains(LayerID) ?? false;
            IsLocked = sys.LockedLayers?.Contains(LayerID) ?? false;
            AutoSyncOnTimingChange = layer.InputConfig?.AutoSyncOnTimingChange ?? false;
            StereoMode = layer.InputConfig?.StereoMode ?? InputStereoMode.Off;

            // FrameConfig is filled in place, so the instance created with the field is kept.
            FrameConfig.CopyFrom(layer.FrameConfig);

            try
            {
                if (layer.LastElement != null)
                    LastCue = layer.LastElement.StartCue + (layer.LastCueOffset - 1);
                else LastCue = -1;
            }
            catch (Exception)
            {
                LastCue = -1;
            }

            // False without a pixel space. Otherwise it uses LayerRect and the clone offsets set
            // above.
            IsWithinPixelSpace = layer.PixelSpace != null && IsInsideOfPixelSpace(layer.PixelSpace.Rect);
            // Requires both that the layer is the stereo primary and that its pixel space is
            // stereoscopic.
            IsDualLayerMode = layer.IsStereoPrimary() && layer.PixelSpace?.Stereoscopic == true;
            IsDrawingApplicable = layer.IsDrawingApplicable;
            HasFrameBuffer = layer.HasFrameBuffer;

            var isslave = false;
            // The layer is a slave when any layer's last element lists this LayerID among its
            // slaves; the scan stops at the first match and skips null layers or elements.
            var count = sys.GetLayerCount();
            for (var index = 0; index < count; index++)
            {
                var l = sys.GetLayer(index);
                if (l?.LastElement?.Slaves?.ContainsID(LayerID) == true)
                {
                    isslave = true;
                    break;
                }
            }

            IsSlave = isslave;
            InputConnectionDetected = layer.CurrentInput?.ConnectionDetected ?? false;
        }

        /// <summary>
        /// A null source leaves this unchanged. KeyFrame is copied only when the source has one.
        /// MixEffect is copied into the existing instance, created, or set to null to match the
        /// source.
        /// </summary>
        public void CopyFrom(DrawingKeyFrame copyFrom)
        {
            if (copyFrom == null)
                return;

            if (copyFrom.KeyFrame != null)
                KeyFrame.CopyFrom(copyFrom.KeyFrame);

            if (copyFrom.MixEffect != null)
            {
                if (MixEffect == null)
                    MixEffect = new DrawingMixEffect(copyFrom.MixEffect);
                else MixEffect.CopyFrom(copyFrom.MixEffect);
            }
            else
            {
                MixEffect = null;
            }

            MixEffectID = copyFrom.MixEffectID;
            PixelSpaceID = copyFrom.PixelSpaceID;
            Source = copyFrom.Source;
            LoadedStill = copyFrom.LoadedStill;
            LoadedTestPattern = copyFrom.LoadedTestPattern;
            SourceRouterInput = copyFrom.SourceRouterInput;
            SourceRouterID = copyFrom.SourceRouterID;
            CurrentInputID = copyFrom.CurrentInputID;
            HdcpAuthenticated = copyFrom.HdcpAuthenticated;
            InputConfigID = copyFrom.InputConfigID;
            IsFrozen = copyFrom.IsFrozen;
            IsWithinPixelSpace = copyFrom.IsWithinPixelSpace;
            IsMixing = copyFrom.IsMixing;
            IsMixer = copyFrom.IsMixer;
            IsHardwarePreview = copyFrom.IsHardwarePreview;
            IsBackground = copyFrom.IsBackground;
            IsLocked = copyFrom.IsLocked;
            IsVisible = copyFrom.IsVisible;
            Transparency = copyFrom.Transparency;
            ElementType = copyFrom.ElementType;
            AspectRatio = copyFrom.AspectRatio;
            Thumbnail = copyFrom.Thumbnail;
            LayerID = copyFrom.LayerID;
            LayerIndex = copyFrom.LayerIndex;
            Priority = copyFrom.Priority;
            LayerRect = copyFrom.LayerRect;
            // ToArray gives this snapshot its own array, so later edits to the source's array do
            // not show here; a null source array stays null.
            AbsoluteCloneOffsets = copyFrom.AbsoluteCloneOffsets?.ToArray();
            AoiRect = copyFrom.AoiRect;
            HActive = copyFrom.HActive;
            VActive = copyFrom.VActive;
            WindowLabel = copyFrom.WindowLabel;
            EffectID = copyFrom.EffectID;
            LastScript = copyFrom.LastScript;
            LastCue = copyFrom.LastCue;
            IsSlave = copyFrom.IsSlave;
            AlwaysRelative = copyFrom.AlwaysRelative;
            AutoSyncOnTimingChange = copyFrom.AutoSyncOnTimingChange;
            StereoMode = copyFrom.StereoMode;
            // FrameConfig is copied into the existing object rather than shared with the source.
            FrameConfig.CopyFrom(copyFrom.FrameConfig);
            IsDrawingApplicable = copyFrom.IsDrawingApplicable;
            IsDualLayerMode = copyFrom.IsDualLayerMode;
            HasFrameBuffer = copyFrom.HasFrameBuffer;
            InputConnectionDetected = copyFrom.InputConnectionDetected;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Compares a fixed list of fields. FrameConfig is compared only through RenewMasterFrameID
        /// and FrameModel, and MixEffect only through MixEffectID. AspectRatio is not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            var kFrame = obj as DrawingKeyFrame;
            if (kFrame == null)
                return false;

            // KeyFrame contents are compared only when both sides have one; a mismatch in nullness
            // is rejected a few checks later.
            if (kFrame.KeyFrame != null && KeyFrame != null)
            {
                if (!kFrame.KeyFrame.Equals(KeyFrame))
                    return false;
            }

            if (kFrame.IsVisible != IsVisible)
                return false;

            if (kFrame.PixelSpaceID != PixelSpaceID)
                return false;

            if (kFrame.KeyFrame != null && KeyFrame == null)
                return false;
            if (kFrame.KeyFrame == null && KeyFrame != null)
                return false;

            if (kFrame.IsFrozen != IsFrozen)
                return false;

            if (kFrame.IsWithinPixelSpace != IsWithinPixelSpace)
                return false;

            if (kFrame.IsMixing != IsMixing)
                return false;

            if (kFrame.IsMixer != IsMixer)
                return false;

            if (kFrame.HdcpAuthenticated != HdcpAuthenticated)
                return false;

            if (kFrame.IsHardwarePreview != IsHardwarePreview)
                return false;

            if (kFrame.IsBackground != IsBackground)
                return false;

            if (kFrame.IsLocked != IsLocked)
                return false;

            if (kFrame.Transparency != Transparency)
                return false;

            if (kFrame.ElementType != ElementType)
                return false;

            if (kFrame.Thumbnail != Thumbnail)
                return false;

            if (kFrame.LayerID != LayerID)
                return false;

            if (kFrame.LayerIndex != LayerIndex)
                return false;

            if (kFrame.Priority != Priority)
                return false;

            if (kFrame.LayerRect != LayerRect)
                return false;

            if (!kFrame.AbsoluteCloneOffsets.SequenceEqualOrNull(AbsoluteCloneOffsets))
                return false;

            if (kFrame.AoiRect != AoiRect)
                return false;

            if (kFrame.HActive != HActive)
                return false;

            if (kFrame.VActive != VActive)
                return false;

            if (kFrame.WindowLabel != WindowLabel)
                return false;

            if (kFrame.EffectID != EffectID)
                return false;

            if (kFrame.LastScript != LastScript)
                return false;

            if (kFrame.LastCue != LastCue)
                return false;

            if (kFrame.Source != Source)
                return false;

            if (kFrame.LoadedStill != LoadedStill)
                return false;

            if (kFrame.LoadedTestPattern != LoadedTestPattern)
                return false;

            if (kFrame.SourceRouterInput != SourceRouterInput)
                return false;

            if (kFrame.SourceRouterID != SourceRouterID)
                return false;

            if (kFrame.InputConfigID != InputConfigID)
                return false;

            if (kFrame.CurrentInputID != CurrentInputID)
                return false;

            if (kFrame.RenewMasterFrameID != RenewMasterFrameID)
                return false;

            if (kFrame.IsSlave != IsSlave)
                return false;

            if (kFrame.AlwaysRelative != AlwaysRelative)
                return false;

            if (kFrame.AutoSyncOnTimingChange != AutoSyncOnTimingChange)
                return false;

            if (kFrame.StereoMode != StereoMode)
                return false;

            if (kFrame.FrameModel != FrameModel)
                return false;

            if (kFrame.IsDrawingApplicable != IsDrawingApplicable)
                return false;

            if (kFrame.IsDualLayerMode != IsDualLayerMode)
                return false;

            if (kFrame.HasFrameBuffer != HasFrameBuffer)
                return false;

            if (kFrame.MixEffectID != MixEffectID)
                return false;

            if (kFrame.InputConnectionDetected != InputConnectionDetected)
                return false;

            return true;
        }

        #region ICloneable Members

        /// <summary>
        /// The copy goes through CopyFrom, so it gets its own KeyFrame, FrameConfig and offsets
        /// array instead of sharing this instance's.
        /// </summary>
        public object Clone()
        {
            var kFrame = new DrawingKeyFrame();
            kFrame.CopyFrom(this);
            return kFrame;
        }

        #endregion ICloneable Members
    }
}
