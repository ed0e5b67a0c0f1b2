/*
 * Transport contract that transmits, or transmits and retrieves, across a set of transports at
 * once; retrieval stops on a termination rule or a timeout.
 */
using System.Collections.Generic;

namespace Calrevel.Peripherals.Transports
{
	public interface IMulticastTransport
	{
		bool Transmit(byte[] transmitBuffer, IEnumerable<IMulticastTransport> transports);
		bool Retrieve(byte[] txData, byte[] rxData, TerminationType terminationType, int terminationValue, int timeout, IEnumerable<IMulticastTransport> transports);
	}
}
