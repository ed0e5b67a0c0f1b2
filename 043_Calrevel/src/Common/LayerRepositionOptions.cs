namespace Calrevel.Common
{
    public class LayerRepositionOptions
    {
    }
}
