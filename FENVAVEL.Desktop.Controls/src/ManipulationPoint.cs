/*
 * Names the four edges (0–3) and four corners (4–7) of a rectangle.
 */
namespace FENVAVEL.Desktop.Controls
{
    public enum ManipulationPoint
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3,
        TopLeft = 4,
        TopRight = 5,
        BottomRight = 6,
        BottomLeft = 7
    }
}
