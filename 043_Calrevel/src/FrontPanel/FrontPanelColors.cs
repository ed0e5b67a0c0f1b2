namespace Calrevel.FrontPanel
{
    public class FrontPanelColors
    {
    }
}
