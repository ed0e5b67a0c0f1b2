/*
 * Records the outcome of an action as success or failure, where failure means a non-null stored
 * exception. Work passed to Tell or ToTry runs immediately inside TryWork, which catches every
 * exception into the field. ResultReturn is the single branch point that Bind, Result and OnError
 * all go through, so each callback runs only for its own outcome.
 */
using System;

namespace FENVAVEL.Functional
{
	public class Try
	{
		private Exception _exception;

#pragma warning disable CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
		protected Try() { }

		protected Try(Exception ex)
		{
			_exception = ex;
		}
#pragma warning restore CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.

		protected Try(Action work)
		{
			TryWork(work);
		}

		/// <summary>
		/// Protected so Try&lt;T&gt; can capture exceptions thrown while assigning its value.
		/// </summary>
		protected void TryWork(Action work)
		{
			try
			{
				work();
			}
			catch (Exception ex)
			{
				_exception = ex;
			}
		}

		public static Try Tell(Action work)
		{
			return ToTry(work);
		}

		public static Try<T> Ask<T>(Func<T> work)
		{
			return Try<T>.ToTry(work);
		}

		public static Try ToTry(Action work)
		{
			return new Try(work);
		}

		public static Try Success()
		{
			return new Try();
		}

		/// <summary>
		/// Passing null yields an object that reports success, since failure is judged only by a
		/// non-null exception.
		/// </summary>
		public static Try Failure(Exception ex)
		{
			return new Try(ex);
		}

		public static Try Start()
		{
			return Try.Success();
		}

		public static Try<T> Start<T>(T value)
		{
			// The implicit conversion in Try<T> turns the value into a success.
			return value;
		}

		public static implicit operator Try(Exception ex)
		{
			return Failure(ex);
		}

		// Bind = Bind = SelectMany
		public Try Bind(Func<Try> next)
		{
			// Failure short-circuits: next is skipped and the same exception is carried forward;
			// on success next runs without any capture, so its exceptions propagate.
			return ResultReturn(
				onSuccess: next,
				onException: ex => Try.Failure(ex));
		}

		// Bind = Bind = SelectMany
		public Try<R> Bind<R>(Func<Try<R>> next)
		{
			return ResultReturn<Try<R>>(
				onSuccess: next,
				onException: ex => Try<R>.Failure(ex));
		}

		public void OnError(Action<Exception> onError)
		{
			Result(
				onSuccess: () => { },
				onException: onError);
		}

		// Match
		public void Result(Action onSuccess, Action<Exception> onException)
		{
			ResultReturn<int>(		// Must return _something_ in lambdas, so provide int even though we don't care
				onSuccess: () => { onSuccess(); return 0; },
				onException: ex => { onException(ex); return 0; });
		}

		public R ResultReturn<R>(Func<R> onSuccess, Func<Exception, R> onException)
		{
			return (WasSuccessful() ? onSuccess() : onException(_exception));
		}

		private bool WasSuccessful() { return _exception == null; }
	}
}
