namespace FENVAVEL.Desktop.Constants
{
    /// <summary>
    /// Names of the shell's top-level menus; items are added under a parent by its name (ToString()).
    /// </summary>
    public enum MenuNames
    {
        File,
        View,
        Layout,
        Server,
        Tools,
        Help,
        Debug,
        Options
    }
}
