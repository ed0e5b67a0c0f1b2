/*
 * Shows items as sockets in a ListBox and sizes each item container so that NumberOfColumns by
 * NumberOfRows of them fill the visible scroll viewport, with one heading collection per axis that
 * tracks the counts and marks the selected row and column. OnApplyTemplate builds the headings and
 * caches the template parts. ResizeContainer reads the cached ScrollViewer, heading presenters and
 * border, and runs when a container is prepared, when either count changes and when the viewport
 * size changes. Each prepared SocketedListItem has its move and drop events routed here and
 * re-raised as ItemChangedSocketsEvent and ItemDroppedOnSocketEvent, with this list as the sender.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FENVAVEL.Desktop.Extensions;
using Telerik.Windows.DragDrop;

namespace FENVAVEL.Desktop.Controls
{
    [TemplatePart(Name = ItemsPresenterTemplateName, Type = typeof(ItemsPresenter))]
    public class SocketedList : ListBox
    {
        #region Private Fields
        private const string ItemsPresenterTemplateName = "PART_ItemsPresenter";
        private const string ColumnHeadingsPresenterTemplateName = "PART_ColumnHeadingsPresenter";
        private const string RowHeadingsPresenterTemplateName = "PART_RowHeadingsPresenter";
        private const string ScrollViewerTemplateName = "PART_ScrollViewer";
        private const string ItemsPresenterBorderTemplateName = "PART_ItemsPresenterBorder";
        /// <summary>
        /// Cached in OnApplyTemplate; ResizeContainer reads the viewport size, heading sizes and
        /// paddings from these, so resizing depends on the template having been applied.
        /// </summary>
        private ItemsPresenter _itemsPresenter;
        private ItemsControl _columnHeadingsPresenter;
        private ItemsControl _rowHeadingsPresenter;
        private ScrollViewer _scrollviewer;
        private Border _itemsPresenterBorder;
        #endregion

        #region Dependency Properties
        public static readonly DependencyProperty ItemsSourceWithPlaceholdersProperty =
            DependencyProperty.Register("ItemsSourceWithPlaceholders", typeof(IEnumerable), typeof(SocketedList), new PropertyMetadata(null));

        public static readonly DependencyProperty PositionPropertyNameProperty =
            DependencyProperty.Register("PositionPropertyName", typeof(string), typeof(SocketedList), new PropertyMetadata(null));

        public static readonly DependencyProperty NumberOfColumnsProperty =
            DependencyProperty.Register("NumberOfColumns", typeof(int), typeof(SocketedList), new PropertyMetadata(0, HandleNumberOfColumnsPropertyChanged));

        public static readonly DependencyProperty NumberOfRowsProperty =
            DependencyProperty.Register("NumberOfRows", typeof(int), typeof(SocketedList), new PropertyMetadata(0, HandleNumberOfRowsPropertyChanged));

        public static readonly DependencyProperty MinItemWidthProperty =
                DependencyProperty.Register("MinItemWidth", typeof(int), typeof(SocketedList), new PropertyMetadata(0));

        public static readonly DependencyProperty MinItemHeightProperty =
                DependencyProperty.Register("MinItemHeight", typeof(int), typeof(SocketedList), new PropertyMetadata(0));

        public static readonly DependencyProperty RowHeadingsProperty =
            DependencyProperty.Register("RowHeadings", typeof(Collection<SelectableHeading>), typeof(SocketedList), new PropertyMetadata(null));

        public static readonly DependencyProperty ColumnHeadingsProperty =
            DependencyProperty.Register("ColumnHeadings", typeof(Collection<SelectableHeading>), typeof(SocketedList), new PropertyMetadata(null));

        /// <summary>
        /// The default of -1 means no heading is selected; setting either index moves the
        /// IsSelected flag between the headings of that axis.
        /// </summary>
        public static readonly DependencyProperty SelectedColumnIndexProperty =
            DependencyProperty.Register("SelectedColumnIndex", typeof(int), typeof(SocketedList), new PropertyMetadata(-1, HandleSelectedColumnIndexChanged));

        public static readonly DependencyProperty SelectedRowIndexProperty =
            DependencyProperty.Register("SelectedRowIndex", typeof(int), typeof(SocketedList), new PropertyMetadata(-1, HandleSelectedRowIndexChanged));

        public static readonly DependencyProperty DragVisualTemplateProperty =
                DependencyProperty.Register("DragVisualTemplate", typeof(DataTemplate), typeof(SocketedList), new PropertyMetadata(null));

        public IEnumerable ItemsSourceWithPlaceholders
        {
            get { return (IEnumerable)GetValue(ItemsSourceWithPlaceholdersProperty); }
            private set { SetValue(ItemsSourceWithPlaceholdersProperty, value); }
        }

        public string PositionPropertyName
        {
            get { return (string)GetValue(PositionPropertyNameProperty); }
            set { SetValue(PositionPropertyNameProperty, value); }
        }

        public int NumberOfColumns
        {
            get { return (int)GetValue(NumberOfColumnsProperty); }
            set { SetValue(NumberOfColumnsProperty, value); }
        }

        public int NumberOfRows
        {
            get { return (int)GetValue(NumberOfRowsProperty); }
            set { SetValue(NumberOfRowsProperty, value); }
        }

        public int MinItemWidth
        {
            get { return (int)GetValue(MinItemWidthProperty); }
            set { SetValue(MinItemWidthProperty, value); }
        }

        public int MinItemHeight
        {
            get { return (int)GetValue(MinItemHeightProperty); }
            set { SetValue(MinItemHeightProperty, value); }
        }

        /// <summary>
        /// Both heading collections are replaced with fresh ObservableCollections on every template
        /// application, so bindings should go through these properties rather than keep an earlier
        /// collection.
        /// </summary>
        public Collection<SelectableHeading> RowHeadings
        {
            get { return (Collection<SelectableHeading>)GetValue(RowHeadingsProperty); }
            private set { SetValue(RowHeadingsProperty, value); }
        }

        public Collection<SelectableHeading> ColumnHeadings
        {
            get { return (Collection<SelectableHeading>)GetValue(ColumnHeadingsProperty); }
            private set { SetValue(ColumnHeadingsProperty, value); }
        }

        public int SelectedColumnIndex
        {
            get { return (int)GetValue(SelectedColumnIndexProperty); }
            set { SetValue(SelectedColumnIndexProperty, value); }
        }

        public int SelectedRowIndex
        {
            get { return (int)GetValue(SelectedRowIndexProperty); }
            set { SetValue(SelectedRowIndexProperty, value); }
        }

        public DataTemplate DragVisualTemplate
        {
            get { return (DataTemplate)GetValue(DragVisualTemplateProperty); }
            set { SetValue(DragVisualTemplateProperty, value); }
        }
        #endregion        

        public event EventHandler<ItemChangedSocketsEventArgs> ItemChangedSocketsEvent;
        public event EventHandler<ItemDroppedOnSocketEventArgs> ItemDroppedOnSocketEvent;

        static SocketedList()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SocketedList), new FrameworkPropertyMetadata(typeof(SocketedList)));
        }

        #region DependencyProperty Handlers
        /// <summary>
        /// Resizes first, then appends headings at the end or removes them from the end until the
        /// count matches, so existing headings keep their places and IsSelected flags. Going from 3
        /// to 5 columns appends headings for indices 3 and 4 through ToAlphaCoordinate; going back
        /// to 2 removes the last three. Before OnApplyTemplate creates the headings, only the
        /// resize happens.
        /// </summary>
        private static void HandleNumberOfColumnsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SocketedList).ResizeAllContainers();

            if (((SocketedList)d).ColumnHeadings != null)
            {
                while (((SocketedList)d).ColumnHeadings.Count < ((SocketedList)d).NumberOfColumns)
                    ((SocketedList)d).ColumnHeadings.Add(new SelectableHeading() { Heading = ((SocketedList)d).ColumnHeadings.Count.ToAlphaCoordinate() });

                while (((SocketedList)d).ColumnHeadings.Count > ((SocketedList)d).NumberOfColumns)
                    ((SocketedList)d).ColumnHeadings.RemoveAt(((SocketedList)d).ColumnHeadings.Count - 1);
            }
        }

        /// <summary>
        /// Same steps as the column handler, but row headings are one-based numbers: each new
        /// heading takes Count + 1, so growing from 2 to 4 rows appends "3" and "4".
        /// </summary>
        private static void HandleNumberOfRowsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SocketedList).ResizeAllContainers();

            if (((SocketedList)d).RowHeadings != null)
            {
                while (((SocketedList)d).RowHeadings.Count < ((SocketedList)d).NumberOfRows)
                    ((SocketedList)d).RowHeadings.Add(new SelectableHeading() { Heading = (((SocketedList)d).RowHeadings.Count + 1).ToString() });

                while (((SocketedList)d).RowHeadings.Count > ((SocketedList)d).NumberOfRows)
                    ((SocketedList)d).RowHeadings.RemoveAt(((SocketedList)d).RowHeadings.Count - 1);
            }
        }

        /// <summary>
        /// Clears every selected column heading, then marks the one at the new index; a negative
        /// index, such as the default -1, only clears. While ColumnHeadings is still null nothing
        /// happens here, and OnApplyTemplate applies the value instead.
        /// </summary>
        private static void HandleSelectedColumnIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sender = d as SocketedList;
            if (sender != null && sender.ColumnHeadings != null)
            {
                int selectedColumnIndex = (int)e.NewValue;

                foreach (var column in sender.ColumnHeadings.Where(x => x.IsSelected).ToList())
                {
                    column.IsSelected = false;
                }

                // The index is used directly, so any non-negative value must be below
                // ColumnHeadings.Count.
                if (selectedColumnIndex >= 0)
                    sender.ColumnHeadings[selectedColumnIndex].IsSelected = true;
            }
        }

        /// <summary>
        /// Row counterpart of the column handler: clears every selected row heading, then marks
        /// RowHeadings[index] when the index is not negative; such an index must be below
        /// RowHeadings.Count.
        /// </summary>
        private static void HandleSelectedRowIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sender = d as SocketedList;
            if(sender != null && sender.RowHeadings != null)
            {
                int selectedRowIndex = (int)e.NewValue;

                foreach (var row in sender.RowHeadings.Where(x => x.IsSelected).ToList())
                {
                    row.IsSelected = false;
                }

                if (selectedRowIndex >= 0)
                    sender.RowHeadings[selectedRowIndex].IsSelected = true;
            }
        }
        #endregion

        public override void OnApplyTemplate()
        {
            //must initialize headings before applying template so that headings will be available as bindings
            ColumnHeadings = InitializeColumnHeadings();
            RowHeadings = InitializeRowHeadings();
            // The change handlers ignored any index set while the headings were null, so the
            // indices are applied here; the range checks let an out-of-range index leave
            // everything unselected.
            if (SelectedColumnIndex >= 0 && SelectedColumnIndex < ColumnHeadings.Count)
                ColumnHeadings[SelectedColumnIndex].IsSelected = true;
            if (SelectedRowIndex >= 0 && SelectedRowIndex < RowHeadings.Count)
                RowHeadings[SelectedRowIndex].IsSelected = true;

            base.OnApplyTemplate();

            _scrollviewer = GetTemplateChild(ScrollViewerTemplateName) as ScrollViewer;
            _itemsPresenter = GetTemplateChild(ItemsPresenterTemplateName) as ItemsPresenter;
            _columnHeadingsPresenter = GetTemplateChild(ColumnHeadingsPresenterTemplateName) as ItemsControl;
            _rowHeadingsPresenter = GetTemplateChild(RowHeadingsPresenterTemplateName) as ItemsControl;
            _itemsPresenterBorder = GetTemplateChild(ItemsPresenterBorderTemplateName) as Border;

            // Each template application adds a subscription to whichever ScrollViewer the template
            // now holds.
            _scrollviewer.ScrollChanged += Scrollviewer_ScrollChanged;
        }
    

        #region Private Methods
        /// <summary>
        /// Builds a fresh collection with NumberOfColumns headings, each labelled from its
        /// zero-based index through ToAlphaCoordinate; a count of zero or less gives an empty
        /// collection.
        /// </summary>
        private ObservableCollection<SelectableHeading> InitializeColumnHeadings()
        {
            var headings = new ObservableCollection<SelectableHeading>();
            while (headings.Count < this.NumberOfColumns)
                headings.Add(new SelectableHeading() { Heading = headings.Count.ToAlphaCoordinate() });

            return headings;
        }

        /// <summary>
        /// Row counterpart: heading i is labelled i + 1, so three rows give "1", "2" and "3".
        /// </summary>
        private ObservableCollection<SelectableHeading> InitializeRowHeadings()
        {
            var headings = new ObservableCollection<SelectableHeading>();
            while (headings.Count < this.NumberOfRows)
                headings.Add(new SelectableHeading() { Heading = (headings.Count + 1).ToString() });

            return headings;
        }

        /// <summary>
        /// Builds a drag payload that carries the dragged container itself under the "DragData"
        /// format, which SocketedListItem.OnDrop checks to tell a move between sockets from any
        /// other drop. The drag visual shows the container's DataContext through DragVisualTemplate
        /// and takes the list's DataContext. It is sized to the MaxWidth and MaxHeight of the
        /// container at index 0, falling back to MinItemWidth and MinItemHeight when that container
        /// is not realized.
        /// </summary>
        private void OnDragInitialize(object sender, DragInitializeEventArgs e)
        {
            IDragPayload payload = DragDropPayloadManager.GeneratePayload(null);

            FrameworkElement container = (FrameworkElement)e.OriginalSource;
            payload.SetData("DragData", container);
            SocketedListItem firstItem = ItemContainerGenerator.ContainerFromIndex(0) as SocketedListItem;

            e.AllowedEffects = System.Windows.DragDropEffects.All;
            e.Data = payload;
            e.DragVisual = new DragVisual()
            {
                ContentTemplate = DragVisualTemplate,
                Content = container.DataContext,
                FontSize = Telerik.Windows.Controls.VisualStudio2013Palette.Palette.FontSize,
                FontFamily = Telerik.Windows.Controls.VisualStudio2013Palette.Palette.FontFamily,
                DataContext = this.DataContext,
                Width = firstItem != null ? firstItem.MaxWidth : MinItemWidth,
                Height = firstItem != null ? firstItem.MaxHeight : MinItemHeight
            };
            e.Handled = true;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new SocketedListItem();
        }

        /// <summary>
        /// Containers get reused, so each preparation removes any earlier subscription before
        /// subscribing to the container's events. Sizing happens here so that newly realized containers match the
        /// current viewport.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var container = element as SocketedListItem;
            if (container != null)
            {
                container.ItemMovedEvent -= SocketedListItem_ItemMovedEvent;
                container.ItemDroppedEvent -= SocketedListItem_ItemDroppedEvent;
                container.ItemMovedEvent += SocketedListItem_ItemMovedEvent;
                container.ItemDroppedEvent += SocketedListItem_ItemDroppedEvent;
                ResizeContainer(container);
            }
        }

        private void SocketedListItem_ItemDroppedEvent(object sender, ItemDroppedOnSocketedListItemEventArgs e)
        {
            OnItemDroppedEvent(e.Sender, e.DragEventArgs);
        }

        /// <summary>
        /// Only changes to the viewport's size trigger a resize; a change of scroll offset alone
        /// does nothing here.
        /// </summary>
        private void Scrollviewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.ViewportHeightChange != 0 || e.ViewportWidthChange != 0)
            {
                ResizeAllContainers();
            }
        }

        /// <summary>
        /// Divides the space left in the viewport evenly among the columns and rows and stores the
        /// result as the container's MaxWidth and MaxHeight, with MinItemWidth and MinItemHeight as
        /// floors. Example: viewport 820 wide, 4 columns, container margins 5 + 5, scroll viewer
        /// padding 0, row headings 30 wide, border padding 10 in total: 820 - 40 - 0 - 30 - 10 =
        /// 740, and Math.Floor(740 / 4) = 185. With MinItemWidth 200, MaxWidth becomes 200 instead.
        /// </summary>
        private void ResizeContainer(SocketedListItem container)
        {
            double viewportWidth = _scrollviewer.ViewportWidth;
            double viewportHeight = _scrollviewer.ViewportHeight;

            double scrollViewerPadding = _scrollviewer.Padding.Left + _scrollviewer.Padding.Right;
            double scrollViewerPaddingVertical = _scrollviewer.Padding.Top + _scrollviewer.Padding.Bottom;
            double containerMargin = container.Margin.Left + container.Margin.Right;
            // This one container's margin is counted once per column (and once per row below), so
            // all containers are treated as having the same margin.
            double containersMarginWidth = containerMargin * NumberOfColumns;
            double containerMarginHeight = container.Margin.Top + container.Margin.Bottom;
            double containersMarginHeight = containerMarginHeight * NumberOfRows;
            double columnHeadingsHeight = _columnHeadingsPresenter.ActualHeight;
            double rowHeadingsWidth = _rowHeadingsPresenter.ActualWidth;
            double itemsPresenterPadding = _itemsPresenterBorder.Padding.Left + _itemsPresenterBorder.Padding.Right;
            double itemsPresenterPaddingVertical = _itemsPresenterBorder.Padding.Top + _itemsPresenterBorder.Padding.Bottom;

            double viewableWidth = viewportWidth
                                    - containersMarginWidth
                                    - scrollViewerPadding
                                    - rowHeadingsWidth
                                    - itemsPresenterPadding;

            double viewableHeight = viewportHeight
                                    - containersMarginHeight
                                    - scrollViewerPaddingVertical
                                    - columnHeadingsHeight
                                    - itemsPresenterPaddingVertical;

            // With zero columns or rows, the double division gives infinity rather than an
            // exception, which leaves that dimension unbounded.
            double maxItemWidth = Math.Floor(viewableWidth / NumberOfColumns);
            double maxItemHeight = Math.Floor(viewableHeight / NumberOfRows);

            // The minimum sizes are applied on every call. The maximum sizes change only when both
            // viewable dimensions are positive, so a viewport that is too small or not yet
            // measured keeps the previous MaxWidth and MaxHeight.
            container.MinWidth = MinItemWidth;
            container.MinHeight = MinItemHeight;
            if(viewableWidth > 0 && viewableHeight > 0)
            {
                container.MaxWidth = maxItemWidth >= container.MinWidth ? maxItemWidth : container.MinWidth;
                container.MaxHeight = maxItemHeight >= container.MinHeight ? maxItemHeight : container.MinHeight;
            }
        }

        /// <summary>
        /// Walks every item index but resizes only the containers the ItemContainerGenerator has
        /// realized; the others are sized in PrepareContainerForItemOverride when they are created.
        /// </summary>
        private void ResizeAllContainers()
        {
            for (int i = 0; i < ItemContainerGenerator.Items.Count; i++)
            {
                SocketedListItem socketedListItem = ItemContainerGenerator.ContainerFromIndex(i) as SocketedListItem;
                if (socketedListItem != null)
                {
                    ResizeContainer(socketedListItem);
                }
            }
        }
        #endregion

        /// <summary>
        /// Brings the first newly selected item into view; any other items added in the same change
        /// are not scrolled to.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (e.AddedItems.Count > 0)
                ScrollIntoView(e.AddedItems[0]);
        }

        #region Event Handlers
        private void SocketedListItem_ItemMovedEvent(object sender, SocketedListItemMovedEventArgs e)
        {
            OnItemChangedSocketsEvent(e.OldSocket, e.NewSocket);
        }

        /// <summary>
        /// The moved item is the old socket's Content, and the positions are the two containers'
        /// Row and Column values as they stand at the drop, with Column being a string.
        /// </summary>
        private void OnItemChangedSocketsEvent(SocketedListItem oldSocket, SocketedListItem newSocket)
        {
            EventHandler<ItemChangedSocketsEventArgs> handler = ItemChangedSocketsEvent;
            if (handler != null)
            {
                var eventArgs = new ItemChangedSocketsEventArgs()
                {
                    Item = oldSocket.Content,
                    OldSocketRow = oldSocket.Row,
                    OldSocketColumn = oldSocket.Column,
                    NewSocketRow = newSocket.Row,
                    NewSocketColumn = newSocket.Column
                };
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Returns the index of the socket's DataContext in Items, or -1 when it is absent; when a
        /// data item appears more than once, the first match wins.
        /// </summary>
        private int GetPositionOfSocket(SocketedListItem socket)
        {
            return this.Items.IndexOf(socket.DataContext);
        }

        /// <summary>
        /// Re-raises a drop that was not a socket move. The target socket's DataContext becomes
        /// Sender, the original drag arguments are passed on unchanged, and the event's sender is
        /// this list.
        /// </summary>
        private void OnItemDroppedEvent(object sender, Telerik.Windows.DragDrop.DragEventArgs dragEventArgs)
        {
            EventHandler<ItemDroppedOnSocketEventArgs> handler = ItemDroppedOnSocketEvent;
            if (handler != null)
            {
                var eventArgs = new ItemDroppedOnSocketEventArgs()
                    {
                        Sender = sender,
                        DragEventArgs = dragEventArgs
                    };
                handler(this, eventArgs);
            }
        }
        #endregion
    }
}
