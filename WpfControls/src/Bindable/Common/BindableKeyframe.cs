/*
 * Exposes a KeyFrame through change-notifying properties so a UI can bind to it and edit it. Each
 * property reads from and writes to the wrapped BaseObject. A setter raises OnPropertyChanged with
 * its own name only when the incoming value differs from what the keyframe already holds. CopyFrom
 * brings a second keyframe's values in through those same setters, so one notification fires for
 * each value that actually changed. DataMember marks every property for data-contract
 * serialization, and Category files it under one of the constant heading names.
 */
using FENVAVEL.Extensions;
using FENVAVEL.Reflection;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Media;
using Calrevel.Common;

namespace WpfControls.Bindable.Common
{
    [Serializable]
    [DataContract]
    public class BindableKeyframe : BindingWrapper<KeyFrame>
    {
        /// <summary>
        /// Heading names for the CategoryAttribute on each property, which tools such as a property
        /// grid use to group entries. They are protected so derived classes can file their own
        /// properties under the same headings.
        /// </summary>
        protected const string pathSettingsCategory = "Path Settings";
        protected const string layoutCategory = "Layout";
        protected const string borderCategory = "Border";
        protected const string cropCategory = "Crop";
        protected const string shadowCategory = "Shadow";
        protected const string cloneCategory = "Clone";

        /// <summary>
        /// Assigns no keyframe itself. Every accessor dereferences BaseObject, so a keyframe must
        /// be in place before any property is read or written.
        /// </summary>
        public BindableKeyframe() { }
        /// <summary>
        /// Hands the keyframe to BaseObject instead of calling CopyFrom, so none of the property
        /// setters run from here.
        /// </summary>
        public BindableKeyframe(KeyFrame source)
        {
            BaseObject = source;
        }

