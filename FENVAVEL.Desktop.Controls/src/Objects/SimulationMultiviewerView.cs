/*
 * Holds one multiviewer view's layout, border and label settings as a bindable WPF object, and
 * derives scaled "Simulated" values from them for drawing at the current Scale. Instances are
 * filled from an IMultiviewerViewDataModel, from another SimulationMultiviewerView, or through the
 * serialization constructor. All three paths go through the property setters, so change
 * notifications fire while copying. Each setter that feeds a derived value also raises
 * PropertyChanged for that value, and any new derived property needs the same. Id, name, crop,
 * bounds, offset, clip bounds and ZIndex are the values written by ISerializable.
 */
using Prism.Mvvm;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Extensions;
using FENVAVEL.Drawing;
using Orientation = System.Windows.Controls.Orientation;

namespace FENVAVEL.Desktop.Controls.Objects
{
    /// <summary>
    /// Stores <see cref="Multiviewer"/> configuration properties for simulation environment.
    /// </summary>
    public class SimulationMultiviewerView : BindableBase, IVisualizedRectangle, ISerializable, IIdentifiable<int>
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
        private const string Z_INDEX_KEY = "ZIndex";

        #endregion

        #region Private Fields

        private int _id;
        private string _name;
        private Rect _bounds;
        private Vector _locationOffset;
        private Thickness _cropValues;
        private bool _isGhostLayer;
        private bool _isReferenceObject;
        private bool _isSelected;
        /// <summary>
        /// Views start editable; copying from a data model overwrites this with
        /// CanChangeSizeAndPosition.
        /// </summary>
        private bool _isEditable = true;
        private Rect _pixelSpaceClipBounds;
        /// <summary>
        /// Scale starts at 1, so each Simulated value equals its raw value until a scale is set.
        /// </summary>
        private double _scale = 1;
        private int _zIndex;
        private Thickness _borderThickness;
        /// <summary>
        /// Starts transparent, so a border is drawn in a visible color only after one is copied in.
        /// </summary>
        private Color _borderColor = Color.Transparent;
        private ViewType _viewType;
        private string _labelText;
        private Orientation _labelStacking;
        private MultiviewerLabelPosition _labelPosition;
        private Color _labelBackground;
        private Color _labelForeground;
        private double _labelFontSize;
        private bool _isLabelBold;
        private bool _isLabelItalic;
        private bool _isLabelUnderlined;

        #endregion


        #region Constructors

        /// <summary>
        /// Copy constructor; a null argument leaves every field at its default because CopyFrom
        /// ignores null.
        /// </summary>
        public SimulationMultiviewerView(SimulationMultiviewerView otherMultiViewerView) => CopyFrom(otherMultiViewerView);
        /// <summary>
        /// Requires a non-null model, since its members, including Label, are read without a check.
        /// </summary>
        public SimulationMultiviewerView(FENVAVEL.Desktop.Contracts.Data.IMultiviewerViewDataModel multiviewerViewDataModel) => CopyFrom(multiviewerViewDataModel);

        #endregion


        #region Properties

        public int Id
        {
            get => _id;
            set => SetProperty(ref _id, value, ID_KEY);
        }

        public string Name
        {
            get => _name;
            set
            {
                // Header mirrors Name, so Header bindings are refreshed whenever Name actually
                // changes.
                if(SetProperty(ref _name, value, NAME_KEY))
                    RaisePropertyChanged(nameof(Header));
            }
        }

        public Rect Bounds
        {
            get => _bounds;
            set
            {
                // All three Simulated rectangles read Bounds, so each is re-notified; SetProperty
                // returns false for an equal value, and then nothing is raised.
                if (SetProperty(ref _bounds, value, BOUNDS_KEY))
                {
                    RaisePropertyChanged(nameof(SimulatedBounds));
                    RaisePropertyChanged(nameof(SimulatedBoundsWithOffset));
                    RaisePropertyChanged(nameof(SimulatedPixelSpaceClipBounds));
                }
            }
        }

        public Vector LocationOffset
        {
            get => _locationOffset;
            set
            {
                if (SetProperty(ref _locationOffset, value, LOCATION_OFFSET_KEY))
                {
                    RaisePropertyChanged(nameof(SimulatedBoundsWithOffset));
                }
            }
        }

