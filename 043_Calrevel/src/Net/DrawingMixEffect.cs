namespace Calrevel.Net
{
    public class DrawingMixEffect
    {
    }
}
