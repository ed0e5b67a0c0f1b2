/*
 * Holds the bindable state of one quarter tile: its source id and name, highlight, whether it
 * shows its own source (IsSingle), and its border. Properties go through Prism's SetProperty,
 * which raises PropertyChanged only when the value actually changes. Id is a plain property set at
 * construction, and TiledOutputViewModel matches it against config quarter ids.
 */
using Prism.Mvvm;
using System.Windows;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    public class TileViewModel : BindableBase, IIdentifiable<int>
    {
        int _sourceId;
        string _sourceName;
        bool _isHighlighted;
        bool _isSingle;
        Thickness _borderThickness;

        public int Id { get; set; }
        public int SourceId
        {
            get => _sourceId;
            set => SetProperty(ref _sourceId, value);
        }
        public string SourceName
        {
            get => _sourceName;
            set => SetProperty(ref _sourceName, value);
        }
        public bool IsHighlighted
        {
            get => _isHighlighted;
            set => SetProperty(ref _isHighlighted, value);
        }
        public bool IsSingle
        {
            get => _isSingle;
            set => SetProperty(ref _isSingle, value);
        }
        public Thickness BorderThickness
        {
            get => _borderThickness;
            set => SetProperty(ref _borderThickness, value);
        }
        public TileViewModel(int id)
        {
            Id = id;
        }
    }
}
