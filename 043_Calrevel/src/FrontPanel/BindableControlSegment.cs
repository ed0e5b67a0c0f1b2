namespace Calrevel.FrontPanel
{
    public class BindableControlSegment : BindableSegment
    {
    }
}
