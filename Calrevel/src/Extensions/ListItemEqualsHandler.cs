/*
 * Callback signature deciding whether two items of one type count as equal.
 */
namespace Calrevel.Extensions {
	public delegate bool ListItemEqualsHandler<T>(T item1, T item2);
}
