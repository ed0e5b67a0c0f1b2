/*
 * Models a rectangular pixel space on the canvas as a bindable WPF object, with scaled "Simulated"
 * values for drawing, background color and still state, and optional stereoscopic pairing. When
 * the setup model is stereoscopic, the instance acts as the left eye and creates a second
 * SimulationPixelSpace as its right eye. The two point at each other through LeftEyePixelSpace and
 * RightEyePixelSpace. The left eye's offset, bounds, crop, clip, ZIndex and Scale setters forward
 * each value to the right eye, and the right eye shifts its X by a CanvasCalculator offset
 * whenever its Bounds are set. Instances come from an IPixelSpaceSetupModel, from Copy/CopyFrom,
 * or from ISerializable data.
 */
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Drawing;
using FENVAVEL.Util;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Extensions;

namespace FENVAVEL.Desktop.Controls.Objects
{
    /// <summary>
    ///     A rectangular area within machine's canvas.
    /// </summary>
    /// <remarks>
    ///     This is serializable simulation data object. Use this to simulate <see cref="IPixelSpaceSetupModel"/>.
    ///     This class defines pixel space boundaries for system simulator.
    /// </remarks>
    [Serializable]
    public class SimulationPixelSpace : BindableBase, IVisualizedRectangle, ISerializable, IIdentifiable<int>
    {
        #region Constants

        /// <summary>
        /// Each key serves twice: as the property name passed to SetProperty, so it must match its
        /// property's name, and as the SerializationInfo key. Crop values are notified under
        /// CROP_VALUES but serialized under the four per-side keys.
        /// </summary>
        private const string ID_KEY = "Id";
        private const string NAME_KEY = "Name";
        private const string CROP_VALUES = "CropValues";
        private const string CROP_VALUES_LEFT_KEY = "CropValuesLeft";
        private const string CROP_VALUES_TOP_KEY = "CropValuesTop";
        private const string CROP_VALUES_RIGHT_KEY = "CropValuesRight";
        private const string CROP_VALUES_BOTTOM_KEY = "CropValuesBottom";
        private const string BOUNDS_KEY = "Bounds";
        private const string LOCATION_OFFSET_KEY = "LocationOffset";
        private const string PIXELSPACE_CLIP_BOUNDS_KEY = "PixelSpaceClipBounds";
        private const string BACKGROUND_COLOR_KEY = "CurrentBackgroundColor";
        private const string Z_INDEX_KEY = "ZIndex";

        #endregion


        #region Private Fields

        private int _id;
        private string _name;
        private Vector _locationOffset;
        private Rect _bounds;
        private Thickness _cropValues;
        private bool _isGhostLayer;
        private bool _isReferenceObject;
        /// <summary>
        /// Editable by default, which also makes the space selectable through IsSelectable.
        /// </summary>
        private bool _isEditable = true;
        private bool _isSelectable;
        private bool _isSelected;
        private Rect _pixelSpaceClipBounds;
        private double _backgroundOpacity = 1;
        private Color _currentBackgroundColor = Color.Black;
        private Color _nextBackgroundColor = Color.Black;
        private Guid _currentBackgroundStillId;
        private Guid _nextBackgroundStillId;
        private Visibility _currentBackgroundImageVisibility;
        private Visibility _nextBackgroundImageVisibility;
        private double _scale = 1;
        private IEnumerable<Rect> outputBounds;
        private int _zIndex;
        private bool _isSystemGenerated;
        private IVisualEditorDataSource _dataSourceOwner;
        /// <summary>
        /// Used only by the Bounds setter, to compute the horizontal stereo offset of a right eye.
        /// </summary>
        private CanvasCalculator _canvasCalculator = new();

        #endregion

        #region Constructors

        /// <summary>
        /// Used when creating a right eye and by Copy; all values start at their field defaults.
        /// </summary>
        public SimulationPixelSpace() { }

        /// <summary>
        /// Requires a non-null model; a stereoscopic model makes this instance create its right eye
        /// during construction.
        /// </summary>
        public SimulationPixelSpace(IPixelSpaceSetupModel pixelSpaceModel)
        {
            CopyFrom(pixelSpaceModel);
        }

