using System;
using System.Net;
using System.Net.Sockets;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Transports
{
    /// <summary>
    /// A UDP socket bound to one local port, shared by the devices behind it (see
    /// SharedDeviceSocket). Each Retrieve sends one datagram and waits for the reply datagram.
    /// </summary>
    public class SyncUdpSocket
    {
        private readonly int localPort;
        private Socket socket;

        public SyncUdpSocket(int localPort)
        {
            this.localPort = localPort;
        }

        public bool Startup()
        {
            Shutdown();
            try
            {
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);
                socket.Bind(new IPEndPoint(IPAddress.Any, localPort));
                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception binding UDP port " + localPort + ": " + ex.Message);
                Shutdown();
                return false;
            }
        }

        public void Shutdown()
        {
            if (socket != null)
            {
                socket.Close();
                socket = null;
            }
        }

        public bool Transmit(byte[] data, IPEndPoint remoteEndPoint)
        {
            try
            {
                if (socket == null)
                    return false;
                socket.SendTo(data, remoteEndPoint);
                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception in UDP transmit: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends txData to address:port and copies the first reply datagram into rxData (as much
        /// as fits). Only a reply from address counts, unless twoWayComm is set, when the reply
        /// may come from any unit of a device pair. Returns false when no reply comes within
        /// timeout milliseconds.
        /// </summary>
        public bool Retrieve(byte[] txData, byte[] rxData, int timeout, IPAddress address, int port, bool twoWayComm)
        {
            try
            {
                if (socket == null)
                    return false;

                // Late replies to earlier requests are dropped so they are not read as this one.
                byte[] buffer = new byte[65536];
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                while (socket.Available > 0)
                    socket.ReceiveFrom(buffer, ref from);

                socket.SendTo(txData, new IPEndPoint(address, port));

                DateTime deadline = DateTime.Now.AddMilliseconds(timeout);
                for (; ; )
                {
                    int remaining = (int)(deadline - DateTime.Now).TotalMilliseconds;
                    if (remaining <= 0 || !socket.Poll(remaining * 1000, SelectMode.SelectRead))
                        return false;

                    from = new IPEndPoint(IPAddress.Any, 0);
                    int length = socket.ReceiveFrom(buffer, ref from);
                    if (!twoWayComm && !((IPEndPoint)from).Address.Equals(address))
                        continue;

                    Array.Copy(buffer, rxData, Math.Min(length, rxData.Length));
                    return true;
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception in UDP retrieve: " + ex.Message);
                return false;
            }
        }
    }
}
