/*
 * Lazily builds the default font family from the fonts embedded under Fonts, choosing Roboto on
 * Windows and Roboto Condensed elsewhere, and reuses that instance afterwards.
 */
using Avalonia;
using Avalonia.Media;
using Avalonia.Media.Fonts;
using System.Runtime.InteropServices;

namespace FENVAVEL.Echo.View;

public static class ViewConstants
{
    private static FontFamily _defaultFont;

    public static FontFamily DefaultFont
    {
        get
        {
            if (_defaultFont == null)
            {
                var fontName = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Roboto" : "Roboto Condensed";
                // The nameof values form the assembly name "FENVAVEL.Echo.View" in the avares URI.
                _defaultFont = new FontFamily($"avares://{nameof(FENVAVEL)}.{nameof(Echo)}.View/Fonts#{fontName}");
            }

            return _defaultFont;
        }
    }
}
