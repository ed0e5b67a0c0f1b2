/*
 * Passes a value into an action, or into a function whose result is returned.
 */
using System;

namespace FENVAVEL.Functional
{
	public static class PipeExtensions
	{
		public static void Pipe<T>(this T value, Action<T> work)
		{
			work(value);
		}

		public static R Pipe<T, R>(this T value, Func<T, R> work)
		{
			return work(value);
		}
	}
}
