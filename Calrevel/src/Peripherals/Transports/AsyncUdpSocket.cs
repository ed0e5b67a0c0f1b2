/*
 * Wraps a UDP socket that is bound to a local endpoint, sends datagrams to one fixed remote
 * endpoint and receives in a self-rearming asynchronous loop. Startup rebuilds the socket and
 * starts the first receive. Each completion goes through OnReceive, which calls the virtual
 * RxCallback, raises DataReceived and then starts the next receive. Shutdown sets disposing and
 * nulls the socket, which stops the loop from rearming. The socket, rxBuffer and disposing are
 * shared between the caller's thread and the receive callback thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FENVAVEL.Logging;
using System.Net.Sockets;
using System.Net;

namespace Calrevel.Peripherals.Transports
{
   /// <summary>
   /// wrapper class for Udp asynchannous class
   /// </summary>
   public class AsyncUdpSocket : ITransport
   {
       #region events

            /// <summary>
            /// Raised on the thread that runs the asynchronous receive callback, not on the thread
            /// that called Startup.
            /// </summary>
            public event DataReceivedHandler DataReceived;
            public delegate void DataReceivedHandler(object sender, AsyncUdpEventArgs e);
        #endregion

       #region member variables
            /// <summary>
            /// One 2048-byte buffer is reused for every receive, so its contents are only valid
            /// until the next receive is started.
            /// </summary>
            private byte[] rxBuffer;
            private AsyncCallback asyncCallback;
            /// <summary>
            /// Set by Shutdown so that a receive completing during close does not start another
            /// one.
            /// </summary>
            private bool disposing = false;
            private Queue msgQueue = new Queue();
            private Socket socket = null;
            private EndPoint localEP = null;
            private EndPoint remoteEP = null;
        #endregion

       #region Construction

            /// <summary>
            /// A null localAdd or a localPort of 0 binds to any address on a port chosen by the
            /// system; IPAddress.Parse throws on text it cannot read.
            /// </summary>
            public AsyncUdpSocket(string localAdd, int localPort, string remoteAdd, int remotePort)
            {
                if (localAdd == null || localPort == 0)
                {
                    localEP = new IPEndPoint(IPAddress.Any, 0);
                }
                else
                {
                    localEP = new IPEndPoint(IPAddress.Parse(localAdd), localPort);
                }
                remoteEP = new IPEndPoint(IPAddress.Parse(remoteAdd), remotePort);
            }
        #endregion

       #region Member Methods
            /// <summary>
            /// Opens the socket for transmitting and receiving data
            /// </summary>
            public bool Startup()
            {
                // Rebuilds everything, so repeated calls close the previous socket, and disposing
                // is reset so the new loop can rearm.
                Shutdown();
                disposing = false;
                rxBuffer = new byte[2048];
                asyncCallback = new AsyncCallback(OnReceive);
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // A TTL of 1 keeps datagrams from being forwarded past the local network.
                socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.IpTimeToLive, 1);
                // The local port may be shared with SharedDeviceSocket, so it must be reusable.
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                // Broadcast permission is enabled only when the remote address is 255.255.255.255.
                if (((IPEndPoint)remoteEP).Address.ToString() == IPAddress.Broadcast.ToString())
                    socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                socket.Bind(localEP);
                // Always returns true below; failures in Bind or the receive call surface as
                // exceptions instead.
                socket.BeginReceiveFrom(rxBuffer, 0, rxBuffer.Length, SocketFlags.None, ref remoteEP, asyncCallback, null);

                return true;
            }

            /// <summary>
            /// Does nothing if there are no subscribers; each invocation gets its own copy of the
            /// bytes.
            /// </summary>
            public void FireUdpUpcall(byte[] data, int len)
            {
                if (DataReceived != null)
                    DataReceived(this, new AsyncUdpEventArgs(data, len));
            }
            /// <summary>
            /// Ends the receive to learn the byte count, lets RxCallback see the raw shared buffer
            /// before the event fires, and then rearms. After an exception it logs and tries once
            /// to rearm, so one failed receive does not end the loop.
            /// </summary>
            public void OnReceive(IAsyncResult ar)
            {
                if (socket != null && !disposing)
                {
                    try
                    {
                        EndPoint ep = new IPEndPoint(0, 0);
                        int len = socket.EndReceiveFrom(ar, ref ep);
                        RxCallback(rxBuffer, len);
                        FireUdpUpcall(rxBuffer, len);
                        // Checked again because Shutdown may have run on another thread while the
                        // handlers were executing.
                        if (socket != null)
                            socket.BeginReceiveFrom(rxBuffer, 0, rxBuffer.Length, SocketFlags.None, ref remoteEP, new AsyncCallback(OnReceive), null);
                    }
                    catch (Exception ex)
                    {
                        TraceQueue.Warn(this, ex.Message);
                        if (socket != null && !disposing)
                        {
                            try
                            {
                                socket.BeginReceiveFrom(rxBuffer, 0, rxBuffer.Length, SocketFlags.None, ref remoteEP, new AsyncCallback(OnReceive), null);
                            }
                            catch (Exception ex2)
                            {
                                TraceQueue.Warn(this, ex2.Message);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Override point for subclasses; it receives rxBuffer itself, not a copy.
            /// </summary>
            public virtual void RxCallback(byte[] data, int len)
            {
            }


            /// <summary>
            /// Closes the open socket
            /// </summary>
            public void Shutdown()
            {
                // Does nothing beyond clearing fields when already shut down, so it can be called
                // repeatedly.
                if (socket != null)
                {
                    disposing = true;
                    try
                    {
                        // A SocketException from Shutdown is ignored so that Close still runs.
                        socket.Shutdown(SocketShutdown.Both);
                    }
                    catch (SocketException)
                    {
                    }
                    socket.Close();
                }
                socket = null;
                rxBuffer = null;
            }
            

            /// <summary>
            /// Transmits a byte array of data.
            /// </summary>
            /// <param name="data">byte array of data to transmit</param>
            /// <param name="len">amount of bytes to transmit</param>
            public void Send(byte[] data, int len)
            {
                // Only the first len bytes of the array are sent.
                socket.SendTo(data, 0, len, SocketFlags.None, remoteEP);
            }
            #endregion

       #region ITransport Members

            /// <summary>
            /// Replaceable through the setter, so several transports can share one lock object.
            /// </summary>
            private object syncRoot = new object();
            public object SyncRoot
            {
                get { return syncRoot; }
                set { syncRoot = value; }
            }

            /// <summary>
            /// Returns false before Startup or after Shutdown; otherwise sends the whole buffer as
            /// one datagram, ignores the options and lets SendTo exceptions propagate.
            /// </summary>
            public bool Transmit(byte[] TransmitBuffer, params string[] Options)
            {
                if (remoteEP == null || socket == null)
                   return false;

                socket.SendTo(TransmitBuffer,remoteEP);
                return true;
            }

            public bool Retrieve(byte[] txData, byte[] rxData, TerminationType terminationType, int terminationValue, int timeout, params string[] Options)
            {
                return false;
            }
        #endregion
   }
}
