/*
 * Maps cue offsets to keyframes in ascending offset order, storing a clone of each non-null
 * keyframe on every write.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Calrevel.Common
{
    [Serializable]
    public class KeyFrameList : SortedList<int, KeyFrame>
    {
        public KeyFrameList()
        {
        }

        /// <summary>
        /// Writes through the base indexer, so a duplicate offset replaces the stored keyframe
        /// instead of throwing, and null is ignored.
        /// </summary>
        public void Add(int CueOffset, KeyFrame KeyFrame)
        {
            if (KeyFrame != null)
                base[CueOffset] = KeyFrame.Clone();
        }

        public new KeyFrame this[int CueOffset]
        {
            get
            {
                KeyFrame result;

                // A missing offset returns null rather than throwing KeyNotFoundException.
                if (this.TryGetValue(CueOffset, out result))
                    return result;

                return null;
            }
            set
            {
                if (value != null)
                    base[CueOffset] = value.Clone();
            }
        }
    }
}
