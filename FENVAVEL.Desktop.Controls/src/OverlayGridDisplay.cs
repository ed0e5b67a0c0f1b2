/*
 * Chooses whether an overlay grid is drawn behind or above layers.
 */
namespace FENVAVEL.Desktop.Controls
{
    public enum OverlayGridDisplay
    {
        BehindLayers = 0,
        AboveLayers = 1
    }
}
