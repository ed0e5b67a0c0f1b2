namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    /// <summary>
    /// Tabs of the EDID manager, by their index in the tab control; the main tab comes first.
    /// </summary>
    public enum EdidTabType
    {
        MainTab
    }
}
