/*
 * Event data holding the old text, the new text (empty by default) and a rename flag (false by
 * default).
 */
using System;

namespace Calrevel.Net
{
    public class ImageThumbUpdatedEventArgs : EventArgs
    {
        public string OldCurrentText { get; set; }
        public bool IsRenamed { get; set; } = false;
        public string NewText { get; set; } = String.Empty;
    }
}
