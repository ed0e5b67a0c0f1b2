using System;

namespace FENVAVEL.Desktop.Controls
{
    /// <summary>
    /// An item moved from one socket to another; the receiver carries out the move.
    /// </summary>
    public class ItemChangedSocketsEventArgs : EventArgs
    {
        public object Item { get; set; }
        public int OldSocketRow { get; set; }
        public string OldSocketColumn { get; set; }
        public int NewSocketRow { get; set; }
        public string NewSocketColumn { get; set; }
    }

    /// <summary>
    /// Something from outside the list was dropped on a socket; Sender is the socket's data context.
    /// </summary>
    public class ItemDroppedOnSocketEventArgs : EventArgs
    {
        public object Sender { get; set; }
        public Telerik.Windows.DragDrop.DragEventArgs DragEventArgs { get; set; }
    }

    public class ItemDroppedOnSocketedListItemEventArgs : EventArgs
    {
        public object Sender { get; set; }
        public Telerik.Windows.DragDrop.DragEventArgs DragEventArgs { get; set; }
    }

    public class SocketedListItemMovedEventArgs : EventArgs
    {
        public SocketedListItem OldSocket { get; set; }
        public SocketedListItem NewSocket { get; set; }
    }
}
