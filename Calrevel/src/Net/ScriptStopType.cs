/*
 * Two ways to stop a script, with StopTriggers as zero and so the default.
 */
namespace Calrevel.Net
{
	public enum ScriptStopType { StopTriggers, DisconnectLayers }
}
