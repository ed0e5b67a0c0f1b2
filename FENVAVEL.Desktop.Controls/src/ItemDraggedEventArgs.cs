/*
 * Drag-delta arguments carrying the horizontal and vertical change, plus IsValidMove, which starts
 * true until a handler sets it false.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls.Primitives;

namespace FENVAVEL.Desktop.Controls;

[ExcludeFromCodeCoverage]
public class ItemDraggedEventArgs : DragDeltaEventArgs {
    public bool IsValidMove { get; set; }

    public ItemDraggedEventArgs(double horizontalChange, double verticalChange) : base(horizontalChange, verticalChange) {
        IsValidMove = true;
    }
}
