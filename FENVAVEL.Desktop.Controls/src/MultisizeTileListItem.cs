/*
 * A tile with four WPF dependency properties: which of three size steps it uses, and the size of
 * each step. The static constructor points the default style key at this type, so WPF looks up a
 * theme style keyed to MultisizeTileListItem rather than reusing RadTileViewItem's style.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Controls
{
    /// <summary>
    /// Tile of a MultisizeTileList. The list copies its size settings into each tile; the tile's
    /// template picks the size that ItemSize names.
    /// </summary>
    public class MultisizeTileListItem : RadTileViewItem
    {
        /// <summary>
        /// Defaults to ContentSize.Medium, so a tile that is never given an ItemSize reports
        /// Medium.
        /// </summary>
        public static readonly DependencyProperty ItemSizeProperty =
            DependencyProperty.Register("ItemSize", typeof(ContentSize), typeof(MultisizeTileListItem), new PropertyMetadata(ContentSize.Medium));

        /// <summary>
        /// The defaults grow in steps of 100 device-independent units per side: small is 100 by
        /// 100, medium 200 by 200, and large 300 by 300.
        /// </summary>
        public static readonly DependencyProperty SmallItemSizeProperty =
            DependencyProperty.Register("SmallItemSize", typeof(Size), typeof(MultisizeTileListItem), new PropertyMetadata(new Size(100, 100)));

        public static readonly DependencyProperty MediumItemSizeProperty =
            DependencyProperty.Register("MediumItemSize", typeof(Size), typeof(MultisizeTileListItem), new PropertyMetadata(new Size(200, 200)));

        public static readonly DependencyProperty LargeItemSizeProperty =
            DependencyProperty.Register("LargeItemSize", typeof(Size), typeof(MultisizeTileListItem), new PropertyMetadata(new Size(300, 300)));

        static MultisizeTileListItem()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MultisizeTileListItem), new FrameworkPropertyMetadata(typeof(MultisizeTileListItem)));
        }

        /// <summary>
        /// These CLR wrappers only call GetValue and SetValue. Bindings, styles and templates set
        /// the dependency property directly, so any logic added to a wrapper would be bypassed by
        /// them.
        /// </summary>
        public ContentSize ItemSize
        {
            get { return (ContentSize)GetValue(ItemSizeProperty); }
            set { SetValue(ItemSizeProperty, value); }
        }

        public Size SmallItemSize
        {
            get { return (Size)GetValue(SmallItemSizeProperty); }
            set { SetValue(SmallItemSizeProperty, value); }
        }

        public Size MediumItemSize
        {
            get { return (Size)GetValue(MediumItemSizeProperty); }
            set { SetValue(MediumItemSizeProperty, value); }
        }

        public Size LargeItemSize
        {
            get { return (Size)GetValue(LargeItemSizeProperty); }
            set { SetValue(LargeItemSizeProperty, value); }
        }
    }
}
