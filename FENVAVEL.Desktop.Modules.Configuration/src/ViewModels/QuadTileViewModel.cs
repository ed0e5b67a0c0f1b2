using System.Collections.ObjectModel;
using System.Windows;
using FENVAVEL.Desktop.Core;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    /// <summary>
    /// ViewModel for a quad-view tile holding one or more child <see cref="TileViewModel"/>s.
    /// </summary>
    public class QuadTileViewModel : BindableBase, IIdentifiable<int>
    {
        private int _sourceId;
        private string _sourceName;
        private bool _isFull;
        private Thickness _borderThickness;

        /// <summary>
        /// Id has a plain setter and raises no change notification, unlike the other properties.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The source ID of the input assigned to this tile (read/write).
        /// </summary>
        public int SourceId
        {
            get => _sourceId;
            // SetProperty raises PropertyChanged only when the value actually changes.
            set => SetProperty(ref _sourceId, value);
        }

        /// <summary>
        /// Display name of the source.
        /// </summary>
        public string SourceName
        {
            get => _sourceName;
            set => SetProperty(ref _sourceName, value);
        }

        /// <summary>
        /// Whether this tile is shown in full-screen mode.
        /// </summary>
        public bool IsFull
        {
            get => _isFull;
            set => SetProperty(ref _isFull, value);
        }

        /// <summary>Border thickness of the tile.</summary>
        public Thickness BorderThickness
        {
            get => _borderThickness;
            set => SetProperty(ref _borderThickness, value);
        }

        /// <summary>
        /// Child tiles.
        /// </summary>
        public ObservableCollection<TileViewModel> Tiles { get; } = new ObservableCollection<TileViewModel>();

        /// <summary>
        /// The tile starts with no source, an empty Tiles collection and a default (zero) border.
        /// </summary>
        public QuadTileViewModel(int id)
        {
            Id = id;
        }
    }
}
