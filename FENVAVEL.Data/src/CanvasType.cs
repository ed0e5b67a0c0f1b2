namespace FENVAVEL.Data
{
    /// <summary>
    /// The canvas a layer operation acts on, matching the MixerBus order.
    /// </summary>
    public enum CanvasType
    {
        Program,
        Preview,
    }
}