        public Thickness CropValues
        {
            get => _cropValues;
            set => SetProperty(ref _cropValues, value, CROP_VALUES);
        }

        public string Header => Name;

        public bool IsGhostLayer
        {
            get => _isGhostLayer;
            set => SetProperty(ref _isGhostLayer, value);
        }

        public bool IsReferenceObject
        {
            get => _isReferenceObject;
            set => SetProperty(ref _isReferenceObject, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // The selected view gets ZIndex 1 and an unselected one 0, lifting the selection
                // above unselected views; the ZIndex notification follows the IsSelected one.
                if (SetProperty(ref _isSelected, value))
                    ZIndex = _isSelected ? 1 : 0;
            }
        }

        public bool IsEditable
        {
            get => _isEditable;
            set => SetProperty(ref _isEditable, value);
        }

        public Rect PixelSpaceClipBounds
        {
            get => _pixelSpaceClipBounds;
            set
            {
                if (SetProperty(ref _pixelSpaceClipBounds, value, PIXELSPACE_CLIP_BOUNDS_KEY))
                    RaisePropertyChanged(nameof(SimulatedPixelSpaceClipBounds));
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
                // Every Simulated value multiplies by Scale, so all six are re-notified when it
                // changes.
                if (SetProperty(ref _scale, value))
                {
                    RaisePropertyChanged(nameof(SimulatedBounds));
                    RaisePropertyChanged(nameof(SimulatedBoundsWithOffset));
                    RaisePropertyChanged(nameof(SimulatedPixelSpaceClipBounds));
                    RaisePropertyChanged(nameof(SimulatedBorderThickness));
                    RaisePropertyChanged(nameof(SimulatedLabelFontSize));
                    RaisePropertyChanged(nameof(SimulatedSeparatorSize));
                }
            }
        }

        /// <summary>
        /// For a ghost layer, the clip rectangle stays in canvas coordinates; otherwise it is made
        /// relative to the view's top-left. Example: Bounds at (100,50) and clip (120,60,200,100)
        /// give diff (20,10), so the rect is (20,10,200,100), which Scale 0.5 turns into
        /// (10,5,100,50).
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

        /// <summary>
        /// Bounds scaled in both axes, position included: (100,50,400,300) at Scale 0.5 becomes
        /// (50,25,200,150).
        /// </summary>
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
        /// The offset is applied before scaling, so it is in unscaled units. Bounds
        /// (100,50,400,300) with offset (10,-20) become (110,30,400,300), and Scale 0.5 gives
        /// (55,15,200,150).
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

        public int ZIndex
        {
            get => _zIndex;
            set => SetProperty(ref _zIndex, value, Z_INDEX_KEY);
        }

        public Thickness BorderThickness
        {
            get => _borderThickness;
            set
            {
                if(SetProperty(ref _borderThickness, value))
                {
                    // Both the scaled thickness and the separator size are derived from
                    // BorderThickness.
                    RaisePropertyChanged(nameof(SimulatedBorderThickness));
                    RaisePropertyChanged(nameof(SimulatedSeparatorSize));
                }
            }
        }

        public Color BorderColor
        {
            get => _borderColor;
            set => SetProperty(ref _borderColor, value);
        }

        /// <summary>
        /// Each side of BorderThickness times Scale; a side of 2 at Scale 0.5 becomes 1.
        /// </summary>
        public Thickness SimulatedBorderThickness
        {
            get => new Thickness(
                BorderThickness.Left * Scale,
                BorderThickness.Top * Scale,
                BorderThickness.Right * Scale,
                BorderThickness.Bottom * Scale
                );
        }

        public double SimulatedSeparatorSize
        {
            get
            {
                // Average of the four sides, scaled: sides 2, 2, 4, 4 at Scale 0.5 give 12 / 4 *
                // 0.5 = 1.5.
                double separatorSize = (BorderThickness.Left + BorderThickness.Top + BorderThickness.Right + BorderThickness.Bottom) / 4 * Scale;
                // A zero or negative average falls back to one unit, so with no border the
                // separator is still Scale wide, for example 0.5 at Scale 0.5.
                separatorSize = separatorSize <= 0 ? 1 * Scale : separatorSize;
                return separatorSize;
            }
        }

        public ViewType ViewType
        {
            get => _viewType;
            set => SetProperty(ref _viewType, value);
        }

