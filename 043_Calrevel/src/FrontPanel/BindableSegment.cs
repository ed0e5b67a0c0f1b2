namespace Calrevel.FrontPanel
{
    public class BindableSegment
    {
    }
}
