using System;
using System.Collections.Generic;

namespace Calrevel.Extensions {
	/// <summary>
	/// Removal by condition for lists (FENVAVEL.Echo.Configuration removes pixel spaces and what refers to them).
	/// </summary>
	public static class ListRemoveWhereExtensions {
		/// <summary>
		/// Removes every item that matches and returns how many were removed.
		/// </summary>
		public static int RemoveWhere<T>(this List<T> list, Predicate<T> match) => list.RemoveAll(match);
	}
}
