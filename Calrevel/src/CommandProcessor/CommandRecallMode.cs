/*
 * Declares a two-value command recall mode, where Absolute is 0 and Relative is 1.
 */
namespace Calrevel.CommandProcessor
{
	public enum CommandRecallMode
	{
		Absolute					= 0,
		Relative
	}
}
