/*
 * Holds a bindable pixel-space configuration: position, size, frame rate, connector, a grid of
 * HCount by VCount active areas with spacing, and collections of background sources and outputs.
 * Each property setter goes through SetProperty, which raises a change notification. The HActive
 * and VActive setters keep each minimum spacing equal to the negative of its active size. CopyFrom
 * copies the scalar properties through their setters and then the two collections. Clone builds a
 * new instance through the copy constructor.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Collections;
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using Prism.Mvvm;
using System.Windows;

namespace FENVAVEL.Desktop.Data.Configuration
{
    public class PixelSpaceSetupModel : BindableBase, IPixelSpaceSetupModel
    {
        /// <summary>
        /// Starts at -1 until assigned; CopyFrom overwrites it with the source's Id.
        /// </summary>
        private int _id = -1;
        private string _name;
        private bool _preview;
        private bool _stereoscopic;
        private int _x;
        private int _y;
        private int _width;
        private int _height;
        private FrameRate _frameRate = FrameRate.FR_60;
        private ConnectorType _connector = ConnectorType.Unknown;

        private int _hActive = 3840, _vActive = 2160;
        private int _hCount = 1, _vCount = 1;
        private int _hSpacing = 0, _vSpacing = 0;
        /// <summary>
        /// These start as the negatives of the default active sizes of 3840 and 2160, the same rule
        /// the HActive and VActive setters keep.
        /// </summary>
        private int _minimumHSpacing = -3840, _minimumVSpacing = -2160;


        public int Id { get => _id; set => SetProperty(ref _id, value); }
        public string Name { get => _name; set => SetProperty(ref _name, value); }
        public bool Preview { get => _preview; set => SetProperty(ref _preview, value); }
        public bool Stereoscopic { get => _stereoscopic; set => SetProperty(ref _stereoscopic, value); }
        public int X { get => _x; set => SetProperty(ref _x, value); }
        public int Y { get => _y; set => SetProperty(ref _y, value); }
        public int Width { get => _width; set => SetProperty(ref _width, value); }
        public int Height { get => _height; set => SetProperty(ref _height, value); }
        public FrameRate FrameRate { get => _frameRate; set => SetProperty(ref _frameRate, value); }
        public ConnectorType Connector { get => _connector; set => SetProperty(ref _connector, value); }

        public int HActive
        {
            get => _hActive;
            set
            {
                // Values of zero or less are ignored. The minimum is updated only when SetProperty
                // reports a real change. For example, setting 1920 makes MinimumHSpacing -1920,
                // while setting 3840 again leaves it untouched.
                if(value > 0 && SetProperty(ref _hActive, value))
                    MinimumHSpacing = -_hActive;
            }
        }

        public int VActive
        {
            get => _vActive;
            set
            {
                if(value > 0 && SetProperty(ref _vActive, value))
                    MinimumVSpacing = -_vActive;
            }
        }

        public int HCount
        {
            get => _hCount;
            set
            {
                // Counts of zero or less are dropped, so the grid never has fewer than one column.
                if(value > 0)
                    SetProperty(ref _hCount, value);
            }
        }

        public int VCount
        {
            get => _vCount;
            set
            {
                // Counts of zero or less are dropped, so the grid never has fewer than one row.
                if(value > 0)
                    SetProperty(ref _vCount, value);
            }
        }

        public int HSpacing
        {
            get => _hSpacing;
            set => SetProperty(ref _hSpacing, value);
        }

        public int VSpacing
        {
            get => _vSpacing;
            set => SetProperty(ref _vSpacing, value);
        }

        public int MinimumHSpacing
        {
            get => _minimumHSpacing;
            // The setter is private, so only the HActive setter changes this value.
            private set => SetProperty(ref _minimumHSpacing, value);
        }

        public int MinimumVSpacing
        {
            get => _minimumVSpacing;
            private set => SetProperty(ref _minimumVSpacing, value);
        }


        public NotifyingObservableCollection<IBackgroundSourceModel> BackgroundSources { get; } = new NotifyingObservableCollection<IBackgroundSourceModel>();
        public NotifyingObservableCollection<INamedRectangleModel> Outputs { get; } = new NotifyingObservableCollection<INamedRectangleModel>();



        public PixelSpaceSetupModel()
        {
            SubscribeEvents();
        }
        /// <summary>
        /// Events are subscribed before CopyFrom runs, so the handler is already attached while the
        /// collections are filled.
        /// </summary>
        public PixelSpaceSetupModel(IPixelSpaceSetupModel other)
        {
            SubscribeEvents();
            CopyFrom(other);
        }

        public IPixelSpaceSetupModel Clone() => new PixelSpaceSetupModel(this);
        public void CopyFrom(IPixelSpaceSetupModel other)
        {
            // Returns on null or on self, so the collections are never copied onto themselves.
            if(other is null || ReferenceEquals(this, other))
                return;

            Id = other.Id;
            Name = other.Name;
            Preview = other.Preview;
            Stereoscopic = other.Stereoscopic;
            X = other.X;
            Y = other.Y;
            Width = other.Width;
            Height = other.Height;
            FrameRate = other.FrameRate;
            Connector = other.Connector;
            // These go through the validating setters, so the minimum spacings are recomputed
            // rather than copied. A source value of 0 would be ignored and this instance would
            // keep its old active size.
            HActive = other.HActive;
            VActive = other.VActive;
            HCount = other.HCount;
            VCount = other.VCount;
            HSpacing = other.HSpacing;
            VSpacing = other.VSpacing;
            Outputs.CopyFrom(other.Outputs);

            BackgroundSources.CopyFrom(other.BackgroundSources);
        }



        private void SubscribeEvents()
        {
            // Forwards item changes inside BackgroundSources as a change of the BackgroundSources
            // property itself. Changes made while the collection IsUpdating are not forwarded, and
            // neither are changes to an item's Inputs.
            BackgroundSources.CollectionItemChanged += (s, e) =>
            {

                if(!BackgroundSources.IsUpdating && e.PropertyName != nameof(IBackgroundSourceModel.Inputs))
                    RaisePropertyChanged(nameof(BackgroundSources));
            };
        }
    }
}
