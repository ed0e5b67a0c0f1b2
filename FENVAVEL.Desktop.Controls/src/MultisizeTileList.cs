/*
 * Shows a tile list built on RadTileView, whose tiles take one of three preset sizes and whose
 * column count is recomputed from the control's width and the chosen size. The list-level size
 * settings are copied onto each MultisizeTileListItem container when it is prepared, and again
 * onto every generated container whenever they change. Each such change, a resize of the control
 * and changes to IsFreeFlowing or AreItemsExpanded all lead to UpdateColumnsCount. After tiles are
 * moved, the new data order goes to ItemsReorderedCommand if a drag entered the control first;
 * otherwise the view is refreshed and RestoreItemOrderCommand runs. Double-clicking a tile raises
 * ItemDoubleClickEvent with that tile's DataContext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;


using Telerik.Windows;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Controls
{
    [TemplatePart(Name = PART_GridViewButton, Type = typeof(ButtonBase))]
    [TemplatePart(Name = PART_ListViewButton, Type = typeof(ButtonBase))]
    public class MultisizeTileList : RadTileView
    {
        public const string PART_GridViewButton = "PART_GridViewButton";
        public const string PART_ListViewButton = "PART_ListViewButton";

        public static readonly DependencyProperty TileItemStyleProperty =
            DependencyProperty.Register("TileItemStyle", typeof(Style), typeof(MultisizeTileList), new PropertyMetadata());

        public static readonly DependencyProperty TileHeaderTemplateProperty =
            DependencyProperty.Register("TileHeaderTemplate", typeof(DataTemplate), typeof(MultisizeTileList), new PropertyMetadata(null));

        public static readonly DependencyProperty TileContentTemplateProperty =
            DependencyProperty.Register("TileContentTemplate", typeof(DataTemplate), typeof(MultisizeTileList), new PropertyMetadata(null));

        public static readonly DependencyProperty AddItemCommandProperty =
            DependencyProperty.Register("AddItemCommand", typeof(ICommand), typeof(MultisizeTileList), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to true and binds two-way, so a bound view model sees it flip to false when the
        /// list-view button is clicked and back to true when ItemSize changes.
        /// </summary>
        public static readonly DependencyProperty IsFreeFlowingProperty =
            DependencyProperty.Register("IsFreeFlowing", typeof(bool), typeof(MultisizeTileList), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsFreeFlowingPropertyChanged));

        public static readonly DependencyProperty AreItemsExpandedProperty =
            DependencyProperty.Register("AreItemsExpanded", typeof(bool), typeof(MultisizeTileList), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnAreItemsExpandedPropertyChanged));

        /// <summary>
        /// Kept apart from ItemsSource; its callback only moves the CollectionChanged subscription
        /// from the old collection to the new one.
        /// </summary>
        public static readonly DependencyProperty ItemsCollectionProperty =
            DependencyProperty.Register("ItemsCollection", typeof(IEnumerable), typeof(MultisizeTileList), new PropertyMetadata(new PropertyChangedCallback(OnItemsCollectionChanged)));

        public static readonly DependencyProperty DragTemplateProperty =
            DependencyProperty.Register("DragTemplate", typeof(DataTemplate), typeof(MultisizeTileList), new PropertyMetadata(null));

        public static readonly DependencyProperty SourceDragInitializedCommandProperty =
            DependencyProperty.Register("SourceDragInitializedCommand", typeof(ICommand), typeof(MultisizeTileList), new PropertyMetadata(null));

        public static readonly DependencyProperty DeleteKeyCommandProperty =
            DependencyProperty.Register("DeleteKeyCommand", typeof(ICommand), typeof(MultisizeTileList), new PropertyMetadata(null));

        public static readonly DependencyProperty ItemsReorderedCommandProperty =
            DependencyProperty.Register("ItemsReorderedCommand", typeof(ICommand), typeof(MultisizeTileList), new PropertyMetadata(null));

        public static readonly DependencyProperty RestoreItemOrderCommandProperty =
            DependencyProperty.Register("RestoreItemOrderCommand", typeof(ICommand), typeof(MultisizeTileList), new PropertyMetadata(null));

        /// <summary>
        /// Picks which of the three Size properties below supplies the tile dimensions used by the
        /// layout arithmetic in UpdateColumnsCount.
        /// </summary>
        public static readonly DependencyProperty ItemSizeProperty =
            DependencyProperty.Register("ItemSize", typeof(ContentSize), typeof(MultisizeTileList), new PropertyMetadata(ContentSize.Medium, OnItemSizeChanged));

        public static readonly DependencyProperty SmallItemSizeProperty =
            DependencyProperty.Register("SmallItemSize", typeof(Size), typeof(MultisizeTileList), new PropertyMetadata(new Size(100, 100), OnSmallItemSizeChanged));

        public static readonly DependencyProperty MediumItemSizeProperty =
            DependencyProperty.Register("MediumItemSize", typeof(Size), typeof(MultisizeTileList), new PropertyMetadata(new Size(200, 200), OnMediumItemSizeChanged));

        public static readonly DependencyProperty LargeItemSizeProperty =
            DependencyProperty.Register("LargeItemSize", typeof(Size), typeof(MultisizeTileList), new PropertyMetadata(new Size(300, 300), OnLargeItemSizeChanged));

        /// <summary>
        /// Set to this control in BindXamlElements, so it stays null until the template is applied
        /// and serves as an "already applied" marker.
        /// </summary>
        private RadTileView _radTileView;
        private ButtonBase _listViewButton;
        /// <summary>
        /// True between OnDragEnter and the next OnDragLeave or tile position change;
        /// OnTilesPositionChanged reads it to tell a drag reorder from any other position change.
        /// </summary>
        private bool _isMouseOver;

        public event EventHandler<ItemDoubleClickEventArgs> ItemDoubleClickEvent;

        public Style TileItemStyle
        {
            get { return (Style)GetValue(TileItemStyleProperty); }
            set { SetValue(TileItemStyleProperty, value); }
        }

        public DataTemplate TileHeaderTemplate
        {
            get { return (DataTemplate)GetValue(TileHeaderTemplateProperty); }
            set { SetValue(TileHeaderTemplateProperty, value); }
        }

        public DataTemplate TileContentTemplate
        {
            get { return (DataTemplate)GetValue(TileContentTemplateProperty); }
            set { SetValue(TileContentTemplateProperty, value); }
        }

        public ICommand AddItemCommand
        {
            get { return (ICommand)GetValue(AddItemCommandProperty); }
            set { SetValue(AddItemCommandProperty, value); }
        }

        public bool IsFreeFlowing
        {
            get { return (bool)GetValue(IsFreeFlowingProperty); }
            set { SetValue(IsFreeFlowingProperty, value); }
        }

        public bool AreItemsExpanded
        {
            get { return (bool)GetValue(AreItemsExpandedProperty); }
            set { SetValue(AreItemsExpandedProperty, value); }
        }

        public IEnumerable ItemsCollection
        {
            get { return (IEnumerable)GetValue(ItemsCollectionProperty); }
            set { SetValue(ItemsCollectionProperty, value); }
        }

        public DataTemplate DragTemplate
        {
            get { return (DataTemplate)GetValue(DragTemplateProperty); }
            set { SetValue(DragTemplateProperty, value); }
        }

        public ICommand SourceDragInitializedCommand
        {
            get { return (ICommand)GetValue(SourceDragInitializedCommandProperty); }
            set { SetValue(SourceDragInitializedCommandProperty, value); }
        }

        public ICommand DeleteKeyCommand
        {
            get { return (ICommand)GetValue(DeleteKeyCommandProperty); }
            set { SetValue(DeleteKeyCommandProperty, value); }
        }

        public ICommand ItemsReorderedCommand
        {
            get { return (ICommand)GetValue(ItemsReorderedCommandProperty); }
            set { SetValue(ItemsReorderedCommandProperty, value); }
        }

        public ICommand RestoreItemOrderCommand
        {
            get { return (ICommand)GetValue(RestoreItemOrderCommandProperty); }
            set { SetValue(RestoreItemOrderCommandProperty, value); }
        }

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

        /// <summary>
        /// Makes WPF look up the theme style keyed to this type rather than the RadTileView style,
        /// which is where the PART_ buttons come from.
        /// </summary>
        static MultisizeTileList()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MultisizeTileList), new FrameworkPropertyMetadata(typeof(MultisizeTileList)));
        }

        private static void OnIsFreeFlowingPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            MultisizeTileList multislizetilelist = sender as MultisizeTileList;
            multislizetilelist.UpdateColumnsCount();
        }

        private static void OnAreItemsExpandedPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            MultisizeTileList multislizetilelist = sender as MultisizeTileList;
            multislizetilelist.UpdateColumnsCount();
        }

        /// <summary>
        /// Detaching from the old collection first stops a replaced collection from still notifying
        /// this list; values that don't implement INotifyCollectionChanged are simply not observed.
        /// </summary>
        private static void OnItemsCollectionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            MultisizeTileList multisizetilelist = sender as MultisizeTileList;
            if (multisizetilelist != null)
            {
                INotifyCollectionChanged oldCollection = e.OldValue as INotifyCollectionChanged;
                if (oldCollection != null)
                    oldCollection.CollectionChanged -= multisizetilelist.ItemsCollection_CollectionChanged;

                INotifyCollectionChanged newCollection = e.NewValue as INotifyCollectionChanged;
                if (newCollection != null)
                    newCollection.CollectionChanged += multisizetilelist.ItemsCollection_CollectionChanged;
            }
        }

        /// <summary>
        /// Applies the new size to existing containers and recounts columns, then switches back to
        /// the expanded, free-flowing layout; those setters only fire their own callbacks when the
        /// value actually changes.
        /// </summary>
        private static void OnItemSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            MultisizeTileList multisizetilelist = sender as MultisizeTileList;
            if (multisizetilelist != null)
            {
                UpdateValueOnItem(sender, MultisizeTileListItem.ItemSizeProperty, ItemSizeProperty);
                
                multisizetilelist.AreItemsExpanded = true;
                multisizetilelist.IsFreeFlowing = true;
            }
        }

        private static void OnSmallItemSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateValueOnItem(sender, MultisizeTileListItem.SmallItemSizeProperty, SmallItemSizeProperty);
        }

        private static void OnMediumItemSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateValueOnItem(sender, MultisizeTileListItem.MediumItemSizeProperty, MediumItemSizeProperty);
        }

        private static void OnLargeItemSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateValueOnItem(sender, MultisizeTileListItem.LargeItemSizeProperty, LargeItemSizeProperty);
        }

        /// <summary>
        /// Only containers the generator has already created are updated here; items without a
        /// container yet get the same values later in PrepareContainerForItemOverride, so both
        /// paths must copy the same set of properties.
        /// </summary>
        private static void UpdateValueOnItem(DependencyObject sender, DependencyProperty propertyToUpdate,
            DependencyProperty originProperty)
        {
            MultisizeTileList multisizetilelist = sender as MultisizeTileList;
            if (multisizetilelist != null)
            {
                ItemCollection items = multisizetilelist.Items;
                foreach (var item in items)
                {
                    // ContainerFromItem returns null for items that have no generated container,
                    // which is why the null check follows.
                    DependencyObject MultisizeTileListItem = multisizetilelist.ItemContainerGenerator.ContainerFromItem(item);
                    if (MultisizeTileListItem != null)
                        MultisizeTileListItem.SetValue(propertyToUpdate, multisizetilelist.GetValue(originProperty));
                }
                
                // The width or height of a tile may just have changed, so the column count is
                // recalculated from the new value.
                multisizetilelist.UpdateColumnsCount();
            }
        }

        private void ItemsCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_radTileView != null)
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                { }
            }
        }

        private static void OnSelectedItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            MultisizeTileList multisizetilelist = sender as MultisizeTileList;
            if (multisizetilelist != null)
            {
                if (multisizetilelist._radTileView != null)
                {
                    if (multisizetilelist._radTileView.SelectedItem != null)
                    {
                        RadTileViewItem radTileViewItem = multisizetilelist._radTileView.ItemContainerGenerator.ContainerFromItem(multisizetilelist._radTileView.SelectedItem) as RadTileViewItem;
                        if (radTileViewItem != null)
                        {
                            radTileViewItem.SetValue(RadTileViewItem.IsSelectedProperty, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// BindXamlElements needs the template applied by the base call to find the list-view
        /// button.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            BindXamlElements();
            
            // The tiles' position changes are handled only once the template has been applied.
            base.TilesPositionChanged += OnTilesPositionChanged;
        }

        /// <summary>
        /// Copies the list's current size settings onto the new container before the base
        /// preparation runs, so the tile is laid out at the list's size from the start.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            MultisizeTileListItem tileItem = (MultisizeTileListItem)element;
            if (tileItem != null)
            {
                tileItem.ItemSize = ItemSize;
                tileItem.SmallItemSize = SmallItemSize;
                tileItem.MediumItemSize = MediumItemSize;
                tileItem.LargeItemSize = LargeItemSize;

                // Paired with the removal in ClearContainerForItemOverride so a container reused
                // for another item does not carry a second handler.
                tileItem.MouseDoubleClick += MultisizeTileItem_MouseDoubleClick;
            }
            base.PrepareContainerForItemOverride(element, item);
        }

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            MultisizeTileListItem multisizetileItem = (MultisizeTileListItem)element;
            if (multisizetileItem != null)
            {
                multisizetileItem.MouseDoubleClick -= MultisizeTileItem_MouseDoubleClick;
            }

            base.ClearContainerForItemOverride(element, item);
        }

        private void MultisizeTileItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OnItemDoubleClick(sender, e);
        }

        /// <summary>
        /// The handler is copied to a local first so the null check and the call use the same
        /// delegate, even if a subscriber detaches in between.
        /// </summary>
        private void OnItemDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var itemDoubleClickEvent = ItemDoubleClickEvent;
            var tileItem = sender as MultisizeTileListItem;
            if (itemDoubleClickEvent != null && tileItem != null)
            {
                ItemDoubleClickEventArgs eventArgs = new ItemDoubleClickEventArgs();
                eventArgs.Item = tileItem.DataContext;
                itemDoubleClickEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// Every container is a MultisizeTileListItem, which the casts in
        /// PrepareContainerForItemOverride and ClearContainerForItemOverride rely on.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MultisizeTileListItem();
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            // Marks that a drag is over this control, so the next tile position change is treated
            // as a user reorder.
            _isMouseOver = true;
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            base.OnDragLeave(e);
            // Clearing the flag when the drag leaves sends a later position change down the
            // restore path instead.
            _isMouseOver = false;
        }

        private void RadTileView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateColumnsCount();
        }
        
        /// <summary>
        /// Reads the tile order after a move and reports it. With a drag in progress, containers
        /// are sorted by Position and their DataContexts form the new order, so items without a
        /// generated container are left out. Otherwise the items view is refreshed and the restore
        /// command runs with a null parameter. In both cases the routed event is marked handled so
        /// it stops here.
        /// </summary>
        protected virtual void OnTilesPositionChanged(object sender, RadRoutedEventArgs e)
        {
            MultisizeTileList multisizetilelist = (MultisizeTileList)sender;
            if (multisizetilelist._isMouseOver)
            {
                // Reset at once so only one position change is reported per drag.
                multisizetilelist._isMouseOver = false;
                var reorderedItems = new List<object>(multisizetilelist.Items.Count);
                var tileItems = new List<RadTileViewItem>(multisizetilelist.Items.Count);
                foreach (var item in multisizetilelist.Items)
                {
                    var tileViewItem = (RadTileViewItem)multisizetilelist.ItemContainerGenerator.ContainerFromItem(item);
                    if (tileViewItem != null)
                    {
                        tileItems.Add(tileViewItem);
                    }
                }

                // Position is the tile's slot in the layout, so sorting by it gives the data in
                // on-screen order; for example tiles A, B and C with positions 2, 0 and 1 give [B,
                // C, A].
                tileItems = tileItems.OrderBy(x => x.Position).ToList();
                foreach (var tileItem in tileItems)
                {
                    reorderedItems.Add(tileItem.DataContext);
                }

                if (multisizetilelist.ItemsReorderedCommand != null && multisizetilelist.ItemsReorderedCommand.CanExecute(reorderedItems))
                {
                    multisizetilelist.ItemsReorderedCommand.Execute(reorderedItems);
                }
            }
            else
            {
                // Refresh rebuilds the view from the items source, putting the tiles back in
                // collection order before the restore command runs.
                multisizetilelist.Items.Refresh();
                if (multisizetilelist.RestoreItemOrderCommand != null && multisizetilelist.RestoreItemOrderCommand.CanExecute(null))
                {
                    multisizetilelist.RestoreItemOrderCommand.Execute(null);
                }
            }

            e.Handled = true;
        }
        
        /// <summary>
        /// Fits as many whole tiles into a row as the width allows and, if the rows would be taller
        /// than the control, counts again with the scrollbar width taken off. Example with medium
        /// tiles of 200 by 200, ActualWidth 620, ActualHeight 500 and 7 items: (620 - 12) / 200 =
        /// 3.04 gives 3 columns, 7 / 3 rounds up to 3 rows, 3 × 200 + 12 = 612 exceeds 500, so (620
        /// - 29) / 200 = 2.955 gives 2 columns.
        /// </summary>
        private void UpdateColumnsCount()
        {
            if (IsFreeFlowing)
            {
                int columnsCount = (int)((this.ActualWidth - 12) / GetCurrentItemWidth());  // 12 is the icons width from top right (three small icons to manage a tile)
                if (columnsCount > 0)
                {
                    // Integer division rounded up: a partly filled last row still counts as a row.
                    int lines = this.Items.Count % columnsCount == 0 ? this.Items.Count / columnsCount : (this.Items.Count / columnsCount) + 1;
                    if ((GetCurrentItemHeight() * lines) + 12 > this.ActualHeight) // 12 is the icons height from top right (three small icons to manage a tile)
                        columnsCount = (int)((this.ActualWidth - 29/*without scrollbar*/) / GetCurrentItemWidth());
                }
                // Clamped to at least one column, for example before layout when ActualWidth is 0
                // and the division gives a negative count.
                this.ColumnsCount = (columnsCount >= 1) ? columnsCount : 1;
            }
            else
            {
                // When not free-flowing, the tiles are stacked in a single column.
                this.ColumnsCount = 1;
            }
        }

        /// <summary>
        /// Returns the width of the size chosen by ItemSize; any other value falls back to the
        /// medium width set before the switch.
        /// </summary>
        private double GetCurrentItemWidth()
        {
            double currentItemWidth = MediumItemSize.Width;
            switch (ItemSize)
            {
                case ContentSize.Small:
                    currentItemWidth = SmallItemSize.Width;
                    break;
                case ContentSize.Medium:
                    currentItemWidth = MediumItemSize.Width;
                    break;
                case ContentSize.Large:
                    currentItemWidth = LargeItemSize.Width;
                    break;
            }
            return currentItemWidth;
        }

        /// <summary>
        /// Same choice as GetCurrentItemWidth but for height, with the same medium fallback.
        /// </summary>
        private double GetCurrentItemHeight()
        {
            double currentItemHeight = MediumItemSize.Height;
            switch (ItemSize)
            {
                case ContentSize.Small:
                    currentItemHeight = SmallItemSize.Height;
                    break;
                case ContentSize.Medium:
                    currentItemHeight = MediumItemSize.Height;
                    break;
                case ContentSize.Large:
                    currentItemHeight = LargeItemSize.Height;
                    break;
            }
            return currentItemHeight;
        }

        /// <summary>
        /// The button part is optional: if the template has no PART_ListViewButton, the cast yields
        /// null and no click handler is attached.
        /// </summary>
        private void BindXamlElements()
        {
            _radTileView = this;
            // Any change in the control's size leads to a new column count through
            // RadTileView_SizeChanged.
            _radTileView.SizeChanged += RadTileView_SizeChanged;

            _listViewButton = GetTemplateChild(PART_ListViewButton) as ButtonBase;
            if (_listViewButton != null) _listViewButton.Click += ListViewButton_Click;
        }

        /// <summary>
        /// Both flags bind two-way, so the switch to list view also reaches any bound view model;
        /// setting IsFreeFlowing to false makes its callback set ColumnsCount to 1.
        /// </summary>
        private void ListViewButton_Click(object sender, RoutedEventArgs e)
        {
            this.IsFreeFlowing = false;
            this.AreItemsExpanded = false;
        }
    }
}
