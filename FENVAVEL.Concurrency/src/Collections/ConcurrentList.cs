/*
 * A list whose Add and Remove lock the inner List<T>, and whose enumeration walks a copy taken
 * under the lock, so callers can iterate while other threads add or remove, without holding the
 * lock and without seeing those changes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Concurrency.Collections
{
    public class ConcurrentList<T> : IEnumerable<T>
    {
        private readonly List<T> _list;

        public ConcurrentList()
        {
            _list = new List<T>();
        }

        public void Add(T item)
        {
            lock (_list)
                _list.Add(item);
        }

        /// <summary>
        /// Removes only the first matching item, returning false when none is found.
        /// </summary>
        public bool Remove(T item)
        {
            lock (_list)
                return _list.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            List<T> array;
            lock (_list)
            {
                array = _list.ToList();
            }
            return array.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
