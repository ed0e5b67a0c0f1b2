using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Transports
{
    /// <summary>
    /// A TCP client connection to a device. A send or retrieve that finds the link down connects
    /// again first, and every (re)connection raises ConnectionEstablished, so devices that need a
    /// login or a greeting can redo it there.
    /// </summary>
    public class TCPSocket : ITransport
    {
        private readonly IPEndPoint remoteEndPoint;
        private readonly object syncRoot = new object();
        private TcpClient client;
        protected NetworkStream stream;

        public TCPSocket(IPEndPoint remoteEndPoint)
        {
            this.remoteEndPoint = remoteEndPoint;
        }

        /// <summary>
        /// Raised after each successful connect, once DelayAfterInitialize has passed.
        /// </summary>
        public event Action ConnectionEstablished;

        /// <summary>
        /// Milliseconds to wait after the link is up before anything is sent on it.
        /// </summary>
        public int DelayAfterInitialize { get; set; } = 10;

        /// <summary>
        /// Milliseconds allowed for the connect itself.
        /// </summary>
        public int ConnectTimeout { get; set; } = 2000;

        public bool Connected
        {
            get { return client != null && client.Connected; }
        }

        public object SyncRoot
        {
            get { return syncRoot; }
        }

        public bool Startup()
        {
            Shutdown();
            return connect();
        }

        public void Shutdown()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }

        private bool connect()
        {
            try
            {
                client = new TcpClient();
                if (!client.ConnectAsync(remoteEndPoint.Address, remoteEndPoint.Port).Wait(ConnectTimeout))
                {
                    TraceQueue.Warn(this, "Timed out connecting to " + remoteEndPoint);
                    Shutdown();
                    return false;
                }
                client.NoDelay = true;
                stream = client.GetStream();
                if (DelayAfterInitialize > 0)
                    Thread.Sleep(DelayAfterInitialize);
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception connecting to " + remoteEndPoint + ": " + ex.Message);
                Shutdown();
                return false;
            }

            ConnectionEstablished?.Invoke();
            return Connected;
        }

        private bool ensureConnected()
        {
            return Connected || connect();
        }

        public bool Transmit(byte[] TransmitBuffer, params string[] Options)
        {
            try
            {
                if (!ensureConnected())
                    return false;
                stream.Write(TransmitBuffer, 0, TransmitBuffer.Length);
                return true;
            }
            catch (Exception ex)
            {
                // The link is dropped so the next call connects again.
                TraceQueue.Warn(this, "Exception in TCP transmit: " + ex.Message);
                Shutdown();
                return false;
            }
        }

        /// <summary>
        /// Sends txData and reads the reply into rxData: Length stops at terminationValue bytes,
        /// Value stops after the byte equal to terminationValue (which is stored), EndOfStream
        /// stops when the device closes the connection. timeout bounds the whole reply.
        /// </summary>
        public bool Retrieve(byte[] txData, byte[] rxData, TerminationType terminationType, int terminationValue, int timeout, params string[] Options)
        {
            try
            {
                if (!ensureConnected())
                    return false;

                DateTime deadline = DateTime.Now.AddMilliseconds(timeout);
                client.ReceiveTimeout = Math.Max(timeout, 1);

                // Stale bytes of an earlier reply are dropped so they are not read as this one.
                while (stream.DataAvailable)
                    readByte();

                if (txData != null && txData.Length > 0)
                    stream.Write(txData, 0, txData.Length);

                int index = 0;
                for (; ; )
                {
                    int remaining = (int)(deadline - DateTime.Now).TotalMilliseconds;
                    if (remaining <= 0)
                    {
                        TraceQueue.Warn(this, "TCP receive timeout after " + timeout + "ms");
                        return false;
                    }
                    client.ReceiveTimeout = remaining;

                    int value = readByte();
                    if (value == -1)
                    {
                        // The device closed the connection.
                        Shutdown();
                        return terminationType == TerminationType.EndOfStream && index > 0;
                    }
                    if (value == -2)
                        continue;

                    if (index >= rxData.Length)
                        return false;
                    rxData[index++] = (byte)value;

                    if (terminationType == TerminationType.Value && value == terminationValue)
                        return true;
                    if (terminationType == TerminationType.Length && index >= terminationValue)
                        return true;
                }
            }
            catch (System.IO.IOException ex) when ((ex.InnerException as SocketException)?.SocketErrorCode == SocketError.TimedOut)
            {
                // No reply in time: the link itself is kept.
                TraceQueue.Warn(this, "TCP receive timeout after " + timeout + "ms");
                return false;
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Exception in TCP retrieve: " + ex.Message);
                Shutdown();
                return false;
            }
        }

        /// <summary>
        /// The next data byte, -1 at end of stream, or -2 for a byte that carries no data (used
        /// by protocols layered on TCP).
        /// </summary>
        protected virtual int readByte()
        {
            return stream.ReadByte();
        }
    }
}
