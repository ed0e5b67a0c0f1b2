/*
 * Reconciles an existing collection with a new one in place. The args object holds both sequences
 * and an identity comparer, and each extension method passes one group of items, together with the
 * old sequence, to a caller callback that does the actual work. With old Ids {1,2} and new Ids
 * {2,3}, removal sees 1, update sees the new 2, and adding sees 3.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Desktop.Contracts
{

	public class UpdateListInPlaceArgs<T>
	{
		public UpdateListInPlaceArgs(IEnumerable<T> oldItems, IEnumerable<T> newItems, IEqualityComparer<T> identityComparer)
		{
			OldItems = oldItems;
			NewItems = newItems;
			IdentityComparer = identityComparer;
		}

		public IEnumerable<T> OldItems { get; private set; }

		public IEnumerable<T> NewItems { get; private set; }

		public IEqualityComparer<T> IdentityComparer { get; private set; }
	}

	public class UpdateListInPlaceArgs
	{
		/// <summary>
		/// Lets the compiler infer T from the arguments, which a call to the generic class
		/// constructor cannot do.
		/// </summary>
		public static UpdateListInPlaceArgs<T> Create<T>(IEnumerable<T> oldItems, IEnumerable<T> newItems, IEqualityComparer<T> identityComparer)
		{
			return new UpdateListInPlaceArgs<T>(oldItems, newItems, identityComparer);
		}
	}

	public static class UpdateListInPlaceHelper
	{
		public static void RemoveItemsNotInNewList<T>(this UpdateListInPlaceArgs<T> listArgs, System.Action<T, IEnumerable<T>> removeAction)
		{
			//Use ToList to make a copy of everything in the list being iterated before the items are removed
			//and modifying the list. This allows us to iterate the temporary list without modifying it at the
			//same time.
			var deltaItems = listArgs.OldItems.Except(listArgs.NewItems, listArgs.IdentityComparer).Cast<T>().ToList();
			foreach (var item in deltaItems)
			{
				removeAction(item, listArgs.OldItems);
			}
		}

		public static void UpdateOldItemsIfInBothLists<T>(this UpdateListInPlaceArgs<T> listArgs, System.Action<T, IEnumerable<T>> updateAction)
		{
			// Intersect yields distinct items taken from NewItems, so the callback gets each new
			// version once and must locate its old counterpart in the sequence it is given.
			var sharedItems = listArgs.NewItems.Intersect(listArgs.OldItems, listArgs.IdentityComparer).Cast<T>().ToList();
			foreach (var item in sharedItems)
			{
				updateAction(item, listArgs.OldItems);
			}
		}

		public static void AddItemsNotInOldList<T>(this UpdateListInPlaceArgs<T> listArgs, System.Action<T, IEnumerable<T>> addAction)
		{
			// Taking the snapshot before the loop lets addAction grow OldItems without disturbing
			// the enumeration.
			var deltaItems = listArgs.NewItems.Except(listArgs.OldItems, listArgs.IdentityComparer).Cast<T>().ToList();
			foreach (var item in deltaItems)
			{
				addAction(item, listArgs.OldItems);
			}
		}
	}
}
