/*
 * Callback signature reporting the ID of a function key that was executed.
 */
namespace Calrevel.FunctionKeys {
	public delegate void FunctionKeyExecutedHandler(int functionKeyId);
}
