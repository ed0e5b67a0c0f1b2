namespace FENVAVEL.Desktop.Data.EdidManager
{
    /// <summary>
    /// State of the EDID manager's last action, shown as a colour by EdidToInputStatusToColorConverter.
    /// </summary>
    public enum EdidToInputStatus
    {
        Success,
        EdidChanged,
        FailedValidation
    }
}
