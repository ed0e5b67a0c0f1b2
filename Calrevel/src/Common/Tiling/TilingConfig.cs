/*
 * Keeps a tile size and a 4x4 table of tile rectangles built from it, and uses the table to mark
 * which quarters of a tiled output overlap its active area. Changing TileHeight or TileWidth
 * rebuilds the table at once, so it matches the current size.
 */
using System;
using FENVAVEL;
using FENVAVEL.Drawing;

namespace Calrevel.Common.Tiling
{
    [Serializable]
    public class TilingConfig : ICloneable<TilingConfig>
    {
        /// <summary>
        /// Sixteen tile rectangles in row order: index i sits at column i % 4 and row i / 4.
        /// </summary>
        private readonly Rectangle[] m_activeTileLookup = new Rectangle[16];
        private ushort m_tileHeight = 540;
        private ushort m_tileWidth = 960;

        public byte MaxActiveFulls { get; set; } = 2;
        public byte MaxActiveHalves { get; set; } = 4;

        public TilingConfig() => InitializeLookup();

        private void InitializeLookup()
        {
            for (var r = 0; r < 4; r++)
            {
                for (var c = 0; c < 4; c++)
                {
                    // Example with the default 960x540 tiles: index 5 is r 1 and c 1, giving a
                    // 960x540 rectangle at (960, 540).
                    var idx = r + (4 * c);

                    m_activeTileLookup[idx].X = r * m_tileWidth;
                    m_activeTileLookup[idx].Y = c * m_tileHeight;
                    m_activeTileLookup[idx].Width = m_tileWidth;
                    m_activeTileLookup[idx].Height = m_tileHeight;
                }
            }
        }

        public ushort TileHeight
        {
            get => m_tileHeight;
            set
            {
                // Only a real change rebuilds the lookup.
                if (value != m_tileHeight)
                {
                    m_tileHeight = value;
                    InitializeLookup();
                }
            }
        }

        public ushort TileWidth
        {
            get => m_tileWidth;
            set
            {
                if (value != m_tileWidth)
                {
                    m_tileWidth = value;
                    InitializeLookup();
                }
            }
        }
        /// <summary>
        /// Sets each quarter's Active flag to whether its tile rectangle intersects the area from
        /// (0,0) sized HActive by VActive, and returns true if any flag changed. Quarters past the
        /// sixteenth are always set inactive.
        /// </summary>
        public bool UpdateActiveQuarters(TiledOutputConfig config)
        {
            var activeRect = new Rectangle(0, 0, config.HActive, config.VActive);
            var anyChanged = false;

            for (var i = 0; i < config.Quarters.Length; i++)
            {
                var isActive = i < m_activeTileLookup.Length &&
                               m_activeTileLookup[i].IntersectsWith(activeRect);

                anyChanged |= (config.Quarters[i].Active != isActive);
                config.Quarters[i].Active = isActive;
            }
            return anyChanged;
        }


        public TilingConfig Clone()
        {
            // CopyFrom copies only the tile size, so the two limits are copied here.
            var clone = new TilingConfig();
            clone.CopyFrom(this);
            clone.MaxActiveFulls = MaxActiveFulls;
            clone.MaxActiveHalves = MaxActiveHalves;
            return clone;
        }


        public void CopyFrom(TilingConfig other)
        {
            // A null source leaves this object unchanged.
            if (other == null)
                return;

            TileHeight = other.TileHeight;
            TileWidth = other.TileWidth;
        }

    }
}
