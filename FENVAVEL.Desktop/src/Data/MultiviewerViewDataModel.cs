/*
 * Holds the bindable state of one multiviewer tile, covering identity, geometry, border style and
 * label. Every setter goes through Prism's SetProperty, so PropertyChanged is raised only when a
 * value actually changes. CopyFrom pulls values from another tile and can leave the style alone.
 * The copy constructor relies on CopyFrom, and derived kinds supply Copy.
 */
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Drawing;
using Prism.Mvvm;
using Orientation = System.Windows.Controls.Orientation;

namespace FENVAVEL.Desktop.Data
{
    /// <summary>
    /// One tile of a multiviewer: position, size, border and label; the kinds of tile derive from it.
    /// </summary>
    public abstract class MultiviewerViewDataModel : BindableBase, IMultiviewerViewDataModel
    {
        private int _id;
        private string _originName;
        /// <summary>
        /// A new tile starts with its own label object, but CopyFrom without keepTheme sets the
        /// label to null when the source tile has none.
        /// </summary>
        private IMultiviewerLabelModel _label = new MultiviewerLabelModel();
        private string _labelText;
        private ViewType _viewType;
        private int _top;
        private int _left;
        private int _width;
        private int _height;
        private Color _borderColor;
        private double _borderThickness;
        /// <summary>
        /// Labels stack vertically unless something sets this otherwise.
        /// </summary>
        private Orientation _labelStacking = Orientation.Vertical;
        private bool _showCustomLabel;
        private int _frameId;
        private bool _isSelected;
        /// <summary>
        /// Tiles start out movable and resizable, and CopyFrom overwrites this flag even when
        /// keepTheme is true.
        /// </summary>
        private bool _canChangeSizeAndPosition = true;

        /// <summary>
        /// Leaves every field at its initializer or default value, so geometry starts at zero and
        /// the border color at its default.
        /// </summary>
        protected MultiviewerViewDataModel()
        {
        }

        /// <summary>
        /// Copies every value of the other tile, the derived kind's own values included (CopyFrom is virtual).
        /// </summary>
        protected MultiviewerViewDataModel(IMultiviewerViewDataModel otherModel) => CopyFrom(otherModel, false);

        public int Id { get => _id; set => SetProperty(ref _id, value); }

        /// <summary>
        /// Header has no field of its own; it always mirrors OriginName.
        /// </summary>
        public string Header => OriginName;

        public string OriginName
        {
            get => _originName;
            set
            {
                // SetProperty returns true only when the value changed. Header is raised here
                // because it has no setter, and bindings to Header would otherwise go stale.
                if (SetProperty(ref _originName, value)) RaisePropertyChanged(nameof(Header));
            }
        }

        public IMultiviewerLabelModel Label { get => _label; set => SetProperty(ref _label, value); }
        public string LabelText { get => _labelText; set => SetProperty(ref _labelText, value); }
        public ViewType ViewType { get => _viewType; set => SetProperty(ref _viewType, value); }
        public int Top { get => _top; set => SetProperty(ref _top, value); }
        public int Left { get => _left; set => SetProperty(ref _left, value); }
        public int Width { get => _width; set => SetProperty(ref _width, value); }
        public int Height { get => _height; set => SetProperty(ref _height, value); }
        public Color BorderColor { get => _borderColor; set => SetProperty(ref _borderColor, value); }
        public double BorderThickness { get => _borderThickness; set => SetProperty(ref _borderThickness, value); }
        public Orientation LabelStacking { get => _labelStacking; set => SetProperty(ref _labelStacking, value); }
        public bool ShowCustomLabel { get => _showCustomLabel; set => SetProperty(ref _showCustomLabel, value); }
        public int FrameId { get => _frameId; set => SetProperty(ref _frameId, value); }
        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }
        public bool CanChangeSizeAndPosition { get => _canChangeSizeAndPosition; set => SetProperty(ref _canChangeSizeAndPosition, value); }

        /// <summary>
        /// Passing false means the border and label style are copied too.
        /// </summary>
        public void CopyFrom(IMultiviewerViewDataModel multiviewerViewDataModel) => CopyFrom(multiviewerViewDataModel, false);

        /// <summary>
        /// Identity, type, geometry and label text are always copied; border and label style count as theme
        /// and are kept when keepTheme is true.
        /// </summary>
        public virtual void CopyFrom(IMultiviewerViewDataModel other, bool keepTheme)
        {
            // Each assignment raises its own change notification. Id is copied as well, so both
            // tiles then carry the same Id. IsSelected is never copied, so selection stays with
            // this tile.
            Id = other.Id;
            OriginName = other.OriginName;
            ViewType = other.ViewType;
            Left = other.Left;
            Top = other.Top;
            Width = other.Width;
            Height = other.Height;
            FrameId = other.FrameId;
            LabelText = other.LabelText;
            CanChangeSizeAndPosition = other.CanChangeSizeAndPosition;
            if (!keepTheme)
            {
                BorderColor = other.BorderColor;
                BorderThickness = other.BorderThickness;
                LabelStacking = other.LabelStacking;
                ShowCustomLabel = other.ShowCustomLabel;
                // A non-null label is passed to a new MultiviewerLabelModel instead of being
                // assigned, so this tile does not hold the other tile's label reference.
                Label = other.Label == null ? null : new MultiviewerLabelModel(other.Label);
            }
        }

        /// <summary>
        /// Each derived tile kind decides how to build its own copy.
        /// </summary>
        public abstract IMultiviewerViewDataModel Copy();
    }
}
