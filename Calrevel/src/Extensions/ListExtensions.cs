using System;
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

		/// <summary>
		/// Keys missing from the source are removed; the other values are set where they differ.
		/// </summary>
		public static void UpdateList<TKey, TValue>(this IDictionary<TKey, TValue> target, IDictionary<TKey, TValue> source) {
			foreach (TKey key in target.Keys.Where(k => !source.ContainsKey(k)).ToList()) target.Remove(key);
			foreach (KeyValuePair<TKey, TValue> pair in source) {
				if (!target.TryGetValue(pair.Key, out TValue value) || !EqualityComparer<TValue>.Default.Equals(value, pair.Value)) target[pair.Key] = pair.Value;
			}
		}

		/// <summary>
		/// Items are matched by id: a kept item gets the source's values copied in, a new id gets a
		/// new item. The list ends in the source's order, without the ids the source lacks.
		/// </summary>
		public static void UpdateList<T>(this IList<T> target, IEnumerable<T> source, ListItemIDHandler<T> id, ListItemCopyHandler<T> copy) where T : new() =>
			target.UpdateList(source, id, id, (s, t) => copy(s, t));

		public static void UpdateList<T, S>(this IList<T> target, IEnumerable<S> source, ListItemIDHandler<T> targetID, ListItemIDHandler<S> sourceID, ListItemCopyHandler<S, T> copy) where T : new() {
			Dictionary<int, T> kept = new Dictionary<int, T>();
			foreach (T item in target) kept.TryAdd(targetID(item), item);
			target.Clear();
			foreach (S item in source ?? []) {
				if (!kept.TryGetValue(sourceID(item), out T value)) value = new T();
				copy(item, value);
				target.Add(value);
			}
		}

		/// <summary>
		/// A key above afterID: the lowest one not taken, or one past the highest key (and past afterID).
		/// </summary>
		public static int GetFreeID<T>(this SortedList<int, T> list, int afterID, FindFreeIDMode mode) {
			if (mode == FindFreeIDMode.MaxPlusOne)
				return Math.Max(afterID, list.Count == 0 ? afterID : list.Keys[list.Count - 1]) + 1;
			int id = afterID + 1;
			while (list.ContainsKey(id)) id++;
			return id;
		}
	}
}