        /// <summary>
        /// Copies src into the keyframe already wrapped by assigning the public properties, not
        /// BaseObject's members directly. Each setter's equality check therefore decides whether
        /// that property's notification fires. BaseObject must already be set, and src is only
        /// read; it is not wrapped afterwards.
        /// </summary>
        public override void CopyFrom(KeyFrame src)
        {
            Tension = src.Tension;
            Bias = src.Bias;
            Cont = src.Cont;
            EaseIn = src.EaseIn;
            EaseOut = src.EaseOut;
            Transparency = src.Transparency;
            Duration = src.Duration;
            HPos = src.HPos;
            VPos = src.VPos;
            HSize = src.HSize;
            AspectRatioOffset = src.AspectRatioOffset;
            // The keyframe stores colour as three separate bytes. They are joined into a Color
            // here and split back out by the BorderColor setter, which drops alpha.
            BorderColor = Color.FromRgb(src.BorderRed, src.BorderGreen, src.BorderBlue);
            // Same byte-to-Color round trip as the border colour, through the ShadowColor setter.
            ShadowColor = Color.FromRgb(src.ShadowRed, src.ShadowGreen, src.ShadowBlue);
            BorderInsideSoftness = src.BorderInsideSoftness;
            BorderOutsideSoftness = src.BorderOutsideSoftness;
            BorderLumaOSTop = src.BorderLumaOSTop;
            BorderLumaOSLeft = src.BorderLumaOSLeft;
            BorderLumaOSBot = src.BorderLumaOSBot;
            BorderLumaOSRight = src.BorderLumaOSRight;
            BorderThickness = src.BorderThickness;
            BorderOutsideSoftBottom = src.BorderOutsideSoftBottom;
            BorderOutsideSoftLeft = src.BorderOutsideSoftLeft;
            BorderOutsideSoftRight = src.BorderOutsideSoftRight;
            BorderOutsideSoftTop = src.BorderOutsideSoftTop;
            ShadowIsEnabled = src.ShadowIsEnabled;
            ShadowHOffset = src.ShadowHOffset;
            ShadowVOffset = src.ShadowVOffset;
            ShadowSize = src.ShadowSize;
            ShadowSoftness = src.ShadowSoftness;
            ShadowTransparency = src.ShadowTransparency;
            CloneMode = src.CloneMode;
            // ToArray hands the setter a new array, so the wrapper is never given src's own array
            // instance. Enumerable.ToArray throws ArgumentNullException if src.CloneOffsets is
            // null.
            CloneOffsets = src.CloneOffsets.ToArray();
            CropAnchor = src.CropAnchor;
            TopCrop = src.TopCrop;
            BottomCrop = src.BottomCrop;
            LeftCrop = src.LeftCrop;
            RightCrop = src.RightCrop;
            PanH = src.PanH;
            PanV = src.PanV;
            Zoom = src.Zoom;
            UseDefaultMotionValues = src.UseDefaultMotionValues;
            BorderFillSource = src.BorderFillSource;
            BorderTileMode = src.BorderTileMode;
            BorderTextureType = src.BorderTextureType;
            BorderTextureFile = src.BorderTextureFile;
            // Its setter compares against the stored source, not the masked getter. The stored
            // value is therefore copied even when the BorderOutsideSoftness copied above is
            // positive and the getter reports NONE.
            BorderShapeSource = src.BorderShapeSource;
            BorderShape = src.BorderShape;
            BorderShapeFile = src.BorderShapeFile;
            BorderShapeStretch = src.BorderShapeStretch;
            BorderShapeStretchAR = src.BorderShapeStretchAR;
        }
        /// <summary>
        /// Pattern shared by the plain properties below: the getter passes the value through, and
        /// the setter writes and notifies only on a real change. Re-assigning an equal value, as
        /// CopyFrom often does, raises nothing.
        /// </summary>
        [DataMember, Category(pathSettingsCategory)]
        public float Tension
        {
            get { return BaseObject.Tension; }
            set
            {
                // Float != is an exact comparison. NaN never equals itself, so assigning NaN
                // writes and notifies every time, while assigning 0.5f over a stored 0.5f does
                // nothing.
                if (BaseObject.Tension != value)
                {
                    BaseObject.Tension = value;
                    OnPropertyChanged(nameof(Tension));
                }
            }
        }
        [DataMember, Category(pathSettingsCategory)]
        public float Bias
        {
            get { return BaseObject.Bias; }
            set
            {
                if (BaseObject.Bias != value)
                {
                    BaseObject.Bias = value;
                    OnPropertyChanged(nameof(Bias));
                }
            }
        }
        [DataMember, Category(pathSettingsCategory)]
        public float Cont
        {
            get { return BaseObject.Cont; }
            set
            {
                if (BaseObject.Cont != value)
                {
                    BaseObject.Cont = value;
                    OnPropertyChanged(nameof(Cont));
                }
            }
        }
        [DataMember, Category(pathSettingsCategory)]
        public float EaseIn
        {
            get { return BaseObject.EaseIn; }
            set
            {
                if (BaseObject.EaseIn != value)
                {
                    BaseObject.EaseIn = value;
                    OnPropertyChanged(nameof(EaseIn));
                }
            }
        }
        [DataMember, Category(pathSettingsCategory)]
        public float EaseOut
        {
            get { return BaseObject.EaseOut; }
            set
            {
                if (BaseObject.EaseOut != value)
                {
                    BaseObject.EaseOut = value;
                    OnPropertyChanged(nameof(EaseOut));
                }
            }
        }
        /// <summary>
        /// Held as a byte, so the type limits it to 0 through 255, unlike ShadowTransparency, which
        /// is an int.
        /// </summary>
        [DataMember, Category(pathSettingsCategory)]
        public byte Transparency
        {
            get { return BaseObject.Transparency; }
            set
            {
                if (BaseObject.Transparency != value)
                {
                    BaseObject.Transparency = value;
                    OnPropertyChanged(nameof(Transparency));
                }
            }
        }
        [DataMember, Category(pathSettingsCategory)]
        public int Duration
        {
            get { return BaseObject.Duration; }
            set
            {
                if (BaseObject.Duration != value)
                {
                    BaseObject.Duration = value;
                    OnPropertyChanged(nameof(Duration));
                }
            }
        }
        [DataMember, Category(pathSettingsCategory)]
        public bool UseDefaultMotionValues
        {
            get { return BaseObject.UseDefaultMotionValues; }
            set
            {
                if (BaseObject.UseDefaultMotionValues != value)
                {
                    BaseObject.UseDefaultMotionValues = value;
                    OnPropertyChanged(nameof(UseDefaultMotionValues));
                }
            }
        }
        [DataMember, Category(layoutCategory)]
        public float HPos
        {
            get { return BaseObject.HPos; }
            set
            {
                if (BaseObject.HPos != value)
                {
                    BaseObject.HPos = value;
                    OnPropertyChanged(nameof(HPos));
                }
            }
        }
        [DataMember, Category(layoutCategory)]
        public float VPos
        {
            get { return BaseObject.VPos; }
            set
            {
                if (BaseObject.VPos != value)
                {
                    BaseObject.VPos = value;
                    OnPropertyChanged(nameof(VPos));
                }
            }
        }
        /// <summary>
        /// An int, while the positions beside it are floats, so a fractional size cannot be held
        /// here.
        /// </summary>
        [DataMember, Category(layoutCategory)]
        public int HSize
        {
            get { return BaseObject.HSize; }
            set
            {
                if (BaseObject.HSize != value)
                {
                    BaseObject.HSize = value;
                    OnPropertyChanged(nameof(HSize));
                }
            }
        }
        [DataMember, Category(layoutCategory)]
        public float AspectRatioOffset
        {
            get { return BaseObject.AspectRatioOffset; }
            set
            {
                if (BaseObject.AspectRatioOffset != value)
                {
                    BaseObject.AspectRatioOffset = value;
                    OnPropertyChanged(nameof(AspectRatioOffset));
                }
            }
        }
        /// <summary>
        /// Built from the three stored colour bytes rather than held as a Color, so no alpha is
        /// ever stored.
        /// </summary>
        [DataMember, Category(borderCategory)]
        public Color BorderColor
        {
            // Color.FromRgb sets alpha to 255, so the value read back always has full alpha,
            // whatever alpha was assigned.
            get { return Color.FromRgb(BaseObject.BorderRed, BaseObject.BorderGreen, BaseObject.BorderBlue); }
            set
            {
                Color current = BorderColor;
                // Compares channel by channel instead of using Color equality, so a value that
                // differs only in alpha is no change. Example: assigning ARGB (128, 10, 20, 30)
                // over stored bytes 10, 20, 30 writes and raises nothing. Over stored 10, 20, 31
                // it writes 10, 20, 30 and later reads back with alpha 255.
                if (current.R != value.R || current.G != value.G || current.B != value.B)
                {
                    BaseObject.BorderRed = value.R;
                    BaseObject.BorderGreen = value.G;
                    BaseObject.BorderBlue = value.B;
                    // Raised once, after all three bytes are written, so a handler that reads the
                    // getter sees the whole new colour.
                    OnPropertyChanged(nameof(BorderColor));
                }
            }
        }
        /// <summary>
        /// Built and compared exactly like BorderColor, but from the shadow bytes.
        /// </summary>
        [DataMember, Category(shadowCategory)]
        public Color ShadowColor
        {
            get { return Color.FromRgb(BaseObject.ShadowRed, BaseObject.ShadowGreen, BaseObject.ShadowBlue); }
            set
            {
                Color current = ShadowColor;
                if (current.R != value.R || current.G != value.G || current.B != value.B)
                {
                    BaseObject.ShadowRed = value.R;
                    BaseObject.ShadowGreen = value.G;
                    BaseObject.ShadowBlue = value.B;
                    OnPropertyChanged(nameof(ShadowColor));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public int BorderInsideSoftness
        {
            get { return BaseObject.BorderInsideSoftness; }
            set
            {
                if (BaseObject.BorderInsideSoftness != value)
                {
                    BaseObject.BorderInsideSoftness = value;
                    OnPropertyChanged(nameof(BorderInsideSoftness));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public int BorderOutsideSoftness
        {
            get { return BaseObject.BorderOutsideSoftness; }
            set
            {
                if (BaseObject.BorderOutsideSoftness != value)
                {
                    BaseObject.BorderOutsideSoftness = value;
                    OnPropertyChanged(nameof(BorderOutsideSoftness));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public int BorderLumaOSTop
        {
            get { return BaseObject.BorderLumaOSTop; }
            set
            {
                if (BaseObject.BorderLumaOSTop != value)
                {
                    BaseObject.BorderLumaOSTop = value;
                    OnPropertyChanged(nameof(BorderLumaOSTop));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public int BorderLumaOSLeft
        {
            get { return BaseObject.BorderLumaOSLeft; }
            set
            {
                if (BaseObject.BorderLumaOSLeft != value)
                {
                    BaseObject.BorderLumaOSLeft = value;
                    OnPropertyChanged(nameof(BorderLumaOSLeft));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public int BorderLumaOSBot
        {
            get { return BaseObject.BorderLumaOSBot; }
            set
            {
                if (BaseObject.BorderLumaOSBot != value)
                {
                    BaseObject.BorderLumaOSBot = value;
                    OnPropertyChanged(nameof(BorderLumaOSBot));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public int BorderLumaOSRight
        {
            get { return BaseObject.BorderLumaOSRight; }
            set
            {
                if (BaseObject.BorderLumaOSRight != value)
                {
                    BaseObject.BorderLumaOSRight = value;
                    OnPropertyChanged(nameof(BorderLumaOSRight));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public int BorderThickness
        {
            get { return BaseObject.BorderThickness; }
            set
            {
                if (BaseObject.BorderThickness != value)
                {
                    BaseObject.BorderThickness = value;
                    OnPropertyChanged(nameof(BorderThickness));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public bool BorderOutsideSoftLeft
        {
            get { return BaseObject.BorderOutsideSoftLeft; }
            set
            {
                if (BaseObject.BorderOutsideSoftLeft != value)
                {
                    BaseObject.BorderOutsideSoftLeft = value;
                    OnPropertyChanged(nameof(BorderOutsideSoftLeft));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public bool BorderOutsideSoftRight
        {
            get { return BaseObject.BorderOutsideSoftRight; }
            set
            {
                if (BaseObject.BorderOutsideSoftRight != value)
                {
                    BaseObject.BorderOutsideSoftRight = value;
                    OnPropertyChanged(nameof(BorderOutsideSoftRight));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public bool BorderOutsideSoftTop
        {
            get { return BaseObject.BorderOutsideSoftTop; }
            set
            {
                if (BaseObject.BorderOutsideSoftTop != value)
                {
                    BaseObject.BorderOutsideSoftTop = value;
                    OnPropertyChanged(nameof(BorderOutsideSoftTop));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public bool BorderOutsideSoftBottom
        {
            get { return BaseObject.BorderOutsideSoftBottom; }
            set
            {
                if (BaseObject.BorderOutsideSoftBottom != value)
                {
                    BaseObject.BorderOutsideSoftBottom = value;
                    OnPropertyChanged(nameof(BorderOutsideSoftBottom));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public TextureFillSource BorderFillSource
        {
            get { return BaseObject.BorderFillSource; }
            set
            {
                if (BaseObject.BorderFillSource != value)
                {
                    BaseObject.BorderFillSource = value;
                    OnPropertyChanged(nameof(BorderFillSource));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public TextureTileMode BorderTileMode
        {
            get { return BaseObject.BorderTileMode; }
            set
            {
                if (BaseObject.BorderTileMode != value)
                {
                    BaseObject.BorderTileMode = value;
                    OnPropertyChanged(nameof(BorderTileMode));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public TextureType BorderTextureType
        {
            get { return BaseObject.BorderTextureType; }
            set
            {
                if (BaseObject.BorderTextureType != value)
                {
                    BaseObject.BorderTextureType = value;
                    OnPropertyChanged(nameof(BorderTextureType));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public string BorderTextureFile
        {
            get { return BaseObject.BorderTextureFile; }
            set
            {
                // String != compares contents ordinally, so replacing null with an empty string
                // counts as a change and notifies.
                if (BaseObject.BorderTextureFile != value)
                {
                    BaseObject.BorderTextureFile = value;
                    OnPropertyChanged(nameof(BorderTextureFile));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public ShapeSource BorderShapeSource
        {
            // A positive BorderOutsideSoftness masks the stored source and reports NONE; zero or
            // below reports the stored value. Example: softness 3 with stored source X reads NONE,
            // and softness 0 reads X. The stored value is untouched either way. Data-contract
            // serialization reads this getter, so NONE is what gets written while softness is
            // positive.
            get => BaseObject.BorderOutsideSoftness > 0 ? ShapeSource.NONE : BaseObject.BorderShapeSource;
            set
            {
                // Compares with the stored source, not the masked getter. So while softness is
                // positive, assigning NONE over a stored non-NONE source still overwrites it and
                // notifies, though the getter already read NONE.
                if (BaseObject.BorderShapeSource != value)
                {
                    BaseObject.BorderShapeSource = value;
                    OnPropertyChanged(nameof(BorderShapeSource));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public ShapeType BorderShape
        {
            get { return BaseObject.BorderShape; }
            set
            {
                if (BaseObject.BorderShape != value)
                {
                    BaseObject.BorderShape = value;
                    OnPropertyChanged(nameof(BorderShape));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public string BorderShapeFile
        {
            get { return BaseObject.BorderShapeFile; }
            set
            {
                if (BaseObject.BorderShapeFile != value)
                {
                    BaseObject.BorderShapeFile = value;
                    OnPropertyChanged(nameof(BorderShapeFile));
                }
            }
        }
        /// <summary>
        /// Fully qualified because System.Windows.Media, imported above, also defines a Stretch
        /// type.
        /// </summary>
        [DataMember, Category(borderCategory)]
        public FENVAVEL.Drawing.Stretch BorderShapeStretch
        {
            get { return BaseObject.BorderShapeStretch; }
            set
            {
                if (BaseObject.BorderShapeStretch != value)
                {
                    BaseObject.BorderShapeStretch = value;
                    OnPropertyChanged(nameof(BorderShapeStretch));
                }
            }
        }
        [DataMember, Category(borderCategory)]
        public float BorderShapeStretchAR
        {
            get { return BaseObject.BorderShapeStretchAR; }
            set
            {
                if (BaseObject.BorderShapeStretchAR != value)
                {
                    BaseObject.BorderShapeStretchAR = value;
                    OnPropertyChanged(nameof(BorderShapeStretchAR));
                }
            }
        }
        /// <summary>
        /// Only this flag is written, so turning the shadow off leaves its colour, offsets, size,
        /// softness and transparency as they were.
        /// </summary>
        [DataMember, Category(shadowCategory)]
        public bool ShadowIsEnabled
        {
            get { return BaseObject.ShadowIsEnabled; }
            set
            {
                if (BaseObject.ShadowIsEnabled != value)
                {
                    BaseObject.ShadowIsEnabled = value;
                    OnPropertyChanged(nameof(ShadowIsEnabled));
                }
            }
        }
        [DataMember, Category(shadowCategory)]
        public int ShadowHOffset
        {
            get { return BaseObject.ShadowHOffset; }
            set
            {
                if (BaseObject.ShadowHOffset != value)
                {
                    BaseObject.ShadowHOffset = value;
                    OnPropertyChanged(nameof(ShadowHOffset));
                }
            }
        }
        [DataMember, Category(shadowCategory)]
        public int ShadowVOffset
        {
            get { return BaseObject.ShadowVOffset; }
            set
            {
                if (BaseObject.ShadowVOffset != value)
                {
                    BaseObject.ShadowVOffset = value;
                    OnPropertyChanged(nameof(ShadowVOffset));
                }
            }
        }
        [DataMember, Category(shadowCategory)]
        public int ShadowSize
        {
            get { return BaseObject.ShadowSize; }
            set
            {
                if (BaseObject.ShadowSize != value)
                {
                    BaseObject.ShadowSize = value;
                    OnPropertyChanged(nameof(ShadowSize));
                }
            }
        }
        [DataMember, Category(shadowCategory)]
        public int ShadowSoftness
        {
            get { return BaseObject.ShadowSoftness; }
            set
            {
                if (BaseObject.ShadowSoftness != value)
                {
                    BaseObject.ShadowSoftness = value;
                    OnPropertyChanged(nameof(ShadowSoftness));
                }
            }
        }
        [DataMember, Category(shadowCategory)]
        public int ShadowTransparency
        {
            get { return BaseObject.ShadowTransparency; }
            set
            {
                if (BaseObject.ShadowTransparency != value)
                {
                    BaseObject.ShadowTransparency = value;
                    OnPropertyChanged(nameof(ShadowTransparency));
                }
            }
        }
        [DataMember, Category(cloneCategory)]
        public CloneMode CloneMode
        {
            get { return BaseObject.CloneMode; }
            set
            {
                if (BaseObject.CloneMode != value)
                {
                    BaseObject.CloneMode = value;
                    OnPropertyChanged(nameof(CloneMode));
                }
            }
        }
        [DataMember, Category(cloneCategory)]
        public float[] CloneOffsets
        {
            // Returns the array the keyframe gives out, not a copy. Changing its elements in place
            // bypasses the setter and raises no notification.
            get { return BaseObject.CloneOffsets; }
            set
            {
                // Equality is decided by the SequenceEqualOrNull extension on the stored array
                // rather than by !=. A new value is written through SetCloneOffsets, not by
                // assigning a property.
                if (!BaseObject.CloneOffsets.SequenceEqualOrNull(value))
                {
                    BaseObject.SetCloneOffsets(value);
                    OnPropertyChanged(nameof(CloneOffsets));
                }
            }
        }
        /// <summary>
        /// Crop edges, anchor, pan and zoom share the crop heading. Each edge is an independent
        /// float with the same change-only notification.
        /// </summary>
        [DataMember, Category(cropCategory)]
        public float TopCrop
        {
            get { return BaseObject.TopCrop; }
            set
            {
                if (BaseObject.TopCrop != value)
                {
                    BaseObject.TopCrop = value;
                    OnPropertyChanged(nameof(TopCrop));
                }
            }
        }
        [DataMember, Category(cropCategory)]
        public float LeftCrop
        {
            get { return BaseObject.LeftCrop; }
            set
            {
                if (BaseObject.LeftCrop != value)
                {
                    BaseObject.LeftCrop = value;
                    OnPropertyChanged(nameof(LeftCrop));
                }
            }
        }
        [DataMember, Category(cropCategory)]
        public float BottomCrop
        {
            get { return BaseObject.BottomCrop; }
            set
            {
                if (BaseObject.BottomCrop != value)
                {
                    BaseObject.BottomCrop = value;
                    OnPropertyChanged(nameof(BottomCrop));
                }
            }
        }
        [DataMember, Category(cropCategory)]
        public float RightCrop
        {
            get { return BaseObject.RightCrop; }
            set
            {
                if (BaseObject.RightCrop != value)
                {
                    BaseObject.RightCrop = value;
                    OnPropertyChanged(nameof(RightCrop));
                }
            }
        }
        [DataMember, Category(cropCategory)]
        public CropAnchorTypes CropAnchor
        {
            get { return BaseObject.CropAnchor; }
            set
            {
                if (BaseObject.CropAnchor != value)
                {
                    BaseObject.CropAnchor = value;
                    OnPropertyChanged(nameof(CropAnchor));
                }
            }
        }

        /// <summary>
        /// Pan offsets are whole numbers, unlike the float crop edges and Zoom.
        /// </summary>
        [DataMember, Category(cropCategory)]
        public int PanH
        {
            get { return BaseObject.PanH; }
            set
            {
                if (BaseObject.PanH != value)
                {
                    BaseObject.PanH = value;
                    OnPropertyChanged(nameof(PanH));
                }
            }
        }

        [DataMember, Category(cropCategory)]
        public int PanV
        {
            get { return BaseObject.PanV; }
            set
            {
                if (BaseObject.PanV != value)
                {
                    BaseObject.PanV = value;
                    OnPropertyChanged(nameof(PanV));
                }
            }
        }

        [DataMember, Category(cropCategory)]
        public float Zoom
        {
            get { return BaseObject.Zoom; }
            set
            {
                if (BaseObject.Zoom != value)
                {
                    BaseObject.Zoom = value;
                    OnPropertyChanged(nameof(Zoom));
                }
            }
        }
    }
}
