/*
 * Extension helpers that forward to the standard library: null-tolerant emptiness and sequence
 * checks, ordinal case-insensitive comparison, ForEach and join shortcuts, reverse dictionary
 * lookup, and the description text of enum members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace FENVAVEL.Extensions
{
    /// <summary>
    /// Small helpers on strings, sequences, dictionaries, enums and identifiers used throughout the
    /// code base.
    /// </summary>
    public static class CollectionExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static bool IsNotNullOrEmpty(this string value) => !string.IsNullOrEmpty(value);

        /// <summary>
        /// Any() starts an enumeration, so a lazy sequence runs its first step again when the
        /// caller enumerates it later.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> values) => values == null || !values.Any();

        public static bool IsNotNullOrEmpty<T>(this IEnumerable<T> values) => !values.IsNullOrEmpty();

        /// <summary>
        /// Two null strings count as equal.
        /// </summary>
        public static bool EqualsIgnoreCase(this string value, string other) =>
            string.Equals(value, other, StringComparison.OrdinalIgnoreCase);

        /// <summary>True when both are null, or neither is and they hold equal items in the same order.</summary>
        public static bool SequenceEqualOrNull<T>(this IEnumerable<T> values, IEnumerable<T> other)
        {
            if (values == null || other == null)
                return values == null && other == null;
            return values.SequenceEqual(other);
        }

        /// <summary>
        /// A List&lt;T&gt; calls its own ForEach instead, because instance methods win over
        /// extensions; a null sequence throws.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> values, Action<T> action)
        {
            foreach (T value in values)
                action(value);
        }

        public static IEnumerable<T> ToEnumerable<T>(this T value)
        {
            yield return value;
        }

        /// <summary>Joins the items' text with <paramref name="separator"/>.</summary>
        public static string ToString<T>(this IEnumerable<T> values, string separator) => string.Join(separator, values);

        /// <summary>
        /// Scans every pair with the default comparer, so the cost grows with the dictionary. When
        /// several keys hold equal values, the key returned is the first one in the dictionary's
        /// enumeration order.
        /// </summary>
        public static bool TryGetKeyOf<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TValue value, out TKey key)
        {
            foreach (KeyValuePair<TKey, TValue> pair in dictionary)
            {
                if (EqualityComparer<TValue>.Default.Equals(pair.Value, value))
                {
                    key = pair.Key;
                    return true;
                }
            }
            key = default;
            return false;
        }

        /// <summary>
        /// A found key that equals defaultKey cannot be told apart from no match.
        /// </summary>
        public static TKey GetKeyOf<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TValue value, TKey defaultKey = default) =>
            dictionary.TryGetKeyOf(value, out TKey key) ? key : defaultKey;

        /// <summary>The text of the member's <see cref="DescriptionAttribute"/>, else its name.</summary>
        public static string GetDescription(this Enum value)
        {
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? name;
        }

        public static bool IsEmpty(this Guid value) => value == Guid.Empty;
    }
}
