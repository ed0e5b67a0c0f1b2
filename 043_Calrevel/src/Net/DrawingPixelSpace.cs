namespace Calrevel.Net
{
    public class DrawingPixelSpace
    {
    }
}
