/*
 * Treatment extends KeyFrame with a Name, an Id and one on/off flag per group of key frame
 * settings, and the flags decide which groups count. Matches compares only the active groups
 * against another key frame, and ApplyTreatment copies only the active groups onto one. The copy
 * constructors and both CopyFrom overloads fill the flags and the inherited settings, and Clone
 * goes through them. Equals checks Name, Id and every flag before handing the key frame settings
 * to the base class.
 */
using System;
using System.Collections.Immutable;
using FENVAVEL;
using FENVAVEL.Extensions; // Needed for the SequenceEqualOrNull extension


namespace Calrevel.Common {
    //=================================================================================================
    // Treatment
    //
    // A treatment is similar to a key frame with several additions:
    // - The ability to set each dialog ON/OFF individually in addition to the overall dialog disable.
    // - ApplyTreatment copies the active settings of this treatment onto a key frame.
    //=================================================================================================
    [System.Serializable]
    public class Treatment : KeyFrame, IIdentifiable<int>, ICloneable<Treatment> {

        // Treatment properties
        public bool PositionActive { get { return HPosActive && VPosActive; } set { HPosActive = VPosActive = value; } }

        /// <summary>
        /// Starts at -1. CopyFrom(Treatment) copies it and Equals compares it.
        /// </summary>
        public int Id { get; set; } = -1;

        /// <summary>
        /// CopyFrom(Treatment) does not copy this and Equals does not compare it, so a clone or
        /// copy keeps its own value, starting at -1.
        /// </summary>
        public int Index = -1;
        public string Name = string.Empty;
        /// <summary>
        /// Each flag turns one group of settings on or off for Matches and ApplyTreatment. All
        /// start true, so new Treatment() acts like new Treatment(true).
        /// </summary>
        public bool TransparencyActive = true;
        public bool DurationActive = true;
        /// <summary>
        /// HPosActive and VPosActive are stored apart, but PositionActive reads them as an AND and
        /// sets both at once. With HPosActive true and VPosActive false, PositionActive reads
        /// false.
        /// </summary>
        public bool HPosActive = true;
        public bool VPosActive = true;
        public bool SizeActive = true;
        public bool CloneActive = true;
        public bool CropActive = true;
        public bool BorderActive = true;
        public bool ShadowActive = true;
        public bool AspectRatioActive = true;
        public bool ZoomPanActive = true;

        /// <summary>
        /// Leaves every flag at its default of true, Name empty and Id at -1.
        /// </summary>
        public Treatment() { }
        /// <summary>
        /// With false, Matches returns true for any key frame and ApplyTreatment changes nothing
        /// until some flags are set again.
        /// </summary>
        public Treatment(bool enableAll) { SetAll(enableAll); }
        /// <summary>
        /// The argument's static type is KeyFrame, so the virtual CopyFrom(KeyFrame) runs and
        /// copies only key frame settings. That holds even when a Treatment is passed this way: its
        /// flags, Name and Id are not carried over and stay at their defaults.
        /// </summary>
        public Treatment(KeyFrame kf) { CopyFrom(kf); }
        /// <summary>
        /// The static type Treatment selects the CopyFrom(Treatment) overload, so Id, Name and
        /// flags are copied as well as the key frame settings.
        /// </summary>
        public Treatment(Treatment t) { CopyFrom(t); }


        //**************************************************************
        // Enabling/disabling dialogs
        //**************************************************************
        public void SetAll(bool enable) {
            // Sets every group flag, so PositionActive follows through HPosActive and VPosActive.
            TransparencyActive = enable;
            DurationActive = enable;
            HPosActive = enable;
            VPosActive = enable;
            SizeActive = enable;
            CloneActive = enable;
            CropActive = enable;
            BorderActive = enable;
            ShadowActive = enable;
            AspectRatioActive = enable;
            ZoomPanActive = enable;
        }

        //**************************************************************
        // Clone
        //**************************************************************
        public override KeyFrame Clone() { return new Treatment(this);  }
        /// <summary>
        /// Both Clone methods use the copy constructor, so a clone gets Id, Name, flags and key
        /// frame settings but not Index.
        /// </summary>
        Treatment ICloneable<Treatment>.Clone() { return new Treatment(this); }

        /// <summary>
        /// Only defers to the base class, so Name, Id and the flags of this treatment stay as they
        /// were.
        /// </summary>
        public override void CopyFrom(KeyFrame kf) { base.CopyFrom(kf); }

