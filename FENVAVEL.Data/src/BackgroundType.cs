namespace FENVAVEL.Data
{
    /// <summary>
    /// Says which of BackgroundData's Color and StillId is shown.
    /// </summary>
    public enum BackgroundType
    {
        Color,
        Still,
    }
}
