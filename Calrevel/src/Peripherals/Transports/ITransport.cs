namespace Calrevel.Peripherals.Transports
{
	/// <summary>
	/// Hold SyncRoot across a whole Retrieve so no other caller's bytes fall between its send and
	/// its reply.
	/// </summary>
	public interface ITransport
	{
		/// <summary>
		/// An object used as a lock, allowing concurrent access to this connection.
		/// </summary>
		object SyncRoot { get; }

		/// <summary>
		/// Sends the given bytes
		/// </summary>
		/// <param name="TransmitBuffer"></param>
		/// <param name="Options">Options passed along.  Only implemented in some classes</param>
		/// <returns></returns>
		bool Transmit(byte[] TransmitBuffer, params string[] Options);

		/// <summary>
		/// Sends the given bytes, and waits for a response
		/// </summary>
		/// <param name="txData">Bytes tgo send</param>
		/// <param name="rxData">Buffer to store returned data</param>
		/// <param name="terminationType">Defines criteria to terminate data retrieval</param>
		/// <param name="terminationValue">Value associated with termination type</param>
		/// <param name="timeout">Amount of time to wait for data</param>
		/// <param name="Options">Options passed along.  Only implemented in some classes</param>
		/// <returns><b>True</b> if data received</returns>
		bool Retrieve(byte[] txData, byte[] rxData, TerminationType terminationType, int terminationValue, int timeout, params string[] Options);
		/// <summary>
		/// Startup reports its result as a bool; check it before calling Transmit or Retrieve.
		/// </summary>
		bool Startup();

		/// <summary>
		/// Safely shutdown the transport.
		/// </summary>
		void Shutdown();
	}
}
