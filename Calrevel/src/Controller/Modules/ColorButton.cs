namespace Calrevel.Controller.Modules
{
    /// <summary>
    /// One lit button: its label, palette colour, alternate (blink) colour and dim state.
    /// </summary>
    public class ColorButton
    {
        public string Text = string.Empty;

        public int Color, AltColor;

        public bool Dim;
    }
}
