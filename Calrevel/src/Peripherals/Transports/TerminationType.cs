namespace Calrevel.Peripherals.Transports
{
	/// <summary>
	/// Defines how a transport reader knows to stop reading.  This enumeration is used by <see cref="ITransport.Retrieve"/>
	/// </summary>
	public enum TerminationType
	{
		/// <summary>
		/// This value tells the transport to read until it has <paramref name="terminationValue"/> bytes for the output buffer or the transport times out.
		/// </summary>
		Length = 0,

		/// <summary>
		/// This value tells the transport to read until it receives a sequence of bytes contained in the terminationValue argument or the transport times out.
		/// </summary>
		Value = 1,

		/// <summary>
		/// This value tells the transport to read until the stream sends an <b>end of stream</b> message or the transport times out.  
		/// </summary>
		EndOfStream = 2
	}
}
