/*
 * Refers to a still image by file name and is used as video content. Name and Thumbnail are both
 * derived from FileName. Equality, Clone and CopyFrom all work on FileName alone.
 */
using System;
using System.IO;

using FENVAVEL;
using FENVAVEL.Data;

namespace Calrevel.Common
{
    public class Still : IVideoContent, IEquatable<Still>, ICloneable<Still>
    {
        #region Properties

        public string Name
        {
            // Gives an empty string when there is no file name, so ToString never returns null.
            get { return string.IsNullOrEmpty(FileName) ? string.Empty : Path.GetFileName(FileName); }
        }

        /// <summary>
        /// The setter stores the value as given, so a path set here keeps its directories, while
        /// the constructor keeps only the file name.
        /// </summary>
        public string FileName { get; set; }

        public string Thumbnail
        {
            // for now, make them responsible for learning the CMS root name
            get { return FileName; }
        }
        #endregion

        #region Construction

        public Still()
        {

        }

        public Still(string fileName)
        {
            // Keeps only the last part of the path, so "a/b/pic.png" becomes "pic.png".
            FileName = Path.GetFileName(fileName);
        }
        #endregion

        #region Equality

        public bool Equals(Still other)
        {
            if (other == null) return false;
            // Uses string ==, which is a case-sensitive ordinal comparison.
            return FileName == other.FileName;
        }
        #endregion

        #region ICloneable

        public Still Clone()
        {
            return new Still { FileName = FileName };
        }

        public void CopyFrom(Still other)
        {
            // Throws on null, whereas TestPatternConfig.CopyFrom simply returns on null.
            if (other == null) throw new ArgumentNullException("other");
            FileName = other.FileName;
        }

        #endregion

        #region Overrides

        public override string ToString() => Name;

        #endregion
    }
}
