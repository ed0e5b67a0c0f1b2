namespace FENVAVEL.Desktop.Resources.Images
{
    /// <summary>
    /// Pack URIs of the images the desktop assembly carries under Resources/Images (the image files are absent).
    /// </summary>
    public static class ImageURIs
    {
        public static string Empty => string.Empty;

        public static string IndividualExpansionOn => GetImageUri("IndividualExpansionOn.png");

        public static string IndividualExpansionOff => GetImageUri("IndividualExpansionOff.png");

        public static string MultipleExpansionOn => GetImageUri("MultipleExpansionOn.png");

        public static string MultipleExpansionOff => GetImageUri("MultipleExpansionOff.png");

        public static string GetImageUri(string fileName) => $"pack://application:,,,/FENVAVEL.Desktop;component/Resources/Images/{fileName}";
    }
}
