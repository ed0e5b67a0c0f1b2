/*
 * Generic extension helpers for multi-selection editing. The readers return a value only when
 * every item agrees on it, and otherwise a default. The writers apply one value to each item and
 * then raise a single change notification named after the calling property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace FENVAVEL.Desktop.Modules.Properties.Models
{
    public static class PropertiesHelper
    {
        /// <summary>
        /// Values are compared with object.Equals, so boxed numbers compare by value. For example,
        /// [2,2,2] gives 2, while [2,3] and an empty list give defaultValue.
        /// </summary>
        public static TResult GetItemsValueIntersection<T, TResult>(this IList<T> items, 
            Func<T, TResult> propertySelector, TResult defaultValue)
        {
            var value = defaultValue;
            if (items.Count > 0)
            {
                var firstValue = items.Select(propertySelector).First();
                if (items.Count == 1 || (items.Count > 1 && items.Where(x => object.Equals(propertySelector(x), firstValue)).ToList().Count == items.Count))
                    value = firstValue;
            }
            return value;
        }

        /// <summary>
        /// Same rule for value-type properties, giving null when the list is empty or the values differ.
        /// </summary>
        public static TResult? GetItemsValueIntersection<T, TResult>(this IList<T> items,
            Func<T, TResult> propertySelector) where TResult : struct
        {
            return items.GetItemsValueIntersection(x => (TResult?)propertySelector(x), null);
        }

        /// <summary>
        /// Both selectors must agree on every item: (1,"a") and (1,"b") give the default, while a
        /// single item always gives its own pair.
        /// </summary>
        public static (T1, T2)? GetItemsValueIntersection<T, T1, T2>(this IList<T> items,
            Func<T, T1> selector1, Func<T, T2> selector2, (T1, T2)? defaultValue = null)
        {
            (T1, T2)? value = defaultValue;
            if (items.Count > 0)
            {
                var first = (selector1(items[0]), selector2(items[0]));
                if (items.Count == 1 || items.All(x => object.Equals(selector1(x), first.Item1) && object.Equals(selector2(x), first.Item2)))
                    value = first;
            }
            return value;
        }

        /// <summary>
        /// The same as the overload above, with the default moved first so it can be passed
        /// positionally.
        /// </summary>
        public static (T1, T2)? GetItemsValueIntersection<T, T1, T2>(this IList<T> items, 
            (T1, T2)? defaultValue, Func<T, T1> selector1, Func<T, T2> selector2)
        {
            return GetItemsValueIntersection(items, selector1, selector2, defaultValue);
        }

        /// <summary>
        /// A null value does nothing, not even a notification. isUpdating is true only during the
        /// writes, so the caller's change handlers can tell that those changes come from this loop.
        /// </summary>
        public static void SetItemsValue<T, TItem>(this IList<TItem> items,
            T? value,
            Action<T, TItem> propertySetter,
            Action<string> PropertyChanged,
            ref bool isUpdating, [CallerMemberName] string propertyName = null
            ) where T : struct
        {
            if (value == null)
                return;

            isUpdating = true;

            foreach (var item in items)
                propertySetter(value.Value, item);

            isUpdating = false;

            // A single notification after all items are written, named after the calling property
            // by CallerMemberName.
            PropertyChanged(propertyName);
        }

        public static void SetItemsValue<T, TItem>(this IList<TItem> items,
            T? value,
            Action<T, TItem> propertySetter,
            Action<string> PropertyChanged,
            [CallerMemberName] string propertyName = null
            ) where T : struct
        {
            if (value == null)
                return;

            foreach (var item in items)
                propertySetter(value.Value, item);

            PropertyChanged(propertyName);
        }

        /// <summary>
        /// Null is ignored unless allowNull is set; in that case null is written to each item and
        /// the notification still fires.
        /// </summary>
        public static void SetSelectedItemsValue<T, TItem>(this IList<TItem> items,
            T value,
            Action<T, TItem> propertySetter,
            Action<string> PropertyChanged,
            bool allowNull = false,
            [CallerMemberName] string propertyName = null
            ) where T : class
        {
            if (value == null && !allowNull)
                return;

            foreach (var item in items)
                propertySetter(value, item);

            PropertyChanged(propertyName);
        }
    }
}