        /// <summary>
        /// Goes through the groups in turn and returns false at the first active group that
        /// differs. Inactive groups are never read. The size group compares HSize only. For
        /// example, if only DurationActive is true, two frames with equal Duration but different
        /// HPos match.
        /// </summary>
        public bool Matches(KeyFrame kf) {
            // check the active settings for equality
            if (TransparencyActive)
                if (Transparency != kf.Transparency) return false;
            if (DurationActive)
                if (Duration != kf.Duration) return false;
            if (HPosActive)
                if (HPos != kf.HPos) return false;
            if (VPosActive)
                if (VPos != kf.VPos) return false;
            if (SizeActive)
                if (HSize != kf.HSize) return false;
            if (CloneActive) {
                if (CloneMode != kf.CloneMode) return false;
                // The clone offsets are compared as sequences with the extension method, not by
                // reference.
                if (!CloneOffsets.SequenceEqualOrNull(kf.CloneOffsets)) return false;
            }
            if (CropActive) {
                if (TopCrop != kf.TopCrop) return false;
                if (LeftCrop != kf.LeftCrop) return false;
                if (BottomCrop != kf.BottomCrop) return false;
                if (RightCrop != kf.RightCrop) return false;
            }
            if (BorderActive) {
                if (BorderRed != kf.BorderRed) return false;
                if (BorderGreen != kf.BorderGreen) return false;
                if (BorderBlue != kf.BorderBlue) return false;
                if (BorderInsideSoftness != kf.BorderInsideSoftness) return false;
                if (BorderOutsideSoftness != kf.BorderOutsideSoftness) return false;
                if (BorderLumaOSTop != kf.BorderLumaOSTop) return false;
                if (BorderLumaOSLeft != kf.BorderLumaOSLeft) return false;
                if (BorderLumaOSBot != kf.BorderLumaOSBot) return false;
                if (BorderLumaOSRight != kf.BorderLumaOSRight) return false;
                if (BorderThickness != kf.BorderThickness) return false;
                if (BorderFillSource != kf.BorderFillSource) return false;
                if (BorderTileMode != kf.BorderTileMode) return false;
                if (BorderTextureType != kf.BorderTextureType) return false;
                if (BorderTextureFile != kf.BorderTextureFile) return false;
                if (BorderShapeSource != kf.BorderShapeSource) return false;
                if (BorderShape != kf.BorderShape) return false;
                if (BorderShapeFile != kf.BorderShapeFile) return false;
                if (BorderShapeStretch != kf.BorderShapeStretch) return false;
                if (BorderShapeStretchAR != kf.BorderShapeStretchAR) return false;
            }
            if (ShadowActive) {
                if (ShadowIsEnabled != kf.ShadowIsEnabled) return false;
                if (ShadowHOffset != kf.ShadowHOffset) return false;
                if (ShadowVOffset != kf.ShadowVOffset) return false;
                if (ShadowSize != kf.ShadowSize) return false;
                if (ShadowSoftness != kf.ShadowSoftness) return false;
                if (ShadowTransparency != kf.ShadowTransparency) return false;
                if (ShadowRed != kf.ShadowRed) return false;
                if (ShadowGreen != kf.ShadowGreen) return false;
                if (ShadowBlue != kf.ShadowBlue) return false;
            }
            if (AspectRatioActive) {
                if (AspectRatioOffset != kf.AspectRatioOffset) return false;
            }
            if (ZoomPanActive) {
                if (Zoom != kf.Zoom) return false;
                if (PanH != kf.PanH) return false;
                if (PanV != kf.PanV) return false;
            }

            // Reached only when every active group compared equal, or when no group is active.
            return true;
        }

        /// <summary>
        /// Stricter than Matches. Name, Id and all eleven flags must be equal whatever their state,
        /// and then the base class compares the key frame settings. Index is not compared. Any
        /// argument that is not a Treatment, such as a plain KeyFrame, gives false here.
        /// </summary>
        public override bool Equals(object obj) {
            Treatment t = obj as Treatment;

            if (t == null) return false;
            if (Name != t.Name) return false;
            if (Id != t.Id) return false;
            if (TransparencyActive != t.TransparencyActive) return false;
            if (DurationActive != t.DurationActive) return false;
            if (HPosActive != t.HPosActive) return false;
            if (VPosActive != t.VPosActive) return false;
            if (SizeActive != t.SizeActive) return false;
            if (CloneActive != t.CloneActive) return false;
            if (CropActive != t.CropActive) return false;
            if (BorderActive != t.BorderActive) return false;
            if (ShadowActive != t.ShadowActive) return false;
            if (AspectRatioActive != t.AspectRatioActive) return false;
            if (ZoomPanActive != t.ZoomPanActive) return false;

            return base.Equals(obj);
        }

