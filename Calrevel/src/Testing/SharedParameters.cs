/*
 * Presents the parameters of several tests as one dictionary. The constructor gathers every
 * parameter name from every test, so a later test's value wins when names repeat, and then writes
 * the merged set into all tests so they start aligned. Writes, adds, removes and clears go to
 * every test. Reads, counts and enumeration look only at the first test and rely on the others
 * matching it. Removal is done by setting a parameter to null, which TestBase.SetParameter treats
 * as deleting the entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calrevel.Testing
{
    public class SharedParameters : IDictionary<string, object>
    {
        readonly IReadOnlyList<ITest> tests;
        public SharedParameters(IReadOnlyList<ITest> tests)
        {
            // Rejecting an empty list guarantees that tests[0], used by every read member, exists.
            if(!tests.Any()) throw new ArgumentException("Need at least one test", nameof(tests));
            this.tests = tests;
            var values = new Dictionary<string, object>();
            foreach(var (t, k) in tests.SelectMany(t => t.ParameterNames, (t, k) => (t, k)))
            {
                // For example, if test A holds Speed=1 and test B holds Speed=2, the merged Speed
                // is 2 because B is visited later.
                values[k] = t.GetParameter(k);
            }
            foreach(var t in tests)
            {
                foreach(var p in values)
                    t.SetParameter(p.Key, p.Value);
            }
        }

        public object this[string key]
        {
            // With TestBase, an unknown key reads as null rather than throwing
            // KeyNotFoundException.
            get => tests[0].GetParameter(key);
            set
            {
                foreach(var t in tests)
                    t.SetParameter(key, value);
            }
        }

        public ICollection<string> Keys => tests[0].ParameterNames.ToList();

        public ICollection<object> Values => tests[0].ParameterNames.Select(k => tests[0].GetParameter(k)).ToList();

        public int Count => tests[0].ParameterNames.Count;

        public bool IsReadOnly => false;

        /// <summary>
        /// Unlike Dictionary.Add, an existing key is overwritten instead of throwing, and a null
        /// value removes the key.
        /// </summary>
        public void Add(string key, object value)
        {
            foreach(var t in tests)
                t.SetParameter(key, value);
        }

        public void Add(KeyValuePair<string, object> item)
        {
            foreach(var t in tests)
                t.SetParameter(item.Key, item.Value);
        }

        public void Clear()
        {
            // Each test's ParameterNames is read once. In TestBase it returns a copied list, so
            // removing entries during this loop does not break the enumeration.
            foreach(var (t, k) in tests.SelectMany(t => t.ParameterNames, (t, k) => (t, k)))
                t.SetParameter(k, null);
        }

        /// <summary>
        /// Only the key is compared; the value in item is ignored.
        /// </summary>
        public bool Contains(KeyValuePair<string, object> item) => tests[0].ParameterNames.Contains(item.Key);
        public bool ContainsKey(string key) => tests[0].ParameterNames.Contains(key);

        /// <summary>
        /// There is no bounds check, so an array too short for Count entries from arrayIndex throws
        /// IndexOutOfRangeException partway through.
        /// </summary>
        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            foreach(var key in tests[0].ParameterNames)
            {
                array[arrayIndex++] = new KeyValuePair<string, object>(key, tests[0].GetParameter(key));
            }
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            foreach(var key in tests[0].ParameterNames)
            {
                yield return new KeyValuePair<string, object>(key, tests[0].GetParameter(key));
            }
        }

        public bool Remove(string key)
        {
            bool result = false;
            // The non-short-circuit | makes every test get the removal even after one has reported
            // a change. The result is true if any test changed.
            foreach(var t in tests)
                result = t.SetParameter(key, null) | result;
            return result;
        }

        public bool Remove(KeyValuePair<string, object> item)
        {
            bool result = false;
            foreach(var t in tests)
                result = t.SetParameter(item.Key, null) | result;
            return result;
        }

        public bool TryGetValue(string key, out object value)
        {
            if(tests[0].ParameterNames.Contains(key))
            {
                value = tests[0].GetParameter(key);
                return true;
            }
            value = null;
            return false;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
