/*
 * Content keyed by cue offset. Add overwrites an existing offset instead of throwing, and the
 * indexer returns null for a missing offset. Both hide the base members rather than override them,
 * so code holding this as a SortedList gets the throwing base behaviour.
 */
using FENVAVEL.Data;
using System;
using System.Collections.Generic;

namespace Calrevel.Common
{
    // SortedList keeps the items in the collection automatically sorted by key.
    [Serializable]
    public class ContentList : SortedList<int, ContentData>
    {        
        public ContentList()
        {

        }

        public void Add(int cueOffset, ContentData content)
        {
            this[cueOffset] = content;
        }

        public new ContentData this[int cueOffset]
        {
            get
            {
                ContentData content;
                if (this.TryGetValue(cueOffset, out content))
                    return content;
                return null;
            }
            set { base[cueOffset] = value; }
        }
    }
}
