/*
 * Describes one tile group: its position and size in tiles, logical ID, source and active flag,
 * plus an Id. Equality, hashing and CopyFrom all cover every field except Id. Two groups with
 * different Ids but the same layout therefore compare equal, while Clone carries the Id over as
 * well.
 */
using System;
using FENVAVEL;

namespace Calrevel.Common.Tiling
{
    [Serializable]
    public class TileGroupConfig : IIdentifiable<int>, ICloneable<TileGroupConfig>
    {
        public int WidthInTiles = 1;
        public int HeightInTiles = 1;
        public int LogicalId = -1;
        public int X = 0;
        public int Y = 0;
        /// <summary>
        /// Value SourceId holds when no source is assigned.
        /// </summary>
        public const int NoSourceId = -1;
        public int SourceId = NoSourceId;
        public bool Active;
        public int Id { get; set; }

        /// <summary>
        /// Compares the layout fields only and leaves Id out, so it matches a copy made with
        /// CopyFrom whatever the Ids.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;

            TileGroupConfig tgc = obj as TileGroupConfig;

            if (tgc != null)
            {
                return X == tgc.X &&
                       Y == tgc.Y &&
                       WidthInTiles == tgc.WidthInTiles &&
                       HeightInTiles == tgc.HeightInTiles &&
                       LogicalId == tgc.LogicalId &&
                       SourceId == tgc.SourceId &&
                       Active == tgc.Active;
            }
            return false;
        }

        /// <summary>
        /// Copies every field but Id; other must not be null.
        /// </summary>
        public void CopyFrom(TileGroupConfig other)
        {
            WidthInTiles = other.WidthInTiles;
            HeightInTiles = other.HeightInTiles;
            X = other.X;
            Y = other.Y;
            LogicalId = other.LogicalId;
            SourceId = other.SourceId;
            Active = other.Active;
        }

        public TileGroupConfig Clone()
        {
            // Id is set first because CopyFrom leaves it alone; the clone then equals this object
            // and has the same Id.
            TileGroupConfig clone = new TileGroupConfig { Id = Id };
            clone.CopyFrom(this);
            return clone;
        }

        /// <summary>
        /// Like Equals, this hash leaves out Id, so groups that compare equal hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // Multiply-and-add over every field Equals compares; unchecked int arithmetic lets the
            // products wrap without throwing.
            int hashCode = 1251112951;
            hashCode = hashCode * -1521134295 + WidthInTiles.GetHashCode();
            hashCode = hashCode * -1521134295 + HeightInTiles.GetHashCode();
            hashCode = hashCode * -1521134295 + LogicalId.GetHashCode();
            hashCode = hashCode * -1521134295 + Active.GetHashCode();
            hashCode = hashCode * -1521134295 + X.GetHashCode();
            hashCode = hashCode * -1521134295 + Y.GetHashCode();
            hashCode = hashCode * -1521134295 + SourceId.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Inactive groups show "!Active". Example: an inactive group with Id 3 and default fields
        /// prints {Id=3,SourceId=-1,!Active,X=0,Y=0,Height=1,Width=1,LogicalId=-1}.
        /// </summary>
        public override string ToString() => $"{{Id={Id},SourceId={SourceId},{(Active ? "" : "!")}Active,X={X},Y={Y},Height={HeightInTiles},Width={WidthInTiles},LogicalId={LogicalId}}}";
    }
}