        /// <summary>
        /// Name, Id and the flags are left out of the hash. Treatments that differ only in those
        /// fields share a hash code, which is allowed because Equals still tells them apart.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Not an override, so it runs only when the argument's static type is Treatment. Index is
        /// not copied.
        /// </summary>
        public void CopyFrom(Treatment t) {
            this.Id = t.Id;
            this.Name = t.Name;
            this.TransparencyActive = t.TransparencyActive;
            this.DurationActive = t.DurationActive;
            this.HPosActive = t.HPosActive;
            this.VPosActive = t.VPosActive;
            this.SizeActive = t.SizeActive;
            this.CloneActive = t.CloneActive;
            this.CropActive = t.CropActive;
            this.BorderActive = t.BorderActive;
            this.ShadowActive = t.ShadowActive;
            this.AspectRatioActive = t.AspectRatioActive;
            this.ZoomPanActive = t.ZoomPanActive;
            // Calls the KeyFrame version directly, which copies the inherited settings after the
            // treatment's own fields.
            base.CopyFrom(t);
        }

        /// <summary>
        /// Writes each active group from this treatment into kf and leaves every inactive group of
        /// kf as it was. For example, after Treatment(false) and CropActive = true, only the four
        /// crop values change. Name, Id and the flags are never written to kf.
        /// </summary>
        public void ApplyTreatment(KeyFrame kf) {
            if (TransparencyActive) {
                kf.Transparency = Transparency;
            }
            if (DurationActive)
                kf.Duration = Duration;
            if (HPosActive)
                kf.HPos = HPos;
            if (SizeActive)
                kf.HSize = HSize;
            if (VPosActive)
                kf.VPos = VPos;

            if (CloneActive) {
                kf.CloneMode = CloneMode;
                // The offsets go through SetCloneOffsets instead of plain assignment, keeping the
                // same pairing with CloneMode that Matches checks.
                kf.SetCloneOffsets(CloneOffsets);
            }
            if (CropActive) {
                kf.LeftCrop = LeftCrop;
                kf.RightCrop = RightCrop;
                kf.TopCrop = TopCrop;
                kf.BottomCrop = BottomCrop;
            }
            if (BorderActive) {
                kf.BorderRed = BorderRed;
                kf.BorderGreen = BorderGreen;
                kf.BorderBlue = BorderBlue;
                kf.BorderInsideSoftness = BorderInsideSoftness;
                kf.BorderOutsideSoftness = BorderOutsideSoftness;
                kf.BorderLumaOSTop = BorderLumaOSTop;
                kf.BorderLumaOSLeft = BorderLumaOSLeft;
                kf.BorderLumaOSBot = BorderLumaOSBot;
                kf.BorderLumaOSRight = BorderLumaOSRight;
                kf.BorderThickness = BorderThickness;
                kf.BorderFillSource = BorderFillSource;
                kf.BorderTileMode = BorderTileMode;
                kf.BorderTextureType = BorderTextureType;
                kf.BorderTextureFile = BorderTextureFile;
                kf.BorderShapeSource = BorderShapeSource;
                kf.BorderShape = BorderShape;
                kf.BorderShapeFile = BorderShapeFile;
                kf.BorderShapeStretch = BorderShapeStretch;
                kf.BorderShapeStretchAR = BorderShapeStretchAR;
            }
            if (ShadowActive) {
                kf.ShadowIsEnabled = ShadowIsEnabled;
                kf.ShadowHOffset = ShadowHOffset;
                kf.ShadowVOffset = ShadowVOffset;
                kf.ShadowSize = ShadowSize;
                kf.ShadowSoftness = ShadowSoftness;
                kf.ShadowTransparency = ShadowTransparency;
                kf.ShadowRed = ShadowRed;
                kf.ShadowGreen = ShadowGreen;
                kf.ShadowBlue = ShadowBlue;
            }
            if (AspectRatioActive) {
                kf.AspectRatioOffset = AspectRatioOffset;
            }
            if (ZoomPanActive) {
                kf.Zoom = Zoom;
                kf.PanV = PanV;
                kf.PanH = PanH;
            }
        }

        /// <summary>
        /// Returns Name only, which is empty unless it was set or copied from another treatment.
        /// </summary>
        public override string ToString() { return Name; }
    }
}
