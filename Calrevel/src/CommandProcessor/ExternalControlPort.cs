/*
 * Enumerates external control protocols, each with a fixed value, and serial control ports, where
 * None is 0.
 */
namespace Calrevel.CommandProcessor
{
	public enum ExternalControlProtocol
	{
		Odetics = 0,
		StringCommands = 1,
		CricketRS = 2,
		VDCP = 3,
	}
	public enum ExternalControlPort
	{
		None = 0,
		COM1,
		COM2,
		COM3,
	}
}
