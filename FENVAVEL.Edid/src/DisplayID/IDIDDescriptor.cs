namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// A DisplayID descriptor viewed in place at its start address.
    /// </summary>
    public interface IDIDDescriptor
    {
        int StartAddress { get; set; }
    }
}
