/*
 * Lists the four sides of an area where a blend edge can sit.
 */
namespace FENVAVEL.Data
{
    public enum BlendEdgeLocation
    {
        Left,
        Top,
        Right,
        Bottom,
    }
}
