/*
 * Eagerly runs an optional action on each element; a null action still enumerates the whole
 * sequence.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Functional
{
	public static class EnumerableExtensions
	{
		public static void ForEach<T>(this IEnumerable<T> items, Action<T> work = null)
		{
			foreach (var item in items)
			{
				if(work != null)
				work(item);
			}
		}
	}
}
