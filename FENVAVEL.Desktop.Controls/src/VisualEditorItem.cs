/*
 * A list box item for the visual editor that handles selection clicks with modifier keys and turns
 * left-button drags into move events. Left button down records a screen point and captures the
 * mouse. Mouse move enters movement mode after the pointer has travelled 3 units, then reports
 * step offsets through DragDelta. It sets a SizeAll or No cursor from the handler's IsValidMove
 * answer. Left button up raises MoveItemEnded, marked invalid when the cursor is No, then resets
 * the shared drag state and releases capture.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENVAVEL.Desktop.Controls.Objects;
using FENVAVEL.Desktop.Helpers;
using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Desktop.Controls
{
    [ExcludeFromCodeCoverage]
    public class VisualEditorItem : ListBoxItem
    {
        /// <summary>
        /// Null when no press is active; during a drag it is moved to each new screen point, so
        /// each DragDelta carries only the offset since the previous step.
        /// </summary>
        private Nullable<Point> _lastMousePosition;
        private bool _isInMovementMode;

        public static readonly DependencyProperty IsReferenceObjectProperty = DependencyProperty.Register("IsReferenceObject", typeof(bool), typeof(VisualEditorItem), new PropertyMetadata(false));

        public bool IsReferenceObject
        {
            get { return (bool)GetValue(IsReferenceObjectProperty); }
            set { SetValue(IsReferenceObjectProperty, value); }
        }

        public event EventHandler<ItemMoveEventArgs> MoveItemStarted;
        public event EventHandler<ItemMoveEventArgs> MoveItemEnded;
        public event EventHandler<ItemDraggedEventArgs> DragDelta;

        public VisualEditorItem()
        {
            FocusVisualStyle = null;
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // A plain click on an item that is already selected skips the base selection handling,
            // so an existing multi-selection survives and can be dragged together.
            if (!IsSelected && (KeyboardHelper.CheckModifierKeyCombo(System.Windows.Input.ModifierKeys.None) || KeyboardHelper.CheckModifierKeyCombo(System.Windows.Input.ModifierKeys.Control)) || (IsSelected && KeyboardHelper.CheckModifierKeyCombo(System.Windows.Input.ModifierKeys.Control)))
            {
                // A plain click deselects everything else first; Ctrl keeps the other items so the
                // base handler can toggle this one.
                if (KeyboardHelper.CheckModifierKeyCombo(System.Windows.Input.ModifierKeys.None))
                    ClearSelection();

                base.OnMouseLeftButtonDown(e);
            }

            if (KeyboardHelper.CheckModifierKeyCombo(System.Windows.Input.ModifierKeys.Alt))
            {
                IsReferenceObject = !IsReferenceObject;
                IsSelected = true;
            }

            // Adjust the mouse start point to relate to VisualParent.
            _lastMousePosition = (VisualParent as UIElement ?? this).PointToScreen(e.GetPosition(VisualParent as IInputElement));

            // Capture the mouse, so any mouse events are handled in this item
            CaptureMouse();

            // Marking the event handled keeps the press from bubbling to the parent editor.
            e.Handled = true;
        }

        protected override void OnMouseRightButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            ListBox parentListBox = ItemsControl.ItemsControlFromItemContainer(this) as ListBox;
            if (parentListBox != null)
            {
                // Right-clicking an unselected item makes it the only selection; right-clicking a
                // selected one leaves the selection as it is.
                if (!IsSelected)
                {
                    ClearSelection();
                    base.OnMouseRightButtonDown(e);
                }
            }
        }

        protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            if (_isInMovementMode)
            {
                ItemMoveEventArgs eventArgs = new ItemMoveEventArgs();
                // A No cursor left by the last move step means the final position was rejected or
                // outside the container.
                if (Cursor == System.Windows.Input.Cursors.No)
                    eventArgs.IsValidMove = false;

                MoveItemEnded?.Invoke(this, eventArgs);
            }

            // Reset even without a drag, so a simple click leaves no stale state.
            _isInMovementMode = false;

            _lastMousePosition = null;

            ReleaseMouseCapture();
        }

        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            // Dragging needs an active press and an editable rectangle as the data context;
            // otherwise the cursor is reset to Arrow.
            if (this._lastMousePosition.HasValue && this.VisualParent != null && DataContext is IVisualizedRectangle { IsEditable: true })
            {
                var container = (FrameworkElement)this.VisualParent;

                // Retrieve the current position relative to the VisualParent/itemspresenter 
                var currentMousePosition = e.GetPosition(container);

                // Outside the container's bounds, with edges excluded, no delta is sent and the
                // last point is not updated, so the first step after re-entry covers the whole
                // jump.
                if (currentMousePosition.X > 0 && currentMousePosition.Y > 0 && currentMousePosition.X < container.ActualWidth && currentMousePosition.Y < container.ActualHeight)
                {
                    var currentScreenPos = container.PointToScreen(currentMousePosition);
                    // Example: a press at (100,100) and a move to (102,102) give a distance of
                    // about 2.83, so no move starts yet; a move to (103,100) starts one.
                    if (!this._isInMovementMode && (Point.Subtract(this._lastMousePosition.Value, currentScreenPos).Length >= 3))
                    {
                        _isInMovementMode = true;

                        MoveItemStarted?.Invoke(this, new ItemMoveEventArgs());
                    }

                    if (KeyboardHelper.CheckModifierKeyCombo(System.Windows.Input.ModifierKeys.None) && IsSelected && _isInMovementMode && e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                    {
                        // Example: last point (100,100), current (105,98) gives an offset of
                        // (5,-2).
                        Vector LastOffsetValue = currentScreenPos - this._lastMousePosition.Value;
                        this._lastMousePosition = currentScreenPos;

                        ItemDraggedEventArgs eventArgs = new ItemDraggedEventArgs(LastOffsetValue.X, LastOffsetValue.Y);
                        // Zero-length steps are not raised, but the cursor is still set from the
                        // event args.
                        if (DragDelta != null && LastOffsetValue.Length > 0)
                            DragDelta(this, eventArgs);

                        if (eventArgs.IsValidMove)
                            Cursor = System.Windows.Input.Cursors.SizeAll;
                        else
                            Cursor = System.Windows.Input.Cursors.No;
                    }
                }
                else
                    Cursor = System.Windows.Input.Cursors.No;
            }
            else
                Cursor = System.Windows.Input.Cursors.Arrow;
        }

        private void ClearSelection()
        {
            // Uses the editor's own ClearSelection when possible, falls back to UnselectAll on a
            // plain ListBox, and does nothing when there is no parent.
            VisualEditor parentEditor = ItemsControl.ItemsControlFromItemContainer(this) as VisualEditor;
            if (parentEditor != null)
            {
                parentEditor.ClearSelection();
            }
            else
            {
                ListBox parentListBox = ItemsControl.ItemsControlFromItemContainer(this) as ListBox;
                parentListBox?.UnselectAll();
            }
        }
    }
}
