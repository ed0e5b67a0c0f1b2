namespace FENVAVEL.Desktop.Modules.Legacy.Models
{
    /// <summary>
    /// State an entry of the status footer shows.
    /// </summary>
    public enum FooterStatus
    {
        None,
        Connected,
        NotConnected,
        Backup,
        Restore,
        Error
    }
}
