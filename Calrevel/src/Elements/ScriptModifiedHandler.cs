/*
 * Callback signature passing the sender and the ID of a modified script.
 */
namespace Calrevel.Elements {
	public delegate void ScriptModifiedHandler(object sender, int scriptID);
}
