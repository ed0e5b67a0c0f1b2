/*
 * Application-wide constants for cues, input ports, source and preview sizes, image file filters,
 * the server port, front panel keys and canvas stepping. The User* values are taken from Constants
 * when the class is first used, so they follow Constants without each caller reading it directly.
 */
using FENVAVEL.Data;

namespace FENVAVEL.Util
{
    public static class Global
    {
        #region Fields and Auto-Properties

        public const int DefaultCueTimeMilliseconds = 500;
        public const string DefaultCueName = "--";
        public const int InputPortsPerCard = 4;
        public const int DefaultSourceWidth = 1920;
        public const int DefaultSourceHeight = 1080;
        public const int PreviewImageWidth = 4096;
        public const int PreviewImageHeight = 2160;
        /// <summary>
        /// Alternating description|pattern pairs, the format taken by standard file dialog filters;
        /// the first pair combines all four image extensions.
        /// </summary>
        public const string ImageFileExtensionFilter = "Image Files (*.bmp,*.jpg,*.jpeg,*.png)|*.bmp;*.jpg;*.jpeg;*.png|" +
            "Bitmap Images (*.bmp)|*.bmp|" +
            "JPEG Images (*.jpg,*.jpeg)|*.jpg;*.jpeg|" +
            "PNG Images (*.png)|*.png|" +
            "All Files|*.*";
        public const int ServerTcpMessengerPort = 42288;
        /// <summary>
        /// A display label written in place of an address, so it will not parse as an IP address.
        /// </summary>
        public const string VirtualFrameIpAddress = "< Virtual Frame >";
        public const int FrontPanelKeyCount = 15;
        public const int MaxFrontPanelCommandKeys = 14;
        public const int MaxFrontPanelFunctionKeys = 14;
        public const int MaxFrontPanelTestPatterns = 12;
        public const int ProgramSectionWidthStepSize = 4;

        /// <summary>
        /// Static readonly rather than const, so each value is read from Constants once at type
        /// initialization.
        /// </summary>
        public static readonly int UserPixelSpaceLeftDivisibleBy = Constants.PixelSpaceLeftDivisibleBy;
        public static readonly int UserPixelSpaceHorizontalSpacing = Constants.PixelSpaceHorizontalSpacing;
        public static readonly int UserCanvasMinWidth = Constants.CanvasMinWidth;
        public static readonly int UserCanvasMinHeight = Constants.CanvasMinHeight;
        public static readonly int UserCanvasMaxWidth = Constants.CanvasMaxWidth;
        public static readonly int UserCanvasMaxHeight = Constants.CanvasMaxHeight;
        /// <summary>
        /// A divisor of 1 means every height passes, so user heights are not stepped.
        /// </summary>
        public static readonly int UserCanvasHeightDivisibleBy = 1;

        #endregion
    }
}
