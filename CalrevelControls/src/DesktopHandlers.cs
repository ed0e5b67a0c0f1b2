using Calrevel.Elements;

namespace Calrevel.Controls
{
    // shells the desktop client (004+009, 012) uses
    public delegate void PropertyInfoHandler(object sender, InfoBase info);
}
