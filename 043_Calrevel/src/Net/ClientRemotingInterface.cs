namespace Calrevel.Net
{
    public class ClientRemotingInterface
    {
    }
}
