/*
 * Callbacks copying from a source item to a target, of one type or two.
 */
namespace Calrevel.Extensions {
	public delegate void ListItemCopyHandler<T>(T source, T target);

	public delegate void ListItemCopyHandler<T,U>(T source, U target);
}
