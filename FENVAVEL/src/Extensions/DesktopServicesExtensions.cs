using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Extensions
{
    /// <summary>
    /// Sequence helpers of the desktop services.
    /// </summary>
    public static class DesktopServicesExtensions
    {
        /// <summary>The sequence itself, or an empty one where it is null.</summary>
        public static IEnumerable<T> ReferenceOrEmpty<T>(this IEnumerable<T> items) => items ?? Enumerable.Empty<T>();

        /// <summary>Adds each item in order (observable collections raise one notification per item).</summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }

        /// <summary>Calls every handler; one that throws does not stop the others (as FireEvent of EventHandler).</summary>
        public static void FireEvent<T>(this EventHandler<T> handler, object sender, T e)
        {
            if (handler == null) return;
            foreach (EventHandler<T> h in handler.GetInvocationList().Cast<EventHandler<T>>())
            {
                try { h(sender, e); }
                catch (Exception ex) { System.Diagnostics.Trace.TraceError($"Event handler {h.Method.Name} failed: {ex.Message}"); }
            }
        }

        /// <summary>Calls every handler; one that throws does not stop the others (as FireEvent of EventHandler).</summary>
        public static void FireEvent(this Action handler)
        {
            if (handler == null) return;
            foreach (Action h in handler.GetInvocationList().Cast<Action>())
            {
                try { h(); }
                catch (Exception ex) { System.Diagnostics.Trace.TraceError($"Event handler {h.Method.Name} failed: {ex.Message}"); }
            }
        }
    }
}
