/*
 * Item container for SocketedList that picks its visual states from its own flags. One state group
 * follows selection and mouse hover, one follows selection, Color, IsInPreview and IsInProgram,
 * and one follows whether the rendered size is below 100 in either dimension. Property callbacks
 * and the selection, mouse and size overrides each re-evaluate the states they depend on. OnDrop
 * tells a socket move, whose payload holds another SocketedListItem under "DragData", from any
 * other drop, and raises ItemMovedEvent or ItemDroppedEvent, which SocketedList forwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.DragDrop;

namespace FENVAVEL.Desktop.Controls
{
    public class SocketedListItem : ListBoxItem
    {
        #region Private Fields
        private const string TemplateRootTemplateName = "PART_TemplateRoot";
        private FrameworkElement _templateRoot;
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Row defaults to -1 and Column, a string, defaults to "0"; SocketedList copies both into
        /// ItemChangedSocketsEventArgs when an item moves.
        /// </summary>
        public static readonly DependencyProperty RowProperty =
            DependencyProperty.Register("Row", typeof(int), typeof(SocketedListItem), new PropertyMetadata(-1));

        public static readonly DependencyProperty ColumnProperty =
            DependencyProperty.Register("Column", typeof(string), typeof(SocketedListItem), new PropertyMetadata("0"));

        /// <summary>
        /// Any change to Color, IsInPreview or IsInProgram re-evaluates the foreground state.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(string), typeof(SocketedListItem), new PropertyMetadata(null, HandleColorPropertyChanged));

        public static readonly DependencyProperty MouseDoubleClickCommandParameterProperty =
            DependencyProperty.Register("MouseDoubleClickCommandParameter", typeof(object), typeof(SocketedListItem), new PropertyMetadata(null));

        /// <summary>
        /// Executed on double-click with MouseDoubleClickCommandParameter; CanExecute is not
        /// consulted first.
        /// </summary>
        public static readonly DependencyProperty MouseDoubleClickCommandProperty =
            DependencyProperty.Register("MouseDoubleClickCommand", typeof(ICommand), typeof(SocketedListItem), new PropertyMetadata(null));

        public static readonly DependencyProperty IsInPreviewProperty =
            DependencyProperty.Register("IsInPreview", typeof(bool), typeof(SocketedListItem), new PropertyMetadata(IsInPreviewPropertyChanged));

        public static readonly DependencyProperty IsInProgramProperty =
            DependencyProperty.Register("IsInProgram", typeof(bool), typeof(SocketedListItem), new PropertyMetadata(IsInProgramPropertyChanged));

        public int Row
        {
            get { return (int)GetValue(RowProperty); }
            set { SetValue(RowProperty, value); }
        }

        public string Column
        {
            get { return (string)GetValue(ColumnProperty); }
            set { SetValue(ColumnProperty, value); }
        }

        public string Color
        {
            get { return (string)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public ICommand MouseDoubleClickCommand
        {
            get { return (ICommand)GetValue(MouseDoubleClickCommandProperty); }
            set { SetValue(MouseDoubleClickCommandProperty, value); }
        }

        public object MouseDoubleClickCommandParameter
        {
            get { return GetValue(MouseDoubleClickCommandParameterProperty); }
            set { SetValue(MouseDoubleClickCommandParameterProperty, value); }
        }

        public bool IsInPreview
        {
            get { return (bool)GetValue(IsInPreviewProperty); }
            set { SetValue(IsInPreviewProperty, value); }
        }

        public bool IsInProgram
        {
            get { return (bool)GetValue(IsInProgramProperty); }
            set { SetValue(IsInProgramProperty, value); }
        }
        #endregion

        public event EventHandler<SocketedListItemMovedEventArgs> ItemMovedEvent;
        public event EventHandler<ItemDroppedOnSocketedListItemEventArgs> ItemDroppedEvent;

        #region DependencyProperty Handlers
        private static void HandleColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sender = d as SocketedListItem;
            if (sender != null)
                sender.OnColorPropertyChanged();
        }

        private static void IsInPreviewPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sender = d as SocketedListItem;
            if (sender != null)
                sender.OnIsInPreviewPropertyChanged();
        }

        private static void IsInProgramPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sender = d as SocketedListItem;
            if (sender != null)
                sender.OnIsInProgramPropertyChanged();
        }
        #endregion

        static SocketedListItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SocketedListItem), new FrameworkPropertyMetadata(typeof(SocketedListItem)));
        }

        /// <summary>
        /// Once the template exists, the states are set in turn: foreground, then size from the
        /// current RenderSize, then hover and selection. If RenderSize is still below 100 at this
        /// point, the item starts as "VisualizerCollapsed" until OnRenderSizeChanged reports a
        /// larger size.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _templateRoot = Template.FindName(TemplateRootTemplateName, this) as FrameworkElement;

            UpdateForegroundVisualState();
            UpdateItemSizeVisualState(RenderSize);

            //must update this after template has been applied
            UpdateHoverAndSelectionVisualState();
        }

        /// <summary>
        /// Selection feeds both the foreground and the hover states, so both are refreshed; the
        /// selected item also takes keyboard focus.
        /// </summary>
        protected override void OnSelected(RoutedEventArgs e)
        {
            base.OnSelected(e);
            Focus();
            UpdateForegroundVisualState();
            UpdateHoverAndSelectionVisualState();
        }

        protected override void OnUnselected(RoutedEventArgs e)
        {
            base.OnUnselected(e);
            UpdateForegroundVisualState();
            UpdateHoverAndSelectionVisualState();
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (MouseDoubleClickCommand != null)
                MouseDoubleClickCommand.Execute(MouseDoubleClickCommandParameter);
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            if (sizeInfo.HeightChanged || sizeInfo.WidthChanged)
                UpdateItemSizeVisualState(sizeInfo.NewSize);
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            UpdateHoverAndSelectionVisualState();
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            UpdateHoverAndSelectionVisualState();
        }

        #region Private Methods

        /// <summary>
        /// Maps the two flags to one of four states; for example, selected and hovered gives
        /// "HoveredAndSelected", and neither gives "NotHoveredNotSelected". useTransitions is
        /// false, so state changes are not animated.
        /// </summary>
        private void UpdateHoverAndSelectionVisualState()
        {
            if (IsSelected && IsMouseOver)
                VisualStateManager.GoToState(this, "HoveredAndSelected", false);
            else if (IsSelected && !IsMouseOver)
                VisualStateManager.GoToState(this, "NotHoveredAndSelected", false);
            else if (!IsSelected && IsMouseOver)
                VisualStateManager.GoToState(this, "HoveredAndNotSelected", false);
            else
                VisualStateManager.GoToState(this, "NotHoveredNotSelected", false);
        }

        /// <summary>
        /// An override that skips the base call stops Color changes from updating the foreground
        /// state.
        /// </summary>
        protected virtual void OnColorPropertyChanged()
        {
            UpdateForegroundVisualState();
        }

        private void OnIsInPreviewPropertyChanged()
        {
            UpdateForegroundVisualState();
        }

        private void OnIsInProgramPropertyChanged()
        {
            UpdateForegroundVisualState();
        }

        /// <summary>
        /// Chooses one of eight states. It first splits on whether the item is selected or has a
        /// colour, then on preview and program membership, with both flags together taking priority
        /// over either one alone. Color counts as absent when null or exactly "#00000000", using an
        /// ordinal, case-sensitive comparison. Example: an unselected item with Color "#FF336699",
        /// IsInPreview true and IsInProgram false goes to "SelectedOrColorItemInPreview".
        /// </summary>
        private void UpdateForegroundVisualState()
        {
            if (IsSelected || (Color != null && !Color.Equals("#00000000")))
            {
                if (IsInProgram && IsInPreview)
                    VisualStateManager.GoToState(this, "SelectedOrColorItemInPreviewAndProgram", false);
                else if (IsInPreview)
                    VisualStateManager.GoToState(this, "SelectedOrColorItemInPreview", false);
                else if (IsInProgram)
                    VisualStateManager.GoToState(this, "SelectedOrColorItemInProgram", false);
                else
                    VisualStateManager.GoToState(this, "SelectedOrColorNotNull", false);
            }
            else
            {
                if (IsInProgram && IsInPreview)
                    VisualStateManager.GoToState(this, "NotSelectedOrColorItemInPreviewAndProgram", false);
                else if (IsInPreview)
                    VisualStateManager.GoToState(this, "NotSelectedOrColorItemInPreview", false);
                else if (IsInProgram)
                    VisualStateManager.GoToState(this, "NotSelectedOrColorItemInProgram", false);
                else
                    VisualStateManager.GoToState(this, "NotSelectedAndColorNull", false);
            }
        }

        /// <summary>
        /// Collapses when either dimension is under 100: 150 by 90 gives "VisualizerCollapsed",
        /// while 100 by 100 gives "NormalSize".
        /// </summary>
        private void UpdateItemSizeVisualState(Size size)
        {
            if (size.Height < 100 || size.Width < 100)
                VisualStateManager.GoToState(this, "VisualizerCollapsed", false);
            else
                VisualStateManager.GoToState(this, "NormalSize", false);
        }

        /// <summary>
        /// Only the first format of the drop data is checked. A "DragData" drop whose payload is a
        /// SocketedListItem raises ItemMovedEvent, with that container as OldSocket and this one as
        /// NewSocket; a "DragData" payload of any other type raises nothing. Any other format
        /// raises ItemDroppedEvent with this item's DataContext. In every case the item then takes
        /// focus.
        /// </summary>
        private void OnDrop(object sender, Telerik.Windows.DragDrop.DragEventArgs e)
        {
            string itemFormat = ((DataObject)e.Data).GetFormats()[0];

            if (itemFormat == "DragData")
            {
                var handler = ItemMovedEvent;
                if (handler != null)
                {
                    var containerMoved = ((DataObject)e.Data).GetData("DragData") as SocketedListItem;
                    if (containerMoved != null)
                    {
                        var eventArgs = new SocketedListItemMovedEventArgs()
                        {
                            OldSocket = containerMoved,
                            NewSocket = this
                        };
                        handler(this, eventArgs);
                    }
                }
            }
            else
            {
                var handler = ItemDroppedEvent;
                if (handler != null)
                {
                    var eventArgs = new ItemDroppedOnSocketedListItemEventArgs()
                    {
                        Sender = this.DataContext,
                        DragEventArgs = e
                    };
                    handler(this, eventArgs);
                }
            }

            Focus();
        }
        #endregion
    }
}
