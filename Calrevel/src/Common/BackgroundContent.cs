/*
 * Base class for background content items that compare by value. Two items are equal when
 * PixelSpaceID, Name and Thumbnail all match, and the hash mixes the same three fields, so equal
 * items hash alike. CopyFrom copies those same three fields, and ToString returns the name.
 */
using FENVAVEL;
using System;

namespace Calrevel.Common
{
    [Serializable]
    public abstract class BackgroundContent : IVideoContent, FENVAVEL.IIdentifiable<int>
    {
        public int PixelSpaceID { get; set; }
        public virtual string Name { get; set; }
        public string Thumbnail { get; set; }

        public override bool Equals(object obj)
        {
            BackgroundContent bc = obj as BackgroundContent;
            if (bc == null)
                return false;

            if (PixelSpaceID != bc.PixelSpaceID)
                return false;
            // Name is virtual, so a subclass override of its getter is what gets compared here.
            if (Name != bc.Name)
                return false;
            if (Thumbnail != bc.Thumbnail)
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 17;
            hash = (hash * 23) + PixelSpaceID.GetHashCode();
            hash = (hash * 23) + (Name != null ? Name.GetHashCode() : 0);
            hash = (hash * 23) + (Thumbnail != null ? Thumbnail.GetHashCode() : 0);
            return hash;
        }

        public virtual void CopyFrom(BackgroundContent other)
        {
            if (other == null)
                throw new ArgumentNullException(nameof(other));
            PixelSpaceID = other.PixelSpaceID;
            Name = other.Name;
            Thumbnail = other.Thumbnail;
        }

        public override string ToString() => Name;

        /// <summary>
        /// Id takes no part in Equals, GetHashCode or CopyFrom, so items with different Ids but
        /// matching fields count as equal.
        /// </summary>
        public int Id { get; set; } = -1;
    }
}
