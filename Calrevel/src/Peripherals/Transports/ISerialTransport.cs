namespace Calrevel.Peripherals.Transports
{
	/// <summary>
	/// The interface for serial-type transports.
	/// </summary>
	public interface ISerialTransport : ITransport
	{
		/// <summary>
		/// Parity here is this namespace's enum, not System.IO.Ports.Parity.
		/// </summary>
		int Port { get; set; }
		int BaudRate { get; set; }
		int StopBits { get; set; }
		Parity Parity { get; set; }
	}
}
