namespace Calrevel.Peripherals.MachineControl
{
	/// <summary>
	/// Defines the VirtualMachine interface
	/// </summary>
	public interface IVirtualMachine
	{
		/// <summary>
		/// Sends a one-frame pulse to the machine.  Useful for external machine syncing.
		/// </summary>
		void Pulse();
	}
}
