namespace Calrevel.Net
{
    public enum SlideTransitionType
    {
    }
}
