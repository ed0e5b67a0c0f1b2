namespace Calrevel.FrontPanel.Controls
{
    public class PropertyGridSegmentManager
    {
    }
}
