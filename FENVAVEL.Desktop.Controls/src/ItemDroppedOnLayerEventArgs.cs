/*
 * Carries two Guids, an item ID and a layer ID, set in the constructor and changeable through
 * their setters.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Desktop.Controls;

[ExcludeFromCodeCoverage]
public class ItemDroppedOnLayerEventArgs : EventArgs {
    public Guid ItemID { get; set; }
    public Guid LayerID { get; set; }

    public ItemDroppedOnLayerEventArgs(Guid itemID, Guid layerID) {
        ItemID = itemID;
        LayerID = layerID;
    }
}
