/*
 * Shows status as a 12 by 12 ellipse that starts filled with the view resources' inactive brush.
 */
using Avalonia.Controls.Shapes;

namespace FENVAVEL.Echo.View.Controls
{
    public class StatusIndicator : Ellipse
    {
        public StatusIndicator()
        {
            Width = 12;
            Height = 12;
            Fill = View.Resources.InactiveBrush;
        }
    }
}
