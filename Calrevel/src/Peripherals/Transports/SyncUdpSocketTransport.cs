using System.Net;

namespace Calrevel.Peripherals.Transports
{
    /// <summary>
    /// A SyncUdpSocket on a local port, talking to one remote device as an ITransport. Each
    /// Retrieve is one request datagram and one reply datagram; the termination arguments are
    /// not needed because a datagram is a whole reply.
    /// </summary>
    public class SyncUdpSocketTransport : ITransport
    {
        private readonly IPEndPoint remoteEndPoint;
        private readonly SyncUdpSocket socket;
        private readonly object syncRoot = new object();

        public SyncUdpSocketTransport(IPEndPoint remoteEndPoint, int localPort)
        {
            this.remoteEndPoint = remoteEndPoint;
            socket = new SyncUdpSocket(localPort);
        }

        /// <summary>
        /// Milliseconds to wait for the reply datagram; when 0 the timeout given to Retrieve is
        /// used.
        /// </summary>
        public int ReceiveTimeout { get; set; }

        public object SyncRoot
        {
            get { return syncRoot; }
        }

        public bool Startup()
        {
            return socket.Startup();
        }

        public void Shutdown()
        {
            socket.Shutdown();
        }

        public bool Transmit(byte[] TransmitBuffer, params string[] Options)
        {
            return socket.Transmit(TransmitBuffer, remoteEndPoint);
        }

        public bool Retrieve(byte[] txData, byte[] rxData, TerminationType terminationType, int terminationValue, int timeout, params string[] Options)
        {
            return socket.Retrieve(txData, rxData, ReceiveTimeout > 0 ? ReceiveTimeout : timeout, remoteEndPoint.Address, remoteEndPoint.Port, false);
        }
    }
}
