namespace FENVAVEL.Desktop.Controls
{
    /// <summary>
    /// Tile size of a MultisizeTileList.
    /// </summary>
    public enum ContentSize
    {
        Small,
        Medium,
        Large
    }
}
