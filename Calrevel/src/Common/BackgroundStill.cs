/*
 * Background still image identified by its file name. When no name is set, Name falls back to the
 * file name, or to an empty string if that is null too. Equality and hashing add FileName to the
 * base fields.
 */
using System.IO;
using FENVAVEL;

namespace Calrevel.Common
{
    [System.Serializable]
    public class BackgroundStill : BackgroundContent
    {
        public override string Name
        {
            get
            {
                if (string.IsNullOrEmpty(base.Name))
                {
                    return FileName ?? string.Empty;
                }
                return base.Name;
            }
            set { base.Name = value; }
        }

        public string FileName { get; set; }

        public BackgroundStill() { }

        public BackgroundStill(int pixelSpaceID, string fileName)
        {
            PixelSpaceID = pixelSpaceID;
            // Only the file name part is kept, so "images/logo.png" is stored as "logo.png".
            FileName = Path.GetFileName(fileName);
        }

        public override void CopyFrom(BackgroundContent other)
        {
            base.CopyFrom(other);
            // Copying from content that is not a still takes the base fields and leaves FileName
            // unchanged.
            var otherStill = other as BackgroundStill;
            if (otherStill != null)
            {
                FileName = otherStill.FileName;
            }
        }

        public override bool Equals(object obj)
        {
            BackgroundStill bs = obj as BackgroundStill;
            if (bs == null)
                return false;

            if (bs.FileName != FileName)
                return false;

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            int hash = 17;
            hash = (hash * 23) + PixelSpaceID.GetHashCode();
            // Uses the overridden Name, so an unnamed still hashes its file name here, in line
            // with Equals, which reaches the same getter through the base.
            hash = (hash * 23) + (Name != null ? Name.GetHashCode() : 0);
            hash = (hash * 23) + (Thumbnail != null ? Thumbnail.GetHashCode() : 0);
            hash = (hash * 23) + (FileName != null ? FileName.GetHashCode() : 0);
            return hash;
        }
    }
}
