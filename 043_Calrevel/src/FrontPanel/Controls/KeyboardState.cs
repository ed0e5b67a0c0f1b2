namespace Calrevel.FrontPanel.Controls
{
    public class KeyboardState
    {
    }
}
