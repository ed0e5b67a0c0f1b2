/*
 * Ways to move an item in z order, either one step or all the way to an end.
 */
namespace FENVAVEL.Data
{
    public enum MoveZMode
    { 
        Forward,
        Backward,
        AllTheWayFront,
        AllTheWayBack
    }
}
