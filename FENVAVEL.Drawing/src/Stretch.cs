namespace FENVAVEL.Drawing;
/// <summary>
/// How an image is sized to fit its bounds.
/// </summary>
public enum Stretch
{
	/// <summary>
	/// Fill the specified bounds disregarding the aspect ratio.
	/// </summary>
	Fill,
	/// <summary>
	/// Keep the aspect ratio while filling the specified bounds.
	/// </summary>
	Uniform,
	/// <summary>
	/// Scales the image by the specified TransformFactor.
	/// </summary>
	Custom
}
