/*
 * Names three text sizes; Small, valued 0, is the enum's default value.
 */
namespace FENVAVEL.Drawing;
public enum TextSize
{
	Small,
	Medium,
	Large
}
