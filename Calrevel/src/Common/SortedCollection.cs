using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using FENVAVEL;

namespace Calrevel.Common
{
    /// <summary>
    /// Emulates a SortedSet but by ID instead of complete reference
    /// </summary>
    [System.Serializable]
    public class SortedCollection<T> : ICollection<T>, ICloneable<SortedCollection<T>> where T : IIdentifiable<int>
    {
        /// <summary>
        /// When true, GetNewID fills the lowest free ID; otherwise it takes the largest key plus
        /// one.
        /// </summary>
        protected virtual bool UseFirstAvailableId { get; set; }
        public SortedCollection() { }

        public SortedCollection(bool useFirstAvailableId)
        {
            this.UseFirstAvailableId = useFirstAvailableId;
        }

        /// <summary>
        /// Goes through Add, so items with a negative Id get new IDs and cloneable items are stored
        /// as copies.
        /// </summary>
        public SortedCollection(IEnumerable<T> items)
        {
            Add(items);
        }

        #region Fields
        /// <summary>
        /// Keyed by Id and kept in ascending key order, so the last key is always the largest;
        /// GetNewID relies on this.
        /// </summary>
        protected readonly SortedList<int, T> _list = new SortedList<int, T>();
        /// <summary>
        /// Only the range Add, AddNewID and CopyFrom take this lock; single Add, Remove and Clear
        /// do not. Monitor is reentrant, so the nested calls under it do not block.
        /// </summary>
        protected readonly object _lock = new object();
        #endregion

        #region Properties

        /// <summary>
        /// The total number of stored objects
        /// </summary>
        public int Count
        {
            get { return _list.Count; }
        }

        /// <summary>
        /// Always false; the collection can be changed
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The sorted keys
        /// </summary>
        public IList<int> Keys
        {
            // Live view of the sorted list, not a snapshot; it changes as items are added or
            // removed.
            get { return _list.Keys; }
        }

        /// <summary>
        /// The sorted items
        /// </summary>
        public IList<T> Items
        {
            get { return _list.Values; }
        }

        /// <summary>
        /// Return the item with the specified id
        /// </summary>
        public T this[int id]
        {
            get
            {
                T t;
                // A missing ID yields default(T) instead of throwing.
                return _list.TryGetValue(id, out t) ? t : default(T);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// A negative Id means unassigned; the new ID is written back into the caller's item.
        /// </summary>
        public virtual void Add(T item)
        {
            if (item == null) throw new ArgumentNullException("item");

            // if we don't have an id, add a new one
            if (item.Id < 0)
                AddNewID(item);
            else
                // if already an existing item with this id or if not same type, add/update with clone
                CloneOrAdd(item);
        }

        /// <summary>
        /// Allow inserting an entire range
        /// </summary>
        public virtual void Add(IEnumerable<T> items)
        {
            if (items == null) return;

            lock (_lock)
            {
                foreach (var t in items)
                    Add(t);
            }
        }

        /// <summary>
        /// Look for a free ID and add the item
        /// </summary>
        /// <param name="item">the item to add</param>
        public virtual int AddNewID(T item)
        {
            if (item == null) throw new ArgumentNullException("item");

            lock (_lock)
            {
                var newId = GetNewID();
                item.Id = newId;
                CloneOrAdd(item);
                return newId;
            }
        }

        /// <summary>
        /// Adds a clone of the item, or replaces an existing item with a clone
        /// </summary>
        private void CloneOrAdd(T item)
        {
            // Cloneable items are stored as copies, so later changes to the caller's object do not
            // reach the stored entry. Other items are stored by reference.
            ICloneable<T> clonable = item as ICloneable<T>;
            if (clonable != null)
            {
                // if already an existing item with this id or if not same type, add/update with clone
                T old;
                if (_list.TryGetValue(item.Id, out old))
                {
                    // Same runtime type: the stored instance is updated in place, so references
                    // already handed out stay valid. A null or differently typed entry is replaced
                    // by a clone.
                    if (old != null && old.GetType() == item.GetType())
                    {
                        // Passing the stored instance itself would copy it onto itself, so that
                        // case is skipped.
                        if (!ReferenceEquals(item, old))
                            ((ICloneable<T>)old).CopyFrom(item);
                    }
                    else
                    {
                        _list[item.Id] = clonable.Clone();
                    }
                }
                else
                    _list[item.Id] = clonable.Clone();
            }
            else
                _list[item.Id] = item;
        }

        /// <summary>
        /// Get a new unused id starting with 0
        /// </summary>
        public int GetNewID()
        {
            // Example: keys {0, 1, 5} give 6, or 2 when UseFirstAvailableId is set; an empty list
            // gives 0. When the largest key is int.MaxValue, the scan from 0 avoids overflow.
            // There is no lock here; AddNewID calls this under _lock.
            int newId = _list.Count > 0 ? _list.Keys[_list.Count - 1] : -1;
            if (UseFirstAvailableId || newId == int.MaxValue)
            {
                newId = 0;
                while (_list.ContainsKey(newId)) newId++;
            }
            else
                newId++;
            return newId;
        }

        /// <summary>
        /// Clear the list
        /// </summary>
        public virtual void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Get the item at the specified index. This allows access to items within the list
        /// that don't need to be accessed based on ID or which ID they are at
        /// </summary>
        public virtual T GetByIndex(int index)
        {
            // An out-of-range index yields default(T) instead of throwing.
            return index > -1 && index < _list.Count ? _list.Values[index] : default(T);
        }

        /// <summary>
        /// Determine if the collection contains the specified id
        /// </summary>
        public virtual bool ContainsID(int id)
        {
            return _list.ContainsKey(id);
        }

        /// <summary>
        /// Determine if the collection contains the specified item
        /// </summary>
        public virtual bool Contains(T item)
        {
            // Matches by Id only; a different object with the same Id counts as contained.
            return item != null && _list.ContainsKey(item.Id);
        }

        /// <summary>
        /// Copy the collection elements into the specified array starting at the specified index
        /// </summary>
        public virtual void CopyTo(T[] array, int arrayIndex)
        {
            _list.Values.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Get the enumerator for the items
        /// </summary>
        public virtual IEnumerator<T> GetEnumerator()
        {
            return _list.Values.GetEnumerator();
        }

        /// <summary>
        /// Remove the specified id
        /// </summary>
        public virtual bool Remove(int id)
        {
            return _list.Remove(id);
        }

        /// <summary>
        /// Remove the specified item
        /// </summary>
        public virtual bool Remove(T item)
        {
            return item != null && _list.Remove(item.Id);
        }

        /// <summary>
        /// Get the enumerator for the items
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.Values.GetEnumerator();
        }
        #endregion

        #region ICloneable<SortedCollection<T>> Members

        /// <summary>
        /// Make a copy of the list entries
        /// </summary>
        public virtual SortedCollection<T> Clone()
        {
            return new SortedCollection<T>(this);
        }

        /// <summary>
        /// Make a copy of the specified list
        /// </summary>
        public virtual void CopyFrom(SortedCollection<T> other)
        {
            if (this == other || other == null) return;
            lock (_lock)
            {
                // ToList takes a snapshot, since removing while enumerating the live Keys view
                // would throw. Only IDs missing from other are dropped; the rest are then updated
                // in place or added.
                var removeItems = Keys.Except(other.Keys).ToList();
                foreach (var id in removeItems)
                    Remove(id);

                foreach (var item in other.Items)
                    CloneOrAdd(item);
            }
        }

        #endregion
    }
}
