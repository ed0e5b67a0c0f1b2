namespace Calrevel.Net
{
    public class SlideLayoutEntry
    {
    }
}
