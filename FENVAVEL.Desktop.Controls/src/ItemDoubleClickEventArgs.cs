using System;

namespace FENVAVEL.Desktop.Controls
{
    /// <summary>
    /// Item is the data item of the tile that was double-clicked.
    /// </summary>
    public class ItemDoubleClickEventArgs : EventArgs
    {
        public object Item { get; set; }
    }
}
