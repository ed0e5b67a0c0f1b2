/*
 * Splits a tile row into equal fixed-width groups; each group maps a local tile offset to a
 * content id by adding the parent stream's ContentId to the offset computed for the group's Index.
 */
using System;
using System.Collections.Generic;

namespace Calrevel.Common.Tiling
{
	public class BusStream : TileGroup
	{
		public BusStream(ushort contentId, ushort tilesHigh, ushort tilesWide, ushort groupTileWidth) :
			base(tilesWide)
		{
			ContentId = contentId;
			TilesHigh = tilesHigh;
			// Integer division drops leftover tiles: 10 wide with groups of 3 gives 3 groups and
			// one ungrouped tile, and a groupTileWidth of 0 throws.
			int cnt = tilesWide / groupTileWidth;
			List<BusTileGroup> groups = new List<BusTileGroup>(cnt);
			for (int i = 0; i < cnt; i++)
			{
				groups.Add(new BusTileGroup(this, i, groupTileWidth));
			}
			TileGroups = groups;
		}

		public ushort ContentId { get; set; }
		public ushort TilesHigh { get; private set; }
		public float VerticalFreq { get; set; }
		public IReadOnlyList<BusTileGroup> TileGroups { get; private set; }
	}

	public class BusTileGroup : TileGroup
	{
		public BusTileGroup(BusStream parent, int index, ushort tilesWide) : base(parent, tilesWide) =>
			Index = index;

		public bool InUse { get; set; }
		public int Index { get; }

		public ushort GetTileContentId(int localTileOffset)
		{
			var stream = GetParent<BusStream>();
			if (stream != null)
				return (ushort)(stream.ContentId + this.GetTileOffsetInParent(Index, localTileOffset));
			return 0;
		}
	}
}
