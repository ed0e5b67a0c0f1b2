using System.Collections.Generic;
using System.Linq;

namespace Calrevel.Extensions {
	/// <summary>
	/// Brings a list in line with a source in place, so the list object (and, for dictionaries,
	/// each kept value object) stays the same.
	/// </summary>
	public static class ListExtensions {
		/// <summary>
		/// Items are set index by index where they differ; the list is then cut or grown to the
		/// source's length.
		/// </summary>
		public static void UpdateList<T>(this IList<T> target, IEnumerable<T> source) {
			List<T> items = source?.ToList() ?? [];
			for (int i = 0; i < items.Count; i++) {
				if (i < target.Count) {
					if (!EqualityComparer<T>.Default.Equals(target[i], items[i])) target[i] = items[i];
				}
				else target.Add(items[i]);
			}
			while (target.Count > items.Count) target.RemoveAt(target.Count - 1);
		}

		/// <summary>
		/// Keys missing from the source are removed; the value of every other key is copied into
		/// the target's value, a new one for a key the target lacks.
		/// </summary>
		public static void UpdateList<TKey, TValue>(this IDictionary<TKey, TValue> target, IDictionary<TKey, TValue> source, ListItemCopyHandler<TValue> copy) where TValue : new() {
			foreach (TKey key in target.Keys.Where(k => !source.ContainsKey(k)).ToList()) target.Remove(key);
			foreach (KeyValuePair<TKey, TValue> pair in source) {
				if (!target.TryGetValue(pair.Key, out TValue value)) {
					value = new TValue();
					target[pair.Key] = value;
				}
				copy(pair.Value, value);
			}
		}
	}
}
