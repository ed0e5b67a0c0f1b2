/*
 * Holds either a computed value or the exception that stopped it. Values enter through Success,
 * implicit conversion or ToTry, which runs the function at once and lets the base class capture
 * any throw. Bind and ResultReturn then route to the success or failure path, with failure decided
 * only by the stored exception.
 */
using System;
using System.Collections.Concurrent;
using System.Linq.Expressions;

namespace FENVAVEL.Functional
{
	public class Try<T> : Try
	{
		private T? _value;

		private Try(T value)
		{
			_value = value;
		}

		/// <summary>
		/// The base parameterless constructor runs first; if work throws, _value keeps its default
		/// and the base records the exception.
		/// </summary>
		private Try(Func<T> work)
		{
			TryWork(() =>
			{
				_value = work();
			});
		}

		private Try(Exception ex) : base(ex) { }

		public static Try<T> ToTry(Func<T> work)
		{
			return new Try<T>(work);
		}

		public static Try<T> Success(T value)
		{
			return new Try<T>(value);
		}

		public static Try<T> Failure(Exception ex)
		{
			return new Try<T>(ex);
		}

		// Bind = Bind = SelectMany
		public Try Bind(Func<T, Try> next)
		{
			// next runs only on success and outside any capture, so an exception it throws
			// propagates; on failure the same exception is carried into a new Try.
			return ResultReturn(
				onSuccess: next,
				onException: ex => Try.Failure(ex));
		}

		// Bind = Linq SelectMany
		public Try<R> Bind<R>(Func<T, Try<R>> next)
		{
			return ResultReturn(
				onSuccess: next,
				onException: ex => Try<R>.Failure(ex));
		}

		// Match
		public void Result(Action<T> onSuccess, Action<Exception> onException)
		{
			ResultReturn(		// Must return _something_ in lambdas, so provide int even though we don't care
				onSuccess: t => { onSuccess(t); return 0; },
				onException: ex => { onException(ex); return 0; });
		}

		public R ResultReturn<R>(Func<T, R> onSuccess, Func<Exception, R> onException)
		{
			// Wraps the stored value in a closure so the base class can choose the branch.
			return ResultReturn(
				onSuccess: () => onSuccess(_value),
				onException: onException);
		}

		public static implicit operator Try<T>(T value)
		{
			return Try<T>.Success(value);
		}

		public static implicit operator Try<T>(Exception ex)
		{
			return Try<T>.Failure(ex);
		}
	}
}
