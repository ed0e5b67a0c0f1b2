/*
 * Lists the color spaces a signal can use: plain RGB, BT.709, BT.2020, xvYCC 709 and studio SD.
 */
namespace FENVAVEL.Data
{
    public enum ColorSpace
    {
        RGB,
        BT709,
        BT2020,
        XVYCC709,
        StudioSD,
    }
}
