using Calrevel.Elements;

namespace Calrevel.Controls
{
    // shells the desktop client (FENVAVEL.Desktop, FENVAVEL.Desktop.Modules.Properties) uses
    public delegate void PropertyInfoHandler(object sender, InfoBase info);
}
