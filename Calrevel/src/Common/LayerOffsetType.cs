/*
 * Selects whether a layer offset is given in pixels (0) or in relative coordinates (1).
 */
namespace Calrevel.Common
{
	public enum LayerOffsetType
	{
		Pixels						= 0,
		RelativeCoordiates
	}
}
