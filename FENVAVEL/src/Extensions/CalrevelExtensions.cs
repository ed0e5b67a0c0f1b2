using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace FENVAVEL.Extensions
{
    /// <summary>
    /// Helpers the Calrevel library uses on events, lists and file names.
    /// </summary>
    public static class CalrevelExtensions
    {
        /// <summary>
        /// Calls every handler of the event; a handler that throws does not stop the others.
        /// </summary>
        public static void FireEvent(this EventHandler handler, object sender, EventArgs e)
        {
            if (handler == null) return;
            foreach (EventHandler h in handler.GetInvocationList().Cast<EventHandler>())
            {
                try { h(sender, e); }
                catch (Exception ex) { System.Diagnostics.Trace.TraceError($"Event handler {h.Method.Name} failed: {ex.Message}"); }
            }
        }

        /// <summary>
        /// Grows the list with new items or cuts it, so it holds exactly count items.
        /// </summary>
        public static void EnsureSize<T>(this List<T> list, int count) where T : new()
        {
            if (list.Count > count) list.RemoveRange(count, list.Count - count);
            while (list.Count < count) list.Add(new T());
        }

        /// <summary>
        /// Grows the list with fill or cuts it, so it holds exactly count items.
        /// </summary>
        public static void EnsureSize<T>(this List<T> list, int count, T fill)
        {
            if (list.Count > count) list.RemoveRange(count, list.Count - count);
            while (list.Count < count) list.Add(fill);
        }

        /// <summary>
        /// Makes the list hold exactly the keys given: missing keys get a new item, others go.
        /// </summary>
        public static void EnsureSize<TValue>(this SortedList<int, TValue> list, IEnumerable<int> keys) where TValue : new()
        {
            var wanted = new HashSet<int>(keys);
            foreach (int key in list.Keys.Where(k => !wanted.Contains(k)).ToList()) list.Remove(key);
            foreach (int key in wanted) if (!list.ContainsKey(key)) list.Add(key, new TValue());
        }

        /// <summary>
        /// The lowest value from 0 up that is not taken.
        /// </summary>
        public static int GetFirstAvailableValue(this IEnumerable<int> values)
        {
            var taken = new HashSet<int>(values);
            int value = 0;
            while (taken.Contains(value)) value++;
            return value;
        }

        /// <summary>
        /// "name.ext" becomes "name (1).ext", and "name (1).ext" becomes "name (2).ext"; the folder stays.
        /// </summary>
        public static string AddOrIncrementFileNumber(this string path)
        {
            string dir = Path.GetDirectoryName(path) ?? string.Empty;
            string name = Path.GetFileNameWithoutExtension(path);
            string ext = Path.GetExtension(path);
            Match m = Regex.Match(name, @"^(.*) \((\d+)\)$");
            name = m.Success ? $"{m.Groups[1].Value} ({int.Parse(m.Groups[2].Value) + 1})" : $"{name} (1)";
            return Path.Combine(dir, name + ext);
        }
    }
}
