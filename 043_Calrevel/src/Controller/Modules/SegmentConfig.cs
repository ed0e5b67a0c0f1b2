namespace Calrevel.Controller.Modules
{
    public class SegmentConfig
    {
    }
}
