/*
 * Base for editor shapes: it keeps an integer Id, the model bounds and the display state as
 * notifying properties on Prism's BindableBase. Two computed rectangles derive from Bounds,
 * LocationOffset and Scale. Each setter of those inputs raises the computed names only when
 * SetProperty reports a real change, so bound views redraw just then. Subclasses supply Header and
 * Copy. The base provides a shared-member copy, a same-kind Id match, and a hook that writes part
 * of the state into serialization info.
 */
using Prism.Mvvm;
using System.Runtime.Serialization;
using System.Windows;

namespace FENVAVEL.Desktop.Controls.Objects
{
    /// <summary>
    /// Geometry shared by the editor's output and canvas rectangles: bounds in canvas pixels, drawn
    /// at Scale and shifted by the data source's LocationOffset.
    /// </summary>
    public abstract class EditorRectangle : BindableBase, IVisualizedRectangle, IIdentifiable<int>
    {
        private int _id;
        private Rect _bounds;
        private Thickness _cropValues;
        private bool _isGhostLayer;
        private bool _isReferenceObject;
        private bool _isSelected;
        /// <summary>
        /// Rectangles start out editable.
        /// </summary>
        private bool _isEditable = true;
        private Vector _locationOffset;
        private Rect _pixelSpaceClipBounds;
        /// <summary>
        /// Scale starts at 1, so SimulatedBounds equals Bounds until a scale is set.
        /// </summary>
        private double _scale = 1;
        private int _zIndex;

        public int Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }

        /// <summary>
        /// Header is abstract and has no setter, so each subclass must raise its change notice
        /// itself.
        /// </summary>
        public abstract string Header { get; }

        public Rect Bounds
        {
            get { return _bounds; }
            set
            {
                // SetProperty returns false for an unchanged value, so both computed rectangles
                // are announced only when Bounds really changes.
                if (SetProperty(ref _bounds, value))
                {
                    RaisePropertyChanged(nameof(SimulatedBounds));
                    RaisePropertyChanged(nameof(SimulatedBoundsWithOffset));
                }
            }
        }

        public Thickness CropValues
        {
            get { return _cropValues; }
            set { SetProperty(ref _cropValues, value); }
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

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        public bool IsEditable
        {
            get { return _isEditable; }
            set { SetProperty(ref _isEditable, value); }
        }

        public Vector LocationOffset
        {
            get { return _locationOffset; }
            set
            {
                // The offset feeds only SimulatedBoundsWithOffset, so SimulatedBounds is not
                // raised here.
                if (SetProperty(ref _locationOffset, value))
                    RaisePropertyChanged(nameof(SimulatedBoundsWithOffset));
            }
        }

        public Rect PixelSpaceClipBounds
        {
            get { return _pixelSpaceClipBounds; }
            set { SetProperty(ref _pixelSpaceClipBounds, value); }
        }

        public double Scale
        {
            get { return _scale; }
            set
            {
                if (SetProperty(ref _scale, value))
                {
                    RaisePropertyChanged(nameof(SimulatedBounds));
                    RaisePropertyChanged(nameof(SimulatedBoundsWithOffset));
                }
            }
        }

        public Rect SimulatedBounds
        {
            get
            {
                // Rect.Scale multiplies position and size alike. For example, Bounds (10, 20, 100,
                // 50) at Scale 0.5 gives (5, 10, 50, 25).
                Rect simulatedBounds = new Rect(Bounds.Location, Bounds.Size);
                simulatedBounds.Scale(Scale, Scale);
                return simulatedBounds;
            }
        }

        public Rect SimulatedBoundsWithOffset
        {
            get
            {
                Rect simulatedBounds = new Rect(Bounds.Location, Bounds.Size);
                // The offset is added before scaling, so it is in unscaled canvas pixels. For
                // example, Bounds (10, 20, 100, 50) with offset (30, 0) at Scale 0.5 becomes (40,
                // 20, 100, 50) and then (20, 10, 50, 25).
                simulatedBounds.Offset(LocationOffset);
                simulatedBounds.Scale(Scale, Scale);
                return simulatedBounds;
            }
        }

        public int ZIndex
        {
            get { return _zIndex; }
            set { SetProperty(ref _zIndex, value); }
        }

        public abstract IVisualizedRectangle Copy();

        /// <summary>
        /// Copies the shared rectangle members; Id, selection and the flags are left as they are.
        /// </summary>
        public void CopyFrom(IVisualizedRectangle otherRectangle)
        {
            // A null source leaves everything unchanged.
            if (otherRectangle != null)
            {
                // Members are assigned one at a time, so the computed rectangles can be raised
                // several times during one copy, sometimes while only part of the state has been
                // copied.
                Bounds = otherRectangle.Bounds;
                CropValues = otherRectangle.CropValues;
                LocationOffset = otherRectangle.LocationOffset;
                Scale = otherRectangle.Scale;
                PixelSpaceClipBounds = otherRectangle.PixelSpaceClipBounds;
                ZIndex = otherRectangle.ZIndex;
                // IsEditable is copied, while IsSelected, IsGhostLayer and IsReferenceObject keep
                // this rectangle's own values.
                IsEditable = otherRectangle.IsEditable;
            }
        }

        /// <summary>
        /// Only a rectangle of the same kind with the same Id matches.
        /// </summary>
        public bool HasSameIdAs(IVisualizedRectangle otherRectangle)
        {
            // Comparing exact types rather than using is means a canvas and an output never match,
            // even with the same Id, and neither do a subclass and its base.
            return otherRectangle is EditorRectangle other && other.GetType() == GetType() && other.Id == Id;
        }

        /// <summary>
        /// Only the Id, Bounds, LocationOffset, PixelSpaceClipBounds and ZIndex are written. Scale,
        /// crop values and the flags are not recorded.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Id", Id);
            info.AddValue("Bounds", Bounds);
            info.AddValue("LocationOffset", LocationOffset);
            info.AddValue("PixelSpaceClipBounds", PixelSpaceClipBounds);
            info.AddValue("ZIndex", ZIndex);
        }
    }
}
