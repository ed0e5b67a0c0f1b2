namespace FENVAVEL.Data
{
    /// <summary>
    /// Full uses the whole code range; Video is the limited (studio) range.
    /// </summary>
    public enum ColorRange
    {
        Unknown,
        Full,
        Video,
    }
}
