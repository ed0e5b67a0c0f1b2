// Stand-in for Telerik UI for WPF (not served): the tile view members the desktop controls use; tiles are laid out in a UniformGrid of ColumnsCount columns.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public partial class RadTileView
    {
        public static readonly DependencyProperty ColumnsCountProperty =
            DependencyProperty.Register(nameof(ColumnsCount), typeof(int), typeof(RadTileView), new PropertyMetadata(1));

        public RadTileView()
        {
            var panel = new FrameworkElementFactory(typeof(UniformGrid));
            panel.SetBinding(UniformGrid.ColumnsProperty, new Binding(nameof(ColumnsCount)) { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(RadTileView), 1) });
            ItemsPanel = new ItemsPanelTemplate(panel);
        }

        public int ColumnsCount
        {
            get => (int)GetValue(ColumnsCountProperty);
            set => SetValue(ColumnsCountProperty, value);
        }

        /// <summary>Raised when tiles are dragged to new positions (the stand-in has no tile dragging).</summary>
        public event System.EventHandler<RadRoutedEventArgs> TilesPositionChanged;
    }

    public partial class RadTileViewItem
    {
        /// <summary>The tile's place in the view's order.</summary>
        public int Position => ItemsControl.ItemsControlFromItemContainer(this)?.ItemContainerGenerator.IndexFromContainer(this) ?? -1;
    }
}
