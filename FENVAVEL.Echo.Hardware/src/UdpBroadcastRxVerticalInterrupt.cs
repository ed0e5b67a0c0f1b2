/*
 * Turns UDP datagrams into vertical interrupts. Startup binds a UDP socket to the given endpoint
 * and starts a receive thread that reads each datagram into a 1024-byte buffer. When a datagram
 * holds at least 8 bytes, its first 8 are read as a little-endian VI number. A number that differs
 * from the last one is stored, the sender's address is recorded for VISourceAddress, and
 * VerticalInterrupt is raised on the receive thread. Shutdown clears the run flag, closes the
 * socket to unblock the receive and joins the thread.
 */
namespace FENVAVEL.Echo.Hardware
{
    using System;
    using System.Buffers.Binary;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using FENVAVEL.Logging;

    public class UdpBroadcastRxVerticalInterrupt : IVerticalInterruptSource
    {
        private static readonly TraceQueue _log = new TraceQueue("UdpBroadcastRxVerticalInterrupt");
        private const int maxUDPSize = 0x10000;
        private Thread _viReceiveThread;
        private Socket _viReceiveSocket;
        private readonly IPEndPoint _viReceiveEndpoint;
        private readonly IPEndPoint _msgDestEndpoint;

        public UdpBroadcastRxVerticalInterrupt(IPEndPoint viReceiveEndpoint, int msgDestPort)
        {
            _viReceiveEndpoint = viReceiveEndpoint;
            // The port stays fixed; the address starts as loopback and is overwritten by each
            // accepted sender.
            _msgDestEndpoint = new IPEndPoint(IPAddress.Loopback, msgDestPort);
        }

        /// <summary>
        /// Loopback until the first accepted datagram, then the address of the most recent one.
        /// </summary>
        public IPAddress VISourceAddress => _msgDestEndpoint.Address;

        public event Action<ulong> VerticalInterrupt;

        /// <summary>
        /// Starting at UInt64.MaxValue lets the first real VI number differ and fire; a first
        /// datagram carrying that exact value is taken as already seen.
        /// </summary>
        protected ulong _processingViCount = UInt64.MaxValue;

        public bool Startup()
        {
            Shutdown();

            Log.Info("UdpBroadcastRxVerticalInterrupt Startup");

            _viReceiveSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            _viReceiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.IpTimeToLive, 1);
            _viReceiveSocket.Bind(_viReceiveEndpoint);

            _viReceiveThreadRun = true;
            _viReceiveThread =
                new Thread(VerticalIntervalProcessing)
                {
                    Name = "VI Receive Thread",
                    Priority = ThreadPriority.Highest
                };
            _viReceiveThread.Start();

            return true;
        }

        public ulong ProcessingViCount => _processingViCount;

        public bool Shutdown()
        {
            Log.Info("UdpBroadcastRxVerticalInterrupt Shutdown");

            // The flag is cleared before the socket is closed, so the exception the close raises
            // in ReceiveFrom goes unlogged and ends the loop.
            _viReceiveThreadRun = false;

            _viReceiveSocket?.Close();
            _viReceiveSocket = null;

            _viReceiveThread?.Join();
            _viReceiveThread = null;

            return true;
        }

        private void VerticalIntervalProcessing()
        {
            EndPoint remote = new IPEndPoint(IPAddress.Any, 0);

            Log.Info("Starting UdpBroadcastRxVerticalInterrupt thread");
            while (_viReceiveThreadRun)
            {
                int packetSize;
                int recvStartAt = 0;
                IPEndPoint senderEp;

                try
                {
                    // Available is taken before the receive.
                    int numAvail = _viReceiveSocket.Available;

                    // Blocks until a datagram arrives or the socket is closed.
                    packetSize = _viReceiveSocket.ReceiveFrom(
                        _receiveBuffer, _receiveBuffer.Length, SocketFlags.None, ref remote
                    );
                    senderEp = (IPEndPoint)remote;

                    // An empty datagram carries no VI number and is skipped.
                    if (packetSize <= 0)
                    {
                        continue;
                    }

                    // The VI number always sits at the start of the received datagram.
                    if (numAvail > 0 && _receiveBuffer.Length > numAvail)
                    {
                        recvStartAt = 0;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions after Shutdown cleared the flag are expected and not logged and
                    // end the thread; other exceptions are logged and receiving continues.
                    if (_viReceiveThreadRun)
                    {
                        Log.Warn($"Exception receiving UDP vertical interval message:\n{ex}");
                        continue;
                    }
                    break;
                }

                // A datagram received just as Shutdown cleared the flag raises no event.
                if (!_viReceiveThreadRun)
                {
                    break;
                }

                int numRead = packetSize - recvStartAt;

                // A 5-byte datagram is ignored; one starting 2A 00 00 00 00 00 00 00 gives VI
                // number 42.
                if (numRead >= 8)
                {
                    ulong viNum = BinaryPrimitives.ReadUInt64LittleEndian(
                        _receiveBuffer.AsSpan(recvStartAt)
                    );

                    // Only a change fires: a repeated 42 is dropped, while 41 after 42 still
                    // fires, since no ordering is checked.
                    if (_processingViCount != viNum)
                    {
                        _processingViCount = viNum;

                        recvStartAt += 8;
                        numRead -= 8;

                        _msgDestEndpoint.Address = senderEp.Address;

                        // A handler that throws is logged, and the loop keeps receiving.
                        try
                        {
                            VerticalInterrupt?.Invoke(_processingViCount);
                        }
                        catch (Exception ex)
                        {
                            Log.Error(ex, "Caught exception during VI event");
                        }
                    }
                }
            }
            Log.Info("Exiting UdpBroadcastRxVerticalInterrupt thread");
        }

        protected virtual TraceQueue Log
        {
            get { return _log; }
        }

        /// <summary>
        /// Starts true; Startup sets it again after its own Shutdown call has cleared it.
        /// </summary>
        private bool _viReceiveThreadRun = true;
        /// <summary>
        /// Datagrams longer than 1024 bytes make ReceiveFrom throw; the datagram is dropped and logged.
        /// </summary>
        private readonly byte[] _receiveBuffer = new byte[1024];
    }
}
