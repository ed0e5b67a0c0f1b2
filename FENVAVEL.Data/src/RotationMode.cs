/*
 * Rotation in steps of 90 degrees; Off is 0 and the default.
 */
namespace FENVAVEL.Data
{
    public enum RotationMode
    {
		Off,
		Rotate90,
		Rotate180,
		Rotate270
    }
}
