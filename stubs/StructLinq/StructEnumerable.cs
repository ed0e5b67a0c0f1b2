// Stand-in for the StructLinq library (not served): ToStructEnumerable, enumerating a List or Dictionary through its struct enumerator without allocating.
using System.Collections.Generic;

namespace StructLinq
{
    public static class StructEnumerable
    {
        /// <summary>
        /// Only foreach works on this, where StructLinq's enumerable also carries its query
        /// operators.
        /// </summary>
        public static ListStructEnumerable<T> ToStructEnumerable<T>(this List<T> list) => new ListStructEnumerable<T>(list);

        public static DictionaryStructEnumerable<TKey, TValue> ToStructEnumerable<TKey, TValue>(this Dictionary<TKey, TValue> dictionary) => new DictionaryStructEnumerable<TKey, TValue>(dictionary);
    }

    public readonly struct ListStructEnumerable<T>
    {
        private readonly List<T> _list;

        public ListStructEnumerable(List<T> list) => _list = list;

        public List<T>.Enumerator GetEnumerator() => _list.GetEnumerator();
    }

    public readonly struct DictionaryStructEnumerable<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _dictionary;

        public DictionaryStructEnumerable(Dictionary<TKey, TValue> dictionary) => _dictionary = dictionary;

        public Dictionary<TKey, TValue>.Enumerator GetEnumerator() => _dictionary.GetEnumerator();
    }
}
