namespace Calrevel.Net
{
    public class ServerInfo
    {
    }
}
