/*
 * Maps program IDs to preview IDs in a sorted list and uses the mapped IDs as indexes into a
 * PixelSpace collection given at construction. Add and the indexer hide the base members so
 * duplicate keys overwrite and missing keys read as -1; code holding the object as a plain
 * SortedList gets the base behavior instead.
 */
using System;
using System.Collections.Generic;

using FENVAVEL;
using FENVAVEL.Extensions;

namespace Calrevel.Common
{
    /// <summary>
    /// PreviewPixelSpace
    /// </summary>
    [Serializable]
    public class PreviewPixelSpaceList : SortedList<int, int>
    {
        /// <summary>
        /// innerPixelSpace
        /// </summary>
        protected SortedCollection<PixelSpace> innerPixelSpace;

        /// <summary>
        /// constructor
        /// </summary>
        public PreviewPixelSpaceList(SortedCollection<PixelSpace> InnerPixelSpace)
        {
            innerPixelSpace = InnerPixelSpace;
        }

        public new void Add(int ProgramID, int PreviewID)
        {
            // Assigning through the indexer replaces an existing entry instead of throwing as
            // SortedList.Add does on a duplicate key.
            this[ProgramID] = PreviewID;
        }

        public new int this[int ProgramID]
        {
            get
            {
                int _PreviewID;
                if (this.TryGetValue(ProgramID, out _PreviewID))
                {
                    return _PreviewID;
                }
                else
                {
                    // A missing program ID returns -1 rather than throwing KeyNotFoundException.
                    return -1;
                }
            }
            set
            {
                base[ProgramID] = value;
            }
        }

        /// <summary>
        /// GetPreviewPixelSpace
        /// </summary>
        /// <param name="ProgramID"></param>
        /// <returns></returns>
        public PixelSpace GetPreviewPixelSpace(int ProgramID)
        {
            int _PreviewID;
            if (this.TryGetValue(ProgramID, out _PreviewID))
            {
                return innerPixelSpace[_PreviewID];
            }
            else
            {
                // Returns null when the program ID has no mapping, without touching
                // innerPixelSpace.
                return null;
            }
        }

        /// <summary>
        /// GetProgramPixelSpace
        /// </summary>
        /// <param name="previewID"></param>
        /// <returns></returns>
        public PixelSpace GetProgramPixelSpace(int previewID)
        {
            int previewId = this.GetKeyOf<int, int>(previewID, -1);

            // Indexes innerPixelSpace by the key GetKeyOf returns for previewID when it is above
            // -1, the fallback passed in; otherwise previewID itself is the index.
            return previewId > -1 ? innerPixelSpace[previewId] : innerPixelSpace[previewID];
        }


        /// <summary>
        /// ToSortedList
        /// </summary>
        /// <returns></returns>
        public SortedList<int,int> ToSortedList()
        {
            SortedList<int, int> _MapTable = new SortedList<int, int>();
            foreach (KeyValuePair<int, int> kvPair in this)
            {
                // Copies the entries into a plain SortedList with no link to innerPixelSpace; the
                // keys are already unique, so Add cannot throw here.
                _MapTable.Add(kvPair.Key, kvPair.Value);
            }
            return _MapTable;
        }
    }
}
