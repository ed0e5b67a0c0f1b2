/*
 * Carries the integer ID of a dropped item, set at construction and changeable afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Desktop.Controls;

[ExcludeFromCodeCoverage]
public class ItemDroppedEventArgs : EventArgs {
    public int ItemID { get; set; }

    public ItemDroppedEventArgs(int itemID) {
        ItemID = itemID;
    }
}
