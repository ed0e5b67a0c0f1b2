namespace Calrevel.Common
{
    public class LayerResizeOptions
    {
    }
}
