/*
 * Branches on a predicate inside an expression chain: If evaluates the predicate once and calls
 * exactly one function, and the throw helpers build on it, returning the value unchanged unless it
 * matches.
 */
using System;

namespace FENVAVEL.Functional
{
	public static class IfExtensions
	{
		public static R If<T, R>(this T value, Func<T, bool> predicate, Func<T, R> onTrue, Func<T, R> onFalse)
		{
			if (!predicate(value))
				return onFalse(value);
			return onTrue(value);
		}

		public static T IfTrueThenThrow<T>(this T value, Func<T, bool> predicate, Func<T, Exception> exceptionToThrowOnTrue)
		{
			return value.If(predicate,
				v => { throw exceptionToThrowOnTrue(v); },
				v => v);
		}

		public static T IfNullThenThrow<T>(this T value, Func<Exception> exceptionToThrowOnTrue)
		{
			return value
				.IfTrueThenThrow(
				v => v == null,
				_ => exceptionToThrowOnTrue());
		}
	}
}
