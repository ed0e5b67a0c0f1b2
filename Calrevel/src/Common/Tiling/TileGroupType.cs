/*
 * Stores tile group types in one byte as the ASCII letters Q, H and F, with 0 meaning unknown.
 */
namespace Calrevel.Common.Tiling
{
	public enum TileGroupType : byte
	{
		Unknown = 0,
		Quarter = (byte)'Q',
		Half = (byte)'H',
		Full = (byte)'F',
	}
}
