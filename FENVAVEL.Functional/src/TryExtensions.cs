/*
 * Lifts actions, functions, values and exceptions into Try objects and chains them. ThenGet and
 * Then wrap each step in ToTry, so a throwing step becomes a failure instead of escaping.
 * SelectMany lets LINQ query syntax chain Try<T> values, and WhereSuccessful unwraps a sequence
 * while reporting failures through callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Functional
{
	public static class TryExtensions
	{
		public static Try ToTry(this Action work)
		{
			return Try.ToTry(work);
		}

		public static Try<T> ToTry<T>(this Func<T> work)
		{
			return Try<T>.ToTry(work);
		}

		public static Try<T> ToTry<T>(this Exception ex)
		{
			return Try<T>.Failure(ex);
		}

		public static Try<T> ToTry<T>(this T value)
		{
			return Try<T>.Success(value);
		}

		public static Try<R> ThenGet<T, R>(this Try<T> value, Func<T, R> work)
		{
			return value
				.Bind(t => ToTry(() => work(t)));
		}

		public static Try<R> ThenGet<T, R>(this Try<T> value, Func<T, Try<R>> work)
		{
			return value.Bind(work);
		}

		public static Try Then<T>(this Try<T> value, Action<T> work)
		{
			return value
				.Bind(t => ToTry(() => work(t)));
		}

		public static IEnumerable<Try<R>> Select<T, R>(this IEnumerable<Try<T>> trys, Func<T, R> map)
		{
			return trys.Select(t => t.ThenGet(map));
		}

		public static IEnumerable<T> WhereSuccessful<T>(this IEnumerable<Try<T>> trys,
			Action<Exception>? onItemFailed = null,
			Action<int>? itemFailCount = null)
		{
			var failCount = 0;

			// Lazy iterator: onItemFailed fires as each failure is reached; itemFailCount fires
			// only after the whole sequence is enumerated, and only if at least one item failed.
			foreach (var t in trys)
			{
				var value = default(T);
				if(t.ResultReturn(
					onSuccess: v => { value = v; return true; },
					onException: ex => { onItemFailed?.Invoke(ex); return false; }))
				{
					yield return value;
				}
				else
				{
					failCount++;
				}
			}

			if (failCount > 0) itemFailCount?.Invoke(failCount);
		}

		public static Try IfFailedThen(this Try value, Action<Exception> work)
		{
			return value.ResultReturn<Try>(
				() => value,
				onException: ex => ToTry(() => work(ex)));
		}

		public static Try<T> IfFailedThen<T>(this Try<T> value, Func<Exception, T> work)
		{
			// work runs directly, so an exception it throws is not captured; its result becomes a
			// success.
			return value.ResultReturn<Try<T>>(
				() => value,
				(ex) => ToTry(work(ex)));
		}

		public static Try<R> SelectMany<T, I, R>(this Try<T> value,
			Func<T, Try<I>> function,
			Func<T, I, R> project)
		{
			// Example: from a in x from b in f(a) select a + b calls f only if x succeeded, and
			// the projection only if f's result also succeeded.
			return value
				.Bind(t => function(t)
				.Bind(i => ToTry(project(t, i))));
		}
	}
}
