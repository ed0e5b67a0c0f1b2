namespace WpfControls.Properties
{
    // shell: the resource table (its .resx is absent); the icon stays absent, so the dialog keeps the default one
    internal static class Resources
    {
        internal static System.Drawing.Icon ColorDialog => null;
    }
}
