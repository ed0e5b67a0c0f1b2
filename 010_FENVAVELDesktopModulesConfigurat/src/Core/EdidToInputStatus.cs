namespace FENVAVEL.Desktop.Core.Enums
{
    /// <summary>
    /// State of the EDID manager's last change: applied, changed but not yet applied, or rejected by validation.
    /// </summary>
    public enum EdidToInputStatus
    {
        Success,
        EdidChanged,
        FailedValidation
    }
}
