namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// Marks a DisplayID structure.
    /// </summary>
    public interface IDIDStructure
    {
    }
}
