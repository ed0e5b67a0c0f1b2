namespace Calrevel.Net
{
    public class ServerDisplayUpdater
    {
    }
}
