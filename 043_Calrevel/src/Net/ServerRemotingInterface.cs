namespace Calrevel.Net
{
    public class ServerRemotingInterface
    {
    }
}
