namespace Calrevel.Common.Tiling
{
	/// <summary>
	/// A run of tiles, TilesWide across, optionally inside a parent group of which it is one of
	/// several equal-width parts.
	/// </summary>
	public class TileGroup
	{
		public TileGroup(ushort tilesWide) => TilesWide = tilesWide;

		public TileGroup(TileGroup parent, ushort tilesWide) : this(tilesWide) => Parent = parent;

		public TileGroup Parent { get; }
		public ushort TilesWide { get; }

		/// <summary>
		/// The parent as T, or null when there is none or it is of another type.
		/// </summary>
		public T GetParent<T>() where T : TileGroup => Parent as T;

		/// <summary>
		/// The tile offset inside the parent of a tile of the group at position index: the groups
		/// before it, TilesWide each, then the tile's own offset.
		/// </summary>
		public int GetTileOffsetInParent(int index, int localTileOffset) => index * TilesWide + localTileOffset;
	}
}
