namespace Calrevel.Net
{
    public enum ServerEventTypes
    {
        Unknown,
    }
}
