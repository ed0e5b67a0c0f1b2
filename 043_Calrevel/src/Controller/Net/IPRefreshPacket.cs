namespace Calrevel.Controller.Net
{
    public class IPRefreshPacket
    {
    }
}
