namespace FENVAVEL.Data
{
    /// <summary>
    /// Colour key settings of an input. No caller reads a member of it yet.
    /// </summary>
    public class ColorKeyData
    {
    }
}
