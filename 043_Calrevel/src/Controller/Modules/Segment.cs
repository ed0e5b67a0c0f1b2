namespace Calrevel.Controller.Modules
{
    public class Segment
    {
    }
}
