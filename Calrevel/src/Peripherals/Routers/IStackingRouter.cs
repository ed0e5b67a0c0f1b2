/*
 * Router contract with one member to start stacking and another to send the stack.
 */
namespace Calrevel.Peripherals.Routers
{
	public interface IStackingRouter
	{
		void StartStacking();
		void SendStack();
	}
}
