/*
 * Title placement, size, and whether the title sits inside or outside a layer; each enum defaults
 * to its first member.
 */
namespace FENVAVEL.Data
{
    public enum TitlePosition
    {
        TopLeft,
        TopRight,
        TopCenter,
        BottomLeft,
        BottomRight,
        BottomCenter,
    }

    public enum TitleSize
    {
        Small,
        Medium,
        Large,
    }

    public enum TitleLocation
    {
        OutsideOfLayer,
        InsideOfLayer,
    }
}
