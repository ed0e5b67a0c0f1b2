namespace Calrevel.Net
{
    public class RemoteSyncOptions
    {
    }
}
