/*
 * Runs side-effect actions on a value, optionally under a condition, and returns that same value
 * so calls stay chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Functional
{
	public static class TeeExtensions
	{
		public static T Tee<T>(this T value, Action<T> work)
		{
			work(value);
			return value;
		}

		public static T TeeIf<T>(this T value, bool condition, Action<T> work)
		{
			if (condition) work(value);
			return value;
		}

		public static T TeeIf<T>(this T value, Func<T, bool> condition, Action<T> work)
		{
			if (condition(value)) work(value);
			return value;
		}

		public static IEnumerable<T> Tee<T>(this IEnumerable<T> values, Action<T> work)
		{
			// Lazy: work runs for each element only as the result is enumerated, and again on
			// every enumeration.
			return values.Select(v => v.Tee(work));
		}
	}
}
