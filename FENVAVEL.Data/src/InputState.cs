/*
 * Routing state of an input: not routed, or routed and either working or not.
 */
namespace FENVAVEL.Data
{
	public enum InputState
	{
		NotRouted,
		RoutedWorking,
		RoutedNotWorking
	}
}
