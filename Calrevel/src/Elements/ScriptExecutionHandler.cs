/*
 * Callback signature reporting a sender, script ID, cue number and a completion flag.
 */
namespace Calrevel.Elements {
	public delegate void ScriptExecutionHandler(object sender, int scriptID, int cue, bool complete);
}
