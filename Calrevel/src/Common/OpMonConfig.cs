/*
 * Stores the output configuration for OpMon mode on top of the tiled config. It adds program and
 * preview pixel-space ids, a background color and an on-screen tile layout made of one row of
 * large tiles and two rows of small tiles. Small tile source ids are not stored separately:
 * SmallTileSourceIds is a fixed-size view over the base class's Quarters that reads and writes
 * each group's SourceId, and every constructor builds a new one. SetAsOpMon switches the mode, and
 * GetOsdTilesRectangles lays out the tile rectangles from the row starts, sizes and offsets.
 * CopyFrom, Equals and GetHashCode cover the OpMon fields in addition to the base ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;

namespace Calrevel.Common
{
    using Tiling;

    /// <summary>
    /// Serializable data that stores the output configuration.
    /// </summary>
    [Serializable]
    public class OpMonConfig : TiledOutputConfig, IOutputConfigOpMon, IOutputConfigBackground, ICloneable<OpMonConfig>
    {
        public OpMonConfig()
        {
            // Each constructor binds a fresh adapter to this instance, so a copy never reads
            // through the source's view.
            SmallTileSourceIds = new SourceIdAdapter(this);
        }

        public OpMonConfig(int id)
            : base(id)
        {
            SmallTileSourceIds = new SourceIdAdapter(this);
        }

        public OpMonConfig(OpMonConfig other)
            : base(other)
        {
            SmallTileSourceIds = new SourceIdAdapter(this);
        }

        #region SourceIdAdapter

        /// <summary>
        /// Exposes Quarters as a list of source ids. The indexer passes gets and sets straight
        /// through, while every member that would change the size throws NotSupportedException.
        /// </summary>
        [Serializable]
        private class SourceIdAdapter : IList<int>
        {
            private readonly OpMonConfig _parent;

            private IList<TileGroupConfig> Values
            {
                // Read on every access, so the adapter always follows whatever list Quarters
                // returns at that moment.
                get { return _parent.Quarters; }
            }

            public SourceIdAdapter(OpMonConfig parent)
            {
                _parent = parent;
            }

            #region IList<int> Members

            public int this[int index]
            {
                // Range checking is left to the Quarters list.
                get { return Values[index].SourceId; }
                set { Values[index].SourceId = value; }
            }

            public int Count
            {
                get { return Values.Count; }
            }

            public bool IsReadOnly
            {
                // Reports true because Add, Insert, Remove, RemoveAt and Clear all throw; element
                // values can still be changed through the indexer.
                get { return true; }
            }

            public void Add(int item)
            {
                throw new NotSupportedException();
            }

            public void Clear()
            {
                throw new NotSupportedException();
            }

            public bool Contains(int item)
            {
                // Linear scan over the tile groups comparing each SourceId.
                for (int tileId = 0; tileId < Values.Count; tileId++)
                {
                    if (Values[tileId].SourceId == item)
                    {
                        return true;
                    }
                }

                return false;
            }

            public void CopyTo(int[] array, int arrayIndex)
            {
                // Checks follow the ICollection.CopyTo rules. For example, an array of length 5
                // with index 2 and 4 values leaves only 3 slots, so the last check throws.
                if (array == null)
                {
                    throw new ArgumentNullException("array");
                }
                if (array.Rank != 1)
                {
                    throw new ArgumentException("Array is multidimensional", "array");
                }
                if (arrayIndex < 0)
                {
                    throw new ArgumentOutOfRangeException("arrayIndex");
                }
                if (array.Length - arrayIndex < Values.Count)
                {
                    throw new ArgumentException(string.Format("Can't fit {0} at index {1}", Values.Count, arrayIndex));
                }

                for (int i = 0; i < Values.Count; i++)
                {
                    array[i + arrayIndex] = Values[i].SourceId;
                }
            }

            public IEnumerator<int> GetEnumerator()
            {
                // Lazy projection: each SourceId is read as the enumerator advances, not when it
                // is created.
                return Values.Select(x => x.SourceId).GetEnumerator();
            }

            public int IndexOf(int item)
            {
                // Returns the lowest tile index with a matching SourceId, so duplicates report
                // their first position; no match gives -1.
                for (int tileId = 0; tileId < this.Values.Count; tileId++)
                {
                    if (Values[tileId].SourceId == item)
                    {
                        return tileId;
                    }
                }

                return -1;
            }

            public void Insert(int index, int item)
            {
                throw new NotSupportedException();
            }

            public bool Remove(int item)
            {
                throw new NotSupportedException();
            }

            public void RemoveAt(int index)
            {
                throw new NotSupportedException();
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return Values.Select(x => x.SourceId).GetEnumerator();
            }

            #endregion
        }

        #endregion

        internal const string DefaultProgramLabel = "Program";
        internal const string DefaultPreviewLabel = "Preview";
        /// <summary>
        /// The default mapping shows a 15360x2160 source area in a 1920x540 destination at the top
        /// of the output.
        /// </summary>
        internal static readonly RectangleI DefaultOpMonCanvasSource = new RectangleI(0, 0, 15360, 2160);
        internal static readonly RectangleI DefaultOpMonCanvasDest = new RectangleI(0, 0, 1920, 540);
        internal static readonly SizeI DefaultLargeTileSize = new SizeI(480, 270);
        /// <summary>
        /// The large-tile row starts at y 540, directly below the 540-high default destination;
        /// four 480-wide tiles with a zero offset span exactly 1920.
        /// </summary>
        internal static readonly PointI DefaultLargeTileRowStart = new PointI(0, 540);
        internal static readonly UInt16 DefaultLargeTileOffset = 0;
        internal static readonly SizeI DefaultSmallTileSize = new SizeI(240, 135);
        // quad link mode support only
        internal static readonly PointI DefaultSmallTileRowStart1 = new PointI(0, 810);
        internal static readonly UInt16 DefaultSmallTileOffset1 = 0;
        /// <summary>
        /// The second small row starts at 945 = 810 + 135, under the first row, and the first row
        /// at 810 = 540 + 270 sits under the large tiles, so the stack ends at 1080.
        /// </summary>
        internal static readonly PointI DefaultSmallTileRowStart2 = new PointI(0, 945);
        internal static readonly UInt16 DefaultSmallTileOffset2 = 0;

        /// <summary>
        /// The program and preview limits match the 540-high destination and the 270-high
        /// large-tile row.
        /// </summary>
        internal static readonly SizeI MaxOpMonPgmSize = new SizeI(1920, 540);
        internal static readonly SizeI MaxOpMonPvwSize = new SizeI(1920, 270);

        /// <summary>
        /// These stay 0 until SetAsOpMon assigns them, and the preview id is -1 when no preview
        /// pixel space exists.
        /// </summary>
        public int OpMonProgramPixelSpaceId { get; set; } = 0;
        public int OpMonPreviewPixelSpaceId { get; set; } = 0;

        public Color BackgroundColor { get; set; } = Color.Black;

        // Each OpMon output can have four different large tiles for the preview.

        public int[] LargeTileSourceIds { get; set; } = { -1, -1, -1, -1};
        public SizeI LargeTileSize { get; set; } = DefaultLargeTileSize;

        public UInt16 LargeTileOffset { get; set; } = DefaultLargeTileOffset;

        public PointI LargeTileRowStart { get; set; } = DefaultLargeTileRowStart;

        /// <summary>
        /// Excluded from XML because the values live in Quarters and the adapter is rebuilt by the
        /// constructors rather than assigned.
        /// </summary>
        [XmlIgnore]
        public IList<int> SmallTileSourceIds { get; private set; }
        public SizeI SmallTileSize { get; set; } = DefaultSmallTileSize;
        public UInt16 SmallTileOffset1 { get; set; } = DefaultSmallTileOffset1; // only applies to OpMon MultiTile
        public UInt16 SmallTileOffset2 { get; set; } = DefaultSmallTileOffset2; // only applies to OpMon MultiTile

        public PointI SmallTileRowStart1 { get; set; } = DefaultSmallTileRowStart1; // only applies to OpMon MultiTile
        public PointI SmallTileRowStart2 { get; set; } = DefaultSmallTileRowStart2; // only applies to OpMon MultiTile

        public int OsdThemeIdOpMon { get; set; } = 0;

        internal static RectangleI ScaleSource(RectangleI source, SizeI max)
        {
            // Centers the scaled size inside max, using half the leftover width and height,
            // clamped at zero. For example, a scaled 1600x540 inside 1920x540 yields the rectangle
            // (160, 0, 1600, 540).
            SizeI sizeAfter = FENVAVEL.Drawing.Extensions.DrawingHelper.ScaleToNewSize(source.Width, source.Height, max.Width, max.Height);
            return new RectangleI(Math.Max((max.Width - sizeAfter.Width) / 2, 0), Math.Max((max.Height - sizeAfter.Height) / 2, 0), sizeAfter.Width, sizeAfter.Height);
        }

        public void SetAsOpMon(PixelSpace pgmPixelSpace, PixelSpace pvwPixelSpace)
        {
            // Without a program pixel space nothing changes, not even the mode; a missing preview
            // is accepted.
            if (pgmPixelSpace == null) return;
            OpMonProgramPixelSpaceId = pgmPixelSpace.Id;
            OpMonPreviewPixelSpaceId = pvwPixelSpace?.Id ?? -1; // Optional. no preview mode available.
            Mode = OutputMode.OpMon;
        }

        public IList<RectangleI> GetOsdTilesRectangles()
        {
            // Produces one rectangle per large tile, then the small tiles split by Count / 2,
            // rounded down: the first half go on row 1 and the rest on row 2, so an odd count puts
            // the extra tile on row 2. With the defaults the large tiles sit at x 0, 480, 960 and
            // 1440 at y 540, and four small tiles would give two at y 810 and two at y 945, each
            // 240 apart.
            var osdTilesRectangles = new List<RectangleI>(LargeTileSourceIds.Length + SmallTileSourceIds.Count);

            var rectangle = new RectangleI(LargeTileRowStart, LargeTileSize);
            for (int i = 0; i < LargeTileSourceIds.Length; i++)
            {
                osdTilesRectangles.Add(rectangle);
                // Each step moves right by the tile width plus the row's offset, so a nonzero
                // offset leaves gaps between tiles.
                rectangle.X += rectangle.Width + LargeTileOffset;
            }
            rectangle = new RectangleI(SmallTileRowStart1, SmallTileSize);
            for (int i = 0; i < (SmallTileSourceIds.Count / 2); i++)
            {
                osdTilesRectangles.Add(rectangle);
                rectangle.X += rectangle.Width + SmallTileOffset1;
            }
            rectangle = new RectangleI(SmallTileRowStart2, SmallTileSize);
            for (int i = (SmallTileSourceIds.Count / 2); i < SmallTileSourceIds.Count; i++)
            {
                osdTilesRectangles.Add(rectangle);
                rectangle.X += rectangle.Width + SmallTileOffset2;
            }

            return osdTilesRectangles;
        }

        public override void CopyFrom(OutputConfig other)
        {
            // Dispatches on the runtime type: an OpMonConfig also copies the OpMon fields, while
            // any other config copies only the base part and leaves this instance's OpMon fields
            // unchanged.
            if (other is OpMonConfig opMonConfig)
            {
                CopyFrom(opMonConfig);
            }
            else
            {
                base.CopyFrom(other);
            }
        }

        public void CopyFrom(OpMonConfig other)
        {
            // A null source is ignored and this instance stays as it was.
            if (other == null) return;
            base.CopyFrom(other);
            OpMonProgramPixelSpaceId = other.OpMonProgramPixelSpaceId;
            OpMonPreviewPixelSpaceId = other.OpMonPreviewPixelSpaceId;
            BackgroundColor = other.BackgroundColor;
            // OsdThemeId and OsdThemeIdOpMon are copied here; OsdThemeIdOpMon is not compared.
            OsdThemeId = other.OsdThemeId;
            OsdThemeIdOpMon = other.OsdThemeIdOpMon;
            // Copies element by element into this instance's own array, so the two configs never
            // share one array; other's array must be at least as long as this one.
            for (int i = 0; i < LargeTileSourceIds.Length; ++i)
            {
                LargeTileSourceIds[i] = other.LargeTileSourceIds[i];
            }
            LargeTileSize = other.LargeTileSize;
            LargeTileOffset = other.LargeTileOffset;
            LargeTileRowStart = other.LargeTileRowStart;
            SmallTileSize = other.SmallTileSize;
            SmallTileOffset1 = other.SmallTileOffset1;
            SmallTileRowStart1 = other.SmallTileRowStart1;
            SmallTileOffset2 = other.SmallTileOffset2;
            SmallTileRowStart2 = other.SmallTileRowStart2;
        }

        /// <summary>
        /// Cloning goes through the copy constructor, so the clone gets its own SmallTileSourceIds
        /// adapter.
        /// </summary>
        public override OutputConfig Clone() => new OpMonConfig(this);

        #region ICloneable<OpMonConfig> Members

        /// <summary>
        /// The explicit interface member forwards to the override and casts the result back.
        /// </summary>
        OpMonConfig ICloneable<OpMonConfig>.Clone() => Clone() as OpMonConfig;

        #endregion

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj is OpMonConfig other)
            {
                // The large tile ids are compared by content with SequenceEqual, so two separate
                // arrays holding the same ids count as equal.
                return base.Equals(other)
                    && (OpMonProgramPixelSpaceId == other.OpMonProgramPixelSpaceId)
                    && (OpMonPreviewPixelSpaceId == other.OpMonPreviewPixelSpaceId)
                    && (BackgroundColor == other.BackgroundColor)
                    && (OsdThemeId == other.OsdThemeId)
                    && LargeTileSourceIds.SequenceEqual(other.LargeTileSourceIds)
                    && (LargeTileSize == other.LargeTileSize)
                    && (LargeTileOffset == other.LargeTileOffset)
                    && (LargeTileRowStart == other.LargeTileRowStart)
                    && (SmallTileSize == other.SmallTileSize)
                    && (SmallTileOffset1 == other.SmallTileOffset1)
                    && (SmallTileRowStart1 == other.SmallTileRowStart1)
                    && (SmallTileOffset2 == other.SmallTileOffset2)
                    && (SmallTileRowStart2 == other.SmallTileRowStart2)
                    ;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Folds the base hash and each field in with a multiply-and-add, and overflow wraps in
            // the default unchecked context. OsdThemeId takes part in Equals but not in the hash,
            // which still keeps equal objects hashing alike.
            int hashCode = -11389524;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + OpMonProgramPixelSpaceId.GetHashCode();
            hashCode = hashCode * -1521134295 + OpMonPreviewPixelSpaceId.GetHashCode();
            hashCode = hashCode * -1521134295 + BackgroundColor.GetHashCode();
            // Array entries are hashed by content, matching Equals.
            foreach (int largeTileSourceId in LargeTileSourceIds)
            {
                hashCode = hashCode * -1521134295 + largeTileSourceId.GetHashCode();
            }
            hashCode = hashCode * -1521134295 + LargeTileSize.GetHashCode();
            hashCode = hashCode * -1521134295 + LargeTileOffset.GetHashCode();
            hashCode = hashCode * -1521134295 + LargeTileRowStart.GetHashCode();
            hashCode = hashCode * -1521134295 + SmallTileSize.GetHashCode();
            hashCode = hashCode * -1521134295 + SmallTileOffset1.GetHashCode();
            hashCode = hashCode * -1521134295 + SmallTileOffset2.GetHashCode();
            hashCode = hashCode * -1521134295 + SmallTileRowStart1.GetHashCode();
            hashCode = hashCode * -1521134295 + SmallTileRowStart2.GetHashCode();
            return hashCode;
        }
    }
}
