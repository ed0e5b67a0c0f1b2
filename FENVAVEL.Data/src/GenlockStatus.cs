/*
 * Three genlock states; Off is 0 and so the default.
 */
namespace FENVAVEL.Data
{
    public enum GenlockStatus { Off, Unlocked, Locked }
}
