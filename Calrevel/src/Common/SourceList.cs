/*
 * Keeps a set of Source objects sorted and keyed by Name, and stores its own clones rather than
 * the caller's instances. Add replaces any entry that has the same name. Lookups by name or by
 * index return null on a miss. Clone and CopyFrom go through Add, so every copied entry is cloned
 * again.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using FENVAVEL;

namespace Calrevel.Common
{
    [System.Serializable]
    public class SourceList : ICollection<Source>, ICloneable<SourceList>
    {
        // Sources require Name so they can be keyed
        private SortedList<string, Source> _list =
            new SortedList<string, Source>();

        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public IList<string> IDs
        {
            get { return _list.Keys; }
        }

        public IList<Source> Items
        {
            get { return _list.Values; }
        }

        public Source this[string id]
        {
            get
            {
                Source ret;
                // A null id is checked first because SortedList throws on a null key.
                if (id != null && _list.TryGetValue(id, out ret))
                    return ret;
                return null;
            }
        }

        public void Add(Source item)
        {
            if (item == null) throw new ArgumentNullException("item");
            // Storing a clone means later edits to the caller's Source do not reach the list. A
            // second Source with the same Name overwrites the first. A null Name makes SortedList
            // throw.
            _list[item.Name] = item.Clone();
        }

        public void Add(IEnumerable<Source> items)
        {
            if (items != null)
                foreach (var s in items)
                    Add(s);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public Source GetByIndex(int index)
        {
            // Out-of-range indexes give null rather than an exception.
            return index > -1 && index < _list.Count ? _list.Values[index] : null;
        }

        public bool ContainsID(string id)
        {
            return id != null && _list.ContainsKey(id);
        }

        public bool Contains(Source item)
        {
            return item != null && _list.ContainsKey(item.Name);
        }

        public void CopyTo(Source[] array, int arrayIndex)
        {
            _list.Values.CopyTo(array, arrayIndex);
        }

        public IEnumerator<Source> GetEnumerator()
        {
            return _list.Values.GetEnumerator();
        }

        public bool Remove(string id)
        {
            return _list.Remove(id);
        }

        public bool Remove(Source item)
        {
            return item != null && _list.Remove(item.Name);
        }

        public void RemoveAt(int index)
        {
            // An index outside the list is ignored without error.
            if (index > -1 && index < _list.Count)
                _list.RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.Values.GetEnumerator();
        }

        /// <summary>
        /// Make a copy of the list entries
        /// </summary>
        public SourceList Clone()
        {
            var other = new SourceList();
            // CopyFrom calls Add for each entry, so the new list holds fresh clones and not the
            // same Source objects.
            other.CopyFrom(this);
            return other;
        }

        /// <summary>
        /// Make a copy of the specified list
        /// </summary>
        public void CopyFrom(SourceList other)
        {
            // Existing entries are not cleared: names missing from other stay in this list, and
            // matching names are overwritten.
            if (other == null) return;
            foreach (var s in other)
                Add(s);
        }
    }
}
