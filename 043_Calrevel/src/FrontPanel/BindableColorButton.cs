namespace Calrevel.FrontPanel
{
    public class BindableColorButton
    {
    }
}