        public string LabelText
        {
            get => _labelText;
            set
            {
                // IsLabelUnderlined reads LabelText, so its value can flip when the text turns
                // blank or non-blank.
                if (SetProperty(ref _labelText, value))
                    RaisePropertyChanged(nameof(IsLabelUnderlined));
            }
        }

        public Orientation LabelStacking
        {
            get => _labelStacking;
            set => SetProperty(ref _labelStacking, value);
        }

        public MultiviewerLabelPosition LabelPosition
        {
            get => _labelPosition;
            set => SetProperty(ref _labelPosition, value);
        }

        public Color LabelBackground
        {
            get => _labelBackground;
            set => SetProperty(ref _labelBackground, value);
        }

        public Color LabelForeground
        {
            get => _labelForeground;
            set => SetProperty(ref _labelForeground, value);
        }

        public double LabelFontSize
        {
            get => _labelFontSize;
            set
            {
                if(SetProperty(ref _labelFontSize, value))
                    RaisePropertyChanged(nameof(SimulatedLabelFontSize));
            }
        }

        /// <summary>
        /// Label font size at the current scale, e.g. 20 at Scale 0.5 gives 10; it is re-notified
        /// by both LabelFontSize and Scale.
        /// </summary>
        public double SimulatedLabelFontSize => LabelFontSize * Scale;

        public bool IsLabelBold
        {
            get => _isLabelBold;
            set => SetProperty(ref _isLabelBold, value);
        }

        public bool IsLabelItalic
        {
            get => _isLabelItalic;
            set => SetProperty(ref _isLabelItalic, value);
        }

        public bool IsLabelUnderlined
        {
            // The stored flag only shows when there is label text; with null, empty or whitespace
            // text the getter returns false, whatever was set.
            get => !string.IsNullOrWhiteSpace(LabelText) && _isLabelUnderlined;
            set => SetProperty(ref _isLabelUnderlined, value);
        }

        #endregion

        #region Methods

        public IVisualizedRectangle Copy() => new SimulationMultiviewerView(this);

        public void CopyFrom(IVisualizedRectangle otherRectangle)
        {
            if (otherRectangle != null)
            {
                // Takes the name from Header, which equals Name in this class; a
                // SimulationPixelSpace with a stereo partner adds a second line to its Header.
                Name = otherRectangle.Header;
                Bounds = otherRectangle.Bounds;
                CropValues = otherRectangle.CropValues;
                LocationOffset = otherRectangle.LocationOffset;
                Scale = otherRectangle.Scale;
                IsReferenceObject = otherRectangle.IsReferenceObject;
                PixelSpaceClipBounds = otherRectangle.PixelSpaceClipBounds;
                ZIndex = otherRectangle.ZIndex;
                IsEditable = otherRectangle.IsEditable;
            }
        }

        public void CopyFrom(FENVAVEL.Desktop.Contracts.Data.IMultiviewerViewDataModel multiviewerViewDataModel)
        {
            Id = multiviewerViewDataModel.Id;
            // A null OriginName becomes an empty string, so Name and Header are not null after
            // this copy.
            Name = multiviewerViewDataModel.OriginName ?? "";
            // The model's Left, Top, Width and Height map directly onto Bounds; offset, crop and
            // clip bounds keep their current values.
            Bounds = new Rect(multiviewerViewDataModel.Left, multiviewerViewDataModel.Top, multiviewerViewDataModel.Width, multiviewerViewDataModel.Height);
            
            ViewType = multiviewerViewDataModel.ViewType;
            // The model's single thickness value becomes a uniform Thickness on all four sides.
            BorderThickness = new Thickness(multiviewerViewDataModel.BorderThickness);
            BorderColor = multiviewerViewDataModel.BorderColor;
            
            LabelText = multiviewerViewDataModel.LabelText;
            LabelStacking = multiviewerViewDataModel.LabelStacking;
            LabelPosition = multiviewerViewDataModel.Label.Position;
            LabelBackground = multiviewerViewDataModel.Label.BackgroundColor;
            LabelForeground = multiviewerViewDataModel.Label.ForegroundColor;
            LabelFontSize = multiviewerViewDataModel.Label.FontSize;
            IsLabelBold = multiviewerViewDataModel.Label.IsBold;
            IsLabelItalic = multiviewerViewDataModel.Label.IsItalic;
            // The model's separator-line flag becomes the underline flag, which only takes effect
            // while LabelText is not blank.
            IsLabelUnderlined = multiviewerViewDataModel.Label.HasSeparatorLine;

            // Editability follows whether the model allows changing size and position.
            IsEditable = multiviewerViewDataModel.CanChangeSizeAndPosition;
        }