        public SimulationPixelSpace(IPixelSpaceSetupModel pixelSpaceModel, IVisualEditorDataSource dataSourceOwner) 
            : this(pixelSpaceModel)
        {
            // The owner is set after the model and any right eye are in place, and it is not
            // passed on to the right eye.
            DataSourceOwner = dataSourceOwner;
        }

        #endregion

        #region Properties

        public int Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value, ID_KEY); }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if(SetProperty(ref _name, value, NAME_KEY))
                {
                    RaisePropertyChanged(nameof(Header));
                }
            }
        }

        /// <summary>
        /// Set only on a right eye, pointing back to the left-eye instance that created it; null
        /// otherwise.
        /// </summary>
        public SimulationPixelSpace? LeftEyePixelSpace { get; private set; }

        /// <summary>
        /// Set only on a left eye that has a stereo partner; its setters use it to mirror values
        /// onto the partner.
        /// </summary>
        public SimulationPixelSpace? RightEyePixelSpace { get; private set; }

        public Vector LocationOffset
        {
            get { return _locationOffset; }
            set
            {
                if (SetProperty(ref _locationOffset, value, LOCATION_OFFSET_KEY))
                {
                    RaisePropertyChanged(nameof(SimulatedBounds));
                    RaisePropertyChanged(nameof(SimulatedBoundsWithOffset));
                }

                // Forwarded even when the value here is unchanged, so the right eye always
                // receives the left eye's latest offset.
                if (RightEyePixelSpace != null)
                    RightEyePixelSpace.LocationOffset = value;
            }
        }

        public Rect Bounds
        {
            get => _bounds;
            set
            {
                // On a right eye, X is shifted by the stereo offset, computed from the rectangle
                // with each coordinate truncated to int (10.7 becomes 10). A left eye never
                // shifts, since its LeftEyePixelSpace is null.
                if (LeftEyePixelSpace != null)
                    value.X += _canvasCalculator.GetStereoscopicPixelSpaceOffset(new RectangleI((int)value.X, (int)value.Y, (int)value.Width, (int)value.Height));

                if (SetProperty(ref _bounds, value, BOUNDS_KEY))
                {
                    RaisePropertyChanged(nameof(SimulatedBounds));
                    RaisePropertyChanged(nameof(SimulatedBoundsWithOffset));
                    RaisePropertyChanged(nameof(SimulatedPixelSpaceClipBounds));
                }

                // The left eye passes its unshifted value, and the right eye's own setter adds the
                // offset. Setting the left eye's X to 100 places the right eye at 100 plus the
                // offset.
                if (RightEyePixelSpace != null)
                    RightEyePixelSpace.Bounds = value;
            }
        }

        public Rect SimulatedBounds
        {
            get
            {
                Rect simulatedBounds = new Rect(Bounds.Location, Bounds.Size);
                simulatedBounds.Scale(Scale, Scale);
                return simulatedBounds;
            }
        }
        
        
        /// <summary>
        /// The offset is applied in unscaled units, then scaled: (100,50,400,300) offset by
        /// (10,-20) at Scale 0.5 gives (55,15,200,150).
        /// </summary>
        public Rect SimulatedBoundsWithOffset
        {
            get
            {
                Rect simulatedBounds = new Rect(Bounds.Location, Bounds.Size);
                simulatedBounds.Offset(LocationOffset);
                simulatedBounds.Scale(Scale, Scale);
                return simulatedBounds;
            }
        }

        public Thickness CropValues
        {
            get { return _cropValues; }
            set
            {
                // Forwarded regardless of whether SetProperty saw a change, keeping the partner's
                // crop equal to this one.
                SetProperty(ref _cropValues, value, CROP_VALUES);
                if (RightEyePixelSpace != null)
                    RightEyePixelSpace.CropValues = value;
            }
        }

        /// <summary>
        /// Name plus a second line for the stereo role: a left eye with a partner gets "Stereo
        /// Left", the right eye gets "Stereo Right", and a space without a partner shows just its
        /// Name.
        /// </summary>
        public string Header 
        {
            get
            {
                string header = Name;

                if (RightEyePixelSpace != null)
                    header += $"\r\nStereo Left";
                else if (LeftEyePixelSpace != null)
                    header += $"\r\nStereo Right";

                return header;
            }
        }

        public bool IsGhostLayer
        {
            get { return _isGhostLayer; }
            set { SetProperty(ref _isGhostLayer, value); }
        }

        public bool IsReferenceObject
        {
            get { return _isReferenceObject; }
            set { SetProperty(ref _isReferenceObject, value); }
        }
        
        public bool IsSelectable 
        {
            // Editable spaces are always selectable; a non-editable one, such as a right eye, is
            // selectable only after IsSelectable is set true. The setter stores the flag without
            // raising PropertyChanged.
            get => IsEditable || _isSelectable;
            set => _isSelectable = value;
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // While the space is not selectable, the set is ignored entirely because && skips
                // SetProperty. On success, ZIndex becomes 1 or 0, and a left eye forwards that to
                // its right eye.
                if (IsSelectable && SetProperty(ref _isSelected, value))
                    ZIndex = _isSelected ? 1 : 0;
            }
        }

        public bool IsEditable
        {
            get { return _isEditable; }
            set { SetProperty(ref _isEditable, value); }
        }

        public Rect PixelSpaceClipBounds
        {
            get { return _pixelSpaceClipBounds; }
            set
            {
                if (SetProperty(ref _pixelSpaceClipBounds, value, PIXELSPACE_CLIP_BOUNDS_KEY))
                    RaisePropertyChanged(nameof(SimulatedPixelSpaceClipBounds));

                if (RightEyePixelSpace != null)
                    RightEyePixelSpace.PixelSpaceClipBounds = value;
            }
        }

        /// <summary>
        /// For a ghost layer, the clip rectangle stays in canvas coordinates; otherwise it is made
        /// relative to Bounds. Example: Bounds at (100,50) and clip (120,60,200,100) give
        /// (20,10,200,100), which Scale 0.5 turns into (10,5,100,50).
        /// </summary>
        public Rect SimulatedPixelSpaceClipBounds
        {
            get
            {
                Rect simulatedClipBounds = Rect.Empty;
                if (IsGhostLayer)
                    simulatedClipBounds = _pixelSpaceClipBounds;
                else
                {
                    Vector diff = _pixelSpaceClipBounds.Location - Bounds.Location;
                    simulatedClipBounds = new Rect(diff.ToPoint(), _pixelSpaceClipBounds.Size);
                }

                simulatedClipBounds.Scale(Scale, Scale);
                return simulatedClipBounds;
            }
        }

        public double BackgroundOpacity
        {
            get { return _backgroundOpacity; }
            set { SetProperty(ref _backgroundOpacity, value); }
        }

        public Color CurrentBackgroundColor
        {
            get { return _currentBackgroundColor; }
            set { SetProperty(ref _currentBackgroundColor, value, BACKGROUND_COLOR_KEY); }
        }

        public Color NextBackgroundColor
        {
            get { return _nextBackgroundColor; }
            set { SetProperty(ref _nextBackgroundColor, value); }
        }

        public Guid CurrentBackgroundStillId
        {
            get { return _currentBackgroundStillId; }
            set { SetProperty(ref _currentBackgroundStillId, value); }
        }

        public Guid NextBackgroundStillId
        {
            get { return _nextBackgroundStillId; }
            set { SetProperty(ref _nextBackgroundStillId, value); }
        }

        public Visibility CurrentBackgroundImageVisibility
        {
            get { return _currentBackgroundImageVisibility; }
            set { SetProperty(ref _currentBackgroundImageVisibility, value); }
        }

        public Visibility NextBackgroundImageVisibility
        {
            get { return _nextBackgroundImageVisibility; }
            set { SetProperty(ref _nextBackgroundImageVisibility, value); }
        }

        public IEnumerable<Rect> OutputBounds
        {
            get { return outputBounds; }
            set
            {
                // Only SimulatedOutputBounds derives from this collection, so it alone is
                // re-notified.
                if (SetProperty(ref outputBounds, value))
                {
                    RaisePropertyChanged(nameof(SimulatedOutputBounds));
                }
            }
        }

        /// <summary>
        /// Builds a new list on each read, scaling every output rectangle by Scale; a null
        /// OutputBounds gives an empty list.
        /// </summary>
        public IEnumerable<Rect> SimulatedOutputBounds
        {
            get
            {
                List<Rect> bounds = new List<Rect>();
                if (OutputBounds != null)
                {
                    foreach (var outputBound in OutputBounds)
                    {
                        Rect scaledBound = outputBound;
                        scaledBound.Scale(Scale, Scale);
                        bounds.Add(scaledBound);
                    }
                }
                return bounds;
            }
        }

        public int ZIndex
        {
            get { return _zIndex; }
            set
            {
                SetProperty(ref _zIndex, value, Z_INDEX_KEY);
                // Forwarded so both eyes share the same stacking level.
                if (RightEyePixelSpace != null)
                    RightEyePixelSpace.ZIndex = value;
            }
        }

        /// <summary>
        ///     Scale for UI simulation
        /// </summary>
        public double Scale
        {
            get => _scale;
            set
            {
                if (SetProperty(ref _scale, value))
                {
                    RaisePropertyChanged(nameof(SimulatedBounds));
                    RaisePropertyChanged(nameof(SimulatedBoundsWithOffset));
                    RaisePropertyChanged(nameof(SimulatedPixelSpaceClipBounds));
                }
                // Forwarded even when unchanged, so both eyes are always drawn at the same scale.
                if (RightEyePixelSpace != null)
                    RightEyePixelSpace.Scale = value;
            }
        }

        public bool IsSystemGenerated
        {
            get { return _isSystemGenerated; }
            set { SetProperty(ref _isSystemGenerated, value); }
        }

        public IVisualEditorDataSource DataSourceOwner
        {
            get { return _dataSourceOwner; }
            set { SetProperty(ref _dataSourceOwner, value); }
        }

        #endregion

        #region Methods

        private void GenerateRightEyePixelSpace()
        {
            // Detaches any existing partner first, so a left eye never holds two.
            RemoveRightEyePixelSpace();

            RightEyePixelSpace = new SimulationPixelSpace();
            // The back reference is set before copying, so the right eye's Bounds setter applies
            // the stereo offset during CopyFrom. The right eye has no partner of its own, so
            // nothing is forwarded back.
            RightEyePixelSpace.LeftEyePixelSpace = this;
            // The right eye ends up with the plain Name. CopyFrom(SimulationPixelSpace) first
            // takes this Header, which already ends in "Stereo Left" because RightEyePixelSpace is
            // set, then overwrites it with Name.
            RightEyePixelSpace.CopyFrom(this);
            // Set after copying, because CopyFrom copies IsEditable from the left eye.
            RightEyePixelSpace.IsEditable = false;
            // Negates and subtracts one: id 0 gives -1 and id 5 gives -6, so any non-negative id
            // maps to a negative one distinct from it.
            RightEyePixelSpace.Id = Id * -1 - 1;
            RaisePropertyChanged(nameof(Header));
        }

        private void RemoveRightEyePixelSpace ()
        {
            if (RightEyePixelSpace != null)
            {
                // Breaks the back reference, so the old partner no longer applies the stereo
                // offset to its Bounds.
                RightEyePixelSpace.LeftEyePixelSpace = null;
                RightEyePixelSpace = null;
                RaisePropertyChanged(nameof(Header));
            }
        }

        public void CopyFrom(IPixelSpaceSetupModel pixelSpaceModel)
        {
            Id = pixelSpaceModel.Id;
            Name = pixelSpaceModel.Name;
            // Bounds are set before the stereo check, so an existing right eye already receives
            // them through the setter.
            Bounds = new Rect(pixelSpaceModel.X, pixelSpaceModel.Y, pixelSpaceModel.Width, pixelSpaceModel.Height);

            // A stereoscopic model on a space with no partner either way creates a right eye, and
            // a non-stereoscopic model on a left eye removes it. A stereoscopic model on a left
            // eye refreshes its partner. A right eye takes none of these branches, which ends the
            // recursive call below.
            if (pixelSpaceModel.Stereoscopic && LeftEyePixelSpace == null && RightEyePixelSpace == null)
                GenerateRightEyePixelSpace();
            else if (!pixelSpaceModel.Stereoscopic && RightEyePixelSpace != null)
                RemoveRightEyePixelSpace();
            else if (RightEyePixelSpace != null)
            {
                RightEyePixelSpace.CopyFrom(pixelSpaceModel);
                // Derived again because the recursive CopyFrom has just set the partner's Id to
                // the model's Id.
                RightEyePixelSpace.Id = Id * -1 - 1;
            }
        }
        
        /// <summary>
        /// Goes through CopyFrom(SimulationPixelSpace), so the copy gets the plain Name and the
        /// geometry but no stereo partner. Id is set explicitly because that CopyFrom does not copy
        /// it.
        /// </summary>
        public IVisualizedRectangle Copy()
        {
            SimulationPixelSpace copyOfRectangle = new SimulationPixelSpace();
            copyOfRectangle.CopyFrom(this);
            copyOfRectangle.Id = Id;
            return copyOfRectangle;
        }

        public void CopyFrom(SimulationPixelSpace otherPixelSpace)
        {
            if (otherPixelSpace != null)
            {
                CopyFrom(otherPixelSpace as IVisualizedRectangle);
                // Header may carry a stereo suffix line, so Name is reset to the source's plain
                // Name.
                Name = otherPixelSpace.Name;
            }
        }

        public void CopyFrom(IVisualizedRectangle otherRectangle)
        {
            if (otherRectangle != null)
            {
                // On a left eye, the geometry setters below also push each value to its right eye.
                Name = otherRectangle.Header;
                Bounds = otherRectangle.Bounds;
                CropValues = otherRectangle.CropValues;
                LocationOffset = otherRectangle.LocationOffset;
                Scale = otherRectangle.Scale;
                PixelSpaceClipBounds = otherRectangle.PixelSpaceClipBounds;
                ZIndex = otherRectangle.ZIndex;
                IsEditable = otherRectangle.IsEditable;
            }
        }

        /// <summary>
        /// True only when the other object is also a SimulationPixelSpace with an equal Id; null or
        /// any other type yields false.
        /// </summary>
        public bool HasSameIdAs(IVisualizedRectangle otherRectangle)
        {
            bool isEqual = false;
            if (otherRectangle is SimulationPixelSpace otherPixelSpace)
            {
                isEqual = Id == otherPixelSpace?.Id;
            }
            return isEqual;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(ID_KEY, Id);
            info.AddValue(NAME_KEY, Name);
            info.AddValue(CROP_VALUES_LEFT_KEY, CropValues.Left);
            info.AddValue(CROP_VALUES_TOP_KEY, CropValues.Top);
            info.AddValue(CROP_VALUES_RIGHT_KEY, CropValues.Right);
            info.AddValue(CROP_VALUES_BOTTOM_KEY, CropValues.Bottom);
            info.AddValue(BOUNDS_KEY, Bounds);
            info.AddValue(LOCATION_OFFSET_KEY, LocationOffset);
            info.AddValue(PIXELSPACE_CLIP_BOUNDS_KEY, PixelSpaceClipBounds);
            // The color is written with its type given explicitly and read back as the same type
            // in the deserialization constructor.
            info.AddValue(BACKGROUND_COLOR_KEY, CurrentBackgroundColor, typeof(Color));
            info.AddValue(Z_INDEX_KEY, ZIndex);
        }

        /// <summary>
        /// Restores values through the setters, so notifications fire. A deserialized space has no
        /// stereo partner, because only CopyFrom(IPixelSpaceSetupModel) creates one.
        /// </summary>
        public SimulationPixelSpace(SerializationInfo info, StreamingContext context)
        {
            Id = info.GetInt32(ID_KEY);
            Name = info.GetString(NAME_KEY);
            CropValues = new Thickness(info.GetDouble(CROP_VALUES_LEFT_KEY), info.GetDouble(CROP_VALUES_TOP_KEY), info.GetDouble(CROP_VALUES_RIGHT_KEY), info.GetDouble(CROP_VALUES_BOTTOM_KEY));
            Bounds = (Rect)info.GetValue(BOUNDS_KEY, typeof(Rect));
            LocationOffset = (Vector)info.GetValue(LOCATION_OFFSET_KEY, typeof(Vector));
            PixelSpaceClipBounds = (Rect)info.GetValue(PIXELSPACE_CLIP_BOUNDS_KEY, typeof(Rect));
            CurrentBackgroundColor = (Color)info.GetValue(BACKGROUND_COLOR_KEY, typeof(Color));
            ZIndex = info.GetInt32(Z_INDEX_KEY);
        }
        #endregion
    }
}
