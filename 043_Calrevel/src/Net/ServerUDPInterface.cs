namespace Calrevel.Net
{
    public class ServerUDPInterface
    {
    }
}
