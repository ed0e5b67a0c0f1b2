namespace FENVAVEL.Data
{
    /// <summary>
    /// Border of a key frame. No caller reads a member of it yet.
    /// </summary>
    public struct BorderData
    {
    }
}
