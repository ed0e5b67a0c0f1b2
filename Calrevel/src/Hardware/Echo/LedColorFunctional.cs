/*
 * LED colour roles for inputs and output kinds, with None as the default.
 */
namespace Calrevel.Hardware.Echo
{
	public enum LedColorFunctional
	{
		None,
		Unconfigured,
		BackgroundInput,
		Input,
		OutputAux,
		OutputCanvas,
		OutputMultiviewer,
		OutputOpMonitor
	}
}
