namespace FENVAVEL.Desktop.Controls.Syrovio.Resources
{
    /// <summary>
    /// Binary resources (cursor files) of the controls, looked up from the embedded resource table
    /// FENVAVEL.Desktop.Controls.Syrovio.Resources.FileResources. The table (its .resx) is not in
    /// the source tree, so the values are absent.
    /// </summary>
    internal static class FileResources
    {
        private static readonly global::System.Resources.ResourceManager ResourceManager =
            new global::System.Resources.ResourceManager("FENVAVEL.Desktop.Controls.Syrovio.Resources.FileResources", typeof(FileResources).Assembly);

        internal static byte[] CursorHand => (byte[])ResourceManager.GetObject("CursorHand");

        internal static byte[] CursorHandDrag => (byte[])ResourceManager.GetObject("CursorHandDrag");
    }
}
