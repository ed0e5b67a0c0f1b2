/*
 * Holds a multiviewer view's section bounds, section type, pixel space id and name-display flag on
 * top of the base view model, each assigned through the base SetProperty. CopyFrom lets the base
 * copy its own state first, then copies these values only when the source is also this type.
 */
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Desktop.Contracts.Data;

namespace FENVAVEL.Desktop.Data
{
    public class ViMultiviewerViewDataModel : MultiviewerViewDataModel
    {
        private ViSectionType _viSectionType;
        private int _pixelSpaceId;
        /// <summary>
        /// The section bounds are plain integers with no range check on assignment, so zero or
        /// negative values are stored as given.
        /// </summary>
        private int _sectionLeft;
        private int _sectionTop;
        private int _sectionWidth;
        private int _sectionHeight;
        private bool _showPixelSpaceName;
        
        
        public ViMultiviewerViewDataModel()
        {
            
        }

        public ViMultiviewerViewDataModel(ViMultiviewerViewDataModel otherModel) : base(otherModel)
        {
            
        }
        
        public ViSectionType ViSectionType
        {
            get => _viSectionType;
            set => SetProperty(ref _viSectionType, value);
        }

        public int PixelSpaceId
        {
            get => _pixelSpaceId;
            set => SetProperty(ref _pixelSpaceId, value);
        }

        public int SectionLeft
        {
            get => _sectionLeft;
            set => SetProperty(ref _sectionLeft, value);
        }
        public int SectionTop
        {
            get => _sectionTop;
            set => SetProperty(ref _sectionTop, value);
        }
        public int SectionWidth
        {
            get => _sectionWidth;
            set => SetProperty(ref _sectionWidth, value);
        }
        public int SectionHeight
        {
            get => _sectionHeight;
            set => SetProperty(ref _sectionHeight, value);
        }

        public bool ShowPixelSpaceName
        {
            get => _showPixelSpaceName;
            set => SetProperty(ref _showPixelSpaceName, value);
        }

        
        
        /// <summary>
        /// Builds the new instance through the copy constructor, which passes this model on to the
        /// base copy constructor.
        /// </summary>
        public override IMultiviewerViewDataModel Copy() => new ViMultiviewerViewDataModel(this);

        public override void CopyFrom(IMultiviewerViewDataModel otherMultiviewerViewDataModel, bool keepTheme)
        {
            base.CopyFrom(otherMultiviewerViewDataModel, keepTheme);
            // If the source is another model type, the section values stay unchanged and only the
            // base part is copied.
            if (otherMultiviewerViewDataModel is ViMultiviewerViewDataModel other)
            {
                ViSectionType = other.ViSectionType;
                PixelSpaceId = other.PixelSpaceId;
                SectionLeft = other.SectionLeft;
                SectionTop = other.SectionTop;
                SectionWidth = other.SectionWidth;
                SectionHeight = other.SectionHeight;
                // ShowPixelSpaceName is treated as part of the theme: with keepTheme true the
                // current value stays, so a true here and a false in the source leaves true.
                if (!keepTheme) ShowPixelSpaceName = other.ShowPixelSpaceName;
            }
        }
    }
}
