/*
 * Immutable description of one background item: its id, a BackgroundType, a packed uint color and
 * a Guid named StillId.
 */
using System;

namespace FENVAVEL.Data
{
    public class BackgroundData
    {
        public int ItemId { get; private set; }
        public BackgroundType Type { get; private set; }
        /// <summary>
        /// Kept as a raw uint; ColorData(uint) can unpack its low 24 bits into R, G and B.
        /// </summary>
        public uint Color { get; private set; }
        public Guid StillId { get; private set; }

        public BackgroundData(int itemId, BackgroundType type, uint color, Guid stillId)
        {
            ItemId = itemId;
            Type = type;
            Color = color;
            StillId = stillId;
        }
    }
}