        public void CopyFrom(SimulationMultiviewerView otherMultiviewerView)
        {
            if (otherMultiviewerView != null)
            {
                // Copies the shared rectangle values first, then the members specific to this
                // class; Name is set again here because the first step took it from Header.
                CopyFrom(otherMultiviewerView as IVisualizedRectangle);
                Id = otherMultiviewerView.Id;
                Name = otherMultiviewerView.Name;
                ViewType = otherMultiviewerView.ViewType;
                BorderThickness = otherMultiviewerView.BorderThickness;
                BorderColor= otherMultiviewerView.BorderColor;
                LabelText = otherMultiviewerView.LabelText;
                LabelStacking = otherMultiviewerView.LabelStacking;
                LabelPosition = otherMultiviewerView.LabelPosition;
                LabelBackground = otherMultiviewerView.LabelBackground;
                LabelForeground = otherMultiviewerView.LabelForeground;
                LabelFontSize = otherMultiviewerView.LabelFontSize;
                IsLabelBold = otherMultiviewerView.IsLabelBold;
                IsLabelItalic = otherMultiviewerView.IsLabelItalic;
                // Copies the effective value, so a source with blank label text passes false even
                // if its stored flag was true.
                IsLabelUnderlined = otherMultiviewerView.IsLabelUnderlined;
            }
        }

        /// <summary>
        /// True only when the other object is also a SimulationMultiviewerView with an equal Id;
        /// null or any other type yields false.
        /// </summary>
        public bool HasSameIdAs(IVisualizedRectangle otherRectangle)
        {
            bool isEqual = false;
            if (otherRectangle is SimulationMultiviewerView otherPixelSpace)
            {
                isEqual = Id == otherPixelSpace?.Id;
            }
            return isEqual;
        }

        /// <summary>
        /// Writes the id, the name, the four crop sides as separate doubles, the bounds, the
        /// offset, the clip bounds and ZIndex; the deserialization constructor reads back the same
        /// keys.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(ID_KEY, Id.ToString());
            info.AddValue(NAME_KEY, Name);
            info.AddValue(CROP_VALUES_LEFT_KEY, CropValues.Left);
            info.AddValue(CROP_VALUES_TOP_KEY, CropValues.Top);
            info.AddValue(CROP_VALUES_RIGHT_KEY, CropValues.Right);
            info.AddValue(CROP_VALUES_BOTTOM_KEY, CropValues.Bottom);
            info.AddValue(BOUNDS_KEY, Bounds);
            info.AddValue(LOCATION_OFFSET_KEY, LocationOffset);
            info.AddValue(PIXELSPACE_CLIP_BOUNDS_KEY, PixelSpaceClipBounds);
            info.AddValue(Z_INDEX_KEY, ZIndex);
        }

        /// <summary>
        /// Rebuilds the crop Thickness from its four sides and restores the other values through
        /// the setters, so notifications fire. Everything GetObjectData does not write keeps its
        /// field default, such as Scale 1 and IsEditable true.
        /// </summary>
        public SimulationMultiviewerView(SerializationInfo info, StreamingContext context)
        {
            Id = info.GetInt32(ID_KEY);
            Name = info.GetString(NAME_KEY);
            CropValues = new Thickness(info.GetDouble(CROP_VALUES_LEFT_KEY), info.GetDouble(CROP_VALUES_TOP_KEY), info.GetDouble(CROP_VALUES_RIGHT_KEY), info.GetDouble(CROP_VALUES_BOTTOM_KEY));
            Bounds = (Rect)info.GetValue(BOUNDS_KEY, typeof(Rect));
            LocationOffset = (Vector)info.GetValue(LOCATION_OFFSET_KEY, typeof(Vector));
            PixelSpaceClipBounds = (Rect)info.GetValue(PIXELSPACE_CLIP_BOUNDS_KEY, typeof(Rect));
            ZIndex = info.GetInt32(Z_INDEX_KEY);
        }

        #endregion
    }
}
