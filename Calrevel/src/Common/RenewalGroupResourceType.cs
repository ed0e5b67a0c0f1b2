/*
 * Lists six resource kinds, numbered 0 to 5 from Frames through PvwPixelSpaces.
 */
namespace Calrevel.Common
{
	public enum RenewalGroupResourceType
	{
		Frames = 0,
		Outputs,
		MultiviewerOutputs,
		Layers,
		PgmPixelSpaces,
		PvwPixelSpaces,
	}
}
