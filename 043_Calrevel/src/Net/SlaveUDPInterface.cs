namespace Calrevel.Net
{
    public class SlaveUDPInterface
    {
    }
}
